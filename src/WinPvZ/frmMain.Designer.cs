namespace Faster.WinPvZ
{
    partial class frmMain
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MenuStrip menuMain;
        private System.Windows.Forms.ToolStripMenuItem mnuSystem;
        private System.Windows.Forms.ToolStripMenuItem mnuUser;
        private System.Windows.Forms.ToolStripMenuItem mnuSetting;
        private System.Windows.Forms.ToolStripMenuItem mnuActivity;
        private System.Windows.Forms.ToolStripMenuItem mnuAutoBuy;
        private System.Windows.Forms.ToolStripMenuItem mnuAutoUse;
        private System.Windows.Forms.ToolStripMenuItem mnuChallenge;
        private System.Windows.Forms.ToolStripMenuItem mnuDuplicate;
        private System.Windows.Forms.ToolStripMenuItem mnuStoneFB;
        private System.Windows.Forms.ToolStripMenuItem mnuPlantStatus;
        private System.Windows.Forms.ToolStripMenuItem mnuShop;
        private System.Windows.Forms.ToolStripMenuItem mnuFriendIncome;
        private System.Windows.Forms.ToolStripMenuItem mnuGoodsCount;
        private System.Windows.Forms.ToolStripMenuItem mnuHoleManage;
        private System.Windows.Forms.ToolStripMenuItem mnuSysSetting;
        private System.Windows.Forms.ToolStripMenuItem mnuRegSoft;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtUrl;
        private System.Windows.Forms.TextBox txtCookies;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.ListBox listUsers;
        private System.Windows.Forms.TextBox txtLog;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.Label labCounter;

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
            this.menuMain = new System.Windows.Forms.MenuStrip();
            this.mnuSystem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuUser = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuActivity = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAutoBuy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAutoUse = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuChallenge = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDuplicate = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuStoneFB = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPlantStatus = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuShop = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFriendIncome = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGoodsCount = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHoleManage = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSysSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRegSoft = new System.Windows.Forms.ToolStripMenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtUrl = new System.Windows.Forms.TextBox();
            this.txtCookies = new System.Windows.Forms.TextBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.listUsers = new System.Windows.Forms.ListBox();
            this.txtLog = new System.Windows.Forms.TextBox();
            this.btnStart = new System.Windows.Forms.Button();
            this.btnStop = new System.Windows.Forms.Button();
            this.labCounter = new System.Windows.Forms.Label();
            this.menuMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuMain
            // 
            this.menuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSystem,
            this.mnuUser});
            this.menuMain.Location = new System.Drawing.Point(0, 0);
            this.menuMain.Name = "menuMain";
            this.menuMain.Size = new System.Drawing.Size(800, 24);
            this.menuMain.TabIndex = 0;
            // 
            // mnuSystem
            // 
            this.mnuSystem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSysSetting,
            this.mnuRegSoft});
            this.mnuSystem.Name = "mnuSystem";
            this.mnuSystem.Text = "系统";
            // 
            // mnuUser
            // 
            this.mnuUser.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSetting,
            this.mnuActivity,
            this.mnuAutoBuy,
            this.mnuAutoUse,
            this.mnuChallenge,
            this.mnuDuplicate,
            this.mnuStoneFB,
            this.mnuPlantStatus,
            this.mnuShop,
            this.mnuFriendIncome,
            this.mnuGoodsCount,
            this.mnuHoleManage});
            this.mnuUser.Name = "mnuUser";
            this.mnuUser.Text = "帐号";
            // 
            // mnuSetting
            // 
            this.mnuSetting.Name = "mnuSetting";
            this.mnuSetting.Text = "帐号设置";
            this.mnuSetting.Click += new System.EventHandler(this.mnuSetting_Click);
            // 
            // mnuActivity
            // 
            this.mnuActivity.Name = "mnuActivity";
            this.mnuActivity.Text = "签到地址";
            this.mnuActivity.Click += new System.EventHandler(this.mnuActivity_Click);
            // 
            // mnuAutoBuy
            // 
            this.mnuAutoBuy.Name = "mnuAutoBuy";
            this.mnuAutoBuy.Text = "自动购买";
            this.mnuAutoBuy.Click += new System.EventHandler(this.mnuAutoBuy_Click);
            // 
            // mnuAutoUse
            // 
            this.mnuAutoUse.Name = "mnuAutoUse";
            this.mnuAutoUse.Text = "自动使用";
            this.mnuAutoUse.Click += new System.EventHandler(this.mnuAutoUse_Click);
            // 
            // mnuChallenge
            // 
            this.mnuChallenge.Name = "mnuChallenge";
            this.mnuChallenge.Text = "斗技场";
            this.mnuChallenge.Click += new System.EventHandler(this.mnuChallenge_Click);
            // 
            // mnuDuplicate
            // 
            this.mnuDuplicate.Name = "mnuDuplicate";
            this.mnuDuplicate.Text = "副本";
            this.mnuDuplicate.Click += new System.EventHandler(this.mnuDuplicate_Click);
            // 
            // mnuStoneFB
            // 
            this.mnuStoneFB.Name = "mnuStoneFB";
            this.mnuStoneFB.Text = "宝石副本";
            this.mnuStoneFB.Click += new System.EventHandler(this.mnuStoneFB_Click);
            // 
            // mnuPlantStatus
            // 
            this.mnuPlantStatus.Name = "mnuPlantStatus";
            this.mnuPlantStatus.Text = "植物";
            this.mnuPlantStatus.Click += new System.EventHandler(this.mnuPlantStatus_Click);
            // 
            // mnuShop
            // 
            this.mnuShop.Name = "mnuShop";
            this.mnuShop.Text = "商店";
            this.mnuShop.Click += new System.EventHandler(this.mnuShop_Click);
            // 
            // mnuFriendIncome
            // 
            this.mnuFriendIncome.Name = "mnuFriendIncome";
            this.mnuFriendIncome.Text = "好友收入";
            this.mnuFriendIncome.Click += new System.EventHandler(this.mnuFriendIncome_Click);
            // 
            // mnuGoodsCount
            // 
            this.mnuGoodsCount.Name = "mnuGoodsCount";
            this.mnuGoodsCount.Text = "物品统计";
            this.mnuGoodsCount.Click += new System.EventHandler(this.mnuGoodsCount_Click);
            // 
            // mnuHoleManage
            // 
            this.mnuHoleManage.Name = "mnuHoleManage";
            this.mnuHoleManage.Text = "洞口管理";
            this.mnuHoleManage.Click += new System.EventHandler(this.mnuHoleManage_Click);
            // 
            // mnuSysSetting
            // 
            this.mnuSysSetting.Name = "mnuSysSetting";
            this.mnuSysSetting.Text = "系统设置";
            this.mnuSysSetting.Click += new System.EventHandler(this.mnuSysSetting_Click);
            // 
            // mnuRegSoft
            // 
            this.mnuRegSoft.Name = "mnuRegSoft";
            this.mnuRegSoft.Text = "软件注册";
            this.mnuRegSoft.Click += new System.EventHandler(this.mnuRegSoft_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 35);
            this.label1.Name = "label1";
            this.label1.TabIndex = 1;
            this.label1.Text = "游戏地址:";
            // 
            // txtUrl
            // 
            this.txtUrl.Location = new System.Drawing.Point(80, 32);
            this.txtUrl.Name = "txtUrl";
            this.txtUrl.Size = new System.Drawing.Size(540, 21);
            this.txtUrl.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 62);
            this.label2.Name = "label2";
            this.label2.TabIndex = 3;
            this.label2.Text = "Cookies:";
            // 
            // txtCookies
            // 
            this.txtCookies.Location = new System.Drawing.Point(80, 59);
            this.txtCookies.Name = "txtCookies";
            this.txtCookies.Size = new System.Drawing.Size(540, 21);
            this.txtCookies.TabIndex = 4;
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(630, 30);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 5;
            this.btnAdd.Text = "添加帐号";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Location = new System.Drawing.Point(630, 57);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(75, 23);
            this.btnRemove.TabIndex = 6;
            this.btnRemove.Text = "删除帐号";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // listUsers
            // 
            this.listUsers.Location = new System.Drawing.Point(12, 92);
            this.listUsers.Name = "listUsers";
            this.listUsers.Size = new System.Drawing.Size(200, 360);
            this.listUsers.TabIndex = 7;
            this.listUsers.SelectedIndexChanged += new System.EventHandler(this.listUsers_SelectedIndexChanged);
            // 
            // labCounter
            // 
            this.labCounter.Location = new System.Drawing.Point(12, 458);
            this.labCounter.Name = "labCounter";
            this.labCounter.Size = new System.Drawing.Size(200, 54);
            this.labCounter.TabIndex = 9;
            // 
            // btnStart
            // 
            this.btnStart.Location = new System.Drawing.Point(12, 520);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(95, 28);
            this.btnStart.TabIndex = 10;
            this.btnStart.Text = "开始";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // btnStop
            // 
            this.btnStop.Enabled = false;
            this.btnStop.Location = new System.Drawing.Point(117, 520);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(95, 28);
            this.btnStop.TabIndex = 11;
            this.btnStop.Text = "停止";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // txtLog
            // 
            this.txtLog.Location = new System.Drawing.Point(222, 92);
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.ReadOnly = true;
            this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtLog.Size = new System.Drawing.Size(566, 456);
            this.txtLog.TabIndex = 8;
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 560);
            this.Controls.Add(this.btnStop);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.labCounter);
            this.Controls.Add(this.txtLog);
            this.Controls.Add(this.listUsers);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.txtCookies);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtUrl);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.menuMain);
            this.MainMenuStrip = this.menuMain;
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "助手";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.menuMain.ResumeLayout(false);
            this.menuMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
