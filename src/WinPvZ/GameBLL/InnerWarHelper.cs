/*
 * Drives the game's cross-server battle through its AMF endpoint. Each method builds an AMF3
 * request naming one server call, posts it to the current User's domain with that user's cookies,
 * and reads fields from the first reply body. User must be set before any call. Challenge assumes
 * GetOpponent has already succeeded. It passes the award key from its reply to
 * GetChallengeLotteryEx and records each item won with GoodsCounter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Faster.GameUtility;
using Faster.GameBLL;
using Faster.Entity;
using FluorineFx;
using FluorineFx.IO;
using AMFMessage = FluorineFx.IO.AMFMessage;

namespace Faster.WinPvZ.GameBLL
{
    public class InnerWarHelper
    {
        private UserInfo user;
        /// <summary>
        /// 当前账户
        /// </summary>
        public UserInfo User
        {
            get { return user; }
            set
            {
                user = value;
            }
        }
        /// <summary>
        /// 获取本身报名情况
        /// </summary>
        /// <returns></returns>
        public InnerWarSignInfo GetWarSignUpStatus()
        {
            InnerWarSignInfo info = new InnerWarSignInfo();
            AMFPostData dataBlock = new AMFPostData(AMFType.AMF3, 0, 1);
            // The request targets one server method with response id "/1". Its body is an array
            // holding a single empty string, the same placeholder used by the other parameterless
            // calls here.
            dataBlock.AddTargetAndResponse("api.serverbattle.ruleDescription", "/1");

            AMFPostDataBody bodyData = new AMFPostDataBody(DataType.Array, 1);
            bodyData.AddData(DataType.String, "");
            dataBlock.AddBody(bodyData);
             
            byte[] postData = dataBlock.Message.ToArray();
            AMFMessage message = RequestHelper.PostRequestEx(User.UserDomain + "/pvz/amf/", User.Cookies, postData);
            // Fields are read only when the first body is an ASObject. Any missing key leaves that
            // field of the returned info at its default.
            if (message != null && message.Bodies[0].Content is ASObject)
            {
                ASObject content = message.Bodies[0].Content  as ASObject;
                if (content.ContainsKey("registrationLowestLevel"))
                {
                    info.LowestLevel = Utility.ToInt32(content["registrationLowestLevel"],0);
                }
                if (content.ContainsKey("registrationTimeRemaining"))
                {
                    info.LeftSeconds = Utility.ToInt32(content["registrationTimeRemaining"], 0);
                }
                if (content.ContainsKey("isSignUp"))
                {
                    // IsGetSuccess is set only when isSignUp is present, so callers can tell a
                    // real status from a default one. Any value other than "1" means not signed
                    // up.
                    info.IsSignUp = content["isSignUp"].ToString() == "1";
                    info.IsGetSuccess = true;
                }
            }
            return info;
        }
        /// <summary>
        /// 跨服报名
        /// </summary>
        /// <param name="plants"></param>
        /// <returns></returns>
        public bool SignUp(List<PlantInfo> plants)
        {
            AMFPostData dataBlock = new AMFPostData(AMFType.AMF3, 0, 1);
            dataBlock.AddTargetAndResponse("api.serverbattle.signUp", "/1");
            // The body array holds one number per plant, in list order.
            AMFPostDataBody bodyData = new AMFPostDataBody(DataType.Array, plants.Count);
            for (int i = 0; i < plants.Count; i++)
            {
                bodyData.AddData(DataType.Number, plants[i].PlantID.ToString());
            }
            dataBlock.AddBody(bodyData);
            byte[] postData = dataBlock.Message.ToArray();
            AMFMessage message = RequestHelper.PostRequestEx(User.UserDomain + "/pvz/amf/", User.Cookies, postData);
            if (message != null)
            {
                // Success only when the reply body is true, as a Boolean or as the string "true".
                // Anything else, including no reply, counts as failure.
                if (message.Bodies[0].Content.ToString().ToLower() == "true")
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 获取跨服战账户状态
        /// </summary>
        /// <returns></returns>
        public InnerWarInfo GetWarStatus()
        {
            InnerWarInfo info = new InnerWarInfo();
            AMFPostData dataBlock = new AMFPostData(AMFType.AMF3, 0, 1);
            dataBlock.AddTargetAndResponse("api.serverbattle.qualifying", "/1");

            AMFPostDataBody bodyData = new AMFPostDataBody(DataType.Array, 1);
            bodyData.AddData(DataType.String, "");
            dataBlock.AddBody(bodyData);
             
            byte[] postData = dataBlock.Message.ToArray();
            AMFMessage message = RequestHelper.PostRequestEx(User.UserDomain + "/pvz/amf/", User.Cookies, postData);
            if (message != null)
            {
                ASObject content = message.Bodies[0].Content as ASObject;
                if (content.ContainsKey("remaining_challenges"))
                {
                    // LeftTimes and EndTime keep their defaults when their keys are absent. The
                    // end time arrives as text and is converted by Utility.ToDateTime.
                    info.LeftTimes = Utility.ToInt32(content["remaining_challenges"],0);
                }
                if (content.ContainsKey("qualifyingEndTime"))
                {
                    info.EndTime = Utility.ToDateTime(content["qualifyingEndTime"].ToString());
                }
            }
            return info;
        }

        /// <summary>
        /// 发起挑战,获得对手
        /// </summary>
        /// <returns></returns>
        public bool GetOpponent()
        {
            bool bl = false;
            AMFPostData dataBlock = new AMFPostData(AMFType.AMF3, 0, 1);
            dataBlock.AddTargetAndResponse("api.serverbattle.getOpponent", "/1");

            AMFPostDataBody bodyData = new AMFPostDataBody(DataType.Array, 1);
            bodyData.AddData(DataType.String, "");
            dataBlock.AddBody(bodyData);

            byte[] postData = dataBlock.Message.ToArray();
            AMFMessage message = RequestHelper.PostRequestEx(User.UserDomain + "/pvz/amf/", User.Cookies, postData);
            if (message != null)
            {
                ASObject content = message.Bodies[0].Content as ASObject;
                // Only the presence of "opponent" matters; its value is neither read nor stored.
                if (content.ContainsKey("opponent"))
                {
                    bl = true;
                }
            }

            return bl;
        }
        /// <summary>
        /// 开始挑战，假定已经获得对手
        /// </summary>
        /// <returns>挑战结果及获得物品的描述</returns>
        public string Challenge()
        {
            // The result starts with a fixed prefix. It then gets "成功!" or "失败!" followed by the
            // items, or "出错!" when no awards key came back.
            string retMessage = "跨服战一次";
            AMFPostData dataBlock = new AMFPostData(AMFType.AMF3, 0, 1);
            dataBlock.AddTargetAndResponse("api.serverbattle.challenge", "/1");

            AMFPostDataBody bodyData = new AMFPostDataBody(DataType.Array, 1);
            bodyData.AddData(DataType.String, "");
            dataBlock.AddBody(bodyData);

            byte[] postData = dataBlock.Message.ToArray();
            AMFMessage message = RequestHelper.PostRequestEx(User.UserDomain + "/pvz/amf/", User.Cookies, postData);
            string key = "";
            bool isWinning = false;
            if (message != null)
            {
                ASObject content = message.Bodies[0].Content as ASObject;
                if (content.ContainsKey("awards_key"))
                {
                    key = content["awards_key"].ToString();
                }
                if (content.ContainsKey("is_winning"))
                {
                    // Any value other than "false", case-insensitively, counts as a win. A missing
                    // key leaves isWinning false.
                    isWinning = (content["is_winning"].ToString().ToLower() != "false");
                }
            }
            // The awards key decides the outcome. With no key, the win flag is ignored and no
            // lottery call is made.
            if (key != "")
            {
                if (isWinning)
                {
                    retMessage += "成功!";
                }
                else
                {
                    retMessage += "失败!";
                }
                List<PropsInfo> prop = GetChallengeLotteryEx(key);
                int b = 0;
                // b counts the items, so the first is introduced with "获得物品:" and later ones are
                // separated by commas. For example, two items give "...获得物品:A(1),B(2)". Each item
                // is also recorded for User as InnerWar goods.
                foreach (PropsInfo info in prop)
                {
                    if (b == 0)
                    {
                        retMessage += "获得物品:";
                    }
                    else
                    {
                        retMessage += ",";
                    }
                    GoodsCounter.Instance.AddGoods(GoodsFromType.InnerWar, info, User);
                    retMessage += PropsBaike.Instance.GetPropName(info.ID)+"(" + info.Number + ")";
                    b++;
                }
            }
            else
            {
                retMessage += "出错!";
            }
            return retMessage;
        }

        /// <summary>
        /// 获取当前挑战的奖励信息,提交key后返回相应的物品
        /// </summary>
        /// <returns></returns>
        public List<PropsInfo> GetChallengeLotteryEx(string key)
        {
            AMFPostData dataBlock = new AMFPostData(AMFType.AMF3, 0, 1);
            dataBlock.AddTargetAndResponse("api.reward.lottery", "/1");

            AMFPostDataBody bodyData = new AMFPostDataBody(DataType.Array, 1);
            // The awards key from Challenge is the only argument of the lottery call.
            bodyData.AddData(DataType.String, key);
            dataBlock.AddBody(bodyData);

            byte[] postData = dataBlock.Message.ToArray();
            AMFMessage message = RequestHelper.PostRequestEx(User.UserDomain + "/pvz/amf/", User.Cookies, postData);
            List<PropsInfo> propList = new List<PropsInfo>();
            PropsInfo info = null;
            if (message != null)
            {
                ASObject content = message.Bodies[0].Content as ASObject;
                if (content.ContainsKey("tools"))
                {
                    object[] tools = content["tools"] as object[];
                    // Each entry of "tools" is read as an ASObject. Only entries whose ID ends up
                    // positive are added to the list.
                    foreach (ASObject prop in tools)
                    {
                        info = new PropsInfo();
                        if (prop.ContainsKey("amount"))
                        {
                            info.Number = System.Convert.ToInt32(prop["amount"]);
                        }
                        if (prop.ContainsKey("id"))
                        {
                            info.ID = System.Convert.ToInt32(prop["id"]);
                        }
                        if (info.ID > 0)
                        {
                            propList.Add(info);
                        }
                    }
                }
            }
            // With no reply or no "tools" key, the list comes back empty rather than null.
            return propList;
        }
    }
}
