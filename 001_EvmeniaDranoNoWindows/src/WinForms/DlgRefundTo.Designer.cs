namespace Evmenia.DranoNo.Windows.WinForms
{
    partial class DlgRefundTo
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
            this.labCount = new System.Windows.Forms.Label();
            this.labWareHouse = new System.Windows.Forms.Label();
            this.cmbWareHouse = new System.Windows.Forms.ComboBox();
            this.labMaster = new System.Windows.Forms.Label();
            this.txtMaster = new System.Windows.Forms.ComboBox();
            this.labDate = new System.Windows.Forms.Label();
            this.txtDate = new System.Windows.Forms.DateTimePicker();
            this.chkUseRefundTime = new System.Windows.Forms.CheckBox();
            this.labFreight = new System.Windows.Forms.Label();
            this.txtFreight = new Evmenia.DranoNo.Windows.WinForms.FormatTextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labCount
            // 
            this.labCount.AutoSize = true;
            this.labCount.Location = new System.Drawing.Point(12, 14);
            this.labCount.Name = "labCount";
            // 
            // labWareHouse
            // 
            this.labWareHouse.AutoSize = true;
            this.labWareHouse.Location = new System.Drawing.Point(12, 44);
            this.labWareHouse.Name = "labWareHouse";
            this.labWareHouse.Text = "退货仓库";
            // 
            // cmbWareHouse
            // 
            this.cmbWareHouse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbWareHouse.Location = new System.Drawing.Point(90, 40);
            this.cmbWareHouse.Name = "cmbWareHouse";
            this.cmbWareHouse.Size = new System.Drawing.Size(200, 20);
            this.cmbWareHouse.TabIndex = 0;
            // 
            // labMaster
            // 
            this.labMaster.AutoSize = true;
            this.labMaster.Location = new System.Drawing.Point(12, 72);
            this.labMaster.Name = "labMaster";
            this.labMaster.Text = "经办人";
            // 
            // txtMaster
            // 
            this.txtMaster.Location = new System.Drawing.Point(90, 68);
            this.txtMaster.Name = "txtMaster";
            this.txtMaster.Size = new System.Drawing.Size(200, 20);
            this.txtMaster.TabIndex = 1;
            // 
            // labDate
            // 
            this.labDate.AutoSize = true;
            this.labDate.Location = new System.Drawing.Point(12, 100);
            this.labDate.Name = "labDate";
            this.labDate.Text = "入库日期";
            // 
            // txtDate
            // 
            this.txtDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.txtDate.Location = new System.Drawing.Point(90, 96);
            this.txtDate.Name = "txtDate";
            this.txtDate.Size = new System.Drawing.Size(110, 21);
            this.txtDate.TabIndex = 2;
            // 
            // chkUseRefundTime
            // 
            this.chkUseRefundTime.AutoSize = true;
            this.chkUseRefundTime.Location = new System.Drawing.Point(90, 124);
            this.chkUseRefundTime.Name = "chkUseRefundTime";
            this.chkUseRefundTime.TabIndex = 3;
            this.chkUseRefundTime.Text = "以退款申请时间为入库日期";
            this.chkUseRefundTime.CheckedChanged += new System.EventHandler(this.chkUseRefundTime_CheckedChanged);
            // 
            // labFreight
            // 
            this.labFreight.AutoSize = true;
            this.labFreight.Location = new System.Drawing.Point(12, 154);
            this.labFreight.Name = "labFreight";
            this.labFreight.Text = "退货运费";
            // 
            // txtFreight
            // 
            this.txtFreight.Location = new System.Drawing.Point(90, 150);
            this.txtFreight.Match = "num";
            this.txtFreight.MatchMessage = "格式错误，请重输";
            this.txtFreight.MustInput = true;
            this.txtFreight.Name = "txtFreight";
            this.txtFreight.NoInputMessage = "请输入";
            this.txtFreight.Size = new System.Drawing.Size(60, 21);
            this.txtFreight.TabIndex = 4;
            this.txtFreight.Text = "0";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(134, 184);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "确定(&A)";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(215, 184);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "取消(&C)";
            // 
            // DlgRefundTo
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(304, 222);
            this.Controls.Add(this.labCount);
            this.Controls.Add(this.labWareHouse);
            this.Controls.Add(this.cmbWareHouse);
            this.Controls.Add(this.labMaster);
            this.Controls.Add(this.txtMaster);
            this.Controls.Add(this.labDate);
            this.Controls.Add(this.txtDate);
            this.Controls.Add(this.chkUseRefundTime);
            this.Controls.Add(this.labFreight);
            this.Controls.Add(this.txtFreight);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgRefundTo";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "退货入库";
            this.Load += new System.EventHandler(this.DlgRefundTo_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labCount;
        private System.Windows.Forms.Label labWareHouse;
        private System.Windows.Forms.ComboBox cmbWareHouse;
        private System.Windows.Forms.Label labMaster;
        private System.Windows.Forms.ComboBox txtMaster;
        private System.Windows.Forms.Label labDate;
        private System.Windows.Forms.DateTimePicker txtDate;
        private System.Windows.Forms.CheckBox chkUseRefundTime;
        private System.Windows.Forms.Label labFreight;
        private FormatTextBox txtFreight;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
