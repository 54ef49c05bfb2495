namespace Faster.WinPvZ
{
    partial class frmHoleManage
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmHoleManage));
            this.dataGridViewHole = new System.Windows.Forms.DataGridView();
            this.ColumnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txtHoleID = new System.Windows.Forms.TextBox();
            this.btnSZS = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
            this.comboBoxHoleType = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewHole)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridViewHole
            // 
            this.dataGridViewHole.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewHole.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewHole.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnName,
            this.ColumnID,
            this.ColumnStatus});
            this.dataGridViewHole.Location = new System.Drawing.Point(16, 45);
            this.dataGridViewHole.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.dataGridViewHole.Name = "dataGridViewHole";
            this.dataGridViewHole.Size = new System.Drawing.Size(604, 533);
            this.dataGridViewHole.TabIndex = 0;
            this.dataGridViewHole.Click += new System.EventHandler(this.dataGridViewHole_Click);
            // 
            // ColumnName
            // 
            this.ColumnName.HeaderText = "名称";
            this.ColumnName.Name = "ColumnName";
            this.ColumnName.Width = 200;
            // 
            // ColumnID
            // 
            this.ColumnID.HeaderText = "ID";
            this.ColumnID.Name = "ColumnID";
            // 
            // ColumnStatus
            // 
            this.ColumnStatus.HeaderText = "状态";
            this.ColumnStatus.Name = "ColumnStatus";
            // 
            // txtHoleID
            // 
            this.txtHoleID.Location = new System.Drawing.Point(276, 13);
            this.txtHoleID.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.txtHoleID.Name = "txtHoleID";
            this.txtHoleID.Size = new System.Drawing.Size(120, 25);
            this.txtHoleID.TabIndex = 1;
            // 
            // btnSZS
            // 
            this.btnSZS.Location = new System.Drawing.Point(409, 12);
            this.btnSZS.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnSZS.Name = "btnSZS";
            this.btnSZS.Size = new System.Drawing.Size(112, 27);
            this.btnSZS.TabIndex = 2;
            this.btnSZS.Text = "使用时之沙";
            this.btnSZS.UseVisualStyleBackColor = true;
            this.btnSZS.Click += new System.EventHandler(this.btnSZS_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(209, 16);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(61, 15);
            this.label1.TabIndex = 3;
            this.label1.Text = "洞口ID:";
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(535, 12);
            this.button2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(91, 27);
            this.button2.TabIndex = 4;
            this.button2.Text = "挑战...";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // comboBoxHoleType
            // 
            this.comboBoxHoleType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxHoleType.FormattingEnabled = true;
            this.comboBoxHoleType.Items.AddRange(new object[] {
            "暗夜狩猎场",
            "僵尸狩猎场",
            "个人狩猎场",
            "高级暗夜狩猎场",
            "高级僵尸狩猎场",
            "高级个人狩猎场",
            "超级僵尸狩猎场",
            "超级个人狩猎场",
            "顶级僵尸狩猎场",
            "顶级个人狩猎场",
            "超级暗夜狩猎场"});
            this.comboBoxHoleType.Location = new System.Drawing.Point(16, 12);
            this.comboBoxHoleType.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.comboBoxHoleType.Name = "comboBoxHoleType";
            this.comboBoxHoleType.Size = new System.Drawing.Size(184, 23);
            this.comboBoxHoleType.TabIndex = 5;
            this.comboBoxHoleType.SelectedIndexChanged += new System.EventHandler(this.comboBoxHoleType_SelectedIndexChanged);
            // 
            // frmHoleManage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(636, 592);
            this.Controls.Add(this.comboBoxHoleType);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnSZS);
            this.Controls.Add(this.txtHoleID);
            this.Controls.Add(this.dataGridViewHole);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = "frmHoleManage";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "洞口管理:";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewHole)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.DataGridView dataGridViewHole;
        private System.Windows.Forms.TextBox txtHoleID;
        private System.Windows.Forms.Button btnSZS;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.ComboBox comboBoxHoleType;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnID;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnStatus;
    }
}
