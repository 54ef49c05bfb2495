using System;
using System.Collections.Generic;
using Faster.GameUtility;
using FluorineFx.IO;
using AMFMessage = FluorineFx.IO.AMFMessage;
using Faster.Entity;
using FluorineFx;
namespace Faster.GameBLL
{
    /// <summary>
    /// Each method posts one AMF3 request to User.UserDomain + "/pvz/amf/" with User.Cookies, so
    /// User must be set before any call.
    /// </summary>
    public class TaskHelper
    {
        private UserInfo user;

        public UserInfo User
        {
            get { return user; }
            set { user = value; }
        }


        /// <summary>
        /// 接各种任务
        /// </summary>
        /// <returns></returns>
        public bool AcceptedDuty()
        {
            // Every request has the same shape: one target name, response id "/1" and an empty
            // array body.
            AMFPostData data = new AMFPostData(AMFType.AMF3, 0, 1);
            data.AddTargetAndResponse("api.duty.acceptedDuty", "/1");
            AMFPostDataBody body = new AMFPostDataBody(DataType.Array, 0);
            data.AddBody(body);
            byte[] requestData = data.Message.ToArray();
            AMFMessage message = RequestHelper.PostRequestEx(user.UserDomain + "/pvz/amf/", user.Cookies, requestData);
            if (message != null)
            {
                // The server answers 1 on success. Any other value, or a null message from a
                // failed request, gives false.
                int r = Convert.ToInt32(message.Bodies[0].Content);
                return r == 1;
            }
            return false;
        }

        /// <summary>
        /// 获取任务状态
        /// </summary>
        /// <returns></returns>
        public TaskStatus GetDuty()
        {
            AMFPostData data = new AMFPostData(AMFType.AMF3, 0, 1);
            data.AddTargetAndResponse("api.duty.getDuty", "/1");
            AMFPostDataBody body = new AMFPostDataBody(DataType.Array, 0);
            data.AddBody(body);
            byte[] requestData = data.Message.ToArray();
            AMFMessage message = RequestHelper.PostRequestEx(user.UserDomain + "/pvz/amf/", user.Cookies, requestData);
            if (message != null)
            {
                // Status strings map as follows: "1" is finished, "-1" is not accepted, "-2" is no
                // task, and "0" is unfinished. A missing key, any other value or a failed request
                // falls through to NotTask, which ends the DoTask loop.
                ASObject r = message.Bodies[0].Content as ASObject;
                if (r.ContainsKey("status"))
                {
                    string status = r["status"].ToString();
                    if (status == "1")
                    {
                        return TaskStatus.Finish;
                    }
                    else if (status == "-1")
                    {
                        return TaskStatus.NotAccept;
                    }
                    else if (status == "-2")
                    {
                        return TaskStatus.NotTask;
                    }
                    else if (status == "0")
                    {
                        return TaskStatus.UnFinish;
                    }
                }

            }
            return TaskStatus.NotTask;
        }


        /// <summary>
        /// 获取任务奖励
        /// </summary>
        /// <returns></returns>
        public List<PropsInfo> GetAward()
        {
            AMFPostData data = new AMFPostData(AMFType.AMF3, 0, 1);
            data.AddTargetAndResponse("api.duty.getAward", "/1");
            AMFPostDataBody body = new AMFPostDataBody(DataType.Array, 0);
            data.AddBody(body);
            byte[] requestData = data.Message.ToArray();
            AMFMessage message = RequestHelper.PostRequestEx(user.UserDomain + "/pvz/amf/", user.Cookies, requestData);
            List<PropsInfo> rr = new List<PropsInfo>();
            if (message != null)
            {
                ASObject r = message.Bodies[0].Content as ASObject;
                if (r.ContainsKey("award"))
                {
                    object[] _r = r["award"] as object[];
                    foreach (ASObject a in _r)
                    {
                        PropsInfo p = new PropsInfo();

                        if (a.ContainsKey("id"))
                        {
                            p.ID = Convert.ToInt32(a["id"]);
                        }
                        if (a.ContainsKey("count"))
                        {
                            p.Number = Convert.ToInt32(a["count"]);
                        }

                        // Only entries with a positive id and count are recorded and returned.
                        // LastTaskTime is updated once per recorded item.
                        if (p.ID > 0 && p.Number > 0)
                        {
                            GoodsCounter.Instance.AddGoods(GoodsFromType.Task, p, User);
                            User.Settings.LastTaskTime = System.DateTime.Now;
                            rr.Add(p);
                        }
                        
                    }
                }
            }
            return rr;
        }

