/*
 * Drives the WinPvZ dialogs through the main window's menu while the game server holds the world
 * behind it. Open starts the main window for the Tester, adds the Friend, keeps the selected user
 * and runs one menu item. The Dialogs object handles each form named in On with its lambda and
 * answers confirmation boxes with Reply. It returns the message texts shown, in order. Asserts
 * then read those texts, the selected user's settings, or the server's own accounts through
 * Tester, which shows whether a request really reached the server.
 */
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Windows.Forms;
using Faster.Entity;
using Faster.GameBLL;
using Faster.WinPvZ;
using Xunit;

namespace WinPvZ.Tests
{
    /// <summary>Each dialog opened from the main window for the world's Tester, doing its own action once.</summary>
    public class DialogTests
    {
        /// <summary>
        /// Set by Open before the menu runs, so a test can still read the settings a dialog saved
        /// after the main window has been disposed.
        /// </summary>
        private UserInfo user;

        private List<string> Open(string menu, Dialogs dialogs)
        {
            // The main window is disposed as soon as the dialog work returns, so each test opens a
            // new window of its own.
            using (frmMain main = MainWindowTests.OpenWithTester())
            {
                MainWindowTests.Add(main, GameWorld.Friend);
                user = MainWindowTests.Selected(main);
                return dialogs.Run(() => MainWindowTests.Menu(main, menu));
            }
        }

        /// <summary>
        /// Reads account 10001 straight from the server's world instead of through the client. The
        /// asserts on its tools and flags therefore see what the server did with the client's
        /// requests.
        /// </summary>
        private static GameServer.Account Tester { get { return GameWorld.World.Accounts[10001]; } }

        [Fact]
        public void ShopBuysWithGiftCertificates()
        {
            List<string> said = Open("mnuShop", new Dialogs { Reply = DialogResult.Yes }.On<frmShop>(form =>
            {
                Dialogs.Find<ComboBox>(form, "comboBoxType").SelectedIndex = 1;
                form.SelectID = 1006;
                form.selectName = "挑战书";
                Dialogs.Find<TextBox>(form, "txtBuyNumber").Text = "2";
                Dialogs.Click(form, "btnBuy");
                form.Close();
            }));
            // The first text is the confirmation, which Reply answers Yes; the second is the
            // success message. The tool counts below are read on the server, so they check the
            // purchase itself and not just the form.
            Assert.Equal(new[] { "你确定要购买2个挑战书", "购买成功!" }, said);
            Assert.Equal(4, Tester.Tool(6));
            Assert.Equal(80, Tester.Tool(1));
        }

        [Fact]
        public void FriendIncomeListsTheAccountAndItsFriends()
        {
            // FriendIncomeCounter.Instance is one shared object. The expected total below is
            // therefore summed from the counter over the three ids instead of being fixed at 30,
            // so it also holds any income added earlier.
            FriendIncomeCounter.Instance.AddIncome(10001, 10002, IncomeType.Garden, 30);
            string total = null;
            int rows = 0;
            Open("mnuFriendIncome", new Dialogs().On<frmFriendIncome>(form =>
            {
                rows = Dialogs.Find<DataGridView>(form, "dataGridViewIncome").Rows.Count;
                total = Dialogs.Find<Label>(form, "labTotal").Text;
                form.Close();
            }));
            // One row each for the account and the two other ids summed below.
            Assert.Equal(3, rows);
            int sum = new long[] { 10001, 10002, 10003 }.Sum(id => FriendIncomeCounter.Instance.GetIncome(10001, id, IncomeType.All));
            Assert.Equal("总计:" + sum, total);
        }

        [Fact]
        public void ActivityKeepsTheSignAddress()
        {
            Open("mnuActivity", new Dialogs().On<frmActivity>(form =>
            {
                Dialogs.Find<TextBox>(form, "txtSignUrl").Text = "http://medal.game.test/index.php/ksmedal";
                Dialogs.Click(form, "btnOK");
            }));
            Assert.Equal("http://medal.game.test/index.php/ksmedal", user.Settings.SignUrl);
        }

        [Fact]
        public void AutoBuyKeepsItsTools()
        {
            Open("mnuAutoBuy", new Dialogs().On<frmAutoBuy>(form =>
            {
                Dialogs.Find<CheckBox>(form, "checkBoxTZS").Checked = true;
                form.Close();
            }));
            // Closing the form, with no OK button pressed, is enough to keep the choice. Comparing
            // with a one-item array also checks that no other tool was chosen.
            Assert.Equal(new[] { 1006 }, user.Settings.AutoBuyProps.Select(p => p.ID));
        }

