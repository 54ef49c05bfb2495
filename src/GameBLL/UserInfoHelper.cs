/*
 * Wraps one UserInfo and drives an online garden game account through HTTP calls to
 * User.UserDomain, sending User.Cookies with each request. GetUserInfo fetches the account XML,
 * strips control characters, and has LoadUserInfo and LoadFriends fill in the profile and friend
 * list; the friend list is re-read page by page at most once per 4-hour period. ReLogin,
 * GetUserLoginInfoUrl and GetLoginInfo handle login per platform, and the login methods replace
 * User.Cookies when a new cookie string comes back. The remaining methods each send one game
 * action, either as an AMF3 post built with AMFPostData or as a signed GET URL, and turn the reply
 * into an ExecuteResult, a bool or a value. The only state shared between calls is the UserInfo
 * plus FriendsCount and FriendsPageCount, which LoadUserInfo sets and GetUserInfo reads.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.IO;
using System.Text.RegularExpressions;
using System.Collections;
using Faster.Entity;
using Faster.GameUtility;

namespace Faster.GameBLL
{
    /// <summary>
    /// Every instance method reads or writes the object held in User, so User must be assigned
    /// before any of them runs; with User unset, the first access throws NullReferenceException.
    /// </summary>
    public class UserInfoHelper
    {
        /// <summary>
        /// 用户信息对象
        /// </summary>
        private UserInfo mUser;
        /// <summary>
        /// 好友总数量
        /// </summary>
        private int mFriendsCount = 0;
        /// <summary>
        /// 好友列表总页数
        /// </summary>
        private int mFriendsPageCount = 0;

        #region != 公开属性 =

        /// <summary>
        /// 用户信息
        /// </summary>
        public UserInfo User
        {
            get { return this.mUser; }
            set { this.mUser = value; }
        }
        /// <summary>
        /// 好友总数量
        /// </summary>
        public int FriendsCount
        {
            get { return this.mFriendsCount; }
            set { this.mFriendsCount = value; }
        }
        /// <summary>
        /// 好友列表总页数
        /// </summary>
        public int FriendsPageCount
        {
            // LoadUserInfo sets this from the page_count attribute of the friends element.
            // GetUserInfo then requests pages 2 through this value, so 0 or 1 means only the first
            // page, which came with the account XML, is read.
            get { return this.mFriendsPageCount; }
            set { this.mFriendsPageCount = value; }
        }
        #endregion

        #region 构造方法
        /// <summary>
        /// 构造方法
        /// </summary>
        public UserInfoHelper()
        {
        }
        #endregion

        #region 检查用户Cookies的有效性

        /// <summary>
        /// 获取随机字符串
        /// </summary>
        /// <returns></returns>
        public string GetUserRandomString()
        {
            // Hashes the current time text with MD5 through FormsAuthentication, which returns
            // uppercase hex, then lowercases it, giving 32 hex characters. The default DateTime
            // text only goes down to seconds, so two calls within the same second return the same
            // string.
            return System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(DateTime.Now.ToString(), "MD5").ToLower();
        }
        /// <summary>
        /// 获取随机数字字符串
        /// </summary>
        /// <returns></returns>
        public string GetUserRandomNumber()
        {
            // Next's upper bound is exclusive, so the first part ranges over 1000000..9999998 and
            // the second over 100000..999998.
            Random rnd = new Random();
            int title = rnd.Next(1000000, 9999999);
            // Joins a 7-digit and a 6-digit number into a 13-digit string, for example 1234567 and
            // 654321 give "1234567654321".
            return title.ToString() + rnd.Next(100000,999999).ToString();
        }
        #endregion

        #region 根据用户Cookies获取用户数据

        /// <summary>
        /// 根据用户Cookies获取用户数据
        /// </summary>
        public void GetUserInfo()
        {
            // A signature pair is generated only the first time; after that the values stored on
            // User are reused for every signed URL.
            if (string.IsNullOrEmpty(User.UserRandomString))
            {
                string randomstring = GetUserRandomString();
                string randomid = GetUserRandomNumber();
                // IEHelper receives both fresh values by ref and may overwrite them before they
                // are stored, so what ends up on User is whatever it leaves there.
                IEHelper.Instance.GetLastLoginCode(ref randomstring, ref randomid);
                User.UserRandomString = randomstring;
                User.UserRandomNumber = randomid;
            }

            // Placeholder order differs from argument order: {2} is the domain, {0} the signature
            // string and {1} the number that follows the question mark.
            string url = string.Format("{2}/pvz/index.php/default/user/sig/{0}?{1}", User.GetUserRandomString(), User.GetUserRandomNumber(), User.UserDomain);
            string xml = RequestHelper.GetRequest(url, User.Cookies, "");
            // Any reply that carries a failure status stops the refresh. One marker text sets
            // IsOffline, the login-timeout text sets IsLoginTimeOut, and other failures set only
            // UpdateUserInfoSuccess to false, leaving both flags as they were.
            if (xml.IndexOf("<status>failure</status>") > -1)///帐户信息无效
            {
                if (xml.IndexOf("帐号已被查封") > -1)
                {
                    this.User.IsOffline = true;
                }
                else if (xml.IndexOf("登陆超时") > -1)///登陆超时
                {
                    this.User.IsLoginTimeOut = true;
                }
                this.User.UpdateUserInfoSuccess = false;
                return;
            }
            else
            {
                // Any reply that is not a failure clears both flags, even if the success check
                // below then rejects it.
                this.User.IsOffline = false;
                this.User.IsLoginTimeOut = false;
            }

            // A reply with neither status tag returns here without touching UpdateUserInfoSuccess
            // or the friend list.
            if (xml.IndexOf("<status>success</status>") == -1)
            {
                return;
            }
            // XmlTextReader rejects most characters below 0x20, so they are turned into spaces
            // before parsing; tab, line feed and carriage return are kept.
            xml = ReplaceLowOrderASCIICharacters(xml);
            bool needUpdateFriends = false;
            // oldFriends is the same list object LoadUserInfo clears in place, so the copy in
            // newFriends is the only record of the friends held before this refresh.
            List<FriendInfo> oldFriends = this.User.Friends;
            List<FriendInfo> newFriends = new List<FriendInfo>();
            if (oldFriends != null)
            {
                foreach (FriendInfo ff in oldFriends)
                {
                    newFriends.Add(ff);
                }
            }
            // The friend list is rebuilt when none exists yet, or when TimeHelper.IsAfterNHours
            // reports that 4 hours have passed since LastUpdateFriendsTime.
            if (oldFriends == null || TimeHelper.IsAfterNHours(this.User.Settings.LastUpdateFriendsTime, DateTime.Now, 4))//每隔4小时更新一次好友列表
            {
                needUpdateFriends = true;
                // The time is stored before loading, so a refresh that fails part-way still waits
                // for the next 4-hour period.
                this.User.Settings.LastUpdateFriendsTime = DateTime.Now;
            }
            // LoadUserInfo clears and refills User.Friends from the first page only when
            // needUpdateFriends is true, and it also sets FriendsPageCount for the loop below.
            LoadUserInfo(xml, needUpdateFriends);
            // Each extra page gets its own signed URL and is appended to User.Friends by
            // LoadFriends; with FriendsPageCount 3, pages 2 and 3 are fetched.
            if (needUpdateFriends && FriendsPageCount > 1)
            {
                for (int lj = 2; lj <= FriendsPageCount; lj++)
                {
                    url = string.Format("{0}/pvz/index.php/user/friends/page/{1}/sig/{2}?{3}", User.UserDomain, lj, User.GetUserRandomString(), User.GetUserRandomNumber());
                    xml = RequestHelper.GetRequest(url, User.Cookies, "");
                    xml = ReplaceLowOrderASCIICharacters(xml);
                    LoadFriends(xml);
                }
            }
            // Without a rebuild the list is put back from the snapshot, which holds the same
            // entries; a snapshot of 0 or 1 entries leaves the list as it is.
            if (!needUpdateFriends && newFriends.Count > 1)
            {
                this.User.Friends = newFriends;
            }
            else
            {
                // After a rebuild, the snapshot wins only if it is longer and has more than one
                // entry: 50 old friends against 20 loaded keeps the 50, while 20 old against 50
                // loaded keeps the 50 loaded.
                if (this.User.Friends.Count < newFriends.Count && newFriends.Count > 1)//新加载的好友列表数比原来的少
                {
                    this.User.Friends = newFriends;
                }
            }
        }
        /// <summary>
        /// Picks the login routine from the platform checks on User, tried in this order; each
        /// routine replaces User.Cookies only when a long enough cookie string comes back.
        /// </summary>
        public void ReLogin()
        {
            // When the licence check is false, ReLogin returns without doing anything, so
            // User.Cookies keeps its current value.
            if (!LicenseHelper.Instance.CanUSeStone)
            {
                return;
            }

            if (this.User.Is360User())
            {
                LoginUserOn360Platform();
            }
            else if (this.User.IsBaiduUser())
            {
                LoginUserOnBaiduPlatform();
            }
            else if (this.User.IsYoukiaUser())
            {
                LoginUserOnYoukiaPlatform();
            }
            else if (this.User.IsKaixinUser())
            {
                LoginUserOnKaixinPlatform();
            }
            else if (this.User.Is7kUser())
            {
                LoginUserOn7kPlatform();
            }
            else
            {
                // Any account that matches none of the five platform checks makes ReLogin throw
                // instead of silently doing nothing.
                throw new Exception("暂不支持该平台自动登录!");
            }
        }

        /// <summary>
        /// 百度平台
        /// </summary>
        private void LoginUserOnBaiduPlatform()
        {
            // Cookies start empty and are filled through the ref argument, so after the calls they
            // hold only what the last request returned.
            string cookies = "";
            // The stored UserLoginInfo is decoded into the form body that is posted to the login
            // page.
            string url = Utility.DecodeData(this.User.UserLoginInfo);
            // The first attempt posts to a fixed server address; the two retries below post to
            // User.UserDomain instead.
            string html = RequestHelper.DoPost("http://s1.baidupvz.youkia.com/openapi/baidu/index.php?m=logingame", ref cookies, url, "");
            // Up to two retries, each one second after the previous attempt, are made while the
            // reply still contains the login-timeout text; cookies are reset so a failed attempt's
            // values are not kept.
            if (html.IndexOf("登陆超时") > 0)
            {
                System.Threading.Thread.Sleep(1000);
                cookies = "";
                html = RequestHelper.DoPost(this.User.UserDomain + "/openapi/baidu/index.php?m=logingame", ref cookies, url, "");
            }
            if (html.IndexOf("登陆超时") > 0)
            {
                System.Threading.Thread.Sleep(1000);
                cookies = "";
                html = RequestHelper.DoPost(this.User.UserDomain + "/openapi/baidu/index.php?m=logingame", ref cookies, url, "");
            }
            // A cookie string of 15 characters or fewer counts as no new session, and User.Cookies
            // is left unchanged.
            if (cookies.Length > 15)///产生了新的Cookies
            {
                this.User.Cookies = cookies;
            }
        }
        /// <summary>
        /// 360平台
        /// </summary>
        private void LoginUserOn360Platform()
        {
            string cookies = "";
            // The decoded login info is used as the query string of the login page under
            // User.UserDomain.
            string url = Utility.DecodeData(this.User.UserLoginInfo);
            // The first request passes true as the last argument and the retries pass false;
            // otherwise all three requests are the same.
            string html = RequestHelper.DoRequest(this.User.UserDomain + "/login/index.php?" + url, ref cookies, "", true);
            if (html.IndexOf("登陆超时") > 0)
            {
                System.Threading.Thread.Sleep(1000);
                cookies = "";
                html = RequestHelper.DoRequest(this.User.UserDomain + "/login/index.php?" + url, ref cookies, "", false);
            }
            // A second retry follows only if the first retry also returned the login-timeout text.
            if (html.IndexOf("登陆超时") > 0)
            {
                System.Threading.Thread.Sleep(1000);
                cookies = "";
                html = RequestHelper.DoRequest(this.User.UserDomain + "/login/index.php?" + url, ref cookies, "", false);
            }
            if (cookies.Length > 15)///产生了新的Cookies
            {
                this.User.Cookies = cookies;
            }
        }
        /// <summary>
        /// 优酷平台
        /// </summary>
        private void LoginUserOnYoukiaPlatform()
        {
            // This platform stores cookies rather than a query string in UserLoginInfo, matching
            // the Youkia branch of GetLoginInfo, which returns the cookies it is given.
            string cookies = Utility.DecodeData(this.User.UserLoginInfo);
            string url = this.User.UserDomain;
            // Strips the scheme, the platform host suffixes and the "pvz-" prefix from the domain
            // until only the server identifier is left; the same steps appear in
            // GetUserLoginInfoUrl.
            url = url.Replace("http://", "");
            url = url.Replace(".youkia.pvz.youkia.com", "");
            url = url.Replace("http://pvz-", "");
            url = url.Replace("pvz-", "");
            url = url.Replace(".youkia.com", "");

            string desurl = "http://www.youkia.com/index.php/pvz/" + url;
            string referer = "http://pvz.youkia.com/xf/index.php";
            // Fetches the platform's server page with the stored cookies and a fixed referer, to
            // read the game frame address out of it.
            string html = RequestHelper.GetRequest(desurl, cookies, referer);
            string pattern = "src=\\\"http://(.*?)\\\"";
            Regex objRegex = new Regex(pattern, RegexOptions.None);
            MatchCollection Matches = objRegex.Matches(html);
            if (Matches.Count == 0)
            {
                desurl = "";
            }
            string thisURL = Matches.Count > 0 ? Matches[0].Groups[1].Value : "";
            // Only the query part after the first '?' is kept; a match without '?' or no match at
            // all leaves desurl empty.
            int index = thisURL.IndexOf("?");
            if (index > -1)
            {
                desurl = thisURL.Substring(index + 1);
            }
            else
            {
                desurl = "";
            }

            // With no query found, no login request is sent and User.Cookies stays as it was.
            if (desurl != "")
            {
                string realReferer = "http://www.youkia.com/index.php/pvz/s1";
                // The login request reuses the stored cookies through ref, so on success they are
                // replaced by what the server returns.
                html = RequestHelper.DoRequest(this.User.UserDomain + "/pvz/index.php?" + desurl, ref cookies, realReferer, false);
                if (html.IndexOf("登陆超时") > 0)
                {
                    System.Threading.Thread.Sleep(1000);
                    cookies = "";
                    html = RequestHelper.DoRequest(this.User.UserDomain + "/pvz/index.php?" + desurl, ref cookies, realReferer, false);
                }
                if (html.IndexOf("登陆超时") > 0)
                {
                    // The second retry waits two seconds instead of one.
                    System.Threading.Thread.Sleep(2000);
                    cookies = "";
                    html = RequestHelper.DoRequest(this.User.UserDomain + "/pvz/index.php?" + desurl, ref cookies, realReferer, false);
                }
                if (cookies.Length > 15)///产生了新的Cookies
                {
                    this.User.Cookies = cookies;
                }
            }
        }
        /// <summary>
        /// 开心网平台
        /// </summary>
        private void LoginUserOnKaixinPlatform()
        {
            string cookies = "";
            string paramData = Utility.DecodeData(this.User.UserLoginInfo);
            // A single attempt with no retry; the query string comes straight from the decoded
            // login info.
            string html = RequestHelper.DoRequest(User.UserDomain + "/pvz/index.php?" + paramData, ref cookies, "", false);
            if (cookies.Length > 15)///产生了新的Cookies
            {
                this.User.Cookies = cookies;
            }
        }
        /// <summary>
        /// 7k7k平台
        /// </summary>
        private void LoginUserOn7kPlatform()
        {
            string cookies = "";
            string url = Utility.DecodeData(this.User.UserLoginInfo);
            // A single attempt with no retry, passing true as the last argument as the first 360
            // request does.
            string html = RequestHelper.DoRequest(this.User.UserDomain + "/login/index2.php?" + url, ref cookies, "", true);
            if (cookies.Length > 15)///产生了新的Cookies
            {
                this.User.Cookies = cookies;
            }
        }
        #endregion

        #region 根据USer对象中的数据,获得UrlForLogin
        /// <summary>
        /// 获得UrlForLogin
        /// </summary>
        /// <returns></returns>
        public string GetUserLoginInfoUrl()
        {
            // Builds the platform's game-entry address for the server encoded in User.UserDomain
            // by stripping the known prefix and suffix.
            if (this.User.Is360User())
            {
                string serverID = this.User.UserDomain;
                serverID = serverID.Replace("http://pvz-360-", "");
                serverID = serverID.Replace(".youkia.com", "");

                // The 360 server identifier is uppercased before it goes into the query.
                return "http://zwjs.wan.360.cn/game_login.php?server_id=" + serverID.ToUpper() + "&";
            }
            else if (this.User.IsBaiduUser())
            {
                string serverID = this.User.UserDomain;
                serverID = serverID.Replace("http://", "");
                serverID = serverID.Replace(".baidupvz.youkia.com", "");
                return "http://youxi.baidu.com/login_game_by_post.xhtml?id=251&client=&inviteMsg=&serverId=" + serverID + "&toolbarHide=&showlogintype=";
            }
            else if (this.User.IsYoukiaUser())
            {
                string serverID = this.User.UserDomain;
                serverID = serverID.Replace("http://", "");
                serverID = serverID.Replace(".youkia.pvz.youkia.com", "");

                serverID = serverID.Replace("http://pvz-", "");
                serverID = serverID.Replace("pvz-", "");
                serverID = serverID.Replace(".youkia.com", "");
                return "http://www.youkia.com/index.php/pvz/" + serverID;
            }
            else if (this.User.IsKaixinUser())
            {
                return "http://www.kaixin001.com/~app_pvzonline/";
            }
            else if (this.User.Is7kUser())
            {
                string serverID = this.User.UserDomain;
                serverID = serverID.Replace("http://", "");
                serverID = serverID.Replace(".7k7k.pvz.youkia.com", "");
                // Removes every "s" left in the identifier, so a remaining "s12" becomes "12".
                serverID = serverID.Replace("s", "");
                return "http://web.7k7k.com/games/togame.php?target=zwdzjs_61&server_id=" + serverID;
            }
            // Accounts on none of the five platforms get an empty string.
            return "";
        }

        /// <summary>
        /// 获得LoginInfo
        /// </summary>
        /// <param name="cookies"></param>
        /// <returns></returns>
        public string GetLoginInfo(string cookies, string html = "")
        {
            // Each branch turns a logged-in platform session, given as cookies and sometimes as
            // page HTML, into the text that ReLogin later decodes from UserLoginInfo. An empty
            // string means the needed part was not found.
            if (this.User.Is360User())
            {
                string serverID = this.User.UserDomain;
                serverID = serverID.Replace("http://pvz-360-", "");
                serverID = serverID.Replace(".youkia.com", "");

                string url = "http://dock.wan.360.cn/game_login.php?server_id=" + serverID.ToUpper() + "&&gamekey=zwjs";
                string referer = "http://zwjs.wan.360.cn/game_login.php?server_id=" + serverID + "&";
                string location = "";
                // Sends the request without following the redirect and receives the redirect
                // target in location; the login info is that target's query string.
                RequestHelper.DoRequest4Location(url, cookies, ref location, referer);
                // An empty location skips the inner returns and falls through to the final return,
                // which also gives an empty string.
                if (!string.IsNullOrEmpty(location))
                {
                    int index = location.IndexOf("?");
                    if (index > -1)
                    {
                        return location.Substring(index + 1);
                    }
                    else
                    {
                        return "";
                    }
                }
            }
            else if (this.User.IsBaiduUser())
            {
                string serverID = this.User.UserDomain;
                serverID = serverID.Replace("http://", "");
                serverID = serverID.Replace(".baidupvz.youkia.com", "");
                string url = "http://youxi.baidu.com/login_game_by_post.xhtml?id=251&serverId=" + serverID + "&frameFlag=true&source=31";
                string resp = RequestHelper.GetRequest(url, cookies, "");
                // Captures each quoted value assigned to oInput.value in the returned page, in
                // page order.
                string pattern = "oInput.value\\s\\=\\s\\\"(.*)\\\"";
                Regex objRegex = new Regex(pattern, RegexOptions.None);
                MatchCollection Matches = objRegex.Matches(resp);
                // Exactly ten values are required; any other count, more or fewer, returns an
                // empty string.
                if (Matches.Count != 10)
                {
                    return "";
                }
                string userLoginInfo = "";
                // Values are mapped to parameter names purely by position, so the page must list
                // them in this order.
                userLoginInfo += "user_id=" + Matches[0].Groups[1].Value;
                userLoginInfo += "&api_key=" + Matches[1].Groups[1].Value;
                userLoginInfo += "&server_id=" + Matches[2].Groups[1].Value;
                userLoginInfo += "&invite_id=" + Matches[3].Groups[1].Value;
                userLoginInfo += "&client=" + Matches[4].Groups[1].Value;
                userLoginInfo += "&cm_flag=" + Matches[5].Groups[1].Value;
                userLoginInfo += "&timestamp=" + Matches[6].Groups[1].Value;
                userLoginInfo += "&showlogintype=" + Matches[7].Groups[1].Value;
                userLoginInfo += "&sign=" + Matches[8].Groups[1].Value;
                userLoginInfo += "&screen=" + Matches[9].Groups[1].Value;
                return userLoginInfo;
            }
            else if (this.User.IsYoukiaUser())
            {
                // Returns the cookies unchanged; LoginUserOnYoukiaPlatform reads the decoded login
                // info back as a cookie string.
                return cookies;
            }
            else if (this.User.IsKaixinUser())
            {
                string serverID = this.User.UserDomain;
                serverID = serverID.Replace("http://", "");
                serverID = serverID.Replace(".kaixin001pvz.youkia.com", "");
                // Step one of four: finds the app frame address in the supplied HTML; each
                // following step fetches a page and captures the next link's query part.
                string pattern = "src=\"/app/restapp.php?(.*?)\\\"";
                Regex objRegex = new Regex(pattern, RegexOptions.None);
                MatchCollection Matches = objRegex.Matches(html);
                if (Matches.Count == 0)
                {
                    return "";
                }
                string url = "http://www.kaixin001.com/app/restapp.php" + Matches[0].Groups[1].Value;

                // The copy lets DoRequest update cookies2 through ref while the cookies argument
                // keeps its value.
                string cookies2 = cookies;
                string html2 = RequestHelper.DoRequest(url, ref cookies2, "", true);
                pattern = "href=\"/openapi/select.php?(.*?)\"";
                objRegex = new Regex(pattern, RegexOptions.None);
                Matches = objRegex.Matches(html2);
                if (Matches.Count == 0)
                {
                    return "";
                }

                // Only the "s2" server uses server=2; every other server identifier falls back to
                // server=1.
                string serverString = "server=1";
                if (serverID.ToLower() == "s2")
                {
                    serverString = "server=2";
                }
                string parmData = "";
                // When several links contain the server text, the last one wins, because each
                // match overwrites parmData.
                foreach (Match match in Matches)
                {
                    if (match.Groups[1].Value.IndexOf(serverString) > -1)
                    {
                        parmData = match.Groups[1].Value;
                    }
                }

                if (parmData == "")
                {
                    return "";
                }
                // Steps three and four start with empty cookies, so the login link is followed
                // without the platform session.
                cookies2 = "";
                html2 = RequestHelper.DoRequest("http://s1.kaixin001pvz.youkia.com/openapi/select.php" + parmData, ref cookies2, "", false);
                pattern = "openapi/login.php\\?(.*?)\"";
                objRegex = new Regex(pattern, RegexOptions.None);
                Matches = objRegex.Matches(html2);
                if (Matches.Count == 0)
                {
                    return "";
                }
                html2 = Matches[0].Groups[1].Value;

                cookies2 = "";
                html2 = RequestHelper.DoRequest(User.UserDomain + "/openapi/login.php?" + html2, ref cookies2, "", false);
                pattern = "pvz/index.php\\?(.*?)\"";
                objRegex = new Regex(pattern, RegexOptions.None);
                Matches = objRegex.Matches(html2);
                if (Matches.Count == 0)
                {
                    return "";
                }
                // Returns the query of the first game-index link in the final page; ReLogin sends
                // it as the query of the game index request.
                return Matches[0].Groups[1].Value;
            }
            else if (this.User.Is7kUser())
            { 
                // The 7k7k branch only reads the supplied HTML: it captures the query after the
                // second login page's name up to the next quote, needing at least one character.
                string loginUrl = "login/index2.php\\?(.+?)\\\"";

                Regex objRegex = new Regex(loginUrl, RegexOptions.None);
                MatchCollection Matches = objRegex.Matches(html);
                if (Matches.Count == 0)
                {
                    return "";
                }
                return Matches[0].Groups[1].Value;
            }
            return "";
        }
        #endregion

        #region 保持连线,防止掉线,从XML获取数据,并分析数据
        /// <summary>
        /// 保持连线,防止掉线,从XML获取数据,并分析数据
        /// </summary>
        public void UpdateUnserInfo()
        {
            // Sends the same signed profile request as GetUserInfo only to keep the session
            // active; the reply is not parsed, and both a failure and a success end the method
            // with nothing changed.
            string url = string.Format("{2}/pvz/index.php/default/user/sig/{0}?{1}", User.GetUserRandomString(), User.GetUserRandomNumber(), User.UserDomain);
            string xml = RequestHelper.GetRequest(url, User.Cookies, "");
            if (xml.IndexOf("<status>failure</status>") > -1)///帐户信息无效
            {
                return;
            }
        }
        #endregion

        #region 过滤低质ASSCII码字符
        /// <summary>
        /// 过滤低质ASSCII码字符
        /// </summary>
        /// <param name="tmp"></param>
        /// <returns></returns>
        public static string RemoveLowOrderASCIICharacters(string tmp)
        {
            // Drops the same character ranges as ReplaceLowOrderASCIICharactersWithSpaces instead
            // of replacing them, so the result can be shorter than the input.
            return Regex.Replace(tmp, @"[\x00-\x08]|[\x0B-\x0C]|[\x0E-\x1F]", "");
        }
        /// <summary>
        /// 过滤低质ASSCII码字符
        /// </summary>
        /// <param name="tmp"></param>
        /// <returns></returns>
        public static string ReplaceLowOrderASCIICharacters(string tmp)
        {
            // Tries the space-replacing version first and falls back to removal only if it throws;
            // a null input never reaches the fallback because the first version returns an empty
            // string for it.
            string result = "";

            bool success = false;
            try
            {
                result = ReplaceLowOrderASCIICharactersWithSpaces(tmp);
                success = true;
            }
            catch (Exception)
            {
            }
            if (!success)
            {
                result = RemoveLowOrderASCIICharacters(tmp);
            }

            return result;
        }
        /// <summary>
        /// 过滤低质ASSCII码字符
        /// </summary>
        /// <param name="tmp"></param>
        /// <returns></returns>
        public static string ReplaceLowOrderASCIICharactersWithSpaces(string tmp)
        {
            // Null and empty input both give an empty string.
            if (string.IsNullOrEmpty(tmp))
            {
                return "";
            }
            StringBuilder sb = new StringBuilder();
            char c;
            for (int i = 0; i < tmp.Length; i++)
            {
                c = tmp[i];
                int charc = c;
                if ((0 <= charc && charc <= 8) || (11 <= charc && charc <= 12) || (14 <= charc && charc <= 31))
                {
                    sb.Append(" ");
                }
                else
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }
        /// <summary>
        /// 获取HTML字符串中的非ASCII字符替换
        /// </summary>
        /// <param name="input">HTML字符串</param>
        /// <returns>过滤后的字符串</returns>
        public static string GetLowOrderASCIICharacters(string input)
        {
            // Scans for numeric character references and turns those whose value falls in the low
            // ranges or is 32 into the actual character; everything else is copied unchanged.
            if (string.IsNullOrEmpty(input))
            {
                return string.Empty;
            }
            int index;
            int prior = 0;
            int inputLen = input.Length;
            // Inputs of four characters or fewer are returned as they are.
            if (inputLen <= 4)
            {
                return input;
            }
            //此StringBuilder当做缓存用来保存替换好的字符串
            StringBuilder strBuf = new StringBuilder();

            // prior marks the end of the text already copied; each pass copies from prior up to
            // and including the current reference.
            while ((index = input.IndexOf("&#", prior)) >= 0)
            {
                bool isConverted = false;
                string character = string.Empty;
                string reference = string.Empty;
                //通过匹配的'&#'找到对应的';', 最大匹配6个字符: eg: &#55357;
                int tmpInt = (inputLen - index) < 6 ? (inputLen - index) : 6;//后面为数字（一定要符合超出长度str.Length的情况）
                // The ';' must fall within six characters starting at "&#", so "&#31;" (5) and
                // "&#x1F;" (6) qualify, while longer references are copied unchanged.
                int tmpIndex = input.IndexOf(";", index, tmpInt);

                if (tmpIndex >= 0)
                {
                    // reference runs from "&#" through ';', so for "ab&#1;cd" it is "&#1;" with
                    // index 2 and tmpIndex 5.
                    reference = input.Substring(index, tmpIndex - index + 1);
                    short asciinum;
                    // "&#x1F;" is read as hex and "&#31;" as decimal; both give 31, which is inside
                    // the replaced ranges.
                    int skip = reference.StartsWith("&#x") || reference.StartsWith("&#X") ? 3 : 2;
                    // Int16.TryParse fails on values above 32767 or on stray characters, and such
                    // references are copied unchanged.
                    if (Int16.TryParse(reference.Substring(skip, tmpIndex - index - skip), skip == 3 ? System.Globalization.NumberStyles.AllowHexSpecifier : System.Globalization.NumberStyles.None, null, out asciinum))
                    {
                        // Accepts 0-8, 11-12 and 14-32; unlike the space-replacing filter, this
                        // range also includes 32.
                        if ((asciinum >= 0 && asciinum <= 8) || (asciinum >= 11 && asciinum <= 12) || (asciinum >= 14 && asciinum <= 32))
                        {
                            isConverted = true;
                            character = Convert.ToChar(asciinum).ToString();
                        }
                    }
                    // Continues after the ';'; in the "ab&#1;cd" example index becomes 6, so the
                    // segment copied is "ab&#1;".
                    index = tmpIndex + 1;
                }
                else
                {
                    // Without a ';' in the window, the scan moves on by the window width and that
                    // text is copied unchanged.
                    index += tmpInt;
                }
                //将匹配字符前的内容取出
                string valBefore = input.Substring(prior, (index) - (prior));
                // The segment contains no earlier "&#", since IndexOf found the first one after
                // prior, so Replace changes only the current reference: "ab&#1;" becomes "ab"
                // followed by the character with code 1.
                if (isConverted)
                {
                    strBuf.Append(valBefore.Replace(reference, character));
                }
                else
                {
                    strBuf.Append(valBefore);
                }
                prior = index;
            }
            // Copies whatever follows the last reference, so "ab&#1;cd" ends with "cd".
            strBuf.Append(input.Substring(prior));
            return strBuf.ToString();
        }
        #endregion

        #region 加载用户信息
        /// <summary>
        /// 加载用户信息
        /// </summary>
        /// <param name="xml"></param>
        public void LoadUserInfo(string xml, bool needUpdateFriends)
        {
            try
            {
                // The success flags are set before parsing, so an exception part-way leaves them
                // true, with the fields read before the error already updated.
                this.User.UpdateUserInfoSuccess = true;
                this.User.IsOffline = false;
                TextReader str = new StringReader(xml);
                XmlTextReader xtr = new XmlTextReader(str);
                // With no resolver, the reader does not fetch any external DTD or entity the reply
                // refers to.
                xtr.XmlResolver = null;
                xtr.WhitespaceHandling = WhitespaceHandling.All;
                // The list is created if missing; an existing list is emptied only when friends
                // are being rebuilt, and otherwise keeps its entries while item elements are
                // skipped.
                if (User.Friends == null)
                {
                    User.Friends = new List<FriendInfo>();
                }
                else
                {
                    if (needUpdateFriends)
                    {
                        User.Friends.Clear();
                    }
                }
                // The reader visits every node, including end tags; end tags carry no attributes,
                // so the attribute loops do nothing for them.
                while (xtr.Read())
                {
                    if (xtr.Name == "user")
                    {
                        // Each attribute is visited by index; MoveToElement after the loop returns
                        // the reader to the element so Read moves on correctly.
                        for (int count = 0; count < xtr.AttributeCount; count++)
                        {
                            xtr.MoveToAttribute(count);
                            if (xtr.Name == "name")
                            {
                                User.UserName = xtr.Value;
                            }
                            else if (xtr.Name == "id")
                            {
                                // id goes through Utility.ToInt64, while money, rmb_money and
                                // open_cave_grid use ReadContentAs, which throw on non-numeric
                                // text and send the whole parse to the catch below.
                                User.UserID = Utility.ToInt64(xtr.Value, 0);
                            }
                            else if (xtr.Name == "face")
                            {
                                User.FaceUrl = xtr.ReadContentAsString();
                                // A face value that does not start with "http" is treated as a
                                // path and prefixed with User.UserDomain.
                                if (User.FaceUrl.IndexOf("http") != 0)
                                {
                                    User.FaceUrl = User.UserDomain + User.FaceUrl;
                                }
                            }
                            else if (xtr.Name == "money")
                            {
                                User.Money = xtr.ReadContentAsLong();
                            }
                            else if (xtr.Name == "rmb_money")
                            {
                                User.Coupon = xtr.ReadContentAsInt();
                            }
                            else if (xtr.Name == "open_cave_grid")
                            {
                                User.OpenCaveGrid = xtr.ReadContentAsInt();
                            }
                        }
                        xtr.MoveToElement();
                        if (xtr.Name == "tree" && xtr.NodeType == XmlNodeType.Element)
                        {
                            for (int count = 0; count < xtr.AttributeCount; count++)
                            {
                                xtr.MoveToAttribute(count);
                                if (xtr.Name == "today")
                                {
                                    User.TreeToday = xtr.ReadContentAsInt();
                                    User.Settings.LastWartingTreeTime = DateTime.Now;
                                }
                                xtr.MoveToElement();
                            }
                        }
                    }
                    else if (xtr.Name == "grade")
                    {
                        // The grade element holds the account level, the experience figures and
                        // the maximum number of plants in the garden.
                        for (int count = 0; count < xtr.AttributeCount; count++)
                        {
                            xtr.MoveToAttribute(count);
                            if (xtr.Name == "garden_organism_amount")
                            {
                                User.MaxPlantingCount = xtr.ReadContentAsInt();
                            }
                            else if (xtr.Name == "id")
                            {
                                User.UserLevel = Utility.ToInt32(xtr.Value, 0);
                            }
                            else if (xtr.Name == "exp")
                            {
                                User.UserExperience = Utility.ToInt32(xtr.Value, 0);
                            }
                            else if (xtr.Name == "exp_min")
                            {
                                User.UserExperienceMin = Utility.ToInt32(xtr.Value, 0);
                            }
                            else if (xtr.Name == "exp_max")
                            {
                                User.UserExperienceMax = Utility.ToInt32(xtr.Value, 0);
                            }
                            else if (xtr.Name == "today_exp")
                            {
                                User.UserTodayExperience = Utility.ToInt32(xtr.Value, 0);
                            }
                            else if (xtr.Name == "today_exp_max")
                            {
                                User.UserTodayExperienceMax = Utility.ToInt32(xtr.Value, 0);
                            }
                        }
                        xtr.MoveToElement();
                    }
                    else if (xtr.Name == "item")
                    {
                        // Friend item elements are read only during a rebuild, after the list was
                        // cleared above, so entries are not added twice.
                        if (needUpdateFriends)
                        {
                            FriendInfo friend = new FriendInfo();
                            for (int count = 0; count < xtr.AttributeCount; count++)
                            {
                                xtr.MoveToAttribute(count);
                                if (xtr.Name == "name")
                                {
                                    friend.FriendName = xtr.Value;
                                }
                                else if (xtr.Name == "id")
                                {
                                    friend.FriendID = xtr.ReadContentAsLong();
                                }
                                else if (xtr.Name == "grade")
                                {
                                    friend.FriendLevel = xtr.ReadContentAsInt();
                                }
                                else if (xtr.Name == "face")
                                {
                                    string face = xtr.ReadContentAsString();
                                    // Only faces starting with "/" get the domain prefix; other
                                    // values are stored as given.
                                    if (face != null && face.StartsWith("/"))
                                    {
                                        face = User.UserDomain + face;
                                    }
                                    friend.FriendFace = face;
                                }
                            }
                            xtr.MoveToElement();
                            User.Friends.Add(friend);
                        }
                    }
                    else if (xtr.Name == "friends" && xtr.NodeType == XmlNodeType.Element)
                    {
                        FriendInfo friend = new FriendInfo();
                        for (int count = 0; count < xtr.AttributeCount; count++)
                        {
                            xtr.MoveToAttribute(count);
                            if (xtr.Name != null && xtr.Name == "amount")
                            {
                                // amount and page_count are stored on this helper rather than on
                                // User; GetUserInfo reads the page count right after this call.
                                this.FriendsCount = xtr.ReadContentAsInt();
                            }
                            else if (xtr.Name != null && xtr.Name == "page_count")
                            {
                                this.FriendsPageCount = xtr.ReadContentAsInt();
                            }

                        }
                        xtr.MoveToElement();
                    }
                    else if (xtr.Name == "cave" && xtr.NodeType == XmlNodeType.Element)
                    {
                        for (int count = 0; count < xtr.AttributeCount; count++)
                        {
                            xtr.MoveToAttribute(count);
                            if (xtr.Name == "amount")
                            {
                                // The cave element's amount and max_amount become the remaining
                                // and maximum hunting counts.
                                User.LeftHuntingTimes = xtr.ReadContentAsInt();
                            }
                            else if (xtr.Name == "max_amount")
                            {
                                User.MaxHuntingTimes = xtr.ReadContentAsInt();
                            }
                        }
                        xtr.MoveToElement();
                    }
                    else if (xtr.Name == "territory" && xtr.NodeType == XmlNodeType.Element)
                    {
                        for (int count = 0; count < xtr.AttributeCount; count++)
                        {
                            xtr.MoveToAttribute(count);
                            if (xtr.Name == "amount")
                            {
                                User.LeftTerritoryTimes = xtr.ReadContentAsInt();
                            }
                            else if (xtr.Name == "honor")
                            {
                                User.Honor = xtr.ReadContentAsInt();
                            }
                        }
                        xtr.MoveToElement();
                    }
                }
                // These closes are skipped when an exception is thrown, because the catch does not
                // close the readers.
                xtr.Close();
                str.Close();
                this.User.UpdateUserInfoSuccess = true;
                this.User.IsOffline = false;
            }
            catch (Exception ex)
            {
                // Errors are only written to the log together with the XML that caused them; the
                // exception is not passed to the caller.
                UserInfoHelper.WriteErrorLog(ex.Message + ex.Source + ex.StackTrace);
                UserInfoHelper.WriteErrorLog("\r\nxml:" + xml);
            }
        }
        /// <summary>
        /// 加载用户信息
        /// </summary>
        /// <param name="xml"></param>
        public void LoadFriends(string xml)
        {
            // Parses one friends page and appends its items to User.Friends without clearing it,
            // so the list must already exist, as LoadUserInfo ensures. Unlike LoadUserInfo,
            // exceptions are not caught here.
            TextReader str = new StringReader(xml);
            XmlTextReader xtr = new XmlTextReader(str);
            xtr.XmlResolver = null;
            xtr.WhitespaceHandling = WhitespaceHandling.All;
            while (xtr.Read())
            {
                // The element type is checked here so that end tags named item do not add an empty
                // friend.
                if (xtr.Name == "item" && xtr.NodeType == XmlNodeType.Element)
                {
                    FriendInfo friend = new FriendInfo();
                    for (int count = 0; count < xtr.AttributeCount; count++)
                    {
                        xtr.MoveToAttribute(count);
                        if (xtr.Name == "name")
                        {
                            friend.FriendName = xtr.Value;
                        }
                        else if (xtr.Name == "id")
                        {
                            friend.FriendID = xtr.ReadContentAsLong();
                        }
                        else if (xtr.Name == "grade")
                        {
                            friend.FriendLevel = xtr.ReadContentAsInt();
                        }
                        else if (xtr.Name == "face")
                        {
                            string face = xtr.ReadContentAsString();
                            if (face.StartsWith("/"))
                            {
                                face = User.UserDomain + face;
                            }
                            friend.FriendFace = face;
                        }

                    }
                    xtr.MoveToElement();
                    // Every item is added, including friends already in the list.
                    User.Friends.Add(friend);
                }
            }
            xtr.Close();
            str.Close();
        }
        #endregion

        #region 读取园子内容
        /// <summary>
        /// 读取园子内容
        /// </summary>
        /// <param name="gardenid">园子ID,如果是自己的园子,传0或者负数, 如果是好友的园子,传好友ID</param>
        /// <returns></returns>
        public GardenInfo GetGardenInfo(long gardenid)
        {
            // Returns null on any exception, including a failed request or a reply GardenHelper
            // cannot parse.
            GardenInfo gardenInfo = null;
            try
            {
                gardenInfo = null;
                if (User.IsOffline)
                {
                    gardenInfo = new GardenInfo();
                    gardenInfo.CanFertilize = true;
                    gardenInfo.CanGain = true;
                    gardenInfo.CanWarting = true;
                }

                // Per the parameter note, 0 or a negative id reads the user's own garden and a
                // friend's id reads that friend's garden.
                string url = string.Format("{3}/pvz/index.php/garden/index/id/{0}/sig/{1}?{2}", gardenid, User.GetUserRandomString(), User.GetUserRandomNumber(), User.UserDomain);

                string xml = RequestHelper.GetRequest(url, User.Cookies, "");
                xml = ReplaceLowOrderASCIICharacters(xml);

                // GardenHelper needs the same UserInfo to parse the garden XML, and SetStatus is
                // called on the result before it is returned.
                GardenHelper gh = new GardenHelper();
                gh.User = this.User;
                gardenInfo = gh.GetGardeInfo(xml, gardenid);
                gardenInfo.SetStatus();
            }
            catch
            {
                return null;
            }

            return gardenInfo;
        }
        #endregion

        #region 网络请求
        /// <summary>
        /// 浇水
        /// </summary>
        /// <param name="friendid"></param>
        public ExecuteResult Watering(long friendid)
        {
            // Each AMF call below follows the same pattern: an AMF3 message with one target and
            // response "/1", one array body whose length matches the number of values added, then
            // a post with User.Cookies to the game's AMF endpoint.
            AMFPostData post = new AMFPostData(AMFType.AMF3, 0, 1);
            post.AddTargetAndResponse("api.garden.removeStateAll", "/1");
            AMFPostDataBody body1 = new AMFPostDataBody(DataType.Array, 2);
            // The second value, 1, selects the state to clear; Fertilize sends the same call with
            // 2.
            body1.AddData(DataType.Number, friendid.ToString());
            body1.AddData(DataType.Number, "1");
            post.AddBody(body1);
            byte[] postData = post.Message.ToArray();
            FluorineFx.IO.AMFMessage message = RequestHelper.PostRequestEx(this.User.UserDomain + "/pvz/amf/", this.User.Cookies, postData);
            ExecuteResult result = new ExecuteResult();
            // The reply counts as a success when the first body is an object holding money or exp;
            // IsUp is read from is_up by comparing its text with "true", ignoring case.
            if (message != null && message.Bodies[0].Content is FluorineFx.ASObject)
            {
                FluorineFx.ASObject obj = message.Bodies[0].Content as FluorineFx.ASObject;
                if (obj.ContainsKey("money"))
                {
                    result.IsSuccess = true;
                    result.Money = (int)Convert.ToInt64(obj["money"]);
                }
                if (obj.ContainsKey("exp"))
                {
                    result.IsSuccess = true;
                    result.Experience = (int)Convert.ToInt64(obj["exp"]);
                }
                if (obj.ContainsKey("is_up"))
                {
                    result.IsUp = obj["is_up"].ToString().ToLower() == "true";
                }
            }
            return result;
        }
        /// <summary>
        /// 施肥
        /// </summary>
        /// <param name="friendid"></param>
        public ExecuteResult Fertilize(long friendid)
        {
            // Same call and result parsing as Watering; only the second value, 2 instead of 1,
            // differs.
            AMFPostData post = new AMFPostData(AMFType.AMF3, 0, 1);
            post.AddTargetAndResponse("api.garden.removeStateAll", "/1");
            AMFPostDataBody body1 = new AMFPostDataBody(DataType.Array, 2);
            body1.AddData(DataType.Number, friendid.ToString());
            body1.AddData(DataType.Number, "2");
            post.AddBody(body1);
            byte[] postData = post.Message.ToArray();
            FluorineFx.IO.AMFMessage message = RequestHelper.PostRequestEx(this.User.UserDomain + "/pvz/amf/", this.User.Cookies, postData);
            ExecuteResult result = new ExecuteResult();
            if (message != null && message.Bodies[0].Content is FluorineFx.ASObject)
            {
                FluorineFx.ASObject obj = message.Bodies[0].Content as FluorineFx.ASObject;
                if (obj.ContainsKey("money"))
                {
                    result.IsSuccess = true;
                    result.Money = (int)Convert.ToInt64(obj["money"]);
                }
                if (obj.ContainsKey("exp"))
                {
                    result.IsSuccess = true;
                    result.Experience = (int)Convert.ToInt64(obj["exp"]);
                }
                if (obj.ContainsKey("is_up"))
                {
                    result.IsUp = obj["is_up"].ToString().ToLower() == "true";
                }
            }
            return result;
        }
        /// <summary>
        /// 采摘
        /// </summary>
        /// <param name="friendid"></param>
        public ExecuteResult Gain(long friendid)
        {
            // This call uses PostRequest, whose reply body exposes its fields through
            // GetParameterList as a Hashtable, instead of the object reply of PostRequestEx.
            AMFPostData post = new AMFPostData(AMFType.AMF3, 0, 1);
            post.AddTargetAndResponse("api.garden.outAndStealAll", "/1");
            AMFPostDataBody body1 = new AMFPostDataBody(DataType.Array, 1);
            body1.AddData(DataType.Number, friendid.ToString());
            post.AddBody(body1);
            byte[] postData = post.Message.ToArray();
            AMFMessage message = RequestHelper.PostRequest(this.User.UserDomain + "/pvz/amf/", this.User.Cookies, postData);
            ExecuteResult result = new ExecuteResult();
            if (message != null)
            {
                Hashtable ht = message.Bodies[0].GetParameterList();
                if (ht.ContainsKey("money"))
                {
                    result.IsSuccess = true;
                    result.Money = (int)Convert.ToInt64(ht["money"]);
                }
                if (ht.ContainsKey("exp"))
                {
                    result.IsSuccess = true;
                    result.Experience = (int)Convert.ToInt64(ht["exp"]);
                }
                if (ht.ContainsKey("is_up"))
                {
                    result.IsUp = ht["is_up"].ToString().ToLower() == "true";
                }

                // Collects the ids listed under out.success in the reply, so the local plant list
                // can be updated without reloading the garden.
                List<int> gainedList = new List<int>();
                if (ht.ContainsKey("out"))
                {
                    Hashtable htOut = ht["out"] as Hashtable;
                    if (htOut.ContainsKey("success"))
                    {
                        ArrayList arOut = htOut["success"] as ArrayList;
                        if (arOut != null && arOut.Count > 0)
                        {
                            foreach (Hashtable htOutItem in arOut)
                            {
                                if (htOutItem.ContainsKey("id"))
                                {
                                    gainedList.Add(Convert.ToInt32(htOutItem["id"]));
                                }
                            }
                        }
                    }
                }
                if (gainedList.Count > 0)
                {
                    // Every plant on User whose PlantID appears among the gathered ids gets StayAt
                    // set to 0.
                    foreach (PlantInfo plant in User.Plants)
                    {
                        if (gainedList.Contains(plant.PlantID))
                        {
                            plant.StayAt = 0;
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// 兑换钱袋
        /// </summary>
        /// <returns></returns>
        public ExecuteResult ExchangePurse()
        {
            // An empty argument array; success means the reply has no description key, and a null
            // reply leaves the result as constructed.
            AMFPostData post = new AMFPostData(AMFType.AMF3, 0, 1);
            post.AddTargetAndResponse("api.garden.exchangePurse", "/1");
            AMFPostDataBody body1 = new AMFPostDataBody(DataType.Array, 0);
            post.AddBody(body1);
            byte[] postData = post.Message.ToArray();
            AMFMessage message = RequestHelper.PostRequest(this.User.UserDomain + "/pvz/amf/", this.User.Cookies, postData);
            ExecuteResult result = new ExecuteResult();
            if (message != null)
            {
                Hashtable ht = message.Bodies[0].GetParameterList();
                if (ht.ContainsKey("description"))
                {
                    result.IsSuccess = false;
                }
                else
                {
                    result.IsSuccess = true;
                }
            }
            return result;
        }
        /// <summary>
        /// 领取每日奖励
        /// </summary>
        /// <returns></returns>
        public ExecuteResult GetDailyReward()
        {
            AMFPostData post = new AMFPostData(AMFType.AMF3, 0, 1);
            post.AddTargetAndResponse("api.guide.getDailyReward", "/1");
            AMFPostDataBody body1 = new AMFPostDataBody(DataType.Array, 0);
            post.AddBody(body1);
            byte[] postData = post.Message.ToArray();
            AMFMessage message = RequestHelper.PostRequest(this.User.UserDomain + "/pvz/amf/", this.User.Cookies, postData);
            ExecuteResult result = new ExecuteResult();
            if (message != null)
            {
                // The reply body is read as a number; a positive value counts as success and
                // becomes Money, while 0 or unparseable text is a failure.
                var money = Utility.ToInt32(message.Bodies[0].Content.ToString(), 0);
                if (money > 0)
                {
                    result.IsSuccess = true;
                    result.Money = money;
                }
                else
                {
                    result.IsSuccess = false;
                }
            }
            return result;
        }
        /// <summary>
        /// 种植
        /// </summary>
        /// <param name="gardenid"></param>
        /// <param name="plantid"></param>
        public ExecuteResult Planting(long gardenid, int plantid, int x, int y)
        {
            // The garden id, plant id and x and y positions are sent as four numbers, in that
            // order.
            AMFPostData post = new AMFPostData(AMFType.AMF3, 0, 1);
            post.AddTargetAndResponse("api.garden.add", "/1");
            AMFPostDataBody body1 = new AMFPostDataBody(DataType.Array, 4);
            body1.AddData(DataType.Number, gardenid.ToString());
            body1.AddData(DataType.Number, plantid.ToString());
            body1.AddData(DataType.Number, x.ToString());
            body1.AddData(DataType.Number, y.ToString());
            post.AddBody(body1);
            byte[] postData = post.Message.ToArray();
            AMFMessage message = RequestHelper.PostRequest(this.User.UserDomain + "/pvz/amf/", this.User.Cookies, postData);
            ExecuteResult result = new ExecuteResult();

            if (message != null)
            {
                Hashtable ht = message.Bodies[0].GetParameterList();
                // Success comes only from a status of "success"; money, experience and the
                // level-up flag are read from the nested user table, and the type from the nested
                // state table.
                if (ht.ContainsKey("status") && ht["status"].ToString() == "success")
                {
                    result.IsSuccess = true;
                }
                if (ht.ContainsKey("state"))
                {
                    Hashtable htState = ht["state"] as Hashtable;
                    if (htState.ContainsKey("type"))
                    {
                        result.Type = Convert.ToInt32(htState["type"]);
                    }
                }
                if (ht.ContainsKey("user"))
                {
                    Hashtable htUser = ht["user"] as Hashtable;
                    if (htUser.ContainsKey("money"))
                    {
                        result.Money = (int)Convert.ToInt64(htUser["money"]);
                    }
                    if (htUser.ContainsKey("exp"))
                    {
                        result.Experience = Convert.ToInt32(htUser["exp"]);
                    }
                    if (htUser.ContainsKey("is_up"))
                    {
                        result.IsUp = htUser["is_up"].ToString().ToLower() == "true";
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// 放出所有生物
        /// </summary>
        public bool OrganismReturnHome()
        {
            // Success means the reply body is a non-empty list; a null reply or an empty list
            // gives false.
            bool success = false;
            AMFPostData post = new AMFPostData(AMFType.AMF3, 0, 1);
            post.AddTargetAndResponse("api.garden.organismReturnHome", "/1");
            AMFPostDataBody body1 = new AMFPostDataBody(DataType.Array, 0);
            post.AddBody(body1);
            byte[] postData = post.Message.ToArray();
            AMFMessage message = RequestHelper.PostRequest(this.User.UserDomain + "/pvz/amf/", this.User.Cookies, postData);
            if (message != null)
            {
                ArrayList list = message.Bodies[0].Content as ArrayList;
                if (list != null && list.Count > 0)
                {
                    success = true;
                }
            }

            return success;
        }
        /// <summary>
        /// 给大树浇水
        /// </summary>
        public string WartingTree()
        {
            // Waters the tree through a signed GET and returns the name of the award, "#$#" when
            // the daily limit text is in the reply, or an empty string otherwise.
            string url = string.Format("{2}/pvz/index.php/tree/addheight/sig/{0}?{1}", User.GetUserRandomString(), User.GetUserRandomNumber(), User.UserDomain);
            string xml = RequestHelper.GetRequest(url, User.Cookies, "");

            // Both the limit case and a success record LastWartingTreeTime, which LoadUserInfo
            // also sets when it reads the tree count.
            if (xml.IndexOf("今日大树高度提升已达上限") > -1)
            {
                User.Settings.LastWartingTreeTime = DateTime.Now;
                return "#$#";
            }

            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            // LoadXml throws on a reply that is not well-formed XML, and the exception goes to the
            // caller.
            xmldoc.LoadXml(xml);

            XmlNode node = xmldoc.SelectSingleNode("/root/response/status");
            if (node.InnerText.Trim() == "success")
            {
                User.Settings.LastWartingTreeTime = DateTime.Now;

                // The award value is taken as a prop id, counted once through GoodsCounter as
                // coming from the tree, and turned into a name by PropsBaike.
                node = xmldoc.SelectSingleNode("/root/awards/award/value");
                int propID = Convert.ToInt32(node.InnerText.Trim());
                GoodsCounter.Instance.AddGoods(GoodsFromType.Tree, new PropsInfo(propID, 1), User);
                return PropsBaike.Instance.GetPropName(propID);
            }
            return "";
        }

        /// <summary>
        /// 出售道具
        /// </summary>
        /// <param name="id">物品ID</param>
        /// <param name="number">出售数量</param>
        /// <returns>立即返回值,返回为0表示出售失败,大于0表示出售成功</returns>
        public long SallProps(int id, int number)
        {
            long err = 0;
            AMFPostData post = new AMFPostData(AMFType.AMF3, 0, 1);
            post.AddTargetAndResponse("api.shop.sell", "/1");
            AMFPostDataBody body1 = new AMFPostDataBody(DataType.Array, 3);
            // The first value is fixed at 1, followed by the item id and the quantity.
            body1.AddData(DataType.Number, "1");
            body1.AddData(DataType.Number, id.ToString());
            body1.AddData(DataType.Number, number.ToString());
            post.AddBody(body1);
            byte[] postData = post.Message.ToArray();
            FluorineFx.IO.AMFMessage message = RequestHelper.PostRequestEx(this.User.UserDomain + "/pvz/amf/", this.User.Cookies, postData);
            if (message != null)
            {
                try
                {
                    // Returns the reply body as a number, or 0 when there is no reply or the body
                    // cannot be converted.
                    err = Convert.ToInt64(message.Bodies[0].Content);
                }
                catch
                {
                    return 0;
                }
            }
            return err;
        }
        /// <summary>
        /// 打开宝箱
        /// </summary>
        /// <param name="id"></param>
        /// <param name="number"></param>
        public bool OpenBox(int id, int number)
        {
            // Opens number boxes of item id; true only when the reply object has a tools key.
            List<PropsInfo> propList = new List<PropsInfo>();
            AMFPostData post = new AMFPostData(AMFType.AMF3, 0, 1);
            post.AddTargetAndResponse("api.reward.openbox", "/1");
            AMFPostDataBody body1 = new AMFPostDataBody(DataType.Array, 2);
            body1.AddData(DataType.Number, id.ToString());
            body1.AddData(DataType.Number, number.ToString());
            post.AddBody(body1);
            byte[] postData = post.Message.ToArray();
            FluorineFx.IO.AMFMessage message = RequestHelper.PostRequestEx(this.User.UserDomain + "/pvz/amf/", this.User.Cookies, postData);
            if (message != null && message.Bodies[0].Content is FluorineFx.ASObject)
            {
                FluorineFx.ASObject obj = message.Bodies[0].Content as FluorineFx.ASObject;
                if (obj.ContainsKey("tools"))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 使用道具
        /// </summary>
        /// <param name="id"></param>
        /// <param name="number"></param>
        public bool UseProps(int id, int number)
        {
            // Uses number of item id; true only when the reply object has an effect key.
            List<PropsInfo> propList = new List<PropsInfo>();
            AMFPostData post = new AMFPostData(AMFType.AMF3, 0, 1);
            post.AddTargetAndResponse("api.tool.useOf", "/1");
            AMFPostDataBody body1 = new AMFPostDataBody(DataType.Array, 2);
            body1.AddData(DataType.Number, id.ToString());
            body1.AddData(DataType.Number, number.ToString());
            post.AddBody(body1);
            byte[] postData = post.Message.ToArray();
            FluorineFx.IO.AMFMessage message = RequestHelper.PostRequestEx(this.User.UserDomain + "/pvz/amf/", this.User.Cookies, postData);
            if (message != null)
            {
                FluorineFx.ASObject obj = message.Bodies[0].Content as FluorineFx.ASObject;
                if (obj != null && obj.ContainsKey("effect"))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 领取挑战任务抽奖
        /// </summary>
        public List<PropsInfo> GetChallengeLotteryEx(string key)
        {
            // Sends key as a string value and turns each entry of the reply's tools array into a
            // PropsInfo with its amount and id.
            AMFPostData post = new AMFPostData(AMFType.AMF3, 0, 1);
            post.AddTargetAndResponse("api.reward.lottery", "/1");
            AMFPostDataBody body1 = new AMFPostDataBody(DataType.Array, 1);
            body1.AddData(DataType.String, key);
            post.AddBody(body1);
            byte[] postData = post.Message.ToArray();
            FluorineFx.IO.AMFMessage message = RequestHelper.PostRequestEx(this.User.UserDomain + "/pvz/amf/", this.User.Cookies, postData);
            List<PropsInfo> list = new List<PropsInfo>();
            if (message != null && message.Bodies[0].Content is FluorineFx.ASObject)
            {
                FluorineFx.ASObject obj = message.Bodies[0].Content as FluorineFx.ASObject;
                if (obj.ContainsKey("tools") && obj["tools"] is object[])
                {
                    object[] objs = obj["tools"] as object[];
                    foreach (FluorineFx.ASObject o in objs)
                    {
                        PropsInfo p = new PropsInfo();
                        if (o.ContainsKey("amount"))
                        {
                            p.Number = Convert.ToInt32(o["amount"]);
                        }
                        if (o.ContainsKey("id"))
                        {
                            p.ID = Convert.ToInt32(o["id"]);
                        }
                        // Entries whose id is missing or not positive are left out, so an empty
                        // list means nothing usable came back.
                        if (p.ID > 0)
                        {
                            list.Add(p);
                        }
                    }
                }
            }
            return list;
        }
        #endregion

        #region 添加好友
        /// <summary>
        /// 添加好友
        /// </summary>
        /// <returns>返回已添加好友数量,-1表示添加失败</returns>
        public int AddFriends()
        {
            // Reads the first page of pending friend requests and accepts each one in turn; the
            // return value is the number of accept calls that answered "1".
            string url = string.Format("{0}/pvz/index.php/user/ajaxfriendrequest?page=1&getRecommendedFriend=1", this.User.UserDomain);
            string result = RequestHelper.GetRequest(url, User.Cookies, "");
            // Captures the digits inside each agreeRequest(...) call in the page, one per pending
            // request.
            string pattern = "agreeRequest\\((\\d*)\\)";
            Regex objRegex = new Regex(pattern, RegexOptions.Multiline | RegexOptions.IgnoreCase);
            MatchCollection Matches = objRegex.Matches(result);

            int recount = 0;
            foreach (Match match in Matches)
            {
                url = string.Format("{0}/pvz/index.php/user/ajaxfriendagree?friend_id={1}", this.User.UserDomain, match.Groups[1].Value);
                result = RequestHelper.GetRequest(url, User.Cookies, "");
                // Waits 100 ms after each accept request before sending the next.
                System.Threading.Thread.Sleep(100);
                if (result == "1")
                {
                    recount++;
                }
            }
            return recount;
        }
        /// <summary>
        /// 删除好友
        /// </summary>
        /// <returns></returns>
        public bool DeleteFriend(long friendID)
        {
            string url = string.Format("{0}/pvz/index.php/user/ajaxfrienddel?friend_id={1}", this.User.UserDomain, friendID);
            string result = RequestHelper.GetRequest(url, User.Cookies, "");
            // Only a reply of exactly "1" counts as deleted.
            return result == "1";
        }

        public bool JumpNewUserFlash()
        {
            try
            {
                // Uses the stored UserRandomString and UserRandomNumber directly, not the User
                // methods the other signed URLs call.
                string url = string.Format("{0}/pvz/index.php/user/removenew/add_friend/1/sig/{1}?{2}", User.UserDomain, User.UserRandomString, User.UserRandomNumber);
                string xml = RequestHelper.GetRequest(url, User.Cookies, "");
                if (string.IsNullOrEmpty(xml))
                {
                    return false;
                }

                // An empty reply or any exception gives false; otherwise the success status tag
                // decides.
                return xml.IndexOf("<status>success</status>") > -1;
            }
            catch
            { 
                return false;
            }
        }
        public bool StartAuto()
        {
            AMFPostData post = new AMFPostData(AMFType.AMF3, 0, 1);
            post.AddTargetAndResponse("api.vip.startAuto", "/1");
            AMFPostDataBody body1 = new AMFPostDataBody(DataType.Array, 0);
            post.AddBody(body1);
            byte[] postData = post.Message.ToArray();
            FluorineFx.IO.AMFMessage message = RequestHelper.PostRequestEx(User.UserDomain + "/pvz/amf/", User.Cookies, postData);
            if (message != null)
            {
                FluorineFx.ASObject obj = message.Bodies[0].Content as FluorineFx.ASObject;
                // etime means started and code means refused; any other reply, including a body
                // that is not an object, counts as started, while no reply at all gives false.
                if (obj != null && obj.ContainsKey("etime"))
                {
                    return true;
                }
                else if (obj != null && obj.ContainsKey("code"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 结束托管
        /// </summary>
        /// <returns></returns>
        public ExecuteResult StopAuto()
        {
            AMFPostData post = new AMFPostData(AMFType.AMF3, 0, 1);
            post.AddTargetAndResponse("api.vip.stopAuto", "/1");
            AMFPostDataBody body1 = new AMFPostDataBody(DataType.Array, 0);
            post.AddBody(body1);
            byte[] postData = post.Message.ToArray();
            ExecuteResult result = new ExecuteResult();
            FluorineFx.IO.AMFMessage message = RequestHelper.PostRequestEx(User.UserDomain + "/pvz/amf/", User.Cookies, postData);
            if (message != null)
            {
                FluorineFx.ASObject obj = message.Bodies[0].Content as FluorineFx.ASObject;
                // Success needs a reward object holding money or user_exp; a reply without one
                // leaves the result as constructed.
                if (obj != null && obj.ContainsKey("reward") && obj["reward"] is FluorineFx.ASObject)
                {
                    FluorineFx.ASObject objReward = obj["reward"] as FluorineFx.ASObject;
                    if (objReward.ContainsKey("money"))
                    {
                        result.IsSuccess = true;
                        result.Money = (int)Convert.ToInt64(objReward["money"]);
                    }
                    if (objReward.ContainsKey("user_exp"))
                    {
                        result.IsSuccess = true;
                        result.Experience = (int)Convert.ToInt64(objReward["user_exp"]);
                    }
                }
            }
            return result;
        }
        #endregion

        /// <summary>
        /// Appends to Error.txt in the application's startup folder and ignores any write error.
        /// </summary>
        public static void WriteErrorLog(string log)
        {
            try
            {
                string path = System.Windows.Forms.Application.StartupPath + "/Error.txt";
                // No line break is added, so each entry runs straight on from the previous one
                // unless the caller supplies one, as the XML entry in LoadUserInfo does.
                File.AppendAllText(path, log);
            }
            catch
            {
            }
        }
        /// <summary>
        /// 执行事件
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public bool DoEvent(string url)
        {
            try
            {
                // url arrives Base64-encoded and is decoded as UTF-8 before use; bad Base64 lands
                // in the catch and returns false.
                byte[] bytes = Convert.FromBase64String(url);
                url = System.Text.Encoding.UTF8.GetString(bytes);

                string cookies = "";
                // A fresh cookie string collects the session from this first page and is sent with
                // the post below.
                string html = RequestHelper.DoRequest(url, ref cookies, "", true);

                // Reads the quoted query string assigned to PVZ.ajax_url_qs in the page and
                // appends it to the events host.
                string pattern = "PVZ.ajax_url_qs\\s?\\=\\s?\"(.+)\";";
                Regex objRegex = new Regex(pattern, RegexOptions.None);
                MatchCollection Matches = objRegex.Matches(html);
                if (Matches.Count == 0)
                {
                    return false;
                }
                url = "http://events.youkia.com" + Matches[0].Groups[1].Value;
                // Posts the daily-point action with a fixed rand value; only a JSON reply
                // containing "code":"1" counts as success.
                html = RequestHelper.DoPost(url + "&action=takeDailyYPoint&rand=34525254", ref cookies, "", "application/json");
                if (html.IndexOf("\"code\":\"1\"") > -1)
                {
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 进化生物
        /// </summary>
        /// <returns></returns>
        public bool Evolution(int plandid, int evolid)
        {
            // Placeholders {3} and {4} take the organism id and the evolution route, while {0} to
            // {2} carry the usual signature and domain.
            string url = "{2}/pvz/index.php/organism/evolution/id/{3}/route/{4}/shortcut/2/sig/{0}?{1}";
            url = string.Format(url, User.GetUserRandomString(), User.GetUserRandomNumber(), User.UserDomain, plandid, evolid);
            string result = RequestHelper.GetRequest(url, User.Cookies, "");
            if (result.IndexOf("<status>success</status>") > -1)
            {
                return true;
            }
            return false;
        }
    }
}
