/*
 * Drives RunHelper's fight steps for the account from GameWorld.Load and checks both the exact
 * lines written to the log and the counters left on world account 10001. The steps covered are
 * arena, hunting, territory, duplicates, inner war and the zombie mine. xUnit builds a new
 * instance for every test. The constructor therefore gives each test its own user with WaitTimes
 * at zero, routes Log into the shared list and loads plants before any step or the Plants helper
 * runs. The last test instead goes through the main window's hole manage dialog and checks the
 * setting it stores.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Faster.Entity;
using Faster.GameBLL;
using Faster.WinPvZ;
using Faster.WinPvZ.Entity;
using Faster.WinPvZ.GameBLL;
using GameServer;
using Xunit;

namespace WinPvZ.Tests
{
    /// <summary>The run's fights through RunHelper, against the stand-in world, for its Tester.</summary>
    public class FightTests
    {
        /// <summary>
        /// Every line RunHelper logs lands here, in order; tests count or match whole lines against
        /// it.
        /// </summary>
        private readonly List<string> log = new List<string>();
        private readonly RunHelper run;

        public FightTests()
        {
            UserInfo user = GameWorld.Load();
            user.Settings.WaitTimes = 0;
            run = new RunHelper { User = user, Log = log.Add };
            // Plants are loaded here so that the Plants helper and the steps can find the
            // account's PlantInfo objects.
            run.LoadPlants();
        }

        private UserSetting Settings { get { return run.User.Settings; } }

        /// <summary>
        /// The server-side record of the run's own account, read after a step to see what the step
        /// spent or earned.
        /// </summary>
        private static Account Tester { get { return GameWorld.World.Accounts[10001]; } }

        /// <summary>
        /// Returns the user's PlantInfo for each ID, in the order given, ready to put into a
        /// setting.
        /// </summary>
        private List<PlantInfo> Plants(params int[] ids)
        {
            return ids.Select(id => run.User.GetPlantInfo(id)).ToList();
        }

        [Fact]
        public void ArenaChallengesWithinTheDailyTotal()
        {
            Settings.AutoChallenge = Settings.EnableChallengeTotalNumber = true;
            // The cap of 2 ends the run, not the account's times: two fights are logged while the
            // world still shows ArenaTimes 3.
            Settings.ChallengeTotalNumber = 2;
            run.Arena();
            Assert.Equal(2, Settings.TodayChallengeTimes);
            Assert.Equal(3, Tester.ArenaTimes);
            Assert.Equal(2, log.Count(l => l == "Tester(35) 在斗技场挑战Neighbor(20),排名变为:120,获得物品:低级血瓶(1)!"));
        }

        [Fact]
        public void ArenaUsesABookWhenItsTimesAreUsedUpOnlyWithTheSwitchOn()
        {
            // The Friend account is loaded afresh on each pass with the same cap of 4. It has
            // three arena times of its own, so only the pass with the book switch on reaches a
            // fourth fight. That pass spends one of its two books; the pass with the switch off
            // keeps both.
            foreach (bool useBook in new[] { true, false })
            {
                List<string> said = new List<string>();
                RunHelper friend = new RunHelper { User = GameWorld.Load(GameWorld.Friend), Log = said.Add };
                UserSetting settings = friend.User.Settings;
                settings.WaitTimes = 0;
                settings.AutoChallenge = settings.EnableChallengeTotalNumber = true;
                settings.ChallengeTotalNumber = 4;
                settings.AutoChallengeBook = useBook;
                friend.LoadPlants();
                friend.Arena();
                // Only lines carrying a rank change count as fights.
                Assert.Equal(useBook ? 4 : 3, said.Count(l => l.StartsWith("Friend(28) 在斗技场挑战") && l.Contains(",排名变为:")));
                Assert.Equal(useBook, said.Contains("Friend(28) 使用斗技场挑战书成功"));
                Assert.Equal(useBook ? 1 : 2, GameWorld.World.Accounts[10002].Tool(RunHelper.ArenaBookID));
            }
        }

        [Fact]
        public void HuntingFightsTheHoleOfASettingAndCountsTheWin()
        {
            int wins = CounterHelper.Instance.GetData(run.User).HuntingSuccess;
            Settings.AutoHunting = true;
            // Hole 1 of 10001's public holes becomes the one setting the hunting step works
            // through.
            HuntingInfo holes = new HoleHelper { User = run.User }.GetHuntingInfo(10001, HoleType.PublicHole);
            Settings.HuntingSeting.HoleSetting.Add(new HoleSettingInfo { HoleInfo = holes.GetHoleInfo(1), MainPlant = Plants(503, 504) });
            run.Hunting();
            Assert.Contains("Tester(35) 挑战Tester(35)的公1(10),出战植物 [双发射手(20),寒冰射手(30)] 成功,获得物品:低级血瓶(1)!", log);
            Assert.Equal(4, Tester.HuntTimes);
            // The counter is read before the step, so the check sees exactly one added win.
            Assert.Equal(wins + 1, CounterHelper.Instance.GetData(run.User).HuntingSuccess);
        }

        [Fact]
        public void TerritoryTakesItsIncomeHelpsAndTakesOverAWeakerHolder()
        {
            Settings.AutoTerritory = true;
            Settings.TerritorySetting.HelpingPlant = Plants(505);
            Settings.TerritorySetting.ZLHelpingPlant = Plants(502);
            // Income from 10003 is read first, so the assertion below checks only the 200 gold
            // this run adds.
            int income = FriendIncomeCounter.Instance.GetIncome(10001, 10003, IncomeType.All);
            run.Territory();
            Assert.Contains("Tester(35) 领取Neighbor家领地的收入成功,金币+200,荣誉+5", log);
            Assert.Contains("Tester(35) 在Friend家帮忙,出战植物[坚果墙(25)],获得荣誉:2", log);
            Assert.Contains("Tester(35) 占领Friend家,出战植物[豌豆射手(12)],获得荣誉:10", log);
            // The territory owned by 10002 now has 10001 as its occupier, matching the takeover
            // line in the log.
            Assert.Equal(10001, GameWorld.World.Territories.Single(t => t.Owner == 10002).Occupier);
            Assert.Equal(117, Tester.Honor);
            Assert.Equal(income + 200, FriendIncomeCounter.Instance.GetIncome(10001, 10003, IncomeType.All));
            // Plant 502, set as the takeover plant, is now recorded on the user as being in a
            // territory.
            Assert.True(run.User.IsInTerritory(502));
        }

        [Fact]
        public void DuplicateFightsEachCaveItsTimesWithTheHighestLevelsFirst()
        {
            Settings.AutoFB = true;
            // Plant 999, which the account no longer has, is passed over, also by the bottle check.
            Settings.DuplicateSetting.CaveSetting.Add(new DuplicateCaveSetting { ID = 1, Name = "副本1", OpenCaves = 4, ChallengeTimes = 2, FightingLeastCount = 2,
                Plants = Plants(503, 504).Concat(new[] { new PlantInfo { PlantID = 999 } }).ToList(), AutoUseSmallBottles = true });
            // The log lists plant 504 at level 30 before 503 at level 20, the reverse of the
            // setting's order. ChallengeTimes 2 gives two fights, also counted in
            // TodayChallengeTimes and the world's FubenTimes.
            run.Duplicate();
            Assert.Equal(2, log.Count(l => l == "Tester(35) 挑战副本 副本1(1),出战植物 [寒冰射手(30),双发射手(20)] 成功,获得物品:中级血瓶(1)"));
            Assert.Equal(2, Settings.DuplicateSetting.TodayChallengeTimes);
            Assert.Equal(2, Tester.FubenTimes);
        }

        [Fact]
        public void InnerWarSignsUpAndFightsItsChallenges()
        {
            // One chained assignment turns on the step, sign-up and fighting together.
            Settings.AutoInterWar = Settings.InnerWarSetting.AutoSignUp = Settings.InnerWarSetting.AutoWar = true;
            Settings.InnerWarSetting.Plants = Plants(504);
            run.InnerWar();
            // The exact sequence is the sign-up first, then two fights, after which the world
            // shows no battle times left.
            Assert.Equal(new[] { "Tester(35) 跨服战报名成功", "Tester(35) 跨服战一次成功!获得物品:低级血瓶(2)", "Tester(35) 跨服战一次成功!获得物品:低级血瓶(2)" }, log);
            Assert.Equal(0, Tester.BattleTimes);
        }

        [Fact]
        public void ZombieMineIsFoughtWhileTimesAreLeft()
        {
            Settings.AutoZombie = true;
            // StoneFBCount is set to 5 and is still 5 afterwards, so the three mine fights draw
            // only on the world's ZombieTimes, which end at 0.
            run.User.StoneFBCount = 5;
            run.Zombie();
            Assert.Equal(3, log.Count(l => l.StartsWith("Tester(35) 攻击矿坑夺宝 矿坑僵尸(1),")));
            Assert.Equal(5, run.User.StoneFBCount);
            Assert.Equal(0, Tester.ZombieTimes);
        }

        [Fact]
        public void HoleManageChallengeKeepsAHoleSettingWithItsPlants()
        {
            UserInfo user = null;
            List<string> said;
            using (frmMain main = MainWindowTests.OpenWithTester())
            {
                user = MainWindowTests.Selected(main);
                // The two frmSelectPlant handlers are registered in the order those dialogs come
                // up. The assertions show that the first pick, 503 and 504, becomes the main
                // plants and the second pick, 505, becomes the backup.
                said = new Dialogs().On<frmHoleManage>(form =>
                {
                    // Index 1 of the hole type list leads to hole 101, the one stored below.
                    Dialogs.Find<ComboBox>(form, "comboBoxHoleType").SelectedIndex = 1;
                    Dialogs.Click(form, "button2");
                    form.Close();
                }).On<frmSelectPlant>(form => Dialogs.Pick(form, 503, 504)).On<frmSelectPlant>(form => Dialogs.Pick(form, 505))
                .Run(() => MainWindowTests.Menu(main, "mnuHoleManage"));
            }
            HoleSettingInfo setting = user.Settings.HuntingSeting.HoleSetting.Single();
            Assert.Equal(new[] { "已加入狩猎设置:公1 公1" }, said);
            Assert.Equal(101, setting.HoleInfo.HoleID);
            // The main plants are sorted before comparing, so the test does not depend on the
            // order the picker returns them in.
            Assert.Equal(new[] { 503, 504 }, setting.MainPlant.Select(p => p.PlantID).OrderBy(id => id));
            Assert.Equal(new[] { 505 }, setting.BackupPlant.Select(p => p.PlantID));
        }

    }
}
