using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Faster.GameBLL;

namespace Faster.WinPvZ
{
    /// <summary>
    /// 软件注册: 显示机器码,校验注册码。注册码放在程序目录的RegCode.txt,第一行是注册码,
    /// 之后各行是功能的激活码(第二行宝石,第三行商铺)。
    /// </summary>
    public class frmRegSoft : Form
    {
        private IContainer components = null;
        private Label label1;
        private Label label2;
        private TextBox txtMachineCode;
        private TextBox txtRegCode;
        private Button btnReg;

        public frmRegSoft()
        {
            this.InitializeComponent();
        }

        private static string RegFileName
        {
            get { return Path.Combine(Application.StartupPath, "RegCode.txt"); }
        }

        /// <summary>
        /// 保存的注册码各行,没有时为空
        /// </summary>
        private static string[] ReadCodes()
        {
            if (!File.Exists(RegFileName))
            {
                return new string[] { "" };
            }
            return File.ReadAllText(RegFileName).Split(new string[] { "\r\n" }, StringSplitOptions.None);
        }

        /// <summary>
        /// 第line行起的激活码是否对本机有效
        /// </summary>
        private static bool IsActivated(int line)
        {
            string[] codes = ReadCodes();
            if (codes.Length <= line)
            {
                return false;
            }
            return LKSDNFNDHLAGHHGBFLSDHFLKSHDLKJFHS.NHGTFEDRGYJHFCCJHJKHGKJFGJYFGHDYRTDFKUY(LKSDNFNDHLAGHHGBFLSDHFLKSHDLKJFHS.REALCODE(),
                string.Join("\r\n", codes, line, codes.Length - line));
        }

        /// <summary>
        /// 是否已注册
        /// </summary>
        public static bool IsSoftReg()
        {
            return LKSDNFNDHLAGHHGBFLSDHFLKSHDLKJFHS.ASDFGKGHGJYUGULKHGHLJKGJHKGKJGKJGKJGJKLGJKHGKJGKJ(ReadCodes()[0].Trim());
        }

        /// <summary>
        /// 是否开通宝石功能
        /// </summary>
        public static bool CanUseStone()
        {
            return IsActivated(1);
        }

        /// <summary>
        /// 是否开通商铺
        /// </summary>
        public static bool CanUseShop()
        {
            return IsActivated(2);
        }

        private void frmRegSoft_Load(object sender, EventArgs e)
        {
            this.txtMachineCode.Text = LKSDNFNDHLAGHHGBFLSDHFLKSHDLKJFHS.CCODESDFJKLSHDFKLJHSKHFLKSD();
        }

        /// <summary>
        /// 注册码校验通过才保存,重启后生效
        /// </summary>
        private void btnReg_Click(object sender, EventArgs e)
        {
            string code = this.txtRegCode.Text.Trim();
            if (!LKSDNFNDHLAGHHGBFLSDHFLKSHDLKJFHS.ASDFGKGHGJYUGULKHGHLJKGJHKGKJGKJGKJGJKLGJKHGKJGKJ(code.Split(new string[] { "\r\n" }, StringSplitOptions.None)[0].Trim()))
            {
                MessageBox.Show("注册码不正确!");
                return;
            }
            File.WriteAllText(RegFileName, code);
            MessageBox.Show("注册成功,重启软件后生效!");
            base.DialogResult = DialogResult.OK;
            Close();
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
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtMachineCode = new System.Windows.Forms.TextBox();
            this.txtRegCode = new System.Windows.Forms.TextBox();
            this.btnReg = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "机器码:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(47, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "注册码:";
            // 
            // txtMachineCode
            // 
            this.txtMachineCode.Location = new System.Drawing.Point(65, 12);
            this.txtMachineCode.Name = "txtMachineCode";
            this.txtMachineCode.ReadOnly = true;
            this.txtMachineCode.Size = new System.Drawing.Size(300, 21);
            this.txtMachineCode.TabIndex = 2;
            // 
            // txtRegCode
            // 
            this.txtRegCode.Location = new System.Drawing.Point(65, 42);
            this.txtRegCode.Multiline = true;
            this.txtRegCode.Name = "txtRegCode";
            this.txtRegCode.Size = new System.Drawing.Size(300, 60);
            this.txtRegCode.TabIndex = 3;
            // 
            // btnReg
            // 
            this.btnReg.Location = new System.Drawing.Point(160, 112);
            this.btnReg.Name = "btnReg";
            this.btnReg.Size = new System.Drawing.Size(75, 23);
            this.btnReg.TabIndex = 4;
            this.btnReg.Text = "注册";
            this.btnReg.UseVisualStyleBackColor = true;
            this.btnReg.Click += new System.EventHandler(this.btnReg_Click);
            // 
            // frmRegSoft
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 150);
            this.Controls.Add(this.btnReg);
            this.Controls.Add(this.txtRegCode);
            this.Controls.Add(this.txtMachineCode);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRegSoft";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "软件注册";
            this.Load += new System.EventHandler(this.frmRegSoft_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
