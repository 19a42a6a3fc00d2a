namespace Evmenia.DranoNo.Windows.WinForms
{
    partial class DlgChangeCompanyCode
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
            this.labTrade = new System.Windows.Forms.Label();
            this.labCompany = new System.Windows.Forms.Label();
            this.cmbCompany = new System.Windows.Forms.ComboBox();
            this.labExpressCode = new System.Windows.Forms.Label();
            this.txtExpressCode = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labTrade
            // 
            this.labTrade.AutoSize = true;
            this.labTrade.Location = new System.Drawing.Point(20, 16);
            this.labTrade.Name = "labTrade";
            // 
            // labCompany
            // 
            this.labCompany.AutoSize = true;
            this.labCompany.Location = new System.Drawing.Point(20, 52);
            this.labCompany.Name = "labCompany";
            this.labCompany.Text = "物流公司：";
            // 
            // cmbCompany
            // 
            this.cmbCompany.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCompany.Location = new System.Drawing.Point(100, 48);
            this.cmbCompany.Name = "cmbCompany";
            this.cmbCompany.Size = new System.Drawing.Size(200, 24);
            this.cmbCompany.TabIndex = 0;
            // 
            // labExpressCode
            // 
            this.labExpressCode.AutoSize = true;
            this.labExpressCode.Location = new System.Drawing.Point(20, 88);
            this.labExpressCode.Name = "labExpressCode";
            this.labExpressCode.Text = "运 单 号：";
            // 
            // txtExpressCode
            // 
            this.txtExpressCode.Location = new System.Drawing.Point(100, 84);
            this.txtExpressCode.Name = "txtExpressCode";
            this.txtExpressCode.Size = new System.Drawing.Size(200, 24);
            this.txtExpressCode.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(100, 124);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(90, 30);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "确定(&A)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(210, 124);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 30);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消(&C)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // DlgChangeCompanyCode
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(340, 172);
            this.Controls.Add(this.labTrade);
            this.Controls.Add(this.labCompany);
            this.Controls.Add(this.cmbCompany);
            this.Controls.Add(this.labExpressCode);
            this.Controls.Add(this.txtExpressCode);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgChangeCompanyCode";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "修改运单";
            this.Load += new System.EventHandler(this.DlgChangeCompanyCode_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labTrade;
        private System.Windows.Forms.Label labCompany;
        private System.Windows.Forms.ComboBox cmbCompany;
        private System.Windows.Forms.Label labExpressCode;
        private System.Windows.Forms.TextBox txtExpressCode;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
