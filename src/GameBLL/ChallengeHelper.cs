/*
 * Drives the game's arena over AMF remoting. Each request method builds an AMF3 message naming a
 * server method, posts it with the player's cookies to the domain's /pvz/amf/ endpoint, and reads
 * the first reply body. The older methods read replies as Hashtable and ArrayList, and the Ex
 * methods read them as FluorineFx ASObject and object[]. A typical pass fetches the arena list,
 * which also refreshes the player's rank and remaining challenges, then picks an opponent and
 * challenges; a win that carries an award key triggers a second request to claim items. Every
 * request method reads and updates the shared User, which must be set first.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Faster.GameUtility;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Faster.Entity;

namespace Faster.GameBLL
{
    /// <summary>
    /// 挑战操作类
    /// </summary>
    public class ChallengeHelper
    {
        /// <summary>
        /// 玩家信息
        /// </summary>
        private UserInfo _user;

        /// <summary>
        /// 玩家信息
        /// </summary>
        public UserInfo User
        {
            get { return this._user; }
            set { this._user = value; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public ChallengeHelper()
        {
        }

        /// <summary>
        /// 取得玩家斗技场列表
        /// </summary>
        /// <returns></returns>
        public List<UserInfo> GetArenaList()
        {
            List<UserInfo> list = new List<UserInfo>();
            // The message carries one body holding an empty array because getArenaList is sent
            // with no arguments; "/1" is the response URI the reply is matched to.
            AMFPostData data = new AMFPostData(AMFType.AMF3, 0, 1);
            data.AddTargetAndResponse("api.arena.getArenaList", "/1");
            AMFPostDataBody body = new AMFPostDataBody(DataType.Array, 0);
            data.AddBody(body);

            byte[] requestData = data.Message.ToArray();
            // A null reply is treated as no data, and the method then returns an empty list.
            AMFMessage message = RequestHelper.PostRequest(this.User.UserDomain + "/pvz/amf/", this.User.Cookies, requestData);
            ExecuteResult result = new ExecuteResult();

            if (message != null && message.Bodies.Count > 0)
            {
                // Besides the opponents, the reply's owner entry carries the player's own
                // standing, which is written into User as a side effect. Calling this method
                // therefore refreshes Rank and MaxChallengeTimes even when the returned list is
                // ignored.
                Hashtable table = message.Bodies[0].GetParameterList();
                if (table.ContainsKey("owner"))
                {
                    Hashtable owner = table["owner"] as Hashtable;
                    if (owner.ContainsKey("rank"))
                    {
                        this.User.Rank = Convert.ToInt32(owner["rank"]);
                    }
                    if (owner.ContainsKey("num"))
                    {
                        this.User.MaxChallengeTimes = Convert.ToInt32(owner["num"]);
                    }
                }
                if (table.ContainsKey("opponent"))
                {
                    ArrayList al = table["opponent"] as ArrayList;
                    // Every opponent field is optional, and a missing one leaves the UserInfo
                    // default in place. An entry whose userid is missing or not positive is left
                    // out of the list.
                    foreach (Hashtable ht in al)
                    {
                        UserInfo ui = new UserInfo();
                        if (ht.ContainsKey("userid"))
                        {
                            ui.UserID = Convert.ToInt32(ht["userid"]);
                        }
                        if (ht.ContainsKey("nickname"))
                        {
                            ui.UserName = ht["nickname"].ToString();
                        }
                        if (ht.ContainsKey("rank"))
                        {
                            ui.Rank = Convert.ToInt32(ht["rank"]);
                        }
                        if (ht.ContainsKey("grade"))
                        {
                            ui.UserLevel = Convert.ToInt32(ht["grade"]);
                        }
                        if (ui.UserID > 0)
                        {
                            list.Add(ui);
                        }
                    }
                }
            }
            
            // An empty list comes back when there is no reply, no body, or no opponent entry.
            return list;
        }

        /// <summary>
        /// 取得挑战的人物
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public List<UserInfo> GetChallengePeople(List<UserInfo> list, int max)
        {
            // Splits the list into thirds by position and takes one random opponent from the third
            // chosen by Settings.ChallengeRange: 0 is the first third, 1 the middle, and any other
            // value the last. The result holds exactly one entry, or none when the input list is
            // empty.
            List<UserInfo> result = new List<UserInfo>();
            if (list.Count == 0)
            {
                return result;
            }

            Random rnd = new Random();

            int countAll = list.Count;
            // This is integer division. With 10 entries count is 3, so range 0 draws index 1 or 2
            // (Random.Next excludes its upper bound), range 1 draws 3 to 5, and the last range
            // draws 6 to 9.
            int count = countAll / 3;
            if (this.User.Settings.ChallengeRange == 0)
            {
                if (count > 0)
                {
                    result.Add(list[rnd.Next(1, count)]);
                }
                else
                {
                    // A list of fewer than three entries makes count zero, so the first entry is
                    // taken directly instead of drawing from an empty range.
                    result.Add(list[0]);
                }                
            }
            else if (this.User.Settings.ChallengeRange == 1)
            {
                if (count > 0)
                {
                    result.Add(list[rnd.Next(count, count * 2)]);
                }
                else
                {
                    result.Add(list[0]);
                }
            }
            else
            {
                // When count is positive, countAll is always at least count * 2, so this branch
                // falls back to the last entry only for lists shorter than three.
                if (count > 0 && countAll >= (count * 2))
                {
                    result.Add(list[rnd.Next(count * 2, countAll)]);
                }
                else
                {
                    result.Add(list[countAll - 1]);
                }
            }

            return result;
        }

        /// <summary>
        /// 开始挑战人物
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public string Challenge(UserInfo other)
        {
            // Sends the opponent's ID as the single numeric argument. The reply's rank is the
            // player's new arena rank, and a positive value is treated as success.
            AMFPostData data = new AMFPostData(AMFType.AMF3, 0, 1);
            data.AddTargetAndResponse("api.arena.challenge", "/1");
            AMFPostDataBody body = new AMFPostDataBody(DataType.Array, 1);
            body.AddData(DataType.Number, other.UserID.ToString());
            data.AddBody(body);

            byte[] requestData = data.Message.ToArray();
            AMFMessage message = RequestHelper.PostRequest(this.User.UserDomain + "/pvz/amf/", this.User.Cookies, requestData);
            // As an example, challenging X at level 12 and reaching rank 35 with items A and B
            // yields 挑战X(12),排名变为:35,获得物品:A,B!
            string info = string.Format("挑战{0}({1})", other.UserName, other.UserLevel);
            int rank = 0;
            string awardKey = "";
            if (message != null)
            {
                // Only the first body is read, and both its rank and awards_key entries are
                // optional.
                Hashtable table = message.Bodies[0].GetParameterList();
                if (table.ContainsKey("rank"))
                {
                    rank = Convert.ToInt32(table["rank"]);
                }
                if (table.ContainsKey("awards_key"))
                {
                    awardKey = table["awards_key"].ToString();
                }
                if (rank > 0)
                {
                    // Only a successful challenge stamps the time and uses up one of the remaining
                    // challenges counted by the arena list; a failure leaves both untouched.
                    this.User.Settings.LastChallengeTime = DateTime.Now;
                    this.User.MaxChallengeTimes--;
                    info += ",排名变为:" + rank;
                    if (awardKey != "")
                    {
                        // The award key is spent in a second request. Each item returned is added
                        // to the player and its name is appended, with ",获得物品:" before the first
                        // item and commas between the rest.
                        List<PropsInfo> pl = this.GetChallengeLottery(awardKey);
                        int i = 0;
                        foreach (PropsInfo p in pl)
                        {
                            if (i == 0)
                            {
                                info += ",获得物品:";
                            }
                            else
                            {
                                info += ",";
                            }
                            this.User.AddChallengeLottery(p);
                            info += PropsBaike.Instance.GetPropName(p.ID);
                            i++;
                        }
                    }
                    info += "!";
                    return info;
                }
                else
                {
                    // A missing or non-positive rank gets the same error suffix as a missing
                    // reply, so a caller cannot tell the two apart from the string.
                    info += ",出错了!";
                    return info;
                }
            }
            else
            {
                info += ",出错了!";
                return info;
            }
        }

        /// <summary>
        /// 领取挑战奖励
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public List<PropsInfo> GetChallengeLottery(string key)
        {
            // Claims the rewards behind an award key from a won challenge by calling
            // api.reward.lottery with the key as its one string argument.
            AMFPostData data = new AMFPostData(AMFType.AMF3, 0, 1);
            data.AddTargetAndResponse("api.reward.lottery", "/1");
            AMFPostDataBody body = new AMFPostDataBody(DataType.Array, 1);
            body.AddData(DataType.String, key);
            data.AddBody(body);

            byte[] requestData = data.Message.ToArray();
            AMFMessage message = RequestHelper.PostRequest(this.User.UserDomain + "/pvz/amf/", this.User.Cookies, requestData);
            List<PropsInfo> result = new List<PropsInfo>();
            if (message != null)
            {
                Hashtable table = message.Bodies[0].GetParameterList();
                if (table.ContainsKey("tools"))
                {
                    ArrayList al = table["tools"] as ArrayList;
                    // Only each item's id is read here. Entries without a positive id are skipped,
                    // and a missing reply gives an empty list.
                    foreach (Hashtable ht in al)
                    {
                        PropsInfo pi = new PropsInfo();
                        if (ht.ContainsKey("id"))
                        {
                            pi.ID = Convert.ToInt32(ht["id"]);
                        }
                        if (pi.ID > 0)
                        {
                            result.Add(pi);
                        }
                    }
                }
            }
            return result;
        }
        #region 加强

        /// <summary>
        /// 取得玩家斗技场列表(加强版)
        /// </summary>
        /// <returns></returns>
        public List<UserInfo> GetArenaListEx()
        {
            // Sends the same request and makes the same changes to User as GetArenaList. The reply
            // comes through PostRequestEx as FluorineFx objects: the body is an ASObject, and the
            // opponent array arrives as object[].
            List<UserInfo> list = new List<UserInfo>();
            AMFPostData data = new AMFPostData(AMFType.AMF3, 0, 1);
            data.AddTargetAndResponse("api.arena.getArenaList", "/1");
            AMFPostDataBody body = new AMFPostDataBody(DataType.Array, 0);
            data.AddBody(body);

            byte[] requestData = data.Message.ToArray();
            FluorineFx.IO.AMFMessage message = RequestHelper.PostRequestEx(User.UserDomain + "/pvz/amf/", User.Cookies, requestData);
            ExecuteResult result = new ExecuteResult();

            if (message != null && message.Bodies.Count > 0)
            {
                FluorineFx.ASObject body_obj = message.Bodies[0].Content as FluorineFx.ASObject;
                if (body_obj.ContainsKey("owner"))
                {
                    FluorineFx.ASObject user_obj = body_obj["owner"] as FluorineFx.ASObject;
                    if (user_obj.ContainsKey("rank"))
                    {
                        User.Rank = Convert.ToInt32(user_obj["rank"]);
                    }
                    if (user_obj.ContainsKey("num"))
                    {
                        User.MaxChallengeTimes = Convert.ToInt32(user_obj["num"]);
                    }
                }
                if (body_obj.ContainsKey("opponent"))
                {
                    object[] opponent_obj = body_obj["opponent"] as object[];
                    foreach (FluorineFx.ASObject tmp_obj in opponent_obj)
                    {
                        UserInfo ui = new UserInfo();
                        if (tmp_obj.ContainsKey("userid"))
                        {
                            // The ID is read as a 64-bit value here, whereas GetArenaList converts
                            // it with ToInt32.
                            ui.UserID = Convert.ToInt64(tmp_obj["userid"]);
                        }
                        if (tmp_obj.ContainsKey("nickname"))
                        {
                            ui.UserName = tmp_obj["nickname"].ToString();
                        }
                        if (tmp_obj.ContainsKey("rank"))
                        {
                            ui.Rank = Convert.ToInt32(tmp_obj["rank"]);
                        }
                        if (tmp_obj.ContainsKey("grade"))
                        {
                            ui.UserLevel = Convert.ToInt32(tmp_obj["grade"]);
                        }
                        if (ui.UserID > 0)
                        {
                            list.Add(ui);
                        }
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// 开始挑战人物(加强版)
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public string ChallengeEx(UserInfo other)
        {
            // Sends the same challenge request as Challenge; the differences lie in what a success
            // records and how the items are reported.
            AMFPostData data = new AMFPostData(AMFType.AMF3, 0, 1);
            data.AddTargetAndResponse("api.arena.challenge", "/1");
            AMFPostDataBody body = new AMFPostDataBody(DataType.Array, 1);
            body.AddData(DataType.Number, other.UserID.ToString());
            data.AddBody(body);

            byte[] requestData = data.Message.ToArray();
            FluorineFx.IO.AMFMessage message = RequestHelper.PostRequestEx(User.UserDomain + "/pvz/amf/", User.Cookies, requestData);
            string info = string.Format("在斗技场挑战{0}({1})", other.UserName, other.UserLevel);
            int rank = 0;
            string awardKey = "";
            if (message != null)
            {
                FluorineFx.ASObject body_obj = message.Bodies[0].Content as FluorineFx.ASObject;
                if (body_obj.ContainsKey("rank"))
                {
                    rank = Convert.ToInt32(body_obj["rank"]);
                }
                if (body_obj.ContainsKey("awards_key"))
                {
                    awardKey = body_obj["awards_key"].ToString();
                }
                if (rank > 0)
                {
                    User.Settings.LastChallengeTime = DateTime.Now;
                    User.MaxChallengeTimes--;
                    // Beyond the bookkeeping Challenge does, a success here also raises today's
                    // challenge count in the settings.
                    User.Settings.TodayChallengeTimes++;
                    info += ",排名变为:" + rank;
                    if (awardKey != "")
                    {
                        List<PropsInfo> pl = GetChallengeLotteryEx(awardKey);
                        int i = 0;
                        foreach (PropsInfo p in pl)
                        {
                            if (i == 0)
                            {
                                info += ",获得物品:";
                            }
                            else
                            {
                                info += ",";
                            }

                            // Items are passed through GoodsCounter, tagged as challenge rewards,
                            // instead of being added straight to the user. Each name is followed
                            // by its amount, for example ",获得物品:A(2),B(1)".
                            GoodsCounter.Instance.AddGoods(GoodsFromType.Challenge, p, User);
                            info += PropsBaike.Instance.GetPropName(p.ID) + "(" + p.Number + ")";
                            i++;
                        }
                    }
                    info += "!";
                    return info;
                }
                else
                {
                    info += ",出错了!";
                    return info;
                }
            }
            else
            {
                info += ",出错了!";
                return info;
            }
        }

        /// <summary>
        /// 领取挑战奖励(加强版)
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public List<PropsInfo> GetChallengeLotteryEx(string key)
        {
            AMFPostData data = new AMFPostData(AMFType.AMF3, 0, 1);
            data.AddTargetAndResponse("api.reward.lottery", "/1");
            AMFPostDataBody body = new AMFPostDataBody(DataType.Array, 1);
            body.AddData(DataType.String, key);
            data.AddBody(body);

            byte[] requestData = data.Message.ToArray();
            FluorineFx.IO.AMFMessage message = RequestHelper.PostRequestEx(User.UserDomain + "/pvz/amf/", User.Cookies, requestData);
            List<PropsInfo> result = new List<PropsInfo>();
            if (message != null)
            {
                FluorineFx.ASObject body_obj = message.Bodies[0].Content as FluorineFx.ASObject;
                if (body_obj.ContainsKey("tools"))
                {
                    object[] tools_obj = body_obj["tools"] as object[];
                    foreach (FluorineFx.ASObject prop_obj in tools_obj)
                    {
                        PropsInfo pi = new PropsInfo();
                        // Unlike GetChallengeLottery, this also reads each item's amount so that
                        // ChallengeEx can report quantities; Number keeps its default when amount
                        // is absent.
                        if (prop_obj.ContainsKey("amount"))
                        {
                            pi.Number = Convert.ToInt32(prop_obj["amount"]);
                        }
                        if (prop_obj.ContainsKey("id"))
                        {
                            pi.ID = Convert.ToInt32(prop_obj["id"]);
                        }
                        if (pi.ID > 0)
                        {
                            result.Add(pi);
                        }
                    }
                }
            }
            return result;
        }

        #endregion

        #region 斗技场本周排名奖励

        /// <summary>
        /// 判断能否领取斗技场本周排名奖励
        /// </summary>
        /// <returns></returns>
        public bool CanGetGift()
        {
            // Asks api.arena.getAwardWeekInfo whether this week's rank reward can be claimed. The
            // nested rank entry can veto the claim: a rank above 100 or an is_reward of 1 returns
            // false at once. Otherwise the answer is true only when at least one element of the
            // award array has award equal to "1"; no reply, or no such element, gives false.
            bool result = false;
            AMFPostData data = new AMFPostData(AMFType.AMF3, 0, 1);
            data.AddTargetAndResponse("api.arena.getAwardWeekInfo", "/1");
            AMFPostDataBody body = new AMFPostDataBody(DataType.Array, 0);
            data.AddBody(body);

            byte[] requestData = data.Message.ToArray();
            FluorineFx.IO.AMFMessage message = RequestHelper.PostRequestEx(User.UserDomain + "/pvz/amf/", User.Cookies, requestData);
            int rank = 0;
            if (message != null)
            {
                FluorineFx.ASObject body_obj = message.Bodies[0].Content as FluorineFx.ASObject;
                if (body_obj.ContainsKey("rank"))
                {
                    FluorineFx.ASObject state_obj = body_obj["rank"] as FluorineFx.ASObject;
                    if (state_obj.ContainsKey("rank"))
                    {
                        rank = Utility.ToInt32(state_obj["rank"], 0);
                        if (rank > 100)
                        {
                            return false;
                        }
                    }
                    if (state_obj.ContainsKey("is_reward"))
                    {
                        int is_reward = Utility.ToInt32(state_obj["is_reward"], 0);
                        if (is_reward == 1)
                        {
                            return false;
                        }
                    }
                }
                if (body_obj.ContainsKey("award"))
                {
                    object[] arr = body_obj["award"] as object[];
                    foreach (FluorineFx.ASObject tmp_obj in arr)
                    {
                        if (tmp_obj.ContainsKey("award"))
                        {
                            string award = tmp_obj["award"].ToString();
                            if (award == "1")
                            {
                                result = true;
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 取得排名奖励
        /// </summary>
        /// <returns></returns>
        public bool GetGift()
        {
            bool result = false;
            AMFPostData data = new AMFPostData(AMFType.AMF3, 0, 1);
            // Claims the weekly rank reward through api.arena.awardWeek with no arguments;
            // CanGetGift reports beforehand whether a claim is open.
            data.AddTargetAndResponse("api.arena.awardWeek", "/1");
            AMFPostDataBody body = new AMFPostDataBody(DataType.Array, 0);
            data.AddBody(body);

            byte[] requestData = data.Message.ToArray();
            FluorineFx.IO.AMFMessage message = RequestHelper.PostRequestEx(User.UserDomain + "/pvz/amf/", User.Cookies, requestData);
            if (message != null)
            {
                // Success is a first body of true, as a Boolean or as the string "true". Any other
                // reply, or no reply at all, gives false.
                result = message.Bodies[0].Content.ToString().ToLower() == "true";
            }
            return result;
        }

        #endregion
    }
}
