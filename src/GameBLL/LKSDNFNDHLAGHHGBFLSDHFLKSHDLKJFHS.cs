/*
 * Builds a machine-bound code from the processor ID and network adapter MAC address, and checks
 * codes supplied against it. CCODESDFJKLSHDFKLJHSKHFLKSD interleaves characters of a MAC hash into
 * a CPU hash, and RCODELIHIUGUYIFGJKLHGUKGUKG strips them out again, so both check methods compare
 * against values derived from the same salted MD5 of the processor ID. WMI failures are swallowed:
 * the CPU part becomes empty and the MAC part falls back to a random number.
 */
using System;
using System.Management;
using System.Web.Security;

namespace Faster.GameBLL
{
    public class LKSDNFNDHLAGHHGBFLSDHFLKSHDLKJFHS
    {
        /// <summary>
        /// Returns true when the input, with its interleaved characters removed if it is 40 long,
        /// equals an MD5 of the salted CPU hash (the value REALCODE returns) wrapped once more in
        /// "%1" and "w.". Null or empty input is rejected before any hashing.
        /// </summary>
        public static bool ASDFGKGHGJYUGULKHGHLJKGJHKGKJGKJGKJGJKLGJKHGKJGKJ(string DFKHSLKDHFKHLGHAJGFJHGSJKDFGJSDGFJGFJKLHGD)
        {
            if (string.IsNullOrEmpty(DFKHSLKDHFKHLGHAJGFJHGSJKDFGJSDGFJGFJKLHGD)) { return false; }
            // A 40-character code becomes the 32-character CPU hash; any other length passes
            // through unchanged and is compared as is.
            DFKHSLKDHFKHLGHAJGFJHGSJKDFGJSDGFJGFJKLHGD = RCODELIHIUGUYIFGJKLHGUKGUKG(DFKHSLKDHFKHLGHAJGFJHGSJKDFGJSDGFJGFJKLHGD);
            return DFKHSLKDHFKHLGHAJGFJHGSJKDFGJSDGFJGFJKLHGD == FormsAuthentication.HashPasswordForStoringInConfigFile("%1" + FormsAuthentication.HashPasswordForStoringInConfigFile("@" + SDLSDFJSHDHFLSIHIldfkjhlasdgfhdflhlkashdf() + "Z9", "MD5") + "w.", "MD5");
        }
        /// <summary>
        /// 激活码
        /// </summary>
        /// <param name="LKJFGIUTYGKUG"></param>
        /// <param name="LKJGHKFGUITYKFKUGLKHJUYTGFDF"></param>
        /// <returns></returns>
        public static bool NHGTFEDRGYJHFCCJHJKHGKJFGJYFGHDYRTDFKUY(string LKJFGIUTYGKUG, string LKJGHKFGUITYKFKUGLKHJUYTGFDF)
        {
            try
            {
                if (string.IsNullOrEmpty(LKJFGIUTYGKUG)) return false;
                if (string.IsNullOrEmpty(LKJGHKFGUITYKFKUGLKHJUYTGFDF)) return false;
                LKJFGIUTYGKUG = FormsAuthentication.HashPasswordForStoringInConfigFile("%1" + LKJFGIUTYGKUG + "w.", "MD5");
                LKJFGIUTYGKUG = FormsAuthentication.HashPasswordForStoringInConfigFile("%2" + LKJFGIUTYGKUG + "d.", "MD5");
                LKJFGIUTYGKUG = FormsAuthentication.HashPasswordForStoringInConfigFile("%3" + LKJFGIUTYGKUG + "z.", "MD5");
                LKJFGIUTYGKUG = FormsAuthentication.HashPasswordForStoringInConfigFile("%4" + LKJFGIUTYGKUG + "a.", "MD5");
                // If the second argument holds only line breaks, codes is empty and codes[0]
                // throws; the catch turns that into false.
                var codes = LKJGHKFGUITYKFKUGLKHJUYTGFDF.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                return LKJFGIUTYGKUG == codes[0];
            }
            catch { return false; }

        }


