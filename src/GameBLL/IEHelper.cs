/*
 * Groups helpers around WinINet settings: reading and writing cookies, pushing proxy settings,
 * finding a free local port from netstat output, and remembering captured URLs. A lazily created
 * singleton holds the two captured URLs. LastUrl's setter routes each URL, by its path, either to
 * the sign-up field or to LastUserDomain. GetLastLoginCode later splits the stored sign-up URL
 * into two codes and clears it. The static cookie methods work on a semicolon-separated
 * "name=value" string, and GetCookies hands off to FullWebBrowserCookie.
 */
using Faster.GameUtility;
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Net;
using System.IO;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.Windows.Forms;
namespace Faster.GameBLL
{
    public class IEHelper
    {
        private IEHelper()
        {
            lastUrl = "";
        }
        private static IEHelper instance = null;
        private static readonly object instanceLock = new object();
        /// <summary>
        /// Double-checked locking. The outer null test skips the lock once the instance exists. The
        /// inner test stops two threads that both passed the outer test from each creating an
        /// instance.
        /// </summary>
        public static IEHelper Instance
        { 
            get
            {
                if (instance == null)
                {
                    lock (instanceLock)
                    {
                        if (instance == null)
                        {
                            instance = new IEHelper();
                        }
                    }
                }
                return instance;
            }
        
        }

