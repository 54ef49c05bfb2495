using System;

namespace Faster.WinPvZ
{
    partial class frmStoneFB
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmStoneFB));
            this.label4 = new System.Windows.Forms.Label();
            this.btnBackupPlants = new System.Windows.Forms.Button();
            this.listBackupPlants = new System.Windows.Forms.ListBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rbtThree = new System.Windows.Forms.RadioButton();
            this.rbtTwo = new System.Windows.Forms.RadioButton();
            this.rbtOne = new System.Windows.Forms.RadioButton();
            this.label11 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.checkBoxEnableFightingBackupLeastCount = new System.Windows.Forms.CheckBox();
            this.txtFightingBackupLeastCount = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.checkBoxEnableFightingLeastCount = new System.Windows.Forms.CheckBox();
            this.txtFightingLeastCount = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.checkBoxAutoUseBigBottles = new System.Windows.Forms.CheckBox();
            this.textBoxAutoUseBigBottles = new System.Windows.Forms.TextBox();
            this.checkBoxAutoUseMidBottles = new System.Windows.Forms.CheckBox();
            this.textBoxAutoUseMidBottles = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.checkBoxAutoUseSmallBottles = new System.Windows.Forms.CheckBox();
            this.textBoxAutoUseSmallBottles = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.labOpenGrid = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.mtxtChallengeTimes = new System.Windows.Forms.MaskedTextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtTotalTimes = new System.Windows.Forms.MaskedTextBox();
            this.ckbAutoUseBook = new System.Windows.Forms.CheckBox();
            this.ckbTotalTimes = new System.Windows.Forms.CheckBox();
            this.comType = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnSelectPlant = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.listPlants = new System.Windows.Forms.ListBox();
            this.listDuplicate = new System.Windows.Forms.ListBox();
            this.listCave = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.txtExitFightingBlood = new System.Windows.Forms.TextBox();
            this.checkBoxExitFightingBlood = new System.Windows.Forms.CheckBox();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(14, 494);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(75, 15);
            this.label4.TabIndex = 31;
            this.label4.Text = "炮灰植物:";
            // 
            // btnBackupPlants
            // 
            this.btnBackupPlants.Location = new System.Drawing.Point(120, 489);
            this.btnBackupPlants.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnBackupPlants.Name = "btnBackupPlants";
            this.btnBackupPlants.Size = new System.Drawing.Size(75, 22);
            this.btnBackupPlants.TabIndex = 30;
            this.btnBackupPlants.Text = "设置...";
            this.btnBackupPlants.UseVisualStyleBackColor = true;
            this.btnBackupPlants.Click += new System.EventHandler(this.btnBackupPlants_Click);
            // 
            // listBackupPlants
            // 
            this.listBackupPlants.FormattingEnabled = true;
            this.listBackupPlants.ItemHeight = 15;
            this.listBackupPlants.Location = new System.Drawing.Point(14, 524);
            this.listBackupPlants.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.listBackupPlants.Name = "listBackupPlants";
            this.listBackupPlants.Size = new System.Drawing.Size(183, 169);
            this.listBackupPlants.TabIndex = 29;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label13);
            this.groupBox2.Controls.Add(this.txtExitFightingBlood);
            this.groupBox2.Controls.Add(this.checkBoxExitFightingBlood);
            this.groupBox2.Controls.Add(this.rbtThree);
            this.groupBox2.Controls.Add(this.rbtTwo);
            this.groupBox2.Controls.Add(this.rbtOne);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.label18);
            this.groupBox2.Controls.Add(this.checkBoxEnableFightingBackupLeastCount);
            this.groupBox2.Controls.Add(this.txtFightingBackupLeastCount);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.checkBoxEnableFightingLeastCount);
            this.groupBox2.Controls.Add(this.txtFightingLeastCount);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.checkBoxAutoUseBigBottles);
            this.groupBox2.Controls.Add(this.textBoxAutoUseBigBottles);
            this.groupBox2.Controls.Add(this.checkBoxAutoUseMidBottles);
            this.groupBox2.Controls.Add(this.textBoxAutoUseMidBottles);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.checkBoxAutoUseSmallBottles);
            this.groupBox2.Controls.Add(this.textBoxAutoUseSmallBottles);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.labOpenGrid);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.mtxtChallengeTimes);
            this.groupBox2.Location = new System.Drawing.Point(253, 164);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox2.Size = new System.Drawing.Size(463, 529);
            this.groupBox2.TabIndex = 28;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "副本设置";
            // 
            // rbtThree
            // 
            this.rbtThree.AutoSize = true;
            this.rbtThree.Location = new System.Drawing.Point(298, 117);
            this.rbtThree.Name = "rbtThree";
            this.rbtThree.Size = new System.Drawing.Size(51, 19);
            this.rbtThree.TabIndex = 44;
            this.rbtThree.TabStop = true;
            this.rbtThree.Text = "3星";
            this.rbtThree.UseVisualStyleBackColor = true;
            // 
            // rbtTwo
            // 
            this.rbtTwo.AutoSize = true;
            this.rbtTwo.Location = new System.Drawing.Point(186, 117);
            this.rbtTwo.Name = "rbtTwo";
            this.rbtTwo.Size = new System.Drawing.Size(51, 19);
            this.rbtTwo.TabIndex = 43;
            this.rbtTwo.TabStop = true;
            this.rbtTwo.Text = "2星";
            this.rbtTwo.UseVisualStyleBackColor = true;
            // 
            // rbtOne
            // 
            this.rbtOne.AutoSize = true;
            this.rbtOne.Location = new System.Drawing.Point(86, 115);
            this.rbtOne.Name = "rbtOne";
            this.rbtOne.Size = new System.Drawing.Size(51, 19);
            this.rbtOne.TabIndex = 42;
            this.rbtOne.TabStop = true;
            this.rbtOne.Text = "1星";
            this.rbtOne.UseVisualStyleBackColor = true;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(19, 115);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(45, 15);
            this.label11.TabIndex = 41;
            this.label11.Text = "难度:";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label18.Location = new System.Drawing.Point(217, 330);
            this.label18.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(203, 15);
            this.label18.TabIndex = 40;
            this.label18.Text = "个时,暂停战斗,等待其他后备";
            // 
            // checkBoxEnableFightingBackupLeastCount
            // 
            this.checkBoxEnableFightingBackupLeastCount.AutoSize = true;
            this.checkBoxEnableFightingBackupLeastCount.ForeColor = System.Drawing.SystemColors.ControlText;
            this.checkBoxEnableFightingBackupLeastCount.Location = new System.Drawing.Point(8, 329);
            this.checkBoxEnableFightingBackupLeastCount.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxEnableFightingBackupLeastCount.Name = "checkBoxEnableFightingBackupLeastCount";
            this.checkBoxEnableFightingBackupLeastCount.Size = new System.Drawing.Size(134, 19);
            this.checkBoxEnableFightingBackupLeastCount.TabIndex = 38;
            this.checkBoxEnableFightingBackupLeastCount.Text = "能参战后备少于";
            this.checkBoxEnableFightingBackupLeastCount.UseVisualStyleBackColor = true;
            // 
            // txtFightingBackupLeastCount
            // 
            this.txtFightingBackupLeastCount.Location = new System.Drawing.Point(156, 326);
            this.txtFightingBackupLeastCount.Margin = new System.Windows.Forms.Padding(4);
            this.txtFightingBackupLeastCount.Name = "txtFightingBackupLeastCount";
            this.txtFightingBackupLeastCount.Size = new System.Drawing.Size(57, 25);
            this.txtFightingBackupLeastCount.TabIndex = 39;
            this.txtFightingBackupLeastCount.Text = "0";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label10.Location = new System.Drawing.Point(217, 300);
            this.label10.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(203, 15);
            this.label10.TabIndex = 37;
            this.label10.Text = "个时,暂停战斗,等待其他主力";
            // 
            // checkBoxEnableFightingLeastCount
            // 
            this.checkBoxEnableFightingLeastCount.AutoSize = true;
            this.checkBoxEnableFightingLeastCount.ForeColor = System.Drawing.SystemColors.ControlText;
            this.checkBoxEnableFightingLeastCount.Location = new System.Drawing.Point(8, 299);
            this.checkBoxEnableFightingLeastCount.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxEnableFightingLeastCount.Name = "checkBoxEnableFightingLeastCount";
            this.checkBoxEnableFightingLeastCount.Size = new System.Drawing.Size(134, 19);
            this.checkBoxEnableFightingLeastCount.TabIndex = 35;
            this.checkBoxEnableFightingLeastCount.Text = "能参战主力少于";
            this.checkBoxEnableFightingLeastCount.UseVisualStyleBackColor = true;
            // 
            // txtFightingLeastCount
            // 
            this.txtFightingLeastCount.Location = new System.Drawing.Point(156, 296);
            this.txtFightingLeastCount.Margin = new System.Windows.Forms.Padding(4);
            this.txtFightingLeastCount.Name = "txtFightingLeastCount";
            this.txtFightingLeastCount.Size = new System.Drawing.Size(57, 25);
            this.txtFightingLeastCount.TabIndex = 36;
            this.txtFightingLeastCount.Text = "3";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(7, 171);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(165, 15);
            this.label9.TabIndex = 24;
            this.label9.Text = "主力是否使用血瓶设置:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(193, 238);
            this.label6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(143, 15);
            this.label6.TabIndex = 20;
            this.label6.Text = "% 自动使用中级血瓶";
            // 
            // checkBoxAutoUseBigBottles
            // 
            this.checkBoxAutoUseBigBottles.AutoSize = true;
            this.checkBoxAutoUseBigBottles.Checked = true;
            this.checkBoxAutoUseBigBottles.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxAutoUseBigBottles.Location = new System.Drawing.Point(7, 201);
            this.checkBoxAutoUseBigBottles.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.checkBoxAutoUseBigBottles.Name = "checkBoxAutoUseBigBottles";
            this.checkBoxAutoUseBigBottles.Size = new System.Drawing.Size(112, 19);
            this.checkBoxAutoUseBigBottles.TabIndex = 15;
            this.checkBoxAutoUseBigBottles.Text = "当血量低于:";
            this.checkBoxAutoUseBigBottles.UseVisualStyleBackColor = true;
            // 
            // textBoxAutoUseBigBottles
            // 
            this.textBoxAutoUseBigBottles.Location = new System.Drawing.Point(129, 198);
            this.textBoxAutoUseBigBottles.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.textBoxAutoUseBigBottles.Name = "textBoxAutoUseBigBottles";
            this.textBoxAutoUseBigBottles.Size = new System.Drawing.Size(52, 25);
            this.textBoxAutoUseBigBottles.TabIndex = 16;
            this.textBoxAutoUseBigBottles.Text = "30";
            // 
            // checkBoxAutoUseMidBottles
            // 
            this.checkBoxAutoUseMidBottles.AutoSize = true;
            this.checkBoxAutoUseMidBottles.Checked = true;
            this.checkBoxAutoUseMidBottles.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxAutoUseMidBottles.Location = new System.Drawing.Point(7, 236);
            this.checkBoxAutoUseMidBottles.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.checkBoxAutoUseMidBottles.Name = "checkBoxAutoUseMidBottles";
            this.checkBoxAutoUseMidBottles.Size = new System.Drawing.Size(112, 19);
            this.checkBoxAutoUseMidBottles.TabIndex = 17;
            this.checkBoxAutoUseMidBottles.Text = "当血量低于:";
            this.checkBoxAutoUseMidBottles.UseVisualStyleBackColor = true;
            // 
            // textBoxAutoUseMidBottles
            // 
            this.textBoxAutoUseMidBottles.Location = new System.Drawing.Point(129, 232);
            this.textBoxAutoUseMidBottles.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.textBoxAutoUseMidBottles.Name = "textBoxAutoUseMidBottles";
            this.textBoxAutoUseMidBottles.Size = new System.Drawing.Size(52, 25);
            this.textBoxAutoUseMidBottles.TabIndex = 18;
            this.textBoxAutoUseMidBottles.Text = "50";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(193, 202);
            this.label7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(143, 15);
            this.label7.TabIndex = 19;
            this.label7.Text = "% 自动使用高级血瓶";
            // 
            // checkBoxAutoUseSmallBottles
            // 
            this.checkBoxAutoUseSmallBottles.AutoSize = true;
            this.checkBoxAutoUseSmallBottles.Checked = true;
            this.checkBoxAutoUseSmallBottles.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxAutoUseSmallBottles.Location = new System.Drawing.Point(7, 268);
            this.checkBoxAutoUseSmallBottles.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.checkBoxAutoUseSmallBottles.Name = "checkBoxAutoUseSmallBottles";
            this.checkBoxAutoUseSmallBottles.Size = new System.Drawing.Size(112, 19);
            this.checkBoxAutoUseSmallBottles.TabIndex = 21;
            this.checkBoxAutoUseSmallBottles.Text = "当血量低于:";
            this.checkBoxAutoUseSmallBottles.UseVisualStyleBackColor = true;
            // 
            // textBoxAutoUseSmallBottles
            // 
            this.textBoxAutoUseSmallBottles.Location = new System.Drawing.Point(131, 265);
            this.textBoxAutoUseSmallBottles.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.textBoxAutoUseSmallBottles.Name = "textBoxAutoUseSmallBottles";
            this.textBoxAutoUseSmallBottles.Size = new System.Drawing.Size(51, 25);
            this.textBoxAutoUseSmallBottles.TabIndex = 22;
            this.textBoxAutoUseSmallBottles.Text = "80";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(195, 271);
            this.label8.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(143, 15);
            this.label8.TabIndex = 23;
            this.label8.Text = "% 自动使用低级血瓶";
            // 
            // labOpenGrid
            // 
            this.labOpenGrid.AutoSize = true;
            this.labOpenGrid.Location = new System.Drawing.Point(19, 38);
            this.labOpenGrid.Name = "labOpenGrid";
            this.labOpenGrid.Size = new System.Drawing.Size(150, 15);
            this.labOpenGrid.TabIndex = 10;
            this.labOpenGrid.Text = "副本的战斗格子数量:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 72);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(75, 15);
            this.label1.TabIndex = 3;
            this.label1.Text = "挑战次数:";
            // 
            // mtxtChallengeTimes
            // 
            this.mtxtChallengeTimes.Location = new System.Drawing.Point(117, 69);
            this.mtxtChallengeTimes.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.mtxtChallengeTimes.Mask = "00";
            this.mtxtChallengeTimes.Name = "mtxtChallengeTimes";
            this.mtxtChallengeTimes.Size = new System.Drawing.Size(100, 25);
            this.mtxtChallengeTimes.TabIndex = 7;
            this.mtxtChallengeTimes.Text = "1";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtTotalTimes);
            this.groupBox1.Controls.Add(this.ckbAutoUseBook);
            this.groupBox1.Controls.Add(this.ckbTotalTimes);
            this.groupBox1.Location = new System.Drawing.Point(253, 24);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox1.Size = new System.Drawing.Size(463, 128);
            this.groupBox1.TabIndex = 27;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "全局设置";
            // 
            // txtTotalTimes
            // 
            this.txtTotalTimes.Location = new System.Drawing.Point(187, 18);
            this.txtTotalTimes.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtTotalTimes.Mask = "99";
            this.txtTotalTimes.Name = "txtTotalTimes";
            this.txtTotalTimes.Size = new System.Drawing.Size(69, 25);
            this.txtTotalTimes.TabIndex = 2;
            this.txtTotalTimes.Text = "5";
            // 
            // ckbAutoUseBook
            // 
            this.ckbAutoUseBook.AutoSize = true;
            this.ckbAutoUseBook.Location = new System.Drawing.Point(21, 78);
            this.ckbAutoUseBook.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.ckbAutoUseBook.Name = "ckbAutoUseBook";
            this.ckbAutoUseBook.Size = new System.Drawing.Size(134, 19);
            this.ckbAutoUseBook.TabIndex = 1;
            this.ckbAutoUseBook.Text = "自动使用挑战书";
            this.ckbAutoUseBook.UseVisualStyleBackColor = true;
            this.ckbAutoUseBook.Visible = false;
            // 
            // ckbTotalTimes
            // 
            this.ckbTotalTimes.AutoSize = true;
            this.ckbTotalTimes.Location = new System.Drawing.Point(21, 25);
            this.ckbTotalTimes.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.ckbTotalTimes.Name = "ckbTotalTimes";
            this.ckbTotalTimes.Size = new System.Drawing.Size(157, 19);
            this.ckbTotalTimes.TabIndex = 0;
            this.ckbTotalTimes.Text = "限制每天挑战次数:";
            this.ckbTotalTimes.UseVisualStyleBackColor = true;
            // 
            // comType
            // 
            this.comType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comType.FormattingEnabled = true;
            this.comType.Location = new System.Drawing.Point(14, 60);
            this.comType.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.comType.Name = "comType";
            this.comType.Size = new System.Drawing.Size(183, 23);
            this.comType.TabIndex = 26;
            this.comType.SelectedIndexChanged += new System.EventHandler(this.comType_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 24);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(75, 15);
            this.label5.TabIndex = 25;
            this.label5.Text = "副本列表:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(17, 338);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(75, 15);
            this.label3.TabIndex = 24;
            this.label3.Text = "主力植物:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 136);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(75, 15);
            this.label2.TabIndex = 23;
            this.label2.Text = "副本设置:";
            // 
            // btnSelectPlant
            // 
            this.btnSelectPlant.Location = new System.Drawing.Point(122, 328);
            this.btnSelectPlant.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnSelectPlant.Name = "btnSelectPlant";
            this.btnSelectPlant.Size = new System.Drawing.Size(75, 26);
            this.btnSelectPlant.TabIndex = 22;
            this.btnSelectPlant.Text = "设置...";
            this.btnSelectPlant.UseVisualStyleBackColor = true;
            this.btnSelectPlant.Click += new System.EventHandler(this.btnSelectPlant_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(122, 130);
            this.btnAdd.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 26);
            this.btnAdd.TabIndex = 21;
            this.btnAdd.Text = "添加";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // listPlants
            // 
            this.listPlants.FormattingEnabled = true;
            this.listPlants.ItemHeight = 15;
            this.listPlants.Location = new System.Drawing.Point(14, 365);
            this.listPlants.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.listPlants.Name = "listPlants";
            this.listPlants.Size = new System.Drawing.Size(183, 109);
            this.listPlants.TabIndex = 20;
            // 
            // listDuplicate
            // 
            this.listDuplicate.FormattingEnabled = true;
            this.listDuplicate.ItemHeight = 15;
            this.listDuplicate.Location = new System.Drawing.Point(14, 164);
            this.listDuplicate.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.listDuplicate.Name = "listDuplicate";
            this.listDuplicate.Size = new System.Drawing.Size(183, 154);
            this.listDuplicate.TabIndex = 19;
            this.listDuplicate.SelectedIndexChanged += new System.EventHandler(this.listDuplicate_SelectedIndexChanged);
            // 
            // listCave
            // 
            this.listCave.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.listCave.FormattingEnabled = true;
            this.listCave.Location = new System.Drawing.Point(14, 99);
            this.listCave.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.listCave.Name = "listCave";
            this.listCave.Size = new System.Drawing.Size(183, 23);
            this.listCave.TabIndex = 18;
            this.listCave.SelectedIndexChanged += new System.EventHandler(this.listCave_SelectedIndexChanged);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(211, 169);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(23, 180);
            this.label12.TabIndex = 32;
            this.label12.Text = "<-\r\n选\r\n择\r\n一\r\n个\r\n副\r\n本\r\n才\r\n可\r\n以\r\n设\r\n置";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(180, 361);
            this.label13.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(196, 15);
            this.label13.TabIndex = 47;
            this.label13.Text = "% 时,退出战斗进入花园种植";
            // 
            // txtExitFightingBlood
            // 
            this.txtExitFightingBlood.Location = new System.Drawing.Point(117, 359);
            this.txtExitFightingBlood.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.txtExitFightingBlood.Name = "txtExitFightingBlood";
            this.txtExitFightingBlood.Size = new System.Drawing.Size(53, 25);
            this.txtExitFightingBlood.TabIndex = 46;
            this.txtExitFightingBlood.Text = "45";
            // 
            // checkBoxExitFightingBlood
            // 
            this.checkBoxExitFightingBlood.AutoSize = true;
            this.checkBoxExitFightingBlood.Checked = true;
            this.checkBoxExitFightingBlood.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxExitFightingBlood.Location = new System.Drawing.Point(9, 361);
            this.checkBoxExitFightingBlood.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.checkBoxExitFightingBlood.Name = "checkBoxExitFightingBlood";
            this.checkBoxExitFightingBlood.Size = new System.Drawing.Size(104, 19);
            this.checkBoxExitFightingBlood.TabIndex = 45;
            this.checkBoxExitFightingBlood.Text = "主力血低于";
            this.checkBoxExitFightingBlood.UseVisualStyleBackColor = true;
            // 
            // frmStoneFB
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(748, 728);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.btnBackupPlants);
            this.Controls.Add(this.listBackupPlants);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.comType);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnSelectPlant);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.listPlants);
            this.Controls.Add(this.listDuplicate);
            this.Controls.Add(this.listCave);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmStoneFB";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "宝石副本";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmStoneFB_FormClosing);
            this.Load += new System.EventHandler(this.frmStoneFB_Load);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnBackupPlants;
        private System.Windows.Forms.ListBox listBackupPlants;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.CheckBox checkBoxEnableFightingBackupLeastCount;
        private System.Windows.Forms.TextBox txtFightingBackupLeastCount;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.CheckBox checkBoxEnableFightingLeastCount;
        private System.Windows.Forms.TextBox txtFightingLeastCount;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox checkBoxAutoUseBigBottles;
        private System.Windows.Forms.TextBox textBoxAutoUseBigBottles;
        private System.Windows.Forms.CheckBox checkBoxAutoUseMidBottles;
        private System.Windows.Forms.TextBox textBoxAutoUseMidBottles;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox checkBoxAutoUseSmallBottles;
        private System.Windows.Forms.TextBox textBoxAutoUseSmallBottles;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label labOpenGrid;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.MaskedTextBox mtxtChallengeTimes;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.MaskedTextBox txtTotalTimes;
        private System.Windows.Forms.CheckBox ckbAutoUseBook;
        private System.Windows.Forms.CheckBox ckbTotalTimes;
        private System.Windows.Forms.ComboBox comType;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnSelectPlant;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.ListBox listPlants;
        private System.Windows.Forms.ListBox listDuplicate;
        private System.Windows.Forms.ComboBox listCave;
        private System.Windows.Forms.RadioButton rbtThree;
        private System.Windows.Forms.RadioButton rbtTwo;
        private System.Windows.Forms.RadioButton rbtOne;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtExitFightingBlood;
        private System.Windows.Forms.CheckBox checkBoxExitFightingBlood;
    }
}
