namespace Evmenia.DranoNo.Windows.WinForms
{
    partial class DlgAddTBOrder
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
            this.labProduct = new System.Windows.Forms.Label();
            this.cmbProduct = new System.Windows.Forms.ComboBox();
            this.labSpec = new System.Windows.Forms.Label();
            this.cmbSpec = new System.Windows.Forms.ComboBox();
            this.labNum = new System.Windows.Forms.Label();
            this.txtNum = new FormatTextBox();
            this.labPrice = new System.Windows.Forms.Label();
            this.txtPrice = new FormatTextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labProduct
            // 
            this.labProduct.AutoSize = true;
            this.labProduct.Location = new System.Drawing.Point(20, 20);
            this.labProduct.Name = "labProduct";
            this.labProduct.Text = "产　　品：";
            // 
            // cmbProduct
            // 
            this.cmbProduct.Location = new System.Drawing.Point(100, 16);
            this.cmbProduct.Name = "cmbProduct";
            this.cmbProduct.Size = new System.Drawing.Size(260, 24);
            this.cmbProduct.TabIndex = 0;
            this.cmbProduct.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbProduct.SelectedIndexChanged += new System.EventHandler(this.cmbProduct_SelectedIndexChanged);
            // 
            // labSpec
            // 
            this.labSpec.AutoSize = true;
            this.labSpec.Location = new System.Drawing.Point(20, 56);
            this.labSpec.Name = "labSpec";
            this.labSpec.Text = "规　　格：";
            // 
            // cmbSpec
            // 
            this.cmbSpec.Location = new System.Drawing.Point(100, 52);
            this.cmbSpec.Name = "cmbSpec";
            this.cmbSpec.Size = new System.Drawing.Size(260, 24);
            this.cmbSpec.TabIndex = 1;
            this.cmbSpec.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSpec.SelectedIndexChanged += new System.EventHandler(this.cmbSpec_SelectedIndexChanged);
            // 
            // labNum
            // 
            this.labNum.AutoSize = true;
            this.labNum.Location = new System.Drawing.Point(20, 92);
            this.labNum.Name = "labNum";
            this.labNum.Text = "数　　量：";
            // 
            // txtNum
            // 
            this.txtNum.Location = new System.Drawing.Point(100, 88);
            this.txtNum.Name = "txtNum";
            this.txtNum.Size = new System.Drawing.Size(260, 24);
            this.txtNum.TabIndex = 2;
            this.txtNum.MustInput = true;
            this.txtNum.Match = "int+";
            // 
            // labPrice
            // 
            this.labPrice.AutoSize = true;
            this.labPrice.Location = new System.Drawing.Point(20, 128);
            this.labPrice.Name = "labPrice";
            this.labPrice.Text = "单　　价：";
            // 
            // txtPrice
            // 
            this.txtPrice.Location = new System.Drawing.Point(100, 124);
            this.txtPrice.Name = "txtPrice";
            this.txtPrice.Size = new System.Drawing.Size(260, 24);
            this.txtPrice.TabIndex = 3;
            this.txtPrice.MustInput = true;
            this.txtPrice.Match = "num+";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(160, 164);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(90, 30);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "确定(&A)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(270, 164);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 30);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "取消(&C)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // DlgAddTBOrder
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(390, 212);
            this.Controls.Add(this.labProduct);
            this.Controls.Add(this.cmbProduct);
            this.Controls.Add(this.labSpec);
            this.Controls.Add(this.cmbSpec);
            this.Controls.Add(this.labNum);
            this.Controls.Add(this.txtNum);
            this.Controls.Add(this.labPrice);
            this.Controls.Add(this.txtPrice);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgAddTBOrder";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "添加商品";
            this.Load += new System.EventHandler(this.DlgAddTBOrder_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labProduct;
        private System.Windows.Forms.ComboBox cmbProduct;
        private System.Windows.Forms.Label labSpec;
        private System.Windows.Forms.ComboBox cmbSpec;
        private System.Windows.Forms.Label labNum;
        private FormatTextBox txtNum;
        private System.Windows.Forms.Label labPrice;
        private FormatTextBox txtPrice;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
