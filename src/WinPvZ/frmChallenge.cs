/*
 * Edits the arena challenge settings on User.Settings: which of three radio options to target, an
 * optional total-number limit, AutoChallengeBook, and an optional start time. Load fills the
 * controls and FormClosing writes them back. setUserTime and getUserTime convert between the
 * stored DateTime and "H:MM" text. Without a registered license, the limit is forced on and capped
 * at 4.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Faster.Entity;
using Faster.GameBLL;
namespace Faster.WinPvZ
{
	public class frmChallenge : Form
	{
		private IContainer components = null;

		private RadioButton radioButtonUP;

		private RadioButton radioButtonMid;

		private RadioButton radioButtonLower;

		private CheckBox checkBoxChallengeNumber;

		private TextBox txtChallengeNumber;

		private CheckBox checkBoxUserChallengeBook;

		private Label label1;

		private CheckBox checkBoxChallengeTime;

		private TextBox txtChallengeTime;

		private UserInfo m_user;

		public UserInfo User
		{
			get
			{
				return m_user;
			}
			set
			{
				m_user = value;
			}
		}

		public frmChallenge()
		{
			InitializeComponent();
		}

		private void frmChallenge_Load(object sender, EventArgs e)
		{
			// ChallengeRange values 0, 1 and 2 select the three radio buttons. Any other value
			// leaves all three unchecked, and FormClosing then keeps the stored value unchanged.
			radioButtonUP.Checked = (User.Settings.ChallengeRange == 0);
			radioButtonMid.Checked = (User.Settings.ChallengeRange == 1);
			radioButtonLower.Checked = (User.Settings.ChallengeRange == 2);
			checkBoxChallengeNumber.Checked = User.Settings.EnableChallengeTotalNumber;
			checkBoxUserChallengeBook.Checked = User.Settings.AutoChallengeBook;
			txtChallengeNumber.Text = User.Settings.ChallengeTotalNumber.ToString();
			checkBoxChallengeTime.Checked = User.Settings.EnableChallengeTime;
			txtChallengeTime.Text = getUserTime(User.Settings.ChallengeTime);
			// Unregistered copies cannot turn the limit off: the box is forced on and disabled.
			if (!LicenseHelper.Instance.IsReg)
			{
				checkBoxChallengeNumber.Checked = true;
				checkBoxChallengeNumber.Enabled = false;
			}
		}

		private void frmChallenge_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (radioButtonUP.Checked)
			{
				User.Settings.ChallengeRange = 0;
			}
			else if (radioButtonMid.Checked)
			{
				User.Settings.ChallengeRange = 1;
			}
			else if (radioButtonLower.Checked)
			{
				User.Settings.ChallengeRange = 2;
			}
			User.Settings.EnableChallengeTotalNumber = checkBoxChallengeNumber.Checked;
			User.Settings.AutoChallengeBook = checkBoxUserChallengeBook.Checked;
			// The current total is passed to Utility.ToInt32 as the fallback value.
			User.Settings.ChallengeTotalNumber = Utility.ToInt32(txtChallengeNumber.Text.Trim(), User.Settings.ChallengeTotalNumber);
			User.Settings.EnableChallengeTime = checkBoxChallengeTime.Checked;
			User.Settings.ChallengeTime = setUserTime(User.Settings.ChallengeTime, txtChallengeTime.Text);
			// This runs after the parse, so an unregistered user who types 10 ends up with 4 and
			// sees the message.
			if (!LicenseHelper.Instance.IsReg && User.Settings.ChallengeTotalNumber > 4)
			{
				User.Settings.ChallengeTotalNumber = 4;
				MessageBox.Show("未注册版每天最多打4场");
			}
		}

		/// <summary>
		/// Turns "H:MM" into a time on a fixed date, where only hour and minute count. "3:45" gives
		/// 03:45. Text that does not split into exactly two parts, or an hour or minute out of
		/// range, returns baseTime unchanged.
		/// </summary>
		private DateTime setUserTime(DateTime baseTime, string text)
		{
			// With RemoveEmptyEntries, "3:" yields one part and is rejected, while "3::45" still
			// yields two parts, "3" and "45".
			string[] array = text.Split(new string[1] { ":" }, StringSplitOptions.RemoveEmptyEntries);
			if (array.Length != 2)
			{
				return baseTime;
			}
			int hour = Utility.ToInt32(array[0], baseTime.Hour);
			int minute = Utility.ToInt32(array[1], baseTime.Minute);
			if (hour < 0 || hour > 23 || minute < 0 || minute > 59)
			{
				return baseTime;
			}
			DateTime result = new DateTime(2000, 1, 1, hour, minute, 0);
			return result;
		}

		private string getUserTime(DateTime baseTime)
		{
			// Only minutes are padded: 3:05 gives "3:05" and 14:30 gives "14:30", which
			// setUserTime accepts back.
			string text = string.Format("{0}:", baseTime.Hour);
			if (baseTime.Minute < 10)
			{
				text += "0";
			}
			return text + baseTime.Minute;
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
			radioButtonUP = new System.Windows.Forms.RadioButton();
			radioButtonMid = new System.Windows.Forms.RadioButton();
			radioButtonLower = new System.Windows.Forms.RadioButton();
			checkBoxChallengeNumber = new System.Windows.Forms.CheckBox();
			txtChallengeNumber = new System.Windows.Forms.TextBox();
			checkBoxUserChallengeBook = new System.Windows.Forms.CheckBox();
			label1 = new System.Windows.Forms.Label();
			checkBoxChallengeTime = new System.Windows.Forms.CheckBox();
			txtChallengeTime = new System.Windows.Forms.TextBox();
			SuspendLayout();
			radioButtonUP.AutoSize = true;
			radioButtonUP.Location = new System.Drawing.Point(19, 10);
			radioButtonUP.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			radioButtonUP.Name = "radioButtonUP";
			radioButtonUP.Size = new System.Drawing.Size(127, 21);
			radioButtonUP.TabIndex = 3;
			radioButtonUP.Text = "挑战排名靠前的";
			radioButtonUP.UseVisualStyleBackColor = true;
			radioButtonMid.AutoSize = true;
			radioButtonMid.Location = new System.Drawing.Point(201, 10);
			radioButtonMid.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			radioButtonMid.Name = "radioButtonMid";
			radioButtonMid.Size = new System.Drawing.Size(127, 21);
			radioButtonMid.TabIndex = 4;
			radioButtonMid.Text = "挑战排名中等的";
			radioButtonMid.UseVisualStyleBackColor = true;
			radioButtonLower.AutoSize = true;
			radioButtonLower.Location = new System.Drawing.Point(385, 10);
			radioButtonLower.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			radioButtonLower.Name = "radioButtonLower";
			radioButtonLower.Size = new System.Drawing.Size(127, 21);
			radioButtonLower.TabIndex = 5;
			radioButtonLower.Text = "挑战排名靠后的";
			radioButtonLower.UseVisualStyleBackColor = true;
			checkBoxChallengeNumber.AutoSize = true;
			checkBoxChallengeNumber.Location = new System.Drawing.Point(19, 89);
			checkBoxChallengeNumber.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			checkBoxChallengeNumber.Name = "checkBoxChallengeNumber";
			checkBoxChallengeNumber.Size = new System.Drawing.Size(118, 21);
			checkBoxChallengeNumber.TabIndex = 6;
			checkBoxChallengeNumber.Text = "限制挑战次数:";
			checkBoxChallengeNumber.UseVisualStyleBackColor = true;
			txtChallengeNumber.Location = new System.Drawing.Point(151, 86);
			txtChallengeNumber.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			txtChallengeNumber.Name = "txtChallengeNumber";
			txtChallengeNumber.Size = new System.Drawing.Size(55, 22);
			txtChallengeNumber.TabIndex = 7;
			checkBoxUserChallengeBook.AutoSize = true;
			checkBoxUserChallengeBook.Location = new System.Drawing.Point(19, 165);
			checkBoxUserChallengeBook.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			checkBoxUserChallengeBook.Name = "checkBoxUserChallengeBook";
			checkBoxUserChallengeBook.Size = new System.Drawing.Size(170, 21);
			checkBoxUserChallengeBook.TabIndex = 8;
			checkBoxUserChallengeBook.Text = "自动使用斗技场挑战书";
			checkBoxUserChallengeBook.UseVisualStyleBackColor = true;
			label1.AutoSize = true;
			label1.Location = new System.Drawing.Point(209, 90);
			label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(22, 17);
			label1.TabIndex = 9;
			label1.Text = "次";
			checkBoxChallengeTime.AutoSize = true;
			checkBoxChallengeTime.Location = new System.Drawing.Point(19, 239);
			checkBoxChallengeTime.Name = "checkBoxChallengeTime";
			checkBoxChallengeTime.Size = new System.Drawing.Size(170, 21);
			checkBoxChallengeTime.TabIndex = 10;
			checkBoxChallengeTime.Text = "启用开始挑战时间设置";
			checkBoxChallengeTime.UseVisualStyleBackColor = true;
			txtChallengeTime.Location = new System.Drawing.Point(207, 237);
			txtChallengeTime.Name = "txtChallengeTime";
			txtChallengeTime.Size = new System.Drawing.Size(100, 22);
			txtChallengeTime.TabIndex = 11;
			txtChallengeTime.Text = "3:45";
			base.AutoScaleDimensions = new System.Drawing.SizeF(8f, 16f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(581, 313);
			base.Controls.Add(txtChallengeTime);
			base.Controls.Add(checkBoxChallengeTime);
			base.Controls.Add(label1);
			base.Controls.Add(checkBoxUserChallengeBook);
			base.Controls.Add(txtChallengeNumber);
			base.Controls.Add(checkBoxChallengeNumber);
			base.Controls.Add(radioButtonLower);
			base.Controls.Add(radioButtonMid);
			base.Controls.Add(radioButtonUP);
			base.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "frmChallenge";
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			Text = "斗技场设置";
			base.FormClosing += new System.Windows.Forms.FormClosingEventHandler(frmChallenge_FormClosing);
			base.Load += new System.EventHandler(frmChallenge_Load);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
