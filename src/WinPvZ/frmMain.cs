/*
 * Main window that keeps the list of accounts, each stored as one XML settings file, and runs them
 * unattended. Start launches a background thread that runs one cycle per enabled account, saves
 * it, and then waits the shortest configured interval in one-minute steps, keeping every enabled
 * account's connection alive each minute. The UI and this thread share the account list and a
 * manual-reset stop event; the thread reads snapshots of the list and reaches the UI only through
 * BeginInvoke. Log lines go to the text box and to a file per day. Each account menu refreshes the
 * selected account's data before opening its dialog and saves the account after the dialog closes.
 */
using Faster.Entity;
using Faster.GameBLL;
using Faster.WinPvZ.GameBLL;
using Faster.WinPvZ.GameUtility;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Faster.WinPvZ
{
    /// <summary>
    /// 主窗口: 帐号列表、日志,打开各帐号的设置窗口
    /// </summary>
    public partial class frmMain : Form
    {
        /// <summary>
        /// Static because SaveUser is static; it serialises writes coming from the UI thread, the
        /// worker thread and form closing.
        /// </summary>
        private static readonly object saveLock = new object();

        /// <summary>
        /// Mirrors the list box items; the worker iterates ToArray snapshots, so adding or removing
        /// accounts does not disturb a running loop.
        /// </summary>
        private List<UserInfo> users = new List<UserInfo>();

        /// <summary>
        /// Stays null unless the EnableHotKey setting is "1" and installing the hook succeeded.
        /// </summary>
        private KeyHook keyHook;

        private Thread runThread;

        /// <summary>
        /// Manual reset, so once set it stays set and every later check sees it until
        /// btnStart_Click resets it.
        /// </summary>
        private readonly ManualResetEvent stopEvent = new ManualResetEvent(false);

        /// <summary>
        /// Date of the last log cleanup; WriteLog compares it with the current date to run
        /// ClearLogs once per new day.
        /// </summary>
        private DateTime logDay = DateTime.MinValue;

        public frmMain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 运行日志所在的目录,每天一个文件
        /// </summary>
        public static string LogFolder
        {
            get { return Path.Combine(Application.StartupPath, "Log"); }
        }

        /// <summary>
        /// 帐号设置文件所在的目录
        /// </summary>
        public static string UserFolder
        {
            get { return Path.Combine(Application.StartupPath, "Users"); }
        }

        /// <summary>
        /// 保存帐号: 帐号信息和cookies放在它的设置里,存为UserInfo.GetConfigFileName()
        /// </summary>
        public static void SaveUser(UserInfo user)
        {
            // Account fields are copied into the settings object so one XML file restores both the
            // account and its options in LoadUsers.
            UserSetting setting = user.Settings;
            setting.UserID = user.UserID;
            setting.UserDomain = user.UserDomain;
            setting.UserCookies = user.Cookies;
            setting.UserName = user.UserName;
            setting.UserLevel = user.UserLevel;
            setting.UserRandomString = user.UserRandomString;
            setting.UserRandomNumber = user.UserRandomNumber;
            setting.UserLoginInfo = user.UserLoginInfo;
            lock (saveLock)
            {
                Directory.CreateDirectory(UserFolder);
                // StreamWriter overwrites any existing file, so each save replaces the account's
                // previous file.
                using (StreamWriter writer = new StreamWriter(Path.Combine(UserFolder, user.GetConfigFileName())))
                {
                    new XmlSerializer(typeof(UserSetting)).Serialize(writer, setting);
                }
            }
        }

        /// <summary>
        /// 从设置文件还原所有帐号
        /// </summary>
        public static List<UserInfo> LoadUsers()
        {
            List<UserInfo> list = new List<UserInfo>();
            // No folder means no saved accounts, so an empty list is returned.
            if (!Directory.Exists(UserFolder))
            {
                return list;
            }
            foreach (string file in Directory.GetFiles(UserFolder, "*.xml"))
            {
                UserSetting setting;
                using (StreamReader reader = new StreamReader(file))
                {
                    setting = (UserSetting)new XmlSerializer(typeof(UserSetting)).Deserialize(reader);
                }
                UserInfo user = new UserInfo();
                user.UserID = setting.UserID;
                user.UserDomain = setting.UserDomain;
                user.Cookies = setting.UserCookies;
                user.UserName = setting.UserName;
                user.UserLevel = setting.UserLevel;
                user.UserRandomString = setting.UserRandomString;
                user.UserRandomNumber = setting.UserRandomNumber;
                user.UserLoginInfo = setting.UserLoginInfo;
                // The deserialised settings object itself becomes the account's Settings, the same
                // object SaveUser later writes back.
                user.Settings = setting;
                list.Add(user);
            }
            return list;
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            foreach (UserInfo user in LoadUsers())
            {
                users.Add(user);
                // The list box shows each account through its ToString text.
                listUsers.Items.Add(user);
            }
            ClearLogs();
            // Cleanup already ran at startup, so WriteLog will not repeat it until the date
            // changes.
            logDay = DateTime.Today;
            if (ConfigurationManager.AppSettings["EnableHotKey"] == "1")
            {
                keyHook = new KeyHook();
                keyHook.KeyDown += new KeyEventHandler(keyHook_KeyDown);
                try
                {
                    // The exception filter below catches only the missing-library cases; any other
                    // failure from Start propagates out of Load.
                    keyHook.Start();
                }
                catch (Exception ex) when (ex is EntryPointNotFoundException || ex is DllNotFoundException)
                {
                    // 没有user32(如Mono下)时不能安装键盘钩子,主窗口照常打开
                    keyHook = null;
                    WriteLog("快捷键不可用:" + ex.Message);
                }
            }
        }

        /// <summary>
        /// Ctrl+Shift+Alt+F9 隐藏或显示主窗口
        /// </summary>
        private void keyHook_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyData holds the key plus its modifiers, so this matches only F9 with Ctrl, Shift
            // and Alt all held.
            if (e.KeyData == (Keys.F9 | Keys.Control | Keys.Shift | Keys.Alt))
            {
                this.Visible = !this.Visible;
            }
        }

        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Signals the worker to exit at its next check; it is a background thread, so it
            // cannot keep the process alive.
            stopEvent.Set();
            foreach (UserInfo user in users.ToArray())
            {
                SaveUser(user);
            }
            if (keyHook != null)
            {
                keyHook.Stop();
            }
        }

        /// <summary>
        /// 写日志: 显示在窗口里,也写到当天的日志文件
        /// </summary>
        public void WriteLog(string log)
        {
            // Calls from the worker thread are posted to the UI thread asynchronously and return
            // at once.
            if (this.InvokeRequired)
            {
                try
                {
                    // If the handle is gone or not yet created, BeginInvoke throws
                    // InvalidOperationException and the line is dropped.
                    this.BeginInvoke(new Action<string>(WriteLog), log);
                }
                catch (InvalidOperationException)
                {
                }
                return;
            }
            DateTime now = DateTime.Now;
            string line = now.ToString("HH:mm:ss") + " " + log + Environment.NewLine;
            this.txtLog.AppendText(line);
            if (logDay != now.Date)
            {
                logDay = now.Date;
                ClearLogs();
            }
            Directory.CreateDirectory(LogFolder);
            // The file name comes from the same timestamp as the line, so a line written just
            // after midnight goes to the new day's file.
            File.AppendAllText(Path.Combine(LogFolder, now.ToString("yyyy-MM-dd") + ".txt"), line);
        }

        /// <summary>
        /// 删除超过ClearLogDays天的日志文件,0表示全部保留
        /// </summary>
        private static void ClearLogs()
        {
            // Days counts back from today's midnight: with 7, a file last written at noon seven
            // days ago is kept and one written eight days ago is deleted; 0, a negative value or
            // an unparsable value keeps everything.
            int days = Utility.ToInt32(ConfigurationManager.AppSettings["ClearLogDays"], 0);
            if (days <= 0 || !Directory.Exists(LogFolder))
            {
                return;
            }
            foreach (string file in Directory.GetFiles(LogFolder, "*.txt"))
            {
                if (File.GetLastWriteTime(file) < DateTime.Today.AddDays(-days))
                {
                    File.Delete(file);
                }
            }
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            // Without this reset, an event set by an earlier Stop would make the new thread exit
            // at its first check.
            stopEvent.Reset();
            runThread = new Thread(RunAll);
            runThread.IsBackground = true;
            runThread.Start();
            btnStart.Enabled = false;
            btnStop.Enabled = true;
            WriteLog("开始运行");
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            // The worker is not joined; it stops at its next check, so an account cycle already
            // running finishes first.
            stopEvent.Set();
            btnStart.Enabled = true;
            btnStop.Enabled = false;
            WriteLog("停止运行");
        }

        /// <summary>
        /// 一轮接一轮: 每个启用的帐号运行一轮并保存设置,然后等待SleepTimes分钟,其间保持连线
        /// </summary>
        private void RunAll()
        {
            while (!stopEvent.WaitOne(0))
            {
                // Starts at int.MaxValue so it stays there only when no account was run in this
                // round.
                int sleepTimes = int.MaxValue;
                foreach (UserInfo user in users.ToArray())
                {
                    if (stopEvent.WaitOne(0))
                    {
                        return;
                    }
                    if (!user.Settings.IsInUse)
                    {
                        continue;
                    }
                    RunHelper helper = new RunHelper();
                    helper.User = user;
                    helper.Log = WriteLog;
                    try
                    {
                        // An exception from one account is logged and the loop moves on, so one
                        // bad account does not stop the others.
                        helper.RunCycle();
                    }
                    catch (Exception ex)
                    {
                        WriteLog(user + " 出错:" + ex.Message);
                        UserInfoHelper.WriteErrorLog(ex.ToString());
                    }
                    // Saving happens even after an error, and that account's SleepTimes still
                    // counts toward the wait.
                    SaveUser(user);
                    // The wait is the shortest interval of the enabled accounts, e.g. accounts set
                    // to 30 and 20 give a 20-minute wait.
                    sleepTimes = Math.Min(sleepTimes, user.Settings.SleepTimes);
                }
                try
                {
                    // ShowCounter reads the list box, so it must run on the UI thread; a closed
                    // form makes BeginInvoke throw, and the thread ends.
                    this.BeginInvoke(new Action(ShowCounter));
                }
                catch (InvalidOperationException)
                {
                    return;
                }
                // With no enabled account, the default SleepTimes of a new UserSetting is used.
                sleepTimes = sleepTimes == int.MaxValue ? new UserSetting().SleepTimes : sleepTimes;
                WriteLog("等待" + sleepTimes + "分钟");
                for (int i = 0; i < sleepTimes; i++)
                {
                    // The one-minute wait doubles as the stop check, so stopping takes effect
                    // within a minute during the sleep phase.
                    if (stopEvent.WaitOne(60000))
                    {
                        return;
                    }
                    foreach (UserInfo user in users.ToArray())
                    {
                        if (user.Settings.IsInUse)
                        {
                            try
                            {
                                // Each enabled account gets a keep-alive call every minute while
                                // the worker waits; failures are logged and the wait continues.
                                new RunHelper { User = user }.KeepAlive();
                            }
                            catch (Exception ex)
                            {
                                WriteLog(user + " 保持连线出错:" + ex.Message);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 选中帐号的统计
        /// </summary>
        private void ShowCounter()
        {
            UserInfo user = listUsers.SelectedItem as UserInfo;
            if (user == null)
            {
                // With nothing selected the label is cleared.
                labCounter.Text = "";
                return;
            }
            CounterData data = CounterHelper.Instance.GetData(user);
            labCounter.Text = string.Format("金币:{0} 经验:{1}\r\n荣誉:{2} 种植:{3}\r\n狩猎:胜{4} 负{5}", data.Money, data.Experience, data.Honor, data.Planting, data.HuntingSuccess, data.HuntingFaild);
        }

        private void listUsers_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowCounter();
        }

        /// <summary>
        /// 用游戏地址和登录后的cookies添加帐号
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            string url = txtUrl.Text.Trim();
            string cookies = txtCookies.Text.Trim();
            if (!url.StartsWith("http://") || string.IsNullOrEmpty(cookies))
            {
                MessageBox.Show("请输入游戏地址和cookies!");
                return;
            }
            IEHelper.Instance.LastUrl = url;
            UserInfo user = new UserInfo();
            // Only the domain part of the address is kept; requests build on it, as Post does with
            // "/pvz/amf/".
            user.UserDomain = IEHelper.GetDomain(url);
            user.Cookies = cookies;
            UserInfoHelper helper = new UserInfoHelper();
            helper.User = user;
            try
            {
                helper.GetUserInfo();
            }
            catch (Exception ex)
            {
                MessageBox.Show("读取帐号信息失败:" + ex.Message);
                return;
            }
            if (!user.UpdateUserInfoSuccess)
            {
                // IsLoginTimeOut decides whether the message blames expired cookies or invalid
                // ones.
                MessageBox.Show(user.IsLoginTimeOut ? "登陆超时,cookies无效或已过期!" : "读取帐号信息失败,cookies无效!");
                return;
            }
            // List.Contains uses UserInfo's equality, and is checked only after the account data
            // is loaded.
            if (users.Contains(user))
            {
                MessageBox.Show("该帐号已经添加过了!");
                return;
            }
            // The account is saved right away, so it survives even if the window is closed without
            // pressing Start.
            user.UserLoginInfo = Utility.EncodeData(helper.GetLoginInfo(cookies));
            users.Add(user);
            listUsers.Items.Add(user);
            SaveUser(user);
            WriteLog("添加帐号" + user + "成功");
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            UserInfo user = listUsers.SelectedItem as UserInfo;
            if (user == null)
            {
                return;
            }
            if (MessageBox.Show("你确定要删除帐号" + user + "?", "注意", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }
            // The account leaves both the in-memory list and the list box, and its settings file
            // is deleted so LoadUsers will not restore it.
            users.Remove(user);
            listUsers.Items.Remove(user);
            File.Delete(Path.Combine(UserFolder, user.GetConfigFileName()));
            WriteLog("删除帐号" + user);
        }

        /// <summary>
        /// 选中的帐号,先读取它的资料、好友、植物和道具
        /// </summary>
        private UserInfo LoadSelectedUser()
        {
            // Dialogs rely on fresh account, plant and item data, so everything is reloaded each
            // time a menu opens one.
            UserInfo user = listUsers.SelectedItem as UserInfo;
            if (user == null)
            {
                MessageBox.Show("请先选择一个帐号!");
                return null;
            }
            try
            {
                UserInfoHelper helper = new UserInfoHelper();
                helper.User = user;
                helper.GetUserInfo();
                if (!user.UpdateUserInfoSuccess)
                {
                    MessageBox.Show("帐号" + user + "读取失败,cookies可能已过期!");
                    return null;
                }
                PlantHelper plantHelper = new PlantHelper();
                plantHelper.User = user;
                plantHelper.GetAllPlant();
                PropsBaike.Instance.LoadProps(user);
            }
            catch (Exception ex)
            {
                MessageBox.Show("读取帐号信息失败:" + ex.Message);
                return null;
            }
            // Assigning the item to its own index makes the list box redraw it, showing the
            // refreshed ToString text.
            listUsers.Items[listUsers.SelectedIndex] = user;
            return user;
        }

        /// <summary>
        /// 打开帐号的窗口,关闭后保存帐号设置
        /// </summary>
        private void ShowUserDialog(UserInfo user, Form form)
        {
            // The dialog is disposed as soon as it closes, and the account is saved afterwards so
            // changes made in it persist.
            using (form)
            {
                form.ShowDialog(this);
            }
            SaveUser(user);
        }

        private void mnuSetting_Click(object sender, EventArgs e)
        {
            UserInfo user = LoadSelectedUser();
            if (user != null) ShowUserDialog(user, new frmSetting { User = user });
        }

        private void mnuActivity_Click(object sender, EventArgs e)
        {
            UserInfo user = LoadSelectedUser();
            if (user != null) ShowUserDialog(user, new frmActivity { User = user });
        }

        private void mnuAutoBuy_Click(object sender, EventArgs e)
        {
            UserInfo user = LoadSelectedUser();
            if (user != null) ShowUserDialog(user, new frmAutoBuy { User = user });
        }

        private void mnuAutoUse_Click(object sender, EventArgs e)
        {
            UserInfo user = LoadSelectedUser();
            if (user != null) ShowUserDialog(user, new frmAutoUse { User = user });
        }

        private void mnuChallenge_Click(object sender, EventArgs e)
        {
            UserInfo user = LoadSelectedUser();
            if (user != null) ShowUserDialog(user, new frmChallenge { User = user });
        }

        private void mnuDuplicate_Click(object sender, EventArgs e)
        {
            UserInfo user = LoadSelectedUser();
            if (user != null) ShowUserDialog(user, new frmDuplicate { User = user });
        }

        private void mnuStoneFB_Click(object sender, EventArgs e)
        {
            UserInfo user = LoadSelectedUser();
            if (user != null) ShowUserDialog(user, new frmStoneFB { User = user });
        }

        private void mnuPlantStatus_Click(object sender, EventArgs e)
        {
            UserInfo user = LoadSelectedUser();
            if (user != null) ShowUserDialog(user, new frmPlantStatus { User = user });
        }

        private void mnuShop_Click(object sender, EventArgs e)
        {
            UserInfo user = LoadSelectedUser();
            if (user != null) ShowUserDialog(user, new frmShop { User = user });
        }

        private void mnuFriendIncome_Click(object sender, EventArgs e)
        {
            UserInfo user = LoadSelectedUser();
            if (user != null) ShowUserDialog(user, new frmFriendIncome { User = user });
        }

        private void mnuGoodsCount_Click(object sender, EventArgs e)
        {
            UserInfo user = LoadSelectedUser();
            if (user != null) ShowUserDialog(user, new frmGoodsCount { User = user });
        }

        private void mnuHoleManage_Click(object sender, EventArgs e)
        {
            UserInfo user = LoadSelectedUser();
            if (user == null)
            {
                return;
            }
            // The dialog gets a copy of the account list without the selected account, so its
            // changes never reach users.
            List<UserInfo> relationUsers = new List<UserInfo>(users);
            relationUsers.Remove(user);
            ShowUserDialog(user, new frmHoleManage { User = user, RelationUsers = relationUsers });
        }

        private void mnuSysSetting_Click(object sender, EventArgs e)
        {
            // System settings and registration need no account, so nothing is reloaded or saved
            // around these dialogs.
            using (frmSysSetting form = new frmSysSetting())
            {
                form.ShowDialog(this);
            }
        }

        private void mnuRegSoft_Click(object sender, EventArgs e)
        {
            using (frmRegSoft form = new frmRegSoft())
            {
                form.ShowDialog(this);
            }
        }
    }
}
