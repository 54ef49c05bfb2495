/*
 * Shows the user's income from each friend in a grid, with one row for the user and one row per
 * entry in User.Friends. Each figure comes from FriendIncomeCounter, and a label shows the grand
 * total. User must be set before the form loads, because the Load handler builds the grid from it.
 * Clicking a row stores that row's ID and name in SelectFriendID and SelectFriendName. The delete
 * and batch-add buttons go through UserInfoHelper and need a registered license.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Faster.GameBLL;
using Faster.Entity;

namespace Faster.WinPvZ
{
    public class frmFriendIncome : Form
    {
        private System.ComponentModel.IContainer components = null;
        private DataGridView dataGridViewIncome;
        private Label label1;
        private Button btnDeleteFriend;
        private Button btnAddFriend;
        private Label labTotal;
        private DataGridViewCheckBoxColumn ColumnCheckBox;
        private DataGridViewTextBoxColumn ColumnName;
        private DataGridViewTextBoxColumn ColumnIncome;
        private DataGridViewTextBoxColumn ColumnID;

        /// <summary>
        /// Account whose friends and income are listed; Load and every handler dereference it, so
        /// it must be non-null before the form is shown.
        /// </summary>
        private UserInfo m_user;

        public UserInfo User
        {
            get { return m_user; }
            set { m_user = value; }
        }

        private long m_选中好友ID;

        public long SelectFriendID
        {
            get { return m_选中好友ID; }
            set { m_选中好友ID = value; }
        }

        private string m_选中好友名称;

        public string SelectFriendName
        {
            get { return m_选中好友名称; }
            set { m_选中好友名称 = value; }
        }
        public frmFriendIncome()
        {
            InitializeComponent();
        }

        private void frmFriendIncome_Load(object sender, EventArgs e)
        {
            RefreshList();
            // For these two account kinds both buttons are hidden, but the grid is still filled
            // first.
            if (User.IsKaixinUser()||User.IsSinaUser())
            {
                this.btnAddFriend.Visible = false;
                this.btnDeleteFriend.Visible = false;
            }
        }
        /// <summary>
        /// Rebuilds the grid from scratch. Cells are read by index, matching the column order in
        /// InitializeComponent: 0 checkbox, 1 name, 2 income, 3 hidden ID. Reordering the columns
        /// would break every handler here.
        /// </summary>
        private void RefreshList()
        {
            this.dataGridViewIncome.Rows.Clear();
            int iTotal = 0;
            DataGridViewRow item = new DataGridViewRow();
            item.CreateCells(this.dataGridViewIncome);
            // The first row is the user; its income is looked up with the user's own ID passed as
            // both arguments.
            item.Cells[1].Value = "自己(" + User.UserLevel + ")";
            item.Cells[2].Value = FriendIncomeCounter.Instance.GetIncome(User.UserID, User.UserID,IncomeType.All);
            item.Cells[3].Value = User.UserID;
            this.dataGridViewIncome.Rows.Add(item);
            // The cast expects GetIncome to have stored an int in the cell. The total grows as
            // rows are added, so incomes 10, 5 and 0 give 15.
            iTotal += (int)item.Cells[2].Value;

            foreach (FriendInfo info in this.User.Friends)
            {
                item = new DataGridViewRow();
                item.CreateCells(this.dataGridViewIncome);
                item.Cells[1].Value = info.FriendName + "(" + info.FriendLevel + ")";
                item.Cells[2].Value = FriendIncomeCounter.Instance.GetIncome(User.UserID, info.FriendID,IncomeType.All);
                item.Cells[3].Value = info.FriendID;
                this.dataGridViewIncome.Rows.Add(item);
                iTotal += (int)item.Cells[2].Value;
            }
            this.labTotal.Text = "总计:"+iTotal;

        }

        private void btnDeleteFriend_Click(object sender, EventArgs e)
        {
            if (!LicenseHelper.Instance.IsReg)
            {
                MessageBox.Show("未注册版不支持该功能,请注册后在使用!");
                return;
            }
            List<long> selectIDs = new List<long>();
            foreach (DataGridViewRow dvr in this.dataGridViewIncome.Rows)
            {
                // An untouched checkbox cell holds null, which Convert.ToBoolean turns into false,
                // so only ticked rows are collected.
                if (Convert.ToBoolean(dvr.Cells[0].Value))
                {
                    // Every row built by RefreshList stores a long in the ID cell, so this
                    // unboxing cast matches.
                    selectIDs.Add((long)dvr.Cells[3].Value);
                }
            }
            // With nothing ticked the method returns before asking for confirmation.
            if(selectIDs.Count<1)
            {
                return;
            }

            if (MessageBox.Show("你真的要删除所选的" + selectIDs.Count + "个好友吗?", "注意!", MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            UserInfoHelper helper = new UserInfoHelper();
            helper.User = User;
            int deleteNum = 0;
            foreach (long id in selectIDs)
            {
                // The local friend list is changed only when the helper reports success, so
                // friends whose delete failed stay listed.
                if (helper.DeleteFriend(id))
                {
                    deleteNum++;
                    User.RemoveFriend(id);
                }
                // Waits 50 ms after each request, successful or not.
                System.Threading.Thread.Sleep(50);
            }
            MessageBox.Show("成功删除" + deleteNum + "个好友");
            // Rebuilds the grid so removed friends drop out of both the rows and the total.
            RefreshList();
        }

        private void dataGridViewIncome_Click(object sender, EventArgs e)
        {
            // A click can arrive with no current row, for example when the grid is empty.
            if (this.dataGridViewIncome.CurrentRow == null)
                return;

            this.SelectFriendID = (long)this.dataGridViewIncome.CurrentRow.Cells[3].Value;
            // Stores the shown text, which includes the level in parentheses, not the bare name.
            this.SelectFriendName = this.dataGridViewIncome.CurrentRow.Cells[1].Value.ToString();
        }

        private void dataGridViewMoney_RowPostPaint(object sender,DataGridViewRowPostPaintEventArgs e)
        {
            Rectangle rectangle = new Rectangle();
            Rectangle rowBounds = e.RowBounds;
            Point location = rowBounds.Location;
            // The rectangle covers the row header minus 4 px, so the 1-based row number is
            // right-aligned inside it.
            rectangle = new Rectangle(location.X, e.RowBounds.Location.Y, this.dataGridViewIncome.RowHeadersWidth - 4, e.RowBounds.Height);
            TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(), this.dataGridViewIncome.RowHeadersDefaultCellStyle.Font, rectangle, this.dataGridViewIncome.RowHeadersDefaultCellStyle.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Right);
        }

        private void Button3_Click(object sender, EventArgs e)
        {
            if (!LicenseHelper.Instance.IsReg)
            {
                MessageBox.Show("未注册版不支持该功能,请注册后在使用!");
                return;
            }
            if (MessageBox.Show("你真的要随机添加一批好友?", "注意!", MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            UserInfoHelper helper = new UserInfoHelper();
            helper.User = User;
            // The count shown is whatever AddFriends returns; the grid is not refreshed
            // afterwards.
            int n=helper.AddFriends();
            MessageBox.Show("成功发送"+n+"个好友请求!");

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The order of Columns.AddRange here fixes the cell indices that every other method reads.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFriendIncome));
            this.dataGridViewIncome = new DataGridView();
            this.label1 = new Label();
            this.btnDeleteFriend = new Button();
            this.btnAddFriend = new Button();
            this.labTotal = new Label();
            this.ColumnCheckBox = new DataGridViewCheckBoxColumn();
            this.ColumnName = new DataGridViewTextBoxColumn();
            this.ColumnIncome = new DataGridViewTextBoxColumn();
            this.ColumnID = new DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewIncome)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridViewIncome
            // 
            this.dataGridViewIncome.AllowUserToAddRows = false;
            this.dataGridViewIncome.AllowUserToDeleteRows = false;
            this.dataGridViewIncome.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dataGridViewIncome.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewIncome.Columns.AddRange(new DataGridViewColumn[] {
                this.ColumnCheckBox,
                this.ColumnName,
                this.ColumnIncome,
                this.ColumnID});
            this.dataGridViewIncome.Location = new Point(13, 44);
            this.dataGridViewIncome.Name = "dataGridViewIncome";
            this.dataGridViewIncome.Size = new Size(403, 458);
            this.dataGridViewIncome.TabIndex = 0;
            this.dataGridViewIncome.RowPostPaint += new DataGridViewRowPostPaintEventHandler(this.dataGridViewMoney_RowPostPaint);
            this.dataGridViewIncome.Click += new EventHandler(this.dataGridViewIncome_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(13, 5);
            this.label1.Name = "label1";
            this.label1.Size = new Size(205, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "说明: 目前只统计花园收入和领地收入";
            // 
            // btnDeleteFriend
            // 
            this.btnDeleteFriend.Location = new Point(353, 8);
            this.btnDeleteFriend.Name = "btnDeleteFriend";
            this.btnDeleteFriend.Size = new Size(66, 23);
            this.btnDeleteFriend.TabIndex = 2;
            this.btnDeleteFriend.Text = "删除好友";
            this.btnDeleteFriend.UseVisualStyleBackColor = true;
            this.btnDeleteFriend.Click += new EventHandler(this.btnDeleteFriend_Click);
            // 
            // btnAddFriend
            // 
            this.btnAddFriend.Location = new Point(254, 8);
            this.btnAddFriend.Name = "btnAddFriend";
            this.btnAddFriend.Size = new Size(93, 23);
            this.btnAddFriend.TabIndex = 3;
            this.btnAddFriend.Text = "批量添加好友";
            this.btnAddFriend.UseVisualStyleBackColor = true;
            this.btnAddFriend.Click += new EventHandler(this.Button3_Click);
            // 
            // labTotal
            // 
            this.labTotal.AutoSize = true;
            this.labTotal.Location = new Point(12, 25);
            this.labTotal.Name = "labTotal";
            this.labTotal.Size = new Size(34, 13);
            this.labTotal.TabIndex = 4;
            this.labTotal.Text = "总计:";
            // 
            // ColumnCheckBox
            // 
            this.ColumnCheckBox.HeaderText = "选择";
            this.ColumnCheckBox.Name = "ColumnCheckBox";
            this.ColumnCheckBox.Width = 40;
            // 
            // ColumnName
            // 
            this.ColumnName.HeaderText = "好友";
            this.ColumnName.Name = "ColumnName";
            this.ColumnName.Width = 200;
            // 
            // ColumnIncome
            // 
            this.ColumnIncome.HeaderText = "收入";
            this.ColumnIncome.Name = "ColumnIncome";
            this.ColumnIncome.Width = 110;
            // 
            // ColumnID
            // 
            this.ColumnID.HeaderText = "ID";
            this.ColumnID.Name = "ColumnID";
            this.ColumnID.Visible = false;
            // 
            // frmFriendIncome
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(428, 514);
            this.Controls.Add(this.labTotal);
            this.Controls.Add(this.btnAddFriend);
            this.Controls.Add(this.btnDeleteFriend);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dataGridViewIncome);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmFriendIncome";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "好友收入统计";
            this.Load += new EventHandler(this.frmFriendIncome_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewIncome)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
