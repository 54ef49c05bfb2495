/*
 * Lets the user keep an ordered list of per-cave settings for the stone caves, plus a few global
 * limits, inside User.Settings.StoneSetting. On load the saved StoneCaveSetting objects go
 * straight into listDuplicate, so the form edits those same objects rather than copies. Choosing a
 * chapter in comType fills listCave, and btnAdd turns the chosen cave into a new entry. Selecting
 * an entry first writes the controls back into the previous CurrentCaveSetting through
 * FlushCurrentCaveSetting and then shows the new one through ShowCaveSetting. On closing, the form
 * flushes once more and replaces the saved list with the list box contents in their on-screen
 * order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Faster.GameBLL;
using Faster.WinPvZ.GameBLL;
using Faster.Entity;
using Faster.WinPvZ.Entity;

namespace Faster.WinPvZ
{
    public partial class frmStoneFB : Form
    {
        private UserInfo _user;

        /// <summary>
        /// Must be assigned before the form is shown, because the Load handler and every later
        /// handler read User.Settings without a null check.
        /// </summary>
        public UserInfo User
        {
            get { return _user; }
            set { _user = value; }
        }

        public frmStoneFB()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 当前设置
        /// </summary>
        private StoneCaveSetting _currentCaveSetting;

        /// <summary>
        /// The entry whose values the editing controls show; null until an entry is picked in
        /// listDuplicate and again after a delete. It is the same object that sits in
        /// listDuplicate, so flushing into it updates the list entry as well.
        /// </summary>
        public StoneCaveSetting CurrentCaveSetting
        {
            get { return _currentCaveSetting; }
            set { _currentCaveSetting = value; }
        }

        #region 功能函数...

        private void frmStoneFB_Load(object sender, EventArgs e)
        {
            #region 加载事件
            // The list box receives the stored objects themselves, so later edits reach
            // User.Settings even before the form closes.
            if (User.Settings.StoneSetting != null && User.Settings.StoneSetting.CaveSetting != null)
            {
                foreach (StoneCaveSetting info in User.Settings.StoneSetting.CaveSetting)
                {
                    listDuplicate.Items.Add(info);
                }
            }

            // No entry is current yet, so the per-cave controls stay disabled; this also keeps the
            // plant buttons from running while CurrentCaveSetting is null.
            SetButtonsStatus(false);

            // Without a saved setting the defaults of a new one are shown.
            StoneSetting setting = User.Settings.StoneSetting ?? new StoneSetting();
            ckbTotalTimes.Checked = setting.EnableTotalTimes;
            ckbAutoUseBook.Checked = setting.AutoUseBook;
            txtTotalTimes.Text = setting.TotalTimes.ToString();

            #region 右键菜单
            System.Windows.Forms.ContextMenu listmenu = new System.Windows.Forms.ContextMenu();
            System.Windows.Forms.MenuItem deletemenu = new System.Windows.Forms.MenuItem();
          
            System.Windows.Forms.MenuItem Upmenu = new System.Windows.Forms.MenuItem();
            System.Windows.Forms.MenuItem Downmenu = new System.Windows.Forms.MenuItem();


            Upmenu.Text = "向上移动";
            deletemenu.Text = "删除";
            Downmenu.Text = "向下移动";


            deletemenu.Click += new EventHandler(deletemenu_Click);
            Upmenu.Click += new EventHandler(Upmenu_Click);
            Downmenu.Click += new EventHandler(Downmenu_Click);


            listmenu.MenuItems.Add(Upmenu);
            listmenu.MenuItems.Add(Downmenu);
            listmenu.MenuItems.Add(deletemenu);
            listDuplicate.ContextMenu = listmenu;
            #endregion

            LoadChapInfo();
            #endregion
        }
        /// <summary>
        /// 向下移动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Downmenu_Click(object sender, EventArgs e)
        {
            #region 向下移动选中的副本
            // Moves the selected entry one place down. The on-screen order is what FormClosing
            // saves, so this changes the stored order.
            int index = listDuplicate.SelectedIndex;
            if (index == -1)
            {
                return;
            }
            if (index == listDuplicate.Items.Count - 1)
            {
                return;
            }
            StoneCaveSetting selectCaveSetting = listDuplicate.SelectedItem as StoneCaveSetting;
            listDuplicate.Items.RemoveAt(index);
            listDuplicate.Items.Insert(index + 1, selectCaveSetting);
            // Selecting the moved item again raises listDuplicate_SelectedIndexChanged, which
            // flushes the controls into the same object and redraws it, so pending edits survive
            // the move. For example, moving index 2 down removes it, inserts it at 3 and selects
            // 3.
            listDuplicate.SelectedIndex = index + 1;
            #endregion
        }
        /// <summary>
        /// 向上移动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Upmenu_Click(object sender, EventArgs e)
        {
            #region 向上移动
            int index = listDuplicate.SelectedIndex;
            if (index == -1)
            {
                return;
            }
            // The first entry has nowhere to move up to, and inserting at -1 would throw.
            if (index == 0)
            {
                return;
            }
            StoneCaveSetting selectCaveSetting = listDuplicate.SelectedItem as StoneCaveSetting;
            listDuplicate.Items.RemoveAt(index);
            listDuplicate.Items.Insert(index - 1, selectCaveSetting);
            listDuplicate.SelectedIndex = index - 1;
            #endregion
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void deletemenu_Click(object sender, EventArgs e)
        {
            #region 删除
            if (listDuplicate.SelectedIndex > -1)
            {
                // Removes by the ID of CurrentCaveSetting rather than the selected item. The two
                // match only because selecting an entry always makes it current.
                User.Settings.StoneSetting.RemoveCaveSetting(CurrentCaveSetting.ID);
                // Cleared before RemoveAt so that any selection-change event raised by the removal
                // skips flushing the controls into the deleted setting.
                CurrentCaveSetting = null;
                listDuplicate.Items.RemoveAt(listDuplicate.SelectedIndex);

                // With no current setting, ShowCaveSetting only empties the two plant lists, and
                // the disabled controls keep their last text.
                ShowCaveSetting();
                SetButtonsStatus(false);
            }
            #endregion
        }

        private void LoadChapInfo()
        {
            this.comType.Items.Clear();
            StoneHelper helper = new StoneHelper();
            helper.User = User;
            int grid = 0;
            // Only the returned chapter list is used. The order it is added in matters, because
            // comType_SelectedIndexChanged turns a combo position into a chapter id.
            List<StoneChapInfo> list = helper.GetChapInfo(out grid);

            foreach (StoneChapInfo info in list)
            {
                comType.Items.Add(info);
            }
        }

        /// <summary>
        /// Rebuilds listCave for one chapter, clearing it first so that switching chapters replaces
        /// the choices instead of adding to them.
        /// </summary>
        private void LoadCaveInfo(int chapid)
        {
            listCave.Items.Clear();
            StoneHelper helper = new StoneHelper();
            helper.User = User;

            List<StoneCaveInfo> list = helper.GetCaveInfo(chapid);

            foreach (StoneCaveInfo chapinfo in list)
            {
                // Only caves whose Status is 1 or 2 are offered. Others cannot be chosen, so
                // btnAdd cannot create settings for them.
                if (chapinfo.Status == 1 ||
                    chapinfo.Status == 2)
                {
                    listCave.Items.Add(chapinfo);
                }
            }

        }

        /// <summary>
        /// Copies CurrentCaveSetting into the controls. It is the reverse of
        /// FlushCurrentCaveSetting, and a field added to one must be added to the other.
        /// </summary>
        private void ShowCaveSetting()
        {
            listPlants.Items.Clear();
            listBackupPlants.Items.Clear();
            if (CurrentCaveSetting != null)
            {
                PlantInfo plant = null;


                if (CurrentCaveSetting.Plants != null)
                {

                    // 设置当前主力阵型
                    foreach (PlantInfo info in CurrentCaveSetting.Plants)
                    {
                        // Stored plants are replaced by the matching PlantInfo from User, looked
                        // up by PlantID. Any ID that no longer resolves is left out of the list
                        // box, and the next flush rebuilds Plants from the list box, so that plant
                        // is dropped from the saved setting.
                        plant = User.GetPlantInfo(info.PlantID);
                        if (plant != null)
                        {
                            listPlants.Items.Add(plant);
                        }
                    }

                }

                if (CurrentCaveSetting.BackupPlants != null)
                {
                    // 设置当前后备阵型
                    foreach (PlantInfo info in CurrentCaveSetting.BackupPlants)
                    {
                        plant = User.GetPlantInfo(info.PlantID);
                        if (plant != null)
                        {
                            listBackupPlants.Items.Add(plant);
                        }
                    }
                }

                mtxtChallengeTimes.Text = CurrentCaveSetting.ChallengeTimes.ToString();
                labOpenGrid.Text = "宝石副本的战斗格子数量: " + CurrentCaveSetting.OpenCaves;
                textBoxAutoUseBigBottles.Text = CurrentCaveSetting.BigBottlesPercent.ToString();
                textBoxAutoUseMidBottles.Text = CurrentCaveSetting.MidBottlesPercent.ToString();
                textBoxAutoUseSmallBottles.Text = CurrentCaveSetting.SmallBottlesPercent.ToString();

                checkBoxAutoUseBigBottles.Checked = CurrentCaveSetting.AutoUseBigBottles;
                checkBoxAutoUseMidBottles.Checked = CurrentCaveSetting.AutoUseMidBottles;
                checkBoxAutoUseSmallBottles.Checked = CurrentCaveSetting.AutoUseSmallBottles;

                // Any Star value other than 1 or 2 is shown as three stars. After a flush it is
                // saved as 3, so a stored 0 becomes 3.
                if (CurrentCaveSetting.Star == 1)
                {
                    rbtOne.Checked = true;
                    rbtTwo.Checked = false;
                    rbtThree.Checked = false;
                }
                else if (CurrentCaveSetting.Star == 2)
                {
                    rbtOne.Checked = false;
                    rbtTwo.Checked = true;
                    rbtThree.Checked = false;
                }
                else
                {
                    rbtOne.Checked = false;
                    rbtTwo.Checked = false;
                    rbtThree.Checked = true;
                }

                checkBoxEnableFightingLeastCount.Checked = CurrentCaveSetting.EnableFightingLeastCount;
                txtFightingLeastCount.Text = CurrentCaveSetting.FightingLeastCount.ToString();
                checkBoxEnableFightingBackupLeastCount.Checked = CurrentCaveSetting.EnableFightingBackupLeastCount;
                txtFightingBackupLeastCount.Text = CurrentCaveSetting.FightingBackupLeastCount.ToString();

                // 是否主力血量低于x%退出战斗
                checkBoxExitFightingBlood.Checked = CurrentCaveSetting.EnableExitFightingBlood;
                txtExitFightingBlood.Text = CurrentCaveSetting.ExitFightingBlood.ToString();
            }
        }

        /// <summary>
        /// Writes the controls back into CurrentCaveSetting and does nothing when there is none. It
        /// is called before the current entry changes and when the form closes; edits not flushed
        /// at those points are lost.
        /// </summary>
        private void FlushCurrentCaveSetting()
        {
            if (CurrentCaveSetting != null)
            {
                ListBox.ObjectCollection col = listPlants.Items;

                // The existing list is cleared and refilled in place rather than replaced. Any
                // other reference to this list, such as the one handed to frmSelectPlant, sees the
                // new contents.
                if (CurrentCaveSetting.Plants == null)
                {
                    CurrentCaveSetting.Plants = new List<PlantInfo>();
                }
                else
                {
                    CurrentCaveSetting.Plants.Clear();
                }

                foreach (PlantInfo info in col)
                {
                    CurrentCaveSetting.Plants.Add(info);

                }

                col = listBackupPlants.Items;

                if (CurrentCaveSetting.BackupPlants == null)
                {
                    CurrentCaveSetting.BackupPlants = new List<PlantInfo>();
                }
                else
                {
                    CurrentCaveSetting.BackupPlants.Clear();
                }

                foreach (PlantInfo info in col)
                {
                    CurrentCaveSetting.BackupPlants.Add(info);

                }

                CurrentCaveSetting.ChallengeTimes = Utility.ToInt32(mtxtChallengeTimes.Text, 0);

                CurrentCaveSetting.BigBottlesPercent = Utility.ToInt32(textBoxAutoUseBigBottles.Text.Trim(), 0);
                CurrentCaveSetting.MidBottlesPercent = Utility.ToInt32(textBoxAutoUseMidBottles.Text.Trim(), 0);
                CurrentCaveSetting.SmallBottlesPercent = Utility.ToInt32(textBoxAutoUseSmallBottles.Text.Trim(), 0);

                CurrentCaveSetting.AutoUseBigBottles = checkBoxAutoUseBigBottles.Checked;
                CurrentCaveSetting.AutoUseMidBottles = checkBoxAutoUseMidBottles.Checked;
                CurrentCaveSetting.AutoUseSmallBottles = checkBoxAutoUseSmallBottles.Checked;
                // Reads the radio buttons in order one, two, then three. If none is checked, three
                // is stored, which matches the fallback in ShowCaveSetting.
                CurrentCaveSetting.Star = rbtOne.Checked == true ? 1 :
                   rbtTwo.Checked == true ? 2 : 3;

                CurrentCaveSetting.EnableFightingLeastCount = checkBoxEnableFightingLeastCount.Checked;
                CurrentCaveSetting.FightingLeastCount = Utility.ToInt32(txtFightingLeastCount.Text.Trim(), 0);
                CurrentCaveSetting.EnableFightingBackupLeastCount = checkBoxEnableFightingBackupLeastCount.Checked;
                CurrentCaveSetting.FightingBackupLeastCount = Utility.ToInt32(txtFightingBackupLeastCount.Text.Trim(), 0);

                CurrentCaveSetting.EnableExitFightingBlood = checkBoxExitFightingBlood.Checked;
                CurrentCaveSetting.ExitFightingBlood = Utility.ToInt32(txtExitFightingBlood.Text.Trim(), 0);
            }
        }


        /// <summary>
        /// Relies on SetButtonsStatus to keep this button disabled while CurrentCaveSetting is
        /// null. The result only refills listPlants; CurrentCaveSetting.Plants changes at the next
        /// flush, and cancelling leaves the list box untouched.
        /// </summary>
        private void btnSelectPlant_Click(object sender, EventArgs e)
        {
            #region 设置主力阵型事件
            frmSelectPlant frm = new frmSelectPlant();
            frm.User = User;
            frm.SelectPlant = CurrentCaveSetting.Plants;
            // The backup formation is passed as UnSelectPlant. In btnBackupPlants_Click the two
            // roles are swapped.
            frm.UnSelectPlant = CurrentCaveSetting.BackupPlants;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                listPlants.Items.Clear();
                foreach (PlantInfo info in frm.SelectPlant)
                {
                    listPlants.Items.Add(info);
                }
            }
            #endregion
        }

        private void listDuplicate_SelectedIndexChanged(object sender, EventArgs e)
        {
            #region 副本列表事件
            // Flush before switching, so the edits shown on screen belong to the setting that is
            // being left.
            if (CurrentCaveSetting != null)
            {
                FlushCurrentCaveSetting();
            }

            StoneCaveSetting selectCaveInfo = listDuplicate.SelectedItem as StoneCaveSetting;
            // A null selection, such as the one after a delete, keeps the controls in their
            // current state and does not disable them.
            if (selectCaveInfo != null)
            {
                CurrentCaveSetting = selectCaveInfo;
                SetButtonsStatus(true);
                ShowCaveSetting();
            }
            #endregion
        }

        /// <summary>
        /// Turns the per-cave editing controls on or off together. It is false whenever
        /// CurrentCaveSetting is null, so the handlers that dereference it cannot run.
        /// </summary>
        public void SetButtonsStatus(bool enable)
        {
            listPlants.Enabled = enable;
            btnSelectPlant.Enabled = enable;
            mtxtChallengeTimes.Enabled = enable;
            checkBoxAutoUseBigBottles.Enabled = enable;
            checkBoxAutoUseMidBottles.Enabled = enable;
            checkBoxAutoUseSmallBottles.Enabled = enable;
            textBoxAutoUseBigBottles.Enabled = enable;
            textBoxAutoUseMidBottles.Enabled = enable;
            textBoxAutoUseSmallBottles.Enabled = enable;
            btnBackupPlants.Enabled = enable;
            checkBoxEnableFightingBackupLeastCount.Enabled = enable;
            checkBoxEnableFightingLeastCount.Enabled = enable;
            txtFightingBackupLeastCount.Enabled = enable;
            txtFightingLeastCount.Enabled = enable;

            checkBoxExitFightingBlood.Enabled = enable;
            txtExitFightingBlood.Enabled = enable;
            rbtOne.Enabled = enable;
            rbtTwo.Enabled = enable;
            rbtThree.Enabled = enable;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            #region 添加副本设置
            StoneCaveInfo cave = listCave.SelectedItem as StoneCaveInfo;
            if (cave == null)
            {
                MessageBox.Show("请先从上面的下拉框中选择一个在添加!");
                return;
            }
            else
            {
                ListBox.ObjectCollection col = listDuplicate.Items;
                bool isHas = false;
                // Caves are matched by ID, so adding the same cave twice quietly does nothing.
                foreach (StoneCaveSetting info in col)
                {
                    if (info.ID == cave.ID)
                    {
                        isHas = true;
                    }
                }

                if (!isHas)
                {
                    // The new entry carries only ID, Name and OpenCaves. Every other field keeps
                    // the StoneCaveSetting defaults until the entry is selected, edited and
                    // flushed. It is not selected automatically, so it does not become current.
                    StoneCaveSetting info = new StoneCaveSetting();
                    info.ID = cave.ID;
                    info.Name = cave.Name;
                    info.OpenCaves = cave.OpenCaveGrid;

                    listDuplicate.Items.Add(info);
                }
            }
            #endregion
        }

        private void frmStoneFB_FormClosing(object sender, FormClosingEventArgs e)
        {
            #region 窗体关闭事件
            // Captures the edits of the entry still on screen before the list is written back.
            FlushCurrentCaveSetting();

            ListBox.ObjectCollection col = listDuplicate.Items;

            if (User.Settings.StoneSetting == null)
            {
                User.Settings.StoneSetting = new StoneSetting();
            }

            if (User.Settings.StoneSetting.CaveSetting == null)
            {
                User.Settings.StoneSetting.CaveSetting = new List<StoneCaveSetting>();
            }
            else
            {
                // Cleared and refilled from the list box, so entries added here are saved, and the
                // order set with the move menu becomes the saved order.
                User.Settings.StoneSetting.CaveSetting.Clear();
            }

            foreach (StoneCaveSetting caveInfo in col)
            {
                User.Settings.StoneSetting.CaveSetting.Add(caveInfo);
            }

            User.Settings.StoneSetting.TotalTimes = Utility.ToInt32(txtTotalTimes.Text, 0);
            User.Settings.StoneSetting.EnableTotalTimes = ckbTotalTimes.Checked;
            User.Settings.StoneSetting.AutoUseBook = ckbAutoUseBook.Checked;
            #endregion
        }

        private void comType_SelectedIndexChanged(object sender, EventArgs e)
        {
            #region 副本类型列表事件
            if (comType.SelectedIndex < 0)
            {
                return;
            }
            // The combo position is passed as a chapter id with an offset of one, so the third
            // entry (index 2) loads chapter 3. This holds only while GetChapInfo returns chapters
            // in id order starting at 1.
            LoadCaveInfo(comType.SelectedIndex + 1);
            #endregion
        }

        /// <summary>
        /// Mirror of btnSelectPlant_Click for the backup formation, with the same dependence on a
        /// non-null CurrentCaveSetting. The dialog result reaches CurrentCaveSetting.BackupPlants
        /// only at the next flush.
        /// </summary>
        private void btnBackupPlants_Click(object sender, EventArgs e)
        {
            #region 后备设置事件
            frmSelectPlant frm = new frmSelectPlant();
            frm.User = User;
            frm.SelectPlant = CurrentCaveSetting.BackupPlants;
            frm.UnSelectPlant = CurrentCaveSetting.Plants;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                listBackupPlants.Items.Clear();
                foreach (PlantInfo info in frm.SelectPlant)
                {
                    listBackupPlants.Items.Add(info);
                }
            }
            #endregion
        }

        private void listCave_SelectedIndexChanged(object sender, EventArgs e)
        {

        }


        #endregion
    }
}
