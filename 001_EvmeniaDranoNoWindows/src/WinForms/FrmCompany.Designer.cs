namespace Evmenia.DranoNo.Windows.WinForms
{
    partial class FrmCompany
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
            this.tabHolder = new System.Windows.Forms.TabControl();
            this.tabConsumer = new System.Windows.Forms.TabPage();
            this.tabSupplier = new System.Windows.Forms.TabPage();
            this.lstConsumer = new System.Windows.Forms.ListView();
            this.colConsumerFullName = new System.Windows.Forms.ColumnHeader();
            this.colConsumerContact = new System.Windows.Forms.ColumnHeader();
            this.colConsumerTelephone = new System.Windows.Forms.ColumnHeader();
            this.colConsumerFax = new System.Windows.Forms.ColumnHeader();
            this.colConsumerAddress = new System.Windows.Forms.ColumnHeader();
            this.colConsumerZipCode = new System.Windows.Forms.ColumnHeader();
            this.colConsumerEmail = new System.Windows.Forms.ColumnHeader();
            this.colConsumerBank = new System.Windows.Forms.ColumnHeader();
            this.colConsumerBankAccount = new System.Windows.Forms.ColumnHeader();
            this.colConsumerNote = new System.Windows.Forms.ColumnHeader();
            this.lstSupplier = new System.Windows.Forms.ListView();
            this.colSupplierFullName = new System.Windows.Forms.ColumnHeader();
            this.colSupplierContact = new System.Windows.Forms.ColumnHeader();
            this.colSupplierTelephone = new System.Windows.Forms.ColumnHeader();
            this.colSupplierFax = new System.Windows.Forms.ColumnHeader();
            this.colSupplierAddress = new System.Windows.Forms.ColumnHeader();
            this.colSupplierZipCode = new System.Windows.Forms.ColumnHeader();
            this.colSupplierEmail = new System.Windows.Forms.ColumnHeader();
            this.colSupplierBank = new System.Windows.Forms.ColumnHeader();
            this.colSupplierBankAccount = new System.Windows.Forms.ColumnHeader();
            this.colSupplierNote = new System.Windows.Forms.ColumnHeader();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnAdd = new System.Windows.Forms.ToolStripButton();
            this.btnEdit = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnBack = new System.Windows.Forms.ToolStripButton();
            this.btnRefresh = new System.Windows.Forms.ToolStripButton();
            this.tabHolder.SuspendLayout();
            this.tabConsumer.SuspendLayout();
            this.tabSupplier.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabHolder
            // 
            this.tabHolder.Controls.Add(this.tabConsumer);
            this.tabHolder.Controls.Add(this.tabSupplier);
            this.tabHolder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabHolder.SelectedIndex = 0;
            this.tabHolder.TabIndex = 1;
            this.tabHolder.Name = "tabHolder";
            // 
            // tabConsumer
            // 
            this.tabConsumer.Controls.Add(this.lstConsumer);
            this.tabConsumer.Text = "客户";
            this.tabConsumer.UseVisualStyleBackColor = true;
            this.tabConsumer.Name = "tabConsumer";
            // 
            // tabSupplier
            // 
            this.tabSupplier.Controls.Add(this.lstSupplier);
            this.tabSupplier.Text = "供应商";
            this.tabSupplier.UseVisualStyleBackColor = true;
            this.tabSupplier.Name = "tabSupplier";
            // 
            // lstConsumer
            // 
            this.lstConsumer.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colConsumerFullName,
            this.colConsumerContact,
            this.colConsumerTelephone,
            this.colConsumerFax,
            this.colConsumerAddress,
            this.colConsumerZipCode,
            this.colConsumerEmail,
            this.colConsumerBank,
            this.colConsumerBankAccount,
            this.colConsumerNote});
            this.lstConsumer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstConsumer.FullRowSelect = true;
            this.lstConsumer.GridLines = true;
            this.lstConsumer.HideSelection = false;
            this.lstConsumer.MultiSelect = false;
            this.lstConsumer.UseCompatibleStateImageBehavior = false;
            this.lstConsumer.View = System.Windows.Forms.View.Details;
            this.lstConsumer.DoubleClick += new System.EventHandler(this.btnEdit_Click);
            this.lstConsumer.Name = "lstConsumer";
            // 
            // colConsumerFullName
            // 
            this.colConsumerFullName.Text = "名称";
            this.colConsumerFullName.Width = 180;
            this.colConsumerFullName.Name = "colConsumerFullName";
            // 
            // colConsumerContact
            // 
            this.colConsumerContact.Text = "联系人";
            this.colConsumerContact.Width = 70;
            this.colConsumerContact.Name = "colConsumerContact";
            // 
            // colConsumerTelephone
            // 
            this.colConsumerTelephone.Text = "电话";
            this.colConsumerTelephone.Width = 110;
            this.colConsumerTelephone.Name = "colConsumerTelephone";
            // 
            // colConsumerFax
            // 
            this.colConsumerFax.Text = "传真";
            this.colConsumerFax.Width = 100;
            this.colConsumerFax.Name = "colConsumerFax";
            // 
            // colConsumerAddress
            // 
            this.colConsumerAddress.Text = "地址";
            this.colConsumerAddress.Width = 200;
            this.colConsumerAddress.Name = "colConsumerAddress";
            // 
            // colConsumerZipCode
            // 
            this.colConsumerZipCode.Text = "邮编";
            this.colConsumerZipCode.Width = 60;
            this.colConsumerZipCode.Name = "colConsumerZipCode";
            // 
            // colConsumerEmail
            // 
            this.colConsumerEmail.Text = "电子邮件";
            this.colConsumerEmail.Width = 120;
            this.colConsumerEmail.Name = "colConsumerEmail";
            // 
            // colConsumerBank
            // 
            this.colConsumerBank.Text = "开户银行";
            this.colConsumerBank.Width = 100;
            this.colConsumerBank.Name = "colConsumerBank";
            // 
            // colConsumerBankAccount
            // 
            this.colConsumerBankAccount.Text = "银行账号";
            this.colConsumerBankAccount.Width = 130;
            this.colConsumerBankAccount.Name = "colConsumerBankAccount";
            // 
            // colConsumerNote
            // 
            this.colConsumerNote.Text = "备注";
            this.colConsumerNote.Width = 120;
            this.colConsumerNote.Name = "colConsumerNote";
            // 
            // lstSupplier
            // 
            this.lstSupplier.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colSupplierFullName,
            this.colSupplierContact,
            this.colSupplierTelephone,
            this.colSupplierFax,
            this.colSupplierAddress,
            this.colSupplierZipCode,
            this.colSupplierEmail,
            this.colSupplierBank,
            this.colSupplierBankAccount,
            this.colSupplierNote});
            this.lstSupplier.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstSupplier.FullRowSelect = true;
            this.lstSupplier.GridLines = true;
            this.lstSupplier.HideSelection = false;
            this.lstSupplier.MultiSelect = false;
            this.lstSupplier.UseCompatibleStateImageBehavior = false;
            this.lstSupplier.View = System.Windows.Forms.View.Details;
            this.lstSupplier.DoubleClick += new System.EventHandler(this.btnEdit_Click);
            this.lstSupplier.Name = "lstSupplier";
            // 
            // colSupplierFullName
            // 
            this.colSupplierFullName.Text = "名称";
            this.colSupplierFullName.Width = 180;
            this.colSupplierFullName.Name = "colSupplierFullName";
            // 
            // colSupplierContact
            // 
            this.colSupplierContact.Text = "联系人";
            this.colSupplierContact.Width = 70;
            this.colSupplierContact.Name = "colSupplierContact";
            // 
            // colSupplierTelephone
            // 
            this.colSupplierTelephone.Text = "电话";
            this.colSupplierTelephone.Width = 110;
            this.colSupplierTelephone.Name = "colSupplierTelephone";
            // 
            // colSupplierFax
            // 
            this.colSupplierFax.Text = "传真";
            this.colSupplierFax.Width = 100;
            this.colSupplierFax.Name = "colSupplierFax";
            // 
            // colSupplierAddress
            // 
            this.colSupplierAddress.Text = "地址";
            this.colSupplierAddress.Width = 200;
            this.colSupplierAddress.Name = "colSupplierAddress";
            // 
            // colSupplierZipCode
            // 
            this.colSupplierZipCode.Text = "邮编";
            this.colSupplierZipCode.Width = 60;
            this.colSupplierZipCode.Name = "colSupplierZipCode";
            // 
            // colSupplierEmail
            // 
            this.colSupplierEmail.Text = "电子邮件";
            this.colSupplierEmail.Width = 120;
            this.colSupplierEmail.Name = "colSupplierEmail";
            // 
            // colSupplierBank
            // 
            this.colSupplierBank.Text = "开户银行";
            this.colSupplierBank.Width = 100;
            this.colSupplierBank.Name = "colSupplierBank";
            // 
            // colSupplierBankAccount
            // 
            this.colSupplierBankAccount.Text = "银行账号";
            this.colSupplierBankAccount.Width = 130;
            this.colSupplierBankAccount.Name = "colSupplierBankAccount";
            // 
            // colSupplierNote
            // 
            this.colSupplierNote.Text = "备注";
            this.colSupplierNote.Width = 120;
            this.colSupplierNote.Name = "colSupplierNote";
            // 
            // toolStrip1
            // 
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnAdd,
            this.btnEdit,
            this.toolStripSeparator1,
            this.btnBack,
            this.btnRefresh});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Text = "工具栏";
            this.toolStrip1.Name = "toolStrip1";
            // 
            // btnAdd
            // 
            this.btnAdd.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.icon_Add;
            this.btnAdd.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAdd.Margin = new System.Windows.Forms.Padding(5, 1, 5, 2);
            this.btnAdd.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.btnAdd.Text = "新增(&A)";
            this.btnAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnAdd.ToolTipText = "新增往来单位";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            this.btnAdd.Name = "btnAdd";
            // 
            // btnEdit
            // 
            this.btnEdit.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.icon_edit_notes;
            this.btnEdit.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnEdit.Margin = new System.Windows.Forms.Padding(5, 1, 5, 2);
            this.btnEdit.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.btnEdit.Text = "编辑(&E)";
            this.btnEdit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnEdit.ToolTipText = "编辑选中单位";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            this.btnEdit.Name = "btnEdit";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // btnBack
            // 
            this.btnBack.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.icon_Previous;
            this.btnBack.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnBack.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnBack.Margin = new System.Windows.Forms.Padding(5, 1, 5, 2);
            this.btnBack.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.btnBack.Text = "返回(&B)";
            this.btnBack.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnBack.ToolTipText = "返回主界面";
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            this.btnBack.Name = "btnBack";
            // 
            // btnRefresh
            // 
            this.btnRefresh.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.icon_Refresh_32;
            this.btnRefresh.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRefresh.Margin = new System.Windows.Forms.Padding(5, 1, 5, 2);
            this.btnRefresh.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.btnRefresh.Text = "刷新(&R)";
            this.btnRefresh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnRefresh.ToolTipText = "刷新数据";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            this.btnRefresh.Name = "btnRefresh";
            // 
            // FrmCompany
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabHolder);
            this.Controls.Add(this.toolStrip1);
            this.ClientSize = new System.Drawing.Size(800, 500);
            this.Icon = global::Evmenia.DranoNo.Windows.Properties.Resources.app;
            this.Text = "往来单位";
            this.Load += new System.EventHandler(this.FrmCompany_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmCompany_FormClosed);
            this.Name = "FrmCompany";
            this.tabHolder.ResumeLayout(false);
            this.tabHolder.PerformLayout();
            this.tabConsumer.ResumeLayout(false);
            this.tabConsumer.PerformLayout();
            this.tabSupplier.ResumeLayout(false);
            this.tabSupplier.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TabControl tabHolder;
        private System.Windows.Forms.TabPage tabConsumer;
        private System.Windows.Forms.TabPage tabSupplier;
        private System.Windows.Forms.ListView lstConsumer;
        private System.Windows.Forms.ColumnHeader colConsumerFullName;
        private System.Windows.Forms.ColumnHeader colConsumerContact;
        private System.Windows.Forms.ColumnHeader colConsumerTelephone;
        private System.Windows.Forms.ColumnHeader colConsumerFax;
        private System.Windows.Forms.ColumnHeader colConsumerAddress;
        private System.Windows.Forms.ColumnHeader colConsumerZipCode;
        private System.Windows.Forms.ColumnHeader colConsumerEmail;
        private System.Windows.Forms.ColumnHeader colConsumerBank;
        private System.Windows.Forms.ColumnHeader colConsumerBankAccount;
        private System.Windows.Forms.ColumnHeader colConsumerNote;
        private System.Windows.Forms.ListView lstSupplier;
        private System.Windows.Forms.ColumnHeader colSupplierFullName;
        private System.Windows.Forms.ColumnHeader colSupplierContact;
        private System.Windows.Forms.ColumnHeader colSupplierTelephone;
        private System.Windows.Forms.ColumnHeader colSupplierFax;
        private System.Windows.Forms.ColumnHeader colSupplierAddress;
        private System.Windows.Forms.ColumnHeader colSupplierZipCode;
        private System.Windows.Forms.ColumnHeader colSupplierEmail;
        private System.Windows.Forms.ColumnHeader colSupplierBank;
        private System.Windows.Forms.ColumnHeader colSupplierBankAccount;
        private System.Windows.Forms.ColumnHeader colSupplierNote;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnAdd;
        private System.Windows.Forms.ToolStripButton btnEdit;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton btnBack;
        private System.Windows.Forms.ToolStripButton btnRefresh;
    }
}
