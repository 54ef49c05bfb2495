/*
 * Drives the territory feature of a game server over AMF remoting. Each request method packs its
 * arguments into an AMF3 message, posts it with the current user's domain and cookies, and reads
 * the returned ASObject by key. GetTerritory lists occupied territories, GetAward collects a
 * reward and Free releases one. DoHelp and DoZL send the same challenge call and differ only in
 * one flag. GetHelpingPlant and GetZLPlant pick the plants to send from the user's settings, while
 * the request methods write honor, limits and counters back to the shared User as they parse
 * replies, so User must be set before any call.
 */
#region
using System;
using System.Collections.Generic;
using Faster.Entity;
using Faster.GameUtility;
using Fluorine = FluorineFx;
#endregion

namespace Faster.GameBLL
{
    public class TerritoryHelper
    {
        /// <summary>
        /// Shared account state: every request reads its UserDomain and Cookies, and several
        /// methods write honor, limits and settings back into it.
        /// </summary>
        public UserInfo User { get; set; }

        /// <summary>
        /// Calls api.territory.getTerritory with the owner ID as its single array argument, and
        /// returns an empty list when no response comes back.
        /// </summary>
        public List<TerritoryInfo> GetTerritory(long ownerID)
        {
            AMFPostData amfDataBody = new AMFPostData(AMFType.AMF3, 0, 1);
            amfDataBody.AddTargetAndResponse("api.territory.getTerritory", "/1");

            AMFPostDataBody body = new AMFPostDataBody(DataType.Array, 1);
            body.AddData(DataType.Number, ownerID.ToString());
            amfDataBody.AddBody(body);
            byte[] data = amfDataBody.Message.ToArray();

            Fluorine.IO.AMFMessage responseMessage = RequestHelper.PostRequestEx(User.UserDomain + "/pvz/amf/",
                User.Cookies, data);

            // The 5 is only an initial capacity; the list grows as needed.
            List<TerritoryInfo> lstTerritory = new List<TerritoryInfo>(5);
            if (responseMessage != null)
            {
                Fluorine.ASObject resultMsg = responseMessage.Bodies[0].Content as Fluorine.ASObject;
                if (resultMsg.ContainsKey("territory_max"))
                {
                    // Listing also stores the server's territory limit on the User.
                    User.TerritoryMax = Utility.ToInt32(resultMsg["territory_max"]);
                }
                if (resultMsg.ContainsKey("teritory"))
                {
                    // Each element of the array under the "teritory" key becomes one
                    // TerritoryInfo. A key missing from an element leaves that field at its
                    // default.
                    Object[] territorys = resultMsg["teritory"] as Object[];
                    foreach (Fluorine.ASObject item in territorys)
                    {
                        TerritoryInfo territory = new TerritoryInfo();
                        if (item.ContainsKey("user_id"))
                        {
                            territory.OwnerID = Convert.ToInt64(item["user_id"]);
                        }
                        if (item.ContainsKey("user_grade"))
                        {
                            territory.UserLevel = Utility.ToInt32(item["user_grade"]);
                        }
                        if (item.ContainsKey("user_nickname"))
                        {
                            // A null nickname becomes an empty string, so later log formatting
                            // always has text.
                            territory.OwnerName = item["user_nickname"] == null ? "" : item["user_nickname"].ToString();
                        }
                        if (item.ContainsKey("income"))
                        {
                            territory.Income = Convert.ToInt64(item["income"]);
                        }
                        if (item.ContainsKey("organisms"))
                        {
                            Object[] plants = item["organisms"] as Object[];
                            foreach (Fluorine.ASObject plant in plants)
                            {
                                PlantInfo p = new PlantInfo();
                                if (plant.ContainsKey("id"))
                                {
                                    p.PlantID = Utility.ToInt32(plant["id"]);
                                }
                                if (plant.ContainsKey("hp"))
                                {
                                    p.PlantHP = Convert.ToDouble(plant["hp"]);
                                }
                                if (plant.ContainsKey("grade"))
                                {
                                    p.PlantLevel = Utility.ToInt32(plant["grade"]);
                                }
                                if (plant.ContainsKey("orid"))
                                {
                                    // The "orid" value is turned into text first and then parsed
                                    // as the plant type.
                                    p.PlantType = Utility.ToInt32(plant["orid"].ToString());
                                }
                                if (plant.ContainsKey("quality"))
                                {
                                    p.PlantQualityLevel = Utility.ToInt32(plant["quality"]);
                                }
                                if (plant.ContainsKey("fighting"))
                                {
                                    p.PlantFighting = Utility.ToDouble(plant["fighting"]);
                                }
                                // Plants are appended to the territory's own Plants list in the
                                // order the server sent them.
                                territory.Plants.Add(p);
                            }
                        }
                        if (item.ContainsKey("occupied_user_id"))
                        {
                            territory.OccupiedUserID = Convert.ToInt64(item["occupied_user_id"]);
                        }
                        if (item.ContainsKey("occupied_nickname"))
                        {
                            territory.OccupiedUserName = item["occupied_nickname"] == null
                                ? ""
                                : item["occupied_nickname"].ToString();
                        }
                        if (item.ContainsKey("occupied_grade"))
                        {
                            territory.OccupiedUserLevel = Utility.ToInt32(item["occupied_grade"]);
                        }
                        if (item.ContainsKey("help"))
                        {
                            // The value is compared as lowercase text, so "True" and "true" both
                            // count and any other value gives false.
                            territory.CanHelp = item["help"].ToString().ToLower() == "true";
                        }
                        if (item.ContainsKey("occupied_time"))
                        {
                            // Server times are passed to GetTimeFromTick as seconds since the Unix
                            // epoch and become local DateTime values.
                            territory.OccupiedTime = TimeHelper.GetTimeFromTick(Convert.ToInt64(item["occupied_time"]));
                        }
                        if (item.ContainsKey("cd_time"))
                        {
                            territory.CDTime = TimeHelper.GetTimeFromTick(Convert.ToInt64(item["cd_time"]));
                        }
                        if (item.ContainsKey("award_time"))
                        {
                            territory.AwardTime = TimeHelper.GetTimeFromTick(Convert.ToInt64(item["award_time"]));
                        }
                        // Entries without both a positive owner ID and a positive occupier ID are
                        // dropped, so the result holds only occupied territories with a known
                        // owner.
                        if (territory.OwnerID > 0 && territory.OccupiedUserID > 0)
                        {
                            lstTerritory.Add(territory);
                        }
                    }
                }
            }

            return lstTerritory;
        }

