namespace Faster.WinPvZ
{
    partial class frmDuplicate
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDuplicate));
            this.listCave = new System.Windows.Forms.ComboBox();
            this.listDuplicate = new System.Windows.Forms.ListBox();
            this.listPlants = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnSelectPlant = new System.Windows.Forms.Button();
            this.mtxtChallengeTimes = new System.Windows.Forms.MaskedTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.labOpenGrid = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.comType = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtTotalTimes = new System.Windows.Forms.MaskedTextBox();
            this.ckbAutoUseBook = new System.Windows.Forms.CheckBox();
            this.ckbTotalTimes = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtExitFightingBlood = new System.Windows.Forms.TextBox();
            this.checkBoxExitFightingBlood = new System.Windows.Forms.CheckBox();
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
            this.listBackupPlants = new System.Windows.Forms.ListBox();
            this.btnBackupPlants = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // listCave
            // 
            this.listCave.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.listCave.FormattingEnabled = true;
            this.listCave.Location = new System.Drawing.Point(22, 76);
            this.listCave.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.listCave.Name = "listCave";
            this.listCave.Size = new System.Drawing.Size(138, 20);
            this.listCave.TabIndex = 0;
            // 
            // listDuplicate
            // 
            this.listDuplicate.FormattingEnabled = true;
            this.listDuplicate.ItemHeight = 12;
            this.listDuplicate.Location = new System.Drawing.Point(22, 128);
            this.listDuplicate.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.listDuplicate.Name = "listDuplicate";
            this.listDuplicate.Size = new System.Drawing.Size(138, 124);
            this.listDuplicate.TabIndex = 1;
            this.listDuplicate.SelectedIndexChanged += new System.EventHandler(this.lsbCave_SelectedIndexChanged);
            // 
            // listPlants
            // 
            this.listPlants.FormattingEnabled = true;
            this.listPlants.ItemHeight = 12;
            this.listPlants.Location = new System.Drawing.Point(22, 289);
            this.listPlants.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.listPlants.Name = "listPlants";
            this.listPlants.Size = new System.Drawing.Size(138, 88);
            this.listPlants.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 58);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "挑战次数:";
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(103, 101);
            this.btnAdd.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(56, 21);
            this.btnAdd.TabIndex = 5;
            this.btnAdd.Text = "添加";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnSelectPlant
            // 
            this.btnSelectPlant.Location = new System.Drawing.Point(103, 259);
            this.btnSelectPlant.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.btnSelectPlant.Name = "btnSelectPlant";
            this.btnSelectPlant.Size = new System.Drawing.Size(56, 21);
            this.btnSelectPlant.TabIndex = 6;
            this.btnSelectPlant.Text = "设置...";
            this.btnSelectPlant.UseVisualStyleBackColor = true;
            this.btnSelectPlant.Click += new System.EventHandler(this.btnSelectPlant_Click);
            // 
            // mtxtChallengeTimes
            // 
            this.mtxtChallengeTimes.Location = new System.Drawing.Point(88, 55);
            this.mtxtChallengeTimes.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.mtxtChallengeTimes.Mask = "9999";
            this.mtxtChallengeTimes.Name = "mtxtChallengeTimes";
            this.mtxtChallengeTimes.Size = new System.Drawing.Size(76, 21);
            this.mtxtChallengeTimes.TabIndex = 7;
            this.mtxtChallengeTimes.Text = "1";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(22, 106);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 12);
            this.label2.TabIndex = 8;
            this.label2.Text = "副本设置:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(24, 267);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(59, 12);
            this.label3.TabIndex = 9;
            this.label3.Text = "主力植物:";
            // 
            // labOpenGrid
            // 
            this.labOpenGrid.AutoSize = true;
            this.labOpenGrid.Location = new System.Drawing.Point(14, 30);
            this.labOpenGrid.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labOpenGrid.Name = "labOpenGrid";
            this.labOpenGrid.Size = new System.Drawing.Size(119, 12);
            this.labOpenGrid.TabIndex = 10;
            this.labOpenGrid.Text = "副本的战斗格子数量:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(20, 16);
            this.label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(95, 12);
            this.label5.TabIndex = 11;
            this.label5.Text = "已开启副本列表:";
            // 
            // comType
            // 
            this.comType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comType.FormattingEnabled = true;
            this.comType.Items.AddRange(new object[] {
            "炽热沙漠",
            "幽静树海",
            "冰火世界",
            "死亡峡谷",
            "荒原驿道"});
            this.comType.Location = new System.Drawing.Point(22, 45);
            this.comType.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.comType.Name = "comType";
            this.comType.Size = new System.Drawing.Size(138, 20);
            this.comType.TabIndex = 12;
            this.comType.SelectedIndexChanged += new System.EventHandler(this.comType_SelectedIndexChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtTotalTimes);
            this.groupBox1.Controls.Add(this.ckbAutoUseBook);
            this.groupBox1.Controls.Add(this.ckbTotalTimes);
            this.groupBox1.Location = new System.Drawing.Point(201, 16);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.groupBox1.Size = new System.Drawing.Size(347, 102);
            this.groupBox1.TabIndex = 13;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "全局设置";
            // 
            // txtTotalTimes
            // 
            this.txtTotalTimes.Location = new System.Drawing.Point(140, 14);
            this.txtTotalTimes.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.txtTotalTimes.Mask = "99";
            this.txtTotalTimes.Name = "txtTotalTimes";
            this.txtTotalTimes.Size = new System.Drawing.Size(53, 21);
            this.txtTotalTimes.TabIndex = 2;
            this.txtTotalTimes.Text = "5";
            // 
            // ckbAutoUseBook
            // 
            this.ckbAutoUseBook.AutoSize = true;
            this.ckbAutoUseBook.Location = new System.Drawing.Point(16, 62);
            this.ckbAutoUseBook.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.ckbAutoUseBook.Name = "ckbAutoUseBook";
            this.ckbAutoUseBook.Size = new System.Drawing.Size(108, 16);
            this.ckbAutoUseBook.TabIndex = 1;
            this.ckbAutoUseBook.Text = "自动使用挑战书";
            this.ckbAutoUseBook.UseVisualStyleBackColor = true;
            // 
            // ckbTotalTimes
            // 
            this.ckbTotalTimes.AutoSize = true;
            this.ckbTotalTimes.Location = new System.Drawing.Point(16, 20);
            this.ckbTotalTimes.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.ckbTotalTimes.Name = "ckbTotalTimes";
            this.ckbTotalTimes.Size = new System.Drawing.Size(126, 16);
            this.ckbTotalTimes.TabIndex = 0;
            this.ckbTotalTimes.Text = "限制每天挑战次数:";
            this.ckbTotalTimes.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label13);
            this.groupBox2.Controls.Add(this.txtExitFightingBlood);
            this.groupBox2.Controls.Add(this.checkBoxExitFightingBlood);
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
            this.groupBox2.Location = new System.Drawing.Point(201, 128);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.groupBox2.Size = new System.Drawing.Size(347, 423);
            this.groupBox2.TabIndex = 14;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "副本设置";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(134, 288);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(155, 12);
            this.label13.TabIndex = 50;
            this.label13.Text = "% 时,退出战斗进入花园种植";
            // 
            // txtExitFightingBlood
            // 
            this.txtExitFightingBlood.Location = new System.Drawing.Point(87, 286);
            this.txtExitFightingBlood.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtExitFightingBlood.Name = "txtExitFightingBlood";
            this.txtExitFightingBlood.Size = new System.Drawing.Size(41, 21);
            this.txtExitFightingBlood.TabIndex = 49;
            this.txtExitFightingBlood.Text = "45";
            // 
            // checkBoxExitFightingBlood
            // 
            this.checkBoxExitFightingBlood.AutoSize = true;
            this.checkBoxExitFightingBlood.Checked = true;
            this.checkBoxExitFightingBlood.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxExitFightingBlood.Location = new System.Drawing.Point(6, 288);
            this.checkBoxExitFightingBlood.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.checkBoxExitFightingBlood.Name = "checkBoxExitFightingBlood";
            this.checkBoxExitFightingBlood.Size = new System.Drawing.Size(84, 16);
            this.checkBoxExitFightingBlood.TabIndex = 48;
            this.checkBoxExitFightingBlood.Text = "主力血低于";
            this.checkBoxExitFightingBlood.UseVisualStyleBackColor = true;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label18.Location = new System.Drawing.Point(163, 264);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(161, 12);
            this.label18.TabIndex = 40;
            this.label18.Text = "个时,暂停战斗,等待其他后备";
            // 
            // checkBoxEnableFightingBackupLeastCount
            // 
            this.checkBoxEnableFightingBackupLeastCount.AutoSize = true;
            this.checkBoxEnableFightingBackupLeastCount.ForeColor = System.Drawing.SystemColors.ControlText;
            this.checkBoxEnableFightingBackupLeastCount.Location = new System.Drawing.Point(6, 263);
            this.checkBoxEnableFightingBackupLeastCount.Name = "checkBoxEnableFightingBackupLeastCount";
            this.checkBoxEnableFightingBackupLeastCount.Size = new System.Drawing.Size(108, 16);
            this.checkBoxEnableFightingBackupLeastCount.TabIndex = 38;
            this.checkBoxEnableFightingBackupLeastCount.Text = "能参战后备少于";
            this.checkBoxEnableFightingBackupLeastCount.UseVisualStyleBackColor = true;
            // 
            // txtFightingBackupLeastCount
            // 
            this.txtFightingBackupLeastCount.Location = new System.Drawing.Point(117, 261);
            this.txtFightingBackupLeastCount.Name = "txtFightingBackupLeastCount";
            this.txtFightingBackupLeastCount.Size = new System.Drawing.Size(44, 21);
            this.txtFightingBackupLeastCount.TabIndex = 39;
            this.txtFightingBackupLeastCount.Text = "0";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label10.Location = new System.Drawing.Point(163, 240);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(161, 12);
            this.label10.TabIndex = 37;
            this.label10.Text = "个时,暂停战斗,等待其他主力";
            // 
            // checkBoxEnableFightingLeastCount
            // 
            this.checkBoxEnableFightingLeastCount.AutoSize = true;
            this.checkBoxEnableFightingLeastCount.ForeColor = System.Drawing.SystemColors.ControlText;
            this.checkBoxEnableFightingLeastCount.Location = new System.Drawing.Point(6, 239);
            this.checkBoxEnableFightingLeastCount.Name = "checkBoxEnableFightingLeastCount";
            this.checkBoxEnableFightingLeastCount.Size = new System.Drawing.Size(108, 16);
            this.checkBoxEnableFightingLeastCount.TabIndex = 35;
            this.checkBoxEnableFightingLeastCount.Text = "能参战主力少于";
            this.checkBoxEnableFightingLeastCount.UseVisualStyleBackColor = true;
            // 
            // txtFightingLeastCount
            // 
            this.txtFightingLeastCount.Location = new System.Drawing.Point(117, 237);
            this.txtFightingLeastCount.Name = "txtFightingLeastCount";
            this.txtFightingLeastCount.Size = new System.Drawing.Size(44, 21);
            this.txtFightingLeastCount.TabIndex = 36;
            this.txtFightingLeastCount.Text = "3";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(5, 137);
            this.label9.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(131, 12);
            this.label9.TabIndex = 24;
            this.label9.Text = "主力是否使用血瓶设置:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(145, 190);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(113, 12);
            this.label6.TabIndex = 20;
            this.label6.Text = "% 自动使用中级血瓶";
            // 
            // checkBoxAutoUseBigBottles
            // 
            this.checkBoxAutoUseBigBottles.AutoSize = true;
            this.checkBoxAutoUseBigBottles.Checked = true;
            this.checkBoxAutoUseBigBottles.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxAutoUseBigBottles.Location = new System.Drawing.Point(5, 161);
            this.checkBoxAutoUseBigBottles.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.checkBoxAutoUseBigBottles.Name = "checkBoxAutoUseBigBottles";
            this.checkBoxAutoUseBigBottles.Size = new System.Drawing.Size(90, 16);
            this.checkBoxAutoUseBigBottles.TabIndex = 15;
            this.checkBoxAutoUseBigBottles.Text = "当血量低于:";
            this.checkBoxAutoUseBigBottles.UseVisualStyleBackColor = true;
            // 
            // textBoxAutoUseBigBottles
            // 
            this.textBoxAutoUseBigBottles.Location = new System.Drawing.Point(97, 158);
            this.textBoxAutoUseBigBottles.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.textBoxAutoUseBigBottles.Name = "textBoxAutoUseBigBottles";
            this.textBoxAutoUseBigBottles.Size = new System.Drawing.Size(40, 21);
            this.textBoxAutoUseBigBottles.TabIndex = 16;
            this.textBoxAutoUseBigBottles.Text = "30";
            // 
            // checkBoxAutoUseMidBottles
            // 
            this.checkBoxAutoUseMidBottles.AutoSize = true;
            this.checkBoxAutoUseMidBottles.Checked = true;
            this.checkBoxAutoUseMidBottles.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxAutoUseMidBottles.Location = new System.Drawing.Point(5, 189);
            this.checkBoxAutoUseMidBottles.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.checkBoxAutoUseMidBottles.Name = "checkBoxAutoUseMidBottles";
            this.checkBoxAutoUseMidBottles.Size = new System.Drawing.Size(90, 16);
            this.checkBoxAutoUseMidBottles.TabIndex = 17;
            this.checkBoxAutoUseMidBottles.Text = "当血量低于:";
            this.checkBoxAutoUseMidBottles.UseVisualStyleBackColor = true;
            // 
            // textBoxAutoUseMidBottles
            // 
            this.textBoxAutoUseMidBottles.Location = new System.Drawing.Point(97, 186);
            this.textBoxAutoUseMidBottles.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.textBoxAutoUseMidBottles.Name = "textBoxAutoUseMidBottles";
            this.textBoxAutoUseMidBottles.Size = new System.Drawing.Size(40, 21);
            this.textBoxAutoUseMidBottles.TabIndex = 18;
            this.textBoxAutoUseMidBottles.Text = "50";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(145, 162);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(113, 12);
            this.label7.TabIndex = 19;
            this.label7.Text = "% 自动使用高级血瓶";
            // 
            // checkBoxAutoUseSmallBottles
            // 
            this.checkBoxAutoUseSmallBottles.AutoSize = true;
            this.checkBoxAutoUseSmallBottles.Checked = true;
            this.checkBoxAutoUseSmallBottles.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxAutoUseSmallBottles.Location = new System.Drawing.Point(5, 214);
            this.checkBoxAutoUseSmallBottles.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.checkBoxAutoUseSmallBottles.Name = "checkBoxAutoUseSmallBottles";
            this.checkBoxAutoUseSmallBottles.Size = new System.Drawing.Size(90, 16);
            this.checkBoxAutoUseSmallBottles.TabIndex = 21;
            this.checkBoxAutoUseSmallBottles.Text = "当血量低于:";
            this.checkBoxAutoUseSmallBottles.UseVisualStyleBackColor = true;
            // 
            // textBoxAutoUseSmallBottles
            // 
            this.textBoxAutoUseSmallBottles.Location = new System.Drawing.Point(98, 212);
            this.textBoxAutoUseSmallBottles.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.textBoxAutoUseSmallBottles.Name = "textBoxAutoUseSmallBottles";
            this.textBoxAutoUseSmallBottles.Size = new System.Drawing.Size(39, 21);
            this.textBoxAutoUseSmallBottles.TabIndex = 22;
            this.textBoxAutoUseSmallBottles.Text = "80";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(146, 217);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(113, 12);
            this.label8.TabIndex = 23;
            this.label8.Text = "% 自动使用低级血瓶";
            // 
            // listBackupPlants
            // 
            this.listBackupPlants.FormattingEnabled = true;
            this.listBackupPlants.ItemHeight = 12;
            this.listBackupPlants.Location = new System.Drawing.Point(22, 416);
            this.listBackupPlants.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.listBackupPlants.Name = "listBackupPlants";
            this.listBackupPlants.Size = new System.Drawing.Size(138, 136);
            this.listBackupPlants.TabIndex = 15;
            // 
            // btnBackupPlants
            // 
            this.btnBackupPlants.Location = new System.Drawing.Point(101, 388);
            this.btnBackupPlants.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.btnBackupPlants.Name = "btnBackupPlants";
            this.btnBackupPlants.Size = new System.Drawing.Size(56, 18);
            this.btnBackupPlants.TabIndex = 16;
            this.btnBackupPlants.Text = "设置...";
            this.btnBackupPlants.UseVisualStyleBackColor = true;
            this.btnBackupPlants.Click += new System.EventHandler(this.btnBackupPlants_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(22, 392);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(59, 12);
            this.label4.TabIndex = 17;
            this.label4.Text = "炮灰植物:";
            // 
            // frmDuplicate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(571, 561);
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
            this.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDuplicate";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "副本设置";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDuplicate_FormClosing);
            this.Load += new System.EventHandler(this.frmDuplicate_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ComboBox listCave;
        private System.Windows.Forms.ListBox listDuplicate;
        private System.Windows.Forms.ListBox listPlants;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnSelectPlant;
        private System.Windows.Forms.MaskedTextBox mtxtChallengeTimes;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label labOpenGrid;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox comType;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.MaskedTextBox txtTotalTimes;
        private System.Windows.Forms.CheckBox ckbAutoUseBook;
        private System.Windows.Forms.CheckBox ckbTotalTimes;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ListBox listBackupPlants;
        private System.Windows.Forms.Button btnBackupPlants;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox checkBoxAutoUseBigBottles;
        private System.Windows.Forms.TextBox textBoxAutoUseBigBottles;
        private System.Windows.Forms.CheckBox checkBoxAutoUseMidBottles;
        private System.Windows.Forms.TextBox textBoxAutoUseMidBottles;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox checkBoxAutoUseSmallBottles;
        private System.Windows.Forms.TextBox textBoxAutoUseSmallBottles;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.CheckBox checkBoxEnableFightingBackupLeastCount;
        private System.Windows.Forms.TextBox txtFightingBackupLeastCount;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.CheckBox checkBoxEnableFightingLeastCount;
        private System.Windows.Forms.TextBox txtFightingLeastCount;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtExitFightingBlood;
        private System.Windows.Forms.CheckBox checkBoxExitFightingBlood;
    }
}