        [Fact]
        public void AutoUseKeepsItsTools()
        {
            Open("mnuAutoUse", new Dialogs().On<frmAutoUse>(form =>
            {
                Dialogs.Find<CheckBox>(form, "checkBoxVipbox").Checked = true;
                form.Close();
            }));
            // Contains rather than Equal, since other tools may already be chosen for auto use.
            Assert.Contains(497, user.Settings.AutoUsePropsList.Select(p => p.ID));
        }

        [Fact]
        public void ChallengeIsCappedAtFourUnregistered()
        {
            bool enabled = true;
            List<string> said = Open("mnuChallenge", new Dialogs().On<frmChallenge>(form =>
            {
                // Read as the form opens, before any text is typed into it.
                enabled = Dialogs.Find<CheckBox>(form, "checkBoxChallengeNumber").Enabled;
                Dialogs.Find<TextBox>(form, "txtChallengeNumber").Text = "10";
                Dialogs.Find<TextBox>(form, "txtChallengeTime").Text = "25:00";
                form.Close();
            }));
            Assert.False(enabled);
            // Typing 10 into the count gives only this one message. The settings below show the
            // limit switched on with the count kept at 4.
            Assert.Equal(new[] { "未注册版每天最多打4场" }, said);
            Assert.True(user.Settings.EnableChallengeTotalNumber);
            Assert.Equal(4, user.Settings.ChallengeTotalNumber);
            // An hour past 23 keeps the time as it was.
            Assert.Equal(new System.DateTime(2000, 1, 1, 3, 45, 0), user.Settings.ChallengeTime);
        }

        [Fact]
        public void DuplicateKeepsACaveWithPlantsChosenInSelectPlant()
        {
            Open("mnuDuplicate", new Dialogs().On<frmDuplicate>(form =>
            {
                Dialogs.Find<ComboBox>(form, "comType").SelectedIndex = 0;
                ComboBox caves = Dialogs.Find<ComboBox>(form, "listCave");
                Assert.Equal(new[] { "副本1(1)", "副本2(2)" }, caves.Items.Cast<object>().Select(c => c.ToString()));
                caves.SelectedIndex = 0;
                // The cave is added and selected in listDuplicate before btnSelectPlant is
                // clicked. That button opens frmSelectPlant, which the second On answers by
                // picking plant 504.
                Dialogs.Click(form, "btnAdd");
                Dialogs.Find<ListBox>(form, "listDuplicate").SelectedIndex = 0;
                Dialogs.Click(form, "btnSelectPlant");
                form.Close();
            }).On<frmSelectPlant>(form => Dialogs.Pick(form, 504)));
            // Single also checks that adding the cave made exactly one cave setting.
            Faster.WinPvZ.Entity.DuplicateCaveSetting cave = user.Settings.DuplicateSetting.CaveSetting.Single();
            Assert.Equal(1, cave.ID);
            Assert.Equal(new[] { 504 }, cave.Plants.Select(p => p.PlantID));
        }

        [Fact]
        public void PlantStatusUsesABottleAndOpensEvolution()
        {
            int targets = -1;
            string original = null;
            List<string> said = Open("mnuPlantStatus", new Dialogs { Reply = DialogResult.OK }.On<frmPlantStatus>(form =>
            {
                // Index 2 of the bottle list is the bottle named in the first expected message;
                // the plant id and name are set on the form directly.
                Dialogs.Find<ComboBox>(form, "comboBoxBottles").SelectedIndex = 2;
                form.SelectPlantID = 502;
                form.SelectPlantName = "豌豆射手";
                form.StayAt = "";
                Dialogs.Click(form, "btnBottles");
                // No planting friend is set, so planting fails, and the VIP's auto mode is started again.
                form.User.Settings.AutoGardenAuto = form.User.IsVip = true;
                Dialogs.Click(form, "btnPlanting");
                Dialogs.Click(form, "btnEvolution");
                form.Close();
            }).On<frmEvolution>(form =>
            {
                original = Dialogs.Find<Label>(form, "labelOriginalName").Text;
                targets = Dialogs.Find<ComboBox>(form, "listTargetPlant").Items.Count;
                form.Close();
            }));
            // The four texts follow the clicks in order: the bottle confirmation and its success,
            // then the planting confirmation and its failure. The evolution button adds no
            // message.
            Assert.Equal(new[] { "你确定对 豌豆射手 使用 小血瓶?", "使用血瓶成功!", "你确定种植 豌豆射手?", "种植失败!" }, said);
            Assert.True(Tester.Auto);
            // Read on the server after the bottle was used.
            Assert.Equal(4, Tester.Tool(13));
            Assert.Equal("豌豆射手(12)", original);
            // The evolution form names the plant with a number in brackets and offers no target
            // plant for it.
            Assert.Equal(0, targets);
        }

