using Faster.Entity;
using Faster.GameBLL;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Faster.WinPvZ
{
    /// <summary>
    /// 帐号设置: 运行的各项开关、种植的植物和好友、领地和跨服战的植物。确定保存,取消不改。
    /// </summary>
    public class frmSetting : Form
    {
        private IContainer components = null;
        private CheckBox ckbIsInUse;
        private CheckBox ckbAutoWatering;
        private CheckBox ckbAutoFertilize;
        private CheckBox ckbAutoGain;
        private CheckBox ckbAutoStopLevel;
        private CheckBox ckbEnableSimplePlanting;
        private CheckBox ckbOverPlanting;
        private CheckBox ckbAutoGardenAuto;
        private CheckBox ckbAutoWateringTree;
        private CheckBox ckbAutoTask;
        private CheckBox ckbAutoSign;
        private CheckBox ckbAutoActivity;
        private CheckBox ckbAutoBuy;
        private CheckBox ckbAutoUseProps;
        private CheckBox ckbAutoChallenge;
        private CheckBox ckbAutoHunting;
        private CheckBox ckbAutoTerritory;
        private CheckBox ckbAutoFB;
        private CheckBox ckbAutoStoneFB;
        private CheckBox ckbAutoInterWar;
        private CheckBox ckbAutoZombie;
        private CheckBox ckbWarAutoSignUp;
        private CheckBox ckbWarAutoWar;
        private Button btnPlantingPlants;
        private List<PlantInfo> plantingPlants;
        private Button btnHelpingPlant;
        private List<PlantInfo> helpingPlant;
        private Button btnZlHelpingPlant;
        private List<PlantInfo> zlHelpingPlant;
        private Button btnWarPlants;
        private List<PlantInfo> warPlants;
        private Label label1;
        private Label label2;
        private Label label3;
        private TextBox txtSleepTimes;
        private TextBox txtWaitTimes;
        private CheckedListBox listFriends;
        private Button btnOK;
        private Button btnCancel;

        public UserInfo User { get; set; }

        public frmSetting()
        {
            this.InitializeComponent();
        }

        private void frmSetting_Load(object sender, EventArgs e)
        {
            this.ckbIsInUse.Checked = User.Settings.IsInUse;
            this.ckbAutoWatering.Checked = User.Settings.AutoWatering;
            this.ckbAutoFertilize.Checked = User.Settings.AutoFertilize;
            this.ckbAutoGain.Checked = User.Settings.AutoGain;
            this.ckbAutoStopLevel.Checked = User.Settings.AutoStopLevel;
            this.ckbEnableSimplePlanting.Checked = User.Settings.EnableSimplePlanting;
            this.ckbOverPlanting.Checked = User.Settings.OverPlanting;
            this.ckbAutoGardenAuto.Checked = User.Settings.AutoGardenAuto;
            this.ckbAutoWateringTree.Checked = User.Settings.AutoWateringTree;
            this.ckbAutoTask.Checked = User.Settings.AutoTask;
            this.ckbAutoSign.Checked = User.Settings.AutoSign;
            this.ckbAutoActivity.Checked = User.Settings.AutoActivity;
            this.ckbAutoBuy.Checked = User.Settings.AutoBuy;
            this.ckbAutoUseProps.Checked = User.Settings.AutoUseProps;
            this.ckbAutoChallenge.Checked = User.Settings.AutoChallenge;
            this.ckbAutoHunting.Checked = User.Settings.AutoHunting;
            this.ckbAutoTerritory.Checked = User.Settings.AutoTerritory;
            this.ckbAutoFB.Checked = User.Settings.AutoFB;
            this.ckbAutoStoneFB.Checked = User.Settings.AutoStoneFB;
            this.ckbAutoInterWar.Checked = User.Settings.AutoInterWar;
            this.ckbAutoZombie.Checked = User.Settings.AutoZombie;
            this.ckbWarAutoSignUp.Checked = User.Settings.InnerWarSetting.AutoSignUp;
            this.ckbWarAutoWar.Checked = User.Settings.InnerWarSetting.AutoWar;
            this.plantingPlants = new List<PlantInfo>(User.Settings.PlantingPlants ?? new List<PlantInfo>());
            this.ShowCount(this.btnPlantingPlants, "种植植物", this.plantingPlants);
            this.helpingPlant = new List<PlantInfo>(User.Settings.TerritorySetting.HelpingPlant ?? new List<PlantInfo>());
            this.ShowCount(this.btnHelpingPlant, "领地帮忙植物", this.helpingPlant);
            this.zlHelpingPlant = new List<PlantInfo>(User.Settings.TerritorySetting.ZLHelpingPlant ?? new List<PlantInfo>());
            this.ShowCount(this.btnZlHelpingPlant, "领地占领植物", this.zlHelpingPlant);
            this.warPlants = new List<PlantInfo>(User.Settings.InnerWarSetting.Plants ?? new List<PlantInfo>());
            this.ShowCount(this.btnWarPlants, "跨服战植物", this.warPlants);
            this.txtSleepTimes.Text = User.Settings.SleepTimes.ToString();
            this.txtWaitTimes.Text = User.Settings.WaitTimes.ToString();
            // 只有一项FriendID为-1时表示所有好友
            bool all = User.Settings.PlantingFriends.Count == 1 && User.Settings.PlantingFriends[0].FriendID == -1L;
            FriendInfo allFriends = new FriendInfo();
            allFriends.FriendID = -1L;
            allFriends.FriendName = "所有好友";
            this.listFriends.Items.Add(allFriends, all);
            foreach (FriendInfo friend in User.Friends ?? new List<FriendInfo>())
            {
                this.listFriends.Items.Add(friend, !all && User.Settings.PlantingFriends.Contains(friend));
            }
        }

        private List<PlantInfo> SelectPlants(List<PlantInfo> plants)
        {
            frmSelectPlant frmSelect = new frmSelectPlant();
            frmSelect.User = this.User;
            frmSelect.SelectPlant = plants;
            if (DialogResult.OK == frmSelect.ShowDialog())
            {
                return frmSelect.SelectPlant;
            }
            return plants;
        }

        private void ShowCount(Button button, string text, List<PlantInfo> plants)
        {
            button.Text = text + "(" + plants.Count + ")...";
        }

        private void btnPlantingPlants_Click(object sender, EventArgs e)
        {
            this.plantingPlants = this.SelectPlants(this.plantingPlants);
            this.ShowCount(this.btnPlantingPlants, "种植植物", this.plantingPlants);
        }

        private void btnHelpingPlant_Click(object sender, EventArgs e)
        {
            this.helpingPlant = this.SelectPlants(this.helpingPlant);
            this.ShowCount(this.btnHelpingPlant, "领地帮忙植物", this.helpingPlant);
        }

        private void btnZlHelpingPlant_Click(object sender, EventArgs e)
        {
            this.zlHelpingPlant = this.SelectPlants(this.zlHelpingPlant);
            this.ShowCount(this.btnZlHelpingPlant, "领地占领植物", this.zlHelpingPlant);
        }

        private void btnWarPlants_Click(object sender, EventArgs e)
        {
            this.warPlants = this.SelectPlants(this.warPlants);
            this.ShowCount(this.btnWarPlants, "跨服战植物", this.warPlants);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            UserSetting s = User.Settings;
            s.IsInUse = this.ckbIsInUse.Checked;
            s.AutoWatering = this.ckbAutoWatering.Checked;
            s.AutoFertilize = this.ckbAutoFertilize.Checked;
            s.AutoGain = this.ckbAutoGain.Checked;
            s.AutoStopLevel = this.ckbAutoStopLevel.Checked;
            s.EnableSimplePlanting = this.ckbEnableSimplePlanting.Checked;
            s.OverPlanting = this.ckbOverPlanting.Checked;
            s.AutoGardenAuto = this.ckbAutoGardenAuto.Checked;
            s.AutoWateringTree = this.ckbAutoWateringTree.Checked;
            s.AutoTask = this.ckbAutoTask.Checked;
            s.AutoSign = this.ckbAutoSign.Checked;
            s.AutoActivity = this.ckbAutoActivity.Checked;
            s.AutoBuy = this.ckbAutoBuy.Checked;
            s.AutoUseProps = this.ckbAutoUseProps.Checked;
            s.AutoChallenge = this.ckbAutoChallenge.Checked;
            s.AutoHunting = this.ckbAutoHunting.Checked;
            s.AutoTerritory = this.ckbAutoTerritory.Checked;
            s.AutoFB = this.ckbAutoFB.Checked;
            s.AutoStoneFB = this.ckbAutoStoneFB.Checked;
            s.AutoInterWar = this.ckbAutoInterWar.Checked;
            s.AutoZombie = this.ckbAutoZombie.Checked;
            s.InnerWarSetting.AutoSignUp = this.ckbWarAutoSignUp.Checked;
            s.InnerWarSetting.AutoWar = this.ckbWarAutoWar.Checked;
            s.PlantingPlants = this.plantingPlants;
            s.TerritorySetting.HelpingPlant = this.helpingPlant;
            s.TerritorySetting.ZLHelpingPlant = this.zlHelpingPlant;
            s.InnerWarSetting.Plants = this.warPlants;
            s.SleepTimes = Utility.ToInt32(this.txtSleepTimes.Text, s.SleepTimes);
            s.WaitTimes = Utility.ToInt32(this.txtWaitTimes.Text, s.WaitTimes);
            s.PlantingFriends = new List<FriendInfo>();
            foreach (FriendInfo friend in this.listFriends.CheckedItems)
            {
                // 选了所有好友就只存这一项
                if (friend.FriendID == -1L)
                {
                    s.PlantingFriends.Clear();
                    s.PlantingFriends.Add(friend);
                    break;
                }
                s.PlantingFriends.Add(friend);
            }
            base.DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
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
            this.ckbIsInUse = new System.Windows.Forms.CheckBox();
            this.ckbAutoWatering = new System.Windows.Forms.CheckBox();
            this.ckbAutoFertilize = new System.Windows.Forms.CheckBox();
            this.ckbAutoGain = new System.Windows.Forms.CheckBox();
            this.ckbAutoStopLevel = new System.Windows.Forms.CheckBox();
            this.ckbEnableSimplePlanting = new System.Windows.Forms.CheckBox();
            this.ckbOverPlanting = new System.Windows.Forms.CheckBox();
            this.ckbAutoGardenAuto = new System.Windows.Forms.CheckBox();
            this.ckbAutoWateringTree = new System.Windows.Forms.CheckBox();
            this.ckbAutoTask = new System.Windows.Forms.CheckBox();
            this.ckbAutoSign = new System.Windows.Forms.CheckBox();
            this.ckbAutoActivity = new System.Windows.Forms.CheckBox();
            this.ckbAutoBuy = new System.Windows.Forms.CheckBox();
            this.ckbAutoUseProps = new System.Windows.Forms.CheckBox();
            this.ckbAutoChallenge = new System.Windows.Forms.CheckBox();
            this.ckbAutoHunting = new System.Windows.Forms.CheckBox();
            this.ckbAutoTerritory = new System.Windows.Forms.CheckBox();
            this.ckbAutoFB = new System.Windows.Forms.CheckBox();
            this.ckbAutoStoneFB = new System.Windows.Forms.CheckBox();
            this.ckbAutoInterWar = new System.Windows.Forms.CheckBox();
            this.ckbAutoZombie = new System.Windows.Forms.CheckBox();
            this.ckbWarAutoSignUp = new System.Windows.Forms.CheckBox();
            this.ckbWarAutoWar = new System.Windows.Forms.CheckBox();
            this.btnPlantingPlants = new System.Windows.Forms.Button();
            this.btnHelpingPlant = new System.Windows.Forms.Button();
            this.btnZlHelpingPlant = new System.Windows.Forms.Button();
            this.btnWarPlants = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtSleepTimes = new System.Windows.Forms.TextBox();
            this.txtWaitTimes = new System.Windows.Forms.TextBox();
            this.listFriends = new System.Windows.Forms.CheckedListBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // ckbIsInUse
            // 
            this.ckbIsInUse.AutoSize = true;
            this.ckbIsInUse.Location = new System.Drawing.Point(12, 12);
            this.ckbIsInUse.Name = "ckbIsInUse";
            this.ckbIsInUse.TabIndex = 0;
            this.ckbIsInUse.Text = "启用此帐号";
            this.ckbIsInUse.UseVisualStyleBackColor = true;
            // 
            // ckbAutoWatering
            // 
            this.ckbAutoWatering.AutoSize = true;
            this.ckbAutoWatering.Location = new System.Drawing.Point(202, 12);
            this.ckbAutoWatering.Name = "ckbAutoWatering";
            this.ckbAutoWatering.TabIndex = 1;
            this.ckbAutoWatering.Text = "自动浇水";
            this.ckbAutoWatering.UseVisualStyleBackColor = true;
            // 
            // ckbAutoFertilize
            // 
            this.ckbAutoFertilize.AutoSize = true;
            this.ckbAutoFertilize.Location = new System.Drawing.Point(392, 12);
            this.ckbAutoFertilize.Name = "ckbAutoFertilize";
            this.ckbAutoFertilize.TabIndex = 2;
            this.ckbAutoFertilize.Text = "自动施肥";
            this.ckbAutoFertilize.UseVisualStyleBackColor = true;
            // 
            // ckbAutoGain
            // 
            this.ckbAutoGain.AutoSize = true;
            this.ckbAutoGain.Location = new System.Drawing.Point(12, 36);
            this.ckbAutoGain.Name = "ckbAutoGain";
            this.ckbAutoGain.TabIndex = 3;
            this.ckbAutoGain.Text = "自动收获";
            this.ckbAutoGain.UseVisualStyleBackColor = true;
            // 
            // ckbAutoStopLevel
            // 
            this.ckbAutoStopLevel.AutoSize = true;
            this.ckbAutoStopLevel.Location = new System.Drawing.Point(202, 36);
            this.ckbAutoStopLevel.Name = "ckbAutoStopLevel";
            this.ckbAutoStopLevel.TabIndex = 4;
            this.ckbAutoStopLevel.Text = "停止升级(不浇水施肥收获)";
            this.ckbAutoStopLevel.UseVisualStyleBackColor = true;
            // 
            // ckbEnableSimplePlanting
            // 
            this.ckbEnableSimplePlanting.AutoSize = true;
            this.ckbEnableSimplePlanting.Location = new System.Drawing.Point(392, 36);
            this.ckbEnableSimplePlanting.Name = "ckbEnableSimplePlanting";
            this.ckbEnableSimplePlanting.TabIndex = 5;
            this.ckbEnableSimplePlanting.Text = "简单种植";
            this.ckbEnableSimplePlanting.UseVisualStyleBackColor = true;
            // 
            // ckbOverPlanting
            // 
            this.ckbOverPlanting.AutoSize = true;
            this.ckbOverPlanting.Location = new System.Drawing.Point(12, 60);
            this.ckbOverPlanting.Name = "ckbOverPlanting";
            this.ckbOverPlanting.TabIndex = 6;
            this.ckbOverPlanting.Text = "超量种植";
            this.ckbOverPlanting.UseVisualStyleBackColor = true;
            // 
            // ckbAutoGardenAuto
            // 
            this.ckbAutoGardenAuto.AutoSize = true;
            this.ckbAutoGardenAuto.Location = new System.Drawing.Point(202, 60);
            this.ckbAutoGardenAuto.Name = "ckbAutoGardenAuto";
            this.ckbAutoGardenAuto.TabIndex = 7;
            this.ckbAutoGardenAuto.Text = "种植时暂停VIP自动花园";
            this.ckbAutoGardenAuto.UseVisualStyleBackColor = true;
            // 
            // ckbAutoWateringTree
            // 
            this.ckbAutoWateringTree.AutoSize = true;
            this.ckbAutoWateringTree.Location = new System.Drawing.Point(392, 60);
            this.ckbAutoWateringTree.Name = "ckbAutoWateringTree";
            this.ckbAutoWateringTree.TabIndex = 8;
            this.ckbAutoWateringTree.Text = "自动浇大树";
            this.ckbAutoWateringTree.UseVisualStyleBackColor = true;
            // 
            // ckbAutoTask
            // 
            this.ckbAutoTask.AutoSize = true;
            this.ckbAutoTask.Location = new System.Drawing.Point(12, 84);
            this.ckbAutoTask.Name = "ckbAutoTask";
            this.ckbAutoTask.TabIndex = 9;
            this.ckbAutoTask.Text = "自动任务";
            this.ckbAutoTask.UseVisualStyleBackColor = true;
            // 
            // ckbAutoSign
            // 
            this.ckbAutoSign.AutoSize = true;
            this.ckbAutoSign.Location = new System.Drawing.Point(202, 84);
            this.ckbAutoSign.Name = "ckbAutoSign";
            this.ckbAutoSign.TabIndex = 10;
            this.ckbAutoSign.Text = "自动签到";
            this.ckbAutoSign.UseVisualStyleBackColor = true;
            // 
            // ckbAutoActivity
            // 
            this.ckbAutoActivity.AutoSize = true;
            this.ckbAutoActivity.Location = new System.Drawing.Point(392, 84);
            this.ckbAutoActivity.Name = "ckbAutoActivity";
            this.ckbAutoActivity.TabIndex = 11;
            this.ckbAutoActivity.Text = "自动领取活动宝箱";
            this.ckbAutoActivity.UseVisualStyleBackColor = true;
            // 
            // ckbAutoBuy
            // 
            this.ckbAutoBuy.AutoSize = true;
            this.ckbAutoBuy.Location = new System.Drawing.Point(12, 108);
            this.ckbAutoBuy.Name = "ckbAutoBuy";
            this.ckbAutoBuy.TabIndex = 12;
            this.ckbAutoBuy.Text = "自动购买道具";
            this.ckbAutoBuy.UseVisualStyleBackColor = true;
            // 
            // ckbAutoUseProps
            // 
            this.ckbAutoUseProps.AutoSize = true;
            this.ckbAutoUseProps.Location = new System.Drawing.Point(202, 108);
            this.ckbAutoUseProps.Name = "ckbAutoUseProps";
            this.ckbAutoUseProps.TabIndex = 13;
            this.ckbAutoUseProps.Text = "自动使用道具";
            this.ckbAutoUseProps.UseVisualStyleBackColor = true;
            // 
            // ckbAutoChallenge
            // 
            this.ckbAutoChallenge.AutoSize = true;
            this.ckbAutoChallenge.Location = new System.Drawing.Point(392, 108);
            this.ckbAutoChallenge.Name = "ckbAutoChallenge";
            this.ckbAutoChallenge.TabIndex = 14;
            this.ckbAutoChallenge.Text = "自动斗技场";
            this.ckbAutoChallenge.UseVisualStyleBackColor = true;
            // 
            // ckbAutoHunting
            // 
            this.ckbAutoHunting.AutoSize = true;
            this.ckbAutoHunting.Location = new System.Drawing.Point(12, 132);
            this.ckbAutoHunting.Name = "ckbAutoHunting";
            this.ckbAutoHunting.TabIndex = 15;
            this.ckbAutoHunting.Text = "自动狩猎";
            this.ckbAutoHunting.UseVisualStyleBackColor = true;
            // 
            // ckbAutoTerritory
            // 
            this.ckbAutoTerritory.AutoSize = true;
            this.ckbAutoTerritory.Location = new System.Drawing.Point(202, 132);
            this.ckbAutoTerritory.Name = "ckbAutoTerritory";
            this.ckbAutoTerritory.TabIndex = 16;
            this.ckbAutoTerritory.Text = "自动领地";
            this.ckbAutoTerritory.UseVisualStyleBackColor = true;
            // 
            // ckbAutoFB
            // 
            this.ckbAutoFB.AutoSize = true;
            this.ckbAutoFB.Location = new System.Drawing.Point(392, 132);
            this.ckbAutoFB.Name = "ckbAutoFB";
            this.ckbAutoFB.TabIndex = 17;
            this.ckbAutoFB.Text = "自动副本";
            this.ckbAutoFB.UseVisualStyleBackColor = true;
            // 
            // ckbAutoStoneFB
            // 
            this.ckbAutoStoneFB.AutoSize = true;
            this.ckbAutoStoneFB.Location = new System.Drawing.Point(12, 156);
            this.ckbAutoStoneFB.Name = "ckbAutoStoneFB";
            this.ckbAutoStoneFB.TabIndex = 18;
            this.ckbAutoStoneFB.Text = "自动宝石副本";
            this.ckbAutoStoneFB.UseVisualStyleBackColor = true;
            // 
            // ckbAutoInterWar
            // 
            this.ckbAutoInterWar.AutoSize = true;
            this.ckbAutoInterWar.Location = new System.Drawing.Point(202, 156);
            this.ckbAutoInterWar.Name = "ckbAutoInterWar";
            this.ckbAutoInterWar.TabIndex = 19;
            this.ckbAutoInterWar.Text = "自动跨服战";
            this.ckbAutoInterWar.UseVisualStyleBackColor = true;
            // 
            // ckbAutoZombie
            // 
            this.ckbAutoZombie.AutoSize = true;
            this.ckbAutoZombie.Location = new System.Drawing.Point(392, 156);
            this.ckbAutoZombie.Name = "ckbAutoZombie";
            this.ckbAutoZombie.TabIndex = 20;
            this.ckbAutoZombie.Text = "自动僵尸矿洞";
            this.ckbAutoZombie.UseVisualStyleBackColor = true;
            // 
            // ckbWarAutoSignUp
            // 
            this.ckbWarAutoSignUp.AutoSize = true;
            this.ckbWarAutoSignUp.Location = new System.Drawing.Point(12, 180);
            this.ckbWarAutoSignUp.Name = "ckbWarAutoSignUp";
            this.ckbWarAutoSignUp.TabIndex = 21;
            this.ckbWarAutoSignUp.Text = "跨服战自动报名";
            this.ckbWarAutoSignUp.UseVisualStyleBackColor = true;
            // 
            // ckbWarAutoWar
            // 
            this.ckbWarAutoWar.AutoSize = true;
            this.ckbWarAutoWar.Location = new System.Drawing.Point(202, 180);
            this.ckbWarAutoWar.Name = "ckbWarAutoWar";
            this.ckbWarAutoWar.TabIndex = 22;
            this.ckbWarAutoWar.Text = "跨服战自动挑战";
            this.ckbWarAutoWar.UseVisualStyleBackColor = true;
            // 
            // btnPlantingPlants
            // 
            this.btnPlantingPlants.Location = new System.Drawing.Point(12, 232);
            this.btnPlantingPlants.Name = "btnPlantingPlants";
            this.btnPlantingPlants.Size = new System.Drawing.Size(135, 23);
            this.btnPlantingPlants.TabIndex = 30;
            this.btnPlantingPlants.Text = "种植植物...";
            this.btnPlantingPlants.UseVisualStyleBackColor = true;
            this.btnPlantingPlants.Click += new System.EventHandler(this.btnPlantingPlants_Click);
            // 
            // btnHelpingPlant
            // 
            this.btnHelpingPlant.Location = new System.Drawing.Point(154, 232);
            this.btnHelpingPlant.Name = "btnHelpingPlant";
            this.btnHelpingPlant.Size = new System.Drawing.Size(135, 23);
            this.btnHelpingPlant.TabIndex = 31;
            this.btnHelpingPlant.Text = "领地帮忙植物...";
            this.btnHelpingPlant.UseVisualStyleBackColor = true;
            this.btnHelpingPlant.Click += new System.EventHandler(this.btnHelpingPlant_Click);
            // 
            // btnZlHelpingPlant
            // 
            this.btnZlHelpingPlant.Location = new System.Drawing.Point(296, 232);
            this.btnZlHelpingPlant.Name = "btnZlHelpingPlant";
            this.btnZlHelpingPlant.Size = new System.Drawing.Size(135, 23);
            this.btnZlHelpingPlant.TabIndex = 32;
            this.btnZlHelpingPlant.Text = "领地占领植物...";
            this.btnZlHelpingPlant.UseVisualStyleBackColor = true;
            this.btnZlHelpingPlant.Click += new System.EventHandler(this.btnZlHelpingPlant_Click);
            // 
            // btnWarPlants
            // 
            this.btnWarPlants.Location = new System.Drawing.Point(438, 232);
            this.btnWarPlants.Name = "btnWarPlants";
            this.btnWarPlants.Size = new System.Drawing.Size(135, 23);
            this.btnWarPlants.TabIndex = 33;
            this.btnWarPlants.Text = "跨服战植物...";
            this.btnWarPlants.UseVisualStyleBackColor = true;
            this.btnWarPlants.Click += new System.EventHandler(this.btnWarPlants_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 270);
            this.label1.Name = "label1";
            this.label1.TabIndex = 40;
            this.label1.Text = "每轮间隔(分钟):";
            // 
            // txtSleepTimes
            // 
            this.txtSleepTimes.Location = new System.Drawing.Point(120, 267);
            this.txtSleepTimes.Name = "txtSleepTimes";
            this.txtSleepTimes.Size = new System.Drawing.Size(60, 21);
            this.txtSleepTimes.TabIndex = 41;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(202, 270);
            this.label2.Name = "label2";
            this.label2.TabIndex = 42;
            this.label2.Text = "请求间隔(毫秒):";
            // 
            // txtWaitTimes
            // 
            this.txtWaitTimes.Location = new System.Drawing.Point(310, 267);
            this.txtWaitTimes.Name = "txtWaitTimes";
            this.txtWaitTimes.Size = new System.Drawing.Size(60, 21);
            this.txtWaitTimes.TabIndex = 43;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 300);
            this.label3.Name = "label3";
            this.label3.TabIndex = 44;
            this.label3.Text = "种植到这些好友的花园:";
            // 
            // listFriends
            // 
            this.listFriends.CheckOnClick = true;
            this.listFriends.Location = new System.Drawing.Point(12, 320);
            this.listFriends.Name = "listFriends";
            this.listFriends.Size = new System.Drawing.Size(556, 100);
            this.listFriends.TabIndex = 45;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(180, 432);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 46;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(320, 432);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 47;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(580, 467);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.listFriends);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtWaitTimes);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtSleepTimes);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnWarPlants);
            this.Controls.Add(this.btnZlHelpingPlant);
            this.Controls.Add(this.btnHelpingPlant);
            this.Controls.Add(this.btnPlantingPlants);
            this.Controls.Add(this.ckbWarAutoWar);
            this.Controls.Add(this.ckbWarAutoSignUp);
            this.Controls.Add(this.ckbAutoZombie);
            this.Controls.Add(this.ckbAutoInterWar);
            this.Controls.Add(this.ckbAutoStoneFB);
            this.Controls.Add(this.ckbAutoFB);
            this.Controls.Add(this.ckbAutoTerritory);
            this.Controls.Add(this.ckbAutoHunting);
            this.Controls.Add(this.ckbAutoChallenge);
            this.Controls.Add(this.ckbAutoUseProps);
            this.Controls.Add(this.ckbAutoBuy);
            this.Controls.Add(this.ckbAutoActivity);
            this.Controls.Add(this.ckbAutoSign);
            this.Controls.Add(this.ckbAutoTask);
            this.Controls.Add(this.ckbAutoWateringTree);
            this.Controls.Add(this.ckbAutoGardenAuto);
            this.Controls.Add(this.ckbOverPlanting);
            this.Controls.Add(this.ckbEnableSimplePlanting);
            this.Controls.Add(this.ckbAutoStopLevel);
            this.Controls.Add(this.ckbAutoGain);
            this.Controls.Add(this.ckbAutoFertilize);
            this.Controls.Add(this.ckbAutoWatering);
            this.Controls.Add(this.ckbIsInUse);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSetting";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "帐号设置";
            this.Load += new System.EventHandler(this.frmSetting_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