        /// <summary>
        /// Requests api.territory.getAward for the given owner and reports the money and honor the
        /// server returns.
        /// </summary>
        public ExecuteResult GetAward(long ownerID)
        {
            AMFPostData amfDataBody = new AMFPostData(AMFType.AMF3, 0, 1);
            amfDataBody.AddTargetAndResponse("api.territory.getAward", "/1");

            AMFPostDataBody body = new AMFPostDataBody(DataType.Array, 1);
            body.AddData(DataType.Number, ownerID.ToString());
            amfDataBody.AddBody(body);

            byte[] data = amfDataBody.Message.ToArray();

            Fluorine.IO.AMFMessage responseMessage = RequestHelper.PostRequestEx(User.UserDomain + "/pvz/amf/",
                User.Cookies, data);

            ExecuteResult result = new ExecuteResult();
            if (responseMessage != null)
            {
                try
                {
                    Fluorine.ASObject resultMsg = responseMessage.Bodies[0].Content as Fluorine.ASObject;
                    if (resultMsg.ContainsKey("money"))
                    {
                        // The value is parsed as a double and then truncated toward zero, so 12.9
                        // becomes 12.
                        result.Money = (int) Convert.ToDouble(resultMsg["money"].ToString());
                    }
                    if (resultMsg.ContainsKey("honor"))
                    {
                        result.Honor = (int) Utility.ToDouble(resultMsg["honor"].ToString());
                    }
                    // Success means at least one of the two amounts is positive; a reply with both
                    // zero or both absent reports failure.
                    if (result.Money > 0 || result.Honor > 0)
                    {
                        result.IsSuccess = true;
                    }
                }
                catch
                {
                    // Any exception while reading the reply, such as a missing body or an
                    // unparsable number, is reported as failure instead of being thrown.
                    result.IsSuccess = false;
                }
            }

            return result;
        }

