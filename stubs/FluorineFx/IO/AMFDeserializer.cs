// Stand-in for FluorineFx (not served by any registry here): reads an AMF message whose values are AMF0.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace FluorineFx.IO
{
    public class AMFDeserializer
    {
        private readonly BinaryReader reader;

        public AMFDeserializer(Stream stream)
        {
            reader = new BinaryReader(stream);
        }

        /// <summary>
        /// Version, headers (name, required flag, length, value), then bodies (target, response, length, value).
        /// </summary>
        public AMFMessage ReadAMFMessage()
        {
            AMFMessage message = new AMFMessage();
            ReadUInt16();
            int headers = ReadUInt16();
            // Each header is read and dropped, as is the version above, and each body below keeps
            // only its value, whereas FluorineFx keeps the version, the headers and each body's
            // target and response URI in the message.
            for (int i = 0; i < headers; i++)
            {
                ReadString();
                reader.ReadByte();
                ReadInt32();
                ReadValue();
            }
            int bodies = ReadUInt16();
            for (int i = 0; i < bodies; i++)
            {
                ReadString();
                ReadString();
                ReadInt32();
                message.BodyList.Add(new AMFBody { Content = ReadValue() });
            }
            return message;
        }

        private object ReadValue()
        {
            return ReadValue(reader.ReadByte());
        }

        private object ReadValue(byte marker)
        {
            switch (marker)
            {
                case 0: return ReadDouble();
                case 1: return reader.ReadByte() != 0;
                case 2: return ReadString();
                case 3: return ReadObject(new ASObject());
                case 5:
                case 6: return null;
                case 8:
                    ReadInt32();
                    return ReadObject(new Dictionary<string, object>());
                case 10:
                    object[] array = new object[ReadInt32()];
                    for (int i = 0; i < array.Length; i++)
                    {
                        array[i] = ReadValue();
                    }
                    return array;
                case 11:
                    DateTime date = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(ReadDouble());
                    ReadUInt16();
                    return date;
                case 12: return Encoding.UTF8.GetString(reader.ReadBytes(ReadInt32()));
                case 16:
                    ReadString();
                    return ReadObject(new ASObject());
                // Markers not listed here, among them the AMF0 reference 07 and the switch to AMF3
                // at 11, throw in this stub, whereas FluorineFx reads both.
                default:
                    throw new NotSupportedException("AMF0 marker " + marker);
            }
        }

        /// <summary>
        /// Name/value pairs up to the empty name and the object-end marker 09.
        /// </summary>
        private T ReadObject<T>(T members) where T : IDictionary<string, object>
        {
            for (string name = ReadString(); ; name = ReadString())
            {
                byte marker = reader.ReadByte();
                if (name.Length == 0 && marker == 9)
                {
                    return members;
                }
                members[name] = ReadValue(marker);
            }
        }

        private byte[] ReadBigEndian(int count)
        {
            byte[] bytes = reader.ReadBytes(count);
            if (bytes.Length < count)
            {
                throw new EndOfStreamException();
            }
            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(bytes);
            }
            return bytes;
        }

        private double ReadDouble() { return BitConverter.ToDouble(ReadBigEndian(8), 0); }

        private int ReadInt32() { return BitConverter.ToInt32(ReadBigEndian(4), 0); }

        private int ReadUInt16() { return BitConverter.ToUInt16(ReadBigEndian(2), 0); }

        private string ReadString() { return Encoding.UTF8.GetString(reader.ReadBytes(ReadUInt16())); }
    }
}
