/*
 * Runs one automation round for a single account, in the fixed order set by RunCycle.
 * UpdateProfile gates the round, and LoadPlants fills the plants, props, prop names and VIP flag
 * that later steps read. Each step checks its own setting switch and delegates the game requests
 * to a helper that shares the same User. Results go to Log prefixed with the user, and successful
 * gains are added to CounterHelper. Daily counters live in User.Settings: ResetDailyCounters
 * zeroes them, and the steps raise them and set their last times.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Faster.Entity;
using Faster.GameBLL;
using Faster.WinPvZ.Entity;

namespace Faster.WinPvZ.GameBLL
{
    /// <summary>
    /// 自动运行: 一个帐号一轮的各个步骤,每一步用已有的Helper完成,结果写到日志
    /// </summary>
    public class RunHelper
    {
        /// <summary>
        /// 副本挑战书
        /// </summary>
        public const int DuplicateBookID = 9;

        /// <summary>
        /// 宝石副本挑战书
        /// </summary>
        public const int StoneBookID = 10;

        /// <summary>
        /// 斗技场挑战书
        /// </summary>
        public const int ArenaBookID = 11;

        public UserInfo User { get; set; }

        /// <summary>
        /// 日志输出
        /// </summary>
        public Action<string> Log { get; set; }

        /// <summary>
        /// Every log line starts with the User's string form. Nothing is logged when Log is null.
        /// </summary>
        private void WriteLog(string text)
        {
            if (Log != null)
            {
                Log(User + " " + text);
            }
        }

        /// <summary>
        /// 两次请求之间的间隔
        /// </summary>
        private void Wait()
        {
            // Sleeps for the account's WaitTimes setting before each game request, so the pace of
            // requests depends on that setting.
            Thread.Sleep(User.Settings.WaitTimes);
        }

        private UserInfoHelper NewUserInfoHelper()
        {
            UserInfoHelper helper = new UserInfoHelper();
            helper.User = User;
            return helper;
        }

        /// <summary>
        /// Formats each tool as its number, 个 and its prop name, then joins them with commas; an
        /// empty list gives an empty string.
        /// </summary>
        private static string ToolsText(List<PropsInfo> tools)
        {
            List<string> names = new List<string>();
            foreach (PropsInfo tool in tools)
            {
                names.Add(tool.Number + "个" + PropsBaike.Instance.GetPropName(tool.ID));
            }
            return string.Join(",", names.ToArray());
        }

        /// <summary>
        /// 次数用完时: 打开了自动使用且有挑战书时用一本,成功写日志
        /// </summary>
        private bool UseChallengeBook(bool autoUseBook, int bookID)
        {
            // Short-circuit order matters: the book is only used when auto-use is on and the user
            // owns at least one. Any false result, including a failed use request, means no book
            // was used.
            if (!autoUseBook || !User.HaveProp(bookID, 1) || !new DuplicateHelper { User = User }.UseChallengebooks(bookID))
            {
                return false;
            }
            WriteLog("使用" + PropsBaike.Instance.GetPropName(bookID) + "成功");
            return true;
        }

        /// <summary>
        /// 一轮: 先读取资料,再读取植物和道具,然后做各项打开了开关的事
        /// </summary>
        public void RunCycle()
        {
            // Stops the round when the profile could not be read. Every later step depends on the
            // refreshed user data.
            if (!UpdateProfile())
            {
                return;
            }
            // LoadPlants has to run before the other steps. They read the plant list and prop
            // counts, Planting reads IsVip, and the log lines look up prop names.
            LoadPlants();
            ResetDailyCounters();
            GardenCare();
            Planting();
            DailyRewards();
            DoTask();
            Sign();
            Activity();
            AutoBuy();
            AutoUseProps();
            Arena();
            Hunting();
            Territory();
            Duplicate();
            InnerWar();
            Zombie();
            Stone();
        }

        /// <summary>
        /// 读取资料;登陆超时时重新登录一次,仍然不行就跳过本轮
        /// </summary>
        public bool UpdateProfile()
        {
            UserInfoHelper helper = NewUserInfoHelper();
            helper.GetUserInfo();
            if (User.IsLoginTimeOut)
            {
                WriteLog("登陆超时,重新登录");
                try
                {
                    // Re-login errors are logged and swallowed. The flag check below then decides
                    // whether to skip the round.
                    helper.ReLogin();
                    helper.GetUserInfo();
                }
                catch (Exception ex)
                {
                    WriteLog(ex.Message);
                }
            }
            // Any failure other than a banned account is logged with the timeout text, including a
            // failed profile read with no timeout.
            if (User.IsOffline || User.IsLoginTimeOut || !User.UpdateUserInfoSuccess)
            {
                WriteLog(User.IsOffline ? "帐号已被查封,跳过本轮" : "登陆超时,跳过本轮");
                return false;
            }
            WriteLog(string.Format("金币:{0} 经验:{1}/{2} 好友:{3}", User.Money, User.UserExperience, User.UserExperienceMax, User.Friends.Count));
            return true;
        }

        /// <summary>
        /// 保持连线
        /// </summary>
        public void KeepAlive()
        {
            // Only refreshes user info through the helper. Unlike RunCycle, it does no logging and
            // no other step.
            NewUserInfoHelper().UpdateUnserInfo();
        }

        /// <summary>
        /// 植物、道具、道具名称和VIP状态
        /// </summary>
        public void LoadPlants()
        {
            PlantHelper plantHelper = new PlantHelper();
            plantHelper.User = User;
            plantHelper.GetAllPlant();
            PropsBaike.Instance.LoadProps(User);
            TaskHelper taskHelper = new TaskHelper();
            taskHelper.User = User;
            // The VIP flag is read from the task helper's VIP info and stored on User, where
            // Planting uses it to decide on pausing auto garden.
            User.IsVip = taskHelper.GetVipInfo().IsVip;
        }

        /// <summary>
        /// 新的一天,今日计数从0开始
        /// </summary>
        public void ResetDailyCounters()
        {
            // Each counter is zeroed on its own, based only on its own last-time field. Nothing
            // here updates those last times; the steps that do the work set them.
            DateTime now = DateTime.Now;
            UserSetting setting = User.Settings;
            if (TimeHelper.IsNextDay(setting.LastChallengeTime, now))
            {
                setting.TodayChallengeTimes = 0;
            }
            if (TimeHelper.IsNextDay(setting.TerritorySetting.LastHelpTime, now))
            {
                setting.TerritorySetting.TodayHelpTimes = 0;
            }
            if (TimeHelper.IsNextDay(setting.TerritorySetting.LastZLTime, now))
            {
                setting.TerritorySetting.TodayZLTimes = 0;
            }
            if (TimeHelper.IsNextDay(setting.HuntingSeting.LastHuntingTime, now))
            {
                setting.HuntingSeting.TodayHuntingTimes = 0;
                setting.HuntingSeting.TodayUseBloodTimes = 0;
            }
            if (TimeHelper.IsNextDay(setting.HuntingSeting.LastUseTimesandsTime, now))
            {
                setting.HuntingSeting.TodayTimesandsCount = 0;
            }
            if (TimeHelper.IsNextDay(setting.DuplicateSetting.LastChallengeTime, now))
            {
                setting.DuplicateSetting.TodayChallengeTimes = 0;
                setting.DuplicateSetting.TodayUseBookTimes = 0;
                // When a new day starts for duplicates, each cave's own count is zeroed along with
                // the totals. Otherwise Duplicate would still see yesterday's per-cave counts and
                // skip the caves.
                foreach (DuplicateCaveSetting cave in setting.DuplicateSetting.CaveSetting)
                {
                    cave.TodayChallengeTimes = 0;
                }
            }
            if (TimeHelper.IsNextDay(setting.StoneSetting.LastChallengeTime, now))
            {
                setting.StoneSetting.TodayChallengeTimes = 0;
                foreach (StoneCaveSetting cave in setting.StoneSetting.CaveSetting)
                {
                    cave.TodayChallengeTimes = 0;
                }
            }
        }

        private void Report(string action, string name, ExecuteResult result)
        {
            // The log line always shows the money and experience values. The counters only receive
            // them when the request succeeded.
            WriteLog(string.Format("{0}{1}{2},金币+{3},经验+{4}", action, name, result.IsSuccess ? "成功" : "失败", result.Money, result.Experience));
            if (result.IsSuccess)
            {
                CounterData data = new CounterData();
                data.Money = result.Money;
                data.Experience = result.Experience;
                CounterHelper.Instance.AddData(User, data);
            }
        }

        /// <summary>
        /// 自己和好友的花园: 浇水、施肥、收获
        /// </summary>
        public void GardenCare()
        {
            UserSetting setting = User.Settings;
            if (!setting.AutoWatering && !setting.AutoFertilize && !setting.AutoGain)
            {
                return;
            }
            UserInfoHelper helper = NewUserInfoHelper();
            List<FriendInfo> owners = new List<FriendInfo>();
            // FriendsAndMe[0] is taken as the user's own entry and visited first. The friends from
            // GetActionFriends follow.
            owners.Add(User.FriendsAndMe[0]);
            owners.AddRange(User.GetActionFriends());
            foreach (FriendInfo owner in owners)
            {
                // Entries with non-positive IDs are skipped, such as the -1 placeholder used for
                // "all friends".
                if (owner.FriendID <= 0)
                {
                    continue;
                }
                GardenInfo garden = helper.GetGardenInfo(owner.FriendID);
                if (garden == null)
                {
                    continue;
                }
                string name = owner.FriendID == User.UserID ? "自己" : owner.FriendName;
                if (setting.AutoWatering && garden.CanWarting)
                {
                    Wait();
                    Report("给花园浇水:", name, helper.Watering(owner.FriendID));
                }
                if (setting.AutoFertilize && garden.CanFertilize)
                {
                    Wait();
                    Report("给花园施肥:", name, helper.Fertilize(owner.FriendID));
                }
                if (setting.AutoGain && garden.CanGain)
                {
                    Wait();
                    ExecuteResult result = helper.Gain(owner.FriendID);
                    if (result.IsSuccess)
                    {
                        // Garden income is credited per friend only on success, and this is done
                        // before Report adds the same money to the general counters.
                        FriendIncomeCounter.Instance.AddIncome(User.UserID, owner.FriendID, IncomeType.Garden, result.Money);
                    }
                    Report("收获花园:", name, result);
                }
            }
        }

        /// <summary>
        /// 把需要种植的植物种到种植好友的花园里(只有一项FriendID为-1时是所有好友)
        /// </summary>
        public void Planting()
        {
            List<PlantInfo> plants = User.GetNeedPlantingPlant();
            if (plants.Count == 0)
            {
                return;
            }
            UserInfoHelper helper = NewUserInfoHelper();
            List<FriendInfo> planting = User.Settings.PlantingFriends;
            // Exactly one planting entry with ID -1 means every friend. Any other list is used as
            // a whitelist checked with Contains.
            bool allFriends = planting.Count == 1 && planting[0].FriendID == -1L;
            // VIP auto garden is stopped before planting and started again after the loop, and
            // only when it is both enabled and the user is VIP.
            bool auto = User.Settings.AutoGardenAuto && User.IsVip;
            if (auto)
            {
                helper.StopAuto();
            }
            foreach (FriendInfo friend in User.Friends)
            {
                // The loop ends early once all pending plants are placed, so no further gardens
                // are fetched.
                if (plants.Count == 0)
                {
                    break;
                }
                if (!allFriends && !planting.Contains(friend))
                {
                    continue;
                }
                GardenInfo garden = helper.GetGardenInfo(friend.FriendID);
                if (garden == null)
                {
                    continue;
                }
                while (plants.Count > 0 && garden.CanPlanting(User.UserID))
                {
                    PlantInfo plant = plants[0];
                    // GetLand looks for room of the plant's width. A value of -1 in either
                    // coordinate means no room, and the loop moves on to the next friend.
                    int[] land = garden.GetLand(User.UserID, plant.PlantWidth);
                    if (land[0] <= -1 || land[1] <= -1)
                    {
                        break;
                    }
                    Wait();
                    ExecuteResult result = helper.Planting(friend.FriendID, plant.PlantID, land[0], land[1]);
                    // The land is marked taken locally, so the next GetLand call in this garden
                    // picks other land without fetching it again. The plant is removed from the
                    // list whether or not the request succeeded, so it is not tried again this
                    // round.
                    garden.SetLandStatus(land[0], land[1], plant.PlantWidth);
                    plants.RemoveAt(0);
                    WriteLog(string.Format("把{0}种到{1}家{2}", plant, friend.FriendName, result.IsSuccess ? "成功" : "失败"));
                    if (result.IsSuccess)
                    {
                        // StayAt records which friend's garden now holds the plant.
                        plant.StayAt = friend.FriendID;
                        CounterData data = new CounterData();
                        data.Planting = 1;
                        data.Experience = result.Experience;
                        CounterHelper.Instance.AddData(User, data);
                    }
                }
            }
            if (auto)
            {
                helper.StartAuto();
            }
        }

        /// <summary>
        /// 浇大树(每天一次)、每日奖励、兑换钱袋
        /// </summary>
        public void DailyRewards()
        {
            UserInfoHelper helper = NewUserInfoHelper();
            if (User.Settings.AutoWateringTree && TimeHelper.IsNextDay(User.Settings.LastWartingTreeTime, DateTime.Now))
            {
                string tool = helper.WartingTree();
                // The "#$#" answer from WartingTree is logged as the daily height cap. Any other
                // answer is logged as the item received. LastWartingTreeTime is not changed here.
                WriteLog(tool == "#$#" ? "今日大树高度提升已达上限" : "给大树浇水,获得" + tool);
            }
            ExecuteResult reward = helper.GetDailyReward();
            if (reward.IsSuccess)
            {
                Report("领取每日奖励", "", reward);
            }
            // The purse is exchanged only when the garden has been loaded and holds a positive
            // amount.
            if (User.Garden != null && User.Garden.Purse > 0)
            {
                Report("兑换钱袋", "", helper.ExchangePurse());
            }
        }

        /// <summary>
        /// 任务和VIP奖励
        /// </summary>
        public void DoTask()
        {
            if (!User.Settings.AutoTask)
            {
                return;
            }
            TaskHelper helper = new TaskHelper();
            helper.User = User;
            List<PropsInfo> tools = helper.DoTask();
            if (tools.Count > 0)
            {
                WriteLog("完成任务,获得" + ToolsText(tools));
            }
            // Both VIP calls always run. An empty answer means there is nothing to log.
            foreach (string text in new string[] { helper.GetVipAward(), helper.GetVipRewards() })
            {
                if (text != "")
                {
                    WriteLog(text);
                }
            }
        }

        /// <summary>
        /// 签到页面签到和印记奖励,游戏里的签到和签到奖励,每天一次
        /// </summary>
        public void Sign()
        {
            if (!User.Settings.AutoSign)
            {
                return;
            }
            ActivityHelper helper = new ActivityHelper();
            helper.User = User;
            DateTime now = DateTime.Now;
            // Page sign-in runs only when SignUrl contains "http" and the last sign time is before
            // a new day. LastSignTime is not updated here.
            if (!string.IsNullOrEmpty(User.Settings.SignUrl) && User.Settings.SignUrl.IndexOf("http") > -1 && TimeHelper.IsNextDay(User.Settings.LastSignTime, now))
            {
                WriteLog(helper.Sign() ? "签到成功" : "签到失败或今天已经签到");
                string gift = helper.GetGift();
                if (gift != "")
                {
                    WriteLog(gift);
                }
            }
            if (TimeHelper.IsNextDay(User.Settings.LastNewSignTime, now))
            {
                WriteLog(helper.NewSign() ? "游戏签到成功" : "游戏签到失败或今天已经签到");
                // LastNewSignTime is set even when the sign-in failed, so the game sign-in is
                // tried at most once per day.
                User.Settings.LastNewSignTime = now;
            }
            SignInfo info = helper.GetSignInfo();
            // Status 1 marks a reward that can be claimed. A null list is treated as empty.
            foreach (AtoolInfo tool in info.Tools ?? new List<AtoolInfo>())
            {
                if (tool.Status == 1)
                {
                    WriteLog(string.Format("领取活跃度{0}的奖励{1}", tool.Count, helper.GetNewSignGift(tool.ID) ? "成功" : "失败"));
                }
            }
            foreach (AtoolInfo tool in info.DayTools ?? new List<AtoolInfo>())
            {
                if (tool.Status == 1)
                {
                    WriteLog(string.Format("领取签到{0}天的奖励{1}", tool.Count, helper.GetDaySignGift(tool.ID) ? "成功" : "失败"));
                }
            }
        }

        /// <summary>
        /// 活跃度到了的宝箱
        /// </summary>
        public void Activity()
        {
            if (!User.Settings.AutoActivity)
            {
                return;
            }
            ActivityHelper helper = new ActivityHelper();
            helper.User = User;
            ActivityInfo info = helper.GetActivityInfo();
            foreach (AtoolInfo tool in info.Tools ?? new List<AtoolInfo>())
            {
                // A chest is claimed when its status is 0 and the current points reach its Type
                // threshold. For example, 60 points opens chests with Type 30 and 60 but not 90.
                if (tool.Status == 0 && info.Point >= tool.Type)
                {
                    WriteLog(string.Format("领取活跃度{0}的宝箱{1}", tool.Type, helper.GetActTool(tool.ID) ? "成功" : "失败"));
                }
            }
        }

        /// <summary>
        /// 每天一次购买设置的道具: 惊喜大礼包在金券商店,其他在礼券商店
        /// </summary>
        public void AutoBuy()
        {
            if (!User.Settings.AutoBuy || User.Settings.AutoBuyProps == null || !TimeHelper.IsNextDay(User.Settings.LastAutoBuyTime, DateTime.Now))
            {
                return;
            }
            PropsHelper helper = new PropsHelper();
            helper.User = User;
            foreach (PropsInfo prop in User.Settings.AutoBuyProps)
            {
                // Prop 2473 is priced against the Coupon balance and shop list 3. Every other prop
                // uses gift certificates and shop list 2.
                bool gold = prop.ID == 2473;
                int price = helper.GetPropsPrice(prop.ID);
                int money = gold ? User.Coupon : User.GetGiftCertificatesNumber();
                // The amount is the smallest of the wanted number, the shop's allowed number and,
                // when the price is positive, what the balance covers. For example, wanting 5 with
                // a limit of 3, a balance of 100 and a price of 40 gives min(5, 3, 2) = 2.
                int number = Math.Min(prop.Number, helper.GetCanBuyNum(helper.GetCanBuyProps(gold ? 3 : 2), prop.ID));
                if (price > 0)
                {
                    number = Math.Min(number, money / price);
                }
                if (number < 1)
                {
                    WriteLog("不能购买" + helper.GetPropsName(prop.ID));
                    continue;
                }
                Wait();
                WriteLog(string.Format("购买{0}个{1}{2}", number, helper.GetPropsName(prop.ID), helper.BuyProps(prop.ID, number) ? "成功" : "失败"));
            }
            // Set after the whole list, even if some purchases failed, so the buying runs once per
            // day.
            User.Settings.LastAutoBuyTime = DateTime.Now;
        }

        /// <summary>
        /// 使用超过设置数量的道具;vip宝箱全部打开
        /// </summary>
        public void AutoUseProps()
        {
            if (!User.Settings.AutoUseProps || User.Settings.AutoUsePropsList == null)
            {
                return;
            }
            UserInfoHelper helper = NewUserInfoHelper();
            foreach (PropsInfo prop in User.Settings.AutoUsePropsList)
            {
                int number = User.GetPropsNumber(prop.ID);
                // Prop 497 is always opened in full, whatever number is set, and without the usual
                // wait.
                if (prop.ID == 497)
                {
                    if (number > 0)
                    {
                        WriteLog(string.Format("打开{0}个vip宝箱{1}", number, helper.OpenBox(prop.ID, number) ? "成功" : "失败"));
                    }
                }
                else if (number > prop.Number)
                {
                    Wait();
                    WriteLog(string.Format("使用{0}个{1}{2}", number - prop.Number, PropsBaike.Instance.GetPropName(prop.ID), helper.UseProps(prop.ID, number - prop.Number) ? "成功" : "失败"));
                }
            }
        }

        /// <summary>
        /// 斗技场: 挑战次数内按挑战范围选对手,次数用完时可用斗技场挑战书,每天不超过设置的场数,设置了时间则到时间后才打;领取周奖励
        /// </summary>
        public void Arena()
        {
            UserSetting setting = User.Settings;
            // With a challenge time enabled, nothing runs, including the weekly reward, until
            // TimeHelper.IsTimeAfter allows it.
            if (!setting.AutoChallenge || (setting.EnableChallengeTime && !TimeHelper.IsTimeAfter(DateTime.Now, setting.ChallengeTime)))
            {
                return;
            }
            ChallengeHelper helper = new ChallengeHelper();
            helper.User = User;
            List<UserInfo> list = helper.GetArenaListEx();
            // The loop continues while there are opponents and, if a daily limit is enabled, the
            // day's count is below it.
            while (list.Count > 0 && (!setting.EnableChallengeTotalNumber || setting.TodayChallengeTimes < setting.ChallengeTotalNumber))
            {
                if (User.MaxChallengeTimes < 1)
                {
                    if (!UseChallengeBook(setting.AutoChallengeBook, ArenaBookID))
                    {
                        break;
                    }
                    // After a book is used, the list is fetched again and the loop retries without
                    // fighting in this pass.
                    list = helper.GetArenaListEx();
                    continue;
                }
                int before = setting.TodayChallengeTimes;
                Wait();
                // Fights the first opponent chosen by GetChallengePeople from the current list.
                WriteLog(helper.ChallengeEx(helper.GetChallengePeople(list, 1)[0]));
                // The loop ends when the fight did not raise TodayChallengeTimes. Without this
                // check, a fight that never counts would repeat forever.
                if (setting.TodayChallengeTimes == before)
                {
                    break;
                }
                list = helper.GetArenaListEx();
            }
            if (helper.CanGetGift())
            {
                WriteLog("领取斗技场周奖励" + (helper.GetGift() ? "成功" : "失败"));
            }
        }

        /// <summary>
        /// 狩猎: 每个启用的洞口打一次,次数用完时可用挑战书,每天不超过设置的场数
        /// </summary>
        public void Hunting()
        {
            HuntingSetting hunting = User.Settings.HuntingSeting;
            if (!User.Settings.AutoHunting)
            {
                return;
            }
            HoleHelper helper = new HoleHelper();
            helper.User = User;
            foreach (HoleSettingInfo info in hunting.HoleSetting)
            {
                // The daily limit is checked before each hole, and reaching it ends hunting for
                // the whole round, not just this hole.
                if (hunting.EnableFightingTotalNumber && hunting.TodayHuntingTimes >= hunting.FightingTotalNumber)
                {
                    return;
                }
                if (!info.IsInUse || info.HoleInfo == null)
                {
                    continue;
                }
                HuntingInfo holes = helper.GetHuntingInfo(User.UserID, info.HoleInfo.Type);
                // A missing hole or a positive LeftSeconds means the hole is still cooling down,
                // so it is skipped.
                HoleInfo hole = holes == null ? null : holes.GetHoleInfo(info.HoleInfo.HoleNumber);
                if (hole == null || hole.LeftSeconds > 0)
                {
                    WriteLog(info + "现在不能挑战");
                    continue;
                }
                if (User.LeftHuntingTimes < 1)
                {
                    // Prop 7 is preferred when owned, otherwise prop 6. If no book can be used,
                    // hunting stops for every remaining hole.
                    int book = User.HaveProp(7, 1) ? 7 : 6;
                    if (!info.AutoUseChallengeBook || !User.HaveProp(book, 1) || !helper.UseChallengebooks(book))
                    {
                        WriteLog("狩猎次数已经用完");
                        return;
                    }
                    WriteLog("使用" + PropsBaike.Instance.GetPropName(book) + "成功");
                }
                string blood = helper.CheckUseBlood(info);
                if (blood != "")
                {
                    WriteLog(blood);
                }
                int main, backup, grid;
                List<PlantInfo> plants = helper.GetHuntingPlant(info, out main, out backup, out grid);
                // The hole is skipped when no plants are available, or when fewer main plants than
                // FightingLeastCount are available if that minimum is enabled.
                if (plants.Count == 0 || (info.EnableFightingLeastCount && main < info.FightingLeastCount))
                {
                    WriteLog(info + "出战植物不足");
                    continue;
                }
                Wait();
                string result;
                // FriendsAndMe[0] is passed as the user's own entry. The result text and the
                // ExecuteResult log are joined into one line.
                ExecuteResult executeResult = helper.Challenge(hole, plants, info.Difficulty, out result, User.FriendsAndMe[0]);
                WriteLog(result + executeResult.Log);
                hunting.LastHuntingTime = DateTime.Now;
                CounterData data = new CounterData();
                data.HuntingSuccess = executeResult.IsSuccess ? 1 : 0;
                data.HuntingFaild = executeResult.IsSuccess ? 0 : 1;
                CounterHelper.Instance.AddData(User, data);
                // The plant list is reloaded after each fight, because the fight changes plant
                // states that the next hole's plant choice reads.
                new PlantHelper { User = User }.GetAllPlant();
            }
        }

        /// <summary>
        /// 领地: 自己和好友的领地,到时间领取收入,能帮忙的帮忙,打得过的占领
        /// </summary>
        public void Territory()
        {
            if (!User.Settings.AutoTerritory)
            {
                return;
            }
            TerritoryHelper helper = new TerritoryHelper();
            helper.User = User;
            List<TerritoryInfo> territories = new List<TerritoryInfo>();
            // GetTerritory can return several territories for each entry. The list keeps only the
            // first one seen per OwnerID, so a territory reached through more than one friend is
            // handled once.
            foreach (FriendInfo owner in User.FriendsAndMe)
            {
                foreach (TerritoryInfo territory in helper.GetTerritory(owner.FriendID))
                {
                    if (!territories.Exists(t => t.OwnerID == territory.OwnerID))
                    {
                        territories.Add(territory);
                    }
                }
            }
            foreach (TerritoryInfo territory in territories)
            {
                // Territories the user occupies are only checked for income. The user never helps
                // at or attacks their own occupation.
                if (territory.OccupiedUserID == User.UserID)
                {
                    if (territory.AwardTime <= DateTime.Now)
                    {
                        ExecuteResult award = helper.GetAward(territory.OwnerID);
                        if (award.IsSuccess)
                        {
                            FriendIncomeCounter.Instance.AddIncome(User.UserID, territory.OwnerID, IncomeType.Territory, award.Money);
                            CounterData data = new CounterData();
                            data.Money = award.Money;
                            data.Honor = award.Honor;
                            CounterHelper.Instance.AddData(User, data);
                            // Honor is also added to User, so later steps this round see the new
                            // total without reloading.
                            User.Honor += award.Honor;
                        }
                        WriteLog(string.Format("领取{0}家领地的收入{1},金币+{2},荣誉+{3}", territory.OwnerName, award.IsSuccess ? "成功" : "失败", award.Money, award.Honor));
                    }
                    continue;
                }
                // Helping and occupying both need remaining territory times. The count is checked
                // again before occupying because the help step runs in between.
                if (User.LeftTerritoryTimes < 1)
                {
                    continue;
                }
                List<PlantInfo> plants = helper.GetHelpingPlant();
                if (territory.CanHelp && plants.Count > 0)
                {
                    Wait();
                    WriteLog(helper.DoHelp(plants, territory).Log);
                }
                plants = helper.GetZLPlant();
                // Attacks only when the user's plants have strictly more total fighting than the
                // territory's defenders. Equal strength is skipped.
                if (User.LeftTerritoryTimes > 0 && plants.Count > 0 && helper.GetPlantsFighting(plants) > helper.GetPlantsFighting(territory.Plants))
                {
                    Wait();
                    WriteLog(helper.DoZL(plants, territory).Log);
                    // Plant states are refreshed after each occupation, so the next territory
                    // picks from plants that are still free, and once more at the end.
                    helper.UpdatePlantsStatus();
                }
            }
            helper.UpdatePlantsStatus();
        }

        /// <summary>
        /// 副本: 按设置的顺序,每个副本打设置的次数,每天不超过设置的总次数,次数用完时可用副本挑战书
        /// </summary>
        public void Duplicate()
        {
            DuplicateSetting setting = User.Settings.DuplicateSetting;
            if (!User.Settings.AutoFB)
            {
                return;
            }
            DuplicateHelper helper = new DuplicateHelper();
            helper.User = User;
            foreach (DuplicateCaveSetting cave in setting.CaveSetting)
            {
                // Each cave is fought until its own daily count reaches its set number. The caves
                // are taken in the configured order.
                while (cave.TodayChallengeTimes < cave.ChallengeTimes)
                {
                    if (setting.EnableTotalTimes && setting.TodayChallengeTimes >= setting.TotalTimes)
                    {
                        return;
                    }
                    // Left times are read per cave. When they run out and no book can be used, the
                    // whole duplicate step ends; a book use is counted in TodayUseBookTimes.
                    if (helper.GetLeftTimes(cave.ID) < 1)
                    {
                        if (!UseChallengeBook(setting.AutoUseBook, DuplicateBookID))
                        {
                            WriteLog("副本挑战次数已经用完");
                            return;
                        }
                        setting.TodayUseBookTimes++;
                    }
                    string blood = helper.CheckUseBlood(cave);
                    if (blood != "")
                    {
                        WriteLog(blood);
                    }
                    int main, backup, grid;
                    List<PlantInfo> plants = helper.GetChallengePlants(cave, out main, out backup, out grid);
                    // Too few plants moves on to the next cave instead of ending the step.
                    if (plants.Count == 0 || (cave.EnableFightingLeastCount && main < cave.FightingLeastCount))
                    {
                        WriteLog(cave + "出战植物不足");
                        break;
                    }
                    Wait();
                    string result;
                    helper.Challenge(cave, plants, out result);
                    WriteLog(result);
                    // The counts go up after every attempt, whatever the result, so a lost fight
                    // still uses up one of the cave's set times.
                    cave.TodayChallengeTimes++;
                    setting.TodayChallengeTimes++;
                    setting.LastChallengeTime = DateTime.Now;
                    new PlantHelper { User = User }.GetAllPlant();
                }
            }
        }

        /// <summary>
        /// 跨服战: 等级够时报名,设置了时间则到时间后才挑战,挑战次数用完为止
        /// </summary>
        public void InnerWar()
        {
            InnerWarSetting setting = User.Settings.InnerWarSetting;
            if (!User.Settings.AutoInterWar)
            {
                return;
            }
            InnerWarHelper helper = new InnerWarHelper();
            helper.User = User;
            InnerWarSignInfo sign = helper.GetWarSignUpStatus();
            if (setting.AutoSignUp && sign.IsGetSuccess && !sign.IsSignUp && User.UserLevel >= sign.LowestLevel && setting.Plants != null && setting.Plants.Count > 0)
            {
                WriteLog("跨服战报名" + (helper.SignUp(setting.Plants) ? "成功" : "失败"));
            }
            // Sign-up above is not affected by the challenge time. Only the fights wait for it.
            if (!setting.AutoWar || (setting.EnableChallengeTime && !TimeHelper.IsTimeAfter(DateTime.Now, setting.ChallengeTime)))
            {
                return;
            }
            InnerWarInfo war = helper.GetWarStatus();
            // Fights at most LeftTimes times, which is read once before the loop, and stops as
            // soon as GetOpponent returns false.
            for (int i = 0; i < war.LeftTimes && helper.GetOpponent(); i++)
            {
                Wait();
                WriteLog(helper.Challenge());
            }
        }

        /// <summary>
        /// 僵尸矿洞: 次数用完为止
        /// </summary>
        public void Zombie()
        {
            if (!User.Settings.AutoZombie)
            {
                return;
            }
            AutoZombieHelper helper = new AutoZombieHelper();
            helper.User = User;
            // The count of left times is read once and counted down locally. Each pass fetches the
            // zombie list again and fights its first entry, and the step ends when the list is
            // empty.
            for (int times = helper.GetLeftTimes(); times > 0; times--)
            {
                List<ZombieInfo> zombies = helper.GetZombies();
                if (zombies.Count == 0)
                {
                    return;
                }
                Wait();
                string result;
                helper.Challenge(zombies[0], out result);
                WriteLog(result);
            }
        }

        /// <summary>
        /// 宝石副本: 按设置的顺序,每个洞穴以设置的星级打设置的次数,每天不超过设置的总次数,次数用完时可用宝石副本挑战书
        /// </summary>
        public void Stone()
        {
            StoneSetting setting = User.Settings.StoneSetting;
            if (!User.Settings.AutoStoneFB)
            {
                return;
            }
            StoneHelper helper = new StoneHelper();
            helper.User = User;
            foreach (StoneCaveSetting cave in setting.CaveSetting)
            {
                while (cave.TodayChallengeTimes < cave.ChallengeTimes)
                {
                    if (setting.EnableTotalTimes && setting.TodayChallengeTimes >= setting.TotalTimes)
                    {
                        return;
                    }
                    // Unlike Duplicate, left times are not read per cave, and a book use is not
                    // counted in any setting.
                    if (helper.GetLeftTimes() < 1)
                    {
                        if (!UseChallengeBook(setting.AutoUseBook, StoneBookID))
                        {
                            WriteLog("宝石副本挑战次数已经用完");
                            return;
                        }
                    }
                    string blood = helper.CheckUseBlood(cave);
                    if (blood != "")
                    {
                        WriteLog(blood);
                    }
                    int main, backup, grid;
                    List<PlantInfo> plants = helper.GetChallengePlants(cave, out main, out backup, out grid);
                    // Too few plants moves on to the next cave. Reaching the total limit or
                    // running out of times ends the step.
                    if (plants.Count == 0 || (cave.EnableFightingLeastCount && main < cave.FightingLeastCount))
                    {
                        WriteLog(cave + "出战植物不足");
                        break;
                    }
                    Wait();
                    string result;
                    helper.Challenge(cave, plants, out result);
                    WriteLog(result);
                    // The counts go up and the plants are reloaded after every attempt, whatever
                    // its result, the same as in Duplicate.
                    cave.TodayChallengeTimes++;
                    setting.TodayChallengeTimes++;
                    setting.LastChallengeTime = DateTime.Now;
                    new PlantHelper { User = User }.GetAllPlant();
                }
            }
        }
    }
}