        /// <summary>
        /// 任务完成！
        /// </summary>
        /// <returns></returns>
        public List<PropsInfo> DoTask()
        {
            List<PropsInfo> r = new List<PropsInfo>();
            TaskStatus ts = GetDuty();
            // The loop keeps accepting tasks and collecting rewards until the server reports no
            // task. It returns early on an unfinished task or a refused accept, and the state is
            // queried again after every accept or claim.
            while (ts != TaskStatus.NotTask)
            {
                switch (ts)
                {
                    case TaskStatus.UnFinish:// 未完成
                        return r;
                    case TaskStatus.NotAccept:// 为接任务
                        if (!AcceptedDuty())
                        {
                            return r;
                        }
                        ts = GetDuty();
                        break;
                    case TaskStatus.Finish:// 已完成
                        // Rewards from successive tasks accumulate in one list.
                        r.AddRange(GetAward());
                        ts = GetDuty();
                        break;
                    default:
                        break;
                }
            }
            return r;
        }


        /// <summary>
        /// 获得Vip奖励2(经验+礼包)
        /// </summary>
        /// <returns></returns>
        public string GetVipRewards()
        {
            string str = "";
            VipAwardInfo vip = GetVipRewardsInfo();
            // An empty string is returned both when the account is not VIP and when nothing was
            // gained.
            if (!vip.IsVip)
            {
                return str;
            }
            AMFPostData data = new AMFPostData(AMFType.AMF3, 0, 1);
            data.AddTargetAndResponse("api.reward.getVipRewards", "/1");
            AMFPostDataBody body = new AMFPostDataBody(DataType.Array, 0);
            data.AddBody(body);
            byte[] requestData = data.Message.ToArray();
            AMFMessage message = RequestHelper.PostRequestEx(user.UserDomain + "/pvz/amf/", user.Cookies, requestData);
            VipAwardInfo viptemp = new VipAwardInfo();
            if (message != null)
            {
                ASObject r = message.Bodies[0].Content as ASObject;
                if (r.ContainsKey("exp"))
                {
                    viptemp.Exp = Convert.ToInt32(r["exp"]);
                }
                if (r.ContainsKey("is_up"))
                {
                    viptemp.IsUp = (r["is_up"].ToString().ToLower() == "true");
                }

                if (r.ContainsKey("tools"))
                {
                    viptemp.Awards = new List<PropsInfo>();
                    object[] tools =r["tools"] as object[];
                    // Each tool is a two-element array holding the item id and then the count. For
                    // example, [7, 2] means 2 of item 7.
                    foreach (object[] tool in tools)
                    {
                        PropsInfo p = new PropsInfo();
                        p.Number = Convert.ToInt32(tool[1]);
                        p.ID = Convert.ToInt32(tool[0]);
                        viptemp.Awards.Add(p);
                    }
                }

                // The text is built only when at least one item came back, so experience alone
                // produces an empty string. Exp 50 with two items gives
                // "领取vip奖励成功,获得经验:50,2个<name>,1个<name>".
                if (viptemp.Awards != null && viptemp.Awards.Count > 0)
                {
                    str += "领取vip奖励成功,获得经验:" + viptemp.Exp;
                    foreach (PropsInfo p in viptemp.Awards)
                    {
                        str += ","+ p.Number +"个" + PropsBaike.Instance.GetPropName(p.ID);
                        GoodsCounter.Instance.AddGoods(GoodsFromType.Other, p, User);
                    }
                }

            }

            return str;
        }


