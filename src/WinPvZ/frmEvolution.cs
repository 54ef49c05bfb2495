using System;
using System.Collections.Generic;

using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;

using Faster.Entity;
using Faster.GameBLL;

namespace Faster.WinPvZ
{
    public partial class frmEvolution : Form
    {
        UserInfo currentUser;

        public UserInfo User
        {
            get { return currentUser ; }
            set { currentUser = value; }
        }
        int originalPlantID;

        public int OriginalPlantID
        {
            get { return originalPlantID; }
            set { originalPlantID = value; }
        }
        PlantInfo originalPlant;

        public PlantInfo OriginalPlant
        {
            get { return originalPlant; }
            set { originalPlant = value; }
        }
        int originalTypeID;

        public int OriginalTypeID
        {
            get { return originalTypeID; }
            set { originalTypeID = value; }
        }
        int targetTypeID;

        public int TargetTypeID
        {
            get { return targetTypeID; }
            set { targetTypeID = value; }
        }

        #region 事件
        public frmEvolution()
        {
            InitializeComponent();
        }

        private void listTargetPlant_SelectedIndexChanged(object sender, EventArgs e)
        {
            PlantInfo plant = listTargetPlant.SelectedItem as PlantInfo;
            if (plant == null)
            {
                txtTargetID.Enabled = false;
                return;
            }
            // The entry with type -1 lets the user type a plant number or search for one.
            if (plant.PlantType == -1)
            {
                txtTargetID.Enabled = true;
                enableSearchBox(true);
                return;
            }
            txtTargetID.Enabled = false;
            enableSearchBox(false);
            // Setting the text fires txtTargetID_TextChanged, which checks the number and enables
            // btnFindLine.
            txtTargetID.Text = plant.PlantType.ToString();
        }

        private void frmEvolution_Load(object sender, EventArgs e)
        {
            btnFindLine.Enabled = false;
            enableSearchBox(false);

            # region 显示原始植物信息

            // User and OriginalPlantID must be set before the form loads. If the plant is not
            // found, the method returns before the target list is filled.
            PlantInfo plant = User.GetPlantInfo(OriginalPlantID);
            if (plant == null)
            {
                return;
            }
            labelOriginalName.Text= plant.ToString();
            originalTypeID = plant.PlantType;
            originalPlant = plant;
            Text += "  " + plant.ToString();
            # endregion

            addSpecialPlant();
        }
        /// <summary>
        /// 添加可进化的特殊植物
        /// </summary>
        void addSpecialPlant()
        {

            // CanUSeStone is checked first, so the IsReg list appears only when it is false. With
            // neither, the list stays empty.
            if (LicenseHelper.Instance.CanUSeStone)
            {
                PlantInfo anyPlant = new PlantInfo();
                anyPlant.PlantName = "任意植物(自行输入植物编号)";
                // -1 marks the free-input entry for listTargetPlant_SelectedIndexChanged.
                anyPlant.PlantType = -1;
                listTargetPlant.Items.Add(anyPlant);

                PlantInfo durianMax = new PlantInfo();
                durianMax.PlantName = "蝠王榴莲Max";
                durianMax.PlantType = 335;
                listTargetPlant.Items.Add(durianMax);

                PlantInfo wukongMax = new PlantInfo();
                wukongMax.PlantName = "超五悟空Max";
                wukongMax.PlantType = 347;
                listTargetPlant.Items.Add(wukongMax);

                PlantInfo sunflowerCarMax = new PlantInfo();
                sunflowerCarMax.PlantName = "葵花战车Max";
                sunflowerCarMax.PlantType = 407;
                listTargetPlant.Items.Add(sunflowerCarMax);
                

                PlantInfo narcissusMax = new PlantInfo();
                narcissusMax.PlantName = "玄冰水仙Max";
                narcissusMax.PlantType = 420;
                listTargetPlant.Items.Add(narcissusMax);

                PlantInfo pepperKingMax = new PlantInfo();
                pepperKingMax.PlantName = "极鬼椒王Max";
                pepperKingMax.PlantType = 426;
                listTargetPlant.Items.Add(pepperKingMax);

                PlantInfo spikeCarMax = new PlantInfo();
                spikeCarMax.PlantName = "尖刺战车Max";
                spikeCarMax.PlantType = 471;
                listTargetPlant.Items.Add(spikeCarMax);
            }
            else if (LicenseHelper.Instance.IsReg)
            {
                PlantInfo durian = new PlantInfo();
                durian.PlantName = "蝠王榴莲";
                durian.PlantType = 100;
                listTargetPlant.Items.Add(durian);

                PlantInfo wukongPlus4 = new PlantInfo();
                wukongPlus4.PlantName = "极悟空+4";
                wukongPlus4.PlantType = 341;
                listTargetPlant.Items.Add(wukongPlus4);
            }
          
        }
       

