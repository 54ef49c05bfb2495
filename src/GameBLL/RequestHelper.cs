/*
 * Static helpers that each send one HTTP request with HttpWebRequest and return either the body as
 * UTF-8 text or a decoded AMF message. Every method turns a "name=value;" cookie string into a
 * CookieContainer through GetCookieContainer, which scopes each cookie to the host that GetDomain
 * takes from the URL. Referer, and Origin for POSTs, come from GetRefurl and GetOriginurl. All
 * methods but DoRequest4Location use the shared proxy from CacheHelper.Instance, and every one
 * sets a two-minute timeout. Network and HTTP errors propagate to the caller; only AMF decoding
 * failures are swallowed.
 */
using System;
using System.Text;
using System.Net;
using System.IO;

namespace Faster.GameBLL
{
    public class RequestHelper
    {
        /// <summary>
        /// GET方式的请求
        /// </summary>
        /// <param name="url">请求地址</param>
        /// <param name="cookies">Cookie值</param>
        /// <param name="refurl">来源地址</param>
        public static string GetRequest(string url, string cookies, string refurl = "")
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            req.Method = "GET";
            req.Accept = "*/*";
            req.UserAgent = "Mozilla/5.0 (Windows NT 5.1) AppleWebKit/535.7 (KHTML, like Gecko) Chrome/16.0.912.75 Safari/535.7";
            // An empty refurl means the Referer is derived from the target URL by GetRefurl.
            req.Referer = (refurl == "") ? GetRefurl(url) : refurl;
            req.Proxy = CacheHelper.Instance.Proxy;
            req.CookieContainer = RequestHelper.GetCookieContainer(cookies, url);
            // 120000 ms is two minutes, covering both connecting and waiting for the response.
            req.Timeout = 120000;
            // A non-success status throws WebException here, so the reading and closing below do
            // not run.
            HttpWebResponse res = (HttpWebResponse)req.GetResponse();
            Stream responseStream = res.GetResponseStream();
            // The body is decoded as UTF-8 whatever charset the server declares.
            StreamReader reader = new StreamReader(responseStream, System.Text.Encoding.UTF8);
            string result = reader.ReadToEnd();
            reader.Close();
            responseStream.Close();
            res.Close();
            return result;
        }
        /// <summary>
        /// POST方式的请求
        /// </summary>
        /// <param name="url">请求地址</param>
        /// <param name="cookies">Cookie值</param>
        /// <param name="data">请求数据</param>
        public static Faster.GameUtility.AMFMessage PostRequest(string url, string cookies, byte[] data)
        {
            // Sends raw AMF bytes and decodes the reply with the GameUtility deserializer;
            // PostRequestEx is the same flow using FluorineFx.
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            req.Method = "POST";
            req.Accept = "*/*";
            req.UserAgent = "Mozilla/5.0 (Windows NT 5.1) AppleWebKit/535.7 (KHTML, like Gecko) Chrome/16.0.912.75 Safari/535.7";
            req.ContentType = "application/x-amf";
            req.Referer = RequestHelper.GetRefurl(url);
            req.Headers.Add("Origin", RequestHelper.GetOriginurl(url));
            req.Headers.Add("Accept-Language", "zh-CN,zh;q=0.8");
            req.Headers.Add("Accept-Charset", "GBK,utf-8;q=0.7,*;q=0.3");
            req.Headers.Add("Accept-Encoding", "gzip,deflate,sdch");
            // Lets gzip or deflate replies be inflated before the deserializer reads the stream.
            req.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
            req.CookieContainer = RequestHelper.GetCookieContainer(cookies, url);
            // Must equal the number of bytes written below, and must be set before
            // GetRequestStream is called.
            req.ContentLength = data.Length;
            req.Proxy = CacheHelper.Instance.Proxy;
            // The body is sent at once instead of waiting for a 100 Continue reply; the setting
            // lives on the ServicePoint, which is shared by requests to the same host.
            req.ServicePoint.Expect100Continue = false;
            req.Timeout = 120000;
            // The whole body has to be written and the stream closed before GetResponse is called.
            Stream stream = req.GetRequestStream();
            stream.Write(data, 0, data.Length);
            stream.Close();
            HttpWebResponse res = (HttpWebResponse)req.GetResponse();
            Stream resstream = res.GetResponseStream();
            Faster.GameUtility.AMFDeserializer deserializer = new Faster.GameUtility.AMFDeserializer(resstream);
            Faster.GameUtility.AMFMessage message = null;
            // A decode error leaves message null, so a null return means the reply could not be
            // read as AMF, and callers must check for it.
            try
            {
                message = deserializer.Deserialize();
            }
            catch (Exception)
            {
            }
            resstream.Close();
            res.Close();
            return message;
        }
        /// <summary>
        /// POST 方式
        /// </summary>
        /// <param name="url"></param>
        /// <param name="cookies"></param>
        /// <param name="data"></param>
        /// <param name="ContentType"></param>
        /// <returns></returns>
        public static string DoPost(string url, ref string cookies, string data, string ContentType = "")
        {
            string result = "";
            // The form or JSON text is sent as UTF-8 bytes, and ContentLength is set from the byte
            // count rather than from the character count.
            byte[] byteData = System.Text.Encoding.UTF8.GetBytes(data);

            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            req.Method = "POST";
            req.Accept = "*/*";
            req.UserAgent = "Mozilla/5.0 (Windows NT 5.1) AppleWebKit/535.7 (KHTML, like Gecko) Chrome/16.0.912.75 Safari/535.7";
            // With no ContentType given, the data is sent as a URL-encoded form, such as
            // "a=1&b=2".
            req.ContentType = ContentType == "" ? "application/x-www-form-urlencoded" : ContentType;
            req.Referer = RequestHelper.GetRefurl(url);
            req.Headers.Add("Origin", RequestHelper.GetOriginurl(url));
            req.Headers.Add("Accept-Language", "zh-CN,zh;q=0.8");
            req.Headers.Add("Accept-Charset", "GBK,utf-8;q=0.7,*;q=0.3");
            req.Headers.Add("Accept-Encoding", "gzip,deflate,sdch");
            req.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
            req.CookieContainer = RequestHelper.GetCookieContainer(cookies, url);
            req.ContentLength = byteData.Length;
            req.Proxy = CacheHelper.Instance.Proxy;
            req.ServicePoint.Expect100Continue = false;
            req.Timeout = 120000;
            // Redirects are followed, so the body returned comes from the final response.
            req.AllowAutoRedirect = true;
            req.AllowWriteStreamBuffering = true;
            Stream writer = req.GetRequestStream();
            writer.Write(byteData, 0, byteData.Length);
            writer.Close();
            HttpWebResponse res = (HttpWebResponse)req.GetResponse();
            Stream responseStream = res.GetResponseStream();
            // Response cookies are appended to the caller's string, and the old pairs are kept:
            // with "a=1;" going in and b=2 set by the server, the result is "a=1;b=2;". Cookies
            // whose value is "deleted" are not added.
            foreach (Cookie cookie in res.Cookies)//修改Cookie
            {
                if (cookie.Value != "deleted")
                    cookies += cookie.Name + '=' + cookie.Value + ';';
            }
            StreamReader reader = new StreamReader(responseStream, System.Text.Encoding.UTF8);
            result = reader.ReadToEnd();

            reader.Close();
            responseStream.Close();
            res.Close();
            return result;
        }

