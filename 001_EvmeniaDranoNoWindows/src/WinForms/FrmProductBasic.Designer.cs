namespace Evmenia.DranoNo.Windows.WinForms
{
    partial class FrmProductBasic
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
            this.labName = new System.Windows.Forms.Label();
            this.txtName = new Evmenia.DranoNo.Windows.WinForms.FormatTextBox();
            this.labCode = new System.Windows.Forms.Label();
            this.txtCode = new Evmenia.DranoNo.Windows.WinForms.FormatTextBox();
            this.labCategory = new System.Windows.Forms.Label();
            this.cmbCatetory = new Evmenia.DranoNo.Windows.WinForms.MyControl.ComboBoxTreeView();
            this.labBrand = new System.Windows.Forms.Label();
            this.cmbBrand = new System.Windows.Forms.ComboBox();
            this.labModel = new System.Windows.Forms.Label();
            this.txtModel = new System.Windows.Forms.TextBox();
            this.labUnit = new System.Windows.Forms.Label();
            this.cmbUnit = new System.Windows.Forms.ComboBox();
            this.labCost = new System.Windows.Forms.Label();
            this.txtCost = new Evmenia.DranoNo.Windows.WinForms.FormatTextBox();
            this.btnResetCost = new System.Windows.Forms.Button();
            this.labWeight = new System.Windows.Forms.Label();
            this.txtWeight = new Evmenia.DranoNo.Windows.WinForms.FormatTextBox();
            this.labPrice1 = new System.Windows.Forms.Label();
            this.txtPrice1 = new Evmenia.DranoNo.Windows.WinForms.FormatTextBox();
            this.labPrice2 = new System.Windows.Forms.Label();
            this.txtPrice2 = new Evmenia.DranoNo.Windows.WinForms.FormatTextBox();
            this.labMinStock = new System.Windows.Forms.Label();
            this.cmbMinStock = new System.Windows.Forms.ComboBox();
            this.labMaxStock = new System.Windows.Forms.Label();
            this.cmbMaxStock = new System.Windows.Forms.ComboBox();
            this.labBarcode = new System.Windows.Forms.Label();
            this.txtBarcode = new System.Windows.Forms.TextBox();
            this.labShelf = new System.Windows.Forms.Label();
            this.txtShelf = new System.Windows.Forms.TextBox();
            this.labNote = new System.Windows.Forms.Label();
            this.txtNote = new System.Windows.Forms.TextBox();
            this.grpProps = new System.Windows.Forms.GroupBox();
            this.btnRemoveProp = new System.Windows.Forms.LinkLabel();
            this.btnClearProp = new System.Windows.Forms.LinkLabel();
            this.pnlProps = new System.Windows.Forms.Panel();
            this.pnlSkus = new System.Windows.Forms.Panel();
            this.grdSkus = new System.Windows.Forms.DataGridView();
            this.colSkuCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSkuName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSkuBarcode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCost = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPrice1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPrice2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.chkEnable = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpProps.SuspendLayout();
            this.pnlSkus.SuspendLayout();
            this.SuspendLayout();
            // 
            // labName
            // 
            this.labName.AutoSize = true;
            this.labName.Location = new System.Drawing.Point(12, 14);
            this.labName.Text = "产品名称：";
            this.labName.Name = "labName";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(82, 10);
            this.txtName.Size = new System.Drawing.Size(170, 21);
            this.txtName.TabIndex = 1;
            this.txtName.MustInput = true;
            this.txtName.NoInputMessage = "请输入产品名称";
            this.txtName.Name = "txtName";
            // 
            // labCode
            // 
            this.labCode.AutoSize = true;
            this.labCode.Location = new System.Drawing.Point(275, 14);
            this.labCode.Text = "产品编码：";
            this.labCode.Name = "labCode";
            // 
            // txtCode
            // 
            this.txtCode.Location = new System.Drawing.Point(345, 10);
            this.txtCode.Size = new System.Drawing.Size(170, 21);
            this.txtCode.TabIndex = 3;
            this.txtCode.Name = "txtCode";
            // 
            // labCategory
            // 
            this.labCategory.AutoSize = true;
            this.labCategory.Location = new System.Drawing.Point(12, 40);
            this.labCategory.Text = "产品类别：";
            this.labCategory.Name = "labCategory";
            // 
            // cmbCatetory
            // 
            this.cmbCatetory.Location = new System.Drawing.Point(82, 36);
            this.cmbCatetory.Size = new System.Drawing.Size(170, 21);
            this.cmbCatetory.TabIndex = 5;
            this.cmbCatetory.Name = "cmbCatetory";
            // 
            // labBrand
            // 
            this.labBrand.AutoSize = true;
            this.labBrand.Location = new System.Drawing.Point(275, 40);
            this.labBrand.Text = "品　　牌：";
            this.labBrand.Name = "labBrand";
            // 
            // cmbBrand
            // 
            this.cmbBrand.Location = new System.Drawing.Point(345, 36);
            this.cmbBrand.Size = new System.Drawing.Size(170, 21);
            this.cmbBrand.TabIndex = 7;
            this.cmbBrand.Name = "cmbBrand";
            // 
            // labModel
            // 
            this.labModel.AutoSize = true;
            this.labModel.Location = new System.Drawing.Point(12, 66);
            this.labModel.Text = "型　　号：";
            this.labModel.Name = "labModel";
            // 
            // txtModel
            // 
            this.txtModel.Location = new System.Drawing.Point(82, 62);
            this.txtModel.Size = new System.Drawing.Size(170, 21);
            this.txtModel.TabIndex = 9;
            this.txtModel.Name = "txtModel";
            // 
            // labUnit
            // 
            this.labUnit.AutoSize = true;
            this.labUnit.Location = new System.Drawing.Point(275, 66);
            this.labUnit.Text = "单　　位：";
            this.labUnit.Name = "labUnit";
            // 
            // cmbUnit
            // 
            this.cmbUnit.Location = new System.Drawing.Point(345, 62);
            this.cmbUnit.Size = new System.Drawing.Size(170, 21);
            this.cmbUnit.TabIndex = 11;
            this.cmbUnit.Items.AddRange(new object[] {
            "件",
            "个",
            "套",
            "双",
            "盒",
            "箱"});
            this.cmbUnit.Name = "cmbUnit";
            // 
            // labCost
            // 
            this.labCost.AutoSize = true;
            this.labCost.Location = new System.Drawing.Point(12, 92);
            this.labCost.Text = "成 本 价：";
            this.labCost.Name = "labCost";
            // 
            // txtCost
            // 
            this.txtCost.Location = new System.Drawing.Point(82, 88);
            this.txtCost.Size = new System.Drawing.Size(115, 21);
            this.txtCost.TabIndex = 13;
            this.txtCost.Match = "num";
            this.txtCost.MatchMessage = "请输入数字";
            this.txtCost.Name = "txtCost";
            // 
            // btnResetCost
            // 
            this.btnResetCost.Location = new System.Drawing.Point(200, 87);
            this.btnResetCost.Size = new System.Drawing.Size(52, 23);
            this.btnResetCost.TabIndex = 14;
            this.btnResetCost.Text = "重设";
            this.btnResetCost.UseVisualStyleBackColor = true;
            this.btnResetCost.Visible = false;
            this.btnResetCost.Click += new System.EventHandler(this.btnResetCost_Click);
            this.btnResetCost.Name = "btnResetCost";
            // 
            // labWeight
            // 
            this.labWeight.AutoSize = true;
            this.labWeight.Location = new System.Drawing.Point(275, 92);
            this.labWeight.Text = "重量(kg)：";
            this.labWeight.Name = "labWeight";
            // 
            // txtWeight
            // 
            this.txtWeight.Location = new System.Drawing.Point(345, 88);
            this.txtWeight.Size = new System.Drawing.Size(170, 21);
            this.txtWeight.TabIndex = 16;
            this.txtWeight.Match = "num";
            this.txtWeight.MatchMessage = "请输入数字";
            this.txtWeight.Name = "txtWeight";
            // 
            // labPrice1
            // 
            this.labPrice1.AutoSize = true;
            this.labPrice1.Location = new System.Drawing.Point(12, 118);
            this.labPrice1.Text = "售 价 1：";
            this.labPrice1.Name = "labPrice1";
            // 
            // txtPrice1
            // 
            this.txtPrice1.Location = new System.Drawing.Point(82, 114);
            this.txtPrice1.Size = new System.Drawing.Size(170, 21);
            this.txtPrice1.TabIndex = 18;
            this.txtPrice1.Match = "num";
            this.txtPrice1.MatchMessage = "请输入数字";
            this.txtPrice1.Name = "txtPrice1";
            // 
            // labPrice2
            // 
            this.labPrice2.AutoSize = true;
            this.labPrice2.Location = new System.Drawing.Point(275, 118);
            this.labPrice2.Text = "售 价 2：";
            this.labPrice2.Name = "labPrice2";
            // 
            // txtPrice2
            // 
            this.txtPrice2.Location = new System.Drawing.Point(345, 114);
            this.txtPrice2.Size = new System.Drawing.Size(170, 21);
            this.txtPrice2.TabIndex = 20;
            this.txtPrice2.Match = "num";
            this.txtPrice2.MatchMessage = "请输入数字";
            this.txtPrice2.Name = "txtPrice2";
            // 
            // labMinStock
            // 
            this.labMinStock.AutoSize = true;
            this.labMinStock.Location = new System.Drawing.Point(12, 144);
            this.labMinStock.Text = "库存下限：";
            this.labMinStock.Name = "labMinStock";
            // 
            // cmbMinStock
            // 
            this.cmbMinStock.Location = new System.Drawing.Point(82, 140);
            this.cmbMinStock.Size = new System.Drawing.Size(170, 21);
            this.cmbMinStock.TabIndex = 22;
            this.cmbMinStock.Items.AddRange(new object[] {
            "不限"});
            this.cmbMinStock.Text = "不限";
            this.cmbMinStock.Name = "cmbMinStock";
            // 
            // labMaxStock
            // 
            this.labMaxStock.AutoSize = true;
            this.labMaxStock.Location = new System.Drawing.Point(275, 144);
            this.labMaxStock.Text = "库存上限：";
            this.labMaxStock.Name = "labMaxStock";
            // 
            // cmbMaxStock
            // 
            this.cmbMaxStock.Location = new System.Drawing.Point(345, 140);
            this.cmbMaxStock.Size = new System.Drawing.Size(170, 21);
            this.cmbMaxStock.TabIndex = 24;
            this.cmbMaxStock.Items.AddRange(new object[] {
            "不限"});
            this.cmbMaxStock.Text = "不限";
            this.cmbMaxStock.Name = "cmbMaxStock";
            // 
            // labBarcode
            // 
            this.labBarcode.AutoSize = true;
            this.labBarcode.Location = new System.Drawing.Point(12, 170);
            this.labBarcode.Text = "条 形 码：";
            this.labBarcode.Name = "labBarcode";
            // 
            // txtBarcode
            // 
            this.txtBarcode.Location = new System.Drawing.Point(82, 166);
            this.txtBarcode.Size = new System.Drawing.Size(170, 21);
            this.txtBarcode.TabIndex = 26;
            this.txtBarcode.Name = "txtBarcode";
            // 
            // labShelf
            // 
            this.labShelf.AutoSize = true;
            this.labShelf.Location = new System.Drawing.Point(275, 170);
            this.labShelf.Text = "货　　位：";
            this.labShelf.Name = "labShelf";
            // 
            // txtShelf
            // 
            this.txtShelf.Location = new System.Drawing.Point(345, 166);
            this.txtShelf.Size = new System.Drawing.Size(170, 21);
            this.txtShelf.TabIndex = 28;
            this.txtShelf.Name = "txtShelf";
            // 
            // labNote
            // 
            this.labNote.AutoSize = true;
            this.labNote.Location = new System.Drawing.Point(12, 196);
            this.labNote.Text = "备　　注：";
            this.labNote.Name = "labNote";
            // 
            // txtNote
            // 
            this.txtNote.Location = new System.Drawing.Point(82, 192);
            this.txtNote.Size = new System.Drawing.Size(433, 21);
            this.txtNote.TabIndex = 30;
            this.txtNote.Name = "txtNote";
            // 
            // grpProps
            // 
            this.grpProps.Controls.Add(this.btnRemoveProp);
            this.grpProps.Controls.Add(this.btnClearProp);
            this.grpProps.Controls.Add(this.pnlProps);
            this.grpProps.Location = new System.Drawing.Point(12, 218);
            this.grpProps.Size = new System.Drawing.Size(513, 42);
            this.grpProps.TabIndex = 31;
            this.grpProps.TabStop = false;
            this.grpProps.Text = "销售属性";
            this.grpProps.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.grpProps.Name = "grpProps";
            // 
            // btnRemoveProp
            // 
            this.btnRemoveProp.AutoSize = true;
            this.btnRemoveProp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRemoveProp.Location = new System.Drawing.Point(380, 0);
            this.btnRemoveProp.Text = "移除属性";
            this.btnRemoveProp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.btnRemoveProp_LinkClicked);
            this.btnRemoveProp.Name = "btnRemoveProp";
            // 
            // btnClearProp
            // 
            this.btnClearProp.AutoSize = true;
            this.btnClearProp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClearProp.Location = new System.Drawing.Point(445, 0);
            this.btnClearProp.Text = "清除属性";
            this.btnClearProp.Visible = false;
            this.btnClearProp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.btnClearProp_LinkClicked);
            this.btnClearProp.Name = "btnClearProp";
            // 
            // pnlProps
            // 
            this.pnlProps.AutoScroll = true;
            this.pnlProps.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlProps.Name = "pnlProps";
            // 
            // pnlSkus
            // 
            this.pnlSkus.Controls.Add(this.grdSkus);
            this.pnlSkus.Location = new System.Drawing.Point(12, 218);
            this.pnlSkus.Size = new System.Drawing.Size(513, 42);
            this.pnlSkus.Visible = false;
            this.pnlSkus.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlSkus.Name = "pnlSkus";
            // 
            // grdSkus
            // 
            this.grdSkus.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdSkus.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSkuCode,
            this.colSkuName,
            this.colSkuBarcode,
            this.colCost,
            this.colPrice1,
            this.colPrice2});
            this.grdSkus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdSkus.RowHeadersWidth = 25;
            this.grdSkus.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdSkus_CellValueChanged);
            this.grdSkus.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.grdSkus_RowsRemoved);
            this.grdSkus.Name = "grdSkus";
            // 
            // colSkuCode
            // 
            this.colSkuCode.HeaderText = "SKU编码";
            this.colSkuCode.Width = 90;
            this.colSkuCode.Name = "colSkuCode";
            // 
            // colSkuName
            // 
            this.colSkuName.HeaderText = "SKU名称(规格)";
            this.colSkuName.Width = 130;
            this.colSkuName.Name = "colSkuName";
            // 
            // colSkuBarcode
            // 
            this.colSkuBarcode.HeaderText = "条形码";
            this.colSkuBarcode.Width = 90;
            this.colSkuBarcode.Name = "colSkuBarcode";
            // 
            // colCost
            // 
            this.colCost.HeaderText = "成本价";
            this.colCost.Width = 60;
            this.colCost.ReadOnly = true;
            this.colCost.DefaultCellStyle.BackColor = System.Drawing.Color.Gainsboro;
            this.colCost.Name = "colCost";
            // 
            // colPrice1
            // 
            this.colPrice1.HeaderText = "售价1";
            this.colPrice1.Width = 60;
            this.colPrice1.Name = "colPrice1";
            // 
            // colPrice2
            // 
            this.colPrice2.HeaderText = "售价2";
            this.colPrice2.Width = 60;
            this.colPrice2.Name = "colPrice2";
            // 
            // chkEnable
            // 
            this.chkEnable.AutoSize = true;
            this.chkEnable.Checked = true;
            this.chkEnable.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkEnable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkEnable.Location = new System.Drawing.Point(12, 272);
            this.chkEnable.TabIndex = 43;
            this.chkEnable.Text = "启用";
            this.chkEnable.Name = "chkEnable";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(369, 266);
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.TabIndex = 44;
            this.btnOK.Text = "确定(&O)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnOK.Name = "btnOK";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(450, 266);
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 45;
            this.btnCancel.Text = "取消(&C)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Name = "btnCancel";
            // 
            // FrmProductBasic
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Controls.Add(this.labName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.labCode);
            this.Controls.Add(this.txtCode);
            this.Controls.Add(this.labCategory);
            this.Controls.Add(this.cmbCatetory);
            this.Controls.Add(this.labBrand);
            this.Controls.Add(this.cmbBrand);
            this.Controls.Add(this.labModel);
            this.Controls.Add(this.txtModel);
            this.Controls.Add(this.labUnit);
            this.Controls.Add(this.cmbUnit);
            this.Controls.Add(this.labCost);
            this.Controls.Add(this.txtCost);
            this.Controls.Add(this.btnResetCost);
            this.Controls.Add(this.labWeight);
            this.Controls.Add(this.txtWeight);
            this.Controls.Add(this.labPrice1);
            this.Controls.Add(this.txtPrice1);
            this.Controls.Add(this.labPrice2);
            this.Controls.Add(this.txtPrice2);
            this.Controls.Add(this.labMinStock);
            this.Controls.Add(this.cmbMinStock);
            this.Controls.Add(this.labMaxStock);
            this.Controls.Add(this.cmbMaxStock);
            this.Controls.Add(this.labBarcode);
            this.Controls.Add(this.txtBarcode);
            this.Controls.Add(this.labShelf);
            this.Controls.Add(this.txtShelf);
            this.Controls.Add(this.labNote);
            this.Controls.Add(this.txtNote);
            this.Controls.Add(this.grpProps);
            this.Controls.Add(this.pnlSkus);
            this.Controls.Add(this.chkEnable);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(537, 300);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = global::Evmenia.DranoNo.Windows.Properties.Resources.app;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "产品资料";
            this.Name = "FrmProductBasic";
            this.grpProps.ResumeLayout(false);
            this.grpProps.PerformLayout();
            this.pnlSkus.ResumeLayout(false);
            this.pnlSkus.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labName;
        protected Evmenia.DranoNo.Windows.WinForms.FormatTextBox txtName;
        private System.Windows.Forms.Label labCode;
        protected Evmenia.DranoNo.Windows.WinForms.FormatTextBox txtCode;
        private System.Windows.Forms.Label labCategory;
        protected Evmenia.DranoNo.Windows.WinForms.MyControl.ComboBoxTreeView cmbCatetory;
        private System.Windows.Forms.Label labBrand;
        protected System.Windows.Forms.ComboBox cmbBrand;
        private System.Windows.Forms.Label labModel;
        protected System.Windows.Forms.TextBox txtModel;
        private System.Windows.Forms.Label labUnit;
        protected System.Windows.Forms.ComboBox cmbUnit;
        private System.Windows.Forms.Label labCost;
        protected Evmenia.DranoNo.Windows.WinForms.FormatTextBox txtCost;
        protected System.Windows.Forms.Button btnResetCost;
        private System.Windows.Forms.Label labWeight;
        protected Evmenia.DranoNo.Windows.WinForms.FormatTextBox txtWeight;
        private System.Windows.Forms.Label labPrice1;
        protected Evmenia.DranoNo.Windows.WinForms.FormatTextBox txtPrice1;
        private System.Windows.Forms.Label labPrice2;
        protected Evmenia.DranoNo.Windows.WinForms.FormatTextBox txtPrice2;
        private System.Windows.Forms.Label labMinStock;
        protected System.Windows.Forms.ComboBox cmbMinStock;
        private System.Windows.Forms.Label labMaxStock;
        protected System.Windows.Forms.ComboBox cmbMaxStock;
        private System.Windows.Forms.Label labBarcode;
        protected System.Windows.Forms.TextBox txtBarcode;
        private System.Windows.Forms.Label labShelf;
        protected System.Windows.Forms.TextBox txtShelf;
        private System.Windows.Forms.Label labNote;
        protected System.Windows.Forms.TextBox txtNote;
        protected System.Windows.Forms.GroupBox grpProps;
        protected System.Windows.Forms.LinkLabel btnRemoveProp;
        protected System.Windows.Forms.LinkLabel btnClearProp;
        private System.Windows.Forms.Panel pnlProps;
        protected System.Windows.Forms.Panel pnlSkus;
        protected System.Windows.Forms.DataGridView grdSkus;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSkuCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSkuName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSkuBarcode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCost;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPrice1;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPrice2;
        protected System.Windows.Forms.CheckBox chkEnable;
        protected System.Windows.Forms.Button btnOK;
        protected System.Windows.Forms.Button btnCancel;
    }
}
