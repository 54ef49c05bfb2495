/*
 * Builds an AMF request as a byte list, posts it over HTTP and pulls integers out of the reply.
 * GetBaiduIndex drives the path. GetMessageBody assembles the bytes through the constructor,
 * AddTargetAndResponse and AddBody. GetFlashData sends them and trims the reply with
 * StreamToBytes, and AnalyseBaiduIndex parses the result. The builder methods append to Message,
 * so the order of calls is the order of bytes on the wire.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace Faster.GameUtility
{
    public class AMFPostData
    {
        public List<byte> Message;

        /// <summary>
        /// Writes the version pair (0,0 or 0,3), then headers and bodies as two-byte big-endian
        /// counts taken from bytes 1 and 0 of BitConverter's output on a little-endian host. For
        /// example, bodies = 1 gives 00 01, and counts above 65535 keep only their low 16 bits.
        /// </summary>
        public AMFPostData(AMFType amftype, int headers, int bodies)
        {
            //内容类型
            //添加AMF0
            if (amftype == AMFType.AMF0)
            {
                Message = new List<byte>(new byte[] { 0, 0 });
            }
            //添加AMF3
            else if (amftype == AMFType.AMF3)
            {
                Message = new List<byte>(new byte[] { 0, 3 });
            }

            Message.Add(BitConverter.GetBytes(headers)[1]);
            Message.Add(BitConverter.GetBytes(headers)[0]);
            Message.Add(BitConverter.GetBytes(bodies)[1]);
            Message.Add(BitConverter.GetBytes(bodies)[0]);
        }
        /// <summary>
        /// Null means either the request failed or the reply lacked the index markers.
        /// </summary>
        public static List<int> GetBaiduIndex(string keyword, string start, string end)
        {

            byte[] msg =  GetMessageBody(keyword, start, end);
            string gateway = "http://index.baidu.com/gateway.php";
            byte[] readBytes = GetFlashData(gateway, msg);

            if (readBytes == null)
            {
                return null;
            }

            return AnalyseBaiduIndex(readBytes);

        }
        /// <summary>
        /// Each string gets a two-byte big-endian length, counted in UTF-16 chars, then its UTF-8
        /// bytes; the two counts agree only for ASCII text.
        /// </summary>
        public void AddTargetAndResponse(string target, string response)
        {
            Message.Add(BitConverter.GetBytes((short)target.Length)[1]);
            Message.Add(BitConverter.GetBytes((short)target.Length)[0]);
            Message.AddRange(Encoding.UTF8.GetBytes(target));
            Message.Add(BitConverter.GetBytes((short)response.Length)[1]);
            Message.Add(BitConverter.GetBytes((short)response.Length)[0]);
            Message.AddRange(Encoding.UTF8.GetBytes(response));


        }
        public void AddBody(AMFPostDataBody amfpostdatabody)
        {
            Message.AddRange(amfpostdatabody.GetLength());
            Message.AddRange(amfpostdatabody.Content.ToArray());
        }

        private static byte[] GetMessageBody(string keyword, string start, string end)
        {
            // Builds one AMF3-versioned message with no headers and one body: an array of three
            // strings holding the keyword, "0" and the range as start|end.
            AMFPostData postdata = new AMFPostData(AMFType.AMF3, 0, 1);
            postdata.AddTargetAndResponse("DataAccessor.getIndexes", "/1");//baidu index特定的target
            AMFPostDataBody postdatabody = new AMFPostDataBody(DataType.Array, 3);
            postdatabody.AddData(DataType.String, keyword);
            postdatabody.AddData(DataType.String, "0");
            postdatabody.AddData(DataType.String, start + "|" + end);
            postdata.AddBody(postdatabody);
            return postdata.Message.ToArray();
        }
        /// <summary>
        /// 与服务器交互
        /// </summary>
        /// <param name="gateway"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public static byte[] GetFlashData(string gateway, byte[] data)
        {

            System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(gateway);
            request.Method = "Post";
            request.ContentType = "application/x-amf";

            // HTTP 会话保持 cookie...
            System.Net.CookieContainer cookieJar = new System.Net.CookieContainer();
            // A fresh cookie container is made per call, so no cookies survive between calls.
            request.CookieContainer = cookieJar;
            //要发送的字节流
            request.ContentLength = data.Length;
            //返回字节流
            byte[] sendbackbytes = null;
            // Any exception while sending or reading is swallowed, which leaves null as the
            // result.
            try
            {
                using (Stream requestStream = request.GetRequestStream())
                {
                    requestStream.Write(data, 0, data.Length);
                }

                System.Net.HttpWebResponse HTTPresponse = (System.Net.HttpWebResponse)request.GetResponse();
                using (Stream DataStream = HTTPresponse.GetResponseStream())
                {
                    sendbackbytes = StreamToBytes(DataStream);
                }
            }
            catch (System.Exception)
            {


            }

            return sendbackbytes;
        }
        /// <summary>
        /// 剔除返回的数据中不属于该会话的变量声明
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        public static byte[] StreamToBytes(Stream stream)
        {

            List<byte> bytes = new List<byte>();

            int readValue = stream.ReadByte();
            byte currentbyte = (byte)readValue;
            byte l1 = 0;
            byte l2 = 0;
            byte l3 = 0;


            // Holds the last three stored bytes in l1, l2 and l3 and stops once they read 00 00
            // 09, the AMF0 object-end bytes. The check runs before storing, so the 09 is kept and
            // the next byte is read but dropped. Since l1 and l2 start at zero, a stream whose
            // first byte is 09 returns just that byte.
            while (readValue != -1)
            {
                if (l1 == 0 && l2 == 0 && l3 == 9)
                {
                    break;
                }

                l1 = l2;
                l2 = l3;
                l3 = currentbyte;
                bytes.Add(l3);
                readValue = stream.ReadByte();
                currentbyte = (byte)readValue;
            }
            return bytes.ToArray();
        }
        /// <summary>
        /// 分析刚刚请求百度指数而得来的数据
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private static List<int> AnalyseBaiduIndex(byte[] data)
        {
            if (data == null)
            {
                return null;
            }
            List<int> list = new List<int>();

            string strData = Encoding.UTF8.GetString(data);
            string str1 = "userIndexes";
            string str2 = "mediaIndexes";
            // On a miss IndexOf returns -1, which still gives startIndex 10, hence the separate
            // check below.
            int startIndex = strData.IndexOf(str1) + str1.Length;
            int endIndex = strData.IndexOf(str2);
            // Without "userIndexes" followed by "mediaIndexes" the reply holds no index.
            if (strData.IndexOf(str1) < 0 || endIndex < startIndex)
            {
                return null;
            }
            string str3 = strData.Substring(startIndex, endIndex - startIndex);
            string[] strArray = str3.Split(new char[] { ',' });
            list.Add(StringToInt(strArray[strArray.Length - 1]));

            int num = 0;
            // Walks back over at most 19 earlier fields, so the list starts with the last field; a
            // field that TryParse rejects adds 0. Example: "x,5,7,9abc" gives [9, 7, 5, 0], with
            // the last field read by StringToInt.
            for (int i = strArray.Length - 2; i > strArray.Length - 21 && i >= 0; i--)
            {
                int.TryParse(strArray[i], out num);
                list.Add(num);

            }
            return list;
        }
        public static int StringToInt(string str)
        {

            int num = 0;
            int num1 = 0;
            // Keeps only leading decimal digits: "12a3" gives 12, while "" or "-5" give 0.
            for (int i = 0; i < str.Length; i++)
            {
                num1 = str[i] - '0';
                if (num1 < 0 || num1 > 9)
                {
                    break;
                }
                num = (num * 10) + num1;
            }
            return num;
        }

    }
}
