namespace Evmenia.DranoNo.Windows.WinForms
{
    partial class DlgReplaceGoods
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
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlButtonBar = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnReceipt = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnAddCompany = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtNode = new System.Windows.Forms.TextBox();
            this.txtDate = new System.Windows.Forms.DateTimePicker();
            this.cmbWareHouse = new System.Windows.Forms.ComboBox();
            this.labNode = new System.Windows.Forms.Label();
            this.labCompany = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbOutWareHouse = new System.Windows.Forms.ComboBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabForm = new System.Windows.Forms.TabPage();
            this.txtMaster = new System.Windows.Forms.ComboBox();
            this.cmbCompany = new Evmenia.DranoNo.Windows.WinForms.MyControl.CompanyCombox(this.components);
            this.tabLogistics = new System.Windows.Forms.TabPage();
            this.txtReceiverTown = new Evmenia.DranoNo.Windows.WinForms.FormatTextBox();
            this.txtReceiverCity = new Evmenia.DranoNo.Windows.WinForms.FormatTextBox();
            this.txtReceiverProvince = new Evmenia.DranoNo.Windows.WinForms.FormatTextBox();
            this.cmbShopMail = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.txtReceiverMobile = new Evmenia.DranoNo.Windows.WinForms.FormatTextBox();
            this.txtReceiverZipcode = new Evmenia.DranoNo.Windows.WinForms.FormatTextBox();
            this.txtReceiverTel = new Evmenia.DranoNo.Windows.WinForms.FormatTextBox();
            this.txtReceiverOrgan = new Evmenia.DranoNo.Windows.WinForms.FormatTextBox();
            this.txtReceiverAddress = new Evmenia.DranoNo.Windows.WinForms.FormatTextBox();
            this.txtReceiverName = new Evmenia.DranoNo.Windows.WinForms.FormatTextBox();
            this.pnlRows = new System.Windows.Forms.FlowLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.cmbLogisticsCompany = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.btnAddRow = new System.Windows.Forms.Button();
            this.txtReplaceFreight = new Evmenia.DranoNo.Windows.WinForms.FormatTextBox();
            this.txtRefundFreight = new Evmenia.DranoNo.Windows.WinForms.FormatTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.labTotal = new System.Windows.Forms.Label();
            this.pnlButtonBar.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddCompany)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabForm.SuspendLayout();
            this.tabLogistics.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.ColumnCount = 1;
            this.pnlButtonBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlButtonBar.Controls.Add(this.flowLayoutPanel1, 0, 0);
            this.pnlButtonBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtonBar.Location = new System.Drawing.Point(10, 389);
            this.pnlButtonBar.Name = "pnlButtonBar";
            this.pnlButtonBar.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.pnlButtonBar.RowCount = 1;
            this.pnlButtonBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlButtonBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.pnlButtonBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.pnlButtonBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.pnlButtonBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.pnlButtonBar.Size = new System.Drawing.Size(880, 60);
            this.pnlButtonBar.TabIndex = 5;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.Controls.Add(this.btnOK);
            this.flowLayoutPanel1.Controls.Add(this.btnPrint);
            this.flowLayoutPanel1.Controls.Add(this.btnReceipt);
            this.flowLayoutPanel1.Controls.Add(this.btnCancel);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(206, 3);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(468, 54);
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
            // btnPrint
            // 
            this.btnPrint.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnPrint.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.btn_print;
            this.btnPrint.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPrint.Location = new System.Drawing.Point(119, 10);
            this.btnPrint.Margin = new System.Windows.Forms.Padding(10);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(105, 38);
            this.btnPrint.TabIndex = 14;
            this.btnPrint.Text = "快递单(&P)";
            this.btnPrint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnReceipt
            // 
            this.btnReceipt.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnReceipt.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.btn_receipt;
            this.btnReceipt.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnReceipt.Location = new System.Drawing.Point(244, 10);
            this.btnReceipt.Margin = new System.Windows.Forms.Padding(10);
            this.btnReceipt.Name = "btnReceipt";
            this.btnReceipt.Size = new System.Drawing.Size(105, 38);
            this.btnReceipt.TabIndex = 14;
            this.btnReceipt.Text = "发货单(&R)";
            this.btnReceipt.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnReceipt.UseVisualStyleBackColor = true;
            this.btnReceipt.Click += new System.EventHandler(this.btnReceipt_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnCancel.AutoSize = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.icon_undo;
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new System.Drawing.Point(369, 10);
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
            // btnAddCompany
            // 
            this.btnAddCompany.BackColor = System.Drawing.Color.Transparent;
            this.btnAddCompany.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAddCompany.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.btn_add16;
            this.btnAddCompany.Location = new System.Drawing.Point(180, 42);
            this.btnAddCompany.Name = "btnAddCompany";
            this.btnAddCompany.Padding = new System.Windows.Forms.Padding(2);
            this.btnAddCompany.Size = new System.Drawing.Size(20, 20);
            this.btnAddCompany.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.btnAddCompany.TabIndex = 24;
            this.btnAddCompany.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(252, 46);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 21;
            this.label1.Text = "经 办 人";
            // 
            // txtNode
            // 
            this.txtNode.Location = new System.Drawing.Point(68, 69);
            this.txtNode.Name = "txtNode";
            this.txtNode.Size = new System.Drawing.Size(574, 21);
            this.txtNode.TabIndex = 20;
            // 
            // txtDate
            // 
            this.txtDate.Location = new System.Drawing.Point(532, 11);
            this.txtDate.Name = "txtDate";
            this.txtDate.Size = new System.Drawing.Size(110, 21);
            this.txtDate.TabIndex = 16;
            // 
            // cmbWareHouse
            // 
            this.cmbWareHouse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbWareHouse.FormattingEnabled = true;
            this.cmbWareHouse.Location = new System.Drawing.Point(68, 13);
            this.cmbWareHouse.Name = "cmbWareHouse";
            this.cmbWareHouse.Size = new System.Drawing.Size(110, 20);
            this.cmbWareHouse.TabIndex = 13;
            // 
            // labNode
            // 
            this.labNode.AutoSize = true;
            this.labNode.BackColor = System.Drawing.Color.Transparent;
            this.labNode.Location = new System.Drawing.Point(8, 73);
            this.labNode.Name = "labNode";
            this.labNode.Size = new System.Drawing.Size(53, 12);
            this.labNode.TabIndex = 15;
            this.labNode.Text = "退货原由";
            // 
            // labCompany
            // 
            this.labCompany.AutoSize = true;
            this.labCompany.BackColor = System.Drawing.Color.Transparent;
            this.labCompany.Location = new System.Drawing.Point(8, 46);
            this.labCompany.Name = "labCompany";
            this.labCompany.Size = new System.Drawing.Size(53, 12);
            this.labCompany.TabIndex = 17;
            this.labCompany.Text = "客户名称";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(8, 17);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 14;
            this.label2.Text = "退货仓库";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(472, 15);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 11;
            this.label3.Text = "退货日期";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(252, 17);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 14;
            this.label4.Text = "换货仓库";
            // 
            // cmbOutWareHouse
            // 
            this.cmbOutWareHouse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOutWareHouse.FormattingEnabled = true;
            this.cmbOutWareHouse.Location = new System.Drawing.Point(312, 13);
            this.cmbOutWareHouse.Name = "cmbOutWareHouse";
            this.cmbOutWareHouse.Size = new System.Drawing.Size(110, 20);
            this.cmbOutWareHouse.TabIndex = 13;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabForm);
            this.tabControl1.Controls.Add(this.tabLogistics);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tabControl1.Location = new System.Drawing.Point(10, 268);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(880, 121);
            this.tabControl1.TabIndex = 7;
            // 
            // tabForm
            // 
            this.tabForm.Controls.Add(this.txtMaster);
            this.tabForm.Controls.Add(this.btnAddCompany);
            this.tabForm.Controls.Add(this.cmbOutWareHouse);
            this.tabForm.Controls.Add(this.label3);
            this.tabForm.Controls.Add(this.cmbCompany);
            this.tabForm.Controls.Add(this.label2);
            this.tabForm.Controls.Add(this.label1);
            this.tabForm.Controls.Add(this.label4);
            this.tabForm.Controls.Add(this.txtNode);
            this.tabForm.Controls.Add(this.labCompany);
            this.tabForm.Controls.Add(this.txtDate);
            this.tabForm.Controls.Add(this.labNode);
            this.tabForm.Controls.Add(this.cmbWareHouse);
            this.tabForm.Location = new System.Drawing.Point(4, 22);
            this.tabForm.Name = "tabForm";
            this.tabForm.Padding = new System.Windows.Forms.Padding(3);
            this.tabForm.Size = new System.Drawing.Size(872, 95);
            this.tabForm.TabIndex = 0;
            this.tabForm.Text = "单据信息";
            this.tabForm.UseVisualStyleBackColor = true;
            // 
            // txtMaster
            // 
            this.txtMaster.FormattingEnabled = true;
            this.txtMaster.Location = new System.Drawing.Point(312, 42);
            this.txtMaster.Name = "txtMaster";
            this.txtMaster.Size = new System.Drawing.Size(110, 20);
            this.txtMaster.TabIndex = 25;
            // 
            // cmbCompany
            // 
            this.cmbCompany.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cmbCompany.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbCompany.CompanyType = 2;
            this.cmbCompany.Location = new System.Drawing.Point(68, 42);
            this.cmbCompany.Name = "cmbCompany";
            this.cmbCompany.Size = new System.Drawing.Size(110, 20);
            this.cmbCompany.Sorted = true;
            this.cmbCompany.TabIndex = 18;
            // 
            // tabLogistics
            // 
            this.tabLogistics.Controls.Add(this.txtReceiverTown);
            this.tabLogistics.Controls.Add(this.txtReceiverCity);
            this.tabLogistics.Controls.Add(this.txtReceiverProvince);
            this.tabLogistics.Controls.Add(this.cmbShopMail);
            this.tabLogistics.Controls.Add(this.label7);
            this.tabLogistics.Controls.Add(this.label13);
            this.tabLogistics.Controls.Add(this.label14);
            this.tabLogistics.Controls.Add(this.label15);
            this.tabLogistics.Controls.Add(this.label12);
            this.tabLogistics.Controls.Add(this.label8);
            this.tabLogistics.Controls.Add(this.label16);
            this.tabLogistics.Controls.Add(this.label10);
            this.tabLogistics.Controls.Add(this.txtReceiverMobile);
            this.tabLogistics.Controls.Add(this.txtReceiverZipcode);
            this.tabLogistics.Controls.Add(this.txtReceiverTel);
            this.tabLogistics.Controls.Add(this.txtReceiverOrgan);
            this.tabLogistics.Controls.Add(this.txtReceiverAddress);
            this.tabLogistics.Controls.Add(this.txtReceiverName);
            this.tabLogistics.Location = new System.Drawing.Point(4, 22);
            this.tabLogistics.Name = "tabLogistics";
            this.tabLogistics.Padding = new System.Windows.Forms.Padding(3);
            this.tabLogistics.Size = new System.Drawing.Size(872, 95);
            this.tabLogistics.TabIndex = 1;
            this.tabLogistics.Text = "换货物流信息";
            this.tabLogistics.UseVisualStyleBackColor = true;
            // 
            // txtReceiverTown
            // 
            this.txtReceiverTown.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtReceiverTown.Location = new System.Drawing.Point(286, 37);
            this.txtReceiverTown.Match = "";
            this.txtReceiverTown.MatchMessage = "格式错误，请重输";
            this.txtReceiverTown.MustInput = false;
            this.txtReceiverTown.Name = "txtReceiverTown";
            this.txtReceiverTown.NoInputMessage = "请输入";
            this.txtReceiverTown.Size = new System.Drawing.Size(60, 21);
            this.txtReceiverTown.TabIndex = 9;
            // 
            // txtReceiverCity
            // 
            this.txtReceiverCity.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtReceiverCity.Location = new System.Drawing.Point(196, 37);
            this.txtReceiverCity.Match = "";
            this.txtReceiverCity.MatchMessage = "格式错误，请重输";
            this.txtReceiverCity.MustInput = false;
            this.txtReceiverCity.Name = "txtReceiverCity";
            this.txtReceiverCity.NoInputMessage = "请输入";
            this.txtReceiverCity.Size = new System.Drawing.Size(62, 21);
            this.txtReceiverCity.TabIndex = 8;
            // 
            // txtReceiverProvince
            // 
            this.txtReceiverProvince.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtReceiverProvince.Location = new System.Drawing.Point(79, 37);
            this.txtReceiverProvince.Match = "";
            this.txtReceiverProvince.MatchMessage = "格式错误，请重输";
            this.txtReceiverProvince.MustInput = false;
            this.txtReceiverProvince.Name = "txtReceiverProvince";
            this.txtReceiverProvince.NoInputMessage = "请输入";
            this.txtReceiverProvince.Size = new System.Drawing.Size(60, 21);
            this.txtReceiverProvince.TabIndex = 10;
            // 
            // cmbShopMail
            // 
            this.cmbShopMail.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbShopMail.FormattingEnabled = true;
            this.cmbShopMail.Location = new System.Drawing.Point(505, 65);
            this.cmbShopMail.Name = "cmbShopMail";
            this.cmbShopMail.Size = new System.Drawing.Size(120, 20);
            this.cmbShopMail.TabIndex = 24;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(438, 69);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 12);
            this.label7.TabIndex = 23;
            this.label7.Text = "寄件人资料";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(205, 15);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(53, 12);
            this.label13.TabIndex = 14;
            this.label13.Text = "手机号码";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(450, 10);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(53, 12);
            this.label14.TabIndex = 13;
            this.label14.Text = "邮政编码";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(607, 10);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(53, 12);
            this.label15.TabIndex = 15;
            this.label15.Text = "固定电话";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(439, 41);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(65, 12);
            this.label12.TabIndex = 4;
            this.label12.Text = "收件人单位";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(24, 68);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(53, 12);
            this.label8.TabIndex = 5;
            this.label8.Text = "街道地址";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(12, 13);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(65, 12);
            this.label16.TabIndex = 5;
            this.label16.Text = "收件人姓名";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.Location = new System.Drawing.Point(24, 40);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(353, 12);
            this.label10.TabIndex = 3;
            this.label10.Text = "收件地址           省/直辖市           地市           县区";
            // 
            // txtReceiverMobile
            // 
            this.txtReceiverMobile.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtReceiverMobile.Location = new System.Drawing.Point(260, 10);
            this.txtReceiverMobile.Match = "";
            this.txtReceiverMobile.MatchMessage = "格式错误，请重输";
            this.txtReceiverMobile.MustInput = false;
            this.txtReceiverMobile.Name = "txtReceiverMobile";
            this.txtReceiverMobile.NoInputMessage = "请输入";
            this.txtReceiverMobile.Size = new System.Drawing.Size(110, 21);
            this.txtReceiverMobile.TabIndex = 16;
            // 
            // txtReceiverZipcode
            // 
            this.txtReceiverZipcode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtReceiverZipcode.Location = new System.Drawing.Point(505, 6);
            this.txtReceiverZipcode.Match = "";
            this.txtReceiverZipcode.MatchMessage = "格式错误，请重输";
            this.txtReceiverZipcode.MustInput = false;
            this.txtReceiverZipcode.Name = "txtReceiverZipcode";
            this.txtReceiverZipcode.NoInputMessage = "请输入";
            this.txtReceiverZipcode.Size = new System.Drawing.Size(90, 21);
            this.txtReceiverZipcode.TabIndex = 17;
            // 
            // txtReceiverTel
            // 
            this.txtReceiverTel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtReceiverTel.Location = new System.Drawing.Point(662, 6);
            this.txtReceiverTel.Match = "";
            this.txtReceiverTel.MatchMessage = "格式错误，请重输";
            this.txtReceiverTel.MustInput = false;
            this.txtReceiverTel.Name = "txtReceiverTel";
            this.txtReceiverTel.NoInputMessage = "请输入";
            this.txtReceiverTel.Size = new System.Drawing.Size(90, 21);
            this.txtReceiverTel.TabIndex = 18;
            // 
            // txtReceiverOrgan
            // 
            this.txtReceiverOrgan.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtReceiverOrgan.Location = new System.Drawing.Point(505, 37);
            this.txtReceiverOrgan.Match = "";
            this.txtReceiverOrgan.MatchMessage = "格式错误，请重输";
            this.txtReceiverOrgan.MustInput = false;
            this.txtReceiverOrgan.Name = "txtReceiverOrgan";
            this.txtReceiverOrgan.NoInputMessage = "请输入";
            this.txtReceiverOrgan.Size = new System.Drawing.Size(247, 21);
            this.txtReceiverOrgan.TabIndex = 12;
            // 
            // txtReceiverAddress
            // 
            this.txtReceiverAddress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtReceiverAddress.Location = new System.Drawing.Point(79, 64);
            this.txtReceiverAddress.Match = "";
            this.txtReceiverAddress.MatchMessage = "格式错误，请重输";
            this.txtReceiverAddress.MustInput = false;
            this.txtReceiverAddress.Name = "txtReceiverAddress";
            this.txtReceiverAddress.NoInputMessage = "请输入";
            this.txtReceiverAddress.Size = new System.Drawing.Size(291, 21);
            this.txtReceiverAddress.TabIndex = 11;
            // 
            // txtReceiverName
            // 
            this.txtReceiverName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtReceiverName.Location = new System.Drawing.Point(79, 10);
            this.txtReceiverName.Match = "";
            this.txtReceiverName.MatchMessage = "格式错误，请重输";
            this.txtReceiverName.MustInput = false;
            this.txtReceiverName.Name = "txtReceiverName";
            this.txtReceiverName.NoInputMessage = "请输入";
            this.txtReceiverName.Size = new System.Drawing.Size(110, 21);
            this.txtReceiverName.TabIndex = 6;
            // 
            // pnlRows
            // 
            this.pnlRows.AutoScroll = true;
            this.pnlRows.BackColor = System.Drawing.SystemColors.Window;
            this.pnlRows.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlRows.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRows.Location = new System.Drawing.Point(10, 10);
            this.pnlRows.Name = "pnlRows";
            this.pnlRows.Size = new System.Drawing.Size(880, 225);
            this.pnlRows.TabIndex = 8;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.cmbLogisticsCompany);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.btnAddRow);
            this.panel2.Controls.Add(this.txtReplaceFreight);
            this.panel2.Controls.Add(this.txtRefundFreight);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.label20);
            this.panel2.Controls.Add(this.labTotal);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(10, 235);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(880, 33);
            this.panel2.TabIndex = 9;
            // 
            // cmbLogisticsCompany
            // 
            this.cmbLogisticsCompany.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cmbLogisticsCompany.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbLogisticsCompany.FormattingEnabled = true;
            this.cmbLogisticsCompany.Location = new System.Drawing.Point(354, 4);
            this.cmbLogisticsCompany.Name = "cmbLogisticsCompany";
            this.cmbLogisticsCompany.Size = new System.Drawing.Size(85, 20);
            this.cmbLogisticsCompany.TabIndex = 22;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(292, 8);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 12);
            this.label6.TabIndex = 23;
            this.label6.Text = "换货物流：";
            // 
            // btnAddRow
            // 
            this.btnAddRow.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnAddRow.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.btn_add16;
            this.btnAddRow.Location = new System.Drawing.Point(844, 3);
            this.btnAddRow.Name = "btnAddRow";
            this.btnAddRow.Size = new System.Drawing.Size(27, 23);
            this.btnAddRow.TabIndex = 21;
            this.btnAddRow.UseVisualStyleBackColor = true;
            this.btnAddRow.Click += new System.EventHandler(this.btnAddRow_Click);
            // 
            // txtReplaceFreight
            // 
            this.txtReplaceFreight.Location = new System.Drawing.Point(232, 4);
            this.txtReplaceFreight.Match = "num";
            this.txtReplaceFreight.MatchMessage = "格式错误，请重输";
            this.txtReplaceFreight.MustInput = true;
            this.txtReplaceFreight.Name = "txtReplaceFreight";
            this.txtReplaceFreight.NoInputMessage = "请输入";
            this.txtReplaceFreight.Size = new System.Drawing.Size(45, 21);
            this.txtReplaceFreight.TabIndex = 3;
            this.txtReplaceFreight.Text = "0";
            // 
            // txtRefundFreight
            // 
            this.txtRefundFreight.Location = new System.Drawing.Point(87, 4);
            this.txtRefundFreight.Match = "num";
            this.txtRefundFreight.MatchMessage = "格式错误，请重输";
            this.txtRefundFreight.MustInput = true;
            this.txtRefundFreight.Name = "txtRefundFreight";
            this.txtRefundFreight.NoInputMessage = "请输入";
            this.txtRefundFreight.Size = new System.Drawing.Size(45, 21);
            this.txtRefundFreight.TabIndex = 3;
            this.txtRefundFreight.Text = "0";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(145, 8);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(89, 12);
            this.label5.TabIndex = 2;
            this.label5.Text = "换货运费成本：";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(3, 8);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(89, 12);
            this.label20.TabIndex = 2;
            this.label20.Text = "退货运费成本：";
            // 
            // labTotal
            // 
            this.labTotal.AutoSize = true;
            this.labTotal.Font = new System.Drawing.Font("宋体", 9F);
            this.labTotal.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.labTotal.Location = new System.Drawing.Point(457, 8);
            this.labTotal.Name = "labTotal";
            this.labTotal.Size = new System.Drawing.Size(341, 12);
            this.labTotal.TabIndex = 0;
            this.labTotal.Text = "合计：退货数=0    退货金额=0    换货数量=0    换货金额=0";
            // 
            // DlgReplaceGoods
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(900, 449);
            this.Controls.Add(this.pnlRows);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.pnlButtonBar);
            this.Icon = global::Evmenia.DranoNo.Windows.Properties.Resources.app;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgReplaceGoods";
            this.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "退换货 - 新建";
            this.Load += new System.EventHandler(this.DlgReplaceGoods_Load);
            this.pnlButtonBar.ResumeLayout(false);
            this.pnlButtonBar.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddCompany)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabForm.ResumeLayout(false);
            this.tabForm.PerformLayout();
            this.tabLogistics.ResumeLayout(false);
            this.tabLogistics.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        protected System.Windows.Forms.TableLayoutPanel pnlButtonBar;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        protected System.Windows.Forms.Button btnOK;
        protected System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.PictureBox btnAddCompany;
        protected System.Windows.Forms.Label label1;
        public System.Windows.Forms.TextBox txtNode;
        protected System.Windows.Forms.DateTimePicker txtDate;
        protected System.Windows.Forms.ComboBox cmbOutWareHouse;
        protected System.Windows.Forms.ComboBox cmbWareHouse;
        protected System.Windows.Forms.Label labNode;
        protected System.Windows.Forms.Label labCompany;
        protected System.Windows.Forms.Label label4;
        protected System.Windows.Forms.Label label2;
        protected MyControl.CompanyCombox cmbCompany;
        protected System.Windows.Forms.Label label3;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabForm;
        private System.Windows.Forms.TabPage tabLogistics;
        private FormatTextBox txtReceiverTown;
        private FormatTextBox txtReceiverCity;
        private FormatTextBox txtReceiverProvince;
        private FormatTextBox txtReceiverOrgan;
        private FormatTextBox txtReceiverAddress;
        private FormatTextBox txtReceiverName;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label16;
        private FormatTextBox txtReceiverMobile;
        private FormatTextBox txtReceiverZipcode;
        private FormatTextBox txtReceiverTel;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Button btnReceipt;
        private System.Windows.Forms.FlowLayoutPanel pnlRows;
        private System.Windows.Forms.Panel panel2;
        private FormatTextBox txtRefundFreight;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label labTotal;
        protected System.Windows.Forms.Button btnAddRow;
        private System.Windows.Forms.ComboBox cmbShopMail;
        private System.Windows.Forms.Label label7;
        private FormatTextBox txtReplaceFreight;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox txtMaster;
        private System.Windows.Forms.ComboBox cmbLogisticsCompany;
        private System.Windows.Forms.Label label6;
    }
}
