/*
 * Wraps the dungeon AMF calls for the current User: listing opened caves, reading remaining tries,
 * challenging with a line-up of plants, collecting rewards, using challenge books and healing
 * plants with bottles. Every request is built the same way. An AMF3 message names a target with
 * response "/1" and carries an array body of arguments. RequestHelper.PostRequestEx posts it to
 * User.UserDomain + "/pvz/amf/" with the user's cookies, and a null reply is treated as failure.
 * Challenge passes the returned awards_key to GetChallengeLotteryEx and records the items it gets
 * in GoodsCounter. GetChallengePlants and CheckUseBlood work from the user's current plant data,
 * and UseBlood updates a plant's HP locally so later checks see the new value.
 */
using System;
using System.Collections.Generic;
using Faster.Entity;
using Faster.WinPvZ.Entity;
using Faster.GameUtility;
using Faster.GameBLL;
using FluorineFx;
using FluorineFx.IO;
using AMFMessage = FluorineFx.IO.AMFMessage;

namespace Faster.WinPvZ.GameBLL
{
    public class DuplicateHelper
    {
        /// <summary>
        /// Must be set before any request method is called; its domain, cookies, plants and
        /// settings are read directly.
        /// </summary>
        private UserInfo _user;
        /// <summary>
        /// 用户信息
        /// </summary>
        public UserInfo User
        {
            get { return _user; }
            set { _user = value; }
        }

        //获取已打开的副本
        public List<DuplicateCaveInfo> GetOpenedCave()
        {
            // Makes no request; always returns an empty list.
            return new List<DuplicateCaveInfo>();
        }

        //获取已打开的副本
        public List<DuplicateCaveInfo> GetOpenedCave(int levelid)
        {
            // Sends levelid as the single numeric argument of api.fuben.display and reads the
            // "_caves" array from the reply.
            List<DuplicateCaveInfo> caves = new List<DuplicateCaveInfo>();
            AMFPostData data = new AMFPostData(AMFType.AMF3, 0, 1);
            data.AddTargetAndResponse("api.fuben.display", "/1");
            AMFPostDataBody body = new AMFPostDataBody(DataType.Array, 1);
            body.AddData(DataType.Number, levelid.ToString());
            data.AddBody(body);
            //发送
            byte[] requestData = data.Message.ToArray();
            AMFMessage message = RequestHelper.PostRequestEx(User.UserDomain + "/pvz/amf/", User.Cookies, requestData);
            if (message != null)
            {
                //对象
                FluorineFx.ASObject content = message.Bodies[0].Content as FluorineFx.ASObject;
                if (content.ContainsKey("_caves"))
                {
                    //id数组
                    object[] caveList = content["_caves"] as object[];
                    // Each element of "_caves" is cast to ASObject. Missing keys leave that field
                    // at its default, and Utility.ToInt32 is passed 0 as its fallback.
                    foreach (FluorineFx.ASObject item in caveList)
                    {
                        DuplicateCaveInfo duplicatecave = new DuplicateCaveInfo();
                        if (item.ContainsKey("cave_id"))
                        {
                            duplicatecave.ID = Utility.ToInt32(item["cave_id"].ToString(), 0);
                        }
                        if (item.ContainsKey("status"))
                        {
                            duplicatecave.Status = Utility.ToInt32(item["status"].ToString(), 0);
                        }
                        if (item.ContainsKey("name"))
                        {
                            duplicatecave.Name = item["name"].ToString();
                        }
                        if (item.ContainsKey("money"))
                        {
                            duplicatecave.Money = Utility.ToInt32(item["money"].ToString(), 0);
                        }
                        if (item.ContainsKey("open_cave_grid"))
                        {
                            duplicatecave.OpenCaveGrid = Utility.ToInt32(item["open_cave_grid"].ToString(), 0);
                        }
                        caves.Add(duplicatecave);

                    }
                }
            }
            // Returns an empty list when there is no reply or the reply has no "_caves".
            return caves;
        }