        /// <summary>
        /// 释放领地
        /// </summary>
        public bool Free(long ownerID)
        {
            // Sends api.territory.quit for the given owner ID and returns false when no response
            // arrives.
            AMFPostData amfDataBody = new AMFPostData(AMFType.AMF3, 0, 1);
            amfDataBody.AddTargetAndResponse("api.territory.quit", "/1");

            AMFPostDataBody body = new AMFPostDataBody(DataType.Array, 1);
            body.AddData(DataType.Number, ownerID.ToString());
            amfDataBody.AddBody(body);

            byte[] data = amfDataBody.Message.ToArray();

            Fluorine.IO.AMFMessage responseMessage = RequestHelper.PostRequestEx(User.UserDomain + "/pvz/amf/",
                User.Cookies, data);
            if (responseMessage != null)
            {
                Fluorine.ASObject resultMsg = responseMessage.Bodies[0].Content as Fluorine.ASObject;
                // The release counts as successful only when the reply holds exactly the two keys
                // money and honor; any extra or missing key gives false.
                if (resultMsg.ContainsKey("money") && resultMsg.ContainsKey("honor") && resultMsg.Count == 2)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Sends api.territory.challenge with four arguments: the territory owner's ID, an array of
        /// the chosen plant IDs, then 0 and 0. DoZL sends the same call with 1 as the third
        /// argument.
        /// </summary>
        public ExecuteResult DoHelp(List<PlantInfo> plants, TerritoryInfo territory)
        {
            ExecuteResult result = new ExecuteResult();
            AMFPostData amfDataBody = new AMFPostData(AMFType.AMF3, 0, 1);
            amfDataBody.AddTargetAndResponse("api.territory.challenge", "/1");

            AMFPostDataBody body = new AMFPostDataBody(DataType.Array, 4);
            body.AddData(DataType.Number, territory.OwnerID.ToString());
            // AddArrayData announces the nested array's length, so exactly plants.Count IDs must
            // follow before the last two numbers.
            body.AddArrayData(plants.Count);
            for (int i = 0; i < plants.Count; i++)
            {
                body.AddData(DataType.Number, plants[i].PlantID.ToString());
            }
            body.AddData(DataType.Number, "0");
            body.AddData(DataType.Number, "0");
            amfDataBody.AddBody(body);

            byte[] data = amfDataBody.Message.ToArray();

            Fluorine.IO.AMFMessage responseMessage = RequestHelper.PostRequestEx(User.UserDomain + "/pvz/amf/",
                User.Cookies, data);
            // The log is built before the reply is checked, so it names the territory and plants
            // even when the call fails.
            result.Log = string.Format("在{0}家帮忙,出战植物[", territory.OwnerName);
            for (int i = 0; i < plants.Count; i++)
            {
                result.Log += ((i > 0 ? "," : "") + plants[i].ToString());
            }
            result.Log += "]";
            if (responseMessage != null)
            {
                Fluorine.ASObject resultMsg = responseMessage.Bodies[0].Content as Fluorine.ASObject;
                if (resultMsg.ContainsKey("honor"))
                {
                    int honor = (int) Utility.ToDouble(resultMsg["honor"]);
                    // The gain is the new honor total minus the total held before, so User.Honor
                    // must be overwritten only after this line. With 100 stored and 130 returned,
                    // the log shows 30.
                    result.Log += (",获得荣誉:" + (honor - User.Honor));
                    User.Honor = honor;
                    // Success depends on the honor key alone; the money block below can run or be
                    // skipped independently of it.
                    result.IsSuccess = true;
                }
                //已有金币和扣除金币
                if (resultMsg.ContainsKey("money") && resultMsg.ContainsKey("cost_money"))
                {
                    // Remaining money is the reported balance minus the reported cost, each
                    // truncated to int first, so 5000 and 200 give 4800.
                    int money = (int) Utility.ToDouble(resultMsg["money"].ToString())
                                - (int) Utility.ToDouble(resultMsg["cost_money"].ToString());
                    result.Money = money;
                    // The help time, the daily help count and the remaining territory attempts
                    // change only when both money keys are present.
                    User.Settings.TerritorySetting.LastHelpTime = DateTime.Now;
                    User.Settings.TerritorySetting.TodayHelpTimes++;
                    User.LeftTerritoryTimes--;
                }
            }
            if (!result.IsSuccess)
            {
                // Appended whenever no honor value came back, including when there was no response
                // at all.
                result.Log += "出错了!";
            }

            return result;
        }

        /// <summary>
        /// Sends the same challenge call as DoHelp but with 1 as the third argument. The log, honor
        /// and money handling match DoHelp, except that the occupy time and occupy count are
        /// updated instead.
        /// </summary>
        public ExecuteResult DoZL(List<PlantInfo> plants, TerritoryInfo territory)
        {
            ExecuteResult result = new ExecuteResult();
            AMFPostData amfDataBody = new AMFPostData(AMFType.AMF3, 0, 1);
            amfDataBody.AddTargetAndResponse("api.territory.challenge", "/1");

            AMFPostDataBody body = new AMFPostDataBody(DataType.Array, 4);
            body.AddData(DataType.Number, territory.OwnerID.ToString());
            body.AddArrayData(plants.Count);
            for (int i = 0; i < plants.Count; i++)
            {
                body.AddData(DataType.Number, plants[i].PlantID.ToString());
            }
            body.AddData(DataType.Number, "1");
            body.AddData(DataType.Number, "0");
            amfDataBody.AddBody(body);

            byte[] data = amfDataBody.Message.ToArray();

            Fluorine.IO.AMFMessage responseMessage = RequestHelper.PostRequestEx(User.UserDomain + "/pvz/amf/",
                User.Cookies,
                data);
            result.Log = string.Format("占领{0}家,出战植物[", territory.OwnerName);
            for (int i = 0; i < plants.Count; i++)
            {
                result.Log += ((i > 0 ? "," : "") + plants[i].ToString());
            }
            result.Log += "]";
            if (responseMessage != null)
            {
                Fluorine.ASObject resultMsg = responseMessage.Bodies[0].Content as Fluorine.ASObject;
                if (resultMsg.ContainsKey("honor"))
                {
                    int honor = (int) Utility.ToDouble(resultMsg["honor"].ToString());
                    result.Log += (",获得荣誉:" + (honor - User.Honor));
                    User.Honor = honor;
                    result.IsSuccess = true;
                }
                //已有金币和扣除金币
                if (resultMsg.ContainsKey("money") && resultMsg.ContainsKey("cost_money"))
                {
                    int money = (int) Utility.ToDouble(resultMsg["money"].ToString())
                                - (int) Utility.ToDouble(resultMsg["cost_money"].ToString());
                    result.Money = money;
                    User.Settings.TerritorySetting.LastZLTime = DateTime.Now;
                    User.Settings.TerritorySetting.TodayZLTimes++;
                    User.LeftTerritoryTimes--;
                }
            }
            if (!result.IsSuccess)
            {
                result.Log += "出错了!";
            }

            return result;
        }

        /// <summary>
        /// Chooses plants for a help challenge from the configured HelpingPlant list, keeping that
        /// list's order.
        /// </summary>
        public List<PlantInfo> GetHelpingPlant()
        {
            List<PlantInfo> plants = new List<PlantInfo>();
            int width = 0;
            int w = 1;
            PlantInfo plant = null;
            foreach (PlantInfo p in User.Settings.TerritorySetting.HelpingPlant)
            {
                // The setting entry supplies only the ID; the plant returned is the User's own
                // record for that ID, so HP and type come from the stored account data.
                plant = User.GetPlantInfo(p.PlantID);
                // A plant is skipped if it is unknown, has HP below 1, or is already placed in a
                // territory.
                if (plant != null && plant.PlantHP >= 1 && !User.IsInTerritory(p.PlantID))
                {
                    w = PlantBaike.Instance.GetPlantWidth(plant.PlantType);
                    // This is a greedy fill of a width budget of 2. With widths 1, 2, 1, the first
                    // plant is taken, the second would make 3 and is skipped, and the third brings
                    // the total to 2. A later, narrower plant can still fit after a wider one is
                    // skipped.
                    if (width + w <= 2)
                    {
                        plants.Add(plant);
                        width += w;
                    }
                }
            }

            return plants;
        }

        /// <summary>
        /// Uses the same selection as GetHelpingPlant, drawn from the ZLHelpingPlant setting list
        /// instead.
        /// </summary>
        public List<PlantInfo> GetZLPlant()
        {
            List<PlantInfo> plants = new List<PlantInfo>();
            int width = 0;
            int w = 1;
            PlantInfo plant = null;
            foreach (PlantInfo p in User.Settings.TerritorySetting.ZLHelpingPlant)
            {
                plant = User.GetPlantInfo(p.PlantID);
                if (plant != null && plant.PlantHP >= 1 && !User.IsInTerritory(p.PlantID))
                {
                    w = PlantBaike.Instance.GetPlantWidth(plant.PlantType);
                    if (width + w <= 2)
                    {
                        plants.Add(plant);
                        width += w;
                    }
                }
            }

            return plants;
        }

        /// <summary>
        /// Sums GetFighting over the plants; an empty list gives 0.
        /// </summary>
        public double GetPlantsFighting(List<PlantInfo> plants)
        {
            double fighting = 0;
            foreach (PlantInfo p in plants)
            {
                fighting += p.GetFighting();
            }
            return fighting;
        }

        /// <summary>
        /// Builds a PlantHelper on the same User and calls GetAllPlant. Nothing is returned here,
        /// so any effect reaches callers only through that shared User.
        /// </summary>
        public void UpdatePlantsStatus()
        {
            PlantHelper ph = new PlantHelper();
            ph.User = User;
            ph.GetAllPlant();
        }
    }
}
