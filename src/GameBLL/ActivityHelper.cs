using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Faster.Entity;
using Faster.GameUtility;
using FluorineFx;
using FluorineFx.IO;
using AMFMessage = FluorineFx.IO.AMFMessage;

namespace Faster.GameBLL
{
    /// <summary>
    /// 活动助手
    /// </summary>
    public class ActivityHelper
    {
        /// <summary>
        /// 用户数据
        /// </summary>
        private UserInfo user;

        /// <summary>
        /// 获取或设置用户数据
        /// </summary>
        public UserInfo User
        {
            get { return user; }
            set { user = value; }
        }

        /// <summary>
        /// 获取活动信息
        /// </summary>
        /// <returns></returns>
        public ActivityInfo GetActivityInfo()
        {
            AMFPostData postdata = new AMFPostData(AMFType.AMF3, 0, 1);
            postdata.AddTargetAndResponse("api.apiactivity.info", "/1");

            AMFPostDataBody postbody1 = new AMFPostDataBody(DataType.Array, 0);
            postdata.AddBody(postbody1);

            byte[] postParams = postdata.Message.ToArray();

            // 获取返回的内容
            AMFMessage res = RequestHelper.PostRequestEx(User.UserDomain + "/pvz/amf/", User.Cookies, postParams);

            ActivityInfo info = new ActivityInfo();
            if (res != null && res.Bodies[0].Content is ASObject)
            {
                ASObject reso = res.Bodies[0].Content as ASObject;
                if (reso.ContainsKey("allAPoint"))
                {
                    // The point total is read as a 64-bit value and then narrowed to int.
                    info.Point = (int)Convert.ToInt64(reso["allAPoint"]);
                }
                if (reso.ContainsKey("aTool"))
                {
                    info.Tools = new List<AtoolInfo>();
                    Dictionary<string, object> tools = reso["aTool"] as Dictionary<string, object>;
                    if (tools != null)
                    {
                        // The tool's Type comes only from its position in aTool: the first is 30,
                        // the second 50 and the third 90. Later entries keep the default Type.
                        int index = 0;
                        foreach (KeyValuePair<string, object> pair in tools)
                        {
                            ASObject tobj = pair.Value as ASObject;
                            if (tobj != null)
                            {
                                AtoolInfo tool = new AtoolInfo();
                                if (tobj.ContainsKey("toolId"))
                                {
                                    tool.ID = Convert.ToInt32(tobj["toolId"]);
                                }
                                if (tobj.ContainsKey("state"))
                                {
                                    tool.Status = Convert.ToInt32(tobj["state"]);
                                }
                                if (index == 0)
                                {
                                    tool.Type = 30;
                                }
                                else if (index == 1)
                                {
                                    tool.Type = 50;
                                }
                                else if (index == 2)
                                {
                                    tool.Type = 90;
                                }
                                info.Tools.Add(tool);
                            }
                            // The index advances even for entries that are not ASObject, so a
                            // skipped entry still uses up a position.
                            index++;
                        }
                    }
                }
            }
            return info;
        }

        /// <summary>
        /// 领取活动道具
        /// </summary>
        /// <param name="toolid"></param>
        /// <returns></returns>
        public bool GetActTool(int toolid)
        {
            AMFPostData postdata = new AMFPostData(AMFType.AMF3, 0, 1);
            postdata.AddTargetAndResponse("api.apiactivity.getActTool", "/1");

            AMFPostDataBody postbody1 = new AMFPostDataBody(DataType.Array, 1);
            postbody1.AddData(DataType.Number, toolid.ToString());
            postdata.AddBody(postbody1);

            byte[] postParams = postdata.Message.ToArray();

            AMFMessage res = RequestHelper.PostRequestEx(User.UserDomain + "/pvz/amf/", User.Cookies, postParams);
            if (res != null)
            {
                bool success;
                try
                {
                    success = res.Bodies[0].Content.ToString() == toolid.ToString();
                }
                catch
                {
                    success = false;
                }
                return success;
            }
            return false;
        }

