/*
 * Wraps the stone-dungeon requests of the game's AMF gateway for one account. Every public call
 * goes through Post, which encodes its arguments as an AMF3 array, sends them with the account's
 * domain and cookies, and returns the reply body as an ASObject. Callers read that reply with
 * ContainsKey checks, so an absent reply yields empty lists, zero counts or a failed challenge.
 * Potion checks, plant selection and the award lottery are handed to DuplicateHelper after the
 * stone cave setting is copied into a DuplicateCaveSetting. User must be set before any call.
 */
using System;
using System.Collections.Generic;
using Faster.Entity;
using Faster.GameBLL;
using Faster.GameUtility;
using Faster.WinPvZ.Entity;
using FluorineFx;
using AMFMessage = FluorineFx.IO.AMFMessage;

namespace Faster.WinPvZ.GameBLL
{
    /// <summary>
    /// 宝石副本: 章节、洞穴、剩余次数和挑战;血瓶、出战植物和奖励与副本相同
    /// </summary>
    public class StoneHelper
    {
        /// <summary>
        /// Supplies the domain and cookies for every request, and is passed on to each
        /// DuplicateHelper this class creates.
        /// </summary>
        public UserInfo User { get; set; }

        /// <summary>
        /// Each entry in values becomes one element of the request array, in order, so a plant list
        /// counts as a single element.
        /// </summary>
        private ASObject Post(string target, params object[] values)
        {
            // Builds an AMF3 envelope with one body, addressed to target, whose reply is routed
            // back as "/1".
            AMFPostData post = new AMFPostData(AMFType.AMF3, 0, 1);
            post.AddTargetAndResponse(target, "/1");
            AMFPostDataBody body = new AMFPostDataBody(DataType.Array, values.Length);
            foreach (object value in values)
            {
                // A plant list is sent as a nested array of plant IDs; any other value is sent as
                // a number made from its ToString text.
                List<PlantInfo> plants = value as List<PlantInfo>;
                if (plants == null)
                {
                    body.AddData(DataType.Number, value.ToString());
                    continue;
                }
                body.AddArrayData(plants.Count);
                foreach (PlantInfo plant in plants)
                {
                    body.AddData(DataType.Number, plant.PlantID.ToString());
                }
            }
            post.AddBody(body);
            AMFMessage message = RequestHelper.PostRequestEx(User.UserDomain + "/pvz/amf/", User.Cookies, post.Message.ToArray());
            // A null reply becomes an empty ASObject, so callers fall through to their defaults
            // instead of failing on a missing response.
            return message == null ? new ASObject() : message.Bodies[0].Content as ASObject;
        }

        /// <summary>
        /// 章节;grid是开启的战斗格子数
        /// </summary>
        public List<StoneChapInfo> GetChapInfo(out int grid)
        {
            ASObject info = Post("api.stone.getChapInfo");
            // A missing "grid" key yields 0 open battle slots.
            grid = info.ContainsKey("grid") ? Utility.ToInt32(info["grid"].ToString(), 0) : 0;
            List<StoneChapInfo> list = new List<StoneChapInfo>();
            // A reply without "chaps" gives an empty list; each entry's "id" is parsed with 0 as
            // the fallback value.
            foreach (ASObject item in info.ContainsKey("chaps") ? (object[])info["chaps"] : new object[0])
            {
                list.Add(new StoneChapInfo { ID = Utility.ToInt32(item["id"].ToString(), 0), Name = item["name"].ToString() });
            }
            return list;
        }

        /// <summary>
        /// 章节里的洞穴
        /// </summary>
        public List<StoneCaveInfo> GetCaveInfo(int chapid)
        {
            // The chapter ID is sent as the only argument, encoded as a number.
            ASObject info = Post("api.stone.getCaveInfo", chapid);
            List<StoneCaveInfo> list = new List<StoneCaveInfo>();
            // A reply without "caves" gives an empty list; numeric fields are parsed with 0 as the
            // fallback value.
            foreach (ASObject item in info.ContainsKey("caves") ? (object[])info["caves"] : new object[0])
            {
                StoneCaveInfo cave = new StoneCaveInfo();
                cave.ID = Utility.ToInt32(item["cave_id"].ToString(), 0);
                cave.Name = item["name"].ToString();
                cave.Status = Utility.ToInt32(item["status"].ToString(), 0);
                cave.OpenCaveGrid = Utility.ToInt32(item["open_cave_grid"].ToString(), 0);
                cave.Money = Utility.ToInt32(item["money"].ToString(), 0);
                list.Add(cave);
            }
            return list;
        }