        [Fact]
        public void GoodsCountShowsTheLootOfTheAccount()
        {
            List<string> rows = null;
            Open("mnuGoodsCount", new Dialogs().On<frmGoodsCount>(form =>
            {
                PropsInfo loot = new PropsInfo();
                loot.ID = 13;
                loot.Number = 2;
                // The counter is cleared for this user first, so the grid shows only the loot
                // added here.
                GoodsCounter.Instance.Clear(form.User);
                GoodsCounter.Instance.AddGoods(GoodsFromType.Tree, loot, form.User);
                Dialogs.Find<RadioButton>(form, "radioButtonTree").Checked = true;
                // Leaves out the empty new-row line that a DataGridView adds for typing, and turns
                // each row into name, "x" and number, so tool 13 appears by its name.
                rows = Dialogs.Find<DataGridView>(form, "dataGridViewList").Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                    .Select(r => r.Cells[0].Value + "x" + r.Cells[1].Value).ToList();
                form.Close();
            }));
            Assert.Equal(new[] { "低级血瓶x2" }, rows);
        }

        [Fact]
        public void HoleManageListsHolesAndLeavesTimeSandToTheRegistered()
        {
            List<string> holes = null;
            List<string> said = Open("mnuHoleManage", new Dialogs { Reply = DialogResult.Yes }.On<frmHoleManage>(form =>
            {
                Dialogs.Find<ComboBox>(form, "comboBoxHoleType").SelectedIndex = 1;
                holes = Dialogs.Find<DataGridView>(form, "dataGridViewHole").Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells[0].Value.ToString()).ToList();
                Dialogs.Find<TextBox>(form, "txtHoleID").Text = "101";
                // btnSZS asks for a user in frmSelectUser, which is answered with its first entry.
                // Reply answers the confirmation Yes, and the refusal for the unregistered version
                // follows.
                Dialogs.Click(form, "btnSZS");
                form.Close();
            }).On<frmSelectUser>(form =>
            {
                Dialogs.Find<ListBox>(form, "listUsers").SelectedIndex = 0;
                Dialogs.Click(form, "btnOK");
            }));
            Assert.Equal(2, holes.Count);
            Assert.Equal(new[] { "你确定用Friend的时之沙打开101洞口?", "未注册版不支持该功能,请注册后在使用!" }, said);
            // Checked on the server for account 10002 after the refusal, and it must be 0.
            Assert.Equal(0, GameWorld.World.Accounts[10002].Tool(18));
        }

        [Fact]
        public void SysSettingSavesTheConfigFile()
        {
            Open("mnuSysSetting", new Dialogs().On<frmSysSetting>(form =>
            {
                Dialogs.Find<CheckBox>(form, "ckbClearLog").Checked = false;
                form.Close();
            }));
            // Read from the file: Mono's ConfigurationManager keeps the values it read at start.
            ExeConfigurationFileMap file = new ExeConfigurationFileMap { ExeConfigFilename = System.AppDomain.CurrentDomain.SetupInformation.ConfigurationFile };
            KeyValueConfigurationCollection settings = ConfigurationManager.OpenMappedExeConfiguration(file, ConfigurationUserLevel.None).AppSettings.Settings;
            // Both keys must read "0" after the check box was cleared and the form closed.
            Assert.Equal("0", settings["ClearLogDays"].Value);
            Assert.Equal("0", settings["EnableHotKey"].Value);
            // Days that are not a number, as typed into the box, open as log clearing off at the next start.
            System.AppDomain domain = MainWindowTests.StartWith("ClearLogDays", "七天", OpenSysSettingInThisDomain);
            // The other domain passes the check box state back as a string under ClearLog, and
            // GetData reads it here. The domain is unloaded once the value is read.
            Assert.Equal("False", domain.GetData("ClearLog"));
            System.AppDomain.Unload(domain);
        }

        /// <summary>
        /// Runs inside the domain StartWith makes, so it opens its own main window there. It
        /// reports through that domain's data rather than through a local variable.
        /// </summary>
        private static void OpenSysSettingInThisDomain()
        {
            using (frmMain main = MainWindowTests.Open())
            {
                new Dialogs().On<frmSysSetting>(form =>
                {
                    System.AppDomain.CurrentDomain.SetData("ClearLog", Dialogs.Find<CheckBox>(form, "ckbClearLog").Checked.ToString());
                    form.Close();
                }).Run(() => MainWindowTests.Menu(main, "mnuSysSetting"));
            }
        }
    }
}
