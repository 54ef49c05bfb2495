/*
 * Shows, in a read-only grid, the goods tallied for one user, filtered by where they came from.
 * The caller sets the User property. On Load, and whenever a radio button's checked state changes,
 * LoadGoods asks GoodsCounter for that user's list for one GoodsFromType and rebuilds the grid
 * rows, naming each item through PropsBaike. The clear button asks for a yes/no confirmation, then
 * has GoodsCounter clear the user's tally and empties the grid.
 */
namespace Faster.WinPvZ
{
    using Faster.Entity;
    using Faster.GameBLL;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class frmGoodsCount : Form
    {
        private IContainer components;
        private DataGridView dataGridViewList;
        private RadioButton radioButtonAll;
        private RadioButton radioButtonChallenge;
        private RadioButton radioButtonDark;
        private RadioButton radioButtonPublic;
        private RadioButton radioButtonPrivate;
        private RadioButton radioButtonTree;
        private RadioButton radioButtonOther;
        private DataGridViewTextBoxColumn ColumnName;
        private DataGridViewTextBoxColumn ColumnNumber;
        private DataGridViewTextBoxColumn ColumnFrom;
        private Button btnClear;
        private RadioButton radioButtonTask;
        private RadioButton rdbFB;
        private RadioButton radioButtonInnerwar;
        private RadioButton rbtStone;
        /// <summary>
        /// The player whose tally is shown and cleared; every LoadGoods and clear call reads it, so
        /// it should be assigned before the form is shown.
        /// </summary>
        private Faster.Entity.UserInfo user;

        public frmGoodsCount()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// radioButtonAll is set checked in InitializeComponent before its handler is attached, so
        /// no CheckedChanged fires for it; this call fills the grid with the Total view at start.
        /// </summary>
        private void frmGoodsCount_Load(object sender, EventArgs e)
        {
            this.LoadGoods(GoodsFromType.Total);
        }

        private void LoadGoods(GoodsFromType fromType)
        {
            List<Faster.Entity.PropsInfo> goods = GoodsCounter.Instance.GetGoods(this.User, fromType);
            // Rows are cleared first so that switching filters replaces the previous list rather
            // than appending to it.
            this.dataGridViewList.Rows.Clear();
            DataGridViewRow newRow;
            foreach (Faster.Entity.PropsInfo props in goods)
            {
                newRow = new DataGridViewRow();
                // CreateCells builds one cell per grid column (three here), while SetValues fills
                // only the first two, leaving the hidden source column empty.
                newRow.CreateCells(this.dataGridViewList, new object[0]);
                object[] values = new object[2];
                values[0] = PropsBaike.Instance.GetPropName(props.ID);
                values[1] = props.Number;
                newRow.SetValues(values);
                this.dataGridViewList.Rows.Add(newRow);
            }
        }

        /// <summary>
        /// CheckedChanged fires both for the button being unchecked and for the one being checked,
        /// so a switch runs LoadGoods twice; the later call, for the newly checked button, decides
        /// what remains shown.
        /// </summary>
        private void radioButtonChallenge_CheckedChanged(object sender, EventArgs e)
        {
            this.LoadGoods(GoodsFromType.Challenge);
        }

        private void radioButtonDark_CheckedChanged(object sender, EventArgs e)
        {
            this.LoadGoods(GoodsFromType.Dark);
        }

        private void radioButtonPublic_CheckedChanged(object sender, EventArgs e)
        {
            this.LoadGoods(GoodsFromType.Public);
        }

        private void radioButtonPrivate_CheckedChanged(object sender, EventArgs e)
        {
            this.LoadGoods(GoodsFromType.Private);
        }

        private void radioButtonTree_CheckedChanged(object sender, EventArgs e)
        {
            this.LoadGoods(GoodsFromType.Tree);
        }

        private void radioButtonOther_CheckedChanged(object sender, EventArgs e)
        {
            this.LoadGoods(GoodsFromType.Other);
        }

        private void radioButtonAll_CheckedChanged(object sender, EventArgs e)
        {
            this.LoadGoods(GoodsFromType.Total);
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("你确定要清空统计?", "只是清空统计,不会删除卖出物品!", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                GoodsCounter.Instance.Clear(this.User);
                // The grid is emptied directly instead of reloaded, so it stays blank until
                // another filter is chosen.
                this.dataGridViewList.Rows.Clear();
            }
        }

        /// <summary>
        /// Paints a 1-based row number into the row header, so RowIndex 0 shows "1"; the rectangle
        /// is the header width minus 4 pixels, keeping the right-aligned text off the header's
        /// edge.
        /// </summary>
        private void dataGridViewList_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            Rectangle bounds = e.RowBounds;
            Point location = bounds.Location;
            Rectangle rectangle = new Rectangle(location.X, e.RowBounds.Location.Y, this.dataGridViewList.RowHeadersWidth - 4, e.RowBounds.Height);
            TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(), this.dataGridViewList.RowHeadersDefaultCellStyle.Font, rectangle, this.dataGridViewList.RowHeadersDefaultCellStyle.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Right);
        }

        private void radioButtonTask_CheckedChanged(object sender, EventArgs e)
        {
            this.LoadGoods(GoodsFromType.Task);
        }

        private void rdbFB_CheckedChanged(object sender, EventArgs e)
        {
            this.LoadGoods(GoodsFromType.Duplicate);
        }

        private void radioButtonInnerwar_CheckedChanged(object sender, EventArgs e)
        {
            this.LoadGoods(GoodsFromType.InnerWar);
        }

        private void rbtStone_CheckedChanged(object sender, EventArgs e)
        {
            this.LoadGoods(GoodsFromType.Stone);
        }

        protected override void Dispose(bool disposing)
        {
            // components are disposed only on an explicit Dispose call, not when called with
            // disposing false from finalization.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid sits between BeginInit and EndInit and layout is suspended, so its columns and
        /// properties are all set before any layout pass runs.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(frmGoodsCount));
            this.dataGridViewList = new DataGridView();
            this.ColumnName = new DataGridViewTextBoxColumn();
            this.ColumnNumber = new DataGridViewTextBoxColumn();
            this.ColumnFrom = new DataGridViewTextBoxColumn();
            this.radioButtonAll = new RadioButton();
            this.radioButtonChallenge = new RadioButton();
            this.radioButtonDark = new RadioButton();
            this.radioButtonPublic = new RadioButton();
            this.radioButtonPrivate = new RadioButton();
            this.radioButtonTree = new RadioButton();
            this.radioButtonOther = new RadioButton();
            this.btnClear = new Button();
            this.radioButtonTask = new RadioButton();
            this.rdbFB = new RadioButton();
            this.radioButtonInnerwar = new RadioButton();
            this.rbtStone = new RadioButton();
            ((ISupportInitialize) this.dataGridViewList).BeginInit();
            base.SuspendLayout();
            this.dataGridViewList.AllowUserToAddRows = false;
            this.dataGridViewList.AllowUserToDeleteRows = false;
            this.dataGridViewList.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
            this.dataGridViewList.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            DataGridViewColumn[] dataGridViewColumns = new DataGridViewColumn[3];
            dataGridViewColumns[0] = this.ColumnName;
            dataGridViewColumns[1] = this.ColumnNumber;
            dataGridViewColumns[2] = this.ColumnFrom;
            this.dataGridViewList.Columns.AddRange(dataGridViewColumns);
            this.dataGridViewList.Location = new Point(0x11, 0x59);
            this.dataGridViewList.Margin = new Padding(4);
            this.dataGridViewList.Name = "dataGridViewList";
            this.dataGridViewList.ReadOnly = true;
            this.dataGridViewList.Size = new Size(0x239, 0x2b0);
            this.dataGridViewList.TabIndex = 0;
            this.dataGridViewList.RowPostPaint += new DataGridViewRowPostPaintEventHandler(this.dataGridViewList_RowPostPaint);
            this.ColumnName.HeaderText = "名称";
            this.ColumnName.Name = "ColumnName";
            this.ColumnName.ReadOnly = true;
            this.ColumnName.Width = 200;
            this.ColumnNumber.HeaderText = "数量";
            this.ColumnNumber.Name = "ColumnNumber";
            this.ColumnNumber.ReadOnly = true;
            this.ColumnFrom.HeaderText = "来源";
            this.ColumnFrom.Name = "ColumnFrom";
            this.ColumnFrom.ReadOnly = true;
            this.ColumnFrom.Visible = false;
            this.radioButtonAll.AutoSize = true;
            this.radioButtonAll.Checked = true;
            this.radioButtonAll.Location = new Point(12, 15);
            this.radioButtonAll.Margin = new Padding(4);
            this.radioButtonAll.Name = "radioButtonAll";
            this.radioButtonAll.Size = new Size(0x3a, 0x13);
            this.radioButtonAll.TabIndex = 1;
            this.radioButtonAll.TabStop = true;
            this.radioButtonAll.Text = "所有";
            this.radioButtonAll.UseVisualStyleBackColor = true;
            this.radioButtonAll.CheckedChanged += new EventHandler(this.radioButtonAll_CheckedChanged);
            this.radioButtonChallenge.AutoSize = true;
            this.radioButtonChallenge.Location = new Point(0x4f, 15);
            this.radioButtonChallenge.Margin = new Padding(4);
            this.radioButtonChallenge.Name = "radioButtonChallenge";
            this.radioButtonChallenge.Size = new Size(0x49, 0x13);
            this.radioButtonChallenge.TabIndex = 2;
            this.radioButtonChallenge.Text = "斗技场";
            this.radioButtonChallenge.UseVisualStyleBackColor = true;
            this.radioButtonChallenge.CheckedChanged += new EventHandler(this.radioButtonChallenge_CheckedChanged);
            this.radioButtonDark.AutoSize = true;
            this.radioButtonDark.Location = new Point(0x9f, 15);
            this.radioButtonDark.Margin = new Padding(4);
            this.radioButtonDark.Name = "radioButtonDark";
            this.radioButtonDark.Size = new Size(0x3a, 0x13);
            this.radioButtonDark.TabIndex = 3;
            this.radioButtonDark.Text = "暗洞";
            this.radioButtonDark.UseVisualStyleBackColor = true;
            this.radioButtonDark.CheckedChanged += new EventHandler(this.radioButtonDark_CheckedChanged);
            this.radioButtonPublic.AutoSize = true;
            this.radioButtonPublic.Location = new Point(0xe1, 14);
            this.radioButtonPublic.Margin = new Padding(4);
            this.radioButtonPublic.Name = "radioButtonPublic";
            this.radioButtonPublic.Size = new Size(0x3a, 0x13);
            this.radioButtonPublic.TabIndex = 4;
            this.radioButtonPublic.Text = "公洞";
            this.radioButtonPublic.UseVisualStyleBackColor = true;
            this.radioButtonPublic.CheckedChanged += new EventHandler(this.radioButtonPublic_CheckedChanged);
            this.radioButtonPrivate.AutoSize = true;
            this.radioButtonPrivate.Location = new Point(0x127, 14);
            this.radioButtonPrivate.Margin = new Padding(4);
            this.radioButtonPrivate.Name = "radioButtonPrivate";
            this.radioButtonPrivate.Size = new Size(0x3a, 0x13);
            this.radioButtonPrivate.TabIndex = 5;
            this.radioButtonPrivate.Text = "个洞";
            this.radioButtonPrivate.UseVisualStyleBackColor = true;
            this.radioButtonPrivate.CheckedChanged += new EventHandler(this.radioButtonPrivate_CheckedChanged);
            this.radioButtonTree.AutoSize = true;
            this.radioButtonTree.Location = new Point(0x16b, 15);
            this.radioButtonTree.Margin = new Padding(4);
            this.radioButtonTree.Name = "radioButtonTree";
            this.radioButtonTree.Size = new Size(0x3a, 0x13);
            this.radioButtonTree.TabIndex = 6;
            this.radioButtonTree.Text = "大树";
            this.radioButtonTree.UseVisualStyleBackColor = true;
            this.radioButtonTree.CheckedChanged += new EventHandler(this.radioButtonTree_CheckedChanged);
            this.radioButtonOther.AutoSize = true;
            this.radioButtonOther.Location = new Point(0x1b1, 0x10);
            this.radioButtonOther.Margin = new Padding(4);
            this.radioButtonOther.Name = "radioButtonOther";
            this.radioButtonOther.Size = new Size(0x3a, 0x13);
            this.radioButtonOther.TabIndex = 7;
            this.radioButtonOther.Text = "其他";
            this.radioButtonOther.UseVisualStyleBackColor = true;
            this.radioButtonOther.CheckedChanged += new EventHandler(this.radioButtonOther_CheckedChanged);
            this.btnClear.Location = new Point(0x1f8, 10);
            this.btnClear.Margin = new Padding(4);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new Size(0x53, 0x1a);
            this.btnClear.TabIndex = 8;
            this.btnClear.Text = "清空";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new EventHandler(this.btnClear_Click);
            this.radioButtonTask.AutoSize = true;
            this.radioButtonTask.Location = new Point(0x9f, 0x30);
            this.radioButtonTask.Margin = new Padding(4);
            this.radioButtonTask.Name = "radioButtonTask";
            this.radioButtonTask.Size = new Size(0x3a, 0x13);
            this.radioButtonTask.TabIndex = 9;
            this.radioButtonTask.TabStop = true;
            this.radioButtonTask.Text = "任务";
            this.radioButtonTask.UseVisualStyleBackColor = true;
            this.radioButtonTask.CheckedChanged += new EventHandler(this.radioButtonTask_CheckedChanged);
            this.rdbFB.AutoSize = true;
            this.rdbFB.Location = new Point(0x4f, 0x30);
            this.rdbFB.Margin = new Padding(3, 2, 3, 2);
            this.rdbFB.Name = "rdbFB";
            this.rdbFB.Size = new Size(0x3a, 0x13);
            this.rdbFB.TabIndex = 10;
            this.rdbFB.TabStop = true;
            this.rdbFB.Text = "副本";
            this.rdbFB.UseVisualStyleBackColor = true;
            this.rdbFB.CheckedChanged += new EventHandler(this.rdbFB_CheckedChanged);
            this.radioButtonInnerwar.AutoSize = true;
            this.radioButtonInnerwar.Location = new Point(0xe1, 50);
            this.radioButtonInnerwar.Margin = new Padding(4);
            this.radioButtonInnerwar.Name = "radioButtonInnerwar";
            this.radioButtonInnerwar.Size = new Size(0x49, 0x13);
            this.radioButtonInnerwar.TabIndex = 11;
            this.radioButtonInnerwar.TabStop = true;
            this.radioButtonInnerwar.Text = "跨服战";
            this.radioButtonInnerwar.UseVisualStyleBackColor = true;
            this.radioButtonInnerwar.CheckedChanged += new EventHandler(this.radioButtonInnerwar_CheckedChanged);
            this.rbtStone.AutoSize = true;
            this.rbtStone.Location = new Point(0x12f, 0x31);
            this.rbtStone.Name = "rbtStone";
            this.rbtStone.Size = new Size(0x58, 0x13);
            this.rbtStone.TabIndex = 12;
            this.rbtStone.TabStop = true;
            this.rbtStone.Text = "宝石副本";
            this.rbtStone.UseVisualStyleBackColor = true;
            this.rbtStone.CheckedChanged += new EventHandler(this.rbtStone_CheckedChanged);
            base.AutoScaleDimensions = new SizeF(8f, 15f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x259, 790);
            base.Controls.Add(this.rbtStone);
            base.Controls.Add(this.radioButtonInnerwar);
            base.Controls.Add(this.rdbFB);
            base.Controls.Add(this.radioButtonTask);
            base.Controls.Add(this.btnClear);
            base.Controls.Add(this.radioButtonOther);
            base.Controls.Add(this.radioButtonTree);
            base.Controls.Add(this.radioButtonPrivate);
            base.Controls.Add(this.radioButtonPublic);
            base.Controls.Add(this.radioButtonDark);
            base.Controls.Add(this.radioButtonChallenge);
            base.Controls.Add(this.radioButtonAll);
            base.Controls.Add(this.dataGridViewList);
            base.Icon = (Icon) manager.GetObject("$this.Icon");
            base.Margin = new Padding(4);
            base.Name = "frmGoodsCount";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "物品统计";
            base.Load += new EventHandler(this.frmGoodsCount_Load);
            ((ISupportInitialize) this.dataGridViewList).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        public Faster.Entity.UserInfo User
        {
            get
            {
                return this.user;
            }
            set
            {
                this.user = value;
            }
        }
    }
}