        /// <summary>
        /// 今天剩余的挑战次数,也记在User.StoneFBCount
        /// </summary>
        public int GetLeftTimes()
        {
            // Sends the same request as GetChapInfo but reads only "count", so calling both costs
            // two round trips.
            ASObject info = Post("api.stone.getChapInfo");
            User.StoneFBCount = info.ContainsKey("count") ? Utility.ToInt32(info["count"].ToString(), 0) : 0;
            return User.StoneFBCount;
        }

        /// <summary>
        /// 与副本相同的设置,交给DuplicateHelper处理血瓶和出战植物
        /// </summary>
        private static DuplicateCaveSetting ToDuplicateCave(StoneCaveSetting cave)
        {
            // The plant lists are rebuilt as new lists, so DuplicateHelper can add or remove
            // entries without changing the stone setting's own lists; the PlantInfo objects inside
            // are still shared. Star is left out because only Challenge uses it.
            return new DuplicateCaveSetting
            {
                ID = cave.ID, Name = cave.Name, OpenCaves = cave.OpenCaves, Plants = new List<PlantInfo>(cave.Plants), BackupPlants = new List<PlantInfo>(cave.BackupPlants),
                AutoUseBigBottles = cave.AutoUseBigBottles, BigBottlesPercent = cave.BigBottlesPercent, AutoUseMidBottles = cave.AutoUseMidBottles,
                MidBottlesPercent = cave.MidBottlesPercent, AutoUseSmallBottles = cave.AutoUseSmallBottles, SmallBottlesPercent = cave.SmallBottlesPercent,
                EnableExitFightingBlood = cave.EnableExitFightingBlood, ExitFightingBlood = cave.ExitFightingBlood
            };
        }

        /// <summary>
        /// Returns whatever DuplicateHelper reports for the copied setting, acting for this
        /// helper's User.
        /// </summary>
        public string CheckUseBlood(StoneCaveSetting cave)
        {
            return new DuplicateHelper { User = User }.CheckUseBlood(ToDuplicateCave(cave));
        }

        /// <summary>
        /// The three out values come straight from DuplicateHelper, computed on the copied setting.
        /// </summary>
        public List<PlantInfo> GetChallengePlants(StoneCaveSetting cave, out int mainplantcount, out int backupplantcount, out int usedGrad)
        {
            return new DuplicateHelper { User = User }.GetChallengePlants(ToDuplicateCave(cave), out mainplantcount, out backupplantcount, out usedGrad);
        }

        /// <summary>
        /// 以设置的星级挑战,赢了领取奖励,记在宝石副本的物品统计里
        /// </summary>
        public bool Challenge(StoneCaveSetting cave, List<PlantInfo> plants, out string result)
        {
            // The arguments go out in the order cave ID, plant ID array, star; Post turns the
            // plant list into a nested array.
            ASObject info = Post("api.stone.challenge", cave.ID, plants, cave.Star);
            // The log text starts before the outcome is known and ends with either the failure
            // reason or the award list, e.g. "挑战宝石副本 Name(3) 2星,出战植物 [a,b] 成功,获得物品:X(5)".
            result = string.Format("挑战宝石副本 {0}({1}) {2}星,出战植物 [{3}] ", cave.Name, cave.ID, cave.Star, string.Join(",", plants.ConvertAll(p => p.ToString()).ToArray()));
            string key = info.ContainsKey("awards_key") ? info["awards_key"].ToString() : "";
            // A missing or empty awards_key means the challenge failed, and the server's
            // "description" is appended when present.
            if (key == "")
            {
                result += "失败" + (info.ContainsKey("description") ? "," + info["description"] : "");
                return false;
            }
            List<string> names = new List<string>();
            // The key from the win is exchanged for the award items; each item is counted under
            // the stone source for this account and named with its quantity.
            foreach (PropsInfo prop in new DuplicateHelper { User = User }.GetChallengeLotteryEx(key))
            {
                GoodsCounter.Instance.AddGoods(GoodsFromType.Stone, prop, User);
                names.Add(PropsBaike.Instance.GetPropName(prop.ID) + "(" + prop.Number + ")");
            }
            result += "成功,获得物品:" + string.Join(",", names.ToArray());
            return true;
        }
    }
}
