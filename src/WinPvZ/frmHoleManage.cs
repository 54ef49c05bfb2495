/*
 * Shows the holes of one hunting-ground type for the current user and acts on them. Picking a type
 * in the combo box fetches that ground through HoleHelper, keeps it in Hunting and fills the grid.
 * Clicking a row copies its hole ID into the text box, which the time-sand button reads; it then
 * asks for a friend and a confirmation before spending that friend's time sand. The challenge
 * button takes the selected row, asks for a main plant and a backup plant, and writes them into
 * the user's hunting settings. User must be set before any type is selected, since every path
 * reads it.
 */
using System;
using System.Windows.Forms;
using Faster.GameBLL;

namespace Faster.WinPvZ
{
    /// <summary>
    /// 洞口管理
    /// </summary>
    public partial class frmHoleManage : Form
    {
        public frmHoleManage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 用户
        /// </summary>
        public Faster.Entity.UserInfo User { get; set; }

        /// <summary>
        /// 狼群好友
        /// </summary>
        public System.Collections.Generic.List<Faster.Entity.UserInfo> RelationUsers { get; set; }

        /// <summary>
        /// 洞口类型
        /// </summary>
        public Faster.Entity.HoleType SelectType { get; set; }

        /// <summary>
        /// 当前显示的洞口
        /// </summary>
        public Faster.Entity.HuntingInfo Hunting { get; set; }

        #region 事件处理

        /// <summary>
        /// 洞口类型改变
        /// </summary>
        private void comboBoxHoleType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Combo index 0 maps to HoleType 1, so the item order in the list must follow the enum
            // values starting at 1; a cleared selection (-1) would give 0.
            Faster.Entity.HoleType type = (Faster.Entity.HoleType)(comboBoxHoleType.SelectedIndex + 1);
            SelectType = type;
            BindHuntingInfo(type);
        }

        /// <summary>
        /// 绑定狩猎场信息
        /// </summary>
        /// <param name="type"></param>
        private void BindHuntingInfo(Faster.Entity.HoleType type)
        {
            Faster.GameBLL.HoleHelper helper = new HoleHelper();
            helper.User = this.User;
            // The result is kept in Hunting so button2_Click can map a grid row back to its
            // HoleInfo; the grid and Hunting are always refreshed together here.
            Faster.Entity.HuntingInfo hunting = helper.GetHuntingInfo(this.User.UserID, type);
            this.Hunting = hunting;

            dataGridViewHole.Rows.Clear();
            foreach (var item in hunting.Holes)
            {
                // Holes with ID 0 get no row, which matches btnSZS_Click rejecting "0" as an ID.
                if (item.HoleID == 0)
                {
                    continue;
                }
                DataGridViewRow row = new DataGridViewRow();
                row.CreateCells(this.dataGridViewHole);
                row.Cells[0].Value = item.ToString();
                // button2_Click unboxes this cell with a (long) cast, so the value stored here
                // must be boxed as a long.
                row.Cells[1].Value = item.HoleID;
                row.Cells[2].Value = ReTimetoString(item.LeftSeconds);
                this.dataGridViewHole.Rows.Add(row);
            }
        }
        /// <summary>
        /// 时间转换
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        private string ReTimetoString(int time)
        {
            // Zero or negative seconds means the hole is ready.
            if (time < 1)
            {
                return "已好";//完成了
            }
            // Seconds are cut down to whole minutes. For example, 5430 s becomes 90 min, then 1 h
            // and 30 min, giving "剩余1小时30分钟". For 59 s it becomes 0 min, which gives "剩余0小时".
            time = time / 60;

            int hours = time / 60;
            int minutes = time % 60;

            string jt = "剩余" + hours.ToString() + "小时";
            if (minutes > 0)
            {
                jt += minutes.ToString() + "分钟";
            }
            return jt;
        }

