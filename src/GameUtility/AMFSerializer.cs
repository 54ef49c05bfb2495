/*
 * Writes an AMF0-style message to a stream: version, header count and headers, then response count
 * and responses. Each entry carries its names, a -1 length and a value encoded by WriteData, which
 * picks a type marker and recurses into dictionaries, collections and public properties.
 * Multi-byte numbers go through WriteReversed so they come out big-endian on a little-endian host,
 * and dates count milliseconds from AMFDeserializer.BaseDate.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml;
using System.Reflection;

namespace Faster.GameUtility
{
    internal class AMFSerializer : BinaryWriter
    {
        public AMFSerializer (Stream S) : base (S)
        {

        }

        public void WriteMessage (AMFMessage Msg)
        {
            WriteUInt16 (Msg.Version);
            // Counts are cast to ushort, so more than 65535 headers or responses keep only the low
            // 16 bits.
            WriteUInt16 ((ushort)Msg.Headers.Count);

            foreach (AMFHeader Hdr in Msg.Headers)
            {
                WriteUTF (Hdr.Key);
                Write (Hdr.Required);
                // Write(int) puts out four 0xFF bytes for -1 in either byte order, the
                // unknown-length value for the entry.
                Write (-1);
                WriteData (Hdr.Data);
            }

            WriteUInt16 ((ushort)Msg.Response.Count);

            foreach (AMFResponse Res in Msg.Response)
            {
                WriteUTF (Res.ReplyMethod);
                // Each response is written with the literal string "null" as its second name.
                WriteUTF ("null");
                Write (-1);
                WriteData (Res.Data);
            }
        }

        private void WriteData (object V)
        {
            // Type checks run in order and the first match picks the marker. IDictionary is tested
            // before ICollection, so dictionaries go out as MixedArray. Both null and DBNull become
            // Null.
            if (null != V && V != DBNull.Value)
            {
                if (typeof (string) == V.GetType ())
                {
                    string Str = (string)V;
                    // Strings up to 65535 UTF-8 bytes use the short form with a two-byte length,
                    // and longer ones use the long form with a four-byte length. So 70,000 ASCII
                    // chars go out as LongString.
                    if (System.Text.Encoding.UTF8.GetByteCount (Str) <= ushort.MaxValue)
                    {
                        Write ((byte)AMFDataType.String);
                        WriteUTF (Str);
                    }
                    else
                    {
                        Write ((byte)AMFDataType.LongString);
                        WriteLongUTF (Str);
                    }
                }
                else if (typeof (char) == V.GetType ())
                {
                    Write ((byte)AMFDataType.String);
                    WriteUTF (((char)V).ToString ());
                }
                else if (typeof (bool) == V.GetType ())
                {

                    Write ((byte)AMFDataType.Boolean);
                    Write ((bool)V);
                }
                else if (typeof (DateTime) == V.GetType ())
                {
                    Write ((byte)AMFDataType.Date);
                    WriteDate ((DateTime)V);
                }
                else if (IsNumeric (V))
                {
                    Write ((byte)AMFDataType.Number);
                    // Every numeric type passes through its string form into a double, so 0.1f
                    // becomes "0.1" and then 0.1.
                    double D = Convert.ToDouble (V.ToString ());
                    WriteDouble (D);
                }
                else if (V is XmlDocument)
                {
                    Write ((byte)AMFDataType.Xml);
                    WriteLongUTF (((XmlDocument)V).OuterXml);
                }
                else if (V is IDictionary)
                {
                    Write ((byte)AMFDataType.MixedArray);
                    WriteDictionary ((IDictionary)V);
                }
                else if (V is ICollection)
                {              
                    Write((byte)AMFDataType.Array);
                    WriteCollection((ICollection)V);
                }
                else if (V.GetType().IsArray)
                {
                    ArrayList a = new ArrayList((object[])V);
                    Write((byte)AMFDataType.Array);
                    WriteCollection(a);
                }
                else if (V is ErrorMessage)
                {
                    Write((byte)AMFDataType.TypedObject);
                    WriteErrorMessage((ErrorMessage)V);
                }
                else
                {
                    Write((byte)AMFDataType.TypedObject);
                    // Anything left unmatched is written as a typed object built from its public
                    // properties.
                    WriteTypedObject(V);
                }

            }
            else
            {
                Write ((byte)AMFDataType.Null);
            }
        }

        /// <summary>
        /// Writes a typed object under the runtime class name with five string fields, level, code,
        /// details, description and type. Each field goes out as key, String marker and value, then
        /// the end sequence closes the object.
        /// </summary>
        private void WriteErrorMessage(ErrorMessage V)
        {
            //class name
            WriteUTF(V.GetType().FullName);
            //level
            WriteUTF("level");
            Write((byte)AMFDataType.String);
            WriteUTF(V.Level);
            //code
            WriteUTF("code");
            Write((byte)AMFDataType.String);
            WriteUTF(V.Code);

            //details
            WriteUTF("details");
            Write((byte)AMFDataType.String);
            WriteUTF(V.Details);

            //description
            WriteUTF("description");
            Write((byte)AMFDataType.String);
            WriteUTF(V.Description);

            //type
            WriteUTF("type");
            Write((byte)AMFDataType.String);
            WriteUTF(V.Type);
            WriteObjectEnd();

        }
        /// <summary>
        /// Writes the full type name, then each public property's name and its value through
        /// WriteData, then the end sequence; nested objects recurse the same way.
        /// </summary>
        private void WriteTypedObject (object V)
        {
            Type T = V.GetType ();

            WriteUTF (T.FullName);

            PropertyInfo[] Prps = T.GetProperties ();

            foreach (PropertyInfo Prp in Prps)
            {
                WriteUTF (Prp.Name);
                WriteData (Prp.GetValue (V, null));
            }

            WriteObjectEnd ();
        }

        private void WriteObjectEnd ()
        {
            // An empty name (two zero bytes) followed by the End marker closes an object.
            WriteUInt16 (0);
            Write ((byte)AMFDataType.End);
        }

        private void WriteDictionary (IDictionary V)
        {
            // A four-byte count comes first, then key/value pairs, with keys written through
            // ToString, then the object-end sequence.
            WriteUInt32 ((uint)V.Count);

            IDictionaryEnumerator IE = V.GetEnumerator ();

            while (IE.MoveNext ())
            {
                WriteUTF (IE.Key.ToString ());
                WriteData (IE.Value);
            }
            WriteObjectEnd ();
        }

        private void WriteCollection (ICollection V)
        {
            // Writes a four-byte count, then each element; unlike dictionaries, no end sequence
            // follows.
            WriteUInt32 ((uint)V.Count);

            foreach (object O in V)
            {
                WriteData (O);
            }
        }

        private void WriteDate (DateTime V)
        {
            // Milliseconds since BaseDate are truncated to a whole long, converted to double and
            // written as eight big-endian bytes. A fixed trailer, FE D4, follows.
            TimeSpan TimeFromBaseDate = V.Subtract (AMFDeserializer.BaseDate);
            long MillisecondsFromBaseDate = (long)TimeFromBaseDate.TotalMilliseconds;
            WriteReversed (BitConverter.GetBytes (
             BitConverter.DoubleToInt64Bits (MillisecondsFromBaseDate)));
            WriteUInt16 (0xFED4);
        }

        private void WriteDouble (double V)
        {
            WriteReversed (BitConverter.GetBytes (V));
        }

        private void WriteUInt32 (uint V)
        {
            WriteReversed (BitConverter.GetBytes (V));
        }

        private void WriteUInt16 (ushort V)
        {
            WriteReversed (BitConverter.GetBytes (V));
        }

        private void WriteUTF (string V)
        {
            byte[] Bytes = System.Text.Encoding.UTF8.GetBytes (V);

            int StrLen = Bytes.Length;

            // The length is cast to ushort, which is why WriteData sends anything over 65535 bytes
            // through WriteLongUTF instead.
            WriteUInt16 ((ushort)StrLen);

            Write (Bytes, 0, StrLen);
        }

        private void WriteLongUTF (string V)
        {
            byte[] Bytes = System.Text.Encoding.UTF8.GetBytes (V);

            int StrLen = Bytes.Length;

            WriteUInt32 ((uint)StrLen);

            Write (Bytes, 0, StrLen);
        }

        /// <summary>
        /// BinaryWriter writes in native order, so reversing yields big-endian on a little-endian
        /// host; for example, 0x0102 goes out as 01 02.
        /// </summary>
        private void WriteReversed (byte[] S)
        {
            for (int i = S.Length - 1; 0 <= i; i--)
            {
                Write (S[i]);
            }
        }

        private bool IsNumeric (object V)
        {
            // decimal is not listed, so it falls through to the typed-object branch.
            return (V is int || V is long || V is short ||
                V is float || V is byte || V is sbyte ||
                V is uint || V is ulong || V is ushort ||
                V is double);
        }
    }
}
