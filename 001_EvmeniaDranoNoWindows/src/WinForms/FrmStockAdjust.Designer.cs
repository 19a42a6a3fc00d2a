namespace Evmenia.DranoNo.Windows.WinForms
{
    partial class FrmStockAdjust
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
            this.grdItems = new System.Windows.Forms.DataGridView();
            this.colWareHouse = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSpec = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBefore = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAfter = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDiff = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.labMaster = new System.Windows.Forms.Label();
            this.cmbMaster = new System.Windows.Forms.ComboBox();
            this.labNote = new System.Windows.Forms.Label();
            this.txtNote = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.grdItems)).BeginInit();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // grdItems
            // 
            this.grdItems.AllowUserToAddRows = false;
            this.grdItems.AllowUserToDeleteRows = false;
            this.grdItems.BackgroundColor = System.Drawing.Color.White;
            this.grdItems.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdItems.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colWareHouse,
            this.colCode,
            this.colName,
            this.colSpec,
            this.colBefore,
            this.colAfter,
            this.colDiff});
            this.grdItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdItems.Name = "grdItems";
            this.grdItems.ReadOnly = true;
            this.grdItems.RowHeadersVisible = false;
            this.grdItems.TabIndex = 0;
            // 
            // columns
            // 
            this.colWareHouse.HeaderText = "仓库";
            this.colWareHouse.Width = 80;
            this.colCode.HeaderText = "产品编号";
            this.colCode.Width = 80;
            this.colName.HeaderText = "产品名称";
            this.colName.Width = 140;
            this.colSpec.HeaderText = "规格";
            this.colSpec.Width = 100;
            this.colBefore.HeaderText = "盘前库存";
            this.colBefore.Width = 70;
            this.colAfter.HeaderText = "盘后库存";
            this.colAfter.Width = 70;
            this.colDiff.HeaderText = "盈亏";
            this.colDiff.Width = 60;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.labMaster);
            this.pnlBottom.Controls.Add(this.cmbMaster);
            this.pnlBottom.Controls.Add(this.labNote);
            this.pnlBottom.Controls.Add(this.txtNote);
            this.pnlBottom.Controls.Add(this.btnOK);
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(620, 76);
            // 
            // labMaster
            // 
            this.labMaster.AutoSize = true;
            this.labMaster.Location = new System.Drawing.Point(12, 14);
            this.labMaster.Text = "经办人";
            // 
            // cmbMaster
            // 
            this.cmbMaster.Location = new System.Drawing.Point(60, 10);
            this.cmbMaster.Name = "cmbMaster";
            this.cmbMaster.Size = new System.Drawing.Size(120, 20);
            this.cmbMaster.TabIndex = 1;
            // 
            // labNote
            // 
            this.labNote.AutoSize = true;
            this.labNote.Location = new System.Drawing.Point(196, 14);
            this.labNote.Text = "备注";
            // 
            // txtNote
            // 
            this.txtNote.Location = new System.Drawing.Point(232, 10);
            this.txtNote.Name = "txtNote";
            this.txtNote.Size = new System.Drawing.Size(370, 21);
            this.txtNote.TabIndex = 2;
            // 
            // btnOK
            // 
            this.btnOK.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.btn_save;
            this.btnOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOK.Location = new System.Drawing.Point(396, 40);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(100, 30);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "确认保存(&S)";
            this.btnOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.icon_undo;
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new System.Drawing.Point(502, 40);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 30);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "取消(&C)";
            this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            // 
            // FrmStockAdjust
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(620, 400);
            this.Controls.Add(this.grdItems);
            this.Controls.Add(this.pnlBottom);
            this.Icon = global::Evmenia.DranoNo.Windows.Properties.Resources.app;
            this.MinimizeBox = false;
            this.Name = "FrmStockAdjust";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "库存调整确认";
            ((System.ComponentModel.ISupportInitialize)(this.grdItems)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView grdItems;
        private System.Windows.Forms.DataGridViewTextBoxColumn colWareHouse;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSpec;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBefore;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAfter;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDiff;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Label labMaster;
        private System.Windows.Forms.ComboBox cmbMaster;
        private System.Windows.Forms.Label labNote;
        private System.Windows.Forms.TextBox txtNote;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
