/*
 * A Windows Forms shop window that lists the props a user can buy, grouped by a shop type picked
 * in a combo box, and buys a chosen quantity of one of them. Picking a shop maps the combo
 * position to a prop type, asks PropsHelper for the buyable props and fills the grid. Clicking a
 * row stores its hidden ID and its name, which the buy button sends to PropsHelper.BuyProps after
 * a confirmation. The User property must be set before the form loads, since the load handler and
 * every helper call read it.
 */
namespace Faster.WinPvZ
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Faster.Entity;
    using Faster.GameBLL;

    public class frmShop : Form
    {
        private IContainer components = null;
        private DataGridView dataGridViewList;
        private ComboBox comboBoxType;
        private Button btnBuy;
        private TextBox txtBuyNumber;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column3;
        private DataGridViewTextBoxColumn Column4;
        private Label labelInfo;
        private UserInfo _User;
        /// <summary>
        /// Row ID of the selected prop, read from the hidden fourth grid column; 0 means no row has
        /// been picked, which the buy button checks.
        /// </summary>
        private int m_SelectID;
        private string m_selectName;

        public UserInfo User
        {
            get
            {
                return this._User;
            }
            set
            {
                this._User = value;
            }
        }

        public int SelectID
        {
            get
            {
                return this.m_SelectID;
            }
            set
            {
                this.m_SelectID = value;
            }
        }

        public string selectName
        {
            get
            {
                return this.m_selectName;
            }
            set
            {
                this.m_selectName = value;
            }
        }

        public frmShop()
        {
            this.InitializeComponent();
        }

        private void comboBoxType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An item picked in the shop shown before is not in the new list.
            this.SelectID = 0;
            this.LoadProps();
        }

        private void LoadProps()
        {
            List<PropsInfo> canBuyProps;
            // Maps the combo position to the prop type asked of PropsHelper: positions 0 to 4
            // become 1, 2, 3, 5 and 6, so position 3 gives 5, not 4. With no selection (-1) or any
            // other position, the method returns and leaves the grid as it is.
            int type = this.comboBoxType.SelectedIndex;
            int ptype = 2;
            switch (type)
            {
                case -1:
                    return;

                case 0:
                    ptype = 1;
                    break;

                case 1:
                    ptype = 2;
                    break;

                case 2:
                    ptype = 3;
                    break;

                case 3:
                    ptype = 5;
                    break;

                case 4:
                    ptype = 6;
                    break;

                default:
                    return;
            }
            PropsHelper helper = new PropsHelper {
                User = this.User
            };
            canBuyProps = helper.GetCanBuyProps(ptype);
            this.BindProps(canBuyProps);
        }

        private void btnBuy_Click(object sender, EventArgs e)
        {
            if (this.SelectID == 0)
            {
                MessageBox.Show("请先选择一个需要购买的物品!");
            }
            else
            {
                int number;
                // Text that is not a whole number, such as "2.5" or an empty box, stops here
                // before any confirmation is shown.
                if (!int.TryParse(this.txtBuyNumber.Text, out number))
                {
                    MessageBox.Show("购买数量无效!");
                    return;
                }
                if (MessageBox.Show($"你确定要购买{number}个{this.selectName}", "注意", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    PropsHelper helper = new PropsHelper {
                        User = this.User
                    };
                    if (helper.BuyProps(this.SelectID, number))
                    {
                        MessageBox.Show("购买成功!");
                        // Reloads the current shop so the grid shows the counts left after the
                        // purchase.
                        this.LoadProps();
                    }
                    else
                    {
                        MessageBox.Show("购买失败!");
                    }
                }
            }
        }

        private void dataGridViewList_Click(object sender, EventArgs e)
        {
            // CurrentRow is null when the grid has no rows, so a click then keeps the earlier
            // selection.
            if (this.dataGridViewList.CurrentRow != null)
            {
                // Cell 3 is the hidden ID column and cell 0 the name column, as BindProps fills
                // them; changing the column order there breaks these reads.
                this.SelectID = (int) this.dataGridViewList.CurrentRow.Cells[3].Value;
                this.selectName = this.dataGridViewList.CurrentRow.Cells[0].Value.ToString();
            }
        }

        private void dataGridViewList_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // Draws the 1-based row number, e.g. "1" for row index 0, right-aligned in the row
            // header, in an area 4 pixels narrower than the header so the text keeps off its right
            // edge.
            Rectangle rectangle = new Rectangle(e.RowBounds.Location.X, e.RowBounds.Location.Y, this.dataGridViewList.RowHeadersWidth - 4, e.RowBounds.Height);
            TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(), this.dataGridViewList.RowHeadersDefaultCellStyle.Font, rectangle, this.dataGridViewList.RowHeadersDefaultCellStyle.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Right);
        }

        /// <summary>
        /// Disposes the designer components container together with the form when called with
        /// disposing true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void frmShop_Load(object sender, EventArgs e)
        {
            // Reads User directly, so a form shown without an assigned User fails here.
            this.labelInfo.Text = "金币:" + this.User.Money + " 礼券:" + this.User.GetGiftCertificatesNumber() + " 金券:" + this.User.Coupon + " 荣誉:" + this.User.Honor;
            this.comboBoxType.SelectedIndex = 0;
            this.LoadProps();
        }

        private void BindProps(List<PropsInfo> list)
        {
            // Clears first so switching shops or reloading replaces the rows instead of adding to
            // them.
            this.dataGridViewList.Rows.Clear();
            foreach (PropsInfo info in list)
            {
                DataGridViewRow dataGridViewRow = new DataGridViewRow();
                // CreateCells makes one cell per grid column, so indexes 0 to 3 line up with the
                // four columns.
                dataGridViewRow.CreateCells(this.dataGridViewList);
                // The shown name is looked up from the prop's PID, while cell 3 keeps the row's
                // own ID that buying uses.
                dataGridViewRow.Cells[0].Value = PropsBaike.Instance.GetPropName(info.PID);
                dataGridViewRow.Cells[1].Value = info.Number;
                dataGridViewRow.Cells[2].Value = info.Price;
                dataGridViewRow.Cells[3].Value = info.ID;
                this.dataGridViewList.Rows.Add(dataGridViewRow);
            }
        }

        /// <summary>
        /// Builds the layout: Column4 is hidden and only carries the row ID, and txtBuyNumber
        /// starts at "1".
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(frmShop));
            this.dataGridViewList = new DataGridView();
            this.Column1 = new DataGridViewTextBoxColumn();
            this.Column2 = new DataGridViewTextBoxColumn();
            this.Column3 = new DataGridViewTextBoxColumn();
            this.Column4 = new DataGridViewTextBoxColumn();
            this.comboBoxType = new ComboBox();
            this.btnBuy = new Button();
            this.txtBuyNumber = new TextBox();
            this.labelInfo = new Label();
            ((ISupportInitialize) this.dataGridViewList).BeginInit();
            base.SuspendLayout();
            this.dataGridViewList.AllowUserToAddRows = false;
            this.dataGridViewList.AllowUserToDeleteRows = false;
            this.dataGridViewList.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewList.Columns.AddRange(new DataGridViewColumn[] { this.Column1, this.Column2, this.Column3, this.Column4 });
            this.dataGridViewList.Location = new Point(12, 0x48);
            this.dataGridViewList.Name = "dataGridViewList";
            this.dataGridViewList.RowTemplate.Height = 0x18;
            this.dataGridViewList.Size = new Size(0x2ae, 0x25c);
            this.dataGridViewList.TabIndex = 0;
            this.dataGridViewList.RowPostPaint += new DataGridViewRowPostPaintEventHandler(this.dataGridViewList_RowPostPaint);
            this.dataGridViewList.Click += new EventHandler(this.dataGridViewList_Click);
            this.Column1.HeaderText = "名称";
            this.Column1.Name = "Column1";
            this.Column1.Width = 200;
            this.Column2.HeaderText = "可买数量";
            this.Column2.Name = "Column2";
            this.Column3.HeaderText = "价格";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column4.HeaderText = "ID";
            this.Column4.Name = "Column4";
            this.Column4.Visible = false;
            this.comboBoxType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxType.FormattingEnabled = true;
            this.comboBoxType.Items.AddRange(new object[] { "普通商店", "礼券商店", "金券商店", "荣誉商店", "vip商店" });
            this.comboBoxType.Location = new Point(13, 0x25);
            this.comboBoxType.Name = "comboBoxType";
            this.comboBoxType.Size = new Size(0xc0, 0x18);
            this.comboBoxType.TabIndex = 1;
            this.comboBoxType.SelectedIndexChanged += new EventHandler(this.comboBoxType_SelectedIndexChanged);
            this.btnBuy.Location = new Point(0x281, 0x26);
            this.btnBuy.Name = "btnBuy";
            this.btnBuy.Size = new Size(0x39, 0x1b);
            this.btnBuy.TabIndex = 2;
            this.btnBuy.Text = "购买";
            this.btnBuy.UseVisualStyleBackColor = true;
            this.btnBuy.Click += new EventHandler(this.btnBuy_Click);
            this.txtBuyNumber.Location = new Point(570, 0x29);
            this.txtBuyNumber.Name = "txtBuyNumber";
            this.txtBuyNumber.Size = new Size(0x41, 0x16);
            this.txtBuyNumber.TabIndex = 3;
            this.txtBuyNumber.Text = "1";
            this.labelInfo.AutoSize = true;
            this.labelInfo.Location = new Point(13, 13);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new Size(0, 0x11);
            this.labelInfo.TabIndex = 4;
            base.AutoScaleDimensions = new SizeF(8f, 16f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(710, 0x2b0);
            base.Controls.Add(this.labelInfo);
            base.Controls.Add(this.txtBuyNumber);
            base.Controls.Add(this.btnBuy);
            base.Controls.Add(this.comboBoxType);
            base.Controls.Add(this.dataGridViewList);
            base.Icon = (Icon) manager.GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "frmShop";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "商店";
            base.Load += new EventHandler(this.frmShop_Load);
            ((ISupportInitialize) this.dataGridViewList).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
