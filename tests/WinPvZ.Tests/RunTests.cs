/*
 * Runs RunHelper's chores for account 10001 and checks the log along with the world's plants,
 * tools and money. The chores are garden care, planting, tasks, daily rewards, sign-in, activity,
 * buying and using props. Setup matches the fight tests: each test has its own user with WaitTimes
 * at zero, Log feeds the list and plants are loaded before any step. Plant reads the world's plant
 * record rather than the user's PlantInfo, so assertions see what the server holds after a step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Faster.Entity;
using Faster.GameBLL;
using Faster.WinPvZ.GameBLL;
using GameServer;
using Xunit;

namespace WinPvZ.Tests
{
    /// <summary>The run's chores through RunHelper, against the stand-in world, for its Tester.</summary>
    public class RunTests
    {
        private readonly List<string> log = new List<string>();
        private readonly RunHelper run;

        public RunTests()
        {
            UserInfo user = GameWorld.Load();
            user.Settings.WaitTimes = 0;
            run = new RunHelper { User = user, Log = log.Add };
            run.LoadPlants();
        }

        private static Account Tester { get { return GameWorld.World.Accounts[10001]; } }

        private static Plant Plant(int id) { return GameWorld.World.Plant(id); }

        [Fact]
        public void GardenCareWatersFertilizesAndHarvestsOwnAndFriendsGardens()
        {
            // Read before the step so the check below sees only the 50 this run adds.
            long before = FriendIncomeCounter.Instance.GetIncome(10001, 10002, IncomeType.All);
            run.GardenCare();
            Assert.Equal(0, Plant(601).State);
            Assert.Equal(0, Plant(603).State);
            Assert.Equal(0, Plant(501).Garden);
            Assert.Contains(10001, Plant(601).StolenBy);
            // Money ends 62 above 5000. The 50 from harvesting Friend's garden is also added to
            // the income counter for 10002.
            Assert.Equal(5000 + 1 + 1 + 10 + 50, Tester.Money);
            Assert.Equal(before + 50, FriendIncomeCounter.Instance.GetIncome(10001, 10002, IncomeType.All));
            Assert.Contains("Tester(35) 收获花园:Friend成功,金币+50,经验+1", log);
        }

        [Fact]
        public void PlantingPutsAPlantInTheFirstFriendsGardenWithRoom()
        {
            run.User.Settings.PlantingPlants.Add(run.User.GetPlantInfo(502));
            // With FriendID -1 listed, the plant ends up in 10002's garden at X 2.
            run.User.Settings.PlantingFriends.Add(new FriendInfo { FriendID = -1 });
            // With no hunting left, 502 goes out although a hole lists it, and the hole's main plant
            // that the account no longer has is passed over.
            run.User.LeftHuntingTimes = 0;
            run.User.Settings.AutoHunting = run.User.Settings.HuntingSeting.EnableOtherPlanting = true;
            run.User.Settings.HuntingSeting.HoleSetting.Add(new HoleSettingInfo { IsInUse = true, MainPlant = new List<PlantInfo> { run.User.GetPlantInfo(502), new PlantInfo { PlantID = 999 } } });
            run.Planting();
            Assert.Equal(10002, Plant(502).Garden);
            Assert.Equal(2, Plant(502).X);
            Assert.Contains("Tester(35) 把豌豆射手(12)种到Friend家成功", log);
            // The user's own PlantInfo is updated too, not only the world's record.
            Assert.Equal(10002, run.User.GetPlantInfo(502).StayAt);
        }

        [Fact]
        public void TasksAreDoneUntilOneIsUnfinishedAndVipRewardsTaken()
        {
            run.User.Settings.AutoTask = true;
            run.DoTask();
            // The first duty is claimed and the second is left accepted because it is unfinished,
            // so the third is never taken up.
            Assert.Equal(new[] { "claimed", "accepted", "new" }, Tester.Duties.Select(d => d.State));
            Assert.Contains("Tester(35) 完成任务,获得1个低级血瓶", log);
            Assert.Contains("Tester(35) 领取vip奖励成功,获得经验:0,20个礼券", log);
            Assert.Contains("Tester(35) 领取vip奖励成功,获得经验:50,2个低级血瓶", log);
            // Tool 13 goes from 5 to 8: 1 from the task and 2 from the second vip reward.
            Assert.Equal(5 + 1 + 2, Tester.Tool(13));
        }

        [Fact]
        public void DailyStepRunsOnceADayAndAgainTheNextDay()
        {
            run.User.Settings.AutoWateringTree = true;
            run.DailyRewards();
            // The second call on the same day adds no log line, and money stays at 5100.
            run.DailyRewards();
            Assert.Equal(1, log.Count(l => l.Contains("给大树浇水,获得低级血瓶")));
            Assert.Equal(1, log.Count(l => l.Contains("领取每日奖励")));
            Assert.Equal(5100, Tester.Money);
            // Both the setting's last watering time and the world's Day are moved back a day, so
            // both sides treat the next call as a new day.
            run.User.Settings.LastWartingTreeTime = DateTime.Today.AddDays(-1);
            Tester.Day = DateTime.Today.AddDays(-1);
            run.DailyRewards();
            Assert.Equal(2, log.Count(l => l.Contains("给大树浇水,获得低级血瓶")));
            // A second watering brings tool 13 from 5 up to 7.
            Assert.Equal(7, Tester.Tool(13));
        }

        [Fact]
        public void TodayCountersStartAgainOnANewDay()
        {
            UserSetting setting = run.User.Settings;
            setting.TodayChallengeTimes = 3;
            // A challenge time of now keeps today's count of 3, while a help time of yesterday
            // resets help to 0.
            setting.LastChallengeTime = DateTime.Now;
            setting.TerritorySetting.TodayHelpTimes = 2;
            setting.TerritorySetting.LastHelpTime = DateTime.Today.AddDays(-1);
            run.ResetDailyCounters();
            Assert.Equal(3, setting.TodayChallengeTimes);
            Assert.Equal(0, setting.TerritorySetting.TodayHelpTimes);
        }

        [Fact]
        public void SwitchesThatAreOffDoNothing()
        {
            UserSetting setting = run.User.Settings;
            // Only watering, fertilizing and harvesting are switched off here. The test relies on
            // the other chores' switches being off in the loaded settings.
            setting.AutoWatering = setting.AutoFertilize = setting.AutoGain = false;
            run.GardenCare();
            run.DoTask();
            run.Sign();
            run.Activity();
            run.AutoBuy();
            run.AutoUseProps();
            Assert.Empty(log);
            // Plant 601 keeps state 1 and money stays at 5000, so no request changed the world.
            Assert.Equal(1, Plant(601).State);
            Assert.Equal(5000, Tester.Money);
        }

        [Fact]
        public void SignInClaimsWhatIsDueAndActivityBoxesWithTheirPoints()
        {
            run.User.Settings.AutoSign = run.User.Settings.AutoActivity = true;
            // Sign is given the medal address to call.
            run.User.Settings.SignUrl = "http://medal.game.test/index.php/ksmedal";
            run.Sign();
            run.Activity();
            Assert.Contains("Tester(35) 签到成功", log);
            Assert.Contains("Tester(35) 领取3印记奖励成功,您获得了30个礼券;领取5印记奖励成功,您获得了50个礼券;", log);
            Assert.Contains("Tester(35) 游戏签到成功", log);
            Assert.Contains("Tester(35) 领取签到1天的奖励成功", log);
            Assert.Contains("Tester(35) 领取活跃度30的奖励成功", log);
            Assert.Contains("Tester(35) 领取活跃度50的奖励成功", log);
            Assert.Contains("Tester(35) 领取活跃度50的宝箱成功", log);
            Assert.Equal(new[] { 1, 1, 0 }, Tester.Boxes.Values);
        }

        [Fact]
        public void AutoBuyBuysOnceADayAndAutoUseUsesWhatIsAboveItsNumber()
        {
            UserSetting setting = run.User.Settings;
            setting.AutoBuy = setting.AutoUseProps = true;
            setting.AutoBuyProps = new List<PropsInfo> { new PropsInfo(1006, 3), new PropsInfo(2473, 1) };
            setting.AutoUsePropsList = new List<PropsInfo> { new PropsInfo(108, 5), new PropsInfo(497, 1) };
            run.AutoBuy();
            // The second AutoBuy on the same day buys nothing more; the log holds one purchase
            // line per prop.
            run.AutoBuy();
            run.AutoUseProps();
            Assert.Equal(new[] { "Tester(35) 购买3个挑战书成功", "Tester(35) 购买1个惊喜大礼包成功", "Tester(35) 使用2个高级礼券成功", "Tester(35) 打开2个vip宝箱成功" }, log);
            Assert.Equal(2 + 3, Tester.Tool(6));
            // Tool 1 ends at 90: 30 spent on purchases and 20 gained.
            Assert.Equal(100 - 30 + 20, Tester.Tool(1));
            // Use keeps the number in the PropsInfo: tool 108 had 7, so 2 were used to leave 5.
            Assert.Equal(5, Tester.Tool(108));
        }
    }
}
