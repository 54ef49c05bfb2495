namespace Faster.WinPvZ
{
    partial class frmEvolution
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEvolution));
            this.label1 = new System.Windows.Forms.Label();
            this.listTargetPlant = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.labelOriginalName = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.linkLabelBuy = new System.Windows.Forms.LinkLabel();
            this.label6 = new System.Windows.Forms.Label();
            this.txtTargetID = new System.Windows.Forms.TextBox();
            this.labelTargetName = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtLine = new System.Windows.Forms.TextBox();
            this.btnFindLine = new System.Windows.Forms.Button();
            this.listLine = new System.Windows.Forms.ComboBox();
            this.btnEvolution = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.txtTypeID = new System.Windows.Forms.TextBox();
            this.listSearchResult = new System.Windows.Forms.ComboBox();
            this.btnSearch = new System.Windows.Forms.Button();
            this.txtKey = new System.Windows.Forms.TextBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 33);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(45, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "编号:";
            // 
            // listTargetPlant
            // 
            this.listTargetPlant.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.listTargetPlant.FormattingEnabled = true;
            this.listTargetPlant.Location = new System.Drawing.Point(165, 62);
            this.listTargetPlant.Name = "listTargetPlant";
            this.listTargetPlant.Size = new System.Drawing.Size(256, 23);
            this.listTargetPlant.TabIndex = 1;
            this.listTargetPlant.SelectedIndexChanged += new System.EventHandler(this.listTargetPlant_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 13);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(90, 15);
            this.label2.TabIndex = 2;
            this.label2.Text = "待进化植物:";
            // 
            // labelOriginalName
            // 
            this.labelOriginalName.AutoSize = true;
            this.labelOriginalName.Location = new System.Drawing.Point(105, 13);
            this.labelOriginalName.Name = "labelOriginalName";
            this.labelOriginalName.Size = new System.Drawing.Size(55, 15);
            this.labelOriginalName.TabIndex = 3;
            this.labelOriginalName.Text = "label3";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtKey);
            this.groupBox1.Controls.Add(this.btnSearch);
            this.groupBox1.Controls.Add(this.listSearchResult);
            this.groupBox1.Controls.Add(this.linkLabelBuy);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.txtTargetID);
            this.groupBox1.Controls.Add(this.labelTargetName);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.listTargetPlant);
            this.groupBox1.Location = new System.Drawing.Point(12, 49);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(503, 150);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "目标植物";
            // 
            // linkLabelBuy
            // 
            this.linkLabelBuy.AutoSize = true;
            this.linkLabelBuy.Location = new System.Drawing.Point(450, 64);
            this.linkLabelBuy.Name = "linkLabelBuy";
            this.linkLabelBuy.Size = new System.Drawing.Size(37, 15);
            this.linkLabelBuy.TabIndex = 8;
            this.linkLabelBuy.TabStop = true;
            this.linkLabelBuy.Text = "购买";
            this.linkLabelBuy.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelBuy_LinkClicked);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.Red;
            this.label6.Location = new System.Drawing.Point(330, 33);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(157, 15);
            this.label6.TabIndex = 7;
            this.label6.Text = "编号可以到图鉴中寻找";
            // 
            // txtTargetID
            // 
            this.txtTargetID.Enabled = false;
            this.txtTargetID.Location = new System.Drawing.Point(62, 28);
            this.txtTargetID.Name = "txtTargetID";
            this.txtTargetID.Size = new System.Drawing.Size(91, 25);
            this.txtTargetID.TabIndex = 6;
            this.txtTargetID.TextChanged += new System.EventHandler(this.txtTargetID_TextChanged);
            // 
            // labelTargetName
            // 
            this.labelTargetName.AutoSize = true;
            this.labelTargetName.Location = new System.Drawing.Point(207, 34);
            this.labelTargetName.Name = "labelTargetName";
            this.labelTargetName.Size = new System.Drawing.Size(0, 15);
            this.labelTargetName.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(9, 65);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(105, 15);
            this.label3.TabIndex = 3;
            this.label3.Text = "已购目标植物:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(162, 33);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(45, 15);
            this.label4.TabIndex = 2;
            this.label4.Text = "名称:";
            // 
            // txtLine
            // 
            this.txtLine.Location = new System.Drawing.Point(12, 205);
            this.txtLine.Multiline = true;
            this.txtLine.Name = "txtLine";
            this.txtLine.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtLine.Size = new System.Drawing.Size(503, 493);
            this.txtLine.TabIndex = 5;
            // 
            // btnFindLine
            // 
            this.btnFindLine.Location = new System.Drawing.Point(537, 114);
            this.btnFindLine.Name = "btnFindLine";
            this.btnFindLine.Size = new System.Drawing.Size(173, 31);
            this.btnFindLine.TabIndex = 6;
            this.btnFindLine.Text = "①寻找进化路线";
            this.btnFindLine.UseVisualStyleBackColor = true;
            this.btnFindLine.Click += new System.EventHandler(this.btnFindLine_Click);
            // 
            // listLine
            // 
            this.listLine.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.listLine.FormattingEnabled = true;
            this.listLine.Location = new System.Drawing.Point(537, 205);
            this.listLine.Name = "listLine";
            this.listLine.Size = new System.Drawing.Size(181, 23);
            this.listLine.TabIndex = 7;
            // 
            // btnEvolution
            // 
            this.btnEvolution.Location = new System.Drawing.Point(537, 282);
            this.btnEvolution.Name = "btnEvolution";
            this.btnEvolution.Size = new System.Drawing.Size(181, 31);
            this.btnEvolution.TabIndex = 8;
            this.btnEvolution.Text = "③  开始 进化";
            this.btnEvolution.UseVisualStyleBackColor = true;
            this.btnEvolution.Click += new System.EventHandler(this.btnEvolution_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(567, 184);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(120, 15);
            this.label5.TabIndex = 9;
            this.label5.Text = "② 选择进化路线";
            // 
            // txtTypeID
            // 
            this.txtTypeID.Location = new System.Drawing.Point(537, 61);
            this.txtTypeID.Name = "txtTypeID";
            this.txtTypeID.Size = new System.Drawing.Size(100, 25);
            this.txtTypeID.TabIndex = 10;
            this.txtTypeID.Visible = false;
            // 
            // listSearchResult
            // 
            this.listSearchResult.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.listSearchResult.FormattingEnabled = true;
            this.listSearchResult.Location = new System.Drawing.Point(224, 104);
            this.listSearchResult.Name = "listSearchResult";
            this.listSearchResult.Size = new System.Drawing.Size(197, 23);
            this.listSearchResult.TabIndex = 9;
            this.listSearchResult.SelectedIndexChanged += new System.EventHandler(this.listSearchResult_SelectedIndexChanged);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(163, 103);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(53, 26);
            this.btnSearch.TabIndex = 10;
            this.btnSearch.Text = "搜索";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // txtKey
            // 
            this.txtKey.Location = new System.Drawing.Point(12, 104);
            this.txtKey.Name = "txtKey";
            this.txtKey.Size = new System.Drawing.Size(145, 25);
            this.txtKey.TabIndex = 11;
            // 
            // frmEvolution
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(730, 710);
            this.Controls.Add(this.txtTypeID);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.btnEvolution);
            this.Controls.Add(this.listLine);
            this.Controls.Add(this.btnFindLine);
            this.Controls.Add(this.txtLine);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.labelOriginalName);
            this.Controls.Add(this.label2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEvolution";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "植物进化";
            this.Load += new System.EventHandler(this.frmEvolution_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox listTargetPlant;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label labelOriginalName;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtLine;
        private System.Windows.Forms.Button btnFindLine;
        private System.Windows.Forms.ComboBox listLine;
        private System.Windows.Forms.Button btnEvolution;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtTargetID;
        private System.Windows.Forms.Label labelTargetName;
        private System.Windows.Forms.LinkLabel linkLabelBuy;
        private System.Windows.Forms.TextBox txtTypeID;
        private System.Windows.Forms.TextBox txtKey;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.ComboBox listSearchResult;
    }
}
