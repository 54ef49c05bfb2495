using Faster.Entity;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Faster.WinPvZ
{
    /// <summary>
    /// 选择植物: 列出帐号的植物(另一个列表里的不列出),勾选的就是选中的植物。
    /// </summary>
    public class frmSelectPlant : Form
    {
        private IContainer components = null;
        private CheckedListBox listPlants;
        private Button btnOK;
        private Button btnCancel;

        public UserInfo User { get; set; }

        /// <summary>
        /// 选中的植物,确定后是新的选择
        /// </summary>
        public List<PlantInfo> SelectPlant { get; set; }

        /// <summary>
        /// 另一个列表的植物,不在这里选
        /// </summary>
        public List<PlantInfo> UnSelectPlant { get; set; }

        public frmSelectPlant()
        {
            this.InitializeComponent();
        }

        private void frmSelectPlant_Load(object sender, EventArgs e)
        {
            foreach (PlantInfo plant in User.Plants)
            {
                if (UnSelectPlant == null || !UnSelectPlant.Contains(plant))
                {
                    this.listPlants.Items.Add(plant, SelectPlant != null && SelectPlant.Contains(plant));
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            List<PlantInfo> list = new List<PlantInfo>();
            foreach (PlantInfo plant in this.listPlants.CheckedItems)
            {
                list.Add(plant);
            }
            this.SelectPlant = list;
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
            this.listPlants = new System.Windows.Forms.CheckedListBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listPlants
            // 
            this.listPlants.CheckOnClick = true;
            this.listPlants.Location = new System.Drawing.Point(12, 12);
            this.listPlants.Name = "listPlants";
            this.listPlants.Size = new System.Drawing.Size(300, 340);
            this.listPlants.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(60, 362);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(190, 362);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmSelectPlant
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(324, 397);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.listPlants);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSelectPlant";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "选择植物";
            this.Load += new System.EventHandler(this.frmSelectPlant_Load);
            this.ResumeLayout(false);
        }
    }
}
