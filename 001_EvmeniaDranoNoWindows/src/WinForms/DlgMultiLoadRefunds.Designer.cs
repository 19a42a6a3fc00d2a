namespace Evmenia.DranoNo.Windows.WinForms
{
    partial class DlgMultiLoadRefunds
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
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
            this.grdShops.ColumnModel = this.tbShopCols;
            this.grdShops.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdShops.EditStartAction = XPTable.Editors.EditStartAction.SingleClick;
            this.grdShops.GridLines = XPTable.Models.GridLines.Both;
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
            // DlgMultiLoadRefunds
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(442, 154);
            this.Controls.Add(this.grdShops);
            this.Icon = global::Evmenia.DranoNo.Windows.Properties.Resources.app;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgMultiLoadRefunds";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "下载退款单";
            this.Load += new System.EventHandler(this.DlgMultiLoadRefunds_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DlgMultiLoadRefunds_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.grdShops)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private XPTable.Models.Table grdShops;
        private XPTable.Models.ColumnModel tbShopCols;
        private XPTable.Models.TableModel tbShopRow;
        private XPTable.Models.TextColumn colName;
        private XPTable.Models.ProgressBarColumn colProgress;
        private XPTable.Models.TextColumn colStatus;
    }
}