        //获取副本信息
        public DuplicateCaveInfo GetCaveInfo(int caveID)
        {
            AMFPostData data = new AMFPostData(AMFType.AMF3, 0, 1);
            data.AddTargetAndResponse("api.fuben.caveInfo", "/1");
            AMFPostDataBody body = new AMFPostDataBody(DataType.Array, 1);
            body.AddData(DataType.Number, caveID.ToString());
            data.AddBody(body);
            //发送
            byte[] requestData = data.Message.ToArray();
            AMFMessage message = RequestHelper.PostRequestEx(User.UserDomain + "/pvz/amf/", User.Cookies, requestData);
            if (message != null)
            {
                return new DuplicateCaveInfo();
            }
            else { return null; }
        }

        //挑战副本
        public bool Challenge(DuplicateCaveSetting cave, List<PlantInfo> plants, out string result)
        {
            AMFPostData data = new AMFPostData(AMFType.AMF3, 0, 1);
            data.AddTargetAndResponse("api.fuben.challenge", "/1");
            // The body holds two arguments: the cave ID, and then a nested array whose length is
            // declared before its plant IDs are added in list order.
            AMFPostDataBody body = new AMFPostDataBody(DataType.Array, 2);
            //挑战参数 幻境ID
            body.AddData(DataType.Number, cave.ID.ToString());
            //挑战参数 植物ID数组
            body.AddArrayData(plants.Count);
            for (int i = 0; i < plants.Count; i++)
            {
                body.AddData(DataType.Number, plants[i].PlantID.ToString());
            }
            data.AddBody(body);
            //发送
            byte[] requestData = data.Message.ToArray();
            AMFMessage message = RequestHelper.PostRequestEx(User.UserDomain + "/pvz/amf/", User.Cookies, requestData);
            // The description is started before the reply is examined, so failure messages also
            // name the cave and the plants.
            result = string.Format("挑战副本 {0}({1}),出战植物 [", cave.Name, cave.ID);
            for (int i = 0; i < plants.Count; i++)
            {
                result += (i > 0 ? "," : "") + plants[i].ToString();
            }
            result += "] ";
            FluorineFx.ASObject content;
            //执行成功
            string awards_key = "";
            string msgdes = "";
            if (message != null)
            {
                //返回对象
                content = message.Bodies[0].Content as FluorineFx.ASObject;
                // A non-null awards_key means success. The description is read only when no
                // awards_key is present, and becomes the failure reason.
                if (content.ContainsKey("awards_key") && content["awards_key"] != null)
                {
                    awards_key = content["awards_key"].ToString();
                }
                else if (content.ContainsKey("description") && content["description"] != null)
                {
                    msgdes = content["description"].ToString();
                }
                // After a 300 ms pause, the reward key is redeemed through api.reward.lottery.
                if (awards_key != "")
                {
                    //等待
                    System.Threading.Thread.Sleep(300);
                    //领取物品
                    List<PropsInfo> props = GetChallengeLotteryEx(awards_key);
                    int i = 0;
                    // The "成功" text is written only before the first item, so a successful
                    // challenge with no items still returns true but without that word.
                    foreach (PropsInfo item in props)
                    {
                        if (i == 0)
                        {
                            result += "成功,获得物品:";
                        }
                        else
                        {
                            result += ",";
                        }
                        //添加背包到统计中
                        GoodsCounter.Instance.AddGoods(GoodsFromType.Duplicate, item, User);
                        result += PropsBaike.Instance.GetPropName(item.ID) + "(" + item.Number + ")";
                        i++;
                    }
                    return true;
                }
                else
                {
                    result += "失败";
                    if (msgdes != "")
                    {
                        result += "," + msgdes;
                    }
                    return false;
                }
            }
            else
            {
                // A null reply, as opposed to a reply without a key, gives the ",出错了!" suffix.
                result += ",出错了!";
                return false;
            }
        }

