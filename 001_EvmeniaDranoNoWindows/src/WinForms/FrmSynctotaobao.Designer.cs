namespace Evmenia.DranoNo.Windows.WinForms
{
    partial class FrmSynctotaobao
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
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnSync = new System.Windows.Forms.ToolStripButton();
            this.btnBack = new System.Windows.Forms.ToolStripButton();
            this.grdItems = new System.Windows.Forms.DataGridView();
            this.colCheck = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSku = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStock = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNumIid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colResult = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdItems)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSync,
            this.btnBack});
            this.toolStrip1.Name = "toolStrip1";
            // 
            // btnSync
            // 
            this.btnSync.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.icon_sync32;
            this.btnSync.Name = "btnSync";
            this.btnSync.Text = "同步到淘宝(&S)";
            this.btnSync.Click += new System.EventHandler(this.btnSync_Click);
            // 
            // btnBack
            // 
            this.btnBack.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.icon_Previous;
            this.btnBack.Name = "btnBack";
            this.btnBack.Text = "返回(&B)";
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // grdItems
            // 
            this.grdItems.AllowUserToAddRows = false;
            this.grdItems.AllowUserToDeleteRows = false;
            this.grdItems.BackgroundColor = System.Drawing.Color.White;
            this.grdItems.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdItems.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCheck,
            this.colCode,
            this.colName,
            this.colSku,
            this.colStock,
            this.colNumIid,
            this.colResult});
            this.grdItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdItems.Name = "grdItems";
            this.grdItems.RowHeadersVisible = false;
            this.grdItems.TabIndex = 1;
            // 
            // columns
            // 
            this.colCheck.HeaderText = "同步";
            this.colCheck.Width = 40;
            this.colCode.HeaderText = "产品编号";
            this.colCode.ReadOnly = true;
            this.colName.HeaderText = "产品名称";
            this.colName.ReadOnly = true;
            this.colName.Width = 160;
            this.colSku.HeaderText = "SKU";
            this.colSku.ReadOnly = true;
            this.colStock.HeaderText = "库存";
            this.colStock.ReadOnly = true;
            this.colStock.Width = 70;
            this.colNumIid.HeaderText = "淘宝宝贝";
            this.colNumIid.ReadOnly = true;
            this.colResult.HeaderText = "同步结果";
            this.colResult.ReadOnly = true;
            this.colResult.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            // 
            // FrmSynctotaobao
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 480);
            this.Controls.Add(this.grdItems);
            this.Controls.Add(this.toolStrip1);
            this.Icon = global::Evmenia.DranoNo.Windows.Properties.Resources.app;
            this.Name = "FrmSynctotaobao";
            this.Text = "同步库存到淘宝";
            this.Load += new System.EventHandler(this.FrmSynctotaobao_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmSynctotaobao_FormClosed);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdItems)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnSync;
        private System.Windows.Forms.ToolStripButton btnBack;
        private System.Windows.Forms.DataGridView grdItems;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colCheck;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSku;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStock;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNumIid;
        private System.Windows.Forms.DataGridViewTextBoxColumn colResult;
    }
}
