/*
 * Lenient conversions that return a default instead of throwing, plus a DES encrypt/decrypt pair
 * for Base64 text. The object overloads convert through ToString, so any value whose text parses
 * is accepted. Numbers are parsed with the current culture, and any parse failure or overflow,
 * such as "1.5" passed to ToInt32, yields the default.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace Faster.GameBLL
{
    /// 描述:工具类
    public class Utility
    {
        public static double ToDouble(string str, double defaultvalue = 0)
        {
            if (string.IsNullOrEmpty(str)) return defaultvalue;
            try
            {
                return Convert.ToDouble(str);
            }
            catch { return defaultvalue; }
        }
        public static double ToDouble(object str, double defaultvalue = 0)
        {
            if (str == null) return defaultvalue;
            if (string.IsNullOrEmpty(str.ToString())) return defaultvalue;
            try
            {
                return Convert.ToDouble(str.ToString());
            }
            catch { return defaultvalue; }
        }
        public static Int32 ToInt32(string str, int defaultvalue = 0)
        {
            if (string.IsNullOrEmpty(str)) return defaultvalue;
            try
            {
                return Convert.ToInt32(str);
            }
            catch { return defaultvalue; }
        }
        public static Int32 ToInt32(object str, int defaultvalue = 0)
        {
            if (str == null) return defaultvalue;
            if (string.IsNullOrEmpty(str.ToString())) return defaultvalue;
            try
            {
                return Convert.ToInt32(str.ToString());
            }
            catch { return defaultvalue; }
        }
        public static Int64 ToInt64(string str, Int64 defaultvalue = 0)
        {
            if (string.IsNullOrEmpty(str)) return defaultvalue;
            try
            {
                return Convert.ToInt64(str);
            }
            catch { return defaultvalue; }

        }
        public static Int64 ToInt64(object str, Int64 defaultvalue = 0)
        {
            if (str == null) return defaultvalue;
            if (string.IsNullOrEmpty(str.ToString())) return defaultvalue;
            try
            {
                return Convert.ToInt64(str.ToString());
            }
            catch { return defaultvalue; }

        }
        /// <summary>
        /// Null, empty or unparseable text yields the current time, which callers cannot tell apart
        /// from a real value.
        /// </summary>
        public static DateTime ToDateTime(string str)
        {
            if (string.IsNullOrEmpty(str)) return DateTime.Now;
            try
            {
                return Convert.ToDateTime(str);
            }
            catch { return DateTime.Now; }
        }
        /// <summary>
        /// Key and IV must match those in DecodeData byte for byte, or decoding returns an empty
        /// string.
        /// </summary>
        public static string EncodeData(string input)
        {
            DESCryptoServiceProvider cryptor = new DESCryptoServiceProvider();
            cryptor.Key = new byte[] { 0x01, 0x23, 0x45, 0x67, 0x89, 0xAB, 0xCD, 0xEF };
            cryptor.IV = new byte[] { 0x12, 0x34, 0x56, 0x78, 0x90, 0xAB, 0xCD, 0xEF };
            using (MemoryStream buffer = new MemoryStream())
            {
                CryptoStream cStream = new CryptoStream(buffer, cryptor.CreateEncryptor(), CryptoStreamMode.Write);
                StreamWriter sWriter = new StreamWriter(cStream);
                // WriteLine appends a line break after the text; DecodeData strips it again.
                sWriter.WriteLine(input);
                // Closing the writer flushes it and closes the crypto stream, which writes the
                // final padded block. Reading the buffer before this would lose that block.
                // ToArray still works on the closed MemoryStream.
                sWriter.Close();
                cStream.Close();
                byte[] blob = buffer.ToArray();
                return Convert.ToBase64String(blob);
            }
        }
        /// <summary>
        /// Any failure yields an empty string: null or invalid Base64, wrong key or padding, or
        /// empty decrypted text that makes Remove throw.
        /// </summary>
        public static string DecodeData(string input)
        {
            try
            {
                DESCryptoServiceProvider cryptic = new DESCryptoServiceProvider();
                cryptic.Key = new byte[] { 0x01, 0x23, 0x45, 0x67, 0x89, 0xAB, 0xCD, 0xEF };
                cryptic.IV = new byte[] { 0x12, 0x34, 0x56, 0x78, 0x90, 0xAB, 0xCD, 0xEF };
                byte[] blob = Convert.FromBase64String(input);
                using (MemoryStream buffer = new MemoryStream(blob))
                {
                    CryptoStream cStream = new CryptoStream(buffer, cryptic.CreateDecryptor(), CryptoStreamMode.Read);
                    StreamReader sReader = new StreamReader(cStream);
                    string val = sReader.ReadToEnd();
                    sReader.Close();
                    cStream.Close();
                    // EncodeData ends the text with one line break, which is not part of it.
                    return val.EndsWith("\r\n") ? val.Remove(val.Length - 2) : val.Remove(val.Length - 1);
                }
            }
            catch { return ""; }
        }
    }
}