        /// <summary>
        /// get请求网站
        /// </summary>
        /// <param name="url"></param>
        /// <param name="cookies"></param>
        /// <returns></returns>
        public static string DoRequest(string url, ref string cookies, string refurl = "", bool allowAutoRedirect = false)
        {
            string result = "";
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            req.Method = "GET";
            req.Accept = "*/*";
            req.UserAgent = "Mozilla/5.0 (Windows NT 5.1) AppleWebKit/535.7 (KHTML, like Gecko) Chrome/16.0.912.75 Safari/535.7";
            req.Referer = (refurl == "") ? GetRefurl(url) : refurl;
            req.Proxy = CacheHelper.Instance.Proxy;
            req.CookieContainer = RequestHelper.GetCookieContainer(cookies, url);
            req.Timeout = 120000;
            // With the default of false, a 3xx reply is returned as it is, so cookies set on the
            // redirect itself can be captured.
            req.AllowAutoRedirect = allowAutoRedirect;
            HttpWebResponse res = (HttpWebResponse)req.GetResponse();
            Stream responseStream = res.GetResponseStream();
            // Unlike DoPost, the caller's cookie string is replaced rather than appended to. If
            // the response sets no cookies, it comes back empty.
            cookies = "";
            foreach (Cookie cookie in res.Cookies)//修改Cookie
            {
                if (cookie.Value != "deleted")
                    cookies += cookie.Name + '=' + cookie.Value + ';';
            }
            StreamReader reader = new StreamReader(responseStream, System.Text.Encoding.UTF8);
            result = reader.ReadToEnd();

            reader.Close();
            responseStream.Close();
            res.Close();
            return result;
        }
        //获取location
        public static string DoRequest4Location(string url, string cookies, ref string location, string refurl = "")
        {
            string result = "";
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            req.Method = "GET";
            req.Accept = "text/html, application/xhtml+xml, */*";
            req.UserAgent = "Mozilla/5.0 (Windows NT 6.3; WOW64; Trident/7.0; rv:11.0) like Gecko";
            req.Referer = (refurl == "") ? GetRefurl(url) : refurl;
            req.Headers.Add("Accept-Language", "zh-Hans-CN,zh-Hans;q=0.8,en-US;q=0.5,en;q=0.3");
            req.Headers.Add("Accept-Encoding", "gzip,deflate");
            req.Headers.Add("DNT", "1");
            req.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
            // If redirects were followed, the final response would have no Location header left to
            // read.
            req.AllowAutoRedirect = false;
            req.CookieContainer = RequestHelper.GetCookieContainer(cookies, url);
            req.Timeout = 120000;
            req.KeepAlive = true;
            HttpWebResponse res = (HttpWebResponse)req.GetResponse();
            Stream responseStream = res.GetResponseStream();
            // Read before the body is consumed; the value comes straight from the header, with no
            // relative URL resolved.
            location = res.GetResponseHeader("Location");
            StreamReader reader = new StreamReader(responseStream, System.Text.Encoding.UTF8);
            result = reader.ReadToEnd();
            reader.Close();
            responseStream.Close();
            res.Close();
            return result;
        }
        /// <summary>
        /// POST方式的请求
        /// </summary>
        /// <param name="url">请求地址</param>
        /// <param name="cookies">Cookie值</param>
        /// <param name="data">请求数据</param>
        public static FluorineFx.IO.AMFMessage PostRequestEx(string url, string cookies, byte[] data)
        {
            // Same request as PostRequest, but the reply is read with FluorineFx ReadAMFMessage
            // and returns that library's message type.
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            req.Method = "POST";
            req.Accept = "*/*";
            req.UserAgent = "Mozilla/5.0 (Windows NT 5.1) AppleWebKit/535.7 (KHTML, like Gecko) Chrome/16.0.912.75 Safari/535.7";
            req.ContentType = "application/x-amf";
            req.Referer = RequestHelper.GetRefurl(url);
            req.Headers.Add("Origin", RequestHelper.GetOriginurl(url));
            req.Headers.Add("Accept-Language", "zh-CN,zh;q=0.8");
            req.Headers.Add("Accept-Charset", "GBK,utf-8;q=0.7,*;q=0.3");
            req.Headers.Add("Accept-Encoding", "gzip,deflate,sdch");
            req.Timeout = 120000;
            req.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
            req.CookieContainer = RequestHelper.GetCookieContainer(cookies, url);
            req.ContentLength = data.Length;
            req.Proxy = CacheHelper.Instance.Proxy;
            req.ServicePoint.Expect100Continue = false;
            Stream stream = req.GetRequestStream();
            stream.Write(data, 0, data.Length);
            stream.Close();
            HttpWebResponse res = (HttpWebResponse)req.GetResponse();
            Stream resstream = res.GetResponseStream();
            FluorineFx.IO.AMFDeserializer deserializer = new FluorineFx.IO.AMFDeserializer(resstream);
            FluorineFx.IO.AMFMessage message = null;
            // As in PostRequest, a failed decode is swallowed and null is returned.
            try
            {
                message = deserializer.ReadAMFMessage();
            }
            catch (Exception)
            {
            }
            resstream.Close();
            res.Close();
            return message;
        }
        /// <summary>
        /// 创建CookieContainer
        /// </summary>
        /// <param name="cookies"></param>
        /// <param name="url"></param>
        /// <returns></returns>
        public static CookieContainer GetCookieContainer(string cookies, string url)
        {
            CookieContainer container = new CookieContainer();
            // An empty string gives an empty container. A pair splits at its first '=', so
            // "a=1; b=x=y; c" yields a=1 and b=x=y, and a part without '=' is dropped.
            string[] pairs = cookies.Split(';');
            foreach (string s in pairs)
            {
                string[] pair = s.Split(new char[] { '=' }, 2);
                // Parts with no '=' are skipped, including the empty part left after a trailing
                // ';'.
                if (pair.Length == 2)
                {
                    // A pair the Cookie constructor or the container rejects, such as one with an
                    // empty name, is dropped silently while the rest are still added.
                    try
                    {
                        Cookie cookie = new Cookie(pair[0].Trim(), pair[1].Trim());
                        // Each cookie is bound to the request's host, so the container sends it
                        // only to that host.
                        cookie.Domain = RequestHelper.GetDomain(url);
                        container.Add(cookie);
                    }
                    catch { }
                }
            }
            return container;
        }
        /// <summary>
        /// 获取域名
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static string GetDomain(string url)
        {
            url = url.Substring(url.IndexOf("//") + 2);
            url = url.Replace("\\", "/");
            int hostEnd = url.IndexOf("/");
            if (hostEnd > -1)
            {
                url = url.Substring(0, hostEnd);
            }
            return url;
        }
        /// <summary>
        /// 获取来源
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static string GetRefurl(string url)
        {
            try
            {
                // The checks run in order and the first match wins. The specific paths and hosts
                // map to fixed swf referers, and any other URL falls through to the generic rule
                // below.
                if (url.IndexOf("pvz.youkia.com/index.php/ksmedal") > -1)
                {
                    return "http://pvz.youkia.com/index.php";
                }
                else if (url.IndexOf(".kaixin001pvz.youkia.com") > -1)
                {
                    return "http://s1.kaixin001.youkia.info/kaixin001/main.swf?1658220419";
                }
                else if (url.IndexOf("pvz-360-") > -1 && url.IndexOf(".youkia.com") > -1)
                {
                    // Keeps the text between the "pvz-360-" prefix and the first ".youkia.com"
                    // after it, such as "s12", and rebuilds that server's swf URL around it.
                    url = url.Substring(url.IndexOf("pvz-360-") + 8);
                    url = url.Substring(0, url.IndexOf(".youkia.com"));
                    return "http://pvz-360-" + url + ".youkia.com/web_swf/main.swf?163605935";
                }
                else if (url.IndexOf("pvz-sina") > -1 && url.IndexOf("youkia.com") > -1)
                {
                    return "http://pvz-sina.youkia.info/sina/main.swf?1719900578";
                }
                url = url.Replace("\\", "/");
                url = url.Substring(0, url.IndexOf("/", 10));
                url += "/web_swf/main.swf?163605935";
                return url;
            }
            catch { return url; }
        }
        /// <summary>
        /// 获取源
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static string GetOriginurl(string url)
        {
            try
            {
                // Only this one host pattern maps to a fixed origin. Any other URL is returned
                // whole, path included, and used as the Origin header.
                if (url.IndexOf(".kaixin001pvz.youkia.com") > -1)
                {
                    return "http://s1.kaixin001.youkia.info";
                }
                return url;
            }
            catch { return url; }
        }
    }
}
