/*
 * Edits the auto-use rules in User.Settings.AutoUsePropsList: two items with thresholds typed into
 * text boxes, and one item that is only on or off. Load copies stored entries into the controls,
 * and FormClosing replaces the list from them, so User must be assigned before the form is shown.
 */
using Faster.Entity;
using Faster.GameBLL;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
namespace Faster.WinPvZ
{
	public class frmAutoUse : Form
	{
		private IContainer components = null;

		private CheckBox checkBoxG;

		private CheckBox checkBoxZ;

		private TextBox txtG;

		private TextBox txtZ;

		private CheckBox checkBoxVipbox;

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

		public frmAutoUse()
		{
			InitializeComponent();
		}

		private void frmAutoUse_Load(object sender, EventArgs e)
		{
			if (User.Settings.AutoUsePropsList != null)
			{
				foreach (PropsInfo autoUseProps in User.Settings.AutoUsePropsList)
				{
					// ID 108 pairs with checkBoxG and txtG, and 107 with checkBoxZ and txtZ; each
					// restores its stored Number. 497 restores only the tick. With no stored
					// entry, the text boxes keep their designer defaults of 5 and 8.
					if (autoUseProps.ID == 108)
					{
						checkBoxG.Checked = true;
						txtG.Text = autoUseProps.Number.ToString();
					}
					else if (autoUseProps.ID == 107)
					{
						checkBoxZ.Checked = true;
						txtZ.Text = autoUseProps.Number.ToString();
					}
					else if (autoUseProps.ID == 497)
					{
						checkBoxVipbox.Checked = true;
					}
				}
			}
		}

		private void frmAutoUse_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (User.Settings.AutoUsePropsList == null)
			{
				User.Settings.AutoUsePropsList = new List<PropsInfo>();
			}
			else
			{
				User.Settings.AutoUsePropsList.Clear();
			}
			if (checkBoxG.Checked)
			{
				PropsInfo propsInfo = new PropsInfo();
				propsInfo.ID = 108;
				// The text is converted with 0 passed as the fallback value to Utility.ToInt32.
				propsInfo.Number = Utility.ToInt32(txtG.Text, 0);
				User.Settings.AutoUsePropsList.Add(propsInfo);
			}
			if (checkBoxZ.Checked)
			{
				PropsInfo propsInfo2 = new PropsInfo();
				propsInfo2.ID = 107;
				propsInfo2.Number = Utility.ToInt32(txtZ.Text, 0);
				User.Settings.AutoUsePropsList.Add(propsInfo2);
			}
			if (checkBoxVipbox.Checked)
			{
				PropsInfo propsInfo3 = new PropsInfo();
				propsInfo3.ID = 497;
				// This entry always carries Number 1; the form has no count field for it.
				propsInfo3.Number = 1;
				User.Settings.AutoUsePropsList.Add(propsInfo3);
			}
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
			ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(Faster.WinPvZ.frmAutoUse));
			checkBoxG = new System.Windows.Forms.CheckBox();
			checkBoxZ = new System.Windows.Forms.CheckBox();
			txtG = new System.Windows.Forms.TextBox();
			txtZ = new System.Windows.Forms.TextBox();
			checkBoxVipbox = new System.Windows.Forms.CheckBox();
			SuspendLayout();
			checkBoxG.AutoSize = true;
			checkBoxG.Location = new System.Drawing.Point(16, 14);
			checkBoxG.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			checkBoxG.Name = "checkBoxG";
			checkBoxG.Size = new System.Drawing.Size(240, 19);
			checkBoxG.TabIndex = 0;
			checkBoxG.Text = "自动使用高级礼券, 当数量大于";
			checkBoxG.UseVisualStyleBackColor = true;
			checkBoxZ.AutoSize = true;
			checkBoxZ.Location = new System.Drawing.Point(16, 61);
			checkBoxZ.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			checkBoxZ.Name = "checkBoxZ";
			checkBoxZ.Size = new System.Drawing.Size(240, 19);
			checkBoxZ.TabIndex = 1;
			checkBoxZ.Text = "自动使用中级礼券, 当数量大于";
			checkBoxZ.UseVisualStyleBackColor = true;
			txtG.Location = new System.Drawing.Point(272, 13);
			txtG.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			txtG.Name = "txtG";
			txtG.Size = new System.Drawing.Size(60, 25);
			txtG.TabIndex = 2;
			txtG.Text = "5";
			txtZ.Location = new System.Drawing.Point(271, 59);
			txtZ.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			txtZ.Name = "txtZ";
			txtZ.Size = new System.Drawing.Size(60, 25);
			txtZ.TabIndex = 3;
			txtZ.Text = "8";
			checkBoxVipbox.AutoSize = true;
			checkBoxVipbox.Location = new System.Drawing.Point(16, 108);
			checkBoxVipbox.Name = "checkBoxVipbox";
			checkBoxVipbox.Size = new System.Drawing.Size(143, 19);
			checkBoxVipbox.TabIndex = 4;
			checkBoxVipbox.Text = "自动使用vip宝箱";
			checkBoxVipbox.UseVisualStyleBackColor = true;
			base.AutoScaleDimensions = new System.Drawing.SizeF(8f, 15f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(420, 332);
			base.Controls.Add(checkBoxVipbox);
			base.Controls.Add(txtZ);
			base.Controls.Add(txtG);
			base.Controls.Add(checkBoxZ);
			base.Controls.Add(checkBoxG);
			base.Icon = (System.Drawing.Icon)componentResourceManager.GetObject("$this.Icon");
			base.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			base.MaximizeBox = false;
			base.Name = "frmAutoUse";
			base.ShowInTaskbar = false;
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			Text = "自动使用物品";
			base.FormClosing += new System.Windows.Forms.FormClosingEventHandler(frmAutoUse_FormClosing);
			base.Load += new System.EventHandler(frmAutoUse_Load);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