        /// <summary>
        /// 签到
        /// </summary>
        /// <returns></returns>
        public bool Sign()
        {
            try
            {
                string url = User.Settings.SignUrl;
                string html = RequestHelper.GetRequest(url, User.Cookies, "");
                int index = html.IndexOf(".qiandao(");
                if (index > -1)
                {
                    // Skips the nine characters of ".qiandao(" plus one more, so the next single
                    // quote marks the end of the path.
                    html = html.Substring(index + 10);
                    index = html.IndexOf("'");
                    if (index > 0)
                    {
                        html = html.Substring(0, index);
                        url = "http://pvz.youkia.com" + html;
                        html = RequestHelper.GetRequest(url, User.Cookies, "");
                        // "1" and "2" both record LastSignTime, but only "1" returns true. Any
                        // other reply leaves LastSignTime unchanged.
                        if (html == "1")
                        {
                            User.Settings.LastSignTime = DateTime.Now;
                            return true;
                        }
                        if (html == "2")
                        {
                            User.Settings.LastSignTime = DateTime.Now;
                            return false;
                        }
                    }
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 领取印记奖励
        /// </summary>
        /// <returns></returns>
        public string GetGift()
        {
            string result = "";
            string url = User.Settings.SignUrl;
            string html = RequestHelper.GetRequest(url, User.Cookies, "");

            string pattern = "<span id=\"medalnums\">(\\d+)</span>";
            Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);
            MatchCollection matches = regex.Matches(html);
            int medalCount = 0;
            if (matches != null && matches.Count > 0 && matches[0].Groups != null && matches[0].Groups.Count > 0)
            {
                // With no medalnums match, the count stays 0 and the method returns early.
                medalCount = Utility.ToInt32(matches[0].Groups[1].Value, 0);
            }
            if (medalCount < 3)
            {
                return result;
            }

            Regex giftRegex = new Regex("\\$\\(this\\)\\.getGifts\\((.+?)\\)", RegexOptions.IgnoreCase);
            MatchCollection giftMatches = giftRegex.Matches(html);
            if (giftMatches != null && giftMatches.Count > 0)
            {
                foreach (Match match in giftMatches)
                {
                    if (match.Groups != null && match.Groups.Count > 0)
                    {
                        string args = match.Groups[1].Value;
                        string[] parts = args.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                        // Only calls with exactly five arguments are used. Each one has its
                        // surrounding quotes stripped before it is used as gid, uid, s, t and
                        // sign.
                        if (parts != null && parts.Length == 5)
                        {
                            for (int i = 0; i < parts.Length; i++)
                            {
                                parts[i] = parts[i].Trim().TrimStart('\'').TrimEnd('\'');
                            }
                            // The first argument is both the gift id and the medal count it
                            // requires. For example, with 7 medals, a gift of 5 is requested and a
                            // gift of 10 is skipped.
                            if (medalCount >= Utility.ToInt32(parts[0], 0))
                            {
                                string giftUrl = string.Format("http://pvz.youkia.com/index.php/allmedal/getgift?gid={0}&uid={1}&s={2}&t={3}&sign={4}",
                                    parts[0], parts[1], parts[2], parts[3], parts[4]);
                                string res = RequestHelper.GetRequest(giftUrl, User.Cookies, "");
                                // Replies "0" through "-8" are treated as error IDs. Any other
                                // reply text is reported as the reward received.
                                if (res != "0" && res != "-1" && res != "-2" && res != "-3" && res != "-4"
                                    && res != "-5" && res != "-6" && res != "-7" && res != "-8")
                                {
                                    result += string.Format("领取{0}印记奖励成功,您获得了{1};", parts[0], res);
                                }
                                else
                                {
                                    result += string.Format("领取{0}印记奖励失败,错误ID:{1};", parts[0], res);
                                }
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 新版签到
        /// </summary>
        /// <returns></returns>
        public bool NewSign()
        {
            AMFPostData postdata = new AMFPostData(AMFType.AMF3, 0, 1);
            postdata.AddTargetAndResponse("api.active.sign", "/1");

            AMFPostDataBody postbody1 = new AMFPostDataBody(DataType.Array, 0);
            postdata.AddBody(postbody1);

            byte[] postParams = postdata.Message.ToArray();

            AMFMessage res = RequestHelper.PostRequestEx(User.UserDomain + "/pvz/amf/", User.Cookies, postParams);
            return res != null && res.Bodies[0].Content.ToString() == "1";
        }

        /// <summary>
        /// 领取活跃度奖励
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool GetNewSignGift(int id)
        {
            AMFPostData postdata = new AMFPostData(AMFType.AMF3, 0, 1);
            postdata.AddTargetAndResponse("api.active.rewardPoint", "/1");

            AMFPostDataBody postbody1 = new AMFPostDataBody(DataType.Array, 1);
            postbody1.AddData(DataType.Number, id.ToString());
            postdata.AddBody(postbody1);

            byte[] postParams = postdata.Message.ToArray();

            AMFMessage res = RequestHelper.PostRequestEx(User.UserDomain + "/pvz/amf/", User.Cookies, postParams);
            return res != null && res.Bodies[0].Content.ToString() == "1";
        }

        /// <summary>
        /// 领取签到天数奖励
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool GetDaySignGift(int id)
        {
            AMFPostData postdata = new AMFPostData(AMFType.AMF3, 0, 1);
            postdata.AddTargetAndResponse("api.active.rewardTimes", "/1");

            AMFPostDataBody postbody1 = new AMFPostDataBody(DataType.Array, 1);
            postbody1.AddData(DataType.Number, id.ToString());
            postdata.AddBody(postbody1);

            byte[] postParams = postdata.Message.ToArray();

            AMFMessage res = RequestHelper.PostRequestEx(User.UserDomain + "/pvz/amf/", User.Cookies, postParams);
            return res != null && res.Bodies[0].Content.ToString() == "1";
        }

        /// <summary>
        /// 获取签到信息
        /// </summary>
        /// <returns></returns>
        public SignInfo GetSignInfo()
        {
            AMFPostData postdata = new AMFPostData(AMFType.AMF3, 0, 1);
            postdata.AddTargetAndResponse("api.active.getSignInfo", "/1");

            AMFPostDataBody postbody1 = new AMFPostDataBody(DataType.Array, 0);
            postdata.AddBody(postbody1);

            byte[] postParams = postdata.Message.ToArray();

            AMFMessage res = RequestHelper.PostRequestEx(User.UserDomain + "/pvz/amf/", User.Cookies, postParams);
            SignInfo info = new SignInfo();
            if (res != null && res.Bodies[0].Content is ASObject)
            {
                ASObject reso = res.Bodies[0].Content as ASObject;
                if (reso.ContainsKey("signs"))
                {
                    object[] signs = reso["signs"] as object[];
                    foreach (ASObject sobj in signs)
                    {
                        int day = 0;
                        if (sobj.ContainsKey("id"))
                        {
                            day = Utility.ToInt32(sobj["id"].ToString(), 0);
                        }
                        // Only the entry whose id equals today's day of the month sets IsSign. A
                        // state of "2" means signed. If no entry matches, IsSign keeps its
                        // default.
                        if (day == DateTime.Now.Day && sobj.ContainsKey("state"))
                        {
                            info.IsSign = sobj["state"].ToString() == "2";
                        }
                    }
                }
                if (reso.ContainsKey("activereward"))
                {
                    // activereward fills Tools and signreward fills DayTools. Fields missing from
                    // an entry default to 0 through ToInt32.
                    info.Tools = new List<AtoolInfo>();
                    object[] rewards = reso["activereward"] as object[];
                    foreach (ASObject robj in rewards)
                    {
                        AtoolInfo tool = new AtoolInfo();
                        if (robj.ContainsKey("id"))
                        {
                            tool.ID = Utility.ToInt32(robj["id"].ToString(), 0);
                        }
                        if (robj.ContainsKey("state"))
                        {
                            tool.Status = Utility.ToInt32(robj["state"].ToString(), 0);
                        }
                        if (robj.ContainsKey("count"))
                        {
                            tool.Count = Utility.ToInt32(robj["count"].ToString(), 0);
                        }
                        info.Tools.Add(tool);
                    }
                }
                if (reso.ContainsKey("signreward"))
                {
                    info.DayTools = new List<AtoolInfo>();
                    object[] rewards = reso["signreward"] as object[];
                    foreach (ASObject robj in rewards)
                    {
                        AtoolInfo tool = new AtoolInfo();
                        if (robj.ContainsKey("id"))
                        {
                            tool.ID = Utility.ToInt32(robj["id"].ToString(), 0);
                        }
                        if (robj.ContainsKey("state"))
                        {
                            tool.Status = Utility.ToInt32(robj["state"].ToString(), 0);
                        }
                        if (robj.ContainsKey("count"))
                        {
                            tool.Count = Utility.ToInt32(robj["count"].ToString(), 0);
                        }
                        info.DayTools.Add(tool);
                    }
                }
            }
            return info;
        }
    }
}
