namespace Evmenia.DranoNo.Windows.WinForms
{
    partial class FrmCompanyBasic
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
            this.labFullName = new System.Windows.Forms.Label();
            this.txtFullName = new System.Windows.Forms.TextBox();
            this.labContact = new System.Windows.Forms.Label();
            this.txtContact = new System.Windows.Forms.TextBox();
            this.labTelephone = new System.Windows.Forms.Label();
            this.txtTelephone = new System.Windows.Forms.TextBox();
            this.labFax = new System.Windows.Forms.Label();
            this.txtFax = new System.Windows.Forms.TextBox();
            this.labAddress = new System.Windows.Forms.Label();
            this.txtAddress = new System.Windows.Forms.TextBox();
            this.labZipCode = new System.Windows.Forms.Label();
            this.txtZipCode = new System.Windows.Forms.TextBox();
            this.labEmail = new System.Windows.Forms.Label();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.labBank = new System.Windows.Forms.Label();
            this.cmbBank = new System.Windows.Forms.ComboBox();
            this.labBankAccount = new System.Windows.Forms.Label();
            this.txtBankAccount = new System.Windows.Forms.TextBox();
            this.labNote = new System.Windows.Forms.Label();
            this.txtNote = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labFullName
            // 
            this.labFullName.AutoSize = true;
            this.labFullName.Location = new System.Drawing.Point(15, 19);
            this.labFullName.Text = "名　　称：";
            this.labFullName.Name = "labFullName";
            // 
            // txtFullName
            // 
            this.txtFullName.Location = new System.Drawing.Point(90, 15);
            this.txtFullName.Size = new System.Drawing.Size(270, 21);
            this.txtFullName.TabIndex = 0;
            this.txtFullName.Name = "txtFullName";
            // 
            // labContact
            // 
            this.labContact.AutoSize = true;
            this.labContact.Location = new System.Drawing.Point(15, 47);
            this.labContact.Text = "联 系 人：";
            this.labContact.Name = "labContact";
            // 
            // txtContact
            // 
            this.txtContact.Location = new System.Drawing.Point(90, 43);
            this.txtContact.Size = new System.Drawing.Size(270, 21);
            this.txtContact.TabIndex = 1;
            this.txtContact.Name = "txtContact";
            // 
            // labTelephone
            // 
            this.labTelephone.AutoSize = true;
            this.labTelephone.Location = new System.Drawing.Point(15, 75);
            this.labTelephone.Text = "电　　话：";
            this.labTelephone.Name = "labTelephone";
            // 
            // txtTelephone
            // 
            this.txtTelephone.Location = new System.Drawing.Point(90, 71);
            this.txtTelephone.Size = new System.Drawing.Size(270, 21);
            this.txtTelephone.TabIndex = 2;
            this.txtTelephone.Name = "txtTelephone";
            // 
            // labFax
            // 
            this.labFax.AutoSize = true;
            this.labFax.Location = new System.Drawing.Point(15, 103);
            this.labFax.Text = "传　　真：";
            this.labFax.Name = "labFax";
            // 
            // txtFax
            // 
            this.txtFax.Location = new System.Drawing.Point(90, 99);
            this.txtFax.Size = new System.Drawing.Size(270, 21);
            this.txtFax.TabIndex = 3;
            this.txtFax.Name = "txtFax";
            // 
            // labAddress
            // 
            this.labAddress.AutoSize = true;
            this.labAddress.Location = new System.Drawing.Point(15, 131);
            this.labAddress.Text = "地　　址：";
            this.labAddress.Name = "labAddress";
            // 
            // txtAddress
            // 
            this.txtAddress.Location = new System.Drawing.Point(90, 127);
            this.txtAddress.Size = new System.Drawing.Size(270, 21);
            this.txtAddress.TabIndex = 4;
            this.txtAddress.Name = "txtAddress";
            // 
            // labZipCode
            // 
            this.labZipCode.AutoSize = true;
            this.labZipCode.Location = new System.Drawing.Point(15, 159);
            this.labZipCode.Text = "邮　　编：";
            this.labZipCode.Name = "labZipCode";
            // 
            // txtZipCode
            // 
            this.txtZipCode.Location = new System.Drawing.Point(90, 155);
            this.txtZipCode.Size = new System.Drawing.Size(270, 21);
            this.txtZipCode.TabIndex = 5;
            this.txtZipCode.Name = "txtZipCode";
            // 
            // labEmail
            // 
            this.labEmail.AutoSize = true;
            this.labEmail.Location = new System.Drawing.Point(15, 187);
            this.labEmail.Text = "电子邮件：";
            this.labEmail.Name = "labEmail";
            // 
            // txtEmail
            // 
            this.txtEmail.Location = new System.Drawing.Point(90, 183);
            this.txtEmail.Size = new System.Drawing.Size(270, 21);
            this.txtEmail.TabIndex = 6;
            this.txtEmail.Name = "txtEmail";
            // 
            // labBank
            // 
            this.labBank.AutoSize = true;
            this.labBank.Location = new System.Drawing.Point(15, 215);
            this.labBank.Text = "开户银行：";
            this.labBank.Name = "labBank";
            // 
            // cmbBank
            // 
            this.cmbBank.Location = new System.Drawing.Point(90, 211);
            this.cmbBank.Size = new System.Drawing.Size(270, 21);
            this.cmbBank.TabIndex = 7;
            this.cmbBank.Items.AddRange(new object[] {
            "中国工商银行",
            "中国农业银行",
            "中国银行",
            "中国建设银行",
            "交通银行",
            "招商银行"});
            this.cmbBank.Name = "cmbBank";
            // 
            // labBankAccount
            // 
            this.labBankAccount.AutoSize = true;
            this.labBankAccount.Location = new System.Drawing.Point(15, 243);
            this.labBankAccount.Text = "银行账号：";
            this.labBankAccount.Name = "labBankAccount";
            // 
            // txtBankAccount
            // 
            this.txtBankAccount.Location = new System.Drawing.Point(90, 239);
            this.txtBankAccount.Size = new System.Drawing.Size(270, 21);
            this.txtBankAccount.TabIndex = 8;
            this.txtBankAccount.Name = "txtBankAccount";
            // 
            // labNote
            // 
            this.labNote.AutoSize = true;
            this.labNote.Location = new System.Drawing.Point(15, 271);
            this.labNote.Text = "备　　注：";
            this.labNote.Name = "labNote";
            // 
            // txtNote
            // 
            this.txtNote.Location = new System.Drawing.Point(90, 267);
            this.txtNote.Size = new System.Drawing.Size(270, 42);
            this.txtNote.TabIndex = 9;
            this.txtNote.Multiline = true;
            this.txtNote.Name = "txtNote";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(210, 325);
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.TabIndex = 10;
            this.btnOK.Text = "确定(&O)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnOK.Name = "btnOK";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(290, 325);
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "取消(&C)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Name = "btnCancel";
            // 
            // FrmCompanyBasic
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Controls.Add(this.labFullName);
            this.Controls.Add(this.txtFullName);
            this.Controls.Add(this.labContact);
            this.Controls.Add(this.txtContact);
            this.Controls.Add(this.labTelephone);
            this.Controls.Add(this.txtTelephone);
            this.Controls.Add(this.labFax);
            this.Controls.Add(this.txtFax);
            this.Controls.Add(this.labAddress);
            this.Controls.Add(this.txtAddress);
            this.Controls.Add(this.labZipCode);
            this.Controls.Add(this.txtZipCode);
            this.Controls.Add(this.labEmail);
            this.Controls.Add(this.txtEmail);
            this.Controls.Add(this.labBank);
            this.Controls.Add(this.cmbBank);
            this.Controls.Add(this.labBankAccount);
            this.Controls.Add(this.txtBankAccount);
            this.Controls.Add(this.labNote);
            this.Controls.Add(this.txtNote);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(380, 359);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = global::Evmenia.DranoNo.Windows.Properties.Resources.app;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "往来单位";
            this.Name = "FrmCompanyBasic";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labFullName;
        protected System.Windows.Forms.TextBox txtFullName;
        private System.Windows.Forms.Label labContact;
        protected System.Windows.Forms.TextBox txtContact;
        private System.Windows.Forms.Label labTelephone;
        protected System.Windows.Forms.TextBox txtTelephone;
        private System.Windows.Forms.Label labFax;
        protected System.Windows.Forms.TextBox txtFax;
        private System.Windows.Forms.Label labAddress;
        protected System.Windows.Forms.TextBox txtAddress;
        private System.Windows.Forms.Label labZipCode;
        protected System.Windows.Forms.TextBox txtZipCode;
        private System.Windows.Forms.Label labEmail;
        protected System.Windows.Forms.TextBox txtEmail;
        private System.Windows.Forms.Label labBank;
        protected System.Windows.Forms.ComboBox cmbBank;
        private System.Windows.Forms.Label labBankAccount;
        protected System.Windows.Forms.TextBox txtBankAccount;
        private System.Windows.Forms.Label labNote;
        protected System.Windows.Forms.TextBox txtNote;
        protected System.Windows.Forms.Button btnOK;
        protected System.Windows.Forms.Button btnCancel;
    }
}
