/*
 * Lays out WinINet's INTERNET_PROXY_INFO for interop: the access type, then pointers to the proxy
 * and bypass strings.
 */
using System;

namespace Faster.GameBLL
{
    /// <summary>
    /// WinINet的INTERNET_PROXY_INFO
    /// </summary>
    public struct Struct_INTERNET_PROXY_INFO
    {
        public int dwAccessType;
        public IntPtr proxy;
        public IntPtr proxyBypass;
    }
}
