namespace Evmenia.DranoNo.Windows.WinForms {
    partial class DlgPrintReceipt {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.label2 = new System.Windows.Forms.Label();
            this.grpOption = new System.Windows.Forms.GroupBox();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.rdoMergeAll = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.btnDesign = new System.Windows.Forms.Button();
            this.btnRecover = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnPreview = new System.Windows.Forms.Button();
            this.labTotalCount = new System.Windows.Forms.Label();
            this.lstPrinter = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.btnSetting = new System.Windows.Forms.Button();
            this.txtTitle = new Evmenia.DranoNo.Windows.WinForms.FormatTextBox();
            this.btnOrganInfo = new System.Windows.Forms.Button();
            this.grpOption.SuspendLayout();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(21, 26);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "标题：";
            // 
            // grpOption
            // 
            this.grpOption.Controls.Add(this.radioButton2);
            this.grpOption.Controls.Add(this.radioButton3);
            this.grpOption.Controls.Add(this.rdoMergeAll);
            this.grpOption.Controls.Add(this.radioButton1);
            this.grpOption.Location = new System.Drawing.Point(23, 45);
            this.grpOption.Name = "grpOption";
            this.grpOption.Size = new System.Drawing.Size(187, 107);
            this.grpOption.TabIndex = 6;
            this.grpOption.TabStop = false;
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Checked = true;
            this.radioButton2.Location = new System.Drawing.Point(10, 38);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(107, 16);
            this.radioButton2.TabIndex = 1;
            this.radioButton2.TabStop = true;
            this.radioButton2.Tag = "SameBuyerAndReceiver";
            this.radioButton2.Text = "相同收货人合并";
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // radioButton3
            // 
            this.radioButton3.AutoSize = true;
            this.radioButton3.Location = new System.Drawing.Point(10, 82);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(167, 16);
            this.radioButton3.TabIndex = 0;
            this.radioButton3.Tag = "None";
            this.radioButton3.Text = "不合并，每个订单独占一页";
            this.radioButton3.UseVisualStyleBackColor = true;
            // 
            // rdoMergeAll
            // 
            this.rdoMergeAll.AutoSize = true;
            this.rdoMergeAll.Location = new System.Drawing.Point(10, 60);
            this.rdoMergeAll.Name = "rdoMergeAll";
            this.rdoMergeAll.Size = new System.Drawing.Size(71, 16);
            this.rdoMergeAll.TabIndex = 0;
            this.rdoMergeAll.Tag = "All";
            this.rdoMergeAll.Text = "全部合并";
            this.rdoMergeAll.UseVisualStyleBackColor = true;
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new System.Drawing.Point(10, 16);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(95, 16);
            this.radioButton1.TabIndex = 0;
            this.radioButton1.Tag = "SameBuyer";
            this.radioButton1.Text = "同ID买家合并";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // btnDesign
            // 
            this.btnDesign.Location = new System.Drawing.Point(228, 53);
            this.btnDesign.Name = "btnDesign";
            this.btnDesign.Size = new System.Drawing.Size(142, 25);
            this.btnDesign.TabIndex = 8;
            this.btnDesign.Text = "发货单报表设计(&D)";
            this.btnDesign.UseVisualStyleBackColor = true;
            this.btnDesign.Click += new System.EventHandler(this.btnDesign_Click);
            // 
            // btnRecover
            // 
            this.btnRecover.Location = new System.Drawing.Point(227, 86);
            this.btnRecover.Name = "btnRecover";
            this.btnRecover.Size = new System.Drawing.Size(142, 25);
            this.btnRecover.TabIndex = 8;
            this.btnRecover.Text = "恢复默认报表模板(&R)";
            this.btnRecover.UseVisualStyleBackColor = true;
            this.btnRecover.Click += new System.EventHandler(this.btnRecover_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.btn_print;
            this.btnPrint.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPrint.Location = new System.Drawing.Point(53, 220);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(126, 40);
            this.btnPrint.TabIndex = 8;
            this.btnPrint.Text = "     立即打印(&P)";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnPreview
            // 
            this.btnPreview.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.icon_find;
            this.btnPreview.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPreview.Location = new System.Drawing.Point(192, 220);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(126, 40);
            this.btnPreview.TabIndex = 8;
            this.btnPreview.Text = "     打印预览(&V)";
            this.btnPreview.UseVisualStyleBackColor = true;
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // labTotalCount
            // 
            this.labTotalCount.AutoSize = true;
            this.labTotalCount.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labTotalCount.ForeColor = System.Drawing.Color.Red;
            this.labTotalCount.Location = new System.Drawing.Point(112, 196);
            this.labTotalCount.Name = "labTotalCount";
            this.labTotalCount.Size = new System.Drawing.Size(170, 12);
            this.labTotalCount.TabIndex = 9;
            this.labTotalCount.Text = "本次共选择了 {0} 个订单。";
            // 
            // lstPrinter
            // 
            this.lstPrinter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lstPrinter.FormattingEnabled = true;
            this.lstPrinter.Location = new System.Drawing.Point(70, 164);
            this.lstPrinter.Name = "lstPrinter";
            this.lstPrinter.Size = new System.Drawing.Size(229, 20);
            this.lstPrinter.TabIndex = 14;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.Location = new System.Drawing.Point(19, 168);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 15;
            this.label5.Text = "打印机：";
            // 
            // btnSetting
            // 
            this.btnSetting.Location = new System.Drawing.Point(305, 162);
            this.btnSetting.Name = "btnSetting";
            this.btnSetting.Size = new System.Drawing.Size(64, 23);
            this.btnSetting.TabIndex = 16;
            this.btnSetting.Text = "设为默认";
            this.btnSetting.UseVisualStyleBackColor = true;
            this.btnSetting.Click += new System.EventHandler(this.btnSetting_Click);
            // 
            // txtTitle
            // 
            this.txtTitle.Location = new System.Drawing.Point(58, 20);
            this.txtTitle.Match = "";
            this.txtTitle.MatchMessage = "格式错误，请重输";
            this.txtTitle.MustInput = true;
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.NoInputMessage = "请输入发货单标题";
            this.txtTitle.Size = new System.Drawing.Size(312, 21);
            this.txtTitle.TabIndex = 7;
            // 
            // btnOrganInfo
            // 
            this.btnOrganInfo.Location = new System.Drawing.Point(227, 119);
            this.btnOrganInfo.Name = "btnOrganInfo";
            this.btnOrganInfo.Size = new System.Drawing.Size(142, 25);
            this.btnOrganInfo.TabIndex = 8;
            this.btnOrganInfo.Text = "修改寄件人资料(&G)";
            this.btnOrganInfo.UseVisualStyleBackColor = true;
            this.btnOrganInfo.Click += new System.EventHandler(this.btnOrganInfo_Click);
            // 
            // DlgPrintReceipt
            // 
            this.AcceptButton = this.btnPrint;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(388, 274);
            this.Controls.Add(this.btnSetting);
            this.Controls.Add(this.lstPrinter);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.labTotalCount);
            this.Controls.Add(this.btnOrganInfo);
            this.Controls.Add(this.btnRecover);
            this.Controls.Add(this.btnPreview);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.btnDesign);
            this.Controls.Add(this.txtTitle);
            this.Controls.Add(this.grpOption);
            this.Controls.Add(this.label2);
            this.Icon = global::Evmenia.DranoNo.Windows.Properties.Resources.app;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgPrintReceipt";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "打印发货单";
            this.Load += new System.EventHandler(this.DlgPrintReceipt_Load);
            this.grpOption.ResumeLayout(false);
            this.grpOption.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        protected System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox grpOption;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.RadioButton radioButton3;
        private System.Windows.Forms.RadioButton rdoMergeAll;
        private FormatTextBox txtTitle;
        private System.Windows.Forms.Button btnDesign;
        private System.Windows.Forms.Button btnRecover;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Button btnPreview;
        private System.Windows.Forms.Label labTotalCount;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.ComboBox lstPrinter;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnSetting;
        private System.Windows.Forms.Button btnOrganInfo;
    }
}