        //获取可用于挑战的植物
        public List<PlantInfo> GetChallengePlants(DuplicateCaveSetting cave, out int mainplantcount, out int backupplantcount, out int usedGrad)
        {
            // Builds the line-up for a challenge. It fills the cave's open cells (cave.OpenCaves)
            // with main plants first and then backups, and returns how many of each were used and
            // the total width taken.
            List<PlantInfo> plants = new List<PlantInfo>();
            //使用空间
            int space = 0;
            //植物占用空间
            int plantspace = 1;
            PlantInfo plant = null;
            for (int i = 0; i < cave.Plants.Count; i++)
            {
                if (cave.Plants[i] != null)
                {
                    // Entries are replaced with the user's current PlantInfo for the same ID,
                    // which can turn an entry into null if the user no longer has that plant.
                    cave.Plants[i] = User.GetPlantInfo(cave.Plants[i].PlantID);
                }
            }
            //按等级从大到小排序
            try
            {
                // Any exception from the comparer is swallowed, leaving the list in whatever order
                // it had reached.
                cave.Plants.Sort(PlantHelper.SortBackupPlantByLevelDesc);
            }
            catch { }
            int mainCount = 0;
            int backupCount = 0;
            //取出 主场植物
            foreach (PlantInfo p in cave.Plants)
            {
                if (p != null)
                {
                    plant = User.GetPlantInfo(p.PlantID);
                    // A main plant must exist, have StayAt <= 0 and have at least 1 HP. When
                    // EnableExitFightingBlood is set, its HP percent must also reach
                    // ExitFightingBlood.
                    if (plant != null && plant.StayAt <= 0 && plant.PlantHP >= 1)
                    {
                        //判断是否启用了战斗比例
                        if (!cave.EnableExitFightingBlood || (plant.GetHPPercent() >= cave.ExitFightingBlood))
                        {
                            //植物占用空间
                            plantspace = PlantBaike.Instance.GetPlantWidth(plant.PlantType);
                            // A plant that does not fit is skipped but the loop goes on, so
                            // narrower plants later in the list can still fill the gap. With
                            // OpenCaves 5 and widths 2, 2, 2, 1, the plants of width 2, 2 and 1
                            // are taken and space ends at 5.
                            if ((space + plantspace) <= cave.OpenCaves)
                            {
                                plants.Add(plant);
                                //空间计数
                                space += plantspace;
                                mainCount++;
                            }
                        }
                    }
                }
            }
            // Backups are tried while a cell is free; each backup is then checked for its own width.
            if (space < cave.OpenCaves)
            {
                //取出 备用植物
                foreach (PlantInfo p in cave.BackupPlants)
                {
                    if (p != null)
                    {
                        plant = User.GetPlantInfo(p.PlantID);
                        // Backups face the same StayAt and HP checks as main plants but not the
                        // HP-percent threshold, and they are added under the same width rule.
                        if (plant != null && plant.StayAt <= 0 && plant.PlantHP >= 1)
                        {
                            //植物占用空间
                            plantspace = PlantBaike.Instance.GetPlantWidth(plant.PlantType);
                            if ((space + plantspace) <= cave.OpenCaves)
                            {
                                plants.Add(plant);
                                //空间计数
                                space += plantspace;
                                backupCount++;
                            }
                        }
                    }
                }
            }
            // usedGrad is the total width taken, which is never more than cave.OpenCaves.
            usedGrad = space;
            mainplantcount = mainCount;
            backupplantcount = backupCount;
            return plants;
        }

        /// <summary>
        /// nHoleID is first mapped to a display index by GetIndexByNewHoleID. The count of
        /// remaining challenges is read from "_lcc".
        /// </summary>
        public int GetLeftTimes(int nHoleID = 1)
        {
            AMFPostData data = new AMFPostData(AMFType.AMF3, 0, 1);
            data.AddTargetAndResponse("api.fuben.display", "/1");
            AMFPostDataBody body = new AMFPostDataBody(DataType.Array, 1);
            body.AddData(DataType.Number, GetIndexByNewHoleID(nHoleID).ToString());
            data.AddBody(body);
            //发送
            byte[] requestData = data.Message.ToArray();
            AMFMessage message = RequestHelper.PostRequestEx(User.UserDomain + "/pvz/amf/", User.Cookies, requestData);
            if (message != null)
            {
                //返回对象
                FluorineFx.ASObject content = message.Bodies[0].Content as FluorineFx.ASObject;
                if (content.ContainsKey("_lcc"))
                {
                    return Utility.ToInt32(content["_lcc"].ToString(), 0);
                }
            }
            // No reply, or no "_lcc" key, gives 0, which looks the same as having no tries left.
            return 0;
        }

        /// <summary>
        /// Maps a hole ID to an index from 1 to 4 using thresholds checked from the top: 92 and up
        /// gives 4, 60–91 gives 3, 32–59 gives 2, and anything lower gives 1. For example, 75
        /// returns 3.
        /// </summary>
        private int GetIndexByNewHoleID(int leval)
        {
            if (leval >= 92)
            {
                return 4;
            }
            if (leval >= 60)
            {
                return 3;
            }
            if (leval >= 32)
            {
                return 2;
            }
            return 1;
        }

