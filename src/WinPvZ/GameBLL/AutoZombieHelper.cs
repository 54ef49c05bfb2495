using System;
using System.Collections.Generic;
using System.Web;
using Faster.Entity;
using Faster.GameBLL;
using Faster.GameUtility;
using FluorineFx;
using FluorineFx.IO;
using AMFMessage = FluorineFx.IO.AMFMessage;

namespace Faster.WinPvZ.GameBLL
{
    /// <summary>
    /// 自动僵尸助手
    /// </summary>
    public class AutoZombieHelper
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
            // The helper reads its domain and cookies from this instance on every call, so set it
            // before calling any method.
            get { return user; }
            set { user = value; }
        }

        /// <summary>
        /// 挑战次数
        /// </summary>
        /// <returns></returns>
        public int GetLeftTimes()
        {
            int count = 0;
            AMFPostData postdata = new AMFPostData(AMFType.AMF3, 0, 1);
            postdata.AddTargetAndResponse("api.zombie.getInfo", "/1");

            AMFPostDataBody postbody1 = new AMFPostDataBody(DataType.Array, 1);
            // getInfo takes a single empty-string argument, sent as a one-element array.
            postbody1.AddData(DataType.String, "");
            postdata.AddBody(postbody1);

            byte[] postParams = postdata.Message.ToArray();

            // 获取返回的内容
            AMFMessage res = RequestHelper.PostRequestEx(user.UserDomain + "/pvz/amf/", user.Cookies, postParams);

            if (res != null)
            {
                ASObject reso = res.Bodies[0].Content as ASObject;
                if (reso.ContainsKey("count"))
                {
                    count = Utility.ToInt32(reso["count"].ToString(), 0);
                }
            }

            return count;
        }

        /// <summary>
        /// 获取僵尸列表
        /// </summary>
        /// <returns></returns>
        public List<ZombieInfo> GetZombies()
        {
            List<ZombieInfo> result = new List<ZombieInfo>();
            AMFPostData postdata = new AMFPostData(AMFType.AMF3, 0, 1);
            postdata.AddTargetAndResponse("api.zombie.getInfo", "/1");

            AMFPostDataBody postbody1 = new AMFPostDataBody(DataType.Array, 1);
            postbody1.AddData(DataType.String, "");
            postdata.AddBody(postbody1);

            byte[] postParams = postdata.Message.ToArray();

            // 获取返回的内容
            AMFMessage res = RequestHelper.PostRequestEx(user.UserDomain + "/pvz/amf/", user.Cookies, postParams);

            if (res != null)
            {
                ASObject reso = res.Bodies[0].Content as ASObject;
                if (reso.ContainsKey("zombies"))
                {
                    object[] zombies = reso["zombies"] as object[];
                    foreach (ASObject zobj in zombies)
                    {
                        ZombieInfo zombie = new ZombieInfo();
                        if (zobj.ContainsKey("id"))
                        {
                            zombie.ID = Utility.ToInt32(zobj["id"].ToString(), 0);
                        }
                        if (zobj.ContainsKey("na"))
                        {
                            zombie.Name = zobj["na"].ToString();
                        }
                        if (zobj.ContainsKey("hp"))
                        {
                            zombie.HP = Utility.ToDouble(zobj["hp"].ToString(), 0);
                        }


                        result.Add(zombie);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 挑战僵尸
        /// </summary>
        /// <returns></returns>
        public bool Challenge(ZombieInfo cave, out string result)
        {
            AMFPostData postdata = new AMFPostData(AMFType.AMF3, 0, 1);
            postdata.AddTargetAndResponse("api.zombie.beat", "/1");

            AMFPostDataBody postbody1 = new AMFPostDataBody(DataType.Array, 1);
            // The target's ID is sent as a Number inside a one-element array.
            postbody1.AddData(DataType.Number, cave.ID.ToString());
            postdata.AddBody(postbody1);


            byte[] postParams = postdata.Message.ToArray();

            AMFMessage res = RequestHelper.PostRequestEx(user.UserDomain + "/pvz/amf/", user.Cookies, postParams);
            ASObject reso;

            result = string.Format("攻击矿坑夺宝 {0}({1}),", cave.Name, cave.ID);
            bool isDead = false;
            List<PropsInfo> receivedProags = new List<PropsInfo>();
            if (res != null)
            {
                reso = res.Bodies[0].Content as ASObject;
                if (reso.ContainsKey("is_death"))
                {
                    isDead = reso["is_death"].ToString() == "1";
                }

                bool isUp = false;
                if (reso.ContainsKey("is_up"))
                {
                    isUp = reso["is_up"].ToString() == "1";
                }
                if (reso.ContainsKey("beat_reward"))
                {
                    object[] beatRewards = reso["beat_reward"] as object[];
                    foreach (ASObject obj in beatRewards)
                    {
                        PropsInfo prop = new PropsInfo();
                        if (obj.ContainsKey("amount"))
                        {
                            prop.Number = Convert.ToInt32(obj["amount"]);
                        }
                        if (obj.ContainsKey("id"))
                        {
                            prop.ID = Convert.ToInt32(obj["id"]);
                        }
                        // Entries without an id, or with an id of 0 or less, are dropped and never
                        // reach the goods counter.
                        if (prop.ID > 0)
                        {
                            receivedProags.Add(prop);
                        }
                    }
                }
                // Reward entries under up_reward count only when is_up is "1". Otherwise they are
                // ignored even if present.
                if (isUp && reso.ContainsKey("up_reward"))
                {
                    object[] upRewards = reso["up_reward"] as object[];
                    foreach (ASObject obj in upRewards)
                    {
                        PropsInfo prop = new PropsInfo();
                        if (obj.ContainsKey("amount"))
                        {
                            prop.Number = Convert.ToInt32(obj["amount"]);
                        }
                        if (obj.ContainsKey("id"))
                        {
                            prop.ID = Convert.ToInt32(obj["id"]);
                        }
                        if (prop.ID > 0)
                        {
                            receivedProags.Add(prop);
                        }
                    }
                }

                // Builds text such as "攻击矿坑夺宝 X(12),成功,获得物品:A(3),B(1)". The first item adds the
                // success phrase and later items add a comma. Each item is recorded in
                // GoodsCounter before its name is appended.
                if (receivedProags.Count > 0)
                {
                    int i = 0;
                    foreach (var prop in receivedProags)
                    {
                        if (i == 0)
                        {
                            result = result + "成功,获得物品:";
                        }
                        else
                        {
                            result = result + ",";
                        }

                        GoodsCounter.Instance.AddGoods(GoodsFromType.Zombie, prop, user);
                        result = result + string.Format("{0}({1})", PropsBaike.Instance.GetPropName(prop.ID), prop.Number);

                        i++;
                    }
                }
                return isDead;
            }
            else
            {
                result = result + ",出错了!";
            }
            return false;
        }
    }
}
