namespace Evmenia.DranoNo.Windows.WinForms
{
    partial class dlgTradeSearchFilter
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.pnlButtonBar = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.chkBuyer = new System.Windows.Forms.CheckBox();
            this.chkTradeId = new System.Windows.Forms.CheckBox();
            this.chkMailNum = new System.Windows.Forms.CheckBox();
            this.chkMobile = new System.Windows.Forms.CheckBox();
            this.chkProduct = new System.Windows.Forms.CheckBox();
            this.chkCreateDate = new System.Windows.Forms.CheckBox();
            this.chkAreaFilter = new System.Windows.Forms.CheckBox();
            this.chkAutoFill = new System.Windows.Forms.CheckBox();
            this.chkLogisticsCompany = new System.Windows.Forms.CheckBox();
            this.chkStatus = new System.Windows.Forms.CheckBox();
            this.chkMemo = new System.Windows.Forms.CheckBox();
            this.pnlFilter = new System.Windows.Forms.GroupBox();
            this.btnFilterField = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnClearTrades = new System.Windows.Forms.Button();
            this.chkTBOfflineSend = new System.Windows.Forms.CheckBox();
            this.chkEnableFenXiao = new System.Windows.Forms.CheckBox();
            this.chkUsePaytime = new System.Windows.Forms.CheckBox();
            this.chkSearchAutoDownload = new System.Windows.Forms.CheckBox();
            this.chkAlwayOnlineLogistics = new System.Windows.Forms.CheckBox();
            this.chkTradeIncludeGift = new System.Windows.Forms.CheckBox();
            this.chkAutoLoadTrade = new System.Windows.Forms.CheckBox();
            this.grpTbTrace = new System.Windows.Forms.GroupBox();
            this.chkSERVICE_AUDITED = new System.Windows.Forms.CheckBox();
            this.chkLOGISTICS_PRINTED = new System.Windows.Forms.CheckBox();
            this.chkSEND_PRINTED = new System.Windows.Forms.CheckBox();
            this.chkOUT_WAREHOUSE = new System.Windows.Forms.CheckBox();
            this.chkEXAMINED = new System.Windows.Forms.CheckBox();
            this.pnlButtonBar.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.pnlFilter.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.grpTbTrace.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.ColumnCount = 1;
            this.pnlButtonBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlButtonBar.Controls.Add(this.flowLayoutPanel1, 0, 0);
            this.pnlButtonBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtonBar.Location = new System.Drawing.Point(6, 296);
            this.pnlButtonBar.Name = "pnlButtonBar";
            this.pnlButtonBar.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.pnlButtonBar.RowCount = 1;
            this.pnlButtonBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlButtonBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.pnlButtonBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.pnlButtonBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.pnlButtonBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.pnlButtonBar.Size = new System.Drawing.Size(420, 70);
            this.pnlButtonBar.TabIndex = 5;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.Controls.Add(this.btnOK);
            this.flowLayoutPanel1.Controls.Add(this.btnCancel);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(101, 6);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(218, 58);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnOK.AutoSize = true;
            this.btnOK.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.icon_Check;
            this.btnOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOK.Location = new System.Drawing.Point(10, 10);
            this.btnOK.Margin = new System.Windows.Forms.Padding(10);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(89, 38);
            this.btnOK.TabIndex = 11;
            this.btnOK.Text = "确定(&A)";
            this.btnOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnCancel.AutoSize = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.icon_undo;
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new System.Drawing.Point(119, 10);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(10);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(89, 38);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "取消(&C)";
            this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // chkBuyer
            // 
            this.chkBuyer.AutoSize = true;
            this.chkBuyer.Location = new System.Drawing.Point(15, 20);
            this.chkBuyer.Name = "chkBuyer";
            this.chkBuyer.Size = new System.Drawing.Size(90, 16);
            this.chkBuyer.TabIndex = 6;
            this.chkBuyer.Text = "昵称/收件人";
            this.chkBuyer.UseVisualStyleBackColor = true;
            // 
            // chkTradeId
            // 
            this.chkTradeId.AutoSize = true;
            this.chkTradeId.Location = new System.Drawing.Point(122, 20);
            this.chkTradeId.Name = "chkTradeId";
            this.chkTradeId.Size = new System.Drawing.Size(72, 16);
            this.chkTradeId.TabIndex = 6;
            this.chkTradeId.Text = "订单编号";
            this.chkTradeId.UseVisualStyleBackColor = true;
            // 
            // chkMailNum
            // 
            this.chkMailNum.AutoSize = true;
            this.chkMailNum.Location = new System.Drawing.Point(220, 20);
            this.chkMailNum.Name = "chkMailNum";
            this.chkMailNum.Size = new System.Drawing.Size(60, 16);
            this.chkMailNum.TabIndex = 6;
            this.chkMailNum.Text = "运单号";
            this.chkMailNum.UseVisualStyleBackColor = true;
            // 
            // chkMobile
            // 
            this.chkMobile.AutoSize = true;
            this.chkMobile.Location = new System.Drawing.Point(123, 42);
            this.chkMobile.Name = "chkMobile";
            this.chkMobile.Size = new System.Drawing.Size(72, 16);
            this.chkMobile.TabIndex = 6;
            this.chkMobile.Text = "手机号码";
            this.chkMobile.UseVisualStyleBackColor = true;
            // 
            // chkProduct
            // 
            this.chkProduct.AutoSize = true;
            this.chkProduct.Location = new System.Drawing.Point(15, 42);
            this.chkProduct.Name = "chkProduct";
            this.chkProduct.Size = new System.Drawing.Size(84, 16);
            this.chkProduct.TabIndex = 6;
            this.chkProduct.Text = "商品关键字";
            this.chkProduct.UseVisualStyleBackColor = true;
            // 
            // chkCreateDate
            // 
            this.chkCreateDate.AutoSize = true;
            this.chkCreateDate.Location = new System.Drawing.Point(220, 64);
            this.chkCreateDate.Name = "chkCreateDate";
            this.chkCreateDate.Size = new System.Drawing.Size(72, 16);
            this.chkCreateDate.TabIndex = 6;
            this.chkCreateDate.Text = "交易日期";
            this.chkCreateDate.UseVisualStyleBackColor = true;
            // 
            // chkAreaFilter
            // 
            this.chkAreaFilter.AutoSize = true;
            this.chkAreaFilter.Location = new System.Drawing.Point(324, 42);
            this.chkAreaFilter.Name = "chkAreaFilter";
            this.chkAreaFilter.Size = new System.Drawing.Size(72, 16);
            this.chkAreaFilter.TabIndex = 6;
            this.chkAreaFilter.Text = "地区筛选";
            this.chkAreaFilter.UseVisualStyleBackColor = true;
            // 
            // chkAutoFill
            // 
            this.chkAutoFill.AutoSize = true;
            this.chkAutoFill.Location = new System.Drawing.Point(324, 20);
            this.chkAutoFill.Name = "chkAutoFill";
            this.chkAutoFill.Size = new System.Drawing.Size(84, 16);
            this.chkAutoFill.TabIndex = 6;
            this.chkAutoFill.Text = "批量填物流";
            this.chkAutoFill.UseVisualStyleBackColor = true;
            // 
            // chkLogisticsCompany
            // 
            this.chkLogisticsCompany.AutoSize = true;
            this.chkLogisticsCompany.Location = new System.Drawing.Point(16, 64);
            this.chkLogisticsCompany.Name = "chkLogisticsCompany";
            this.chkLogisticsCompany.Size = new System.Drawing.Size(72, 16);
            this.chkLogisticsCompany.TabIndex = 6;
            this.chkLogisticsCompany.Text = "物流筛选";
            this.chkLogisticsCompany.UseVisualStyleBackColor = true;
            // 
            // chkStatus
            // 
            this.chkStatus.AutoSize = true;
            this.chkStatus.Location = new System.Drawing.Point(220, 42);
            this.chkStatus.Name = "chkStatus";
            this.chkStatus.Size = new System.Drawing.Size(72, 16);
            this.chkStatus.TabIndex = 6;
            this.chkStatus.Text = "订单状态";
            this.chkStatus.UseVisualStyleBackColor = true;
            // 
            // chkMemo
            // 
            this.chkMemo.AutoSize = true;
            this.chkMemo.Location = new System.Drawing.Point(123, 64);
            this.chkMemo.Name = "chkMemo";
            this.chkMemo.Size = new System.Drawing.Size(72, 16);
            this.chkMemo.TabIndex = 6;
            this.chkMemo.Text = "卖家备注";
            this.chkMemo.UseVisualStyleBackColor = true;
            // 
            // pnlFilter
            // 
            this.pnlFilter.Controls.Add(this.btnFilterField);
            this.pnlFilter.Controls.Add(this.chkBuyer);
            this.pnlFilter.Controls.Add(this.chkTradeId);
            this.pnlFilter.Controls.Add(this.chkLogisticsCompany);
            this.pnlFilter.Controls.Add(this.chkAreaFilter);
            this.pnlFilter.Controls.Add(this.chkStatus);
            this.pnlFilter.Controls.Add(this.chkMobile);
            this.pnlFilter.Controls.Add(this.chkMemo);
            this.pnlFilter.Controls.Add(this.chkProduct);
            this.pnlFilter.Controls.Add(this.chkAutoFill);
            this.pnlFilter.Controls.Add(this.chkCreateDate);
            this.pnlFilter.Controls.Add(this.chkMailNum);
            this.pnlFilter.Location = new System.Drawing.Point(9, 9);
            this.pnlFilter.Name = "pnlFilter";
            this.pnlFilter.Size = new System.Drawing.Size(414, 87);
            this.pnlFilter.TabIndex = 7;
            this.pnlFilter.TabStop = false;
            this.pnlFilter.Text = "选择搜索条件 ";
            // 
            // btnFilterField
            // 
            this.btnFilterField.Location = new System.Drawing.Point(322, 58);
            this.btnFilterField.Name = "btnFilterField";
            this.btnFilterField.Size = new System.Drawing.Size(82, 23);
            this.btnFilterField.TabIndex = 7;
            this.btnFilterField.Text = "设置隐藏列";
            this.btnFilterField.UseVisualStyleBackColor = true;
            this.btnFilterField.Click += new System.EventHandler(this.btnFilterField_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnClearTrades);
            this.groupBox1.Controls.Add(this.chkTBOfflineSend);
            this.groupBox1.Controls.Add(this.chkEnableFenXiao);
            this.groupBox1.Controls.Add(this.chkUsePaytime);
            this.groupBox1.Controls.Add(this.chkSearchAutoDownload);
            this.groupBox1.Controls.Add(this.chkAlwayOnlineLogistics);
            this.groupBox1.Controls.Add(this.chkTradeIncludeGift);
            this.groupBox1.Controls.Add(this.chkAutoLoadTrade);
            this.groupBox1.Location = new System.Drawing.Point(9, 102);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(414, 138);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "其他偏好设置";
            // 
            // btnClearTrades
            // 
            this.btnClearTrades.Location = new System.Drawing.Point(15, 108);
            this.btnClearTrades.Name = "btnClearTrades";
            this.btnClearTrades.Size = new System.Drawing.Size(86, 23);
            this.btnClearTrades.TabIndex = 7;
            this.btnClearTrades.Text = "清理订单缓存";
            this.btnClearTrades.UseVisualStyleBackColor = true;
            this.btnClearTrades.Click += new System.EventHandler(this.btnClearTrades_Click);
            // 
            // chkTBOfflineSend
            // 
            this.chkTBOfflineSend.AutoSize = true;
            this.chkTBOfflineSend.Location = new System.Drawing.Point(15, 64);
            this.chkTBOfflineSend.Name = "chkTBOfflineSend";
            this.chkTBOfflineSend.Size = new System.Drawing.Size(228, 16);
            this.chkTBOfflineSend.TabIndex = 6;
            this.chkTBOfflineSend.Text = "使用线下联系物流发货(货到付款除外)";
            this.chkTBOfflineSend.UseVisualStyleBackColor = true;
            // 
            // chkEnableFenXiao
            // 
            this.chkEnableFenXiao.AutoSize = true;
            this.chkEnableFenXiao.Location = new System.Drawing.Point(264, 42);
            this.chkEnableFenXiao.Name = "chkEnableFenXiao";
            this.chkEnableFenXiao.Size = new System.Drawing.Size(144, 16);
            this.chkEnableFenXiao.TabIndex = 5;
            this.chkEnableFenXiao.Text = "下载淘宝网分销商订单";
            this.chkEnableFenXiao.UseVisualStyleBackColor = true;
            // 
            // chkUsePaytime
            // 
            this.chkUsePaytime.AutoSize = true;
            this.chkUsePaytime.Location = new System.Drawing.Point(264, 64);
            this.chkUsePaytime.Name = "chkUsePaytime";
            this.chkUsePaytime.Size = new System.Drawing.Size(132, 16);
            this.chkUsePaytime.TabIndex = 3;
            this.chkUsePaytime.Text = "按付款时间查询订单";
            this.chkUsePaytime.UseVisualStyleBackColor = true;
            // 
            // chkSearchAutoDownload
            // 
            this.chkSearchAutoDownload.AutoSize = true;
            this.chkSearchAutoDownload.Location = new System.Drawing.Point(264, 20);
            this.chkSearchAutoDownload.Name = "chkSearchAutoDownload";
            this.chkSearchAutoDownload.Size = new System.Drawing.Size(132, 16);
            this.chkSearchAutoDownload.TabIndex = 3;
            this.chkSearchAutoDownload.Text = "搜索订单时自动刷新";
            this.chkSearchAutoDownload.UseVisualStyleBackColor = true;
            // 
            // chkAlwayOnlineLogistics
            // 
            this.chkAlwayOnlineLogistics.AutoSize = true;
            this.chkAlwayOnlineLogistics.Location = new System.Drawing.Point(15, 86);
            this.chkAlwayOnlineLogistics.Name = "chkAlwayOnlineLogistics";
            this.chkAlwayOnlineLogistics.Size = new System.Drawing.Size(168, 16);
            this.chkAlwayOnlineLogistics.TabIndex = 3;
            this.chkAlwayOnlineLogistics.Text = "总是检测在线下单发货范围";
            this.chkAlwayOnlineLogistics.UseVisualStyleBackColor = true;
            // 
            // chkTradeIncludeGift
            // 
            this.chkTradeIncludeGift.AutoSize = true;
            this.chkTradeIncludeGift.Location = new System.Drawing.Point(15, 42);
            this.chkTradeIncludeGift.Name = "chkTradeIncludeGift";
            this.chkTradeIncludeGift.Size = new System.Drawing.Size(138, 16);
            this.chkTradeIncludeGift.TabIndex = 2;
            this.chkTradeIncludeGift.Text = "下载订单赠品/优惠券";
            this.chkTradeIncludeGift.UseVisualStyleBackColor = true;
            // 
            // chkAutoLoadTrade
            // 
            this.chkAutoLoadTrade.AutoSize = true;
            this.chkAutoLoadTrade.Location = new System.Drawing.Point(15, 20);
            this.chkAutoLoadTrade.Name = "chkAutoLoadTrade";
            this.chkAutoLoadTrade.Size = new System.Drawing.Size(156, 16);
            this.chkAutoLoadTrade.TabIndex = 1;
            this.chkAutoLoadTrade.Text = "订单管理时自动下载订单";
            this.chkAutoLoadTrade.UseVisualStyleBackColor = true;
            // 
            // grpTbTrace
            // 
            this.grpTbTrace.Controls.Add(this.chkSERVICE_AUDITED);
            this.grpTbTrace.Controls.Add(this.chkLOGISTICS_PRINTED);
            this.grpTbTrace.Controls.Add(this.chkSEND_PRINTED);
            this.grpTbTrace.Controls.Add(this.chkOUT_WAREHOUSE);
            this.grpTbTrace.Controls.Add(this.chkEXAMINED);
            this.grpTbTrace.Location = new System.Drawing.Point(9, 247);
            this.grpTbTrace.Name = "grpTbTrace";
            this.grpTbTrace.Size = new System.Drawing.Size(414, 50);
            this.grpTbTrace.TabIndex = 9;
            this.grpTbTrace.TabStop = false;
            this.grpTbTrace.Text = "淘宝全链路支持";
            // 
            // chkSERVICE_AUDITED
            // 
            this.chkSERVICE_AUDITED.AutoSize = true;
            this.chkSERVICE_AUDITED.Location = new System.Drawing.Point(16, 23);
            this.chkSERVICE_AUDITED.Name = "chkSERVICE_AUDITED";
            this.chkSERVICE_AUDITED.Size = new System.Drawing.Size(72, 16);
            this.chkSERVICE_AUDITED.TabIndex = 6;
            this.chkSERVICE_AUDITED.Tag = "X_SERVICE_AUDITED";
            this.chkSERVICE_AUDITED.Text = "客服审单";
            this.chkSERVICE_AUDITED.UseVisualStyleBackColor = true;
            // 
            // chkLOGISTICS_PRINTED
            // 
            this.chkLOGISTICS_PRINTED.AutoSize = true;
            this.chkLOGISTICS_PRINTED.Location = new System.Drawing.Point(186, 23);
            this.chkLOGISTICS_PRINTED.Name = "chkLOGISTICS_PRINTED";
            this.chkLOGISTICS_PRINTED.Size = new System.Drawing.Size(84, 16);
            this.chkLOGISTICS_PRINTED.TabIndex = 6;
            this.chkLOGISTICS_PRINTED.Tag = "X_LOGISTICS_PRINTED";
            this.chkLOGISTICS_PRINTED.Text = "打印快递单";
            this.chkLOGISTICS_PRINTED.UseVisualStyleBackColor = true;
            // 
            // chkSEND_PRINTED
            // 
            this.chkSEND_PRINTED.AutoSize = true;
            this.chkSEND_PRINTED.Location = new System.Drawing.Point(95, 23);
            this.chkSEND_PRINTED.Name = "chkSEND_PRINTED";
            this.chkSEND_PRINTED.Size = new System.Drawing.Size(84, 16);
            this.chkSEND_PRINTED.TabIndex = 6;
            this.chkSEND_PRINTED.Tag = "X_SEND_PRINTED";
            this.chkSEND_PRINTED.Text = "打印发货单";
            this.chkSEND_PRINTED.UseVisualStyleBackColor = true;
            // 
            // chkOUT_WAREHOUSE
            // 
            this.chkOUT_WAREHOUSE.AutoSize = true;
            this.chkOUT_WAREHOUSE.Location = new System.Drawing.Point(356, 23);
            this.chkOUT_WAREHOUSE.Name = "chkOUT_WAREHOUSE";
            this.chkOUT_WAREHOUSE.Size = new System.Drawing.Size(48, 16);
            this.chkOUT_WAREHOUSE.TabIndex = 6;
            this.chkOUT_WAREHOUSE.Tag = "X_OUT_WAREHOUSE";
            this.chkOUT_WAREHOUSE.Text = "出库";
            this.chkOUT_WAREHOUSE.UseVisualStyleBackColor = true;
            // 
            // chkEXAMINED
            // 
            this.chkEXAMINED.AutoSize = true;
            this.chkEXAMINED.Location = new System.Drawing.Point(277, 23);
            this.chkEXAMINED.Name = "chkEXAMINED";
            this.chkEXAMINED.Size = new System.Drawing.Size(72, 16);
            this.chkEXAMINED.TabIndex = 6;
            this.chkEXAMINED.Tag = "X_EXAMINED";
            this.chkEXAMINED.Text = "扫描验货";
            this.chkEXAMINED.UseVisualStyleBackColor = true;
            // 
            // dlgTradeSearchFilter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(432, 372);
            this.Controls.Add(this.grpTbTrace);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.pnlFilter);
            this.Controls.Add(this.pnlButtonBar);
            this.Icon = global::Evmenia.DranoNo.Windows.Properties.Resources.app;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgTradeSearchFilter";
            this.Padding = new System.Windows.Forms.Padding(6);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "订单搜索设置";
            this.Load += new System.EventHandler(this.dlgTradeSearchFilter_Load);
            this.pnlButtonBar.ResumeLayout(false);
            this.pnlButtonBar.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.pnlFilter.ResumeLayout(false);
            this.pnlFilter.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.grpTbTrace.ResumeLayout(false);
            this.grpTbTrace.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        protected System.Windows.Forms.TableLayoutPanel pnlButtonBar;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        protected System.Windows.Forms.Button btnOK;
        protected System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.CheckBox chkBuyer;
        private System.Windows.Forms.CheckBox chkTradeId;
        private System.Windows.Forms.CheckBox chkMailNum;
        private System.Windows.Forms.CheckBox chkMobile;
        private System.Windows.Forms.CheckBox chkProduct;
        private System.Windows.Forms.CheckBox chkCreateDate;
        private System.Windows.Forms.CheckBox chkAreaFilter;
        private System.Windows.Forms.CheckBox chkAutoFill;
        private System.Windows.Forms.CheckBox chkLogisticsCompany;
        private System.Windows.Forms.CheckBox chkMemo;
        private System.Windows.Forms.CheckBox chkStatus;
        private System.Windows.Forms.GroupBox pnlFilter;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkTradeIncludeGift;
        private System.Windows.Forms.CheckBox chkAutoLoadTrade;
        private System.Windows.Forms.CheckBox chkAlwayOnlineLogistics;
        private System.Windows.Forms.CheckBox chkTBOfflineSend;
        private System.Windows.Forms.CheckBox chkEnableFenXiao;
        private System.Windows.Forms.CheckBox chkSearchAutoDownload;
        private System.Windows.Forms.Button btnClearTrades;
        private System.Windows.Forms.GroupBox grpTbTrace;
        private System.Windows.Forms.CheckBox chkSERVICE_AUDITED;
        private System.Windows.Forms.CheckBox chkLOGISTICS_PRINTED;
        private System.Windows.Forms.CheckBox chkSEND_PRINTED;
        private System.Windows.Forms.CheckBox chkOUT_WAREHOUSE;
        private System.Windows.Forms.CheckBox chkEXAMINED;
        private System.Windows.Forms.CheckBox chkUsePaytime;
        private System.Windows.Forms.Button btnFilterField;
    }
}