        //领取副本奖励
        public List<PropsInfo> GetChallengeLotteryEx(string key)
        {
            // Sends the reward key as a string argument and builds one PropsInfo from each entry
            // of the "tools" array in the reply.
            AMFPostData data = new AMFPostData(AMFType.AMF3, 0, 1);
            data.AddTargetAndResponse("api.reward.lottery", "/1");
            AMFPostDataBody body = new AMFPostDataBody(DataType.Array, 1);
            //参数 key
            body.AddData(DataType.String, key);
            data.AddBody(body);
            //发送
            byte[] requestData = data.Message.ToArray();
            AMFMessage message = RequestHelper.PostRequestEx(User.UserDomain + "/pvz/amf/", User.Cookies, requestData);
            List<PropsInfo> props = new List<PropsInfo>();
            if (message != null)
            {
                //返回对象
                FluorineFx.ASObject content = message.Bodies[0].Content as FluorineFx.ASObject;
                if (content.ContainsKey("tools"))
                {
                    //获取背包中的物品
                    object[] tools = content["tools"] as object[];
                    PropsInfo item;
                    foreach (FluorineFx.ASObject prop in tools)
                    {
                        item = new PropsInfo();
                        if (prop.ContainsKey("amount"))
                        {
                            item.Number = Convert.ToInt32(prop["amount"]);
                        }
                        if (prop.ContainsKey("id"))
                        {
                            item.ID = Convert.ToInt32(prop["id"]);
                        }
                        // Entries with no "id", or with an id of 0 or below, are dropped even if
                        // they carry an amount.
                        if (item.ID > 0)
                        {
                            props.Add(item);
                        }
                    }
                }
            }
            return props;
        }

        //使用挑战书
        public bool UseChallengebooks(int propsID)
        {
            // Asks to use one unit of propsID; the second argument is the fixed quantity 1.
            AMFPostData data = new AMFPostData(AMFType.AMF3, 0, 1);
            data.AddTargetAndResponse("api.tool.useOf", "/1");
            AMFPostDataBody body = new AMFPostDataBody(DataType.Array, 2);
            body.AddData(DataType.Number, propsID.ToString());
            body.AddData(DataType.Number, "1");
            data.AddBody(body);
            //发送
            byte[] requestData = data.Message.ToArray();
            AMFMessage message = RequestHelper.PostRequestEx(User.UserDomain + "/pvz/amf/", User.Cookies, requestData);

            if (message != null)
            {
                FluorineFx.ASObject content = message.Bodies[0].Content as FluorineFx.ASObject;
                // Success depends only on the reply having an "effect" key; its value is not read.
                if (content.ContainsKey("effect"))
                {
                    return true;
                }
            }
            return false;
        }

