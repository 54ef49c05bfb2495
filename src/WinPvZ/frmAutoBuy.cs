/*
 * Lets the user pick items to buy automatically and stores the choice in
 * User.Settings.AutoBuyProps as PropsInfo entries. User must be set before the form loads, because
 * both handlers read User.Settings without a null check. Load ticks one checkbox for each
 * recognised ID. FormClosing then rebuilds the list from the checkboxes, so the settings change
 * only when the form closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Faster.Entity;
namespace Faster.WinPvZ
{
	public class frmAutoBuy : Form
	{
		private IContainer components = null;

		private CheckBox m_checkBoxGJXP;

		private CheckBox m_checkBoxSZS;

		private CheckBox m_checkBoxZJXP;

		private CheckBox m_checkBoxDJXP;

		private CheckBox m_checkBoxTZS;

		private ComboBox m_comboBoxSZS;

		private ComboBox m_comboBoxGJXP;

		private ComboBox m_comboBoxZJXP;

		private ComboBox m_comboBoxDJXP;

		private GroupBox m_groupBox1;

		private GroupBox m_groupBox2;

		private CheckBox m_checkBoxDLB;

		/// <summary>
		/// Assigned by the caller; both event handlers read and write its Settings.
		/// </summary>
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

		public frmAutoBuy()
		{
			InitializeComponent();
		}

		private void frmAutoBuy_Load(object sender, EventArgs e)
		{
			// A null or empty list leaves every checkbox unchecked, as the designer sets it. Only
			// the ID is used here; the stored Number is not read back.
			if (User.Settings.AutoBuyProps != null && User.Settings.AutoBuyProps.Count >= 1)
			{
				foreach (PropsInfo autoBuyProp in User.Settings.AutoBuyProps)
				{
					// IDs outside these six cases are skipped, and a duplicate ID just checks the
					// same box again.
					switch (autoBuyProp.ID)
					{
					case 1006:
						m_checkBoxTZS.Checked = true;
						break;
					case 1018:
						m_checkBoxSZS.Checked = true;
						break;
					case 1015:
						m_checkBoxGJXP.Checked = true;
						break;
					case 1014:
						m_checkBoxZJXP.Checked = true;
						break;
					case 1013:
						m_checkBoxDJXP.Checked = true;
						break;
					case 2473:
						m_checkBoxDLB.Checked = true;
						break;
					}
				}
			}
		}

		private void frmAutoBuy_FormClosing(object sender, FormClosingEventArgs e)
		{
			// The list is emptied rather than merged, so each checked box yields exactly one entry
			// and unchecking a box removes its item.
			if (User.Settings.AutoBuyProps == null)
			{
				User.Settings.AutoBuyProps = new List<PropsInfo>();
			}
			else
			{
				User.Settings.AutoBuyProps.Clear();
			}
			if (m_checkBoxTZS.Checked)
			{
				PropsInfo propsInfo = new PropsInfo();
				propsInfo.ID = 1006;
				// Quantities are fixed for each item (3 here, 6 for 1018, 2 for 2473), whatever
				// Number was loaded.
				propsInfo.Number = 3;
				User.Settings.AutoBuyProps.Add(propsInfo);
			}
			if (m_checkBoxSZS.Checked)
			{
				PropsInfo propsInfo2 = new PropsInfo();
				propsInfo2.ID = 1018;
				propsInfo2.Number = 6;
				User.Settings.AutoBuyProps.Add(propsInfo2);
			}
			if (m_checkBoxGJXP.Checked)
			{
				PropsInfo propsInfo3 = new PropsInfo();
				propsInfo3.ID = 1015;
				propsInfo3.Number = 3;
				User.Settings.AutoBuyProps.Add(propsInfo3);
			}
			if (m_checkBoxZJXP.Checked)
			{
				PropsInfo propsInfo4 = new PropsInfo();
				propsInfo4.ID = 1014;
				propsInfo4.Number = 3;
				User.Settings.AutoBuyProps.Add(propsInfo4);
			}
			if (m_checkBoxDJXP.Checked)
			{
				PropsInfo propsInfo5 = new PropsInfo();
				propsInfo5.ID = 1013;
				propsInfo5.Number = 3;
				User.Settings.AutoBuyProps.Add(propsInfo5);
			}
			if (m_checkBoxDLB.Checked)
			{
				PropsInfo propsInfo6 = new PropsInfo();
				propsInfo6.ID = 2473;
				propsInfo6.Number = 2;
				User.Settings.AutoBuyProps.Add(propsInfo6);
			}
		}

		protected override void Dispose(bool disposing)
		{
			// Child controls are released by base.Dispose; components is disposed only when it is
			// not null.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			m_checkBoxTZS = new System.Windows.Forms.CheckBox();
			m_checkBoxSZS = new System.Windows.Forms.CheckBox();
			m_checkBoxGJXP = new System.Windows.Forms.CheckBox();
			m_checkBoxZJXP = new System.Windows.Forms.CheckBox();
			m_checkBoxDJXP = new System.Windows.Forms.CheckBox();
			m_comboBoxSZS = new System.Windows.Forms.ComboBox();
			m_comboBoxGJXP = new System.Windows.Forms.ComboBox();
			m_comboBoxZJXP = new System.Windows.Forms.ComboBox();
			m_comboBoxDJXP = new System.Windows.Forms.ComboBox();
			m_groupBox1 = new System.Windows.Forms.GroupBox();
			m_groupBox2 = new System.Windows.Forms.GroupBox();
			m_checkBoxDLB = new System.Windows.Forms.CheckBox();
			m_groupBox1.SuspendLayout();
			m_groupBox2.SuspendLayout();
			SuspendLayout();
			m_checkBoxTZS.AutoSize = true;
			m_checkBoxTZS.Location = new System.Drawing.Point(8, 18);
			m_checkBoxTZS.Name = "checkBoxTZS";
			m_checkBoxTZS.Size = new System.Drawing.Size(110, 17);
			m_checkBoxTZS.TabIndex = 0;
			m_checkBoxTZS.Text = "自动购买挑战书";
			m_checkBoxTZS.UseVisualStyleBackColor = true;
			m_checkBoxSZS.AutoSize = true;
			m_checkBoxSZS.Location = new System.Drawing.Point(8, 52);
			m_checkBoxSZS.Name = "checkBoxSZS";
			m_checkBoxSZS.Size = new System.Drawing.Size(110, 17);
			m_checkBoxSZS.TabIndex = 1;
			m_checkBoxSZS.Text = "自动购买时之沙";
			m_checkBoxSZS.UseVisualStyleBackColor = true;
			m_checkBoxGJXP.AutoSize = true;
			m_checkBoxGJXP.Location = new System.Drawing.Point(8, 94);
			m_checkBoxGJXP.Name = "checkBoxGJXP";
			m_checkBoxGJXP.Size = new System.Drawing.Size(122, 17);
			m_checkBoxGJXP.TabIndex = 2;
			m_checkBoxGJXP.Text = "自动购买高级血瓶";
			m_checkBoxGJXP.UseVisualStyleBackColor = true;
			m_checkBoxZJXP.AutoSize = true;
			m_checkBoxZJXP.Location = new System.Drawing.Point(8, 137);
			m_checkBoxZJXP.Name = "checkBoxZJXP";
			m_checkBoxZJXP.Size = new System.Drawing.Size(122, 17);
			m_checkBoxZJXP.TabIndex = 3;
			m_checkBoxZJXP.Text = "自动购买中级血瓶";
			m_checkBoxZJXP.UseVisualStyleBackColor = true;
			m_checkBoxDJXP.AutoSize = true;
			m_checkBoxDJXP.Location = new System.Drawing.Point(8, 176);
			m_checkBoxDJXP.Name = "checkBoxDJXP";
			m_checkBoxDJXP.Size = new System.Drawing.Size(122, 17);
			m_checkBoxDJXP.TabIndex = 4;
			m_checkBoxDJXP.Text = "自动购买低级血瓶";
			m_checkBoxDJXP.UseVisualStyleBackColor = true;
			m_comboBoxSZS.FormattingEnabled = true;
			m_comboBoxSZS.Items.AddRange(new object[2]
			{
				"1",
				"2"
			});
			m_comboBoxSZS.Location = new System.Drawing.Point(130, 47);
			m_comboBoxSZS.Name = "comboBoxSZS";
			m_comboBoxSZS.Size = new System.Drawing.Size(67, 21);
			m_comboBoxSZS.TabIndex = 5;
			m_comboBoxSZS.Visible = false;
			m_comboBoxGJXP.FormattingEnabled = true;
			m_comboBoxGJXP.Items.AddRange(new object[3]
			{
				"1",
				"2",
				"3"
			});
			m_comboBoxGJXP.Location = new System.Drawing.Point(130, 89);
			m_comboBoxGJXP.Name = "comboBoxGJXP";
			m_comboBoxGJXP.Size = new System.Drawing.Size(67, 21);
			m_comboBoxGJXP.TabIndex = 6;
			m_comboBoxGJXP.Visible = false;
			m_comboBoxZJXP.FormattingEnabled = true;
			m_comboBoxZJXP.Items.AddRange(new object[3]
			{
				"1",
				"2",
				"3"
			});
			m_comboBoxZJXP.Location = new System.Drawing.Point(130, 132);
			m_comboBoxZJXP.Name = "comboBoxZJXP";
			m_comboBoxZJXP.Size = new System.Drawing.Size(67, 21);
			m_comboBoxZJXP.TabIndex = 7;
			m_comboBoxZJXP.Visible = false;
			m_comboBoxDJXP.FormattingEnabled = true;
			m_comboBoxDJXP.Items.AddRange(new object[3]
			{
				"1",
				"2",
				"3"
			});
			m_comboBoxDJXP.Location = new System.Drawing.Point(130, 171);
			m_comboBoxDJXP.Name = "comboBoxDJXP";
			m_comboBoxDJXP.Size = new System.Drawing.Size(67, 21);
			m_comboBoxDJXP.TabIndex = 8;
			m_comboBoxDJXP.Visible = false;
			m_groupBox1.Controls.Add(m_comboBoxSZS);
			m_groupBox1.Controls.Add(m_comboBoxDJXP);
			m_groupBox1.Controls.Add(m_checkBoxTZS);
			m_groupBox1.Controls.Add(m_comboBoxZJXP);
			m_groupBox1.Controls.Add(m_checkBoxSZS);
			m_groupBox1.Controls.Add(m_comboBoxGJXP);
			m_groupBox1.Controls.Add(m_checkBoxGJXP);
			m_groupBox1.Controls.Add(m_checkBoxZJXP);
			m_groupBox1.Controls.Add(m_checkBoxDJXP);
			m_groupBox1.Location = new System.Drawing.Point(12, 12);
			m_groupBox1.Name = "groupBox1";
			m_groupBox1.Size = new System.Drawing.Size(201, 204);
			m_groupBox1.TabIndex = 9;
			m_groupBox1.TabStop = false;
			m_groupBox1.Text = "礼券自动购买物品";
			m_groupBox2.Controls.Add(m_checkBoxDLB);
			m_groupBox2.Location = new System.Drawing.Point(234, 14);
			m_groupBox2.Name = "groupBox2";
			m_groupBox2.Size = new System.Drawing.Size(174, 201);
			m_groupBox2.TabIndex = 10;
			m_groupBox2.TabStop = false;
			m_groupBox2.Text = "金券自动购买物品";
			m_checkBoxDLB.AutoSize = true;
			m_checkBoxDLB.Location = new System.Drawing.Point(7, 20);
			m_checkBoxDLB.Name = "checkBoxDLB";
			m_checkBoxDLB.Size = new System.Drawing.Size(134, 17);
			m_checkBoxDLB.TabIndex = 0;
			m_checkBoxDLB.Text = "自动购买惊喜大礼包";
			m_checkBoxDLB.UseVisualStyleBackColor = true;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(426, 228);
			base.Controls.Add(m_groupBox2);
			base.Controls.Add(m_groupBox1);
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "frmAutoBuy";
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			Text = "自动购买物品设置";
			base.FormClosing += new System.Windows.Forms.FormClosingEventHandler(frmAutoBuy_FormClosing);
			base.Load += new System.EventHandler(frmAutoBuy_Load);
			m_groupBox1.ResumeLayout(false);
			m_groupBox1.PerformLayout();
			m_groupBox2.ResumeLayout(false);
			m_groupBox2.PerformLayout();
			ResumeLayout(false);
		}
	}
}
