// Stand-in for the game's server: reads the client's AMF requests and writes AMF0 replies (PROTOCOL.md 3).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace GameServer
{
    /// <summary>An AMF0 ECMA array (marker 08) in a reply.</summary>
    public class Ecma : Dictionary<string, object>
    {
    }

    public static class Amf
    {
        /// <summary>Reads the target and the argument array of a request's first body.</summary>
        public static object[] ReadRequest(byte[] data, out string target)
        {
            BinaryReader reader = new BinaryReader(new MemoryStream(data));
            Number(reader, 2);
            int headers = (int)Number(reader, 2);
            for (int i = 0; i < headers; i++)
            {
                Text(reader);
                reader.ReadByte();
                Number(reader, 4);
                Value(reader);
            }
            Number(reader, 2);
            target = Text(reader);
            Text(reader);
            int length = (int)Number(reader, 4);
            // The body is read from its declared length; a count that disagrees with the values is tolerated.
            BinaryReader body = new BinaryReader(new MemoryStream(reader.ReadBytes(length)));
            if (body.ReadByte() != 10)
            {
                return new object[0];
            }
            Number(body, 4);
            List<object> args = new List<object>();
            while (body.BaseStream.Position < body.BaseStream.Length)
            {
                args.Add(Value(body));
            }
            return args.ToArray();
        }

        private static long Number(BinaryReader reader, int size)
        {
            long value = 0;
            foreach (byte b in reader.ReadBytes(size))
            {
                value = (value << 8) | b;
            }
            return value;
        }

        private static string Text(BinaryReader reader)
        {
            return Encoding.UTF8.GetString(reader.ReadBytes((int)Number(reader, 2)));
        }

        private static object Value(BinaryReader reader)
        {
            switch (reader.ReadByte())
            {
                case 0: return BitConverter.Int64BitsToDouble(Number(reader, 8));
                case 1: return reader.ReadByte() != 0;
                case 2: return Text(reader);
                case 10:
                    object[] items = new object[Number(reader, 4)];
                    for (int i = 0; i < items.Length; i++)
                    {
                        items[i] = Value(reader);
                    }
                    return items;
                default: return null;
            }
        }

        /// <summary>Envelope of PROTOCOL.md 3.5 around one value.</summary>
        public static byte[] WriteReply(object value)
        {
            MemoryStream stream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(stream);
            writer.Write(new byte[] { 0, 0, 0, 0, 0, 1 });
            Write(writer, "/1/onResult");
            Write(writer, "null");
            writer.Write(new byte[] { 0xFF, 0xFF, 0xFF, 0xFF });
            WriteValue(writer, value);
            return stream.ToArray();
        }

        private static void Write(BinaryWriter writer, string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            writer.Write(new byte[] { (byte)(bytes.Length >> 8), (byte)bytes.Length });
            writer.Write(bytes);
        }

        private static void WriteBigEndian(BinaryWriter writer, byte[] bytes)
        {
            Array.Reverse(bytes);
            writer.Write(bytes);
        }

        private static void WriteValue(BinaryWriter writer, object value)
        {
            if (value == null)
            {
                writer.Write((byte)5);
            }
            else if (value is string)
            {
                writer.Write((byte)2);
                Write(writer, (string)value);
            }
            else if (value is bool)
            {
                writer.Write((byte)1);
                writer.Write((bool)value ? (byte)1 : (byte)0);
            }
            else if (value is IDictionary<string, object>)
            {
                writer.Write(value is Ecma ? (byte)8 : (byte)3);
                IDictionary<string, object> members = (IDictionary<string, object>)value;
                if (value is Ecma)
                {
                    WriteBigEndian(writer, BitConverter.GetBytes(members.Count));
                }
                foreach (KeyValuePair<string, object> member in members)
                {
                    Write(writer, member.Key);
                    WriteValue(writer, member.Value);
                }
                writer.Write(new byte[] { 0, 0, 9 });
            }
            else if (value is IList)
            {
                IList items = (IList)value;
                writer.Write((byte)10);
                WriteBigEndian(writer, BitConverter.GetBytes(items.Count));
                foreach (object item in items)
                {
                    WriteValue(writer, item);
                }
            }
            else
            {
                writer.Write((byte)0);
                WriteBigEndian(writer, BitConverter.GetBytes(Convert.ToDouble(value)));
            }
        }
    }
}
