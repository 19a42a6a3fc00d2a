namespace Evmenia.DranoNo.Windows.WinForms
{
    partial class FrmPutInBasic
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
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.labType = new System.Windows.Forms.Label();
            this.txtType = new System.Windows.Forms.TextBox();
            this.labWareHouse = new System.Windows.Forms.Label();
            this.txtWareHouse = new System.Windows.Forms.TextBox();
            this.labDate = new System.Windows.Forms.Label();
            this.txtDate = new System.Windows.Forms.TextBox();
            this.labCompany = new System.Windows.Forms.Label();
            this.txtCompany = new System.Windows.Forms.TextBox();
            this.labMaster = new System.Windows.Forms.Label();
            this.txtMaster = new System.Windows.Forms.TextBox();
            this.labNote = new System.Windows.Forms.Label();
            this.txtNote = new System.Windows.Forms.TextBox();
            this.grdProducts = new System.Windows.Forms.DataGridView();
            this.colCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSpec = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMoney = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDiscountMoney = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.labMoney = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.pnlHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdProducts)).BeginInit();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlHeader
            // 
            this.pnlHeader.Controls.Add(this.labType);
            this.pnlHeader.Controls.Add(this.txtType);
            this.pnlHeader.Controls.Add(this.labWareHouse);
            this.pnlHeader.Controls.Add(this.txtWareHouse);
            this.pnlHeader.Controls.Add(this.labDate);
            this.pnlHeader.Controls.Add(this.txtDate);
            this.pnlHeader.Controls.Add(this.labCompany);
            this.pnlHeader.Controls.Add(this.txtCompany);
            this.pnlHeader.Controls.Add(this.labMaster);
            this.pnlHeader.Controls.Add(this.txtMaster);
            this.pnlHeader.Controls.Add(this.labNote);
            this.pnlHeader.Controls.Add(this.txtNote);
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(760, 84);
            // 
            // labType
            // 
            this.labType.AutoSize = true;
            this.labType.Location = new System.Drawing.Point(12, 18);
            this.labType.Name = "labType";
            this.labType.Text = "单据类型：";
            // 
            // txtType
            // 
            this.txtType.Location = new System.Drawing.Point(92, 14);
            this.txtType.Name = "txtType";
            this.txtType.ReadOnly = true;
            this.txtType.Size = new System.Drawing.Size(150, 24);
            // 
            // labWareHouse
            // 
            this.labWareHouse.AutoSize = true;
            this.labWareHouse.Location = new System.Drawing.Point(262, 18);
            this.labWareHouse.Name = "labWareHouse";
            this.labWareHouse.Text = "入库仓库：";
            // 
            // txtWareHouse
            // 
            this.txtWareHouse.Location = new System.Drawing.Point(342, 14);
            this.txtWareHouse.Name = "txtWareHouse";
            this.txtWareHouse.ReadOnly = true;
            this.txtWareHouse.Size = new System.Drawing.Size(150, 24);
            // 
            // labDate
            // 
            this.labDate.AutoSize = true;
            this.labDate.Location = new System.Drawing.Point(512, 18);
            this.labDate.Name = "labDate";
            this.labDate.Text = "日　　期：";
            // 
            // txtDate
            // 
            this.txtDate.Location = new System.Drawing.Point(592, 14);
            this.txtDate.Name = "txtDate";
            this.txtDate.ReadOnly = true;
            this.txtDate.Size = new System.Drawing.Size(150, 24);
            // 
            // labCompany
            // 
            this.labCompany.AutoSize = true;
            this.labCompany.Location = new System.Drawing.Point(12, 52);
            this.labCompany.Name = "labCompany";
            this.labCompany.Text = "往来单位：";
            // 
            // txtCompany
            // 
            this.txtCompany.Location = new System.Drawing.Point(92, 48);
            this.txtCompany.Name = "txtCompany";
            this.txtCompany.ReadOnly = true;
            this.txtCompany.Size = new System.Drawing.Size(150, 24);
            // 
            // labMaster
            // 
            this.labMaster.AutoSize = true;
            this.labMaster.Location = new System.Drawing.Point(262, 52);
            this.labMaster.Name = "labMaster";
            this.labMaster.Text = "经 办 人：";
            // 
            // txtMaster
            // 
            this.txtMaster.Location = new System.Drawing.Point(342, 48);
            this.txtMaster.Name = "txtMaster";
            this.txtMaster.ReadOnly = true;
            this.txtMaster.Size = new System.Drawing.Size(150, 24);
            // 
            // labNote
            // 
            this.labNote.AutoSize = true;
            this.labNote.Location = new System.Drawing.Point(512, 52);
            this.labNote.Name = "labNote";
            this.labNote.Text = "备　　注：";
            // 
            // txtNote
            // 
            this.txtNote.Location = new System.Drawing.Point(592, 48);
            this.txtNote.Name = "txtNote";
            this.txtNote.ReadOnly = true;
            this.txtNote.Size = new System.Drawing.Size(150, 24);
            // 
            // grdProducts
            // 
            this.grdProducts.AllowUserToAddRows = false;
            this.grdProducts.AllowUserToDeleteRows = false;
            this.grdProducts.BackgroundColor = System.Drawing.SystemColors.Window;
            this.grdProducts.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCode,
            this.colName,
            this.colSpec,
            this.colUnit,
            this.colNum,
            this.colPrice,
            this.colMoney,
            this.colDiscountMoney});
            this.grdProducts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdProducts.Name = "grdProducts";
            this.grdProducts.ReadOnly = true;
            this.grdProducts.RowHeadersVisible = false;
            this.colCode.HeaderText = "编码";
            this.colCode.Name = "colCode";
            this.colCode.Width = 90;
            this.colName.HeaderText = "名称";
            this.colName.Name = "colName";
            this.colName.Width = 160;
            this.colSpec.HeaderText = "规格";
            this.colSpec.Name = "colSpec";
            this.colSpec.Width = 120;
            this.colUnit.HeaderText = "单位";
            this.colUnit.Name = "colUnit";
            this.colUnit.Width = 50;
            this.colNum.HeaderText = "数量";
            this.colNum.Name = "colNum";
            this.colNum.Width = 60;
            this.colPrice.HeaderText = "单价";
            this.colPrice.Name = "colPrice";
            this.colPrice.Width = 70;
            this.colMoney.HeaderText = "金额";
            this.colMoney.Name = "colMoney";
            this.colMoney.Width = 80;
            this.colDiscountMoney.HeaderText = "折后金额";
            this.colDiscountMoney.Name = "colDiscountMoney";
            this.colDiscountMoney.Width = 80;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.labMoney);
            this.pnlBottom.Controls.Add(this.btnClose);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(760, 48);
            // 
            // labMoney
            // 
            this.labMoney.AutoSize = true;
            this.labMoney.Location = new System.Drawing.Point(12, 16);
            this.labMoney.Name = "labMoney";
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(660, 9);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(88, 30);
            this.btnClose.Text = "返回(&C)";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // FrmPutInBasic
            // 
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(760, 420);
            this.Controls.Add(this.grdProducts);
            this.Controls.Add(this.pnlHeader);
            this.Controls.Add(this.pnlBottom);
            this.MinimizeBox = false;
            this.Name = "FrmPutInBasic";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "入库单";
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdProducts)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel pnlHeader;
        protected System.Windows.Forms.Label labType;
        private System.Windows.Forms.TextBox txtType;
        protected System.Windows.Forms.Label labWareHouse;
        private System.Windows.Forms.TextBox txtWareHouse;
        protected System.Windows.Forms.Label labDate;
        private System.Windows.Forms.TextBox txtDate;
        protected System.Windows.Forms.Label labCompany;
        private System.Windows.Forms.TextBox txtCompany;
        protected System.Windows.Forms.Label labMaster;
        private System.Windows.Forms.TextBox txtMaster;
        protected System.Windows.Forms.Label labNote;
        private System.Windows.Forms.TextBox txtNote;
        private System.Windows.Forms.DataGridView grdProducts;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSpec;
        private System.Windows.Forms.DataGridViewTextBoxColumn colUnit;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNum;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMoney;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDiscountMoney;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Label labMoney;
        private System.Windows.Forms.Button btnClose;
    }
}
