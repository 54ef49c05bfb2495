/*
 * Checks the AMF code from both ends with one fixed message built by Bytes. The project's
 * deserializer must read the reply as Hashtable and ArrayList values, and the FluorineFx
 * deserializer must read the same reply as ASObject and object arrays. Both readers give numbers
 * as doubles, so the asserts compare with 100d and 501d. The third test builds a territory
 * challenge request with AMFPostData and compares it with the expected bytes, byte for byte.
 */
using System.Collections;
using System.IO;
using System.Linq;
using Faster.GameUtility;
using FluorineFx;
using Xunit;

namespace WinPvZ.Tests
{
    public class AmfTests
    {
        // {money: 100, out: {success: [{id: 501}]}}, as the harvest reply comes back
        static readonly byte[] Reply = Bytes(
            "00 00 00 00 00 01 00 0B", "/1/onResult", "00 04", "null", "FF FF FF FF",
            "03 00 05", "money", "00 40 59 00 00 00 00 00 00",
            "00 03", "out", "03 00 07", "success", "0A 00 00 00 01 03 00 02", "id", "00 40 7F 50 00 00 00 00 00 00 00 09",
            "00 00 09", "00 00 09");

        /// <summary>
        /// A part counts as hex bytes only when three things hold: it is longer than two
        /// characters, its length leaves 2 when divided by 3, and everything but its spaces is hex
        /// digits. Any other part goes in as UTF-8 text. So "00 04" (length 5) gives two bytes,
        /// while "id" and "/1" are too short and "money" has letters that are not hex, so all three
        /// stay text.
        /// </summary>
        static byte[] Bytes(params string[] parts)
        {
            return parts.SelectMany(p => p.Length > 2 && p.Length % 3 == 2 && p.Replace(" ", "").All(System.Uri.IsHexDigit)
                ? p.Split(' ').Select(h => System.Convert.ToByte(h, 16))
                : System.Text.Encoding.UTF8.GetBytes(p)).ToArray();
        }

        [Fact]
        public void ProjectDeserializerGivesTheReplyAsParameterList()
        {
            AMFMessage message = new AMFDeserializer(new MemoryStream(Reply)).Deserialize();
            Hashtable table = message.Bodies[0].GetParameterList();
            Assert.Equal(100d, table["money"]);
            ArrayList success = (ArrayList)((Hashtable)table["out"])["success"];
            Assert.Equal(501d, ((Hashtable)success[0])["id"]);
        }

        [Fact]
        public void FluorineStandInGivesTheSameReplyAsObjects()
        {
            ASObject reply = new FluorineFx.IO.AMFDeserializer(new MemoryStream(Reply)).ReadAMFMessage().Bodies[0].Content as ASObject;
            Assert.Equal(100d, reply["money"]);
            object[] success = (object[])((ASObject)reply["out"])["success"];
            Assert.Equal(501d, ((ASObject)success[0])["id"]);
        }

        [Fact]
        public void RequestIsWrittenAsTheServerReadsIt()
        {
            AMFPostData data = new AMFPostData(AMFType.AMF3, 0, 1);
            data.AddTargetAndResponse("api.territory.challenge", "/1");
            // The body is declared with four entries but six values are added. The two numbers
            // added after AddArrayData(2) go into that nested array, which counts as one entry
            // beside 10002, 1 and the string.
            AMFPostDataBody body = new AMFPostDataBody(DataType.Array, 4);
            body.AddData(DataType.Number, "10002");
            body.AddArrayData(2);
            body.AddData(DataType.Number, "501");
            body.AddData(DataType.Number, "502");
            body.AddData(DataType.Number, "1");
            body.AddData(DataType.String, "");
            data.AddBody(body);
            Assert.Equal(Bytes("00 03 00 00 00 01 00 17", "api.territory.challenge", "00 02", "/1", "00 00 00 31",
                "0A 00 00 00 04 00 40 C3 89 00 00 00 00 00", "0A 00 00 00 02 00 40 7F 50 00 00 00 00 00 00 40 7F 60 00 00 00 00 00",
                "00 3F F0 00 00 00 00 00 00 02 00 00"), data.Message.ToArray());
        }
    }
}
