/*
 * Dialog that edits the sign-in page address stored in the settings of the UserInfo given through
 * User. On load it shows a saved address that contains "http" and adds a status to the title. OK
 * saves through SaveSettings and closes only if that succeeds; otherwise it shows a message and
 * stays open.
 */
using Faster.Entity;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Faster.WinPvZ
{
	public class frmActivity : Form
	{
		private IContainer components;

		private Label label1;

		private Label label2;

		private TextBox txtSignUrl;

		private Button btnOK;

		private Button btnCancel;

		private Label label3;

		/// <summary>
		/// Must be set before the form loads: both Load and SaveSettings dereference User.Settings,
		/// so a null User throws.
		/// </summary>
		private UserInfo user;

		public UserInfo User
		{
			get
			{
				return user;
			}
			set
			{
				user = value;
			}
		}

		public frmActivity()
		{
			InitializeComponent();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			if (!SaveSettings())
			{
				MessageBox.Show("地址不正确!");
				return;
			}
			base.DialogResult = DialogResult.OK;
			Close();
		}

		private bool SaveSettings()
		{
			// Blank input counts as success and leaves the stored SignUrl as it was.
			string text = txtSignUrl.Text.Trim();
			if (string.IsNullOrEmpty(text))
			{
				return true;
			}
			// An address without "http" is refused, as the load shows only such addresses.
			if (text.IndexOf("http") < 0)
			{
				return false;
			}
			User.Settings.SignUrl = text;
			return true;
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			// When the form is shown with ShowDialog, setting DialogResult closes it without
			// saving.
			base.DialogResult = DialogResult.Cancel;
		}

		private void frmActivity_Load(object sender, EventArgs e)
		{
			bool isSet = false;
			if (!string.IsNullOrEmpty(User.Settings.SignUrl) && User.Settings.SignUrl.IndexOf("http") > -1)
			{
				isSet = true;
				txtSignUrl.Text = User.Settings.SignUrl;
			}
			base.Text += (isSet ? "--已设置成功" : "--未设置");
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(frmActivity));
			this.label1 = new Label();
			this.label2 = new Label();
			this.txtSignUrl = new TextBox();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.label3 = new Label();
			base.SuspendLayout();
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(11, 47);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(202, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "请把签到页面的地址复制粘贴到下面:";
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 107);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(91, 13);
			this.label2.TabIndex = 1;
			this.label2.Text = "如不修改请为空";
			this.label2.Visible = false;
			this.txtSignUrl.Location = new System.Drawing.Point(12, 73);
			this.txtSignUrl.Name = "txtSignUrl";
			this.txtSignUrl.Size = new System.Drawing.Size(470, 20);
			this.txtSignUrl.TabIndex = 2;
			this.btnOK.Location = new System.Drawing.Point(90, 156);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 3;
			this.btnOK.Text = "确定";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new EventHandler(btnOK_Click);
			this.btnCancel.Location = new System.Drawing.Point(272, 156);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "取消";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new EventHandler(btnCancel_Click);
			this.label3.AutoSize = true;
			this.label3.ForeColor = SystemColors.ControlText;
			this.label3.Location = new System.Drawing.Point(11, 13);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(256, 13);
			this.label3.TabIndex = 5;
			this.label3.Text = "说明: 勾了自动活跃度就会自动领取活跃度宝箱!";
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(494, 204);
			base.Controls.Add(this.label3);
			base.Controls.Add(this.btnCancel);
			base.Controls.Add(this.btnOK);
			base.Controls.Add(this.txtSignUrl);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.label1);
			base.Icon = (Icon)resources.GetObject("$this.Icon");
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "frmActivity";
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "设置签到地址";
			base.Load += new EventHandler(frmActivity_Load);
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
