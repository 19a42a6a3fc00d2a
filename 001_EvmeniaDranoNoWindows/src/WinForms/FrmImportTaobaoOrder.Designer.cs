#pragma warning disable 1591

namespace Evmenia.DranoNo.Windows.WinForms
{
    partial class FrmImportTaobaoOrder
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnTemplate;
        private System.Windows.Forms.ToolStripButton btnPrint;
        private System.Windows.Forms.ToolStripButton btnSetting;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton btnBack;
        private System.Windows.Forms.ToolStripButton btnHelp;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton btnRefresh;
        private System.Windows.Forms.ToolStripButton btnExpress;
        private System.Windows.Forms.ToolStripButton btnTakeout;
        private System.Windows.Forms.TabControl tabContainer;
        private System.Windows.Forms.TabPage tabWaitSended;
        private System.Windows.Forms.TabPage tabSended;
        private System.Windows.Forms.TabPage tabTakeOut;
        private System.Windows.Forms.TabControl tabContainerBottom;
        private System.Windows.Forms.TabPage tabTradeInfo;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabHadRefund;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Panel pnlOrders;
        private System.Windows.Forms.DataGridView grdOrders;
        private System.Windows.Forms.Panel pnlTradeTip;
        private System.Windows.Forms.Panel pnlTradeTipContainer;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.PictureBox btnCloseTip;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel pnlOrderAction;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtBuyer;
        private System.Windows.Forms.DataGridView grdRefund;
        private System.Windows.Forms.Button btnPrintExpress;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.ComboBox cmbCompany;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnRecycleCode;
        private System.Windows.Forms.Button btnSendWare;
        private System.Windows.Forms.TextBox txtExpressCode;
        private System.Windows.Forms.CheckBox chkRefund;
        private System.Windows.Forms.Button btnBuildRefundForm;
        private System.Windows.Forms.ToolStripMenuItem btnExportTakelist;
        private System.Windows.Forms.CheckBox chkOfflineSendWare;
        private System.Windows.Forms.ColumnHeader columnHeader31;
        private System.Windows.Forms.ColumnHeader columnHeader32;
        private System.Windows.Forms.ColumnHeader columnHeader33;
        private System.Windows.Forms.ColumnHeader columnHeader34;
        private System.Windows.Forms.ColumnHeader columnHeader35;
        private System.Windows.Forms.ColumnHeader columnHeader36;
        private System.Windows.Forms.ColumnHeader columnHeader37;
        private System.Windows.Forms.ColumnHeader columnHeader38;
        private System.Windows.Forms.ColumnHeader columnHeader39;
        private System.Windows.Forms.ColumnHeader columnHeader40;
        private System.Windows.Forms.ColumnHeader columnHeader41;
        private System.Windows.Forms.ColumnHeader columnHeader42;
        private System.Windows.Forms.ColumnHeader columnHeader43;
        private System.Windows.Forms.ColumnHeader columnHeader44;
        private System.Windows.Forms.ColumnHeader columnHeader45;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.TextBox txtMemo;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox txtAlipayNO;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox txtDiscountFee;
        private System.Windows.Forms.TextBox txtPostFee;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.TextBox txtMoney;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtPayment;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtCreateTime;
        private System.Windows.Forms.TextBox txtPayTime;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtAlipayUser;
        private System.Windows.Forms.TextBox txtBuyerMsg;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtTID;
        private System.Windows.Forms.TextBox txtBuyerNick;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.PictureBox iconFlag;
        private System.Windows.Forms.Button btnMemo;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox txtReceiverPhone;
        private System.Windows.Forms.TextBox txtReceiverCompany;
        private System.Windows.Forms.TextBox txtReceiverDict;
        private System.Windows.Forms.TextBox txtReceiverAddress;
        private System.Windows.Forms.TextBox txtReceiverCity;
        private System.Windows.Forms.TextBox txtReceiverState;
        private System.Windows.Forms.TextBox txtReceiverMobile;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtReceiverZip;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox txtReceiverName;
        private System.Windows.Forms.Button btnUpdateAddress;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.PictureBox picWangWang;
        private System.Windows.Forms.PrintDialog printDialog1;
        private System.Windows.Forms.ToolStripDropDownButton ddlPrint;
        private System.Windows.Forms.ToolStripMenuItem menuPrintNormal;
        private System.Windows.Forms.ToolStripMenuItem menuPrintYUNDA;
        private System.Windows.Forms.ToolStripMenuItem menuPrintSF;
        private System.Windows.Forms.ToolStripMenuItem menuPrintYTO;
        private System.Windows.Forms.ToolStripMenuItem menuPrintEMS;
        private System.Windows.Forms.ToolStripMenuItem menuPrintEYB;
        private System.Windows.Forms.ToolStripMenuItem menuPrintZTO;
        private System.Windows.Forms.ToolStripMenuItem menuPrintSTO;
        private System.Windows.Forms.ToolStripMenuItem menuPrintQFKD;
        private System.Windows.Forms.ToolStripMenuItem menuPrintTTKDEX;
        private System.Windows.Forms.ToolStripMenuItem menuPrintHTKY;
        private System.Windows.Forms.ToolStripMenuItem menuPrintFAST;
        private System.Windows.Forms.ToolStripMenuItem menuPrintUC;
        private System.Windows.Forms.ToolStripMenuItem menuPrintPOSTB;
        private System.Windows.Forms.ToolStripMenuItem menuPrintZJS;
        private System.Windows.Forms.ToolStripMenuItem menuPrintGTO;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem menuCheckAll;
        private System.Windows.Forms.ToolStripMenuItem menuInversion;
        private System.Windows.Forms.ToolStripMenuItem menuUnChecked;
        private System.Windows.Forms.ToolStripMenuItem menuBatchMemo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem menuPrintedExpress;
        private System.Windows.Forms.ToolStripMenuItem menuPrintedReceipt;
        private System.Windows.Forms.ToolStripMenuItem menuTakeout;
        private System.Windows.Forms.ToolStripMenuItem menuNoPrintExpress;
        private System.Windows.Forms.ToolStripMenuItem menuNoPrintReceipt;
        private System.Windows.Forms.ToolStripMenuItem menuNoTakeout;
        private System.Windows.Forms.ToolStripMenuItem menuStockform;
        private System.Windows.Forms.ToolStripButton btnReceipt;
        private System.Windows.Forms.ToolStripButton btnBarcodeMode;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ToolStripDropDownButton btnFillCompany;
        private System.Windows.Forms.ToolStripMenuItem btnAutoCompWithAddress;
        private System.Windows.Forms.ToolStripMenuItem btnAutoCompWithMemo;
        private System.Windows.Forms.ToolStripMenuItem btnAutoCompSetting;
        private System.Windows.Forms.ToolStripDropDownButton ddlExport;
        private System.Windows.Forms.ToolStripMenuItem btnExportToExcel;
        private System.Windows.Forms.ToolStripMenuItem btnExportOrderToExcel;
        private System.Windows.Forms.ToolStripButton btnReplace;
        private System.Windows.Forms.Panel pnlSearchButton;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.ToolStripButton btnOrganInfo;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.Button btnReSendWare;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem menuSetPutined;
        private System.Windows.Forms.ToolStripMenuItem menuSetNoPutined;
        private System.Windows.Forms.ToolStripMenuItem menuViewPutinForm;
        private System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.TabPage tabAllRefund;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Panel pnlAreaFilter;
        private System.Windows.Forms.Button btnAreaFilter;
        private System.Windows.Forms.Panel pnlAutoFill;
        private System.Windows.Forms.ComboBox cmbCheckExpress;
        private System.Windows.Forms.PictureBox picOrderItem;
        private System.Windows.Forms.Button btnAddOrder;
        private System.Windows.Forms.Button btnDelOrder;
        private System.Windows.Forms.CheckBox chkHeader1;
        private System.Windows.Forms.DataGridView lvWaitSended;
        private System.Windows.Forms.CheckBox chkHeader2;
        private System.Windows.Forms.DataGridView lvSended;
        private System.Windows.Forms.TabPage tabWaitOut;
        private System.Windows.Forms.CheckBox chkHeader3;
        private System.Windows.Forms.DataGridView lvWaitOut;
        private System.Windows.Forms.CheckBox chkHeader4;
        private System.Windows.Forms.DataGridView lvTakeOut;
        private System.Windows.Forms.CheckBox chkHeader5;
        private System.Windows.Forms.DataGridView grdAllRefunds;
        private System.Windows.Forms.Panel pnlBuyer;
        private System.Windows.Forms.Panel pnlTradeId;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtTradeId;
        private System.Windows.Forms.Panel pnlMailNum;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox txtMailNum;
        private System.Windows.Forms.Panel pnlCreateDate;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.ComboBox cmbCreateDate;
        private System.Windows.Forms.Label labTradeDate;
        private System.Windows.Forms.Panel pnlStatus;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.ComboBox cmbLogisticsCompany;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.ComboBox cmbStatus;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.ComboBox cmbMemo;
        private System.Windows.Forms.Panel pnlMemo;
        private System.Windows.Forms.Panel pnlLogisticsCompany;
        private System.Windows.Forms.Button btnAutoCode;
        private System.Windows.Forms.ToolStripButton btnRefund;
        private System.Windows.Forms.Panel panel14;
        private System.Windows.Forms.Panel pnlRefundSearch;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.TextBox txtRefundBuyer;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.TextBox txtReturnMailno;
        private System.Windows.Forms.ComboBox cmbRefundStatus;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.ComboBox cmbRefundTime;
        private System.Windows.Forms.Button btnSearchRefund;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Panel pnlMobile;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Button btnViewStockform;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.TextBox txtMobile;
        private System.Windows.Forms.ComboBox cmbShop;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Panel pnlShops;
        private System.Windows.Forms.Panel pnlProduct;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.TextBox txtProductKey;
        private System.Windows.Forms.PictureBox btnUISetting;
        private System.Windows.Forms.TextBox txtInvoiceName;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Button btnViewRefund;
        private System.Windows.Forms.Button btnRefundMsg;
        private FormatTextBox txtWeight;
        private System.Windows.Forms.Button btnSplitOrder;
        private FormatTextBox txtFreightCost;
        private System.Windows.Forms.TextBox txtBarcode;
        private System.Windows.Forms.Button btnSaveWeight;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.FlowLayoutPanel pnlTradeSearch;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCod;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShipping4;
        private System.Windows.Forms.DataGridViewTextBoxColumn colExplain4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column42;
        private System.Windows.Forms.DataGridViewTextBoxColumn colWeight4;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShop1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewComboBoxColumn colCompany1;
        private System.Windows.Forms.DataGridViewImageColumn colCheckExpress1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column14;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column15;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn14;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column10;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn29;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn44;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn54;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn55;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn56;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCod4;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShipping1;
        private System.Windows.Forms.DataGridViewTextBoxColumn colExplain1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column39;
        private System.Windows.Forms.DataGridViewTextBoxColumn colWeight1;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShop2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn12;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn13;
        private System.Windows.Forms.DataGridViewComboBoxColumn colCompany2;
        private System.Windows.Forms.DataGridViewImageColumn colCheckExpress2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn15;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn16;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column16;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column17;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn17;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn18;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column11;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn19;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn20;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn21;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn22;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn23;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCod3;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShipping2;
        private System.Windows.Forms.DataGridViewTextBoxColumn colExplain2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column40;
        private System.Windows.Forms.DataGridViewTextBoxColumn colWeight2;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShop3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn24;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn25;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn26;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn27;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn28;
        private System.Windows.Forms.DataGridViewComboBoxColumn colCompany3;
        private System.Windows.Forms.DataGridViewImageColumn colCheckExpress3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn30;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn31;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column18;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column19;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn32;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn33;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column12;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn34;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn35;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn36;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn37;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn38;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCod2;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShipping3;
        private System.Windows.Forms.DataGridViewTextBoxColumn colExplain3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column41;
        private System.Windows.Forms.DataGridViewTextBoxColumn colWeight3;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShop4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn39;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn40;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn41;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn42;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn43;
        private System.Windows.Forms.DataGridViewComboBoxColumn colCompany4;
        private System.Windows.Forms.DataGridViewImageColumn colCheckExpress4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn45;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn46;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column20;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column21;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn47;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn48;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column13;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn49;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn50;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn51;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn52;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn53;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShop5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn57;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn68;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn58;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column38;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn61;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn62;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn63;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn64;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn65;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRefundGoods;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn66;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn67;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn69;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn70;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column43;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Column35;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column22;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column30;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column31;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column32;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column27;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column23;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column24;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column25;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column26;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRefundGoods2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column28;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column29;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column36;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column33;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column34;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column37;
        private System.Windows.Forms.DataGridViewImageColumn colItemPic;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column9;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column7;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column44;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column8;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStockoutTip;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column45;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column46;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle21 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle22 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle23 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle24 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle25 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle26 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle27 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle28 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle29 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle30 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle31 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle32 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle33 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle34 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle35 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle36 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle37 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle38 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle39 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlRefundSearch = new System.Windows.Forms.Panel();
            this.label37 = new System.Windows.Forms.Label();
            this.txtRefundBuyer = new System.Windows.Forms.TextBox();
            this.label36 = new System.Windows.Forms.Label();
            this.txtReturnMailno = new System.Windows.Forms.TextBox();
            this.cmbRefundStatus = new System.Windows.Forms.ComboBox();
            this.label29 = new System.Windows.Forms.Label();
            this.cmbRefundTime = new System.Windows.Forms.ComboBox();
            this.btnSearchRefund = new System.Windows.Forms.Button();
            this.label28 = new System.Windows.Forms.Label();
            this.pnlTradeSearch = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlBuyer = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.txtBuyer = new System.Windows.Forms.TextBox();
            this.pnlTradeId = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.txtTradeId = new System.Windows.Forms.TextBox();
            this.pnlMailNum = new System.Windows.Forms.Panel();
            this.label27 = new System.Windows.Forms.Label();
            this.txtMailNum = new System.Windows.Forms.TextBox();
            this.txtBarcode = new System.Windows.Forms.TextBox();
            this.pnlMobile = new System.Windows.Forms.Panel();
            this.label30 = new System.Windows.Forms.Label();
            this.txtMobile = new System.Windows.Forms.TextBox();
            this.pnlProduct = new System.Windows.Forms.Panel();
            this.label31 = new System.Windows.Forms.Label();
            this.txtProductKey = new System.Windows.Forms.TextBox();
            this.pnlLogisticsCompany = new System.Windows.Forms.Panel();
            this.label32 = new System.Windows.Forms.Label();
            this.cmbLogisticsCompany = new System.Windows.Forms.ComboBox();
            this.pnlStatus = new System.Windows.Forms.Panel();
            this.label34 = new System.Windows.Forms.Label();
            this.cmbStatus = new System.Windows.Forms.ComboBox();
            this.pnlMemo = new System.Windows.Forms.Panel();
            this.label33 = new System.Windows.Forms.Label();
            this.cmbMemo = new System.Windows.Forms.ComboBox();
            this.pnlCreateDate = new System.Windows.Forms.Panel();
            this.labTradeDate = new System.Windows.Forms.Label();
            this.cmbCreateDate = new System.Windows.Forms.ComboBox();
            this.pnlSearchButton = new System.Windows.Forms.Panel();
            this.btnSearch = new System.Windows.Forms.Button();
            this.pnlAreaFilter = new System.Windows.Forms.Panel();
            this.btnAreaFilter = new System.Windows.Forms.Button();
            this.pnlAutoFill = new System.Windows.Forms.Panel();
            this.label25 = new System.Windows.Forms.Label();
            this.btnAutoCode = new System.Windows.Forms.Button();
            this.cmbCheckExpress = new System.Windows.Forms.ComboBox();
            this.panel14 = new System.Windows.Forms.Panel();
            this.btnUISetting = new System.Windows.Forms.PictureBox();
            this.pnlShops = new System.Windows.Forms.Panel();
            this.cmbShop = new System.Windows.Forms.ComboBox();
            this.label26 = new System.Windows.Forms.Label();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.ddlPrint = new System.Windows.Forms.ToolStripDropDownButton();
            this.menuPrintNormal = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPrintYUNDA = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPrintSF = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPrintYTO = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPrintEMS = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPrintEYB = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPrintZTO = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPrintSTO = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPrintQFKD = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPrintTTKDEX = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPrintHTKY = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPrintFAST = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPrintUC = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPrintPOSTB = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPrintZJS = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPrintGTO = new System.Windows.Forms.ToolStripMenuItem();
            this.btnPrint = new System.Windows.Forms.ToolStripButton();
            this.btnExpress = new System.Windows.Forms.ToolStripButton();
            this.btnTakeout = new System.Windows.Forms.ToolStripButton();
            this.btnReceipt = new System.Windows.Forms.ToolStripButton();
            this.btnBarcodeMode = new System.Windows.Forms.ToolStripButton();
            this.btnFillCompany = new System.Windows.Forms.ToolStripDropDownButton();
            this.btnAutoCompWithAddress = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAutoCompWithMemo = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAutoCompSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.ddlExport = new System.Windows.Forms.ToolStripDropDownButton();
            this.btnExportToExcel = new System.Windows.Forms.ToolStripMenuItem();
            this.btnExportTakelist = new System.Windows.Forms.ToolStripMenuItem();
            this.btnExportOrderToExcel = new System.Windows.Forms.ToolStripMenuItem();
            this.btnReplace = new System.Windows.Forms.ToolStripButton();
            this.btnRefund = new System.Windows.Forms.ToolStripButton();
            this.btnRefresh = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnTemplate = new System.Windows.Forms.ToolStripButton();
            this.btnSetting = new System.Windows.Forms.ToolStripButton();
            this.btnOrganInfo = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnBack = new System.Windows.Forms.ToolStripButton();
            this.btnHelp = new System.Windows.Forms.ToolStripButton();
            this.tabContainer = new System.Windows.Forms.TabControl();
            this.tabWaitSended = new System.Windows.Forms.TabPage();
            this.chkHeader1 = new System.Windows.Forms.CheckBox();
            this.lvWaitSended = new System.Windows.Forms.DataGridView();
            this.dataGridViewCheckBoxColumn4 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colShop1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCompany1 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colCheckExpress1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn29 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn44 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn54 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn55 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn56 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCod4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colShipping1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colExplain1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column39 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colWeight1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuCheckAll = new System.Windows.Forms.ToolStripMenuItem();
            this.menuInversion = new System.Windows.Forms.ToolStripMenuItem();
            this.menuUnChecked = new System.Windows.Forms.ToolStripMenuItem();
            this.menuBatchMemo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.menuPrintedExpress = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPrintedReceipt = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTakeout = new System.Windows.Forms.ToolStripMenuItem();
            this.menuNoPrintExpress = new System.Windows.Forms.ToolStripMenuItem();
            this.menuNoPrintReceipt = new System.Windows.Forms.ToolStripMenuItem();
            this.menuNoTakeout = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStockform = new System.Windows.Forms.ToolStripMenuItem();
            this.tabSended = new System.Windows.Forms.TabPage();
            this.chkHeader2 = new System.Windows.Forms.CheckBox();
            this.lvSended = new System.Windows.Forms.DataGridView();
            this.dataGridViewCheckBoxColumn1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colShop2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCompany2 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colCheckExpress2 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewTextBoxColumn15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn16 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column16 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column17 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn17 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn18 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn19 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn20 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn21 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn22 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn23 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCod3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colShipping2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colExplain2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column40 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colWeight2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabWaitOut = new System.Windows.Forms.TabPage();
            this.chkHeader3 = new System.Windows.Forms.CheckBox();
            this.lvWaitOut = new System.Windows.Forms.DataGridView();
            this.dataGridViewCheckBoxColumn2 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colShop3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn24 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn25 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn26 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn27 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn28 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCompany3 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colCheckExpress3 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewTextBoxColumn30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn31 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column18 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column19 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn32 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn33 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn34 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn35 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn36 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn37 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn38 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCod2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colShipping3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colExplain3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column41 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colWeight3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabTakeOut = new System.Windows.Forms.TabPage();
            this.chkHeader4 = new System.Windows.Forms.CheckBox();
            this.lvTakeOut = new System.Windows.Forms.DataGridView();
            this.dataGridViewCheckBoxColumn3 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colShop4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn39 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn40 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn41 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn42 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn43 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCompany4 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colCheckExpress4 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewTextBoxColumn45 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn46 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column20 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column21 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn47 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn48 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn49 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn50 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn51 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn52 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn53 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCod = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colShipping4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colExplain4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column42 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colWeight4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabAllRefund = new System.Windows.Forms.TabPage();
            this.chkHeader5 = new System.Windows.Forms.CheckBox();
            this.grdAllRefunds = new System.Windows.Forms.DataGridView();
            this.dataGridViewCheckBoxColumn5 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colShop5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn57 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn68 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn58 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column38 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn61 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn62 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn63 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn64 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn65 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRefundGoods = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn66 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn67 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn69 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn70 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column43 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabContainerBottom = new System.Windows.Forms.TabControl();
            this.tabTradeInfo = new System.Windows.Forms.TabPage();
            this.picOrderItem = new System.Windows.Forms.PictureBox();
            this.pnlOrders = new System.Windows.Forms.Panel();
            this.grdOrders = new System.Windows.Forms.DataGridView();
            this.colItemPic = new System.Windows.Forms.DataGridViewImageColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column44 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStockoutTip = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column45 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column46 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlOrderAction = new System.Windows.Forms.Panel();
            this.btnSplitOrder = new System.Windows.Forms.Button();
            this.btnDelOrder = new System.Windows.Forms.Button();
            this.btnAddOrder = new System.Windows.Forms.Button();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.picWangWang = new System.Windows.Forms.PictureBox();
            this.label11 = new System.Windows.Forms.Label();
            this.btnMemo = new System.Windows.Forms.Button();
            this.iconFlag = new System.Windows.Forms.PictureBox();
            this.txtBuyerNick = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.txtAlipayUser = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.txtCreateTime = new System.Windows.Forms.TextBox();
            this.txtBuyerMsg = new System.Windows.Forms.TextBox();
            this.txtAlipayNO = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.txtMemo = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtDiscountFee = new System.Windows.Forms.TextBox();
            this.txtPostFee = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.txtPayment = new System.Windows.Forms.TextBox();
            this.txtMoney = new System.Windows.Forms.TextBox();
            this.txtPayTime = new System.Windows.Forms.TextBox();
            this.txtTID = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.btnRecycleCode = new System.Windows.Forms.Button();
            this.btnReSendWare = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnSaveWeight = new System.Windows.Forms.Button();
            this.label41 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.txtFreightCost = new FormatTextBox();
            this.txtWeight = new FormatTextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label22 = new System.Windows.Forms.Label();
            this.txtInvoiceName = new System.Windows.Forms.TextBox();
            this.btnUpdateAddress = new System.Windows.Forms.Button();
            this.label15 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.txtReceiverPhone = new System.Windows.Forms.TextBox();
            this.txtReceiverCompany = new System.Windows.Forms.TextBox();
            this.txtReceiverDict = new System.Windows.Forms.TextBox();
            this.txtReceiverAddress = new System.Windows.Forms.TextBox();
            this.txtReceiverCity = new System.Windows.Forms.TextBox();
            this.txtReceiverState = new System.Windows.Forms.TextBox();
            this.txtReceiverMobile = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.txtReceiverZip = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.txtReceiverName = new System.Windows.Forms.TextBox();
            this.btnPrintExpress = new System.Windows.Forms.Button();
            this.btnViewStockform = new System.Windows.Forms.Button();
            this.btnExport = new System.Windows.Forms.Button();
            this.chkOfflineSendWare = new System.Windows.Forms.CheckBox();
            this.btnSendWare = new System.Windows.Forms.Button();
            this.cmbCompany = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtExpressCode = new System.Windows.Forms.TextBox();
            this.tabHadRefund = new System.Windows.Forms.TabPage();
            this.chkRefund = new System.Windows.Forms.CheckBox();
            this.grdRefund = new System.Windows.Forms.DataGridView();
            this.Column35 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Column22 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column31 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column32 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column27 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column23 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column24 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column25 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column26 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRefundGoods2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column28 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column29 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column36 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column33 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column34 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column37 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel5 = new System.Windows.Forms.Panel();
            this.btnViewRefund = new System.Windows.Forms.Button();
            this.btnRefundMsg = new System.Windows.Forms.Button();
            this.btnBuildRefundForm = new System.Windows.Forms.Button();
            this.columnHeader31 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader32 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader33 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader34 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader35 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader36 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader37 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader38 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader39 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader40 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader41 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader42 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader43 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader44 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader45 = new System.Windows.Forms.ColumnHeader();
            this.pnlTradeTip = new System.Windows.Forms.Panel();
            this.pnlTradeTipContainer = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnCloseTip = new System.Windows.Forms.PictureBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuSetPutined = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSetNoPutined = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewPutinForm = new System.Windows.Forms.ToolStripMenuItem();
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.panel1.SuspendLayout();
            this.pnlRefundSearch.SuspendLayout();
            this.pnlTradeSearch.SuspendLayout();
            this.pnlBuyer.SuspendLayout();
            this.pnlTradeId.SuspendLayout();
            this.pnlMailNum.SuspendLayout();
            this.pnlMobile.SuspendLayout();
            this.pnlProduct.SuspendLayout();
            this.pnlLogisticsCompany.SuspendLayout();
            this.pnlStatus.SuspendLayout();
            this.pnlMemo.SuspendLayout();
            this.pnlCreateDate.SuspendLayout();
            this.pnlSearchButton.SuspendLayout();
            this.pnlAreaFilter.SuspendLayout();
            this.pnlAutoFill.SuspendLayout();
            this.panel14.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnUISetting)).BeginInit();
            this.pnlShops.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.tabContainer.SuspendLayout();
            this.tabWaitSended.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lvWaitSended)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.tabSended.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lvSended)).BeginInit();
            this.tabWaitOut.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lvWaitOut)).BeginInit();
            this.tabTakeOut.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lvTakeOut)).BeginInit();
            this.tabAllRefund.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdAllRefunds)).BeginInit();
            this.tabContainerBottom.SuspendLayout();
            this.tabTradeInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picOrderItem)).BeginInit();
            this.pnlOrders.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdOrders)).BeginInit();
            this.pnlOrderAction.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picWangWang)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iconFlag)).BeginInit();
            this.tabPage1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tabHadRefund.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdRefund)).BeginInit();
            this.panel5.SuspendLayout();
            this.pnlTradeTip.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCloseTip)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.contextMenuStrip2.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pnlRefundSearch);
            this.panel1.Controls.Add(this.pnlTradeSearch);
            this.panel1.Controls.Add(this.panel14);
            this.panel1.Controls.Add(this.pnlShops);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(8, 56);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1338, 36);
            this.panel1.TabIndex = 0;
            // 
            // pnlRefundSearch
            // 
            this.pnlRefundSearch.Controls.Add(this.label37);
            this.pnlRefundSearch.Controls.Add(this.txtRefundBuyer);
            this.pnlRefundSearch.Controls.Add(this.label36);
            this.pnlRefundSearch.Controls.Add(this.txtReturnMailno);
            this.pnlRefundSearch.Controls.Add(this.cmbRefundStatus);
            this.pnlRefundSearch.Controls.Add(this.label29);
            this.pnlRefundSearch.Controls.Add(this.cmbRefundTime);
            this.pnlRefundSearch.Controls.Add(this.btnSearchRefund);
            this.pnlRefundSearch.Controls.Add(this.label28);
            this.pnlRefundSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRefundSearch.Location = new System.Drawing.Point(128, 0);
            this.pnlRefundSearch.Name = "pnlRefundSearch";
            this.pnlRefundSearch.Size = new System.Drawing.Size(1180, 36);
            this.pnlRefundSearch.TabIndex = 16;
            this.pnlRefundSearch.Visible = false;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(347, 12);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(53, 12);
            this.label37.TabIndex = 20;
            this.label37.Text = "买家昵称";
            // 
            // txtRefundBuyer
            // 
            this.txtRefundBuyer.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.txtRefundBuyer.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.txtRefundBuyer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRefundBuyer.Location = new System.Drawing.Point(401, 8);
            this.txtRefundBuyer.Name = "txtRefundBuyer";
            this.txtRefundBuyer.Size = new System.Drawing.Size(99, 21);
            this.txtRefundBuyer.TabIndex = 19;
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(510, 12);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(53, 12);
            this.label36.TabIndex = 20;
            this.label36.Text = "退货运单";
            // 
            // txtReturnMailno
            // 
            this.txtReturnMailno.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.txtReturnMailno.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.txtReturnMailno.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtReturnMailno.Location = new System.Drawing.Point(564, 8);
            this.txtReturnMailno.Name = "txtReturnMailno";
            this.txtReturnMailno.Size = new System.Drawing.Size(99, 21);
            this.txtReturnMailno.TabIndex = 19;
            // 
            // cmbRefundStatus
            // 
            this.cmbRefundStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRefundStatus.FormattingEnabled = true;
            this.cmbRefundStatus.Location = new System.Drawing.Point(218, 8);
            this.cmbRefundStatus.Name = "cmbRefundStatus";
            this.cmbRefundStatus.Size = new System.Drawing.Size(122, 20);
            this.cmbRefundStatus.TabIndex = 12;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(164, 12);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(53, 12);
            this.label29.TabIndex = 11;
            this.label29.Text = "退货状态";
            // 
            // cmbRefundTime
            // 
            this.cmbRefundTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRefundTime.FormattingEnabled = true;
            this.cmbRefundTime.Location = new System.Drawing.Point(58, 8);
            this.cmbRefundTime.Name = "cmbRefundTime";
            this.cmbRefundTime.Size = new System.Drawing.Size(99, 20);
            this.cmbRefundTime.TabIndex = 10;
            // 
            // btnSearchRefund
            // 
            this.btnSearchRefund.Location = new System.Drawing.Point(678, 4);
            this.btnSearchRefund.Name = "btnSearchRefund";
            this.btnSearchRefund.Size = new System.Drawing.Size(85, 28);
            this.btnSearchRefund.TabIndex = 9;
            this.btnSearchRefund.Text = "搜索(&F)";
            this.btnSearchRefund.UseVisualStyleBackColor = true;
            this.btnSearchRefund.Click += new System.EventHandler(this.btnSearchRefund_Click);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(4, 12);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(53, 12);
            this.label28.TabIndex = 8;
            this.label28.Text = "日期范围";
            // 
            // pnlTradeSearch
            // 
            this.pnlTradeSearch.Controls.Add(this.pnlBuyer);
            this.pnlTradeSearch.Controls.Add(this.pnlTradeId);
            this.pnlTradeSearch.Controls.Add(this.pnlMailNum);
            this.pnlTradeSearch.Controls.Add(this.pnlMobile);
            this.pnlTradeSearch.Controls.Add(this.pnlProduct);
            this.pnlTradeSearch.Controls.Add(this.pnlLogisticsCompany);
            this.pnlTradeSearch.Controls.Add(this.pnlStatus);
            this.pnlTradeSearch.Controls.Add(this.pnlMemo);
            this.pnlTradeSearch.Controls.Add(this.pnlCreateDate);
            this.pnlTradeSearch.Controls.Add(this.pnlSearchButton);
            this.pnlTradeSearch.Controls.Add(this.pnlAreaFilter);
            this.pnlTradeSearch.Controls.Add(this.pnlAutoFill);
            this.pnlTradeSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTradeSearch.Location = new System.Drawing.Point(128, 0);
            this.pnlTradeSearch.Margin = new System.Windows.Forms.Padding(0);
            this.pnlTradeSearch.Name = "pnlTradeSearch";
            this.pnlTradeSearch.Size = new System.Drawing.Size(1180, 36);
            this.pnlTradeSearch.TabIndex = 20;
            this.pnlTradeSearch.WrapContents = false;
            // 
            // pnlBuyer
            // 
            this.pnlBuyer.Controls.Add(this.label1);
            this.pnlBuyer.Controls.Add(this.txtBuyer);
            this.pnlBuyer.Location = new System.Drawing.Point(3, 3);
            this.pnlBuyer.Name = "pnlBuyer";
            this.pnlBuyer.Size = new System.Drawing.Size(156, 29);
            this.pnlBuyer.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(2, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "昵称/收件人";
            // 
            // txtBuyer
            // 
            this.txtBuyer.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.txtBuyer.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.txtBuyer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBuyer.Location = new System.Drawing.Point(75, 5);
            this.txtBuyer.Name = "txtBuyer";
            this.txtBuyer.Size = new System.Drawing.Size(80, 21);
            this.txtBuyer.TabIndex = 0;
            this.txtBuyer.TextChanged += new System.EventHandler(this.txtBuyer_TextChanged);
            // 
            // pnlTradeId
            // 
            this.pnlTradeId.Controls.Add(this.label2);
            this.pnlTradeId.Controls.Add(this.txtTradeId);
            this.pnlTradeId.Location = new System.Drawing.Point(165, 3);
            this.pnlTradeId.Name = "pnlTradeId";
            this.pnlTradeId.Size = new System.Drawing.Size(118, 29);
            this.pnlTradeId.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(0, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "订单号";
            // 
            // txtTradeId
            // 
            this.txtTradeId.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.txtTradeId.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.txtTradeId.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTradeId.Location = new System.Drawing.Point(41, 5);
            this.txtTradeId.Name = "txtTradeId";
            this.txtTradeId.Size = new System.Drawing.Size(75, 21);
            this.txtTradeId.TabIndex = 1;
            this.txtTradeId.TextChanged += new System.EventHandler(this.txtBuyer_TextChanged);
            // 
            // pnlMailNum
            // 
            this.pnlMailNum.Controls.Add(this.label27);
            this.pnlMailNum.Controls.Add(this.txtMailNum);
            this.pnlMailNum.Controls.Add(this.txtBarcode);
            this.pnlMailNum.Location = new System.Drawing.Point(289, 3);
            this.pnlMailNum.Name = "pnlMailNum";
            this.pnlMailNum.Size = new System.Drawing.Size(118, 29);
            this.pnlMailNum.TabIndex = 2;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(1, 9);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(41, 12);
            this.label27.TabIndex = 0;
            this.label27.Text = "运单号";
            // 
            // txtMailNum
            // 
            this.txtMailNum.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.txtMailNum.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.txtMailNum.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtMailNum.Location = new System.Drawing.Point(42, 5);
            this.txtMailNum.Name = "txtMailNum";
            this.txtMailNum.Size = new System.Drawing.Size(76, 21);
            this.txtMailNum.TabIndex = 1;
            this.txtMailNum.TextChanged += new System.EventHandler(this.txtBuyer_TextChanged);
            // 
            // txtBarcode
            // 
            this.txtBarcode.Location = new System.Drawing.Point(PAGE_SIZE, 9);
            this.txtBarcode.Multiline = true;
            this.txtBarcode.Name = "txtBarcode";
            this.txtBarcode.Size = new System.Drawing.Size(10, 10);
            this.txtBarcode.TabIndex = 15;
            this.txtBarcode.TabStop = false;
            this.txtBarcode.TextChanged += new System.EventHandler(this.txtBarcode_TextChanged);
            this.txtBarcode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBarcode_KeyDown);
            this.txtBarcode.Leave += new System.EventHandler(this.txtBarcode_Leave);
            this.txtBarcode.Enter += new System.EventHandler(this.txtBarcode_Enter);
            // 
            // pnlMobile
            // 
            this.pnlMobile.Controls.Add(this.label30);
            this.pnlMobile.Controls.Add(this.txtMobile);
            this.pnlMobile.Location = new System.Drawing.Point(413, 3);
            this.pnlMobile.Name = "pnlMobile";
            this.pnlMobile.Size = new System.Drawing.Size(116, 29);
            this.pnlMobile.TabIndex = 2;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(0, 9);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(41, 12);
            this.label30.TabIndex = 17;
            this.label30.Text = "手机号";
            // 
            // txtMobile
            // 
            this.txtMobile.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.txtMobile.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.txtMobile.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtMobile.Location = new System.Drawing.Point(41, 5);
            this.txtMobile.Name = "txtMobile";
            this.txtMobile.Size = new System.Drawing.Size(74, 21);
            this.txtMobile.TabIndex = 18;
            this.txtMobile.TextChanged += new System.EventHandler(this.txtBuyer_TextChanged);
            // 
            // pnlProduct
            // 
            this.pnlProduct.Controls.Add(this.label31);
            this.pnlProduct.Controls.Add(this.txtProductKey);
            this.pnlProduct.Location = new System.Drawing.Point(535, 3);
            this.pnlProduct.Name = "pnlProduct";
            this.pnlProduct.Size = new System.Drawing.Size(109, 29);
            this.pnlProduct.TabIndex = 8;
            this.pnlProduct.Visible = false;
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(1, 9);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(29, 12);
            this.label31.TabIndex = 17;
            this.label31.Text = "商品";
            // 
            // txtProductKey
            // 
            this.txtProductKey.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.txtProductKey.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.txtProductKey.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtProductKey.Location = new System.Drawing.Point(32, 5);
            this.txtProductKey.Name = "txtProductKey";
            this.txtProductKey.Size = new System.Drawing.Size(74, 21);
            this.txtProductKey.TabIndex = 18;
            this.txtProductKey.TextChanged += new System.EventHandler(this.txtBuyer_TextChanged);
            // 
            // pnlLogisticsCompany
            // 
            this.pnlLogisticsCompany.Controls.Add(this.label32);
            this.pnlLogisticsCompany.Controls.Add(this.cmbLogisticsCompany);
            this.pnlLogisticsCompany.Location = new System.Drawing.Point(650, 3);
            this.pnlLogisticsCompany.Name = "pnlLogisticsCompany";
            this.pnlLogisticsCompany.Size = new System.Drawing.Size(113, 29);
            this.pnlLogisticsCompany.TabIndex = 13;
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(0, 9);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(29, 12);
            this.label32.TabIndex = 12;
            this.label32.Text = "物流";
            // 
            // cmbLogisticsCompany
            // 
            this.cmbLogisticsCompany.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLogisticsCompany.FormattingEnabled = true;
            this.cmbLogisticsCompany.Location = new System.Drawing.Point(32, 4);
            this.cmbLogisticsCompany.Name = "cmbLogisticsCompany";
            this.cmbLogisticsCompany.Size = new System.Drawing.Size(80, 20);
            this.cmbLogisticsCompany.TabIndex = 11;
            this.cmbLogisticsCompany.SelectedIndexChanged += new System.EventHandler(this.txtBuyer_TextChanged);
            // 
            // pnlStatus
            // 
            this.pnlStatus.Controls.Add(this.label34);
            this.pnlStatus.Controls.Add(this.cmbStatus);
            this.pnlStatus.Location = new System.Drawing.Point(769, 3);
            this.pnlStatus.Name = "pnlStatus";
            this.pnlStatus.Size = new System.Drawing.Size(113, 29);
            this.pnlStatus.TabIndex = 13;
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(0, 9);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(29, 12);
            this.label34.TabIndex = 12;
            this.label34.Text = "状态";
            // 
            // cmbStatus
            // 
            this.cmbStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStatus.FormattingEnabled = true;
            this.cmbStatus.Location = new System.Drawing.Point(32, 4);
            this.cmbStatus.Name = "cmbStatus";
            this.cmbStatus.Size = new System.Drawing.Size(72, 20);
            this.cmbStatus.TabIndex = 11;
            // 
            // pnlMemo
            // 
            this.pnlMemo.Controls.Add(this.label33);
            this.pnlMemo.Controls.Add(this.cmbMemo);
            this.pnlMemo.Location = new System.Drawing.Point(888, 3);
            this.pnlMemo.Name = "pnlMemo";
            this.pnlMemo.Size = new System.Drawing.Size(80, 29);
            this.pnlMemo.TabIndex = 14;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(0, 9);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(29, 12);
            this.label33.TabIndex = 12;
            this.label33.Text = "备注";
            // 
            // cmbMemo
            // 
            this.cmbMemo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMemo.FormattingEnabled = true;
            this.cmbMemo.Items.AddRange(new object[] {
            "全部",
            "红",
            "黄",
            "绿",
            "蓝",
            "紫",
            "无备注"});
            this.cmbMemo.Location = new System.Drawing.Point(32, 4);
            this.cmbMemo.Name = "cmbMemo";
            this.cmbMemo.Size = new System.Drawing.Size(48, 20);
            this.cmbMemo.TabIndex = 11;
            this.cmbMemo.SelectedIndexChanged += new System.EventHandler(this.txtBuyer_TextChanged);
            // 
            // pnlCreateDate
            // 
            this.pnlCreateDate.Controls.Add(this.labTradeDate);
            this.pnlCreateDate.Controls.Add(this.cmbCreateDate);
            this.pnlCreateDate.Location = new System.Drawing.Point(974, 3);
            this.pnlCreateDate.Name = "pnlCreateDate";
            this.pnlCreateDate.Size = new System.Drawing.Size(138, 29);
            this.pnlCreateDate.TabIndex = 3;
            // 
            // labTradeDate
            // 
            this.labTradeDate.AutoSize = true;
            this.labTradeDate.Location = new System.Drawing.Point(0, 9);
            this.labTradeDate.Name = "labTradeDate";
            this.labTradeDate.Size = new System.Drawing.Size(53, 12);
            this.labTradeDate.TabIndex = 0;
            this.labTradeDate.Text = "交易日期";
            // 
            // cmbCreateDate
            // 
            this.cmbCreateDate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCreateDate.FormattingEnabled = true;
            this.cmbCreateDate.Location = new System.Drawing.Point(54, 5);
            this.cmbCreateDate.Name = "cmbCreateDate";
            this.cmbCreateDate.Size = new System.Drawing.Size(82, 20);
            this.cmbCreateDate.TabIndex = 7;
            this.cmbCreateDate.SelectedIndexChanged += new System.EventHandler(this.cmbCreateDate_SelectedIndexChanged);
            // 
            // pnlSearchButton
            // 
            this.pnlSearchButton.Controls.Add(this.btnSearch);
            this.pnlSearchButton.Location = new System.Drawing.Point(1118, 3);
            this.pnlSearchButton.Name = "pnlSearchButton";
            this.pnlSearchButton.Size = new System.Drawing.Size(77, 29);
            this.pnlSearchButton.TabIndex = 3;
            // 
            // btnSearch
            // 
            this.btnSearch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnSearch.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.btn_search_161;
            this.btnSearch.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSearch.Location = new System.Drawing.Point(0, 1);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.btnSearch.Size = new System.Drawing.Size(75, 28);
            this.btnSearch.TabIndex = 5;
            this.btnSearch.Text = "搜索(&F)";
            this.btnSearch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // pnlAreaFilter
            // 
            this.pnlAreaFilter.Controls.Add(this.btnAreaFilter);
            this.pnlAreaFilter.Location = new System.Drawing.Point(1218, 3);
            this.pnlAreaFilter.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
            this.pnlAreaFilter.Name = "pnlAreaFilter";
            this.pnlAreaFilter.Size = new System.Drawing.Size(66, 29);
            this.pnlAreaFilter.TabIndex = 3;
            // 
            // btnAreaFilter
            // 
            this.btnAreaFilter.Enabled = false;
            this.btnAreaFilter.Location = new System.Drawing.Point(1, 1);
            this.btnAreaFilter.Name = "btnAreaFilter";
            this.btnAreaFilter.Size = new System.Drawing.Size(63, 28);
            this.btnAreaFilter.TabIndex = 13;
            this.btnAreaFilter.Text = "地区过滤";
            this.btnAreaFilter.UseVisualStyleBackColor = true;
            this.btnAreaFilter.Click += new System.EventHandler(this.btnAreaFilter_Click);
            // 
            // pnlAutoFill
            // 
            this.pnlAutoFill.Controls.Add(this.label25);
            this.pnlAutoFill.Controls.Add(this.btnAutoCode);
            this.pnlAutoFill.Controls.Add(this.cmbCheckExpress);
            this.pnlAutoFill.Location = new System.Drawing.Point(1287, 3);
            this.pnlAutoFill.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.pnlAutoFill.Name = "pnlAutoFill";
            this.pnlAutoFill.Size = new System.Drawing.Size(228, 29);
            this.pnlAutoFill.TabIndex = 3;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(0, 9);
            this.label25.Margin = new System.Windows.Forms.Padding(0);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(29, 12);
            this.label25.TabIndex = 12;
            this.label25.Text = "批量";
            // 
            // btnAutoCode
            // 
            this.btnAutoCode.Location = new System.Drawing.Point(119, 3);
            this.btnAutoCode.Name = "btnAutoCode";
            this.btnAutoCode.Size = new System.Drawing.Size(80, 23);
            this.btnAutoCode.TabIndex = 10;
            this.btnAutoCode.Text = "批量填单号";
            this.btnAutoCode.UseVisualStyleBackColor = true;
            this.btnAutoCode.Click += new System.EventHandler(this.btnAutoCode_Click);
            // 
            // cmbCheckExpress
            // 
            this.cmbCheckExpress.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCheckExpress.FormattingEnabled = true;
            this.cmbCheckExpress.Location = new System.Drawing.Point(32, 4);
            this.cmbCheckExpress.Name = "cmbCheckExpress";
            this.cmbCheckExpress.Size = new System.Drawing.Size(80, 20);
            this.cmbCheckExpress.TabIndex = 11;
            this.cmbCheckExpress.SelectedIndexChanged += new System.EventHandler(this.cmbCheckExpress_SelectedIndexChanged);
            // 
            // panel14
            // 
            this.panel14.Controls.Add(this.btnUISetting);
            this.panel14.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel14.Location = new System.Drawing.Point(1308, 0);
            this.panel14.Name = "panel14";
            this.panel14.Size = new System.Drawing.Size(30, 36);
            this.panel14.TabIndex = 21;
            // 
            // btnUISetting
            // 
            this.btnUISetting.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnUISetting.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.icon_uisetting;
            this.btnUISetting.Location = new System.Drawing.Point(3, 5);
            this.btnUISetting.Name = "btnUISetting";
            this.btnUISetting.Size = new System.Drawing.Size(24, 24);
            this.btnUISetting.TabIndex = 19;
            this.btnUISetting.TabStop = false;
            this.toolTip1.SetToolTip(this.btnUISetting, "搜索设置");
            this.btnUISetting.Click += new System.EventHandler(this.btnUISetting_Click);
            // 
            // pnlShops
            // 
            this.pnlShops.Controls.Add(this.cmbShop);
            this.pnlShops.Controls.Add(this.label26);
            this.pnlShops.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlShops.Location = new System.Drawing.Point(0, 0);
            this.pnlShops.Name = "pnlShops";
            this.pnlShops.Size = new System.Drawing.Size(128, 36);
            this.pnlShops.TabIndex = 0;
            // 
            // cmbShop
            // 
            this.cmbShop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbShop.FormattingEnabled = true;
            this.cmbShop.Location = new System.Drawing.Point(36, 8);
            this.cmbShop.Name = "cmbShop";
            this.cmbShop.Size = new System.Drawing.Size(90, 20);
            this.cmbShop.TabIndex = 7;
            this.cmbShop.SelectedIndexChanged += new System.EventHandler(this.cmbShop_SelectedIndexChanged);
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(4, 12);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(29, 12);
            this.label26.TabIndex = 0;
            this.label26.Text = "店铺";
            // 
            // toolStrip1
            // 
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ddlPrint,
            this.btnPrint,
            this.btnExpress,
            this.btnTakeout,
            this.btnReceipt,
            this.btnBarcodeMode,
            this.btnFillCompany,
            this.ddlExport,
            this.btnReplace,
            this.btnRefund,
            this.btnRefresh,
            this.toolStripSeparator1,
            this.btnTemplate,
            this.btnSetting,
            this.btnOrganInfo,
            this.toolStripSeparator2,
            this.btnBack,
            this.btnHelp});
            this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStrip1.Location = new System.Drawing.Point(8, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1338, 56);
            this.toolStrip1.TabIndex = 14;
            this.toolStrip1.Text = "工具栏";
            // 
            // ddlPrint
            // 
            this.ddlPrint.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuPrintNormal,
            this.menuPrintYUNDA,
            this.menuPrintSF,
            this.menuPrintYTO,
            this.menuPrintEMS,
            this.menuPrintEYB,
            this.menuPrintZTO,
            this.menuPrintSTO,
            this.menuPrintQFKD,
            this.menuPrintTTKDEX,
            this.menuPrintHTKY,
            this.menuPrintFAST,
            this.menuPrintUC,
            this.menuPrintPOSTB,
            this.menuPrintZJS,
            this.menuPrintGTO});
            this.ddlPrint.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.btn_print;
            this.ddlPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ddlPrint.Name = "ddlPrint";
            this.ddlPrint.Size = new System.Drawing.Size(84, 53);
            this.ddlPrint.Text = "批量打单(&P)";
            this.ddlPrint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.ddlPrint.ToolTipText = "打印快递单";
            this.ddlPrint.Visible = false;
            // 
            // menuPrintNormal
            // 
            this.menuPrintNormal.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.btn_print;
            this.menuPrintNormal.Name = "menuPrintNormal";
            this.menuPrintNormal.Size = new System.Drawing.Size(172, 22);
            this.menuPrintNormal.Text = "普通面单(&N)";
            this.menuPrintNormal.Click += new System.EventHandler(this.menuPrintNormal_Click);
            // 
            // menuPrintYUNDA
            // 
            this.menuPrintYUNDA.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.icon_yunda32;
            this.menuPrintYUNDA.Name = "menuPrintYUNDA";
            this.menuPrintYUNDA.Size = new System.Drawing.Size(172, 22);
            this.menuPrintYUNDA.Text = "韵达电子面单(&Y)";
            this.menuPrintYUNDA.Click += new System.EventHandler(this.menuPrintYUNDA_Click);
            // 
            // menuPrintSF
            // 
            this.menuPrintSF.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.icon_sf32;
            this.menuPrintSF.Name = "menuPrintSF";
            this.menuPrintSF.Size = new System.Drawing.Size(172, 22);
            this.menuPrintSF.Text = "顺丰电子面单";
            this.menuPrintSF.Click += new System.EventHandler(this.menuPrintSF_Click);
            // 
            // menuPrintYTO
            // 
            this.menuPrintYTO.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.icon_yto321;
            this.menuPrintYTO.Name = "menuPrintYTO";
            this.menuPrintYTO.Size = new System.Drawing.Size(172, 22);
            this.menuPrintYTO.Text = "圆通电子面单";
            this.menuPrintYTO.Click += new System.EventHandler(this.menuPrintYTO_Click);
            // 
            // menuPrintEMS
            // 
            this.menuPrintEMS.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.icon_ems;
            this.menuPrintEMS.Name = "menuPrintEMS";
            this.menuPrintEMS.Size = new System.Drawing.Size(172, 22);
            this.menuPrintEMS.Text = "EMS电子面单";
            this.menuPrintEMS.Click += new System.EventHandler(this.menuPrintEMS_Click);
            // 
            // menuPrintEYB
            // 
            this.menuPrintEYB.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.icon_ems;
            this.menuPrintEYB.Name = "menuPrintEYB";
            this.menuPrintEYB.Size = new System.Drawing.Size(172, 22);
            this.menuPrintEYB.Text = "E邮宝电子面单";
            this.menuPrintEYB.Click += new System.EventHandler(this.menuPrintEYB_Click);
            // 
            // menuPrintZTO
            // 
            this.menuPrintZTO.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.icon_zto;
            this.menuPrintZTO.Name = "menuPrintZTO";
            this.menuPrintZTO.Size = new System.Drawing.Size(172, 22);
            this.menuPrintZTO.Text = "中通电子面单";
            this.menuPrintZTO.Click += new System.EventHandler(this.menuPrintZTO_Click);
            // 
            // menuPrintSTO
            // 
            this.menuPrintSTO.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.icon_sto;
            this.menuPrintSTO.Name = "menuPrintSTO";
            this.menuPrintSTO.Size = new System.Drawing.Size(172, 22);
            this.menuPrintSTO.Text = "申通电子面单";
            this.menuPrintSTO.Click += new System.EventHandler(this.menuPrintSTO_Click);
            // 
            // menuPrintQFKD
            // 
            this.menuPrintQFKD.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.icon_qfkd;
            this.menuPrintQFKD.Name = "menuPrintQFKD";
            this.menuPrintQFKD.Size = new System.Drawing.Size(172, 22);
            this.menuPrintQFKD.Text = "全峰电子面单";
            this.menuPrintQFKD.Click += new System.EventHandler(this.menuPrintQFKD_Click);
            // 
            // menuPrintTTKDEX
            // 
            this.menuPrintTTKDEX.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.icon_ttkdex;
            this.menuPrintTTKDEX.Name = "menuPrintTTKDEX";
            this.menuPrintTTKDEX.Size = new System.Drawing.Size(172, 22);
            this.menuPrintTTKDEX.Text = "天天电子面单";
            this.menuPrintTTKDEX.Click += new System.EventHandler(this.menuPrintTTKDEX_Click);
            // 
            // menuPrintHTKY
            // 
            this.menuPrintHTKY.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.icon_htky;
            this.menuPrintHTKY.Name = "menuPrintHTKY";
            this.menuPrintHTKY.Size = new System.Drawing.Size(172, 22);
            this.menuPrintHTKY.Text = "汇通电子面单";
            this.menuPrintHTKY.Click += new System.EventHandler(this.menuPrintHTKY_Click);
            // 
            // menuPrintFAST
            // 
            this.menuPrintFAST.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.icon_fast;
            this.menuPrintFAST.Name = "menuPrintFAST";
            this.menuPrintFAST.Size = new System.Drawing.Size(172, 22);
            this.menuPrintFAST.Text = "快捷电子面单";
            this.menuPrintFAST.Click += new System.EventHandler(this.menuPrintFast_Click);
            // 
            // menuPrintUC
            // 
            this.menuPrintUC.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.icon_uc;
            this.menuPrintUC.Name = "menuPrintUC";
            this.menuPrintUC.Size = new System.Drawing.Size(172, 22);
            this.menuPrintUC.Text = "优速电子面单";
            this.menuPrintUC.Click += new System.EventHandler(this.menuPrintUC_Click);
            // 
            // menuPrintPOSTB
            // 
            this.menuPrintPOSTB.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.icon_postb;
            this.menuPrintPOSTB.Name = "menuPrintPOSTB";
            this.menuPrintPOSTB.Size = new System.Drawing.Size(172, 22);
            this.menuPrintPOSTB.Text = "邮政小包电子面单";
            this.menuPrintPOSTB.Click += new System.EventHandler(this.menuPrintPOSTB_Click);
            // 
            // menuPrintZJS
            // 
            this.menuPrintZJS.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.icon_zjs;
            this.menuPrintZJS.Name = "menuPrintZJS";
            this.menuPrintZJS.Size = new System.Drawing.Size(172, 22);
            this.menuPrintZJS.Text = "宅急送电子面单";
            this.menuPrintZJS.Click += new System.EventHandler(this.menuPrintZJS_Click);
            // 
            // menuPrintGTO
            // 
            this.menuPrintGTO.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.icon_gto;
            this.menuPrintGTO.Name = "menuPrintGTO";
            this.menuPrintGTO.Size = new System.Drawing.Size(172, 22);
            this.menuPrintGTO.Text = "国通电子面单";
            this.menuPrintGTO.Click += new System.EventHandler(this.menuPrintGTO_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.btn_print;
            this.btnPrint.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPrint.Margin = new System.Windows.Forms.Padding(5, 1, 5, 2);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(75, 53);
            this.btnPrint.Text = "批量打单(&P)";
            this.btnPrint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnPrint.ToolTipText = "打印快递单";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnExpress
            // 
            this.btnExpress.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.btn_takeout;
            this.btnExpress.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnExpress.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnExpress.Margin = new System.Windows.Forms.Padding(5, 1, 5, 2);
            this.btnExpress.Name = "btnExpress";
            this.btnExpress.Size = new System.Drawing.Size(75, 53);
            this.btnExpress.Text = "批量发货(&S)";
            this.btnExpress.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnExpress.ToolTipText = "在线发货或线下发货";
            this.btnExpress.Click += new System.EventHandler(this.btnExpress_Click);
            // 
            // btnTakeout
            // 
            this.btnTakeout.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.btn_dbexport;
            this.btnTakeout.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnTakeout.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnTakeout.Margin = new System.Windows.Forms.Padding(5, 1, 5, 2);
            this.btnTakeout.Name = "btnTakeout";
            this.btnTakeout.Size = new System.Drawing.Size(78, 53);
            this.btnTakeout.Text = "批量出库(&O)";
            this.btnTakeout.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnTakeout.ToolTipText = "生成出库单，出库后才会减少本地库存";
            this.btnTakeout.Click += new System.EventHandler(this.btnTakeout_Click);
            // 
            // btnReceipt
            // 
            this.btnReceipt.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.btn_receipt;
            this.btnReceipt.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnReceipt.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnReceipt.Margin = new System.Windows.Forms.Padding(5, 1, 5, 2);
            this.btnReceipt.Name = "btnReceipt";
            this.btnReceipt.Size = new System.Drawing.Size(64, 53);
            this.btnReceipt.Text = "发货单(&X)";
            this.btnReceipt.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnReceipt.ToolTipText = "打印出货小票";
            this.btnReceipt.Click += new System.EventHandler(this.btnReceipt_Click);
            // 
            // btnBarcodeMode
            // 
            this.btnBarcodeMode.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.icon_barcode_32;
            this.btnBarcodeMode.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnBarcodeMode.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnBarcodeMode.Margin = new System.Windows.Forms.Padding(5, 1, 5, 2);
            this.btnBarcodeMode.Name = "btnBarcodeMode";
            this.btnBarcodeMode.Size = new System.Drawing.Size(76, 53);
            this.btnBarcodeMode.Text = "扫描发货(&C)";
            this.btnBarcodeMode.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnBarcodeMode.ToolTipText = "通过扫描运单条码发货，准确高效";
            this.btnBarcodeMode.Click += new System.EventHandler(this.btnBarcodeMode_Click);
            // 
            // btnFillCompany
            // 
            this.btnFillCompany.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnAutoCompWithAddress,
            this.btnAutoCompWithMemo,
            this.btnAutoCompSetting});
            this.btnFillCompany.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.icon_express;
            this.btnFillCompany.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnFillCompany.Name = "btnFillCompany";
            this.btnFillCompany.Size = new System.Drawing.Size(81, 53);
            this.btnFillCompany.Text = "自动选物流";
            this.btnFillCompany.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // btnAutoCompWithAddress
            // 
            this.btnAutoCompWithAddress.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.icon_map32;
            this.btnAutoCompWithAddress.Name = "btnAutoCompWithAddress";
            this.btnAutoCompWithAddress.Size = new System.Drawing.Size(196, 22);
            this.btnAutoCompWithAddress.Text = "按收件地区自动选物流";
            this.btnAutoCompWithAddress.Click += new System.EventHandler(this.btnAutoCompWithAddress_Click);
            // 
            // btnAutoCompWithMemo
            // 
            this.btnAutoCompWithMemo.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.icon_note32;
            this.btnAutoCompWithMemo.Name = "btnAutoCompWithMemo";
            this.btnAutoCompWithMemo.Size = new System.Drawing.Size(196, 22);
            this.btnAutoCompWithMemo.Text = "按备注自动选物流";
            this.btnAutoCompWithMemo.Click += new System.EventHandler(this.btnAutoCompWithMemo_Click);
            // 
            // btnAutoCompSetting
            // 
            this.btnAutoCompSetting.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.btn_default;
            this.btnAutoCompSetting.Name = "btnAutoCompSetting";
            this.btnAutoCompSetting.Size = new System.Drawing.Size(196, 22);
            this.btnAutoCompSetting.Text = "设置默认物流";
            this.btnAutoCompSetting.Click += new System.EventHandler(this.btnAutoCompSetting_Click);
            // 
            // ddlExport
            // 
            this.ddlExport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnExportToExcel,
            this.btnExportTakelist,
            this.btnExportOrderToExcel});
            this.ddlExport.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.btn_export;
            this.ddlExport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ddlExport.Name = "ddlExport";
            this.ddlExport.Size = new System.Drawing.Size(63, 53);
            this.ddlExport.Text = "导出(&O)";
            this.ddlExport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.ddlExport.ToolTipText = "导出订单";
            // 
            // btnExportToExcel
            // 
            this.btnExportToExcel.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.btn_excel;
            this.btnExportToExcel.Name = "btnExportToExcel";
            this.btnExportToExcel.Size = new System.Drawing.Size(172, 22);
            this.btnExportToExcel.Text = "导出订单列表(&E)";
            this.btnExportToExcel.Click += new System.EventHandler(this.btnExportToExcel_Click);
            // 
            // btnExportTakelist
            // 
            this.btnExportTakelist.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.icon_database_table;
            this.btnExportTakelist.Name = "btnExportTakelist";
            this.btnExportTakelist.Size = new System.Drawing.Size(172, 22);
            this.btnExportTakelist.Text = "导出提货表(&T)";
            this.btnExportTakelist.Click += new System.EventHandler(this.btnExportTakelist_Click);
            // 
            // btnExportOrderToExcel
            // 
            this.btnExportOrderToExcel.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.btn_excel;
            this.btnExportOrderToExcel.Name = "btnExportOrderToExcel";
            this.btnExportOrderToExcel.Size = new System.Drawing.Size(172, 22);
            this.btnExportOrderToExcel.Text = "导出订单商品明细";
            this.btnExportOrderToExcel.Click += new System.EventHandler(this.btnExportOrderToExcel_Click);
            // 
            // btnReplace
            // 
            this.btnReplace.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.icon_replace32;
            this.btnReplace.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnReplace.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnReplace.Margin = new System.Windows.Forms.Padding(5, 1, 5, 2);
            this.btnReplace.Name = "btnReplace";
            this.btnReplace.Size = new System.Drawing.Size(63, 53);
            this.btnReplace.Text = "退换货(&E)";
            this.btnReplace.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnReplace.ToolTipText = "退货同时换货，一站完成";
            this.btnReplace.Click += new System.EventHandler(this.btnReplace_Click);
            // 
            // btnRefund
            // 
            this.btnRefund.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.btn_refund;
            this.btnRefund.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnRefund.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRefund.Margin = new System.Windows.Forms.Padding(5, 1, 5, 2);
            this.btnRefund.Name = "btnRefund";
            this.btnRefund.Size = new System.Drawing.Size(76, 53);
            this.btnRefund.Text = "退货入库(&R)";
            this.btnRefund.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnRefund.ToolTipText = "销售退货入库，本地库存会补数量";
            this.btnRefund.Visible = false;
            this.btnRefund.Click += new System.EventHandler(this.btnRefund_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.icon_Refresh_32;
            this.btnRefresh.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRefresh.Margin = new System.Windows.Forms.Padding(5, 1, 5, 2);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(52, 53);
            this.btnRefresh.Text = "刷新(&R)";
            this.btnRefresh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnRefresh.ToolTipText = "刷新数据";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 56);
            // 
            // btnTemplate
            // 
            this.btnTemplate.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.btn_template;
            this.btnTemplate.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnTemplate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnTemplate.Margin = new System.Windows.Forms.Padding(5, 1, 5, 2);
            this.btnTemplate.Name = "btnTemplate";
            this.btnTemplate.Size = new System.Drawing.Size(75, 53);
            this.btnTemplate.Text = "模板设计(&T)";
            this.btnTemplate.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnTemplate.ToolTipText = "设计快递单模板";
            this.btnTemplate.Click += new System.EventHandler(this.btnTemplate_Click);
            // 
            // btnSetting
            // 
            this.btnSetting.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.btn_printer_setting;
            this.btnSetting.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnSetting.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSetting.Margin = new System.Windows.Forms.Padding(5, 1, 5, 2);
            this.btnSetting.Name = "btnSetting";
            this.btnSetting.Size = new System.Drawing.Size(73, 53);
            this.btnSetting.Text = "偏移校准(&J)";
            this.btnSetting.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSetting.ToolTipText = "打印偏移校准";
            this.btnSetting.Click += new System.EventHandler(this.btnSetting_Click);
            // 
            // btnOrganInfo
            // 
            this.btnOrganInfo.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.btn_card;
            this.btnOrganInfo.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnOrganInfo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnOrganInfo.Margin = new System.Windows.Forms.Padding(5, 1, 5, 2);
            this.btnOrganInfo.Name = "btnOrganInfo";
            this.btnOrganInfo.Size = new System.Drawing.Size(61, 53);
            this.btnOrganInfo.Text = "寄件人(&J)";
            this.btnOrganInfo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnOrganInfo.ToolTipText = "修改寄件人资料";
            this.btnOrganInfo.Click += new System.EventHandler(this.btnOrganInfo_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 56);
            // 
            // btnBack
            // 
            this.btnBack.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.icon_Previous;
            this.btnBack.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnBack.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnBack.Margin = new System.Windows.Forms.Padding(5, 1, 5, 2);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(52, 53);
            this.btnBack.Text = "返回(&B)";
            this.btnBack.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnBack.ToolTipText = "返回主界面";
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.icon_Help;
            this.btnHelp.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnHelp.Margin = new System.Windows.Forms.Padding(5, 1, 5, 2);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(53, 53);
            this.btnHelp.Text = "帮助(&H)";
            this.btnHelp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnHelp.ToolTipText = "在线帮助";
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // tabContainer
            // 
            this.tabContainer.Controls.Add(this.tabWaitSended);
            this.tabContainer.Controls.Add(this.tabSended);
            this.tabContainer.Controls.Add(this.tabWaitOut);
            this.tabContainer.Controls.Add(this.tabTakeOut);
            this.tabContainer.Controls.Add(this.tabAllRefund);
            this.tabContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabContainer.Location = new System.Drawing.Point(0, 0);
            this.tabContainer.Name = "tabContainer";
            this.tabContainer.SelectedIndex = 0;
            this.tabContainer.Size = new System.Drawing.Size(1338, 188);
            this.tabContainer.TabIndex = 15;
            this.tabContainer.Tag = "已出库({0})";
            this.tabContainer.SelectedIndexChanged += new System.EventHandler(this.tabContainer_SelectedIndexChanged);
            // 
            // tabWaitSended
            // 
            this.tabWaitSended.Controls.Add(this.chkHeader1);
            this.tabWaitSended.Controls.Add(this.lvWaitSended);
            this.tabWaitSended.Location = new System.Drawing.Point(4, 22);
            this.tabWaitSended.Name = "tabWaitSended";
            this.tabWaitSended.Size = new System.Drawing.Size(1330, 162);
            this.tabWaitSended.TabIndex = 0;
            this.tabWaitSended.Tag = "待发货({0})";
            this.tabWaitSended.Text = "待发货(0)";
            this.tabWaitSended.UseVisualStyleBackColor = true;
            // 
            // chkHeader1
            // 
            this.chkHeader1.AutoSize = true;
            this.chkHeader1.Location = new System.Drawing.Point(6, 4);
            this.chkHeader1.Name = "chkHeader1";
            this.chkHeader1.Size = new System.Drawing.Size(15, 14);
            this.chkHeader1.TabIndex = 2;
            this.chkHeader1.UseVisualStyleBackColor = true;
            this.chkHeader1.CheckedChanged += new System.EventHandler(this.chkHeader1_CheckedChanged);
            // 
            // lvWaitSended
            // 
            this.lvWaitSended.AllowUserToAddRows = false;
            this.lvWaitSended.AllowUserToDeleteRows = false;
            this.lvWaitSended.AllowUserToOrderColumns = true;
            this.lvWaitSended.BackgroundColor = System.Drawing.Color.White;
            this.lvWaitSended.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.lvWaitSended.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewCheckBoxColumn4,
            this.colShop1,
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn3,
            this.dataGridViewTextBoxColumn4,
            this.dataGridViewTextBoxColumn5,
            this.colCompany1,
            this.colCheckExpress1,
            this.dataGridViewTextBoxColumn6,
            this.dataGridViewTextBoxColumn7,
            this.Column14,
            this.Column15,
            this.dataGridViewTextBoxColumn8,
            this.dataGridViewTextBoxColumn14,
            this.Column10,
            this.dataGridViewTextBoxColumn29,
            this.dataGridViewTextBoxColumn44,
            this.dataGridViewTextBoxColumn54,
            this.dataGridViewTextBoxColumn55,
            this.dataGridViewTextBoxColumn56,
            this.colCod4,
            this.colShipping1,
            this.colExplain1,
            this.Column39,
            this.colWeight1});
            this.lvWaitSended.ContextMenuStrip = this.contextMenuStrip1;
            this.lvWaitSended.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvWaitSended.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.lvWaitSended.Location = new System.Drawing.Point(0, 0);
            this.lvWaitSended.Name = "lvWaitSended";
            this.lvWaitSended.RowHeadersVisible = false;
            this.lvWaitSended.RowHeadersWidth = 20;
            this.lvWaitSended.RowTemplate.Height = 23;
            this.lvWaitSended.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.lvWaitSended.Size = new System.Drawing.Size(1330, 162);
            this.lvWaitSended.TabIndex = 3;
            this.lvWaitSended.DoubleClick += new System.EventHandler(this.lvTakeOut_DoubleClick);
            this.lvWaitSended.ColumnDisplayIndexChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.lvWaitSended_ColumnDisplayIndexChanged);
            this.lvWaitSended.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.lvWaitSended_CellClick);
            this.lvWaitSended.CurrentCellDirtyStateChanged += new System.EventHandler(this.grdTrades_CurrentCellDirtyStateChanged);
            this.lvWaitSended.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.lvWaitSended_DataError);
            this.lvWaitSended.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvWaitSended_KeyDown);
            this.lvWaitSended.SelectionChanged += new System.EventHandler(this.lvWaitSended_SelectionChanged);
            // 
            // dataGridViewCheckBoxColumn4
            // 
            this.dataGridViewCheckBoxColumn4.FalseValue = "False";
            this.dataGridViewCheckBoxColumn4.Frozen = true;
            this.dataGridViewCheckBoxColumn4.HeaderText = "";
            this.dataGridViewCheckBoxColumn4.MinimumWidth = 22;
            this.dataGridViewCheckBoxColumn4.Name = "dataGridViewCheckBoxColumn4";
            this.dataGridViewCheckBoxColumn4.TrueValue = "True";
            this.dataGridViewCheckBoxColumn4.Width = 22;
            // 
            // colShop1
            // 
            this.colShop1.HeaderText = "店铺名";
            this.colShop1.Name = "colShop1";
            this.colShop1.ReadOnly = true;
            this.colShop1.Visible = false;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "宝贝标题";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Width = 290;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = "买家会员名";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.HeaderText = "快递单";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Width = 80;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.HeaderText = "发货单";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            this.dataGridViewTextBoxColumn4.Width = 80;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.HeaderText = "发货状态";
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.ReadOnly = true;
            this.dataGridViewTextBoxColumn5.Width = 130;
            // 
            // colCompany1
            // 
            this.colCompany1.HeaderText = "物流公司";
            this.colCompany1.Name = "colCompany1";
            this.colCompany1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colCompany1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.colCompany1.Width = 80;
            // 
            // colCheckExpress1
            // 
            this.colCheckExpress1.HeaderText = "能到";
            this.colCheckExpress1.Name = "colCheckExpress1";
            this.colCheckExpress1.Width = 36;
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.HeaderText = "运单号";
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            // 
            // dataGridViewTextBoxColumn7
            // 
            this.dataGridViewTextBoxColumn7.HeaderText = "出库状态";
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            this.dataGridViewTextBoxColumn7.ReadOnly = true;
            this.dataGridViewTextBoxColumn7.Width = 80;
            // 
            // Column14
            // 
            this.Column14.HeaderText = "买家留言";
            this.Column14.Name = "Column14";
            this.Column14.ReadOnly = true;
            this.Column14.Width = 150;
            // 
            // Column15
            // 
            this.Column15.HeaderText = "备注";
            this.Column15.Name = "Column15";
            this.Column15.ReadOnly = true;
            this.Column15.Width = 120;
            // 
            // dataGridViewTextBoxColumn8
            // 
            this.dataGridViewTextBoxColumn8.HeaderText = "收货人";
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            this.dataGridViewTextBoxColumn8.ReadOnly = true;
            this.dataGridViewTextBoxColumn8.Width = 80;
            // 
            // dataGridViewTextBoxColumn14
            // 
            this.dataGridViewTextBoxColumn14.HeaderText = "付款时间";
            this.dataGridViewTextBoxColumn14.Name = "dataGridViewTextBoxColumn14";
            this.dataGridViewTextBoxColumn14.ReadOnly = true;
            // 
            // Column10
            // 
            this.Column10.HeaderText = "退款状态";
            this.Column10.Name = "Column10";
            this.Column10.ReadOnly = true;
            this.Column10.Width = 80;
            // 
            // dataGridViewTextBoxColumn29
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn29.DefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewTextBoxColumn29.HeaderText = "数量";
            this.dataGridViewTextBoxColumn29.Name = "dataGridViewTextBoxColumn29";
            this.dataGridViewTextBoxColumn29.ReadOnly = true;
            this.dataGridViewTextBoxColumn29.Width = 60;
            // 
            // dataGridViewTextBoxColumn44
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn44.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewTextBoxColumn44.HeaderText = "交易金额";
            this.dataGridViewTextBoxColumn44.Name = "dataGridViewTextBoxColumn44";
            this.dataGridViewTextBoxColumn44.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn54
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn54.DefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewTextBoxColumn54.HeaderText = "邮费";
            this.dataGridViewTextBoxColumn54.Name = "dataGridViewTextBoxColumn54";
            this.dataGridViewTextBoxColumn54.ReadOnly = true;
            this.dataGridViewTextBoxColumn54.Width = 60;
            // 
            // dataGridViewTextBoxColumn55
            // 
            this.dataGridViewTextBoxColumn55.HeaderText = "收货地址";
            this.dataGridViewTextBoxColumn55.Name = "dataGridViewTextBoxColumn55";
            this.dataGridViewTextBoxColumn55.ReadOnly = true;
            this.dataGridViewTextBoxColumn55.Width = 200;
            // 
            // dataGridViewTextBoxColumn56
            // 
            this.dataGridViewTextBoxColumn56.HeaderText = "邮编";
            this.dataGridViewTextBoxColumn56.Name = "dataGridViewTextBoxColumn56";
            this.dataGridViewTextBoxColumn56.ReadOnly = true;
            this.dataGridViewTextBoxColumn56.Width = 60;
            // 
            // colCod4
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colCod4.DefaultCellStyle = dataGridViewCellStyle4;
            this.colCod4.HeaderText = "货到付款";
            this.colCod4.Name = "colCod4";
            this.colCod4.ReadOnly = true;
            this.colCod4.Width = 80;
            // 
            // colShipping1
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colShipping1.DefaultCellStyle = dataGridViewCellStyle5;
            this.colShipping1.HeaderText = "物流方式";
            this.colShipping1.Name = "colShipping1";
            this.colShipping1.ReadOnly = true;
            this.colShipping1.Width = 80;
            // 
            // colExplain1
            // 
            this.colExplain1.HeaderText = "商品清单";
            this.colExplain1.Name = "colExplain1";
            this.colExplain1.ReadOnly = true;
            // 
            // Column39
            // 
            this.Column39.HeaderText = "订单状态";
            this.Column39.Name = "Column39";
            this.Column39.ReadOnly = true;
            this.Column39.Width = 80;
            // 
            // colWeight1
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colWeight1.DefaultCellStyle = dataGridViewCellStyle6;
            this.colWeight1.HeaderText = "重量";
            this.colWeight1.Name = "colWeight1";
            this.colWeight1.Width = 60;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuCheckAll,
            this.menuInversion,
            this.menuUnChecked,
            this.menuBatchMemo,
            this.toolStripSeparator3,
            this.menuPrintedExpress,
            this.menuPrintedReceipt,
            this.menuTakeout,
            this.menuNoPrintExpress,
            this.menuNoPrintReceipt,
            this.menuNoTakeout,
            this.menuStockform});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(193, 252);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // menuCheckAll
            // 
            this.menuCheckAll.Name = "menuCheckAll";
            this.menuCheckAll.Size = new System.Drawing.Size(192, 22);
            this.menuCheckAll.Text = "全选(A)";
            this.menuCheckAll.Click += new System.EventHandler(this.menuCheckAll_Click);
            // 
            // menuInversion
            // 
            this.menuInversion.Name = "menuInversion";
            this.menuInversion.Size = new System.Drawing.Size(192, 22);
            this.menuInversion.Text = "钩选(O)";
            this.menuInversion.Click += new System.EventHandler(this.menuInversion_Click);
            // 
            // menuUnChecked
            // 
            this.menuUnChecked.Name = "menuUnChecked";
            this.menuUnChecked.Size = new System.Drawing.Size(192, 22);
            this.menuUnChecked.Text = "取消钩选(U)";
            this.menuUnChecked.Click += new System.EventHandler(this.menuUnChecked_Click);
            // 
            // menuBatchMemo
            // 
            this.menuBatchMemo.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.op_memo_4;
            this.menuBatchMemo.Name = "menuBatchMemo";
            this.menuBatchMemo.Size = new System.Drawing.Size(192, 22);
            this.menuBatchMemo.Text = "批量备注";
            this.menuBatchMemo.Click += new System.EventHandler(this.menuBatchMemo_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(189, 6);
            // 
            // menuPrintedExpress
            // 
            this.menuPrintedExpress.Name = "menuPrintedExpress";
            this.menuPrintedExpress.Size = new System.Drawing.Size(192, 22);
            this.menuPrintedExpress.Text = "√标志快递单为已打印";
            this.menuPrintedExpress.Click += new System.EventHandler(this.menuPrintedExpress_Click);
            // 
            // menuPrintedReceipt
            // 
            this.menuPrintedReceipt.Name = "menuPrintedReceipt";
            this.menuPrintedReceipt.Size = new System.Drawing.Size(192, 22);
            this.menuPrintedReceipt.Text = "√标志发货单为已打印";
            this.menuPrintedReceipt.Click += new System.EventHandler(this.menuPrintedReceipt_Click);
            // 
            // menuTakeout
            // 
            this.menuTakeout.Name = "menuTakeout";
            this.menuTakeout.Size = new System.Drawing.Size(192, 22);
            this.menuTakeout.Text = "√标志订单为已出库";
            this.menuTakeout.Click += new System.EventHandler(this.menuTakeout_Click);
            // 
            // menuNoPrintExpress
            // 
            this.menuNoPrintExpress.Name = "menuNoPrintExpress";
            this.menuNoPrintExpress.Size = new System.Drawing.Size(192, 22);
            this.menuNoPrintExpress.Text = "□标志快递单为未打印";
            this.menuNoPrintExpress.Click += new System.EventHandler(this.menuNoPrintExpress_Click);
            // 
            // menuNoPrintReceipt
            // 
            this.menuNoPrintReceipt.Name = "menuNoPrintReceipt";
            this.menuNoPrintReceipt.Size = new System.Drawing.Size(192, 22);
            this.menuNoPrintReceipt.Text = "□标志发货单为未打印";
            this.menuNoPrintReceipt.Click += new System.EventHandler(this.menuNoPrintReceipt_Click);
            // 
            // menuNoTakeout
            // 
            this.menuNoTakeout.Name = "menuNoTakeout";
            this.menuNoTakeout.Size = new System.Drawing.Size(192, 22);
            this.menuNoTakeout.Text = "□标志订单为未出库";
            this.menuNoTakeout.Click += new System.EventHandler(this.menuNoTakeout_Click);
            // 
            // menuStockform
            // 
            this.menuStockform.Name = "menuStockform";
            this.menuStockform.Size = new System.Drawing.Size(192, 22);
            this.menuStockform.Text = "查看出库单";
            this.menuStockform.Click += new System.EventHandler(this.menuStockform_Click);
            // 
            // tabSended
            // 
            this.tabSended.Controls.Add(this.chkHeader2);
            this.tabSended.Controls.Add(this.lvSended);
            this.tabSended.Location = new System.Drawing.Point(4, 22);
            this.tabSended.Name = "tabSended";
            this.tabSended.Size = new System.Drawing.Size(1330, 162);
            this.tabSended.TabIndex = 1;
            this.tabSended.Tag = "已发货({0})";
            this.tabSended.Text = "已发货(0)";
            this.tabSended.UseVisualStyleBackColor = true;
            // 
            // chkHeader2
            // 
            this.chkHeader2.AutoSize = true;
            this.chkHeader2.Location = new System.Drawing.Point(6, 4);
            this.chkHeader2.Name = "chkHeader2";
            this.chkHeader2.Size = new System.Drawing.Size(15, 14);
            this.chkHeader2.TabIndex = 3;
            this.chkHeader2.UseVisualStyleBackColor = true;
            this.chkHeader2.CheckedChanged += new System.EventHandler(this.chkHeader1_CheckedChanged);
            // 
            // lvSended
            // 
            this.lvSended.AllowUserToAddRows = false;
            this.lvSended.AllowUserToDeleteRows = false;
            this.lvSended.AllowUserToOrderColumns = true;
            this.lvSended.BackgroundColor = System.Drawing.Color.White;
            this.lvSended.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.lvSended.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewCheckBoxColumn1,
            this.colShop2,
            this.dataGridViewTextBoxColumn9,
            this.dataGridViewTextBoxColumn10,
            this.dataGridViewTextBoxColumn11,
            this.dataGridViewTextBoxColumn12,
            this.dataGridViewTextBoxColumn13,
            this.colCompany2,
            this.colCheckExpress2,
            this.dataGridViewTextBoxColumn15,
            this.dataGridViewTextBoxColumn16,
            this.Column16,
            this.Column17,
            this.dataGridViewTextBoxColumn17,
            this.dataGridViewTextBoxColumn18,
            this.Column11,
            this.dataGridViewTextBoxColumn19,
            this.dataGridViewTextBoxColumn20,
            this.dataGridViewTextBoxColumn21,
            this.dataGridViewTextBoxColumn22,
            this.dataGridViewTextBoxColumn23,
            this.colCod3,
            this.colShipping2,
            this.colExplain2,
            this.Column40,
            this.colWeight2});
            this.lvSended.ContextMenuStrip = this.contextMenuStrip1;
            this.lvSended.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvSended.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.lvSended.Location = new System.Drawing.Point(0, 0);
            this.lvSended.Name = "lvSended";
            this.lvSended.RowHeadersVisible = false;
            this.lvSended.RowHeadersWidth = 20;
            this.lvSended.RowTemplate.Height = 23;
            this.lvSended.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.lvSended.Size = new System.Drawing.Size(1330, 162);
            this.lvSended.TabIndex = 2;
            this.lvSended.DoubleClick += new System.EventHandler(this.lvTakeOut_DoubleClick);
            this.lvSended.ColumnDisplayIndexChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.lvWaitSended_ColumnDisplayIndexChanged);
            this.lvSended.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.lvWaitSended_CellClick);
            this.lvSended.CurrentCellDirtyStateChanged += new System.EventHandler(this.grdTrades_CurrentCellDirtyStateChanged);
            this.lvSended.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.lvWaitSended_DataError);
            this.lvSended.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvWaitSended_KeyDown);
            this.lvSended.SelectionChanged += new System.EventHandler(this.lvWaitSended_SelectionChanged);
            // 
            // dataGridViewCheckBoxColumn1
            // 
            this.dataGridViewCheckBoxColumn1.FalseValue = "False";
            this.dataGridViewCheckBoxColumn1.Frozen = true;
            this.dataGridViewCheckBoxColumn1.HeaderText = "";
            this.dataGridViewCheckBoxColumn1.MinimumWidth = 22;
            this.dataGridViewCheckBoxColumn1.Name = "dataGridViewCheckBoxColumn1";
            this.dataGridViewCheckBoxColumn1.TrueValue = "True";
            this.dataGridViewCheckBoxColumn1.Width = 22;
            // 
            // colShop2
            // 
            this.colShop2.HeaderText = "店铺名";
            this.colShop2.Name = "colShop2";
            this.colShop2.ReadOnly = true;
            this.colShop2.Visible = false;
            // 
            // dataGridViewTextBoxColumn9
            // 
            this.dataGridViewTextBoxColumn9.HeaderText = "宝贝标题";
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            this.dataGridViewTextBoxColumn9.ReadOnly = true;
            this.dataGridViewTextBoxColumn9.Width = 290;
            // 
            // dataGridViewTextBoxColumn10
            // 
            this.dataGridViewTextBoxColumn10.HeaderText = "买家会员名";
            this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            this.dataGridViewTextBoxColumn10.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn11
            // 
            this.dataGridViewTextBoxColumn11.HeaderText = "快递单";
            this.dataGridViewTextBoxColumn11.Name = "dataGridViewTextBoxColumn11";
            this.dataGridViewTextBoxColumn11.ReadOnly = true;
            this.dataGridViewTextBoxColumn11.Width = 80;
            // 
            // dataGridViewTextBoxColumn12
            // 
            this.dataGridViewTextBoxColumn12.HeaderText = "发货单";
            this.dataGridViewTextBoxColumn12.Name = "dataGridViewTextBoxColumn12";
            this.dataGridViewTextBoxColumn12.ReadOnly = true;
            this.dataGridViewTextBoxColumn12.Width = 80;
            // 
            // dataGridViewTextBoxColumn13
            // 
            this.dataGridViewTextBoxColumn13.HeaderText = "发货状态";
            this.dataGridViewTextBoxColumn13.Name = "dataGridViewTextBoxColumn13";
            this.dataGridViewTextBoxColumn13.ReadOnly = true;
            this.dataGridViewTextBoxColumn13.Width = 130;
            // 
            // colCompany2
            // 
            this.colCompany2.HeaderText = "物流公司";
            this.colCompany2.Name = "colCompany2";
            this.colCompany2.ReadOnly = true;
            this.colCompany2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colCompany2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.colCompany2.Width = 80;
            // 
            // colCheckExpress2
            // 
            this.colCheckExpress2.HeaderText = "";
            this.colCheckExpress2.Name = "colCheckExpress2";
            this.colCheckExpress2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colCheckExpress2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.colCheckExpress2.Visible = false;
            this.colCheckExpress2.Width = 20;
            // 
            // dataGridViewTextBoxColumn15
            // 
            this.dataGridViewTextBoxColumn15.HeaderText = "运单号";
            this.dataGridViewTextBoxColumn15.Name = "dataGridViewTextBoxColumn15";
            this.dataGridViewTextBoxColumn15.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn16
            // 
            this.dataGridViewTextBoxColumn16.HeaderText = "出库状态";
            this.dataGridViewTextBoxColumn16.Name = "dataGridViewTextBoxColumn16";
            this.dataGridViewTextBoxColumn16.ReadOnly = true;
            this.dataGridViewTextBoxColumn16.Width = 80;
            // 
            // Column16
            // 
            this.Column16.HeaderText = "买家留言";
            this.Column16.Name = "Column16";
            this.Column16.ReadOnly = true;
            this.Column16.Width = 150;
            // 
            // Column17
            // 
            this.Column17.HeaderText = "备注";
            this.Column17.Name = "Column17";
            this.Column17.ReadOnly = true;
            this.Column17.Width = 120;
            // 
            // dataGridViewTextBoxColumn17
            // 
            this.dataGridViewTextBoxColumn17.HeaderText = "收货人";
            this.dataGridViewTextBoxColumn17.Name = "dataGridViewTextBoxColumn17";
            this.dataGridViewTextBoxColumn17.ReadOnly = true;
            this.dataGridViewTextBoxColumn17.Width = 80;
            // 
            // dataGridViewTextBoxColumn18
            // 
            this.dataGridViewTextBoxColumn18.HeaderText = "付款时间";
            this.dataGridViewTextBoxColumn18.Name = "dataGridViewTextBoxColumn18";
            this.dataGridViewTextBoxColumn18.ReadOnly = true;
            // 
            // Column11
            // 
            this.Column11.HeaderText = "退款状态";
            this.Column11.Name = "Column11";
            this.Column11.ReadOnly = true;
            this.Column11.Width = 80;
            // 
            // dataGridViewTextBoxColumn19
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn19.DefaultCellStyle = dataGridViewCellStyle7;
            this.dataGridViewTextBoxColumn19.HeaderText = "数量";
            this.dataGridViewTextBoxColumn19.Name = "dataGridViewTextBoxColumn19";
            this.dataGridViewTextBoxColumn19.ReadOnly = true;
            this.dataGridViewTextBoxColumn19.Width = 60;
            // 
            // dataGridViewTextBoxColumn20
            // 
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn20.DefaultCellStyle = dataGridViewCellStyle8;
            this.dataGridViewTextBoxColumn20.HeaderText = "交易金额";
            this.dataGridViewTextBoxColumn20.Name = "dataGridViewTextBoxColumn20";
            this.dataGridViewTextBoxColumn20.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn21
            // 
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn21.DefaultCellStyle = dataGridViewCellStyle9;
            this.dataGridViewTextBoxColumn21.HeaderText = "邮费";
            this.dataGridViewTextBoxColumn21.Name = "dataGridViewTextBoxColumn21";
            this.dataGridViewTextBoxColumn21.ReadOnly = true;
            this.dataGridViewTextBoxColumn21.Width = 60;
            // 
            // dataGridViewTextBoxColumn22
            // 
            this.dataGridViewTextBoxColumn22.HeaderText = "收货地址";
            this.dataGridViewTextBoxColumn22.Name = "dataGridViewTextBoxColumn22";
            this.dataGridViewTextBoxColumn22.ReadOnly = true;
            this.dataGridViewTextBoxColumn22.Width = 200;
            // 
            // dataGridViewTextBoxColumn23
            // 
            this.dataGridViewTextBoxColumn23.HeaderText = "邮编";
            this.dataGridViewTextBoxColumn23.Name = "dataGridViewTextBoxColumn23";
            this.dataGridViewTextBoxColumn23.ReadOnly = true;
            this.dataGridViewTextBoxColumn23.Width = 60;
            // 
            // colCod3
            // 
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colCod3.DefaultCellStyle = dataGridViewCellStyle10;
            this.colCod3.HeaderText = "货到付款";
            this.colCod3.Name = "colCod3";
            this.colCod3.ReadOnly = true;
            this.colCod3.Width = 80;
            // 
            // colShipping2
            // 
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colShipping2.DefaultCellStyle = dataGridViewCellStyle11;
            this.colShipping2.HeaderText = "物流方式";
            this.colShipping2.Name = "colShipping2";
            this.colShipping2.ReadOnly = true;
            this.colShipping2.Width = 80;
            // 
            // colExplain2
            // 
            this.colExplain2.HeaderText = "商品清单";
            this.colExplain2.Name = "colExplain2";
            this.colExplain2.ReadOnly = true;
            // 
            // Column40
            // 
            this.Column40.HeaderText = "订单状态";
            this.Column40.Name = "Column40";
            this.Column40.ReadOnly = true;
            this.Column40.Width = 80;
            // 
            // colWeight2
            // 
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colWeight2.DefaultCellStyle = dataGridViewCellStyle12;
            this.colWeight2.HeaderText = "重量";
            this.colWeight2.Name = "colWeight2";
            this.colWeight2.Width = 60;
            // 
            // tabWaitOut
            // 
            this.tabWaitOut.Controls.Add(this.chkHeader3);
            this.tabWaitOut.Controls.Add(this.lvWaitOut);
            this.tabWaitOut.Location = new System.Drawing.Point(4, 22);
            this.tabWaitOut.Name = "tabWaitOut";
            this.tabWaitOut.Size = new System.Drawing.Size(1330, 162);
            this.tabWaitOut.TabIndex = 3;
            this.tabWaitOut.Tag = "待出库({0})";
            this.tabWaitOut.Text = "待出库(0)";
            this.tabWaitOut.UseVisualStyleBackColor = true;
            // 
            // chkHeader3
            // 
            this.chkHeader3.AutoSize = true;
            this.chkHeader3.Location = new System.Drawing.Point(6, 4);
            this.chkHeader3.Name = "chkHeader3";
            this.chkHeader3.Size = new System.Drawing.Size(15, 14);
            this.chkHeader3.TabIndex = 3;
            this.chkHeader3.UseVisualStyleBackColor = true;
            this.chkHeader3.CheckedChanged += new System.EventHandler(this.chkHeader1_CheckedChanged);
            // 
            // lvWaitOut
            // 
            this.lvWaitOut.AllowUserToAddRows = false;
            this.lvWaitOut.AllowUserToDeleteRows = false;
            this.lvWaitOut.AllowUserToOrderColumns = true;
            this.lvWaitOut.BackgroundColor = System.Drawing.Color.White;
            this.lvWaitOut.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.lvWaitOut.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewCheckBoxColumn2,
            this.colShop3,
            this.dataGridViewTextBoxColumn24,
            this.dataGridViewTextBoxColumn25,
            this.dataGridViewTextBoxColumn26,
            this.dataGridViewTextBoxColumn27,
            this.dataGridViewTextBoxColumn28,
            this.colCompany3,
            this.colCheckExpress3,
            this.dataGridViewTextBoxColumn30,
            this.dataGridViewTextBoxColumn31,
            this.Column18,
            this.Column19,
            this.dataGridViewTextBoxColumn32,
            this.dataGridViewTextBoxColumn33,
            this.Column12,
            this.dataGridViewTextBoxColumn34,
            this.dataGridViewTextBoxColumn35,
            this.dataGridViewTextBoxColumn36,
            this.dataGridViewTextBoxColumn37,
            this.dataGridViewTextBoxColumn38,
            this.colCod2,
            this.colShipping3,
            this.colExplain3,
            this.Column41,
            this.colWeight3});
            this.lvWaitOut.ContextMenuStrip = this.contextMenuStrip1;
            this.lvWaitOut.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvWaitOut.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.lvWaitOut.Location = new System.Drawing.Point(0, 0);
            this.lvWaitOut.Name = "lvWaitOut";
            this.lvWaitOut.RowHeadersVisible = false;
            this.lvWaitOut.RowHeadersWidth = 20;
            this.lvWaitOut.RowTemplate.Height = 23;
            this.lvWaitOut.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.lvWaitOut.Size = new System.Drawing.Size(1330, 162);
            this.lvWaitOut.TabIndex = 2;
            this.lvWaitOut.DoubleClick += new System.EventHandler(this.lvTakeOut_DoubleClick);
            this.lvWaitOut.ColumnDisplayIndexChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.lvWaitSended_ColumnDisplayIndexChanged);
            this.lvWaitOut.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.lvWaitSended_CellClick);
            this.lvWaitOut.CurrentCellDirtyStateChanged += new System.EventHandler(this.grdTrades_CurrentCellDirtyStateChanged);
            this.lvWaitOut.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.lvWaitSended_DataError);
            this.lvWaitOut.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvWaitSended_KeyDown);
            this.lvWaitOut.SelectionChanged += new System.EventHandler(this.lvWaitSended_SelectionChanged);
            // 
            // dataGridViewCheckBoxColumn2
            // 
            this.dataGridViewCheckBoxColumn2.FalseValue = "False";
            this.dataGridViewCheckBoxColumn2.Frozen = true;
            this.dataGridViewCheckBoxColumn2.HeaderText = "";
            this.dataGridViewCheckBoxColumn2.MinimumWidth = 22;
            this.dataGridViewCheckBoxColumn2.Name = "dataGridViewCheckBoxColumn2";
            this.dataGridViewCheckBoxColumn2.TrueValue = "True";
            this.dataGridViewCheckBoxColumn2.Width = 22;
            // 
            // colShop3
            // 
            this.colShop3.HeaderText = "店铺名";
            this.colShop3.Name = "colShop3";
            this.colShop3.ReadOnly = true;
            this.colShop3.Visible = false;
            // 
            // dataGridViewTextBoxColumn24
            // 
            this.dataGridViewTextBoxColumn24.HeaderText = "宝贝标题";
            this.dataGridViewTextBoxColumn24.Name = "dataGridViewTextBoxColumn24";
            this.dataGridViewTextBoxColumn24.ReadOnly = true;
            this.dataGridViewTextBoxColumn24.Width = 290;
            // 
            // dataGridViewTextBoxColumn25
            // 
            this.dataGridViewTextBoxColumn25.HeaderText = "买家会员名";
            this.dataGridViewTextBoxColumn25.Name = "dataGridViewTextBoxColumn25";
            this.dataGridViewTextBoxColumn25.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn26
            // 
            this.dataGridViewTextBoxColumn26.HeaderText = "快递单";
            this.dataGridViewTextBoxColumn26.Name = "dataGridViewTextBoxColumn26";
            this.dataGridViewTextBoxColumn26.ReadOnly = true;
            this.dataGridViewTextBoxColumn26.Width = 80;
            // 
            // dataGridViewTextBoxColumn27
            // 
            this.dataGridViewTextBoxColumn27.HeaderText = "发货单";
            this.dataGridViewTextBoxColumn27.Name = "dataGridViewTextBoxColumn27";
            this.dataGridViewTextBoxColumn27.ReadOnly = true;
            this.dataGridViewTextBoxColumn27.Width = 80;
            // 
            // dataGridViewTextBoxColumn28
            // 
            this.dataGridViewTextBoxColumn28.HeaderText = "发货状态";
            this.dataGridViewTextBoxColumn28.Name = "dataGridViewTextBoxColumn28";
            this.dataGridViewTextBoxColumn28.ReadOnly = true;
            this.dataGridViewTextBoxColumn28.Width = 130;
            // 
            // colCompany3
            // 
            this.colCompany3.HeaderText = "物流公司";
            this.colCompany3.Name = "colCompany3";
            this.colCompany3.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colCompany3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.colCompany3.Width = 80;
            // 
            // colCheckExpress3
            // 
            this.colCheckExpress3.HeaderText = "";
            this.colCheckExpress3.Name = "colCheckExpress3";
            this.colCheckExpress3.Visible = false;
            this.colCheckExpress3.Width = 20;
            // 
            // dataGridViewTextBoxColumn30
            // 
            this.dataGridViewTextBoxColumn30.HeaderText = "运单号";
            this.dataGridViewTextBoxColumn30.Name = "dataGridViewTextBoxColumn30";
            // 
            // dataGridViewTextBoxColumn31
            // 
            this.dataGridViewTextBoxColumn31.HeaderText = "出库状态";
            this.dataGridViewTextBoxColumn31.Name = "dataGridViewTextBoxColumn31";
            this.dataGridViewTextBoxColumn31.ReadOnly = true;
            this.dataGridViewTextBoxColumn31.Width = 80;
            // 
            // Column18
            // 
            this.Column18.HeaderText = "买家留言";
            this.Column18.Name = "Column18";
            this.Column18.ReadOnly = true;
            this.Column18.Width = 150;
            // 
            // Column19
            // 
            this.Column19.HeaderText = "备注";
            this.Column19.Name = "Column19";
            this.Column19.ReadOnly = true;
            this.Column19.Width = 120;
            // 
            // dataGridViewTextBoxColumn32
            // 
            this.dataGridViewTextBoxColumn32.HeaderText = "收货人";
            this.dataGridViewTextBoxColumn32.Name = "dataGridViewTextBoxColumn32";
            this.dataGridViewTextBoxColumn32.ReadOnly = true;
            this.dataGridViewTextBoxColumn32.Width = 80;
            // 
            // dataGridViewTextBoxColumn33
            // 
            this.dataGridViewTextBoxColumn33.HeaderText = "付款时间";
            this.dataGridViewTextBoxColumn33.Name = "dataGridViewTextBoxColumn33";
            this.dataGridViewTextBoxColumn33.ReadOnly = true;
            // 
            // Column12
            // 
            this.Column12.HeaderText = "退款状态";
            this.Column12.Name = "Column12";
            this.Column12.ReadOnly = true;
            this.Column12.Width = 80;
            // 
            // dataGridViewTextBoxColumn34
            // 
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn34.DefaultCellStyle = dataGridViewCellStyle13;
            this.dataGridViewTextBoxColumn34.HeaderText = "数量";
            this.dataGridViewTextBoxColumn34.Name = "dataGridViewTextBoxColumn34";
            this.dataGridViewTextBoxColumn34.ReadOnly = true;
            this.dataGridViewTextBoxColumn34.Width = 60;
            // 
            // dataGridViewTextBoxColumn35
            // 
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn35.DefaultCellStyle = dataGridViewCellStyle14;
            this.dataGridViewTextBoxColumn35.HeaderText = "交易金额";
            this.dataGridViewTextBoxColumn35.Name = "dataGridViewTextBoxColumn35";
            this.dataGridViewTextBoxColumn35.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn36
            // 
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn36.DefaultCellStyle = dataGridViewCellStyle15;
            this.dataGridViewTextBoxColumn36.HeaderText = "邮费";
            this.dataGridViewTextBoxColumn36.Name = "dataGridViewTextBoxColumn36";
            this.dataGridViewTextBoxColumn36.ReadOnly = true;
            this.dataGridViewTextBoxColumn36.Width = 60;
            // 
            // dataGridViewTextBoxColumn37
            // 
            this.dataGridViewTextBoxColumn37.HeaderText = "收货地址";
            this.dataGridViewTextBoxColumn37.Name = "dataGridViewTextBoxColumn37";
            this.dataGridViewTextBoxColumn37.ReadOnly = true;
            this.dataGridViewTextBoxColumn37.Width = 200;
            // 
            // dataGridViewTextBoxColumn38
            // 
            this.dataGridViewTextBoxColumn38.HeaderText = "邮编";
            this.dataGridViewTextBoxColumn38.Name = "dataGridViewTextBoxColumn38";
            this.dataGridViewTextBoxColumn38.ReadOnly = true;
            this.dataGridViewTextBoxColumn38.Width = 60;
            // 
            // colCod2
            // 
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colCod2.DefaultCellStyle = dataGridViewCellStyle16;
            this.colCod2.HeaderText = "货到付款";
            this.colCod2.Name = "colCod2";
            this.colCod2.ReadOnly = true;
            this.colCod2.Width = 80;
            // 
            // colShipping3
            // 
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colShipping3.DefaultCellStyle = dataGridViewCellStyle17;
            this.colShipping3.HeaderText = "物流方式";
            this.colShipping3.Name = "colShipping3";
            this.colShipping3.ReadOnly = true;
            this.colShipping3.Width = 80;
            // 
            // colExplain3
            // 
            this.colExplain3.HeaderText = "商品清单";
            this.colExplain3.Name = "colExplain3";
            this.colExplain3.ReadOnly = true;
            // 
            // Column41
            // 
            this.Column41.HeaderText = "订单状态";
            this.Column41.Name = "Column41";
            this.Column41.ReadOnly = true;
            this.Column41.Width = 80;
            // 
            // colWeight3
            // 
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colWeight3.DefaultCellStyle = dataGridViewCellStyle18;
            this.colWeight3.HeaderText = "重量";
            this.colWeight3.Name = "colWeight3";
            this.colWeight3.Width = 60;
            // 
            // tabTakeOut
            // 
            this.tabTakeOut.Controls.Add(this.chkHeader4);
            this.tabTakeOut.Controls.Add(this.lvTakeOut);
            this.tabTakeOut.Location = new System.Drawing.Point(4, 22);
            this.tabTakeOut.Name = "tabTakeOut";
            this.tabTakeOut.Size = new System.Drawing.Size(1330, 162);
            this.tabTakeOut.TabIndex = 2;
            this.tabTakeOut.Tag = "已出库({0})";
            this.tabTakeOut.Text = "已出库(0)";
            this.tabTakeOut.UseVisualStyleBackColor = true;
            // 
            // chkHeader4
            // 
            this.chkHeader4.AutoSize = true;
            this.chkHeader4.Location = new System.Drawing.Point(6, 4);
            this.chkHeader4.Name = "chkHeader4";
            this.chkHeader4.Size = new System.Drawing.Size(15, 14);
            this.chkHeader4.TabIndex = 3;
            this.chkHeader4.UseVisualStyleBackColor = true;
            this.chkHeader4.CheckedChanged += new System.EventHandler(this.chkHeader1_CheckedChanged);
            // 
            // lvTakeOut
            // 
            this.lvTakeOut.AllowUserToAddRows = false;
            this.lvTakeOut.AllowUserToDeleteRows = false;
            this.lvTakeOut.AllowUserToOrderColumns = true;
            this.lvTakeOut.BackgroundColor = System.Drawing.Color.White;
            this.lvTakeOut.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.lvTakeOut.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewCheckBoxColumn3,
            this.colShop4,
            this.dataGridViewTextBoxColumn39,
            this.dataGridViewTextBoxColumn40,
            this.dataGridViewTextBoxColumn41,
            this.dataGridViewTextBoxColumn42,
            this.dataGridViewTextBoxColumn43,
            this.colCompany4,
            this.colCheckExpress4,
            this.dataGridViewTextBoxColumn45,
            this.dataGridViewTextBoxColumn46,
            this.Column20,
            this.Column21,
            this.dataGridViewTextBoxColumn47,
            this.dataGridViewTextBoxColumn48,
            this.Column13,
            this.dataGridViewTextBoxColumn49,
            this.dataGridViewTextBoxColumn50,
            this.dataGridViewTextBoxColumn51,
            this.dataGridViewTextBoxColumn52,
            this.dataGridViewTextBoxColumn53,
            this.colCod,
            this.colShipping4,
            this.colExplain4,
            this.Column42,
            this.colWeight4});
            this.lvTakeOut.ContextMenuStrip = this.contextMenuStrip1;
            this.lvTakeOut.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvTakeOut.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.lvTakeOut.Location = new System.Drawing.Point(0, 0);
            this.lvTakeOut.Name = "lvTakeOut";
            this.lvTakeOut.RowHeadersVisible = false;
            this.lvTakeOut.RowHeadersWidth = 20;
            this.lvTakeOut.RowTemplate.Height = 25;
            this.lvTakeOut.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.lvTakeOut.Size = new System.Drawing.Size(1330, 162);
            this.lvTakeOut.TabIndex = 2;
            this.lvTakeOut.DoubleClick += new System.EventHandler(this.lvTakeOut_DoubleClick);
            this.lvTakeOut.ColumnDisplayIndexChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.lvWaitSended_ColumnDisplayIndexChanged);
            this.lvTakeOut.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.lvWaitSended_CellClick);
            this.lvTakeOut.CurrentCellDirtyStateChanged += new System.EventHandler(this.grdTrades_CurrentCellDirtyStateChanged);
            this.lvTakeOut.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.lvWaitSended_DataError);
            this.lvTakeOut.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvWaitSended_KeyDown);
            this.lvTakeOut.SelectionChanged += new System.EventHandler(this.lvWaitSended_SelectionChanged);
            // 
            // dataGridViewCheckBoxColumn3
            // 
            this.dataGridViewCheckBoxColumn3.FalseValue = "False";
            this.dataGridViewCheckBoxColumn3.Frozen = true;
            this.dataGridViewCheckBoxColumn3.HeaderText = "";
            this.dataGridViewCheckBoxColumn3.MinimumWidth = 22;
            this.dataGridViewCheckBoxColumn3.Name = "dataGridViewCheckBoxColumn3";
            this.dataGridViewCheckBoxColumn3.TrueValue = "True";
            this.dataGridViewCheckBoxColumn3.Width = 22;
            // 
            // colShop4
            // 
            this.colShop4.HeaderText = "店铺名";
            this.colShop4.Name = "colShop4";
            this.colShop4.ReadOnly = true;
            this.colShop4.Visible = false;
            // 
            // dataGridViewTextBoxColumn39
            // 
            this.dataGridViewTextBoxColumn39.HeaderText = "宝贝标题";
            this.dataGridViewTextBoxColumn39.Name = "dataGridViewTextBoxColumn39";
            this.dataGridViewTextBoxColumn39.ReadOnly = true;
            this.dataGridViewTextBoxColumn39.Width = 290;
            // 
            // dataGridViewTextBoxColumn40
            // 
            this.dataGridViewTextBoxColumn40.HeaderText = "买家会员名";
            this.dataGridViewTextBoxColumn40.Name = "dataGridViewTextBoxColumn40";
            this.dataGridViewTextBoxColumn40.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn41
            // 
            this.dataGridViewTextBoxColumn41.HeaderText = "快递单";
            this.dataGridViewTextBoxColumn41.Name = "dataGridViewTextBoxColumn41";
            this.dataGridViewTextBoxColumn41.ReadOnly = true;
            this.dataGridViewTextBoxColumn41.Width = 80;
            // 
            // dataGridViewTextBoxColumn42
            // 
            this.dataGridViewTextBoxColumn42.HeaderText = "发货单";
            this.dataGridViewTextBoxColumn42.Name = "dataGridViewTextBoxColumn42";
            this.dataGridViewTextBoxColumn42.ReadOnly = true;
            this.dataGridViewTextBoxColumn42.Width = 130;
            // 
            // dataGridViewTextBoxColumn43
            // 
            this.dataGridViewTextBoxColumn43.HeaderText = "发货状态";
            this.dataGridViewTextBoxColumn43.Name = "dataGridViewTextBoxColumn43";
            this.dataGridViewTextBoxColumn43.ReadOnly = true;
            this.dataGridViewTextBoxColumn43.Width = 130;
            // 
            // colCompany4
            // 
            this.colCompany4.HeaderText = "物流公司";
            this.colCompany4.Name = "colCompany4";
            this.colCompany4.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colCompany4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.colCompany4.Width = 80;
            // 
            // colCheckExpress4
            // 
            this.colCheckExpress4.HeaderText = "";
            this.colCheckExpress4.Name = "colCheckExpress4";
            this.colCheckExpress4.Visible = false;
            this.colCheckExpress4.Width = 20;
            // 
            // dataGridViewTextBoxColumn45
            // 
            this.dataGridViewTextBoxColumn45.HeaderText = "运单号";
            this.dataGridViewTextBoxColumn45.Name = "dataGridViewTextBoxColumn45";
            // 
            // dataGridViewTextBoxColumn46
            // 
            this.dataGridViewTextBoxColumn46.HeaderText = "出库状态";
            this.dataGridViewTextBoxColumn46.Name = "dataGridViewTextBoxColumn46";
            this.dataGridViewTextBoxColumn46.ReadOnly = true;
            this.dataGridViewTextBoxColumn46.Width = 80;
            // 
            // Column20
            // 
            this.Column20.HeaderText = "买家留言";
            this.Column20.Name = "Column20";
            this.Column20.ReadOnly = true;
            this.Column20.Width = 150;
            // 
            // Column21
            // 
            this.Column21.HeaderText = "备注";
            this.Column21.Name = "Column21";
            this.Column21.ReadOnly = true;
            this.Column21.Width = 120;
            // 
            // dataGridViewTextBoxColumn47
            // 
            this.dataGridViewTextBoxColumn47.HeaderText = "收货人";
            this.dataGridViewTextBoxColumn47.Name = "dataGridViewTextBoxColumn47";
            this.dataGridViewTextBoxColumn47.ReadOnly = true;
            this.dataGridViewTextBoxColumn47.Width = 80;
            // 
            // dataGridViewTextBoxColumn48
            // 
            this.dataGridViewTextBoxColumn48.HeaderText = "付款时间";
            this.dataGridViewTextBoxColumn48.Name = "dataGridViewTextBoxColumn48";
            this.dataGridViewTextBoxColumn48.ReadOnly = true;
            // 
            // Column13
            // 
            this.Column13.HeaderText = "退款状态";
            this.Column13.Name = "Column13";
            this.Column13.ReadOnly = true;
            this.Column13.Width = 80;
            // 
            // dataGridViewTextBoxColumn49
            // 
            dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn49.DefaultCellStyle = dataGridViewCellStyle19;
            this.dataGridViewTextBoxColumn49.HeaderText = "数量";
            this.dataGridViewTextBoxColumn49.Name = "dataGridViewTextBoxColumn49";
            this.dataGridViewTextBoxColumn49.ReadOnly = true;
            this.dataGridViewTextBoxColumn49.Width = 60;
            // 
            // dataGridViewTextBoxColumn50
            // 
            dataGridViewCellStyle20.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn50.DefaultCellStyle = dataGridViewCellStyle20;
            this.dataGridViewTextBoxColumn50.HeaderText = "交易金额";
            this.dataGridViewTextBoxColumn50.Name = "dataGridViewTextBoxColumn50";
            this.dataGridViewTextBoxColumn50.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn51
            // 
            dataGridViewCellStyle21.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn51.DefaultCellStyle = dataGridViewCellStyle21;
            this.dataGridViewTextBoxColumn51.HeaderText = "邮费";
            this.dataGridViewTextBoxColumn51.Name = "dataGridViewTextBoxColumn51";
            this.dataGridViewTextBoxColumn51.ReadOnly = true;
            this.dataGridViewTextBoxColumn51.Width = 60;
            // 
            // dataGridViewTextBoxColumn52
            // 
            this.dataGridViewTextBoxColumn52.HeaderText = "收货地址";
            this.dataGridViewTextBoxColumn52.Name = "dataGridViewTextBoxColumn52";
            this.dataGridViewTextBoxColumn52.ReadOnly = true;
            this.dataGridViewTextBoxColumn52.Width = 200;
            // 
            // dataGridViewTextBoxColumn53
            // 
            this.dataGridViewTextBoxColumn53.HeaderText = "邮编";
            this.dataGridViewTextBoxColumn53.Name = "dataGridViewTextBoxColumn53";
            this.dataGridViewTextBoxColumn53.ReadOnly = true;
            this.dataGridViewTextBoxColumn53.Width = 60;
            // 
            // colCod
            // 
            dataGridViewCellStyle22.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colCod.DefaultCellStyle = dataGridViewCellStyle22;
            this.colCod.HeaderText = "货到付款";
            this.colCod.Name = "colCod";
            this.colCod.ReadOnly = true;
            this.colCod.Width = 80;
            // 
            // colShipping4
            // 
            dataGridViewCellStyle23.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colShipping4.DefaultCellStyle = dataGridViewCellStyle23;
            this.colShipping4.HeaderText = "物流方式";
            this.colShipping4.Name = "colShipping4";
            this.colShipping4.ReadOnly = true;
            this.colShipping4.Width = 80;
            // 
            // colExplain4
            // 
            this.colExplain4.HeaderText = "商品清单";
            this.colExplain4.Name = "colExplain4";
            this.colExplain4.ReadOnly = true;
            // 
            // Column42
            // 
            this.Column42.HeaderText = "订单状态";
            this.Column42.Name = "Column42";
            this.Column42.ReadOnly = true;
            this.Column42.Width = 80;
            // 
            // colWeight4
            // 
            dataGridViewCellStyle24.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colWeight4.DefaultCellStyle = dataGridViewCellStyle24;
            this.colWeight4.HeaderText = "重量";
            this.colWeight4.Name = "colWeight4";
            this.colWeight4.Width = 60;
            // 
            // tabAllRefund
            // 
            this.tabAllRefund.Controls.Add(this.chkHeader5);
            this.tabAllRefund.Controls.Add(this.grdAllRefunds);
            this.tabAllRefund.Location = new System.Drawing.Point(4, 22);
            this.tabAllRefund.Name = "tabAllRefund";
            this.tabAllRefund.Size = new System.Drawing.Size(1330, 162);
            this.tabAllRefund.TabIndex = 4;
            this.tabAllRefund.Text = "退款单...";
            this.tabAllRefund.UseVisualStyleBackColor = true;
            // 
            // chkHeader5
            // 
            this.chkHeader5.AutoSize = true;
            this.chkHeader5.Location = new System.Drawing.Point(6, 4);
            this.chkHeader5.Name = "chkHeader5";
            this.chkHeader5.Size = new System.Drawing.Size(15, 14);
            this.chkHeader5.TabIndex = 3;
            this.chkHeader5.UseVisualStyleBackColor = true;
            this.chkHeader5.CheckedChanged += new System.EventHandler(this.chkHeader1_CheckedChanged);
            // 
            // grdAllRefunds
            // 
            this.grdAllRefunds.AllowUserToAddRows = false;
            this.grdAllRefunds.AllowUserToDeleteRows = false;
            this.grdAllRefunds.AllowUserToOrderColumns = true;
            this.grdAllRefunds.BackgroundColor = System.Drawing.Color.White;
            this.grdAllRefunds.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdAllRefunds.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewCheckBoxColumn5,
            this.colShop5,
            this.dataGridViewTextBoxColumn57,
            this.dataGridViewTextBoxColumn68,
            this.dataGridViewTextBoxColumn58,
            this.Column38,
            this.dataGridViewTextBoxColumn61,
            this.dataGridViewTextBoxColumn62,
            this.dataGridViewTextBoxColumn63,
            this.dataGridViewTextBoxColumn64,
            this.dataGridViewTextBoxColumn65,
            this.colRefundGoods,
            this.dataGridViewTextBoxColumn66,
            this.dataGridViewTextBoxColumn67,
            this.dataGridViewTextBoxColumn69,
            this.dataGridViewTextBoxColumn70,
            this.Column43});
            this.grdAllRefunds.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdAllRefunds.Location = new System.Drawing.Point(0, 0);
            this.grdAllRefunds.Name = "grdAllRefunds";
            this.grdAllRefunds.RowHeadersVisible = false;
            this.grdAllRefunds.RowHeadersWidth = 20;
            this.grdAllRefunds.RowTemplate.Height = 23;
            this.grdAllRefunds.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdAllRefunds.Size = new System.Drawing.Size(1330, 162);
            this.grdAllRefunds.TabIndex = 2;
            this.grdAllRefunds.MouseClick += new System.Windows.Forms.MouseEventHandler(this.grdRefund_MouseClick);
            this.grdAllRefunds.ColumnDisplayIndexChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.lvWaitSended_ColumnDisplayIndexChanged);
            this.grdAllRefunds.CurrentCellDirtyStateChanged += new System.EventHandler(this.grdTrades_CurrentCellDirtyStateChanged);
            this.grdAllRefunds.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvWaitSended_KeyDown);
            this.grdAllRefunds.SelectionChanged += new System.EventHandler(this.grdAllRefunds_SelectionChanged);
            // 
            // dataGridViewCheckBoxColumn5
            // 
            this.dataGridViewCheckBoxColumn5.FalseValue = "False";
            this.dataGridViewCheckBoxColumn5.HeaderText = "";
            this.dataGridViewCheckBoxColumn5.MinimumWidth = 22;
            this.dataGridViewCheckBoxColumn5.Name = "dataGridViewCheckBoxColumn5";
            this.dataGridViewCheckBoxColumn5.TrueValue = "True";
            this.dataGridViewCheckBoxColumn5.Width = 22;
            // 
            // colShop5
            // 
            this.colShop5.HeaderText = "店铺名";
            this.colShop5.Name = "colShop5";
            this.colShop5.ReadOnly = true;
            this.colShop5.Visible = false;
            // 
            // dataGridViewTextBoxColumn57
            // 
            this.dataGridViewTextBoxColumn57.HeaderText = "退款单号";
            this.dataGridViewTextBoxColumn57.Name = "dataGridViewTextBoxColumn57";
            this.dataGridViewTextBoxColumn57.ReadOnly = true;
            this.dataGridViewTextBoxColumn57.Width = 80;
            // 
            // dataGridViewTextBoxColumn68
            // 
            dataGridViewCellStyle25.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.dataGridViewTextBoxColumn68.DefaultCellStyle = dataGridViewCellStyle25;
            this.dataGridViewTextBoxColumn68.HeaderText = "买家会员名";
            this.dataGridViewTextBoxColumn68.Name = "dataGridViewTextBoxColumn68";
            this.dataGridViewTextBoxColumn68.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn58
            // 
            this.dataGridViewTextBoxColumn58.HeaderText = "商品标题";
            this.dataGridViewTextBoxColumn58.Name = "dataGridViewTextBoxColumn58";
            this.dataGridViewTextBoxColumn58.ReadOnly = true;
            this.dataGridViewTextBoxColumn58.Width = 250;
            // 
            // Column38
            // 
            dataGridViewCellStyle26.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.Column38.DefaultCellStyle = dataGridViewCellStyle26;
            this.Column38.HeaderText = "订单总金额";
            this.Column38.Name = "Column38";
            this.Column38.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn61
            // 
            dataGridViewCellStyle27.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn61.DefaultCellStyle = dataGridViewCellStyle27;
            this.dataGridViewTextBoxColumn61.HeaderText = "退还金额";
            this.dataGridViewTextBoxColumn61.Name = "dataGridViewTextBoxColumn61";
            this.dataGridViewTextBoxColumn61.ReadOnly = true;
            this.dataGridViewTextBoxColumn61.Width = 80;
            // 
            // dataGridViewTextBoxColumn62
            // 
            dataGridViewCellStyle28.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn62.DefaultCellStyle = dataGridViewCellStyle28;
            this.dataGridViewTextBoxColumn62.HeaderText = "申请时间";
            this.dataGridViewTextBoxColumn62.Name = "dataGridViewTextBoxColumn62";
            this.dataGridViewTextBoxColumn62.ReadOnly = true;
            this.dataGridViewTextBoxColumn62.Width = 120;
            // 
            // dataGridViewTextBoxColumn63
            // 
            dataGridViewCellStyle29.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn63.DefaultCellStyle = dataGridViewCellStyle29;
            this.dataGridViewTextBoxColumn63.HeaderText = "订单状态";
            this.dataGridViewTextBoxColumn63.Name = "dataGridViewTextBoxColumn63";
            this.dataGridViewTextBoxColumn63.ReadOnly = true;
            this.dataGridViewTextBoxColumn63.Width = 80;
            // 
            // dataGridViewTextBoxColumn64
            // 
            dataGridViewCellStyle30.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn64.DefaultCellStyle = dataGridViewCellStyle30;
            this.dataGridViewTextBoxColumn64.HeaderText = "退款状态";
            this.dataGridViewTextBoxColumn64.Name = "dataGridViewTextBoxColumn64";
            this.dataGridViewTextBoxColumn64.ReadOnly = true;
            this.dataGridViewTextBoxColumn64.Width = 80;
            // 
            // dataGridViewTextBoxColumn65
            // 
            dataGridViewCellStyle31.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn65.DefaultCellStyle = dataGridViewCellStyle31;
            this.dataGridViewTextBoxColumn65.HeaderText = "货物状态";
            this.dataGridViewTextBoxColumn65.Name = "dataGridViewTextBoxColumn65";
            this.dataGridViewTextBoxColumn65.ReadOnly = true;
            this.dataGridViewTextBoxColumn65.Width = 80;
            // 
            // colRefundGoods
            // 
            this.colRefundGoods.HeaderText = "入库状态";
            this.colRefundGoods.Name = "colRefundGoods";
            this.colRefundGoods.ReadOnly = true;
            this.colRefundGoods.Width = 130;
            // 
            // dataGridViewTextBoxColumn66
            // 
            this.dataGridViewTextBoxColumn66.HeaderText = "退款原因";
            this.dataGridViewTextBoxColumn66.Name = "dataGridViewTextBoxColumn66";
            this.dataGridViewTextBoxColumn66.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn67
            // 
            this.dataGridViewTextBoxColumn67.HeaderText = "退款说明";
            this.dataGridViewTextBoxColumn67.Name = "dataGridViewTextBoxColumn67";
            this.dataGridViewTextBoxColumn67.ReadOnly = true;
            this.dataGridViewTextBoxColumn67.Width = 150;
            // 
            // dataGridViewTextBoxColumn69
            // 
            this.dataGridViewTextBoxColumn69.HeaderText = "物流公司";
            this.dataGridViewTextBoxColumn69.Name = "dataGridViewTextBoxColumn69";
            this.dataGridViewTextBoxColumn69.ReadOnly = true;
            this.dataGridViewTextBoxColumn69.Width = 80;
            // 
            // dataGridViewTextBoxColumn70
            // 
            this.dataGridViewTextBoxColumn70.HeaderText = "退货运单号";
            this.dataGridViewTextBoxColumn70.Name = "dataGridViewTextBoxColumn70";
            this.dataGridViewTextBoxColumn70.ReadOnly = true;
            // 
            // Column43
            // 
            this.Column43.HeaderText = "订单编号";
            this.Column43.Name = "Column43";
            this.Column43.ReadOnly = true;
            // 
            // tabContainerBottom
            // 
            this.tabContainerBottom.Controls.Add(this.tabTradeInfo);
            this.tabContainerBottom.Controls.Add(this.tabPage1);
            this.tabContainerBottom.Controls.Add(this.tabHadRefund);
            this.tabContainerBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabContainerBottom.Enabled = false;
            this.tabContainerBottom.Location = new System.Drawing.Point(0, 0);
            this.tabContainerBottom.Name = "tabContainerBottom";
            this.tabContainerBottom.SelectedIndex = 0;
            this.tabContainerBottom.Size = new System.Drawing.Size(1338, 263);
            this.tabContainerBottom.TabIndex = 16;
            this.tabContainerBottom.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabContainerBottom_Selected);
            // 
            // tabTradeInfo
            // 
            this.tabTradeInfo.Controls.Add(this.picOrderItem);
            this.tabTradeInfo.Controls.Add(this.pnlOrders);
            this.tabTradeInfo.Controls.Add(this.panel4);
            this.tabTradeInfo.Location = new System.Drawing.Point(4, 22);
            this.tabTradeInfo.Name = "tabTradeInfo";
            this.tabTradeInfo.Padding = new System.Windows.Forms.Padding(3);
            this.tabTradeInfo.Size = new System.Drawing.Size(1330, 237);
            this.tabTradeInfo.TabIndex = 0;
            this.tabTradeInfo.Text = "订单详情";
            this.tabTradeInfo.UseVisualStyleBackColor = true;
            // 
            // picOrderItem
            // 
            this.picOrderItem.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.picOrderItem.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picOrderItem.ErrorImage = global::Evmenia.DranoNo.Windows.Properties.Resources.icom_alert;
            this.picOrderItem.InitialImage = global::Evmenia.DranoNo.Windows.Properties.Resources.loading;
            this.picOrderItem.Location = new System.Drawing.Point(194, -137);
            this.picOrderItem.Name = "picOrderItem";
            this.picOrderItem.Size = new System.Drawing.Size(100, 100);
            this.picOrderItem.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picOrderItem.TabIndex = 6;
            this.picOrderItem.TabStop = false;
            this.picOrderItem.Visible = false;
            // 
            // pnlOrders
            // 
            this.pnlOrders.Controls.Add(this.grdOrders);
            this.pnlOrders.Controls.Add(this.pnlOrderAction);
            this.pnlOrders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOrders.Location = new System.Drawing.Point(3, 95);
            this.pnlOrders.Name = "pnlOrders";
            this.pnlOrders.Size = new System.Drawing.Size(1324, 139);
            this.pnlOrders.TabIndex = 1;
            // 
            // grdOrders
            // 
            this.grdOrders.AllowUserToAddRows = false;
            this.grdOrders.AllowUserToDeleteRows = false;
            this.grdOrders.AllowUserToOrderColumns = true;
            this.grdOrders.BackgroundColor = System.Drawing.Color.White;
            this.grdOrders.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdOrders.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colItemPic,
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column5,
            this.Column6,
            this.Column9,
            this.Column7,
            this.Column44,
            this.Column8,
            this.colStockoutTip,
            this.Column45,
            this.Column46});
            this.grdOrders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdOrders.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.grdOrders.Location = new System.Drawing.Point(0, 0);
            this.grdOrders.MultiSelect = false;
            this.grdOrders.Name = "grdOrders";
            this.grdOrders.RowHeadersVisible = false;
            this.grdOrders.RowHeadersWidth = 20;
            this.grdOrders.RowTemplate.Height = 23;
            this.grdOrders.Size = new System.Drawing.Size(1286, 139);
            this.grdOrders.TabIndex = 0;
            this.grdOrders.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdOrders_CellValueChanged);
            this.grdOrders.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdOrders_CellMouseLeave);
            this.grdOrders.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdOrders_CellMouseEnter);
            this.grdOrders.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdOrders_CellClick);
            // 
            // colItemPic
            // 
            this.colItemPic.Description = "点击看宝贝图片";
            this.colItemPic.FillWeight = 20F;
            this.colItemPic.Frozen = true;
            this.colItemPic.HeaderText = "";
            this.colItemPic.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.icon_viewpic16;
            this.colItemPic.Name = "colItemPic";
            this.colItemPic.ReadOnly = true;
            this.colItemPic.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colItemPic.ToolTipText = "点击看宝贝图片";
            this.colItemPic.Width = 20;
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Column1.Frozen = true;
            this.Column1.HeaderText = "宝贝标题";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 330;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "简称(可改)";
            this.Column2.Name = "Column2";
            this.Column2.Width = 150;
            // 
            // Column3
            // 
            this.Column3.HeaderText = "商家编码(可改)";
            this.Column3.Name = "Column3";
            this.Column3.Width = 115;
            // 
            // Column4
            // 
            this.Column4.HeaderText = "规格属性(点击可改)";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.Width = 150;
            // 
            // Column5
            // 
            this.Column5.HeaderText = "单价";
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            this.Column5.Width = 70;
            // 
            // Column6
            // 
            this.Column6.HeaderText = "数量";
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            this.Column6.Width = 70;
            // 
            // Column9
            // 
            this.Column9.HeaderText = "折后金额";
            this.Column9.Name = "Column9";
            this.Column9.ReadOnly = true;
            this.Column9.Width = 80;
            // 
            // Column7
            // 
            this.Column7.HeaderText = "优惠";
            this.Column7.Name = "Column7";
            this.Column7.ReadOnly = true;
            this.Column7.Width = 70;
            // 
            // Column44
            // 
            this.Column44.HeaderText = "订单状态";
            this.Column44.Name = "Column44";
            this.Column44.ReadOnly = true;
            this.Column44.Width = 78;
            // 
            // Column8
            // 
            this.Column8.HeaderText = "退款状态";
            this.Column8.Name = "Column8";
            this.Column8.ReadOnly = true;
            this.Column8.Width = 78;
            // 
            // colStockoutTip
            // 
            this.colStockoutTip.HeaderText = "缺货提示";
            this.colStockoutTip.Name = "colStockoutTip";
            this.colStockoutTip.ReadOnly = true;
            this.colStockoutTip.Width = 78;
            // 
            // Column45
            // 
            this.Column45.HeaderText = "物流公司";
            this.Column45.Name = "Column45";
            this.Column45.ReadOnly = true;
            this.Column45.Width = 78;
            // 
            // Column46
            // 
            this.Column46.HeaderText = "运单号";
            this.Column46.Name = "Column46";
            this.Column46.ReadOnly = true;
            this.Column46.Width = 80;
            // 
            // pnlOrderAction
            // 
            this.pnlOrderAction.Controls.Add(this.btnSplitOrder);
            this.pnlOrderAction.Controls.Add(this.btnDelOrder);
            this.pnlOrderAction.Controls.Add(this.btnAddOrder);
            this.pnlOrderAction.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlOrderAction.Location = new System.Drawing.Point(1286, 0);
            this.pnlOrderAction.Name = "pnlOrderAction";
            this.pnlOrderAction.Size = new System.Drawing.Size(38, 139);
            this.pnlOrderAction.TabIndex = 1;
            // 
            // btnSplitOrder
            // 
            this.btnSplitOrder.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnSplitOrder.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.icon_split_16;
            this.btnSplitOrder.Location = new System.Drawing.Point(5, 58);
            this.btnSplitOrder.Name = "btnSplitOrder";
            this.btnSplitOrder.Size = new System.Drawing.Size(27, 23);
            this.btnSplitOrder.TabIndex = 22;
            this.toolTip1.SetToolTip(this.btnSplitOrder, "拆分发货");
            this.btnSplitOrder.UseVisualStyleBackColor = true;
            this.btnSplitOrder.Click += new System.EventHandler(this.btnSplitOrder_Click);
            // 
            // btnDelOrder
            // 
            this.btnDelOrder.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnDelOrder.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.btn_del_16;
            this.btnDelOrder.Location = new System.Drawing.Point(5, 32);
            this.btnDelOrder.Name = "btnDelOrder";
            this.btnDelOrder.Size = new System.Drawing.Size(27, 23);
            this.btnDelOrder.TabIndex = 21;
            this.toolTip1.SetToolTip(this.btnDelOrder, "删除选定行");
            this.btnDelOrder.UseVisualStyleBackColor = true;
            this.btnDelOrder.Click += new System.EventHandler(this.btnDelOrder_Click);
            // 
            // btnAddOrder
            // 
            this.btnAddOrder.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnAddOrder.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.btn_add16;
            this.btnAddOrder.Location = new System.Drawing.Point(4, 6);
            this.btnAddOrder.Name = "btnAddOrder";
            this.btnAddOrder.Size = new System.Drawing.Size(27, 23);
            this.btnAddOrder.TabIndex = 20;
            this.toolTip1.SetToolTip(this.btnAddOrder, "添加商品行");
            this.btnAddOrder.UseVisualStyleBackColor = true;
            this.btnAddOrder.Click += new System.EventHandler(this.btnAddOrder_Click);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.panel6);
            this.panel4.Controls.Add(this.label11);
            this.panel4.Controls.Add(this.btnMemo);
            this.panel4.Controls.Add(this.iconFlag);
            this.panel4.Controls.Add(this.txtBuyerNick);
            this.panel4.Controls.Add(this.label6);
            this.panel4.Controls.Add(this.label13);
            this.panel4.Controls.Add(this.txtAlipayUser);
            this.panel4.Controls.Add(this.label9);
            this.panel4.Controls.Add(this.label10);
            this.panel4.Controls.Add(this.txtCreateTime);
            this.panel4.Controls.Add(this.txtBuyerMsg);
            this.panel4.Controls.Add(this.txtAlipayNO);
            this.panel4.Controls.Add(this.label23);
            this.panel4.Controls.Add(this.label35);
            this.panel4.Controls.Add(this.label14);
            this.panel4.Controls.Add(this.txtMemo);
            this.panel4.Controls.Add(this.label12);
            this.panel4.Controls.Add(this.txtDiscountFee);
            this.panel4.Controls.Add(this.txtPostFee);
            this.panel4.Controls.Add(this.label24);
            this.panel4.Controls.Add(this.label8);
            this.panel4.Controls.Add(this.txtPayment);
            this.panel4.Controls.Add(this.txtMoney);
            this.panel4.Controls.Add(this.txtPayTime);
            this.panel4.Controls.Add(this.txtTID);
            this.panel4.Controls.Add(this.label7);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(3, 3);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(1324, 92);
            this.panel4.TabIndex = 4;
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.picWangWang);
            this.panel6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panel6.Location = new System.Drawing.Point(210, 13);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(16, 16);
            this.panel6.TabIndex = 5;
            this.toolTip1.SetToolTip(this.panel6, "发送旺旺信息");
            this.panel6.Click += new System.EventHandler(this.picWangWang_Click);
            // 
            // picWangWang
            // 
            this.picWangWang.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picWangWang.Enabled = false;
            this.picWangWang.Location = new System.Drawing.Point(0, 0);
            this.picWangWang.Name = "picWangWang";
            this.picWangWang.Size = new System.Drawing.Size(16, 16);
            this.picWangWang.TabIndex = 4;
            this.picWangWang.TabStop = false;
            this.toolTip1.SetToolTip(this.picWangWang, "发送旺旺信息");
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(239, 42);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(53, 12);
            this.label11.TabIndex = 0;
            this.label11.Text = "付款时间";
            // 
            // btnMemo
            // 
            this.btnMemo.Location = new System.Drawing.Point(806, 65);
            this.btnMemo.Name = "btnMemo";
            this.btnMemo.Size = new System.Drawing.Size(74, 23);
            this.btnMemo.TabIndex = 2;
            this.btnMemo.Text = "修改备注";
            this.btnMemo.UseVisualStyleBackColor = true;
            this.btnMemo.Click += new System.EventHandler(this.btnMemo_Click);
            // 
            // iconFlag
            // 
            this.iconFlag.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.op_memo_0;
            this.iconFlag.Location = new System.Drawing.Point(517, 71);
            this.iconFlag.Name = "iconFlag";
            this.iconFlag.Size = new System.Drawing.Size(12, 12);
            this.iconFlag.TabIndex = 3;
            this.iconFlag.TabStop = false;
            // 
            // txtBuyerNick
            // 
            this.txtBuyerNick.Location = new System.Drawing.Point(65, 11);
            this.txtBuyerNick.Name = "txtBuyerNick";
            this.txtBuyerNick.ReadOnly = true;
            this.txtBuyerNick.Size = new System.Drawing.Size(142, 21);
            this.txtBuyerNick.TabIndex = 1;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 15);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 0;
            this.label6.Text = "买家昵称";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(687, 42);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(53, 12);
            this.label13.TabIndex = 0;
            this.label13.Text = "成交时间";
            // 
            // txtAlipayUser
            // 
            this.txtAlipayUser.Location = new System.Drawing.Point(65, 38);
            this.txtAlipayUser.Name = "txtAlipayUser";
            this.txtAlipayUser.ReadOnly = true;
            this.txtAlipayUser.Size = new System.Drawing.Size(142, 21);
            this.txtAlipayUser.TabIndex = 1;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(675, 15);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(65, 12);
            this.label9.TabIndex = 0;
            this.label9.Text = "交易流水号";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(13, 42);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(41, 12);
            this.label10.TabIndex = 0;
            this.label10.Text = "支付宝";
            // 
            // txtCreateTime
            // 
            this.txtCreateTime.Location = new System.Drawing.Point(743, 38);
            this.txtCreateTime.Name = "txtCreateTime";
            this.txtCreateTime.ReadOnly = true;
            this.txtCreateTime.Size = new System.Drawing.Size(142, 21);
            this.txtCreateTime.TabIndex = 1;
            // 
            // txtBuyerMsg
            // 
            this.txtBuyerMsg.BackColor = System.Drawing.SystemColors.Control;
            this.txtBuyerMsg.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtBuyerMsg.ForeColor = System.Drawing.Color.Firebrick;
            this.txtBuyerMsg.Location = new System.Drawing.Point(65, 67);
            this.txtBuyerMsg.Name = "txtBuyerMsg";
            this.txtBuyerMsg.ReadOnly = true;
            this.txtBuyerMsg.Size = new System.Drawing.Size(364, 21);
            this.txtBuyerMsg.TabIndex = 1;
            // 
            // txtAlipayNO
            // 
            this.txtAlipayNO.Location = new System.Drawing.Point(743, 11);
            this.txtAlipayNO.Name = "txtAlipayNO";
            this.txtAlipayNO.ReadOnly = true;
            this.txtAlipayNO.Size = new System.Drawing.Size(142, 21);
            this.txtAlipayNO.TabIndex = 1;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(5, 71);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(53, 12);
            this.label23.TabIndex = 0;
            this.label23.Text = "买家留言";
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(454, 42);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(53, 12);
            this.label35.TabIndex = 0;
            this.label35.Text = "整单优惠";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(582, 15);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(29, 12);
            this.label14.TabIndex = 0;
            this.label14.Text = "运费";
            // 
            // txtMemo
            // 
            this.txtMemo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtMemo.Location = new System.Drawing.Point(513, 67);
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.ReadOnly = true;
            this.txtMemo.Size = new System.Drawing.Size(286, 21);
            this.txtMemo.TabIndex = 1;
            this.txtMemo.Text = "   备注内容";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(461, 16);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(41, 12);
            this.label12.TabIndex = 0;
            this.label12.Text = "总金额";
            // 
            // txtDiscountFee
            // 
            this.txtDiscountFee.Location = new System.Drawing.Point(508, 38);
            this.txtDiscountFee.Name = "txtDiscountFee";
            this.txtDiscountFee.ReadOnly = true;
            this.txtDiscountFee.Size = new System.Drawing.Size(49, 21);
            this.txtDiscountFee.TabIndex = 1;
            // 
            // txtPostFee
            // 
            this.txtPostFee.Location = new System.Drawing.Point(615, 11);
            this.txtPostFee.Name = "txtPostFee";
            this.txtPostFee.ReadOnly = true;
            this.txtPostFee.Size = new System.Drawing.Size(47, 21);
            this.txtPostFee.TabIndex = 1;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(454, 71);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(53, 12);
            this.label24.TabIndex = 0;
            this.label24.Text = "我的备注";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(239, 15);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(53, 12);
            this.label8.TabIndex = 0;
            this.label8.Text = "订单编号";
            // 
            // txtPayment
            // 
            this.txtPayment.Location = new System.Drawing.Point(615, 38);
            this.txtPayment.Name = "txtPayment";
            this.txtPayment.ReadOnly = true;
            this.txtPayment.Size = new System.Drawing.Size(47, 21);
            this.txtPayment.TabIndex = 1;
            // 
            // txtMoney
            // 
            this.txtMoney.Location = new System.Drawing.Point(508, 12);
            this.txtMoney.Name = "txtMoney";
            this.txtMoney.ReadOnly = true;
            this.txtMoney.Size = new System.Drawing.Size(49, 21);
            this.txtMoney.TabIndex = 1;
            // 
            // txtPayTime
            // 
            this.txtPayTime.Location = new System.Drawing.Point(297, 38);
            this.txtPayTime.Name = "txtPayTime";
            this.txtPayTime.ReadOnly = true;
            this.txtPayTime.Size = new System.Drawing.Size(142, 21);
            this.txtPayTime.TabIndex = 1;
            // 
            // txtTID
            // 
            this.txtTID.Location = new System.Drawing.Point(297, 11);
            this.txtTID.Name = "txtTID";
            this.txtTID.ReadOnly = true;
            this.txtTID.Size = new System.Drawing.Size(142, 21);
            this.txtTID.TabIndex = 1;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(570, 42);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(41, 12);
            this.label7.TabIndex = 0;
            this.label7.Text = "实收款";
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.flowLayoutPanel1);
            this.tabPage1.Controls.Add(this.btnReSendWare);
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Controls.Add(this.groupBox2);
            this.tabPage1.Controls.Add(this.chkOfflineSendWare);
            this.tabPage1.Controls.Add(this.btnSendWare);
            this.tabPage1.Controls.Add(this.cmbCompany);
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.txtExpressCode);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(6);
            this.tabPage1.Size = new System.Drawing.Size(1330, 237);
            this.tabPage1.TabIndex = 1;
            this.tabPage1.Text = "物流信息";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // btnRecycleCode
            // 
            this.btnRecycleCode.Location = new System.Drawing.Point(246, 3);
            this.btnRecycleCode.Name = "btnRecycleCode";
            this.btnRecycleCode.Size = new System.Drawing.Size(68, 23);
            this.btnRecycleCode.TabIndex = 1;
            this.btnRecycleCode.Text = "取消运单";
            this.btnRecycleCode.UseVisualStyleBackColor = true;
            this.btnRecycleCode.Click += new System.EventHandler(this.btnRecycleCode_Click);
            // 
            // btnReSendWare
            // 
            this.btnReSendWare.Location = new System.Drawing.Point(402, 12);
            this.btnReSendWare.Name = "btnReSendWare";
            this.btnReSendWare.Size = new System.Drawing.Size(75, 23);
            this.btnReSendWare.TabIndex = 10;
            this.btnReSendWare.Text = "修改运单";
            this.btnReSendWare.UseVisualStyleBackColor = true;
            this.btnReSendWare.Click += new System.EventHandler(this.btnReSendWare_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnSaveWeight);
            this.groupBox1.Controls.Add(this.label41);
            this.groupBox1.Controls.Add(this.label39);
            this.groupBox1.Controls.Add(this.label40);
            this.groupBox1.Controls.Add(this.label38);
            this.groupBox1.Controls.Add(this.txtFreightCost);
            this.groupBox1.Controls.Add(this.txtWeight);
            this.groupBox1.Location = new System.Drawing.Point(852, 39);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(137, 106);
            this.groupBox1.TabIndex = 9;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "称重";
            // 
            // btnSaveWeight
            // 
            this.btnSaveWeight.Location = new System.Drawing.Point(13, 74);
            this.btnSaveWeight.Name = "btnSaveWeight";
            this.btnSaveWeight.Size = new System.Drawing.Size(118, 23);
            this.btnSaveWeight.TabIndex = 12;
            this.btnSaveWeight.Text = "保存重量";
            this.btnSaveWeight.UseVisualStyleBackColor = true;
            this.btnSaveWeight.Click += new System.EventHandler(this.btnSaveWeight_Click);
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(116, PAGE_SIZE);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(17, 12);
            this.label41.TabIndex = 11;
            this.label41.Text = "元";
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(112, 25);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(17, 12);
            this.label39.TabIndex = 11;
            this.label39.Text = "KG";
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(11, PAGE_SIZE);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(53, 12);
            this.label40.TabIndex = 9;
            this.label40.Text = "运费成本";
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(30, 25);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(29, 12);
            this.label38.TabIndex = 9;
            this.label38.Text = "重量";
            // 
            // txtFreightCost
            // 
            this.txtFreightCost.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtFreightCost.Location = new System.Drawing.Point(65, 46);
            this.txtFreightCost.Match = "";
            this.txtFreightCost.MatchMessage = "格式错误，请重输";
            this.txtFreightCost.MustInput = false;
            this.txtFreightCost.Name = "txtFreightCost";
            this.txtFreightCost.NoInputMessage = "请输入";
            this.txtFreightCost.ReadOnly = true;
            this.txtFreightCost.Size = new System.Drawing.Size(45, 21);
            this.txtFreightCost.TabIndex = 10;
            // 
            // txtWeight
            // 
            this.txtWeight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtWeight.Location = new System.Drawing.Point(65, 20);
            this.txtWeight.Match = "";
            this.txtWeight.MatchMessage = "格式错误，请重输";
            this.txtWeight.MustInput = false;
            this.txtWeight.Name = "txtWeight";
            this.txtWeight.NoInputMessage = "请输入";
            this.txtWeight.Size = new System.Drawing.Size(45, 21);
            this.txtWeight.TabIndex = 10;
            this.txtWeight.TextChanged += new System.EventHandler(this.txtWeight_TextChanged);
            this.txtWeight.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtWeight_KeyDown);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label22);
            this.groupBox2.Controls.Add(this.txtInvoiceName);
            this.groupBox2.Controls.Add(this.btnUpdateAddress);
            this.groupBox2.Controls.Add(this.label15);
            this.groupBox2.Controls.Add(this.label21);
            this.groupBox2.Controls.Add(this.label16);
            this.groupBox2.Controls.Add(this.label20);
            this.groupBox2.Controls.Add(this.label17);
            this.groupBox2.Controls.Add(this.txtReceiverPhone);
            this.groupBox2.Controls.Add(this.txtReceiverCompany);
            this.groupBox2.Controls.Add(this.txtReceiverDict);
            this.groupBox2.Controls.Add(this.txtReceiverAddress);
            this.groupBox2.Controls.Add(this.txtReceiverCity);
            this.groupBox2.Controls.Add(this.txtReceiverState);
            this.groupBox2.Controls.Add(this.txtReceiverMobile);
            this.groupBox2.Controls.Add(this.label19);
            this.groupBox2.Controls.Add(this.txtReceiverZip);
            this.groupBox2.Controls.Add(this.label18);
            this.groupBox2.Controls.Add(this.txtReceiverName);
            this.groupBox2.Location = new System.Drawing.Point(6, 39);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(840, 106);
            this.groupBox2.TabIndex = 7;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "收货信息";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(15, 79);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(53, 12);
            this.label22.TabIndex = 18;
            this.label22.Text = "发票抬头";
            // 
            // txtInvoiceName
            // 
            this.txtInvoiceName.Location = new System.Drawing.Point(73, 75);
            this.txtInvoiceName.Name = "txtInvoiceName";
            this.txtInvoiceName.ReadOnly = true;
            this.txtInvoiceName.Size = new System.Drawing.Size(241, 21);
            this.txtInvoiceName.TabIndex = 21;
            // 
            // btnUpdateAddress
            // 
            this.btnUpdateAddress.Location = new System.Drawing.Point(731, 46);
            this.btnUpdateAddress.Name = "btnUpdateAddress";
            this.btnUpdateAddress.Size = new System.Drawing.Size(90, PAGE_SIZE);
            this.btnUpdateAddress.TabIndex = 6;
            this.btnUpdateAddress.Text = "修改收货地址";
            this.btnUpdateAddress.UseVisualStyleBackColor = true;
            this.btnUpdateAddress.Click += new System.EventHandler(this.btnUpdateAddress_Click);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(359, 79);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(53, 12);
            this.label15.TabIndex = 17;
            this.label15.Text = "单位名称";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(359, PAGE_SIZE);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(53, 12);
            this.label21.TabIndex = 17;
            this.label21.Text = "街道地址";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(359, 22);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(53, 12);
            this.label16.TabIndex = 17;
            this.label16.Text = "所在地区";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(179, PAGE_SIZE);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(29, 12);
            this.label20.TabIndex = 16;
            this.label20.Text = "电话";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(167, 22);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(41, 12);
            this.label17.TabIndex = 16;
            this.label17.Text = "手机号";
            // 
            // txtReceiverPhone
            // 
            this.txtReceiverPhone.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtReceiverPhone.Location = new System.Drawing.Point(214, 46);
            this.txtReceiverPhone.Name = "txtReceiverPhone";
            this.txtReceiverPhone.Size = new System.Drawing.Size(100, 21);
            this.txtReceiverPhone.TabIndex = 20;
            // 
            // txtReceiverCompany
            // 
            this.txtReceiverCompany.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtReceiverCompany.Location = new System.Drawing.Point(418, 75);
            this.txtReceiverCompany.Name = "txtReceiverCompany";
            this.txtReceiverCompany.ReadOnly = true;
            this.txtReceiverCompany.Size = new System.Drawing.Size(307, 21);
            this.txtReceiverCompany.TabIndex = 20;
            this.txtReceiverCompany.TextChanged += new System.EventHandler(this.txtReceiverCompany_TextChanged);
            // 
            // txtReceiverDict
            // 
            this.txtReceiverDict.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtReceiverDict.Location = new System.Drawing.Point(691, 18);
            this.txtReceiverDict.Name = "txtReceiverDict";
            this.txtReceiverDict.Size = new System.Drawing.Size(130, 21);
            this.txtReceiverDict.TabIndex = 20;
            // 
            // txtReceiverAddress
            // 
            this.txtReceiverAddress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtReceiverAddress.Location = new System.Drawing.Point(418, 46);
            this.txtReceiverAddress.Name = "txtReceiverAddress";
            this.txtReceiverAddress.Size = new System.Drawing.Size(307, 21);
            this.txtReceiverAddress.TabIndex = 20;
            // 
            // txtReceiverCity
            // 
            this.txtReceiverCity.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtReceiverCity.Location = new System.Drawing.Point(555, 18);
            this.txtReceiverCity.Name = "txtReceiverCity";
            this.txtReceiverCity.Size = new System.Drawing.Size(130, 21);
            this.txtReceiverCity.TabIndex = 20;
            // 
            // txtReceiverState
            // 
            this.txtReceiverState.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtReceiverState.Location = new System.Drawing.Point(418, 18);
            this.txtReceiverState.Name = "txtReceiverState";
            this.txtReceiverState.Size = new System.Drawing.Size(130, 21);
            this.txtReceiverState.TabIndex = 20;
            // 
            // txtReceiverMobile
            // 
            this.txtReceiverMobile.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtReceiverMobile.Location = new System.Drawing.Point(214, 18);
            this.txtReceiverMobile.Name = "txtReceiverMobile";
            this.txtReceiverMobile.Size = new System.Drawing.Size(100, 21);
            this.txtReceiverMobile.TabIndex = 20;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(38, PAGE_SIZE);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(29, 12);
            this.label19.TabIndex = 15;
            this.label19.Text = "邮编";
            // 
            // txtReceiverZip
            // 
            this.txtReceiverZip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtReceiverZip.Location = new System.Drawing.Point(73, 46);
            this.txtReceiverZip.Name = "txtReceiverZip";
            this.txtReceiverZip.Size = new System.Drawing.Size(80, 21);
            this.txtReceiverZip.TabIndex = 19;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(27, 22);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(41, 12);
            this.label18.TabIndex = 15;
            this.label18.Text = "收货人";
            // 
            // txtReceiverName
            // 
            this.txtReceiverName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtReceiverName.Location = new System.Drawing.Point(73, 18);
            this.txtReceiverName.Name = "txtReceiverName";
            this.txtReceiverName.Size = new System.Drawing.Size(80, 21);
            this.txtReceiverName.TabIndex = 19;
            // 
            // btnPrintExpress
            // 
            this.btnPrintExpress.Location = new System.Drawing.Point(165, 3);
            this.btnPrintExpress.Name = "btnPrintExpress";
            this.btnPrintExpress.Size = new System.Drawing.Size(75, 23);
            this.btnPrintExpress.TabIndex = 6;
            this.btnPrintExpress.Text = "打印快递单";
            this.btnPrintExpress.UseVisualStyleBackColor = true;
            this.btnPrintExpress.Click += new System.EventHandler(this.btnPrintExpress_Click);
            // 
            // btnViewStockform
            // 
            this.btnViewStockform.Location = new System.Drawing.Point(3, 3);
            this.btnViewStockform.Name = "btnViewStockform";
            this.btnViewStockform.Size = new System.Drawing.Size(75, 23);
            this.btnViewStockform.TabIndex = 6;
            this.btnViewStockform.Text = "查看出库单";
            this.btnViewStockform.UseVisualStyleBackColor = true;
            this.btnViewStockform.Click += new System.EventHandler(this.btnViewStockform_Click);
            // 
            // btnExport
            // 
            this.btnExport.Location = new System.Drawing.Point(84, 3);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(75, 23);
            this.btnExport.TabIndex = 6;
            this.btnExport.Text = "生成出库单";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // chkOfflineSendWare
            // 
            this.chkOfflineSendWare.AutoSize = true;
            this.chkOfflineSendWare.Location = new System.Drawing.Point(483, 16);
            this.chkOfflineSendWare.Name = "chkOfflineSendWare";
            this.chkOfflineSendWare.Size = new System.Drawing.Size(96, 16);
            this.chkOfflineSendWare.TabIndex = 8;
            this.chkOfflineSendWare.Text = "自己联系物流";
            this.chkOfflineSendWare.UseVisualStyleBackColor = true;
            // 
            // btnSendWare
            // 
            this.btnSendWare.Location = new System.Drawing.Point(402, 11);
            this.btnSendWare.Name = "btnSendWare";
            this.btnSendWare.Size = new System.Drawing.Size(75, 23);
            this.btnSendWare.TabIndex = 6;
            this.btnSendWare.Text = "立即发货";
            this.btnSendWare.UseVisualStyleBackColor = true;
            this.btnSendWare.Click += new System.EventHandler(this.btnSendWare_Click);
            // 
            // cmbCompany
            // 
            this.cmbCompany.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCompany.FormattingEnabled = true;
            this.cmbCompany.Location = new System.Drawing.Point(69, 13);
            this.cmbCompany.Name = "cmbCompany";
            this.cmbCompany.Size = new System.Drawing.Size(142, 20);
            this.cmbCompany.TabIndex = 5;
            this.cmbCompany.SelectedIndexChanged += new System.EventHandler(this.cmbCompany_SelectedIndexChanged);
            this.cmbCompany.DropDownClosed += new System.EventHandler(this.cmbCompany_DropDownClosed);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(225, 17);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 12);
            this.label5.TabIndex = 3;
            this.label5.Text = "运单号";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(13, 17);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 2;
            this.label4.Text = "物流公司";
            // 
            // txtExpressCode
            // 
            this.txtExpressCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtExpressCode.Location = new System.Drawing.Point(269, 13);
            this.txtExpressCode.Name = "txtExpressCode";
            this.txtExpressCode.Size = new System.Drawing.Size(128, 21);
            this.txtExpressCode.TabIndex = 4;
            this.txtExpressCode.Leave += new System.EventHandler(this.txtExpressCode_Leave);
            this.txtExpressCode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtExpressCode_KeyPress);
            // 
            // tabHadRefund
            // 
            this.tabHadRefund.Controls.Add(this.chkRefund);
            this.tabHadRefund.Controls.Add(this.grdRefund);
            this.tabHadRefund.Controls.Add(this.panel5);
            this.tabHadRefund.Location = new System.Drawing.Point(4, 22);
            this.tabHadRefund.Name = "tabHadRefund";
            this.tabHadRefund.Size = new System.Drawing.Size(1330, 237);
            this.tabHadRefund.TabIndex = 2;
            this.tabHadRefund.Text = "退货处理";
            this.tabHadRefund.UseVisualStyleBackColor = true;
            // 
            // chkRefund
            // 
            this.chkRefund.AutoSize = true;
            this.chkRefund.Location = new System.Drawing.Point(9, 37);
            this.chkRefund.Name = "chkRefund";
            this.chkRefund.Size = new System.Drawing.Size(15, 14);
            this.chkRefund.TabIndex = 1;
            this.chkRefund.UseVisualStyleBackColor = true;
            this.chkRefund.CheckedChanged += new System.EventHandler(this.chkRefund_CheckedChanged);
            // 
            // grdRefund
            // 
            this.grdRefund.AllowUserToAddRows = false;
            this.grdRefund.AllowUserToDeleteRows = false;
            this.grdRefund.BackgroundColor = System.Drawing.Color.White;
            this.grdRefund.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdRefund.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column35,
            this.Column22,
            this.Column30,
            this.Column31,
            this.Column32,
            this.Column27,
            this.Column23,
            this.Column24,
            this.Column25,
            this.Column26,
            this.colRefundGoods2,
            this.Column28,
            this.Column29,
            this.Column36,
            this.Column33,
            this.Column34,
            this.Column37});
            this.grdRefund.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdRefund.Location = new System.Drawing.Point(0, 33);
            this.grdRefund.Name = "grdRefund";
            this.grdRefund.RowHeadersVisible = false;
            this.grdRefund.RowHeadersWidth = 20;
            this.grdRefund.RowTemplate.Height = 23;
            this.grdRefund.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdRefund.Size = new System.Drawing.Size(1330, 204);
            this.grdRefund.TabIndex = 0;
            this.grdRefund.MouseClick += new System.Windows.Forms.MouseEventHandler(this.grdRefund_MouseClick);
            // 
            // Column35
            // 
            this.Column35.FalseValue = "False";
            this.Column35.Frozen = true;
            this.Column35.HeaderText = "";
            this.Column35.Name = "Column35";
            this.Column35.TrueValue = "True";
            this.Column35.Width = 30;
            // 
            // Column22
            // 
            this.Column22.HeaderText = "退款单号";
            this.Column22.Name = "Column22";
            this.Column22.ReadOnly = true;
            this.Column22.Width = 80;
            // 
            // Column30
            // 
            this.Column30.HeaderText = "商品标题";
            this.Column30.Name = "Column30";
            this.Column30.ReadOnly = true;
            this.Column30.Width = 250;
            // 
            // Column31
            // 
            dataGridViewCellStyle32.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.Column31.DefaultCellStyle = dataGridViewCellStyle32;
            this.Column31.HeaderText = "价格";
            this.Column31.Name = "Column31";
            this.Column31.ReadOnly = true;
            this.Column31.Width = 60;
            // 
            // Column32
            // 
            dataGridViewCellStyle33.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.Column32.DefaultCellStyle = dataGridViewCellStyle33;
            this.Column32.HeaderText = "数量";
            this.Column32.Name = "Column32";
            this.Column32.ReadOnly = true;
            this.Column32.Width = 60;
            // 
            // Column27
            // 
            dataGridViewCellStyle34.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.Column27.DefaultCellStyle = dataGridViewCellStyle34;
            this.Column27.HeaderText = "退还金额";
            this.Column27.Name = "Column27";
            this.Column27.ReadOnly = true;
            this.Column27.Width = 80;
            // 
            // Column23
            // 
            dataGridViewCellStyle35.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column23.DefaultCellStyle = dataGridViewCellStyle35;
            this.Column23.HeaderText = "申请时间";
            this.Column23.Name = "Column23";
            this.Column23.ReadOnly = true;
            this.Column23.Width = 120;
            // 
            // Column24
            // 
            dataGridViewCellStyle36.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column24.DefaultCellStyle = dataGridViewCellStyle36;
            this.Column24.HeaderText = "订单状态";
            this.Column24.Name = "Column24";
            this.Column24.ReadOnly = true;
            this.Column24.Width = 80;
            // 
            // Column25
            // 
            dataGridViewCellStyle37.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column25.DefaultCellStyle = dataGridViewCellStyle37;
            this.Column25.HeaderText = "退款状态";
            this.Column25.Name = "Column25";
            this.Column25.ReadOnly = true;
            this.Column25.Width = 80;
            // 
            // Column26
            // 
            dataGridViewCellStyle38.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column26.DefaultCellStyle = dataGridViewCellStyle38;
            this.Column26.HeaderText = "货物状态";
            this.Column26.Name = "Column26";
            this.Column26.ReadOnly = true;
            this.Column26.Width = 80;
            // 
            // colRefundGoods2
            // 
            this.colRefundGoods2.HeaderText = "入库状态";
            this.colRefundGoods2.Name = "colRefundGoods2";
            this.colRefundGoods2.ReadOnly = true;
            this.colRefundGoods2.Width = 130;
            // 
            // Column28
            // 
            this.Column28.HeaderText = "退款原因";
            this.Column28.Name = "Column28";
            this.Column28.ReadOnly = true;
            // 
            // Column29
            // 
            this.Column29.HeaderText = "退款说明";
            this.Column29.Name = "Column29";
            this.Column29.ReadOnly = true;
            // 
            // Column36
            // 
            dataGridViewCellStyle39.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column36.DefaultCellStyle = dataGridViewCellStyle39;
            this.Column36.HeaderText = "退货时间";
            this.Column36.Name = "Column36";
            this.Column36.ReadOnly = true;
            this.Column36.Width = 120;
            // 
            // Column33
            // 
            this.Column33.HeaderText = "物流公司";
            this.Column33.Name = "Column33";
            this.Column33.ReadOnly = true;
            this.Column33.Width = 80;
            // 
            // Column34
            // 
            this.Column34.HeaderText = "运单号";
            this.Column34.Name = "Column34";
            this.Column34.ReadOnly = true;
            this.Column34.Width = 80;
            // 
            // Column37
            // 
            this.Column37.HeaderText = "超时提示";
            this.Column37.Name = "Column37";
            this.Column37.ReadOnly = true;
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.SystemColors.Control;
            this.panel5.Controls.Add(this.btnViewRefund);
            this.panel5.Controls.Add(this.btnRefundMsg);
            this.panel5.Controls.Add(this.btnBuildRefundForm);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Location = new System.Drawing.Point(0, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(1330, 33);
            this.panel5.TabIndex = 2;
            // 
            // btnViewRefund
            // 
            this.btnViewRefund.Location = new System.Drawing.Point(250, 5);
            this.btnViewRefund.Name = "btnViewRefund";
            this.btnViewRefund.Size = new System.Drawing.Size(120, 23);
            this.btnViewRefund.TabIndex = 0;
            this.btnViewRefund.Text = "在浏览器查看详情";
            this.btnViewRefund.UseVisualStyleBackColor = true;
            this.btnViewRefund.Click += new System.EventHandler(this.btnViewRefund_Click);
            // 
            // btnRefundMsg
            // 
            this.btnRefundMsg.Location = new System.Drawing.Point(150, 5);
            this.btnRefundMsg.Name = "btnRefundMsg";
            this.btnRefundMsg.Size = new System.Drawing.Size(91, 23);
            this.btnRefundMsg.TabIndex = 0;
            this.btnRefundMsg.Text = "退款留言";
            this.btnRefundMsg.UseVisualStyleBackColor = true;
            this.btnRefundMsg.Click += new System.EventHandler(this.btnRefundMsg_Click);
            // 
            // btnBuildRefundForm
            // 
            this.btnBuildRefundForm.Location = new System.Drawing.Point(6, 5);
            this.btnBuildRefundForm.Name = "btnBuildRefundForm";
            this.btnBuildRefundForm.Size = new System.Drawing.Size(138, 23);
            this.btnBuildRefundForm.TabIndex = 0;
            this.btnBuildRefundForm.Text = "生成退货入库单";
            this.btnBuildRefundForm.UseVisualStyleBackColor = true;
            this.btnBuildRefundForm.Click += new System.EventHandler(this.btnBuildRefundForm_Click);
            // 
            // columnHeader31
            // 
            this.columnHeader31.Text = "订单标题";
            this.columnHeader31.Width = 250;
            // 
            // columnHeader32
            // 
            this.columnHeader32.Text = "买家会员名";
            this.columnHeader32.Width = 100;
            // 
            // columnHeader33
            // 
            this.columnHeader33.Text = "快递单";
            this.columnHeader33.Width = 100;
            // 
            // columnHeader34
            // 
            this.columnHeader34.Text = "发货单";
            this.columnHeader34.Width = 80;
            // 
            // columnHeader35
            // 
            this.columnHeader35.Text = "发货状态";
            this.columnHeader35.Width = 80;
            // 
            // columnHeader36
            // 
            this.columnHeader36.Text = "物流公司";
            this.columnHeader36.Width = 80;
            // 
            // columnHeader37
            // 
            this.columnHeader37.Text = "运单号";
            this.columnHeader37.Width = 80;
            // 
            // columnHeader38
            // 
            this.columnHeader38.Text = "出库状态";
            this.columnHeader38.Width = 80;
            // 
            // columnHeader39
            // 
            this.columnHeader39.Text = "收货人";
            this.columnHeader39.Width = 80;
            // 
            // columnHeader40
            // 
            this.columnHeader40.Text = "付款时间";
            this.columnHeader40.Width = 100;
            // 
            // columnHeader41
            // 
            this.columnHeader41.Text = "数量";
            this.columnHeader41.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // columnHeader42
            // 
            this.columnHeader42.Text = "交易金额";
            this.columnHeader42.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader42.Width = 80;
            // 
            // columnHeader43
            // 
            this.columnHeader43.Text = "邮费";
            this.columnHeader43.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // columnHeader44
            // 
            this.columnHeader44.Text = "收货地址";
            this.columnHeader44.Width = 300;
            // 
            // columnHeader45
            // 
            this.columnHeader45.Text = "邮编";
            // 
            // pnlTradeTip
            // 
            this.pnlTradeTip.AutoScroll = true;
            this.pnlTradeTip.BackColor = System.Drawing.Color.Linen;
            this.pnlTradeTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlTradeTip.Controls.Add(this.pnlTradeTipContainer);
            this.pnlTradeTip.Controls.Add(this.panel3);
            this.pnlTradeTip.Controls.Add(this.panel2);
            this.pnlTradeTip.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTradeTip.Location = new System.Drawing.Point(8, 92);
            this.pnlTradeTip.Name = "pnlTradeTip";
            this.pnlTradeTip.Size = new System.Drawing.Size(1338, 52);
            this.pnlTradeTip.TabIndex = 14;
            this.pnlTradeTip.Visible = false;
            // 
            // pnlTradeTipContainer
            // 
            this.pnlTradeTipContainer.AutoScroll = true;
            this.pnlTradeTipContainer.BackColor = System.Drawing.Color.Linen;
            this.pnlTradeTipContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTradeTipContainer.Location = new System.Drawing.Point(38, 0);
            this.pnlTradeTipContainer.Name = "pnlTradeTipContainer";
            this.pnlTradeTipContainer.Size = new System.Drawing.Size(1269, PAGE_SIZE);
            this.pnlTradeTipContainer.TabIndex = 2;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.btnCloseTip);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel3.Location = new System.Drawing.Point(1307, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(29, PAGE_SIZE);
            this.panel3.TabIndex = 0;
            // 
            // btnCloseTip
            // 
            this.btnCloseTip.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCloseTip.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.btn_close16;
            this.btnCloseTip.Location = new System.Drawing.Point(6, 6);
            this.btnCloseTip.Name = "btnCloseTip";
            this.btnCloseTip.Size = new System.Drawing.Size(16, 16);
            this.btnCloseTip.TabIndex = 1;
            this.btnCloseTip.TabStop = false;
            this.btnCloseTip.Click += new System.EventHandler(this.btnCloseTip_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.pictureBox1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(38, PAGE_SIZE);
            this.panel2.TabIndex = 3;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.icom_alert;
            this.pictureBox1.Location = new System.Drawing.Point(6, 5);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(24, 24);
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // printDialog1
            // 
            this.printDialog1.UseEXDialog = true;
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 90000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(8, 144);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tabContainer);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.tabContainerBottom);
            this.splitContainer1.Size = new System.Drawing.Size(1338, 455);
            this.splitContainer1.SplitterDistance = 188;
            this.splitContainer1.TabIndex = 14;
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuSetPutined,
            this.menuSetNoPutined,
            this.menuViewPutinForm});
            this.contextMenuStrip2.Name = "contextMenuStrip1";
            this.contextMenuStrip2.Size = new System.Drawing.Size(181, 70);
            this.contextMenuStrip2.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip2_Opening);
            // 
            // menuSetPutined
            // 
            this.menuSetPutined.Name = "menuSetPutined";
            this.menuSetPutined.Size = new System.Drawing.Size(180, 22);
            this.menuSetPutined.Text = "√标志订单为已入库";
            this.menuSetPutined.Click += new System.EventHandler(this.menuSetPutined_Click);
            // 
            // menuSetNoPutined
            // 
            this.menuSetNoPutined.Name = "menuSetNoPutined";
            this.menuSetNoPutined.Size = new System.Drawing.Size(180, 22);
            this.menuSetNoPutined.Text = "□标志订单为未入库";
            this.menuSetNoPutined.Click += new System.EventHandler(this.menuSetNoPutined_Click);
            // 
            // menuViewPutinForm
            // 
            this.menuViewPutinForm.Name = "menuViewPutinForm";
            this.menuViewPutinForm.Size = new System.Drawing.Size(180, 22);
            this.menuViewPutinForm.Text = "查看入库单";
            this.menuViewPutinForm.Click += new System.EventHandler(this.menuViewPutinForm_Click);
            // 
            // timer2
            // 
            this.timer2.Enabled = true;
            this.timer2.Interval = 500;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.btnViewStockform);
            this.flowLayoutPanel1.Controls.Add(this.btnExport);
            this.flowLayoutPanel1.Controls.Add(this.btnPrintExpress);
            this.flowLayoutPanel1.Controls.Add(this.btnRecycleCode);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(578, 8);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(342, 30);
            this.flowLayoutPanel1.TabIndex = 11;
            // 
            // FrmImportTaobaoOrder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1354, 599);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.pnlTradeTip);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip1);
            this.Icon = global::Evmenia.DranoNo.Windows.Properties.Resources.app;
            this.Name = "FrmImportTaobaoOrder";
            this.Padding = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "下载淘宝订单";
            this.Load += new System.EventHandler(this.FrmImportTaobaoOrder_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmImportTaobaoOrder_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmImportTaobaoOrder_FormClosing);
            this.panel1.ResumeLayout(false);
            this.pnlRefundSearch.ResumeLayout(false);
            this.pnlRefundSearch.PerformLayout();
            this.pnlTradeSearch.ResumeLayout(false);
            this.pnlBuyer.ResumeLayout(false);
            this.pnlBuyer.PerformLayout();
            this.pnlTradeId.ResumeLayout(false);
            this.pnlTradeId.PerformLayout();
            this.pnlMailNum.ResumeLayout(false);
            this.pnlMailNum.PerformLayout();
            this.pnlMobile.ResumeLayout(false);
            this.pnlMobile.PerformLayout();
            this.pnlProduct.ResumeLayout(false);
            this.pnlProduct.PerformLayout();
            this.pnlLogisticsCompany.ResumeLayout(false);
            this.pnlLogisticsCompany.PerformLayout();
            this.pnlStatus.ResumeLayout(false);
            this.pnlStatus.PerformLayout();
            this.pnlMemo.ResumeLayout(false);
            this.pnlMemo.PerformLayout();
            this.pnlCreateDate.ResumeLayout(false);
            this.pnlCreateDate.PerformLayout();
            this.pnlSearchButton.ResumeLayout(false);
            this.pnlAreaFilter.ResumeLayout(false);
            this.pnlAutoFill.ResumeLayout(false);
            this.pnlAutoFill.PerformLayout();
            this.panel14.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnUISetting)).EndInit();
            this.pnlShops.ResumeLayout(false);
            this.pnlShops.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.tabContainer.ResumeLayout(false);
            this.tabWaitSended.ResumeLayout(false);
            this.tabWaitSended.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lvWaitSended)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.tabSended.ResumeLayout(false);
            this.tabSended.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lvSended)).EndInit();
            this.tabWaitOut.ResumeLayout(false);
            this.tabWaitOut.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lvWaitOut)).EndInit();
            this.tabTakeOut.ResumeLayout(false);
            this.tabTakeOut.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lvTakeOut)).EndInit();
            this.tabAllRefund.ResumeLayout(false);
            this.tabAllRefund.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdAllRefunds)).EndInit();
            this.tabContainerBottom.ResumeLayout(false);
            this.tabTradeInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picOrderItem)).EndInit();
            this.pnlOrders.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdOrders)).EndInit();
            this.pnlOrderAction.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picWangWang)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iconFlag)).EndInit();
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tabHadRefund.ResumeLayout(false);
            this.tabHadRefund.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdRefund)).EndInit();
            this.panel5.ResumeLayout(false);
            this.pnlTradeTip.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnCloseTip)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.contextMenuStrip2.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

#pragma warning restore 1591
