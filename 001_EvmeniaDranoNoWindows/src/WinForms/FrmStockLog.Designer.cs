namespace Evmenia.DranoNo.Windows.WinForms
{
    partial class FrmStockLog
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
            this.grdForms = new System.Windows.Forms.DataGridView();
            this.colDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colWareHouse = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIO = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMaster = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNote = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.grdForms)).BeginInit();
            this.SuspendLayout();
            // 
            // grdForms
            // 
            this.grdForms.AllowUserToAddRows = false;
            this.grdForms.AllowUserToDeleteRows = false;
            this.grdForms.BackgroundColor = System.Drawing.Color.White;
            this.grdForms.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdForms.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colDate,
            this.colCode,
            this.colType,
            this.colWareHouse,
            this.colIO,
            this.colNum,
            this.colMaster,
            this.colNote});
            this.grdForms.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdForms.Name = "grdForms";
            this.grdForms.ReadOnly = true;
            this.grdForms.RowHeadersVisible = false;
            this.grdForms.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdForms.TabIndex = 0;
            this.grdForms.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdForms_CellDoubleClick);
            // 
            // columns
            // 
            this.colDate.HeaderText = "日期";
            this.colDate.Width = 120;
            this.colCode.HeaderText = "单据编号";
            this.colCode.Width = 180;
            this.colType.HeaderText = "单据类型";
            this.colType.Width = 100;
            this.colWareHouse.HeaderText = "仓库";
            this.colWareHouse.Width = 80;
            this.colIO.HeaderText = "出入";
            this.colIO.Width = 50;
            this.colNum.HeaderText = "数量";
            this.colNum.Width = 60;
            this.colMaster.HeaderText = "经办人";
            this.colMaster.Width = 80;
            this.colNote.HeaderText = "备注";
            this.colNote.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            // 
            // FrmStockLog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 480);
            this.Controls.Add(this.grdForms);
            this.Icon = global::Evmenia.DranoNo.Windows.Properties.Resources.app;
            this.Name = "FrmStockLog";
            this.Text = "出入记录";
            this.Load += new System.EventHandler(this.FrmStockLog_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmStockLog_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.grdForms)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView grdForms;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colWareHouse;
        private System.Windows.Forms.DataGridViewTextBoxColumn colIO;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNum;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMaster;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNote;
    }
}