        /// <summary>
        /// Concatenates the trimmed ProcessorId of every processor WMI reports. It returns an empty
        /// string if the query fails, or only the IDs read before a failing one.
        /// </summary>
        public static string SDLSDFJSHDHFLSIHIldfkjhlasdgfhdflhlkashdf()
        {
            string cpuInfo = "";
            try
            {
                ManagementObjectSearcher cpuMonitor = new ManagementObjectSearcher("SELECT * FROM Win32_Processor");
                ManagementObjectCollection MOCollection = cpuMonitor.Get();
                foreach (ManagementObject mo in MOCollection)
                {
                    cpuInfo += mo["ProcessorId"].ToString().Trim();
                }
            }
            catch { }
            return cpuInfo;
        }
        /// <summary>
        /// The random six-digit start doubles as a not-found marker: the first IP-enabled adapter's
        /// MAC is much longer, so once it is assigned, the length test skips every later adapter.
        /// With no such adapter or on failure, the random number is returned, different on each
        /// call.
        /// </summary>
        public static string NETPOIJUHDKOKYTREFVCBHMNBGHHFLKS()
        {
            var mAC = new Random().Next(100000, 999999).ToString();
            try
            {
                ManagementClass mc;
                ManagementObjectCollection moc;
                mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
                moc = mc.GetInstances();
                foreach (ManagementObject mo in moc)
                {
                    if (mAC.Length == 6 && (Boolean)mo["IPEnabled"] == true)
                    {
                        mAC = mo["MacAddress"].ToString();
                    }
                }
                moc.Dispose();
                // For example, "AA:BB:CC:DD:EE:FF" becomes "AABBCCDDEEFF".
                mAC = mAC.Replace(":", "");
            }
            catch
            {
            }
            return mAC;
        }
        /// <summary>
        /// Both hashes are 32 uppercase hex characters. With MAC hash M0..M31 and CPU hash C0..C31,
        /// the result is M0 C0-C3 M1 C4-C7 … M6 C24-C31 M7, which is 40 characters.
        /// </summary>
        public static string CCODESDFJKLSHDFKLJHSKHFLKSD()
        {
            var m_Result = "";
            var cpuInfo = FormsAuthentication.HashPasswordForStoringInConfigFile("@" + SDLSDFJSHDHFLSIHIldfkjhlasdgfhdflhlkashdf() + "Z9", "MD5");
            var macAddress = FormsAuthentication.HashPasswordForStoringInConfigFile(NETPOIJUHDKOKYTREFVCBHMNBGHHFLKS(), "MD5");
            m_Result = "";
            m_Result += macAddress.Substring(0, 1) + cpuInfo.Substring(0, 4);
            m_Result += macAddress.Substring(1, 1) + cpuInfo.Substring(4, 4);
            m_Result += macAddress.Substring(2, 1) + cpuInfo.Substring(8, 4);
            m_Result += macAddress.Substring(3, 1) + cpuInfo.Substring(12, 4);
            m_Result += macAddress.Substring(4, 1) + cpuInfo.Substring(16, 4);
            m_Result += macAddress.Substring(5, 1) + cpuInfo.Substring(20, 4);
            m_Result += macAddress.Substring(6, 1) + cpuInfo.Substring(24, 8);
            m_Result += macAddress.Substring(7, 1);
            return m_Result;
        }
        /// <summary>
        /// Returns the same CPU hash that CCODESDFJKLSHDFKLJHSKHFLKSD embeds, which is what
        /// RCODELIHIUGUYIFGJKLHGUKGUKG recovers from that code.
        /// </summary>
        public static string REALCODE()
        {
            var cpuInfo = FormsAuthentication.HashPasswordForStoringInConfigFile("@" + SDLSDFJSHDHFLSIHIldfkjhlasdgfhdflhlkashdf() + "Z9", "MD5");
            return cpuInfo;
        }
        /// <summary>
        /// Undoes the interleaving by dropping positions 0, 5, 10, 15, 20, 25, 30 and 39 of a
        /// 40-character code. It keeps 7 blocks of 4, 4, 4, 4, 4, 4 and 8 characters, giving 32.
        /// </summary>
        public static string RCODELIHIUGUYIFGJKLHGUKGUKG(string code)
        {
            if (string.IsNullOrEmpty(code)) return "";
            if (code.Length == 40)
            {
                string m_Result = "";
                m_Result += code.Substring(1, 4);
                m_Result += code.Substring(6, 4);
                m_Result += code.Substring(11, 4);
                m_Result += code.Substring(16, 4);
                m_Result += code.Substring(21, 4);
                m_Result += code.Substring(26, 4);
                m_Result += code.Substring(31, 8);
                return m_Result;
            }
            return code;
        }
    }
}