        /// <summary>
        /// 获得Vip奖励
        /// </summary>
        /// <returns></returns>
        public string GetVipAward()
        {
            string str = "";
            VipAwardInfo vip = GetVipInfo();
            // The request is sent only when GetVipInfo saw a reward with status "1".
            if (vip.IsVip && vip.CanGetAwards)
            {
                AMFPostData data = new AMFPostData(AMFType.AMF3, 0, 1);
                data.AddTargetAndResponse("api.vip.awards", "/1");
                AMFPostDataBody body = new AMFPostDataBody(DataType.Array, 0);
                data.AddBody(body);
                byte[] requestData = data.Message.ToArray();
                AMFMessage message = RequestHelper.PostRequestEx(user.UserDomain + "/pvz/amf/", user.Cookies, requestData);
                VipAwardInfo viptemp = new VipAwardInfo();
                if (message != null)
                {
                    // This response is an array of objects keyed by "amount" and "tool_id", not
                    // the id/count pairs used by getVipRewards.
                    object[] vips = message.Bodies[0].Content as object[];
                    viptemp.Awards = new List<PropsInfo>();
                    foreach (object _vip in vips)
                    {
                        ASObject asobj = _vip as ASObject;
                        PropsInfo p = new PropsInfo();
                        p.Number = Convert.ToInt32(asobj["amount"]);
                        p.ID = Convert.ToInt32(asobj["tool_id"]);
                        viptemp.Awards.Add(p);
                    }

                    if (viptemp.Awards!=null && viptemp.Awards.Count > 0)
                    {
                        str += "领取vip奖励成功,获得经验:" + viptemp.Exp;
                        foreach (PropsInfo p in viptemp.Awards)
                        {
                            str += "," + p.Number + "个" + PropsBaike.Instance.GetPropName(p.ID);
                            GoodsCounter.Instance.AddGoods(GoodsFromType.Other, p, User);
                        }
                    }

                }

                return str;
                
            }
            return str;
        }

        /// <summary>
        /// 获得VIP奖励2的界面
        /// </summary>
        /// <returns></returns>
        public VipAwardInfo GetVipRewardsInfo()
        {
            VipAwardInfo vip = new VipAwardInfo();
            AMFPostData data = new AMFPostData(AMFType.AMF3, 0, 1);
            data.AddTargetAndResponse("api.reward.vipRewards", "/1");
            AMFPostDataBody body = new AMFPostDataBody(DataType.Array, 0);
            data.AddBody(body);
            byte[] requestData = data.Message.ToArray();
            AMFMessage message = RequestHelper.PostRequestEx(user.UserDomain + "/pvz/amf/", user.Cookies, requestData);
            if (message != null)
            {
                ASObject r = message.Bodies[0].Content as ASObject;
                if (r.ContainsKey("exp"))
                {
                    vip.Exp = Convert.ToInt32(r["exp"]);
                }
                if (r.ContainsKey("vip_get"))
                {
                    // IsVip is true only when vip_get is exactly "1"; otherwise it keeps its
                    // default.
                    vip.IsVip = r["vip_get"].ToString() == "1";
                }

                if (r.ContainsKey("tools"))
                {
                    vip.Awards = new List<PropsInfo>();
                    object[] tools = r["tools"] as object[];
                    foreach (object[] tool in tools)
                    {
                        PropsInfo p = new PropsInfo();
                        p.Number = Convert.ToInt32(tool[1]);
                        p.ID = Convert.ToInt32(tool[0]);
                        vip.Awards.Add(p);
                    }
                }
            }
            return vip;
        }


        /// <summary>
        /// 获得VIP奖励界面
        /// </summary>
        /// <returns></returns>
        public VipAwardInfo GetVipInfo()
        {
            VipAwardInfo vip = new VipAwardInfo();
            AMFPostData data = new AMFPostData(AMFType.AMF3, 0, 1);
            data.AddTargetAndResponse("api.vip.rewards", "/1");
            AMFPostDataBody body = new AMFPostDataBody(DataType.Array, 0);
            data.AddBody(body);
            byte[] requestData = data.Message.ToArray();
            AMFMessage message = RequestHelper.PostRequestEx(user.UserDomain + "/pvz/amf/", user.Cookies, requestData);
            if (message != null)
            {
                ASObject r = message.Bodies[0].Content as ASObject;
                if (r.ContainsKey("exp"))
                {
                    vip.Exp = Convert.ToInt32(r["exp"]);
                }
                if (r.ContainsKey("reward"))
                {
                    object[] rewards = r["reward"] as object[];
                    // Status "1" marks the account as both VIP and able to claim. Status "-2"
                    // marks it as VIP only. Other statuses leave both flags unchanged, and once
                    // any entry sets a flag, no later entry clears it.
                    foreach (object reward in rewards)
                    {
                        ASObject _reward = reward as ASObject;
                        if (_reward.ContainsKey("status"))
                        {
                           if (_reward["status"].ToString() == "1")
                            {
                                vip.CanGetAwards = true;
                                vip.IsVip = true;
                            }
                            if (_reward["status"].ToString() == "-2")
                            {
                                vip.IsVip = true;
                            }
                        }


                    }
                }
            }
            return vip;
        }
    }
}
