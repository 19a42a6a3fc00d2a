namespace Evmenia.DranoNo.Windows.WinForms
{
    partial class FrmWareHouseBasic
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.labCode = new System.Windows.Forms.Label();
            this.txtCode = new System.Windows.Forms.TextBox();
            this.labName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.labAddress = new System.Windows.Forms.Label();
            this.txtAddress = new System.Windows.Forms.TextBox();
            this.labTelphone = new System.Windows.Forms.Label();
            this.txtTelphone = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labCode
            // 
            this.labCode.AutoSize = true;
            this.labCode.Location = new System.Drawing.Point(15, 19);
            this.labCode.Text = "仓库编号：";
            this.labCode.Name = "labCode";
            // 
            // txtCode
            // 
            this.txtCode.Location = new System.Drawing.Point(90, 15);
            this.txtCode.Size = new System.Drawing.Size(270, 21);
            this.txtCode.TabIndex = 0;
            this.txtCode.Name = "txtCode";
            // 
            // labName
            // 
            this.labName.AutoSize = true;
            this.labName.Location = new System.Drawing.Point(15, 47);
            this.labName.Text = "仓库名称：";
            this.labName.Name = "labName";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(90, 43);
            this.txtName.Size = new System.Drawing.Size(270, 21);
            this.txtName.TabIndex = 1;
            this.txtName.Name = "txtName";
            // 
            // labAddress
            // 
            this.labAddress.AutoSize = true;
            this.labAddress.Location = new System.Drawing.Point(15, 75);
            this.labAddress.Text = "地　　址：";
            this.labAddress.Name = "labAddress";
            // 
            // txtAddress
            // 
            this.txtAddress.Location = new System.Drawing.Point(90, 71);
            this.txtAddress.Size = new System.Drawing.Size(270, 21);
            this.txtAddress.TabIndex = 2;
            this.txtAddress.Name = "txtAddress";
            // 
            // labTelphone
            // 
            this.labTelphone.AutoSize = true;
            this.labTelphone.Location = new System.Drawing.Point(15, 103);
            this.labTelphone.Text = "电　　话：";
            this.labTelphone.Name = "labTelphone";
            // 
            // txtTelphone
            // 
            this.txtTelphone.Location = new System.Drawing.Point(90, 99);
            this.txtTelphone.Size = new System.Drawing.Size(270, 21);
            this.txtTelphone.TabIndex = 3;
            this.txtTelphone.Name = "txtTelphone";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(199, 235);
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "确定(&O)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnOK.Name = "btnOK";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(279, 235);
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "取消(&C)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Name = "btnCancel";
            // 
            // FrmWareHouseBasic
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Controls.Add(this.labCode);
            this.Controls.Add(this.txtCode);
            this.Controls.Add(this.labName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.labAddress);
            this.Controls.Add(this.txtAddress);
            this.Controls.Add(this.labTelphone);
            this.Controls.Add(this.txtTelphone);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(369, 274);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = global::Evmenia.DranoNo.Windows.Properties.Resources.app;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "仓库";
            this.Name = "FrmWareHouseBasic";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labCode;
        protected System.Windows.Forms.TextBox txtCode;
        private System.Windows.Forms.Label labName;
        protected System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label labAddress;
        protected System.Windows.Forms.TextBox txtAddress;
        private System.Windows.Forms.Label labTelphone;
        protected System.Windows.Forms.TextBox txtTelphone;
        protected System.Windows.Forms.Button btnOK;
        protected System.Windows.Forms.Button btnCancel;
    }
}
