/*
 * Checks gem duplicates two ways, first through frmStoneFB opened from the main menu. There,
 * choosing a chapter and cave and adding it stores a StoneCaveSetting, with its plants picked in
 * frmSelectPlant. Second, RunHelper.Stone fights that cave at its star, counts the fights in the
 * setting and records the loot in GoodsCounter.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Faster.Entity;
using Faster.GameBLL;
using Faster.WinPvZ;
using Faster.WinPvZ.Entity;
using Faster.WinPvZ.GameBLL;
using Xunit;

namespace WinPvZ.Tests
{
    /// <summary>Gem duplicates: frmStoneFB's chapters and caves, and the run's stone step.</summary>
    public class StoneTests
    {
        [Fact]
        public void StoneDialogListsChaptersAndCavesAndKeepsACaveWithPlants()
        {
            List<string> chapters = null, caves = null;
            UserInfo user;
            using (frmMain main = MainWindowTests.OpenWithTester())
            {
                user = MainWindowTests.Selected(main);
                new Dialogs().On<frmStoneFB>(form =>
                {
                    ComboBox chapterList = Dialogs.Find<ComboBox>(form, "comType");
                    chapters = chapterList.Items.Cast<object>().Select(c => c.ToString()).ToList();
                    // The chapter is chosen before listCave is read and the cave is picked.
                    chapterList.SelectedIndex = 0;
                    ComboBox caveList = Dialogs.Find<ComboBox>(form, "listCave");
                    caves = caveList.Items.Cast<object>().Select(c => c.ToString()).ToList();
                    caveList.SelectedIndex = 0;
                    Dialogs.Click(form, "btnAdd");
                    // The added cave is selected before choosing plants, so the picked plant 504
                    // is stored on that cave.
                    Dialogs.Find<ListBox>(form, "listDuplicate").SelectedIndex = 0;
                    Dialogs.Click(form, "btnSelectPlant");
                    form.Close();
                }).On<frmSelectPlant>(form => Dialogs.Pick(form, 504)).Run(() => MainWindowTests.Menu(main, "mnuStoneFB"));
            }
            Assert.Equal(new[] { "翡翠之章(1)", "红宝石之章(2)" }, chapters);
            Assert.Equal(new[] { "宝石洞1(11)", "宝石洞2(12)" }, caves);
            StoneCaveSetting cave = user.Settings.StoneSetting.CaveSetting.Single();
            Assert.Equal(11, cave.ID);
            Assert.Equal(new[] { 504 }, cave.Plants.Select(p => p.PlantID));
        }

        [Fact]
        public void RunFightsGemDuplicatesAtTheirStarAndCountsTheLoot()
        {
            List<string> log = new List<string>();
            UserInfo user = GameWorld.Load();
            user.Settings.WaitTimes = 0;
            user.Settings.AutoStoneFB = true;
            RunHelper run = new RunHelper { User = user, Log = log.Add };
            run.LoadPlants();
            user.Settings.StoneSetting.CaveSetting.Add(new StoneCaveSetting
            {
                ID = 11, Name = "宝石洞1", OpenCaves = 4, Star = 3, ChallengeTimes = 2, FightingLeastCount = 2,
                Plants = new List<PlantInfo> { user.GetPlantInfo(503), user.GetPlantInfo(504) }
            });
            // Clearing the counter first makes the loot check count only this run.
            GoodsCounter.Instance.Clear(user);
            run.Stone();
            Assert.Equal(2, log.Count(l => l == "Tester(35) 挑战宝石副本 宝石洞1(11) 3星,出战植物 [寒冰射手(30),双发射手(20)] 成功,获得物品:品质刷新书(1)"));
            Assert.Equal(2, user.Settings.StoneSetting.TodayChallengeTimes);
            // After two fights the world shows one stone time left.
            Assert.Equal(1, GameWorld.World.Accounts[10001].StoneTimes);
            // Goods ID 16 counts 2, one for each logged fight.
            Assert.Equal(2, GoodsCounter.Instance.GetGoods(user, GoodsFromType.Stone).Single(p => p.ID == 16).Number);
        }
    }
}