        private string lastUrl;
        /// <summary>
        /// 捕获到的最后的链接地址 用于记录注册信息
        /// </summary>
        public string LastUrl
        {
            get { return lastUrl; }
            // Only URLs containing the sign-up path, matched case-insensitively, are stored here.
            // URLs with the main path go to LastUserDomain, and any other URL leaves both values
            // unchanged. The value must not be null, because it is lowercased first.
            set
            {
                if (value.ToLower().IndexOf("index.php/default/user/sig") > -1)
                {
                    lastUrl = value;
                }
                else if (value.ToLower().IndexOf("index.php/default/main") > -1)
                {
                    LastUserDomain = value;
                }
            }
        }
        private string lastUserDomain;
        /// <summary>
        /// 当前IE登录链接
        /// </summary>
        public string LastUserDomain
        {
            get { return lastUserDomain; }
            set
            { 
                lastUserDomain = value; 
            }
        }
        /// <summary>
        /// 获取最后的登录编码
        /// </summary>
        /// <param name="strCode"></param>
        /// <param name="numCode"></param>
        public void GetLastLoginCode(ref string strCode, ref string numCode)
        {
            // When nothing has been captured, strCode and numCode keep whatever the caller passed
            // in.
            if (string.IsNullOrEmpty(LastUrl))
            { return; }
            string tmpUrl = LastUrl;
            var idx = tmpUrl.ToLower().IndexOf("index.php/default/user/sig/");
            if (idx > -1)
            {
                // 27 is the length of "index.php/default/user/sig/", so tmpUrl starts right after
                // that prefix. For example, ".../index.php/default/user/sig/abc?123" gives strCode
                // "abc" and numCode "123".
                tmpUrl = tmpUrl.Substring(idx + 27);
                idx = tmpUrl.IndexOf("?");
                if (idx > -1)
                {
                    strCode = tmpUrl.Substring(0, idx);
                    numCode = tmpUrl.Substring(idx + 1);
                    // Clearing the backing field means a captured URL yields its codes only once.
                    // A URL with no "?" after the prefix is kept and sets nothing.
                    lastUrl = "";
                }
            }
        }
        /// <summary>
        /// IE接口
        /// </summary>
        /// <param name="hInternet"></param>
        /// <param name="dwOption"></param>
        /// <param name="lpBuffer"></param>
        /// <param name="lpdwBufferLength"></param>
        /// <returns></returns>
        [DllImport("wininet.dll", SetLastError = true)]
        private static extern bool InternetSetOption(IntPtr hInternet, int dwOption, IntPtr lpBuffer, int lpdwBufferLength);
        [DllImport("wininet.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool InternetSetCookie(string lpszUrlName, string lbszCookieName, string lpszCookieData);
        [DllImport("wininet.dll", SetLastError = true)]
        public static extern bool InternetGetCookie(string url, string cookieName, StringBuilder cookieData, ref int size);

        /// <summary>
        /// 获取ie的cookie
        /// </summary>
        /// <param name="uri"></param>
        /// <returns></returns>
        public static CookieContainer GetUriCookieContainer(Uri uri)
        {
            CookieContainer cookies = null;
            // Determine the size of the cookie
            int datasize = 256;
            StringBuilder cookieData = new StringBuilder(256);
            // The first call uses a 256-character buffer. If it fails, datasize is used as the
            // size to allocate, and the read is tried once more with that buffer.
            if (!InternetGetCookie(uri.ToString(), null, cookieData, ref datasize))
            {
                // A negative size is treated as having no usable cookie data, so the method
                // returns null.
                if (datasize < 0)
                    return null;
                // Allocate stringbuilder large enough to hold the cookie
                cookieData = new StringBuilder(datasize);
                if (!InternetGetCookie(uri.ToString(), null, cookieData, ref datasize))
                    return null;
            }
            // An empty cookie string returns null rather than an empty container.
            if (cookieData.Length > 0)
            {
                cookies = new CookieContainer();
                // WinINet separates cookies with ";", while CookieContainer.SetCookies splits
                // multiple cookies on ",", hence the replacement.
                cookies.SetCookies(uri, cookieData.ToString().Replace(';', ','));
            }
            return cookies;
        }
        #region IE操作
        /// <summary>
        /// 刷新ie
        /// </summary>
        /// <param name="strProxy"></param>
        public static void RefreshIESettings(string strProxy)
        {
            Struct_INTERNET_PROXY_INFO struct_IPI;
            const int INTERNET_OPTION_PROXY = 38;
            // Filling in structure
            if (string.IsNullOrEmpty(strProxy))
            {
                // An empty or null proxy string selects access type 1. Anything else selects
                // access type 3, with strProxy used as the proxy.
                struct_IPI.dwAccessType = 1;
            }
            else
            { 
                struct_IPI.dwAccessType = 3;
            }
            // The structure only carries pointers, so both strings are copied into unmanaged ANSI
            // memory first.
            struct_IPI.proxy = Marshal.StringToHGlobalAnsi(strProxy);
            struct_IPI.proxyBypass = Marshal.StringToHGlobalAnsi("local");
            // Allocating memory 
            IntPtr intptrStruct = Marshal.AllocCoTaskMem(Marshal.SizeOf(struct_IPI));
            // Converting structure to IntPtr
            Marshal.StructureToPtr(struct_IPI, intptrStruct, true);

            // Sending proxy settings
            InternetSetOption(IntPtr.Zero, INTERNET_OPTION_PROXY, intptrStruct, Marshal.SizeOf(struct_IPI));
            // The structure block and both string buffers are released only after
            // InternetSetOption has read them.
            Marshal.FreeCoTaskMem(intptrStruct);
            Marshal.FreeHGlobal(struct_IPI.proxy);
            Marshal.FreeHGlobal(struct_IPI.proxyBypass);
        }
        /// <summary>
        /// 获取本机没有用的一个端口
        /// </summary>
        /// <returns></returns>
        public static int GetUnusedPort()
        {
            // Probes upward from 8081 and returns the first port that TestPort does not report as
            // in use. Each probe starts a new netstat run.
            int port = 8081;
            while (TestPort(port.ToString()))
            {
                port++;
            }

            return port;
        }
        /// <summary>
        /// 端口是否被占用
        /// </summary>
        /// <param name="port"></param>
        /// <returns>true 被占用 否则没有</returns>
        public static bool TestPort(string port)
        {
            // Runs netstat through a hidden cmd.exe with redirected streams. It skips the first
            // eight output lines and keeps the second whitespace-separated column of each later
            // non-blank line, which is the local address.
            Process p = new Process();
            p.StartInfo.FileName = "cmd.exe";
            p.StartInfo.UseShellExecute = false;
            p.StartInfo.RedirectStandardInput = true;
            p.StartInfo.RedirectStandardOutput = true;
            p.StartInfo.RedirectStandardError = true;
            p.StartInfo.CreateNoWindow = true;
            p.Start();
            p.StandardInput.WriteLine(" netstat -an ");
            p.StandardInput.WriteLine("exit");

            StreamReader reader = p.StandardOutput;
            string strPorts = "";
            string line = reader.ReadLine();
            int idx = 0;
            while (!reader.EndOfStream)
            {
                idx++;
                if (idx >= 9 && line.Trim().Length > 0)
                {
                    line = line.Trim();
                    Regex regex = new Regex(@"\s+");
                    string[] strList = regex.Split(line);
                    // Each collected address ends with "|", so the search for ":port|" matches the
                    // whole port number. For example, port 80 does not match ":8080|".
                    strPorts += strList[1] + "|\r\n";
                }
                line = reader.ReadLine();
            }
            p.WaitForExit();
            p.Close();
            reader.Close();
            if (strPorts.IndexOf(":" + port + "|") >= 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 添加几组cookies
        /// </summary>
        /// <param name="strurl"></param>
        /// <param name="cookies"></param>
        public static void SetCookies(string strurl, string cookies)
        {
            // Each ";"-separated part is split at its first "=" only, so a value containing "="
            // stays whole. Parts with no "=" are skipped.
            string[] arrCookies = cookies.Split(';');
            foreach (string str in arrCookies)
            {
                string[] arrCookie = str.Split(new char[] { '=' }, 2);
                if (arrCookie.Length == 2)
                {
                    InternetSetCookie(strurl, arrCookie[0].Trim(), arrCookie[1].Trim());
                }
            }
        }

        /// <summary>
        /// 从url中获取域名部分
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static string GetDomain(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return "";
            }
            url = url.Replace("\\", "/");
            int hostEnd = url.IndexOf("/", url.IndexOf("//") + 2);
            if (hostEnd > -1)
            {
                url = url.Substring(0, hostEnd);
            }

            return url;
        }

        /// <summary>
        /// 获取指定域名的cookies
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static string GetCookies(string url)
        {
            // The Uri constructor throws on text that is not a valid URI. Passing false lets
            // GetCookieInternal return null instead of throwing for its no-cookie error code.
            Uri uri = new Uri(url);

            return FullWebBrowserCookie.GetCookieInternal(uri, false);
        }
        /// <summary>
        /// 删除指定域名的cookie
        /// </summary>
        /// <param name="strurl"></param>
        /// <param name="oldcookies"></param>
        public static void ClearCookies(string strurl, string oldcookies)
        {
            string[] arrCookies = oldcookies.Split(';');
            foreach (string str in arrCookies)
            {
                string[] arrCookie = str.Split(new char[] { '=' }, 2);
                if (arrCookie.Length == 2)
                {
                    // Only the cookie names from oldcookies are used. Each named cookie is set to
                    // an empty value, and the old values are ignored.
                    InternetSetCookie(strurl, arrCookie[0].Trim(), "");
                }
            }
        }
        #endregion
    }
}
