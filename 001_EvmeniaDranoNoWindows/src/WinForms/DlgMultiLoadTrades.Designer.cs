namespace Evmenia.DranoNo.Windows.WinForms
{
    public partial class DlgMultiLoadTrades
    {
        #region Controls
        private System.ComponentModel.IContainer components = null;
        private XPTable.Models.Table grdShops;
        private XPTable.Models.ColumnModel tbShopCols;
        private XPTable.Models.TableModel tbShopRow;
        private XPTable.Models.TextColumn colName;
        private XPTable.Models.ProgressBarColumn colProgress;
        private XPTable.Models.TextColumn colStatus;
        #endregion


        #region  Windows Form Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.grdShops = new XPTable.Models.Table();
            this.tbShopCols = new XPTable.Models.ColumnModel();
            this.colName = new XPTable.Models.TextColumn();
            this.colProgress = new XPTable.Models.ProgressBarColumn();
            this.colStatus = new XPTable.Models.TextColumn();
            this.tbShopRow = new XPTable.Models.TableModel();
            ((System.ComponentModel.ISupportInitialize)(this.grdShops)).BeginInit();
            this.SuspendLayout();
            // 
            // grdShops
            // 
            this.grdShops.ColumnModel = tbShopCols;
            this.grdShops.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdShops.EditStartAction = XPTable.Editors.EditStartAction.CustomKey;
            this.grdShops.GridLines = XPTable.Models.GridLines.Rows;
            this.grdShops.Location = new System.Drawing.Point(0, 0);
            this.grdShops.MultiSelect = true;
            this.grdShops.Name = "grdShops";
            this.grdShops.NoItemsText = "没有店铺";
            this.grdShops.Size = new System.Drawing.Size(442, 154);
            this.grdShops.TabIndex = 7;
            this.grdShops.TableModel = this.tbShopRow;
            // 
            // tbShopCols
            // 
            this.tbShopCols.Columns.AddRange(new XPTable.Models.Column[] {
            this.colName,
            this.colProgress,
            this.colStatus});
            // 
            // colName
            // 
            this.colName.Editable = false;
            this.colName.Text = "店铺名称";
            this.colName.Width = 120;
            // 
            // colProgress
            // 
            this.colProgress.Text = "下载进度";
            this.colProgress.Width = 150;
            // 
            // colStatus
            // 
            this.colStatus.Editable = false;
            this.colStatus.Text = "状态";
            this.colStatus.Width = 150;
            // 
            // tbShopRow
            // 
            this.tbShopRow.RowHeight = 25;
            // 
            // DlgMultiLoadTrades
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(442, 154);
            this.Controls.Add(this.grdShops);
            this.Icon = global::Evmenia.DranoNo.Windows.Properties.Resources.app;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgMultiLoadTrades";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "下载订单";
            this.Load += new System.EventHandler(this.DlgMultiLoadTrades_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DlgMultiLoadTrades_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.grdShops)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
