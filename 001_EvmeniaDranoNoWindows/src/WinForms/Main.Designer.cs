namespace Evmenia.DranoNo.Windows.WinForms
{
    partial class Main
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
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.menuExpress = new System.Windows.Forms.ToolStripMenuItem();
            this.menuExpressTemplate = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSystem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuUsers = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStock = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStocktake = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStockNotify = new System.Windows.Forms.ToolStripMenuItem();
            this.menuScanTakeOut = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTaobaoStock = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStockAnalyse = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSaleProfit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuBasicData = new System.Windows.Forms.ToolStripMenuItem();
            this.menuProducts = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCompanies = new System.Windows.Forms.ToolStripMenuItem();
            this.menuWareHouses = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.labStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.labUser = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuStrip.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuSystem,
            this.menuStock,
            this.menuBasicData,
            this.menuExpress});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(1008, 25);
            this.menuStrip.TabIndex = 0;
            // 
            // menuSystem
            // 
            this.menuSystem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuUsers,
            this.menuExit});
            this.menuSystem.Name = "menuSystem";
            this.menuSystem.Size = new System.Drawing.Size(59, 21);
            this.menuSystem.Text = "系统(&S)";
            // 
            // menuUsers
            // 
            this.menuUsers.Name = "menuUsers";
            this.menuUsers.Text = "用户管理(&U)";
            this.menuUsers.Click += new System.EventHandler(this.menuUsers_Click);
            // 
            // menuExit
            // 
            this.menuExit.Name = "menuExit";
            this.menuExit.Size = new System.Drawing.Size(152, 22);
            this.menuExit.Text = "退出(&X)";
            this.menuExit.Click += new System.EventHandler(this.menuExit_Click);
            // 
            // menuStock
            // 
            this.menuStock.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuStocktake,
            this.menuStockNotify,
            this.menuScanTakeOut,
            this.menuTaobaoStock,
            this.menuStockAnalyse,
            this.menuSaleProfit});
            this.menuStock.Name = "menuStock";
            this.menuStock.Size = new System.Drawing.Size(59, 21);
            this.menuStock.Text = "库存(&K)";
            // 
            // menuStocktake
            // 
            this.menuStocktake.Name = "menuStocktake";
            this.menuStocktake.Text = "库存盘点(&T)";
            this.menuStocktake.Click += new System.EventHandler(this.menuStocktake_Click);
            // 
            // menuStockNotify
            // 
            this.menuStockNotify.Name = "menuStockNotify";
            this.menuStockNotify.Size = new System.Drawing.Size(152, 22);
            this.menuStockNotify.Text = "库存警报(&W)";
            this.menuStockNotify.Click += new System.EventHandler(this.menuStockNotify_Click);
            // 
            // menuScanTakeOut
            // 
            this.menuScanTakeOut.Name = "menuScanTakeOut";
            this.menuScanTakeOut.Text = "扫描出库(&S)";
            this.menuScanTakeOut.Click += new System.EventHandler(this.menuScanTakeOut_Click);
            // 
            // menuTaobaoStock
            // 
            this.menuTaobaoStock.Name = "menuTaobaoStock";
            this.menuTaobaoStock.Text = "淘宝店面库存查询(&Q)";
            this.menuTaobaoStock.Click += new System.EventHandler(this.menuTaobaoStock_Click);
            // 
            // menuStockAnalyse
            // 
            this.menuStockAnalyse.Name = "menuStockAnalyse";
            this.menuStockAnalyse.Text = "补货与滞销预警分析(&A)";
            this.menuStockAnalyse.Click += new System.EventHandler(this.menuStockAnalyse_Click);
            // 
            // menuSaleProfit
            // 
            this.menuSaleProfit.Name = "menuSaleProfit";
            this.menuSaleProfit.Text = "销售利润统计(&P)";
            this.menuSaleProfit.Click += new System.EventHandler(this.menuSaleProfit_Click);
            // 
            // menuBasicData
            // 
            this.menuBasicData.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuProducts,
            this.menuCompanies,
            this.menuWareHouses});
            this.menuBasicData.Name = "menuBasicData";
            this.menuBasicData.Text = "基础资料(&B)";
            // 
            // menuProducts
            // 
            this.menuProducts.Name = "menuProducts";
            this.menuProducts.Text = "产品资料(&P)";
            this.menuProducts.Click += new System.EventHandler(this.menuProducts_Click);
            // 
            // menuCompanies
            // 
            this.menuCompanies.Name = "menuCompanies";
            this.menuCompanies.Text = "往来单位(&C)";
            this.menuCompanies.Click += new System.EventHandler(this.menuCompanies_Click);
            // 
            // menuWareHouses
            // 
            this.menuWareHouses.Name = "menuWareHouses";
            this.menuWareHouses.Text = "仓库(&W)";
            this.menuWareHouses.Click += new System.EventHandler(this.menuWareHouses_Click);
            // 
            // menuExpress
            // 
            this.menuExpress.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuExpressTemplate,
            new System.Windows.Forms.ToolStripMenuItem("运费模板(&F)", null, this.menuDeliveryTemplate_Click),
            new System.Windows.Forms.ToolStripMenuItem("电子面单设置(&L)", null, this.menuELogistics_Click)});
            this.menuExpress.Name = "menuExpress";
            this.menuExpress.Size = new System.Drawing.Size(59, 21);
            this.menuExpress.Text = "快递(&E)";
            // 
            // menuExpressTemplate
            // 
            this.menuExpressTemplate.Name = "menuExpressTemplate";
            this.menuExpressTemplate.Size = new System.Drawing.Size(160, 22);
            this.menuExpressTemplate.Text = "快递单模板(&T)";
            this.menuExpressTemplate.Click += new System.EventHandler(this.menuExpressTemplate_Click);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.labStatus,
            this.labUser});
            this.statusStrip.Location = new System.Drawing.Point(0, 707);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(1008, 22);
            this.statusStrip.TabIndex = 1;
            // 
            // labStatus
            // 
            this.labStatus.Name = "labStatus";
            this.labStatus.Size = new System.Drawing.Size(893, 17);
            this.labStatus.Spring = true;
            this.labStatus.Text = "就绪";
            this.labStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labUser
            // 
            this.labUser.Name = "labUser";
            this.labUser.Size = new System.Drawing.Size(100, 17);
            // 
            // Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 729);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.menuStrip);
            this.Icon = global::Evmenia.DranoNo.Windows.Properties.Resources.app;
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip;
            this.Name = "Main";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "银狐库存管家";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Main_FormClosing);
            this.Load += new System.EventHandler(this.Main_Load);
            this.Shown += new System.EventHandler(this.Main_Shown);
            this.MdiChildActivate += new System.EventHandler(this.Main_MdiChildActivate);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem menuExpress;
        private System.Windows.Forms.ToolStripMenuItem menuExpressTemplate;
        private System.Windows.Forms.ToolStripMenuItem menuSystem;
        private System.Windows.Forms.ToolStripMenuItem menuExit;
        private System.Windows.Forms.ToolStripMenuItem menuUsers;
        private System.Windows.Forms.ToolStripMenuItem menuStock;
        private System.Windows.Forms.ToolStripMenuItem menuStocktake;
        private System.Windows.Forms.ToolStripMenuItem menuStockNotify;
        private System.Windows.Forms.ToolStripMenuItem menuScanTakeOut;
        private System.Windows.Forms.ToolStripMenuItem menuTaobaoStock;
        private System.Windows.Forms.ToolStripMenuItem menuStockAnalyse;
        private System.Windows.Forms.ToolStripMenuItem menuSaleProfit;
        private System.Windows.Forms.ToolStripMenuItem menuBasicData;
        private System.Windows.Forms.ToolStripMenuItem menuProducts;
        private System.Windows.Forms.ToolStripMenuItem menuCompanies;
        private System.Windows.Forms.ToolStripMenuItem menuWareHouses;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel labStatus;
        private System.Windows.Forms.ToolStripStatusLabel labUser;
    }
}
