namespace Evmenia.DranoNo.Windows.WinForms
{
    partial class DlgTakeOutTo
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
            this.labTotal = new System.Windows.Forms.Label();
            this.labWareHouse = new System.Windows.Forms.Label();
            this.cmbWareHouse = new System.Windows.Forms.ComboBox();
            this.labDate = new System.Windows.Forms.Label();
            this.dtpCreateDate = new System.Windows.Forms.DateTimePicker();
            this.labMaster = new System.Windows.Forms.Label();
            this.txtMaster = new System.Windows.Forms.TextBox();
            this.chkMergeAll = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labTotal
            // 
            this.labTotal.AutoSize = true;
            this.labTotal.Location = new System.Drawing.Point(20, 16);
            this.labTotal.Name = "labTotal";
            this.labTotal.Text = "共选择了 {0} 个订单，出库后将生成销售出库单并扣减库存";
            // 
            // labWareHouse
            // 
            this.labWareHouse.AutoSize = true;
            this.labWareHouse.Location = new System.Drawing.Point(20, 52);
            this.labWareHouse.Name = "labWareHouse";
            this.labWareHouse.Text = "出库仓库：";
            // 
            // cmbWareHouse
            // 
            this.cmbWareHouse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbWareHouse.Location = new System.Drawing.Point(100, 48);
            this.cmbWareHouse.Name = "cmbWareHouse";
            this.cmbWareHouse.Size = new System.Drawing.Size(200, 24);
            this.cmbWareHouse.TabIndex = 1;
            // 
            // labDate
            // 
            this.labDate.AutoSize = true;
            this.labDate.Location = new System.Drawing.Point(20, 88);
            this.labDate.Name = "labDate";
            this.labDate.Text = "出库日期：";
            // 
            // dtpCreateDate
            // 
            this.dtpCreateDate.Location = new System.Drawing.Point(100, 84);
            this.dtpCreateDate.Name = "dtpCreateDate";
            this.dtpCreateDate.Size = new System.Drawing.Size(200, 24);
            this.dtpCreateDate.TabIndex = 2;
            // 
            // labMaster
            // 
            this.labMaster.AutoSize = true;
            this.labMaster.Location = new System.Drawing.Point(20, 124);
            this.labMaster.Name = "labMaster";
            this.labMaster.Text = "经 办 人：";
            // 
            // txtMaster
            // 
            this.txtMaster.Location = new System.Drawing.Point(100, 120);
            this.txtMaster.Name = "txtMaster";
            this.txtMaster.Size = new System.Drawing.Size(200, 24);
            this.txtMaster.TabIndex = 3;
            // 
            // chkMergeAll
            // 
            this.chkMergeAll.AutoSize = true;
            this.chkMergeAll.Location = new System.Drawing.Point(100, 156);
            this.chkMergeAll.Name = "chkMergeAll";
            this.chkMergeAll.TabIndex = 4;
            this.chkMergeAll.Text = "全部订单合并为一张出库单";
            this.chkMergeAll.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(100, 196);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(90, 30);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "出库(&A)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(210, 196);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 30);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "取消(&C)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // DlgTakeOutTo
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(400, 246);
            this.Controls.Add(this.labTotal);
            this.Controls.Add(this.labWareHouse);
            this.Controls.Add(this.cmbWareHouse);
            this.Controls.Add(this.labDate);
            this.Controls.Add(this.dtpCreateDate);
            this.Controls.Add(this.labMaster);
            this.Controls.Add(this.txtMaster);
            this.Controls.Add(this.chkMergeAll);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgTakeOutTo";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "订单出库";
            this.Load += new System.EventHandler(this.DlgTakeOutTo_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labTotal;
        private System.Windows.Forms.Label labWareHouse;
        private System.Windows.Forms.ComboBox cmbWareHouse;
        private System.Windows.Forms.Label labDate;
        private System.Windows.Forms.DateTimePicker dtpCreateDate;
        private System.Windows.Forms.Label labMaster;
        private System.Windows.Forms.TextBox txtMaster;
        private System.Windows.Forms.CheckBox chkMergeAll;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
