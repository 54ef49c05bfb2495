/*
 * Opens the real main window and drives its controls by name through Dialogs to add, select,
 * configure and remove accounts, then checks what survives closing and reopening. OpenWithTester
 * resets the world and deletes frmMain.UserFolder first, so a test begins with no saved accounts.
 * Add, Selected and Menu all work on a window returned by Open. StartWith runs a callback in a
 * second AppDomain whose config file has one appSettings value replaced. Values come back from
 * that domain through SetData and GetData, which is how the hot key start-up path is checked.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Faster.Entity;
using Faster.WinPvZ;
using Xunit;

namespace WinPvZ.Tests
{
    public class MainWindowTests
    {
        /// <summary>
        /// The URL typed into txtUrl for every add, built on GameWorld.Domain, the same host the
        /// cookie test reads cookies for.
        /// </summary>
        public const string Address = GameWorld.Domain + "/pvz/index.php/default/user/sig/0a1b2c?1234567123456";

        /// <summary>A main window as the program starts it, with the accounts kept beside the program.</summary>
        internal static frmMain Open()
        {
            frmMain main = new frmMain();
            main.Show();
            return main;
        }

        /// <summary>A fresh start with the world's Tester added and selected.</summary>
        internal static frmMain OpenWithTester()
        {
            GameWorld.Reset();
            // The folder is deleted only when present, since Directory.Delete throws for a missing
            // directory.
            if (Directory.Exists(frmMain.UserFolder))
            {
                Directory.Delete(frmMain.UserFolder, true);
            }
            frmMain main = Open();
            Add(main, GameWorld.Tester);
            // Index 0 is the Tester just added, the only entry in the list.
            Dialogs.Find<ListBox>(main, "listUsers").SelectedIndex = 0;
            return main;
        }

        internal static System.Collections.Generic.List<string> Add(frmMain main, string cookies)
        {
            Dialogs.Find<TextBox>(main, "txtUrl").Text = Address;
            Dialogs.Find<TextBox>(main, "txtCookies").Text = cookies;
            // Returns the texts of the message boxes Dialogs answers while the add button runs,
            // for example the refusal for a wrong or repeated cookie.
            return Dialogs.Answer(() => Dialogs.Click(main, "btnAdd"));
        }

        internal static UserInfo Selected(frmMain main)
        {
            // Yields null when nothing is selected, since casting null to UserInfo gives null.
            return (UserInfo)Dialogs.Find<ListBox>(main, "listUsers").SelectedItem;
        }

        internal static void Menu(frmMain main, string name)
        {
            // Only the drop-down items of the top menus are searched; Single throws if no item or
            // more than one has the name.
            Dialogs.Find<MenuStrip>(main, "menuMain").Items.Cast<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.Cast<ToolStripItem>())
                .Single(item => item.Name == name).PerformClick();
        }

        [Fact]
        public void AddsAnAccountOnceAndRefusesAWrongCookie()
        {
            using (frmMain main = OpenWithTester())
            {
                ListBox list = Dialogs.Find<ListBox>(main, "listUsers");
                Assert.Equal(new[] { "Tester(35)" }, list.Items.Cast<object>().Select(u => u.ToString()));
                // The expired cookie shows the timeout message, adding Tester again shows the
                // already-added message, and the list still holds one entry.
                Assert.Equal(new[] { "登陆超时,cookies无效或已过期!" }, Add(main, "PHPSESSID=expired"));
                Assert.Equal(new[] { "该帐号已经添加过了!" }, Add(main, GameWorld.Tester));
                Assert.Single(list.Items);
                Assert.Equal(5000, Selected(main).Money);
            }
        }

        [Fact]
        public void AccountsAndTheirSettingsComeBackAfterARestart()
        {
            using (frmMain main = OpenWithTester())
            {
                Add(main, GameWorld.Friend);
                new Dialogs().On<frmSetting>(form =>
                {
                    Dialogs.Find<CheckBox>(form, "ckbAutoWatering").Checked = false;
                    Dialogs.Find<CheckBox>(form, "ckbAutoZombie").Checked = true;
                    // Checking the first friend entry is saved as a planting friend with FriendID
                    // -1, as the reopened window shows.
                    Dialogs.Find<CheckedListBox>(form, "listFriends").SetItemChecked(0, true);
                    Dialogs.Click(form, "btnOK");
                }).Run(() => Menu(main, "mnuSetting"));
                // The window is closed before reopening, and the second Open reads back both
                // accounts and Tester's settings.
                main.Close();
            }
            using (frmMain main = Open())
            {
                ListBox list = Dialogs.Find<ListBox>(main, "listUsers");
                // Names are sorted because the test does not rely on the order accounts are loaded
                // in.
                Assert.Equal(new[] { "Friend(28)", "Tester(35)" }, list.Items.Cast<object>().Select(u => u.ToString()).OrderBy(n => n));
                list.SelectedItem = list.Items.Cast<UserInfo>().Single(u => u.UserID == 10001);
                UserInfo tester = Selected(main);
                Assert.Equal(GameWorld.Tester, tester.Cookies);
                Assert.False(tester.Settings.AutoWatering);
                Assert.True(tester.Settings.AutoZombie);
                Assert.Equal(-1, tester.Settings.PlantingFriends.Single().FriendID);
                // The removal is confirmed with Yes, so the third window lists only Friend.
                Dialogs.Answer(() => Dialogs.Click(main, "btnRemove"), DialogResult.Yes);
                main.Close();
            }
            using (frmMain main = Open())
            {
                Assert.Equal(new[] { "Friend(28)" }, Dialogs.Find<ListBox>(main, "listUsers").Items.Cast<object>().Select(u => u.ToString()));
            }
        }

        [Fact]
        public void AddressesCookiesAndLoginDataAreReadWhole()
        {
            // Only the scheme and host are kept and the path is dropped.
            Assert.Equal("https://s1.game.test", Faster.GameBLL.IEHelper.GetDomain("https://s1.game.test/pvz/index.php"));
            foreach (string url in new[] { GameWorld.Domain, "https://s1.game.test/pvz/index.php" })
            {
                // The same cookie string, with a token appended, is checked against both the bare
                // domain and an address with a path. The token value contains '=' and must come
                // back whole.
                System.Net.CookieCollection cookies = Faster.GameBLL.RequestHelper.GetCookieContainer(GameWorld.Tester + "; token=YWI=", url)
                    .GetCookies(new Uri(url));
                Assert.Equal("tester10001", cookies["PHPSESSID"].Value);
                Assert.Equal("YWI=", cookies["token"].Value);
            }
            // The round trip keeps the text, including its newline, unchanged.
            Assert.Equal("a=1\nb=2", Faster.GameBLL.Utility.DecodeData(Faster.GameBLL.Utility.EncodeData("a=1\nb=2")));
        }

        [Fact]
        public void OpensWithItsAccountsWhereTheHotKeyIsNotAvailable()
        {
            using (frmMain main = OpenWithTester())
            {
                main.Close();
            }
            // The new domain starts with EnableHotKey set to 1; the window still loads Tester
            // while its log reports the hot key as unavailable.
            AppDomain domain = StartWith("EnableHotKey", "1", OpenInThisDomain);
            Assert.Equal("1", domain.GetData("EnableHotKey"));
            Assert.Equal("Tester(35)", domain.GetData("Accounts"));
            Assert.Contains("快捷键不可用:", (string)domain.GetData("Log"));
            // The caller owns the domain returned by StartWith and unloads it here.
            AppDomain.Unload(domain);
        }

        /// <summary>
        /// The program reads its settings from its config file at start: the callback runs in a new domain that starts
        /// with the setting's value there.
        /// </summary>
        internal static AppDomain StartWith(string key, string value, CrossAppDomainDelegate callback)
        {
            // One temp config per key, overwritten on every call.
            string config = Path.Combine(Path.GetTempPath(), "WinPvZ." + key + ".config");
            // Rewrites the value attribute of the key's entry in the running config. If the key is
            // absent, the copy is left unchanged.
            File.WriteAllText(config, System.Text.RegularExpressions.Regex.Replace(File.ReadAllText(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile),
                "\"" + key + "\" value=\"[^\"]*\"", "\"" + key + "\" value=\"" + value + "\""));
            // The same ApplicationBase lets the new domain load the program and test assemblies.
            AppDomain domain = AppDomain.CreateDomain(key, null,
                new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
            domain.DoCallBack(callback);
            return domain;
        }

        private static void OpenInThisDomain()
        {
            // Results go into the domain's data slots as strings, so the calling domain can read
            // them back with GetData.
            AppDomain.CurrentDomain.SetData("EnableHotKey", ConfigurationManager.AppSettings["EnableHotKey"]);
            using (frmMain main = Open())
            {
                // string.Join uses each item's ToString, giving names such as "Tester(35)".
                AppDomain.CurrentDomain.SetData("Accounts", string.Join(",", Dialogs.Find<ListBox>(main, "listUsers").Items.Cast<object>()));
                AppDomain.CurrentDomain.SetData("Log", Dialogs.Find<TextBox>(main, "txtLog").Text);
                main.Close();
            }
        }
    }
}
