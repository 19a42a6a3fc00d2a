namespace Evmenia.DranoNo.Windows.WinForms
{
    partial class dlgAreaLogisticsMap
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
            this.pnlButtonBar = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grdAreas = new System.Windows.Forms.DataGridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbFirstCompany = new System.Windows.Forms.ComboBox();
            this.cmbSecondCompany = new System.Windows.Forms.ComboBox();
            this.cmbAutoFillOption = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFirstCompany = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colSecondCompany = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colAutoFillOption = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.pnlButtonBar.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdAreas)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.ColumnCount = 1;
            this.pnlButtonBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlButtonBar.Controls.Add(this.flowLayoutPanel1, 0, 0);
            this.pnlButtonBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtonBar.Location = new System.Drawing.Point(6, 366);
            this.pnlButtonBar.Name = "pnlButtonBar";
            this.pnlButtonBar.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.pnlButtonBar.RowCount = 1;
            this.pnlButtonBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlButtonBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.pnlButtonBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.pnlButtonBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.pnlButtonBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.pnlButtonBar.Size = new System.Drawing.Size(674, 70);
            this.pnlButtonBar.TabIndex = 5;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.Controls.Add(this.btnOK);
            this.flowLayoutPanel1.Controls.Add(this.btnCancel);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(228, 6);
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
            // grdAreas
            // 
            this.grdAreas.AllowUserToAddRows = false;
            this.grdAreas.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            this.grdAreas.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colName,
            this.colFirstCompany,
            this.colSecondCompany,
            this.colAutoFillOption});
            this.grdAreas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdAreas.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.grdAreas.Location = new System.Drawing.Point(6, 6);
            this.grdAreas.Name = "grdAreas";
            this.grdAreas.RowHeadersWidth = 24;
            this.grdAreas.RowTemplate.Height = 23;
            this.grdAreas.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdAreas.Size = new System.Drawing.Size(674, 316);
            this.grdAreas.TabIndex = 21;
            this.grdAreas.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.grdAreas_DataError);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cmbAutoFillOption);
            this.panel1.Controls.Add(this.cmbSecondCompany);
            this.panel1.Controls.Add(this.cmbFirstCompany);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(6, 322);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(674, 44);
            this.panel1.TabIndex = 22;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.DarkRed;
            this.label1.Location = new System.Drawing.Point(229, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(215, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "按Ctrl或者Shift选择多个地区批量设置";
            // 
            // cmbFirstCompany
            // 
            this.cmbFirstCompany.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFirstCompany.FormattingEnabled = true;
            this.cmbFirstCompany.Location = new System.Drawing.Point(124, 22);
            this.cmbFirstCompany.Name = "cmbFirstCompany";
            this.cmbFirstCompany.Size = new System.Drawing.Size(121, 20);
            this.cmbFirstCompany.TabIndex = 1;
            this.cmbFirstCompany.SelectedIndexChanged += new System.EventHandler(this.cmbFirstCompany_SelectedIndexChanged);
            // 
            // cmbSecondCompany
            // 
            this.cmbSecondCompany.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSecondCompany.FormattingEnabled = true;
            this.cmbSecondCompany.Location = new System.Drawing.Point(251, 22);
            this.cmbSecondCompany.Name = "cmbSecondCompany";
            this.cmbSecondCompany.Size = new System.Drawing.Size(121, 20);
            this.cmbSecondCompany.TabIndex = 1;
            this.cmbSecondCompany.SelectedIndexChanged += new System.EventHandler(this.cmbSecondCompany_SelectedIndexChanged);
            // 
            // cmbAutoFillOption
            // 
            this.cmbAutoFillOption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAutoFillOption.FormattingEnabled = true;
            this.cmbAutoFillOption.Location = new System.Drawing.Point(378, 22);
            this.cmbAutoFillOption.Name = "cmbAutoFillOption";
            this.cmbAutoFillOption.Size = new System.Drawing.Size(244, 20);
            this.cmbAutoFillOption.TabIndex = 1;
            this.cmbAutoFillOption.SelectedIndexChanged += new System.EventHandler(this.cmbAutoFillOption_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label2.Location = new System.Drawing.Point(41, 25);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "批量设置物流";
            // 
            // colName
            // 
            this.colName.HeaderText = "地区";
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            // 
            // colFirstCompany
            // 
            this.colFirstCompany.HeaderText = "首选物流公司";
            this.colFirstCompany.Name = "colFirstCompany";
            this.colFirstCompany.Width = 120;
            // 
            // colSecondCompany
            // 
            this.colSecondCompany.HeaderText = "备用物流公司";
            this.colSecondCompany.Name = "colSecondCompany";
            this.colSecondCompany.Width = 120;
            // 
            // colAutoFillOption
            // 
            this.colAutoFillOption.HeaderText = "自动选择条件";
            this.colAutoFillOption.Name = "colAutoFillOption";
            this.colAutoFillOption.Width = 290;
            // 
            // dlgAreaLogisticsMap
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(686, 442);
            this.Controls.Add(this.grdAreas);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pnlButtonBar);
            this.Icon = global::Evmenia.DranoNo.Windows.Properties.Resources.app;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgAreaLogisticsMap";
            this.Padding = new System.Windows.Forms.Padding(6);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "自动选择物流公司设置";
            this.Load += new System.EventHandler(this.dlgAreaLogisticsMap_Load);
            this.pnlButtonBar.ResumeLayout(false);
            this.pnlButtonBar.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdAreas)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        protected System.Windows.Forms.TableLayoutPanel pnlButtonBar;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        protected System.Windows.Forms.Button btnOK;
        protected System.Windows.Forms.Button btnCancel;
        protected System.Windows.Forms.DataGridView grdAreas;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbFirstCompany;
        private System.Windows.Forms.ComboBox cmbSecondCompany;
        private System.Windows.Forms.ComboBox cmbAutoFillOption;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private System.Windows.Forms.DataGridViewComboBoxColumn colFirstCompany;
        private System.Windows.Forms.DataGridViewComboBoxColumn colSecondCompany;
        private System.Windows.Forms.DataGridViewComboBoxColumn colAutoFillOption;
    }
}
