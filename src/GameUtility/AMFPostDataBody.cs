/*
 * Accumulates one AMF0 body value in Content as raw bytes: a marker byte, then the payload. Every
 * multi-byte number is written big-endian by picking BitConverter bytes in reverse order.
 * AMFPostData.AddBody reads GetLength and Content to frame the body.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Faster.GameUtility
{
    public class AMFPostDataBody
    {
        private byte[] bytes_length;
        public List<byte> Content;

        public AMFPostDataBody(DataType datatype, int arraylength)
        {
            bytes_length = new byte[4];
            Content = new List<byte>();//拥有请求body内容
            Content.Add((byte)datatype);
            if (datatype == DataType.Array)
            {
                // The array count goes out as four big-endian bytes, e.g. 3 gives 00 00 00 03.
                Content.Add(BitConverter.GetBytes(arraylength)[3]);
                Content.Add(BitConverter.GetBytes(arraylength)[2]);
                Content.Add(BitConverter.GetBytes(arraylength)[1]);
                Content.Add(BitConverter.GetBytes(arraylength)[0]);
            }
        }
        /// <summary>
        /// Appends the marker, then the payload parsed from value. double.Parse and bool.Parse
        /// throw on text they reject, and types other than Number, Boolean and String add only the
        /// marker.
        /// </summary>
        public void AddData(DataType datatype, string value)
        {
            Content.Add((byte)datatype);
            switch (datatype)
            {
                case DataType.Number:
                    AddNumber(double.Parse(value));
                    break;
                case DataType.Boolean:
                    AddBool(bool.Parse(value));
                    break;
                case DataType.String:
                    AddString(value);
                    break;
                default:
                    break;

            }
        }
        private void AddBool(bool value)
        {
            if (value)
            {
                Content.Add(1);
            }
            else
            {
                Content.Add(0);
            }

        }
        private void AddString(string value)
        {
            // Writes a two-byte big-endian UTF-8 byte count, then the bytes; for text over 65535
            // bytes the count keeps only its low 16 bits.
            Content.Add(BitConverter.GetBytes(Encoding.UTF8.GetBytes(value).Length)[1]);
            Content.Add(BitConverter.GetBytes(Encoding.UTF8.GetBytes(value).Length)[0]);
            Content.AddRange(Encoding.UTF8.GetBytes(value)); // 字符串内容
        }
        private void AddNumber(double value)
        {
            byte[] my_bytes = BitConverter.GetBytes(value);
            // Reverses the eight IEEE 754 bytes, so 1.0 goes out as 3F F0 00 00 00 00 00 00.
            for (int index = 7; index > (-1); index--)
            {
                Content.Add(my_bytes[index]);
            }

        }

        public void AddArrayData(int arraylength)
        {
            // The strict-array marker, followed by its big-endian count.
            Content.Add((byte)DataType.Array);
            Content.Add(BitConverter.GetBytes(arraylength)[3]);
            Content.Add(BitConverter.GetBytes(arraylength)[2]);
            Content.Add(BitConverter.GetBytes(arraylength)[1]);
            Content.Add(BitConverter.GetBytes(arraylength)[0]);
        }
        public byte[] GetLength()
        {
            // Reuses one buffer, so each call overwrites the array that an earlier call returned.
            bytes_length[0] = BitConverter.GetBytes(Content.Count)[3];
            bytes_length[1] = BitConverter.GetBytes(Content.Count)[2];
            bytes_length[2] = BitConverter.GetBytes(Content.Count)[1];
            bytes_length[3] = BitConverter.GetBytes(Content.Count)[0];
            return bytes_length;
        }
    }
}
