/*
 * Shows a settings dialog for two appSettings keys, EnableHotKey and ClearLogDays. On Load it
 * reads them into a checkbox and a day-count box, and on FormClosing it writes them back to the
 * executable's config file. The hot key is stored as "1" or "0". ClearLogDays holds the typed day
 * count when its box is ticked and "0" otherwise, and a stored 0 unticks the box on the next load.
 */
using System;
using System.Windows.Forms;
using Faster.WinPvZ;
using System.Configuration;
using System.ComponentModel;
using System.Drawing;
using System.Web;

namespace Faster.WinPvZ
{
    public class frmSysSetting : Form
    {
        private IContainer components = null;
        private CheckBox checkBoxHotKey;
        private CheckBox ckbClearLog;
        private Label label1;
        private TextBox txtClearyLogDays;
        public frmSysSetting()
        {
            this.InitializeComponent();
        }

        private void frmSysSetting_Load(object sender, EventArgs e)
        {
            this.checkBoxHotKey.Checked = ConfigurationManager.AppSettings["EnableHotKey"] == "1";
            string clearDaysValue = ConfigurationManager.AppSettings["ClearLogDays"];
            // A missing or empty value returns early and keeps the designer's defaults.
            if (string.IsNullOrEmpty(clearDaysValue))
            {
                return;
            }
            // Text that is not a number counts as 0, as frmMain reads it when clearing logs.
            int clearDays = Faster.GameBLL.Utility.ToInt32(clearDaysValue, 0);
            // A stored "0" unticks the box and shows 0 days.
            if (clearDays == 0)
            {
                this.ckbClearLog.Checked = false;
                this.txtClearyLogDays.Text = "0";
                return;
            }
            this.ckbClearLog.Checked = true;
            this.txtClearyLogDays.Text = clearDays.ToString();
        }

        /// <summary>
        /// Both settings are written into the program's config file (the one AppSettings reads) and read
        /// back at once.
        /// </summary>
        private void frmSysSetting_FormClosing(object sender, FormClosingEventArgs e)
        {
            ExeConfigurationFileMap file = new ExeConfigurationFileMap();
            file.ExeConfigFilename = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
            Configuration config = ConfigurationManager.OpenMappedExeConfiguration(file, ConfigurationUserLevel.None);
            // Removing before adding means the new value replaces any old one.
            config.AppSettings.Settings.Remove("EnableHotKey");
            config.AppSettings.Settings.Add("EnableHotKey", this.checkBoxHotKey.Checked ? "1" : "0");
            string clearDays = "0";
            if(this.ckbClearLog.Checked)
            {
                // The text is saved as typed, with no check that it is a number.
                clearDays = this.txtClearyLogDays.Text;
            }
            config.AppSettings.Settings.Remove("ClearLogDays");
            config.AppSettings.Settings.Add("ClearLogDays", clearDays);
            config.Save(ConfigurationSaveMode.Modified);
            // Clears the cached section so the next AppSettings read, such as reopening this form,
            // sees the saved values.
            ConfigurationManager.RefreshSection("appSettings");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The log box starts ticked with 7 days.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSysSetting));
            this.checkBoxHotKey = new System.Windows.Forms.CheckBox();
            this.ckbClearLog = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtClearyLogDays = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // checkBoxHotKey
            // 
            this.checkBoxHotKey.AutoSize = true;
            this.checkBoxHotKey.Location = new System.Drawing.Point(24, 26);
            this.checkBoxHotKey.Name = "checkBoxHotKey";
            this.checkBoxHotKey.Size = new System.Drawing.Size(198, 16);
            this.checkBoxHotKey.TabIndex = 0;
            this.checkBoxHotKey.Text = "启用快捷键(Ctrl+Shift+Alt+F9)";
            this.checkBoxHotKey.UseVisualStyleBackColor = true;
            // 
            // ckbClearLog
            // 
            this.ckbClearLog.AutoSize = true;
            this.ckbClearLog.Checked = true;
            this.ckbClearLog.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbClearLog.Location = new System.Drawing.Point(24, 60);
            this.ckbClearLog.Name = "ckbClearLog";
            this.ckbClearLog.Size = new System.Drawing.Size(60, 16);
            this.ckbClearLog.TabIndex = 1;
            this.ckbClearLog.Text = "仅保留";
            this.ckbClearLog.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(134, 62);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "天的运行日志";
            // 
            // txtClearyLogDays
            // 
            this.txtClearyLogDays.Location = new System.Drawing.Point(88, 57);
            this.txtClearyLogDays.Name = "txtClearyLogDays";
            this.txtClearyLogDays.Size = new System.Drawing.Size(38, 21);
            this.txtClearyLogDays.TabIndex = 3;
            this.txtClearyLogDays.Text = "7";
            // 
            // frmSysSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(329, 212);
            this.Controls.Add(this.txtClearyLogDays);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ckbClearLog);
            this.Controls.Add(this.checkBoxHotKey);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSysSetting";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "系统设置";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSysSetting_FormClosing);
            this.Load += new System.EventHandler(this.frmSysSetting_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
