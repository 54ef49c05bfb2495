/*
 * Edits the user's dungeon ("duplicate") settings: a list of per-cave settings plus three global
 * options (daily limit toggle, limit count, auto-use of challenge books). On load the stored cave
 * settings fill listDuplicate and the per-cave controls stay disabled until an entry is picked.
 * Picking an entry first writes the controls back into the previously shown setting
 * (CurrentCaveSetting), then shows the new one. comType fills listCave with opened caves of one
 * type, from which btnAdd creates new entries. On closing, the last edits are saved and the stored
 * cave list is rebuilt from listDuplicate in its current order, together with the global values.
 */
using Faster.Entity;
using Faster.GameBLL;
using Faster.WinPvZ.Entity;
using Faster.WinPvZ.GameBLL;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Faster.WinPvZ
{
    public partial class frmDuplicate : Form
    {
        /// <summary>
        /// The setting whose values the per-cave controls show, or null when none is picked. Edits
        /// in the controls reach it only through SaveCurrentCaveSetting.
        /// </summary>
        public DuplicateCaveSetting CurrentCaveSetting { get; set; }

        /// <summary>
        /// Must be set before the form loads, since Load reads User.Settings at once.
        /// </summary>
        public UserInfo User { get; set; }

        public frmDuplicate()
        {
            this.InitializeComponent();
        }

        private void frmDuplicate_Load(object sender, EventArgs e)
        {
            // With no stored setting or no cave list, listDuplicate simply starts empty.
            if (User.Settings.DuplicateSetting != null && User.Settings.DuplicateSetting.CaveSetting != null)
            {
                foreach (DuplicateCaveSetting caveSetting in User.Settings.DuplicateSetting.CaveSetting)
                {
                    this.listDuplicate.Items.Add(caveSetting);
                }
            }

            // Nothing is picked yet, so the per-cave controls are locked until
            // lsbCave_SelectedIndexChanged unlocks them.
            SetButtonsStatus(false);

            // Without a saved setting the defaults of a new one are shown.
            DuplicateSetting setting = User.Settings.DuplicateSetting ?? new DuplicateSetting();
            ckbTotalTimes.Checked = setting.EnableTotalTimes;
            ckbAutoUseBook.Checked = setting.AutoUseBook;
            txtTotalTimes.Text = setting.TotalTimes.ToString();

            // The menu lists move up, move down and delete in that order, handled by mm2_OnFire,
            // mm3_OnFire and mm1_OnFire.
            ContextMenu mnu = new ContextMenu();

            MenuItem mm1 = new MenuItem();
            mm1.Text = "删除";
            mm1.Click += new EventHandler(this.mm1_OnFire);
            MenuItem mm2 = new MenuItem();
            mm2.Text = "向上移动";
            mm2.Click += new EventHandler(this.mm2_OnFire);
            MenuItem mm3 = new MenuItem();
            mm3.Text = "向下移动";
            mm3.Click += new EventHandler(this.mm3_OnFire);
            mnu.MenuItems.Add(mm2);
            mnu.MenuItems.Add(mm3);
            mnu.MenuItems.Add(mm1);

            listDuplicate.ContextMenu = mnu;
        }

        /// <summary>
        /// Moves the picked entry one place down. With three entries and index 1 picked, it is
        /// removed, reinserted at 2 and selected there. Reselecting raises SelectedIndexChanged,
        /// which saves the controls into CurrentCaveSetting and shows the same setting again. The
        /// order matters because closing stores the entries in list order.
        /// </summary>
        private void mm3_OnFire(object sender, EventArgs e)
        {
            var index = this.listDuplicate.SelectedIndex;
            if (index == -1) return;
            // The last entry cannot move further down.
            if (index == this.listDuplicate.Items.Count - 1) return;
            var temp = this.listDuplicate.SelectedItem as DuplicateCaveSetting;
            this.listDuplicate.Items.RemoveAt(index);
            this.listDuplicate.Items.Insert(index + 1, temp);
            this.listDuplicate.SelectedIndex = index + 1;
        }

        /// <summary>
        /// Moves the picked entry one place up, mirroring mm3_OnFire; index 0 is left where it is.
        /// </summary>
        private void mm2_OnFire(object sender, EventArgs e)
        {
            var index = this.listDuplicate.SelectedIndex;
            if (index == -1) return;
            if (index == 0) return;
            var temp = this.listDuplicate.SelectedItem as DuplicateCaveSetting;
            this.listDuplicate.Items.RemoveAt(index);
            this.listDuplicate.Items.Insert(index - 1, temp);
            this.listDuplicate.SelectedIndex = index - 1;
        }

        /// <summary>
        /// Deletes the picked entry from the stored settings by ID and from the list.
        /// </summary>
        private void mm1_OnFire(object sender, EventArgs e)
        {
            if (this.listDuplicate.SelectedIndex > -1)
            {
                User.Settings.DuplicateSetting.RemoveCaveSetting(CurrentCaveSetting.ID);
                // Cleared before RemoveAt, so the SelectedIndexChanged raised by the removal finds
                // no current setting to save into.
                this.CurrentCaveSetting = null;
                this.listDuplicate.Items.RemoveAt(this.listDuplicate.SelectedIndex);
                // With CurrentCaveSetting null this only empties both plant lists; the other
                // per-cave controls keep their last values but are locked again below.
                FillCaveSettingValue();
                SetButtonsStatus(false);
            }
        }

        /// <summary>
        /// 绑定副本
        /// </summary>
        /// <param name="type"></param>
        private void FillCave(int type)
        {
            // Old caves of the previous type are dropped first, so listCave only ever holds one
            // type.
            this.listCave.Items.Clear();

            DuplicateHelper localCaveHelper = new DuplicateHelper();
            localCaveHelper.User = User;
            var list = localCaveHelper.GetOpenedCave(type);
            foreach (var item in list)
            {
                // Only opened caves whose Status is 4 or 5 can be picked for adding.
                if (item.Status == 4 ||
                    item.Status == 5)
                {
                    this.listCave.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// 绑定当前副本数据
        /// </summary>
        private void FillCaveSettingValue()
        {
            // Both plant lists are emptied even when no setting is current.
            this.listPlants.Items.Clear();
            this.listBackupPlants.Items.Clear();
            if (CurrentCaveSetting != null)
            {
                PlantInfo plant = null;
                if (CurrentCaveSetting.Plants != null)
                {
                    // Each stored plant is looked up again by PlantID in the user's plant data. An
                    // ID with no match is left out, so the list shows the user's PlantInfo
                    // objects, not the stored copies.
                    foreach (var item in CurrentCaveSetting.Plants)
                    {
                        plant = User.GetPlantInfo(item.PlantID);
                        if (plant != null)
                        {
                            this.listPlants.Items.Add(plant);
                        }
                    }
                }
                if (CurrentCaveSetting.BackupPlants != null)
                {
                    foreach (var item in CurrentCaveSetting.BackupPlants)
                    {
                        plant = User.GetPlantInfo(item.PlantID);
                        if (plant != null)
                        {
                            this.listBackupPlants.Items.Add(plant);
                        }
                    }
                }
                this.mtxtChallengeTimes.Text = CurrentCaveSetting.ChallengeTimes.ToString();
                // The label text is rebuilt each time rather than appended, so switching entries
                // does not stack numbers.
                this.labOpenGrid.Text = "副本的战斗格子数量: " + CurrentCaveSetting.OpenCaves;

                textBoxAutoUseBigBottles.Text = CurrentCaveSetting.BigBottlesPercent.ToString();
                textBoxAutoUseMidBottles.Text = CurrentCaveSetting.MidBottlesPercent.ToString();
                textBoxAutoUseSmallBottles.Text = CurrentCaveSetting.SmallBottlesPercent.ToString();
                checkBoxAutoUseBigBottles.Checked = CurrentCaveSetting.AutoUseBigBottles;
                checkBoxAutoUseMidBottles.Checked = CurrentCaveSetting.AutoUseMidBottles;
                checkBoxAutoUseSmallBottles.Checked = CurrentCaveSetting.AutoUseSmallBottles;

                checkBoxEnableFightingLeastCount.Checked = CurrentCaveSetting.EnableFightingLeastCount;
                txtFightingLeastCount.Text = CurrentCaveSetting.FightingLeastCount.ToString();

                checkBoxEnableFightingBackupLeastCount.Checked = CurrentCaveSetting.EnableFightingBackupLeastCount;
                txtFightingBackupLeastCount.Text = CurrentCaveSetting.FightingBackupLeastCount.ToString();

                checkBoxExitFightingBlood.Checked = CurrentCaveSetting.EnableExitFightingBlood;
                txtExitFightingBlood.Text = CurrentCaveSetting.ExitFightingBlood.ToString();
            }
        }

        /// <summary>
        /// 将当前控件的数据保存在CurrentCaveSetting中
        /// </summary>
        private void SaveCurrentCaveSetting()
        {
            // Does nothing when no entry is picked, so closing the form with nothing selected
            // saves only the global values.
            if (CurrentCaveSetting != null)
            {
                var pList = this.listPlants.Items;
                // The lists are refilled in place, or created when missing, so they end up in the
                // same order as the list boxes.
                if (CurrentCaveSetting.Plants == null)
                {
                    CurrentCaveSetting.Plants = new List<PlantInfo>();
                }
                else
                {
                    CurrentCaveSetting.Plants.Clear();
                }
                foreach (PlantInfo p in pList)
                {
                    CurrentCaveSetting.Plants.Add(p);
                }

                var bp = this.listBackupPlants.Items;
                if (CurrentCaveSetting.BackupPlants == null)
                {
                    CurrentCaveSetting.BackupPlants = new List<PlantInfo>();
                }
                else
                {
                    CurrentCaveSetting.BackupPlants.Clear();
                }

                foreach (PlantInfo p in bp)
                {
                    CurrentCaveSetting.BackupPlants.Add(p);
                }

                // All numeric fields pass through Utility.ToInt32 with 0 as its second argument;
                // the bottle and threshold boxes are trimmed first.
                CurrentCaveSetting.ChallengeTimes = Utility.ToInt32(this.mtxtChallengeTimes.Text, 0);
                CurrentCaveSetting.BigBottlesPercent = Utility.ToInt32(textBoxAutoUseBigBottles.Text.Trim(), 0);
                CurrentCaveSetting.MidBottlesPercent = Utility.ToInt32(textBoxAutoUseMidBottles.Text.Trim(), 0);
                CurrentCaveSetting.SmallBottlesPercent = Utility.ToInt32(textBoxAutoUseSmallBottles.Text.Trim(), 0);
                CurrentCaveSetting.AutoUseBigBottles = checkBoxAutoUseBigBottles.Checked;
                CurrentCaveSetting.AutoUseMidBottles = checkBoxAutoUseMidBottles.Checked;
                CurrentCaveSetting.AutoUseSmallBottles = checkBoxAutoUseSmallBottles.Checked;

                CurrentCaveSetting.EnableFightingLeastCount = checkBoxEnableFightingLeastCount.Checked;
                CurrentCaveSetting.FightingLeastCount = Utility.ToInt32(txtFightingLeastCount.Text.Trim(), 0);

                CurrentCaveSetting.EnableFightingBackupLeastCount = checkBoxEnableFightingBackupLeastCount.Checked;
                CurrentCaveSetting.FightingBackupLeastCount = Utility.ToInt32(txtFightingBackupLeastCount.Text.Trim(), 0);

                CurrentCaveSetting.EnableExitFightingBlood = checkBoxExitFightingBlood.Checked;
                CurrentCaveSetting.ExitFightingBlood = Utility.ToInt32(txtExitFightingBlood.Text.Trim(), 0);
            }
        }

        /// <summary>
        /// Opens the plant picker with this setting's stored main plants as the selection and its
        /// backup plants as the other group. On OK only listPlants is refilled;
        /// CurrentCaveSetting.Plants takes the new choice at the next save.
        /// </summary>
        private void btnSelectPlant_Click(object sender, EventArgs e)
        {
            frmSelectPlant frmSelect = new frmSelectPlant();
            frmSelect.User = this.User;
            frmSelect.SelectPlant = CurrentCaveSetting.Plants;
            frmSelect.UnSelectPlant = CurrentCaveSetting.BackupPlants;
            if (DialogResult.OK == frmSelect.ShowDialog())
            {
                this.listPlants.Items.Clear();
                foreach (PlantInfo p in frmSelect.SelectPlant)
                {
                    this.listPlants.Items.Add(p);
                }
            }
        }

        private void lsbCave_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The previous setting has to be saved before the switch, or its edits would be lost
            // or written into the newly picked one.
            if (CurrentCaveSetting != null)
            {
                //保存上一次的更改
                SaveCurrentCaveSetting();
            }
            DuplicateCaveSetting caveSetting = this.listDuplicate.SelectedItem as DuplicateCaveSetting;
            // A null SelectedItem, raised while an entry is being removed, leaves the current
            // setting in place.
            if (caveSetting != null)
            {
                this.CurrentCaveSetting = caveSetting;
                SetButtonsStatus(true);
                FillCaveSettingValue();
            }
        }

        /// <summary>
        /// Locks or unlocks every per-cave control except listBackupPlants. The global group,
        /// listDuplicate, comType and listCave are never touched here.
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
        }

        /// <summary>
        /// Adds the cave picked in listCave as a new setting. Without a pick it shows a message and
        /// stops.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            DuplicateCaveInfo cave = this.listCave.SelectedItem as DuplicateCaveInfo;
            if (cave == null)
            {
                MessageBox.Show("请先从上面的下拉框中选择一个在添加!");
                return;
            }

            var items = this.listDuplicate.Items;
            bool isExists = false;
            // Matching is by ID, so adding a cave that is already listed does nothing and shows no
            // message.
            foreach (DuplicateCaveSetting caveSetting in items)
            {
                if (caveSetting.ID == cave.ID)
                {
                    isExists = true;
                }
            }
            if (!isExists)
            {
                // The new setting gets only ID, name and grid count from the cave; everything else
                // keeps the values a new DuplicateCaveSetting starts with. It reaches
                // User.Settings only when the form closes.
                DuplicateCaveSetting caveSetting = new DuplicateCaveSetting();
                caveSetting.ID = cave.ID;
                caveSetting.Name = cave.Name;
                caveSetting.OpenCaves = cave.OpenCaveGrid;
                this.listDuplicate.Items.Add(caveSetting);
            }
        }

        /// <summary>
        /// Runs on every close and never cancels it. It saves the last edits, then replaces the
        /// stored cave list with listDuplicate's entries, creating the containers when missing.
        /// </summary>
        private void frmDuplicate_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.SaveCurrentCaveSetting();

            var caveItems = this.listDuplicate.Items;
            if (User.Settings.DuplicateSetting == null)
            {
                User.Settings.DuplicateSetting = new DuplicateSetting();
            }
            if (User.Settings.DuplicateSetting.CaveSetting == null)
            {
                User.Settings.DuplicateSetting.CaveSetting = new List<DuplicateCaveSetting>();
            }
            else
            {
                // Cleared and refilled so the stored order follows the order set with the move
                // menu items.
                User.Settings.DuplicateSetting.CaveSetting.Clear();
            }
            foreach (DuplicateCaveSetting caveSetting in caveItems)
            {
                User.Settings.DuplicateSetting.CaveSetting.Add(caveSetting);
            }

            // The global values are read straight from their controls, which stay enabled whatever
            // is picked.
            User.Settings.DuplicateSetting.TotalTimes = Utility.ToInt32(this.txtTotalTimes.Text, 0);
            User.Settings.DuplicateSetting.EnableTotalTimes = this.ckbTotalTimes.Checked;
            User.Settings.DuplicateSetting.AutoUseBook = this.ckbAutoUseBook.Checked;
        }

        private void comType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is chosen; that case loads no caves.
            if (comType.SelectedIndex < 0)
            {
                return;
            }
            // The five entries map to types 1 to 5; for example the third entry, index 2, requests
            // type 3.
            FillCave(comType.SelectedIndex + 1);
        }

        /// <summary>
        /// Mirrors btnSelectPlant_Click with the roles swapped: backup plants are the selection and
        /// main plants the other group. On OK only listBackupPlants is refilled.
        /// </summary>
        private void btnBackupPlants_Click(object sender, EventArgs e)
        {
            frmSelectPlant frmSelect = new frmSelectPlant();
            frmSelect.User = this.User;
            frmSelect.SelectPlant = CurrentCaveSetting.BackupPlants;
            frmSelect.UnSelectPlant = CurrentCaveSetting.Plants;
            if (DialogResult.OK == frmSelect.ShowDialog())
            {
                this.listBackupPlants.Items.Clear();
                foreach (PlantInfo p in frmSelect.SelectPlant)
                {
                    this.listBackupPlants.Items.Add(p);
                }
            }
        }
    }
}
