namespace Evmenia.DranoNo.Windows.WinForms
{
    partial class FrmStockQuery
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
            this.grdStocks = new System.Windows.Forms.DataGridView();
            this.colSpec = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.grdStocks)).BeginInit();
            this.SuspendLayout();
            // 
            // grdStocks
            // 
            this.grdStocks.AllowUserToAddRows = false;
            this.grdStocks.AllowUserToDeleteRows = false;
            this.grdStocks.BackgroundColor = System.Drawing.Color.White;
            this.grdStocks.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdStocks.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSpec,
            this.colTotal});
            this.grdStocks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdStocks.Name = "grdStocks";
            this.grdStocks.ReadOnly = true;
            this.grdStocks.RowHeadersVisible = false;
            this.grdStocks.TabIndex = 0;
            // 
            // colSpec
            // 
            this.colSpec.HeaderText = "规格";
            this.colSpec.Name = "colSpec";
            this.colSpec.Width = 160;
            // 
            // colTotal
            // 
            this.colTotal.HeaderText = "合计";
            this.colTotal.Name = "colTotal";
            this.colTotal.Width = 80;
            // 
            // FrmStockQuery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(520, 320);
            this.Controls.Add(this.grdStocks);
            this.Icon = global::Evmenia.DranoNo.Windows.Properties.Resources.app;
            this.MinimizeBox = false;
            this.Name = "FrmStockQuery";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "库存查询";
            this.Load += new System.EventHandler(this.FrmStockQuery_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grdStocks)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView grdStocks;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSpec;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTotal;
    }
}
