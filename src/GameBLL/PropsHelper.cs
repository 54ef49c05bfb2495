/*
 * Wraps the game's shop calls over AMF. Each request method builds an AMF3 message that names a
 * remote method and an argument array, posts it with the user's cookies to the /pvz/amf/ endpoint,
 * and reads the first body of the reply. User must be set before any of them. Shop lists keep only
 * entries with a positive id and count. Two lookup methods return fixed names and prices for the
 * same six tool ids.
 */
namespace Faster.GameBLL
{
    using Faster.Entity;
    using Faster.GameUtility;
    using FluorineFx;
    using FluorineFx.IO;
    using AMFMessage = FluorineFx.IO.AMFMessage;
    using System;
    using System.Collections.Generic;

    public class PropsHelper
    {
        private UserInfo user;

        public PropsHelper()
        {
        }

        /// <summary>
        /// Sends typeid and number as two numeric arguments to api.shop.buy. It returns true only
        /// when the reply's first body is an object whose status is "success"; a null reply or any
        /// other shape returns false.
        /// </summary>
        public bool BuyProps(int typeid, int number)
        {
            AMFPostData data = new AMFPostData(AMFType.AMF3, 0, 1);
            data.AddTargetAndResponse("api.shop.buy", "/1");
            AMFPostDataBody body = new AMFPostDataBody(DataType.Array, 2);
            body.AddData(DataType.Number, typeid.ToString());
            body.AddData(DataType.Number, number.ToString());
            data.AddBody(body);
            byte[] requestData = data.Message.ToArray();
            AMFMessage message = RequestHelper.PostRequestEx(this.User.UserDomain + "/pvz/amf/", this.User.Cookies, requestData);
            if (message != null)
            {
                ASObject content = message.Bodies[0].Content as ASObject;
                if (content != null && content.ContainsKey("status") && (content["status"].ToString() == "success"))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns Number from the first entry whose ID matches, or 0 when none does; the list must
        /// not be null.
        /// </summary>
        public int GetCanBuyNum(List<PropsInfo> list, int id)
        {
            foreach (PropsInfo current in list)
            {
                if (current.ID == id)
                {
                    return current.Number;
                }
            }
            return 0;
        }

        /// <summary>
        /// Sends typeid, 2 by default, as the only argument. The reply is read as an array of
        /// objects, and each field is copied only when present. Example: an entry with id 5 and num
        /// 0 is dropped, since both ID and Number must be above zero.
        /// </summary>
        public List<PropsInfo> GetCanBuyProps(int typeid = 2)
        {
            List<PropsInfo> list = new List<PropsInfo>();
            AMFPostData data = new AMFPostData(AMFType.AMF3, 0, 1);
            data.AddTargetAndResponse("api.shop.getMerchandises", "/1");
            AMFPostDataBody body = new AMFPostDataBody(DataType.Array, 1);
            body.AddData(DataType.Number, typeid.ToString());
            data.AddBody(body);
            byte[] requestData = data.Message.ToArray();
            AMFMessage message = RequestHelper.PostRequestEx(this.User.UserDomain + "/pvz/amf/", this.User.Cookies, requestData);
            if (message != null)
            {
                object[] content = message.Bodies[0].Content as object[];
                if ((content != null) && (content.Length > 0))
                {
                    foreach (ASObject prop in content)
                    {
                        PropsInfo item = new PropsInfo();
                        if (prop.ContainsKey("id"))
                        {
                            item.ID = Convert.ToInt32(prop["id"]);
                        }
                        if (prop.ContainsKey("p_id"))
                        {
                            item.PID = Convert.ToInt32(prop["p_id"]);
                        }
                        if (prop.ContainsKey("num"))
                        {
                            item.Number = Convert.ToInt32(prop["num"]);
                        }
                        if (prop.ContainsKey("price"))
                        {
                            item.Price = Convert.ToDouble(prop["price"]);
                        }
                        if ((item.ID > 0) && (item.Number > 0))
                        {
                            list.Add(item);
                        }
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Calls api.shop.init with a single 0 argument and reads the goods array from the reply
        /// object. Only id and num are copied, with the same filter that ID and Number must both be
        /// above zero.
        /// </summary>
        public List<PropsInfo> GetGoldCanBuyProps()
        {
            List<PropsInfo> list = new List<PropsInfo>();
            AMFPostData data = new AMFPostData(AMFType.AMF3, 0, 1);
            data.AddTargetAndResponse("api.shop.init", "/1");
            AMFPostDataBody body = new AMFPostDataBody(DataType.Array, 1);
            body.AddData(DataType.Number, "0");
            data.AddBody(body);
            byte[] requestData = data.Message.ToArray();
            AMFMessage message = RequestHelper.PostRequestEx(this.User.UserDomain + "/pvz/amf/", this.User.Cookies, requestData);
            if (message != null)
            {
                ASObject content = message.Bodies[0].Content as ASObject;
                if (content != null && content.ContainsKey("goods"))
                {
                    object[] goods = content["goods"] as object[];
                    if ((goods != null) && (goods.Length > 0))
                    {
                        foreach (ASObject good in goods)
                        {
                            PropsInfo item = new PropsInfo();
                            if (good.ContainsKey("id"))
                            {
                                item.ID = Convert.ToInt32(good["id"]);
                            }
                            if (good.ContainsKey("num"))
                            {
                                item.Number = Convert.ToInt32(good["num"]);
                            }
                            if ((item.ID > 0) && (item.Number > 0))
                            {
                                list.Add(item);
                            }
                        }
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Names are known only for these six ids; any other id returns an empty string.
        /// </summary>
        public string GetPropsName(int id)
        {
            if (id == 1006)
            {
                return "挑战书";
            }
            if (id == 1018)
            {
                return "时之沙";
            }
            if (id == 1015)
            {
                return "高级血瓶";
            }
            if (id == 1014)
            {
                return "中级血瓶";
            }
            if (id == 1013)
            {
                return "低级血瓶";
            }
            if (id == 2473)
            {
                return "惊喜大礼包";
            }
            return "";
        }

        /// <summary>
        /// Prices are fixed for the same six ids as GetPropsName, and any other id returns 0.
        /// </summary>
        public int GetPropsPrice(int id)
        {
            if (id == 1006)
            {
                return 10;
            }
            if (id == 1018)
            {
                return 5;
            }
            if (id == 1015)
            {
                return 12;
            }
            if (id == 1014)
            {
                return 8;
            }
            if (id == 1013)
            {
                return 4;
            }
            if (id == 2473)
            {
                return 3;
            }
            return 0;
        }

        /// <summary>
        /// Calls api.shop.init with an empty argument array through PostRequest rather than
        /// PostRequestEx.
        /// </summary>
        public void InitShop()
        {
            AMFPostData data = new AMFPostData(AMFType.AMF3, 0, 1);
            data.AddTargetAndResponse("api.shop.init", "/1");
            AMFPostDataBody body = new AMFPostDataBody(DataType.Array, 0);
            data.AddBody(body);
            byte[] requestData = data.Message.ToArray();
            // The reply is not read, so a failure here goes unreported.
            RequestHelper.PostRequest(this.User.UserDomain + "/pvz/amf/", this.User.Cookies, requestData);
        }

        public UserInfo User
        {
            get
            {
                return this.user;
            }
            set
            {
                this.user = value;
            }
        }
    }
}
