/*
 * Reads all cookies that the WinINet cookie store holds for a URI and returns them as one raw
 * cookie string, using InternetGetCookieExW. GetCookieInternal turns the URI into text with
 * UriToString, then calls the API twice: once to learn the buffer size and once to fill a buffer
 * of that size. Permission for the URI is demanded only after a read succeeds.
 */
using System;
using System.ComponentModel;
using System.Net;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Text;
namespace Faster.GameBLL
{
    public class FullWebBrowserCookie
    {
        internal sealed class UnsafeNativeMethods
        {
            [SecurityCritical, SuppressUnmanagedCodeSecurity, DllImport("wininet.dll", ExactSpelling = true, CharSet = CharSet.Unicode, SetLastError = true)]
            internal static extern bool InternetGetCookieExW([In] string url, [In] string cookieName, [Out] StringBuilder cookieData, [In, Out] ref uint size, uint flags, IntPtr pReserved);
        }
        [SecurityCritical]
        public static string GetCookieInternal(Uri uri, bool throwIfNoCookie)
        {
            uint size = 0u;
            string url = FullWebBrowserCookie.UriToString(uri);
            uint flags = 8192u;
            // The first call passes no buffer, so it only writes the length the cookie data needs
            // into size.
            if (FullWebBrowserCookie.UnsafeNativeMethods.InternetGetCookieExW(url, null, null, ref size, flags, IntPtr.Zero))
            {
                // One extra slot is added before the buffer is allocated. The second call then
                // reads into that buffer using the updated size.
                size += 1u;
                StringBuilder stringBuilder = new StringBuilder((int)size);
                if (FullWebBrowserCookie.UnsafeNativeMethods.InternetGetCookieExW(url, null, stringBuilder, ref size, flags, IntPtr.Zero))
                {
                    FullWebBrowserCookie.DemandCookieAccessPermission(uri);
                    return stringBuilder.ToString();
                }
            }
            // This is reached when either call fails. Error 259 returns null unless
            // throwIfNoCookie is set. Every other error code always throws.
            int lastWin32Error = Marshal.GetLastWin32Error();
            if (throwIfNoCookie || lastWin32Error != 259)
            {
                throw new Win32Exception(lastWin32Error);
            }
            return null;
        }
        private static void DemandCookieAccessPermission(Uri uri)
        {
            string uriString = FullWebBrowserCookie.UriToString(uri);
            // A file URI needs read permission on its local path. Every other URI needs permission
            // to connect to its string form.
            if (uri.IsFile)
            {
                string localPath = uri.LocalPath;
                new FileIOPermission(FileIOPermissionAccess.Read, localPath).Demand();
                return;
            }
            new WebPermission(NetworkAccess.Connect, uriString).Demand();
        }
        private static string UriToString(Uri uri)
        {
            if (uri == null)
            {
                throw new ArgumentNullException("uri");
            }
            // A relative URI has no AbsoluteUri component, so it is serialized with
            // SerializationInfoString instead.
            UriComponents components = uri.IsAbsoluteUri ? UriComponents.AbsoluteUri : UriComponents.SerializationInfoString;
            return new StringBuilder(uri.GetComponents(components, UriFormat.SafeUnescaped), 2083).ToString();
        }
    }
}
