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

        #region 事件处理

        /// <summary>
        /// 洞口类型改变
        /// </summary>
        private void comboBoxHoleType_SelectedIndexChanged(object sender, EventArgs e)
        {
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
            Faster.Entity.HuntingInfo hunting = helper.GetHuntingInfo(this.User.UserID, type);

            dataGridViewHole.Rows.Clear();
            foreach (var item in hunting.Holes)
            {
                if (item.HoleID == 0)
                {
                    continue;
                }
                DataGridViewRow row = new DataGridViewRow();
                row.CreateCells(this.dataGridViewHole);
                row.Cells[0].Value = item.ToString();
                row.Cells[1].Value = item.HoleID;
                row.Cells[2].Value = ReTimetoString(item.LeftSeconds);
                this.dataGridViewHole.Rows.Add(row);
            }
        }
        /// <summary>
        /// 时间转换
        /// </summary>
        /// <param name="b"></param>
        /// <returns></returns>
        private string ReTimetoString(int b)
        {
            if (b < 1)
            {
                return "已好";//完成了
            }
            b = b / 60;

            int b1 = b / 60;
            int b2 = b % 60;

            string jt = "剩余" + b1.ToString() + "小时";
            if (b2 > 0)
            {
                jt += b2.ToString() + "分钟";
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

            if (!Faster.GameBLL.LicenseHelper.Instance.IsReg)
            {
                MessageBox.Show("未注册版不支持该功能,请注册后在使用!");
                return;
            }

            Faster.GameBLL.HoleHelper helper = new HoleHelper();
            helper.User = frm.SelectedUser;

            Faster.Entity.FriendInfo builder = new Faster.Entity.FriendInfo();
            builder.FriendID = this.User.UserID;
            builder.FriendName = this.User.UserName;

            if (helper.UseTimesands(holeId, builder))
            {
                System.Windows.Forms.MessageBox.Show("使用时之沙成功!");
                BindHuntingInfo(this.SelectType);
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("使用时之沙失败!");
            }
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
                this.txtHoleID.Text = this.dataGridViewHole.CurrentRow.Cells[1].Value.ToString();
            }
            catch
            {
            }
        }
        #endregion
    }
}