        private void txtTargetID_TextChanged(object sender, EventArgs e)
        {
            // Text that is not a number, or is 0 or less, becomes 0 and leaves btnFindLine
            // disabled.
            int typeID = Utility.ToInt32(txtTargetID.Text, 0);
            if (typeID > 0)
            {
                string plantName = PlantBaike.Instance.GetPlantName(typeID);
                // An empty name means the number is unknown. The target is then reset to 0.
                if (plantName != "")
                {
                    labelTargetName.Text = plantName;
                    this.TargetTypeID = typeID;
                    btnFindLine.Enabled = true;
                    return;
                }
            }
            TargetTypeID = 0;
            btnFindLine.Enabled = false;
        }

        private void btnFindLine_Click(object sender, EventArgs e)
        {
            List<PlantLine> list = PlantBaike.Instance.FindLines(OriginalTypeID, TargetTypeID);
            // Routes are ordered by PlantLine.SortByMoney before numbering and display.
            list.Sort(PlantLine.SortByMoney);

            listLine.Items.Clear();
            txtLine.Text = "";
            if (list.Count == 0)
            {
                MessageBox.Show("没有找到可进化的路线!");
                return;
            }
            int i = 1;
            StringBuilder sb = new StringBuilder();
            foreach (PlantLine line in list)
            {
                // Numbering starts at 1 after the sort, so route numbers follow the order shown in
                // txtLine.
                line.LineID = i;

                // Coins must be strictly above the cost: a route costing 1000 with exactly 1000
                // coins is marked short.
                line.IsMoney = line.GetLineMoney() < User.Money;
                // A route needs its top required level at or below the original plant's level;
                // equal passes.
                line.IsLevel = line.GetNeedLevel() <= OriginalPlant.PlantLevel;
                line.IsTool = isEnoughTool(line.GetNeedTools());

                listLine.Items.Add(line);
                sb.Append(line.GetShowString());
                sb.Append("\r\n");
                sb.Append(line.GetLineString());
                sb.Append("\r\n\r\n");

                i++;
            }

            txtLine.Text = sb.ToString();
        }

        private void btnEvolution_Click(object sender, EventArgs e)
        {
            PlantLine selp = listLine.SelectedItem as PlantLine;
            if (selp == null)
            {
                MessageBox.Show("请先选择进化路线!");
                return;
            }
            string error = "";
            if (!selp.IsTool)
            {
                error += "道具不足 (缺:";
                // The missing items are found again with live HaveProp checks, so the message
                // lists only items that are short now.
                Dictionary<int, PropsInfo> props = selp.GetNeedTools();
                foreach (PropsInfo prop in props.Values)
                {
                    if (!User.HaveProp(prop.ID, prop.Number))
                    {
                        error += PropsBaike.Instance.GetPropName(prop.ID) + " ";
                    }
                }
                error += ")";
            }
            if (!selp.IsLevel)
            {
                error += "等级不足 ";
            }
            if (!selp.IsMoney)
            {
                error += "金币不足 ";
            }
            // All shortages are gathered into one message, and nothing runs if any is found.
            if (error != "")
            {
                MessageBox.Show(error);
                return;
            }
            UserInfoHelper helper = new UserInfoHelper();
            helper.User = User;

            // Steps run in route order on the same plant. The loop stops at the first failed step
            // and does not undo the steps already done.
            foreach (EvolutionInfo evol in selp.Line)
            {
                if (!helper.Evolution(OriginalPlantID, evol.ID))
                {
                    MessageBox.Show("进化失败!");
                    return;
                }
                // Pauses 250 ms after each step. A route of 4 steps spends 1 second in pauses on
                // the UI thread.
                Thread.Sleep(250);
            }
            MessageBox.Show("进化成功!");
            // After a full success the player's plant list is reloaded and the owner form
            // repainted.
            PlantHelper helper2 = new PlantHelper();
            helper2.User = User;
            helper2.GetAllPlant();
            Owner.Refresh();
        }
        /// <summary>
        /// 判断是否足够道具
        /// </summary>
        /// <param name="props"></param>
        /// <returns></returns>
        bool isEnoughTool(Dictionary<int,PropsInfo> props)
        {
            // An empty item list counts as enough.
            foreach (PropsInfo info in props.Values)
            {
                if (!User.HaveProp(info.ID, info.Number))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 链接购买道具
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkLabelBuy_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("http://shop.example/item.htm?id=10001");
        }
        #endregion
        /// <summary>
        /// 使能查询对话框
        /// </summary>
        /// <param name="able"></param>
        void enableSearchBox(bool able)
        {
            txtKey.Enabled = able;
            btnSearch.Enabled = able;
            listSearchResult.Enabled = able;
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            listSearchResult.Items.Clear();
            string key = txtKey.Text.Trim();
            // An empty key leaves the results empty instead of listing every plant.
            if (key == "")
            {
                return;
            }

            foreach (PlantInfo info in PlantBaike.Instance.Plants.Values)
            {
                // Matches any part of the name and is case-sensitive.
                if (info.PlantName.IndexOf(key) > -1)
                {
                    listSearchResult.Items.Add(info);
                }
            }
        }

        private void listSearchResult_SelectedIndexChanged(object sender, EventArgs e)
        {
            PlantInfo info = listSearchResult.SelectedItem as PlantInfo;
            if (info == null)
            {
                return;
            }
            // Writing here fires txtTargetID_TextChanged, which checks the number.
            txtTargetID.Text = info.PlantID.ToString();
        }
    }
}
