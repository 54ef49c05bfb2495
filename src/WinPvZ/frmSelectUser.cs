using Faster.Entity;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Faster.WinPvZ
{
    /// <summary>
    /// 选择帐号: 从狼群好友(其他帐号)中选一个
    /// </summary>
    public class frmSelectUser : Form
    {
        private IContainer components = null;
        private ListBox listUsers;
        private Button btnOK;
        private Button btnCancel;

        public UserInfo User { get; set; }

        public List<UserInfo> RelationUsers { get; set; }

        /// <summary>
        /// 确定后选中的帐号
        /// </summary>
        public UserInfo SelectedUser { get; set; }

        public frmSelectUser()
        {
            this.InitializeComponent();
        }

        private void frmSelectUser_Load(object sender, EventArgs e)
        {
            if (RelationUsers == null)
            {
                return;
            }
            foreach (UserInfo user in RelationUsers)
            {
                if (!user.Equals(User))
                {
                    this.listUsers.Items.Add(user);
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.SelectedUser = this.listUsers.SelectedItem as UserInfo;
            if (this.SelectedUser == null)
            {
                MessageBox.Show("请先选择一个帐号!");
                return;
            }
            base.DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.listUsers = new System.Windows.Forms.ListBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listUsers
            // 
            this.listUsers.Location = new System.Drawing.Point(12, 12);
            this.listUsers.Name = "listUsers";
            this.listUsers.Size = new System.Drawing.Size(240, 200);
            this.listUsers.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(40, 222);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(150, 222);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmSelectUser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(264, 257);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.listUsers);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSelectUser";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "选择帐号";
            this.Load += new System.EventHandler(this.frmSelectUser_Load);
            this.ResumeLayout(false);
        }
    }
}