        //检查并使用血瓶
        public string CheckUseBlood(DuplicateCaveSetting holeSetting)
        {
            // Returns an empty string without sending requests when no bottle type is enabled;
            // otherwise returns the combined messages for every bottle attempted.
            string result = "";
            if (!holeSetting.AutoUseBigBottles && !holeSetting.AutoUseMidBottles && !holeSetting.AutoUseSmallBottles)
            {
                return result;
            }
            PlantInfo plant;
            foreach (PlantInfo p in holeSetting.Plants)
            {
                // Each configured plant is replaced with the user's current data, and only plants
                // with StayAt <= 0 are considered.
                plant = p == null ? null : User.GetPlantInfo(p.PlantID);
                if (plant != null && plant.StayAt <= 0)
                {
                    // The large bottle (ID 15) is tried first. If it succeeds, continue skips the
                    // medium and small checks for that plant. If it fails, an extra 5 seconds are
                    // added to the usual wait and the smaller bottles are tried next.
                    if (holeSetting.AutoUseBigBottles && plant.GetHPPercent() < holeSetting.BigBottlesPercent)
                    {
                        //高级血瓶ID=15
                        if (UseBlood(plant, 15))
                        {
                            result += string.Format("{0}({1})使用高级血瓶成功,", plant.PlantName, plant.PlantLevel);
                            System.Threading.Thread.Sleep(User.Settings.WaitTimes);
                            continue;
                        }
                        else
                        {
                            result += string.Format("{0}({1})使用高级血瓶失败,", plant.PlantName, plant.PlantLevel);
                            System.Threading.Thread.Sleep(User.Settings.WaitTimes);
                            System.Threading.Thread.Sleep(5000);
                        }
                    }
                    // Each threshold check calls GetHPPercent again after an earlier UseBlood may
                    // have changed PlantHP. A medium bottle (ID 14) can therefore lift a plant
                    // above the small-bottle threshold, so no small bottle (ID 13) is used.
                    if (holeSetting.AutoUseMidBottles && plant.GetHPPercent() < holeSetting.MidBottlesPercent)
                    {
                        //中级血瓶ID=14
                        if (UseBlood(plant, 14))
                        {
                            result += string.Format("{0}({1})使用中级血瓶成功,", plant.PlantName, plant.PlantLevel);
                        }
                        else
                        {
                            result += string.Format("{0}({1})使用中级血瓶失败,", plant.PlantName, plant.PlantLevel);
                        }
                        System.Threading.Thread.Sleep(User.Settings.WaitTimes);
                    }
                    if (holeSetting.AutoUseSmallBottles && plant.GetHPPercent() < holeSetting.SmallBottlesPercent)
                    {
                        //低级血瓶ID=13
                        if (UseBlood(plant, 13))
                        {
                            result += string.Format("{0}({1})使用低级血瓶成功,", plant.PlantName, plant.PlantLevel);
                        }
                        else
                        {
                            result += string.Format("{0}({1})使用低级血瓶失败,", plant.PlantName, plant.PlantLevel);
                        }
                        System.Threading.Thread.Sleep(User.Settings.WaitTimes);
                    }
                }
            }
            return result;
        }

        //使用血瓶给植物充血
        public bool UseBlood(PlantInfo plant, int bottlesID)
        {
            // Sends the plant ID and bottle ID to api.apiorganism.refreshHp and then updates the
            // local PlantHP to match.
            AMFPostData data = new AMFPostData(AMFType.AMF3, 0, 1);
            data.AddTargetAndResponse("api.apiorganism.refreshHp", "/1");
            AMFPostDataBody body = new AMFPostDataBody(DataType.Array, 2);
            body.AddData(DataType.Number, plant.PlantID.ToString());
            body.AddData(DataType.Number, bottlesID.ToString());
            data.AddBody(body);
            //发送
            byte[] requestData = data.Message.ToArray();
            AMFMessage message = RequestHelper.PostRequestEx(User.UserDomain + "/pvz/amf/", User.Cookies, requestData);

            if (message != null)
            {
                //返回对象
                try
                {
                    // The reply body is read as a number. Any conversion error is caught and
                    // reported as false.
                    double reply = Convert.ToDouble(message.Bodies[0].Content);
                    // A reply below 2 counts as success, and the new HP is worked out locally.
                    // Bottle 15 restores full HP, 14 adds half of max HP and 13 adds 30%, both
                    // capped at max. For example, with max 1000 and HP 400, bottle 14 gives 900;
                    // from 800, bottle 13 gives 1100, capped at 1000.
                    if (reply < 2)
                    {
                        if (bottlesID == 15)
                        {
                            plant.PlantHP = plant.PlantMaxHP;
                        }
                        else if (bottlesID == 14)
                        {
                            plant.PlantHP += plant.PlantMaxHP * 0.5;
                            if (plant.PlantHP > plant.PlantMaxHP && plant.PlantMaxHP > 0)
                            {
                                plant.PlantHP = plant.PlantMaxHP;
                            }
                        }
                        else if (bottlesID == 13)
                        {
                            plant.PlantHP += plant.PlantMaxHP * 0.3;
                            if (plant.PlantHP > plant.PlantMaxHP && plant.PlantMaxHP > 0)
                            {
                                plant.PlantHP = plant.PlantMaxHP;
                            }
                        }
                        else
                        {
                            // With a reply below 2, a bottle ID other than 13, 14 or 15 leaves HP
                            // unchanged and returns false.
                            return false;
                        }
                        return true;
                    }
                    else
                    {
                        // A reply of 2 or more is taken as the plant's new HP and stored as is.
                        plant.PlantHP = reply;
                        return true;
                    }
                }
                catch
                {
                    return false;
                }
            }
            return false;
        }
    }
}