        /// <summary>
        /// 使用时之沙
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSZS_Click(object sender, EventArgs e)
        {
            // The checks run in order: empty, then literal "0", then not a valid long. All three
            // show the same message.
            string holeString = this.txtHoleID.Text.Trim();
            if (string.IsNullOrEmpty(holeString))
            {
                System.Windows.Forms.MessageBox.Show("请先输入洞口ID!");
                return;
            }
            if (holeString == "0")
            {
                System.Windows.Forms.MessageBox.Show("请先输入洞口ID!");
                return;
            }
            long holeId; //洞口Id
            if (!long.TryParse(holeString, out holeId))
            {
                System.Windows.Forms.MessageBox.Show("请先输入洞口ID!");
                return;
            }

            frmSelectUser frm = new frmSelectUser();
            frm.User = this.User;
            frm.RelationUsers = this.RelationUsers;
            if (frm.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            if (MessageBox.Show(string.Format("你确定用{0}的时之沙打开{1}洞口?", frm.SelectedUser.UserName, holeId), "注意", MessageBoxButtons.YesNo) != System.Windows.Forms.DialogResult.Yes)
            {
                return;
            }

            // The registration check comes only after both dialogs, so an unregistered user still
            // goes through the friend pick and the confirmation first.
            if (!Faster.GameBLL.LicenseHelper.Instance.IsReg)
            {
                MessageBox.Show("未注册版不支持该功能,请注册后在使用!");
                return;
            }

            Faster.GameBLL.HoleHelper helper = new HoleHelper();
            // The helper acts as the chosen friend, whose time sand is spent. The current user is
            // passed as the FriendInfo, because the hole is theirs.
            helper.User = frm.SelectedUser;

            Faster.Entity.FriendInfo builder = new Faster.Entity.FriendInfo();
            builder.FriendID = this.User.UserID;
            builder.FriendName = this.User.UserName;

            if (helper.UseTimesands(holeId, builder))
            {
                System.Windows.Forms.MessageBox.Show("使用时之沙成功!");
                // The grid is rebound with the last chosen type so the hole's new status shows.
                BindHuntingInfo(this.SelectType);
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("使用时之沙失败!");
            }
        }

        /// <summary>
        /// 挑战: 给选中的洞口选主攻植物和帮攻植物,加入狩猎设置(已有的换成新的植物)
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            if (this.Hunting == null || this.dataGridViewHole.CurrentRow == null || this.dataGridViewHole.CurrentRow.Cells[1].Value == null)
            {
                MessageBox.Show("请先选择一个洞口!");
                return;
            }
            long holeId = (long)this.dataGridViewHole.CurrentRow.Cells[1].Value;
            Faster.Entity.HoleInfo hole = this.Hunting.Holes.Find(h => h.HoleID == holeId);
            Faster.Entity.HuntingSetting hunting = this.User.Settings.HuntingSeting;
            // An existing setting for this hole number is edited in place; otherwise a new one is
            // built and added below.
            Faster.Entity.HoleSettingInfo setting = hunting.GetHoleSetting(hole.HoleNumber) ?? new Faster.Entity.HoleSettingInfo();

            frmSelectPlant frmSelectMain = new frmSelectPlant();
            frmSelectMain.Text = "选择主攻植物";
            frmSelectMain.User = this.User;
            frmSelectMain.SelectPlant = setting.MainPlant;
            // The main-plant dialog is shown the current backup plant as not selectable. The
            // backup dialog then excludes the main plant just chosen, so the two picks stay apart.
            frmSelectMain.UnSelectPlant = setting.BackupPlant;
            if (frmSelectMain.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            frmSelectPlant frmBackup = new frmSelectPlant();
            frmBackup.Text = "选择帮攻植物";
            frmBackup.User = this.User;
            frmBackup.SelectPlant = setting.BackupPlant;
            frmBackup.UnSelectPlant = frmSelectMain.SelectPlant;
            if (frmBackup.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            setting.HoleInfo = hole;
            setting.MainPlant = frmSelectMain.SelectPlant;
            setting.BackupPlant = frmBackup.SelectPlant;
            // The Contains check keeps a reused setting from being added a second time.
            if (!hunting.HoleSetting.Contains(setting))
            {
                hunting.HoleSetting.Add(setting);
            }
            MessageBox.Show("已加入狩猎设置:" + hole);
        }

        /// <summary>
        /// 选中一行
        /// </summary>
        private void dataGridViewHole_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.dataGridViewHole.CurrentRow == null)
                {
                    return;
                }
                // Any exception is swallowed, for example when the clicked row's ID cell is null.
                // In that case the text box keeps its old value.
                this.txtHoleID.Text = this.dataGridViewHole.CurrentRow.Cells[1].Value.ToString();
            }
            catch
            {
            }
        }
        #endregion
    }
}
