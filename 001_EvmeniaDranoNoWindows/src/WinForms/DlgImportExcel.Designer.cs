#pragma warning disable 1591

namespace Evmenia.DranoNo.Windows.WinForms
{
	partial class DlgImportExcel
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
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

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.label1 = new System.Windows.Forms.Label();
            this.txtFile = new System.Windows.Forms.TextBox();
            this.btnOpen = new System.Windows.Forms.Button();
            this.btnNext1 = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlStep1 = new System.Windows.Forms.GroupBox();
            this.btnTemplate = new System.Windows.Forms.LinkLabel();
            this.pnlStep2 = new System.Windows.Forms.GroupBox();
            this.grdColumns = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDestinationFields = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSourceFields = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.btnPrev1 = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.btnNext2 = new System.Windows.Forms.Button();
            this.pnlStep3 = new System.Windows.Forms.GroupBox();
            this.btnPrev2 = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnNext3 = new System.Windows.Forms.Button();
            this.grdPreview = new System.Windows.Forms.DataGridView();
            this.label3 = new System.Windows.Forms.Label();
            this.pnlStep1.SuspendLayout();
            this.pnlStep2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdColumns)).BeginInit();
            this.pnlStep3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdPreview)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(203, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "请选择Excel数据文件，最大不超过5M";
            // 
            // txtFile
            // 
            this.txtFile.Enabled = false;
            this.txtFile.Location = new System.Drawing.Point(18, 55);
            this.txtFile.Name = "txtFile";
            this.txtFile.Size = new System.Drawing.Size(248, 21);
            this.txtFile.TabIndex = 1;
            // 
            // btnOpen
            // 
            this.btnOpen.Location = new System.Drawing.Point(272, 53);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(75, 23);
            this.btnOpen.TabIndex = 1;
            this.btnOpen.Text = "选择(&S)";
            this.btnOpen.UseVisualStyleBackColor = true;
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // btnNext1
            // 
            this.btnNext1.Location = new System.Drawing.Point(104, 94);
            this.btnNext1.Name = "btnNext1";
            this.btnNext1.Size = new System.Drawing.Size(75, 30);
            this.btnNext1.TabIndex = 2;
            this.btnNext1.Text = "下一步(&N)";
            this.btnNext1.UseVisualStyleBackColor = true;
            this.btnNext1.Click += new System.EventHandler(this.btnNext1_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(18, 94);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 30);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消(&C)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pnlStep1
            // 
            this.pnlStep1.Controls.Add(this.btnTemplate);
            this.pnlStep1.Controls.Add(this.txtFile);
            this.pnlStep1.Controls.Add(this.btnCancel);
            this.pnlStep1.Controls.Add(this.label1);
            this.pnlStep1.Controls.Add(this.btnNext1);
            this.pnlStep1.Controls.Add(this.btnOpen);
            this.pnlStep1.Location = new System.Drawing.Point(12, 12);
            this.pnlStep1.Name = "pnlStep1";
            this.pnlStep1.Size = new System.Drawing.Size(406, 148);
            this.pnlStep1.TabIndex = 0;
            this.pnlStep1.TabStop = false;
            this.pnlStep1.Text = "第一步：选择文件";
            // 
            // btnTemplate
            // 
            this.btnTemplate.AutoSize = true;
            this.btnTemplate.Location = new System.Drawing.Point(225, 23);
            this.btnTemplate.Name = "btnTemplate";
            this.btnTemplate.Size = new System.Drawing.Size(89, 12);
            this.btnTemplate.TabIndex = 7;
            this.btnTemplate.TabStop = true;
            this.btnTemplate.Text = "[下载表格模板]";
            this.btnTemplate.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.btnTemplate_LinkClicked);
            // 
            // pnlStep2
            // 
            this.pnlStep2.Controls.Add(this.grdColumns);
            this.pnlStep2.Controls.Add(this.btnPrev1);
            this.pnlStep2.Controls.Add(this.label2);
            this.pnlStep2.Controls.Add(this.btnNext2);
            this.pnlStep2.Location = new System.Drawing.Point(475, 22);
            this.pnlStep2.Name = "pnlStep2";
            this.pnlStep2.Size = new System.Drawing.Size(406, 348);
            this.pnlStep2.TabIndex = 1;
            this.pnlStep2.TabStop = false;
            this.pnlStep2.Text = "第二步：绑定数据列";
            this.pnlStep2.Visible = false;
            // 
            // grdColumns
            // 
            this.grdColumns.AllowUserToAddRows = false;
            this.grdColumns.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdColumns.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.colDestinationFields,
            this.colSourceFields});
            this.grdColumns.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.grdColumns.Location = new System.Drawing.Point(18, 53);
            this.grdColumns.MultiSelect = false;
            this.grdColumns.Name = "grdColumns";
            this.grdColumns.RowTemplate.Height = 23;
            this.grdColumns.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdColumns.Size = new System.Drawing.Size(363, 233);
            this.grdColumns.TabIndex = 0;
            this.grdColumns.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdColumns_CellValueChanged);
            this.grdColumns.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.grdColumns_RowPostPaint);
            // 
            // Column1
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Red;
            this.Column1.DefaultCellStyle = dataGridViewCellStyle1;
            this.Column1.HeaderText = "必需";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 40;
            // 
            // colDestinationFields
            // 
            this.colDestinationFields.HeaderText = "目标数据列    <---"; 
            this.colDestinationFields.Name = "colDestinationFields";
            this.colDestinationFields.ReadOnly = true;
            this.colDestinationFields.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colDestinationFields.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colDestinationFields.Width = 130;
            // 
            // colSourceFields
            // 
            this.colSourceFields.HeaderText = "源数据列";
            this.colSourceFields.Name = "colSourceFields";
            this.colSourceFields.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colSourceFields.Width = 130;
            // 
            // btnPrev1
            // 
            this.btnPrev1.Location = new System.Drawing.Point(18, 301);
            this.btnPrev1.Name = "btnPrev1";
            this.btnPrev1.Size = new System.Drawing.Size(75, 30);
            this.btnPrev1.TabIndex = 3;
            this.btnPrev1.Text = "上一步(&P)";
            this.btnPrev1.UseVisualStyleBackColor = true;
            this.btnPrev1.Click += new System.EventHandler(this.btnPrev1_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(16, 27);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(221, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "请绑定源数据与目标数据之间的对应关系";
            // 
            // btnNext2
            // 
            this.btnNext2.Location = new System.Drawing.Point(104, 301);
            this.btnNext2.Name = "btnNext2";
            this.btnNext2.Size = new System.Drawing.Size(75, 30);
            this.btnNext2.TabIndex = 3;
            this.btnNext2.Text = "下一步(&N)";
            this.btnNext2.UseVisualStyleBackColor = true;
            this.btnNext2.Click += new System.EventHandler(this.btnNext2_Click);
            // 
            // pnlStep3
            // 
            this.pnlStep3.Controls.Add(this.btnPrev2);
            this.pnlStep3.Controls.Add(this.btnOK);
            this.pnlStep3.Controls.Add(this.btnNext3);
            this.pnlStep3.Controls.Add(this.grdPreview);
            this.pnlStep3.Controls.Add(this.label3);
            this.pnlStep3.Location = new System.Drawing.Point(12, 390);
            this.pnlStep3.Name = "pnlStep3";
            this.pnlStep3.Size = new System.Drawing.Size(665, 343);
            this.pnlStep3.TabIndex = 2;
            this.pnlStep3.TabStop = false;
            this.pnlStep3.Text = "第三步：数据预览";
            this.pnlStep3.Visible = false;
            // 
            // btnPrev2
            // 
            this.btnPrev2.Location = new System.Drawing.Point(18, 293);
            this.btnPrev2.Name = "btnPrev2";
            this.btnPrev2.Size = new System.Drawing.Size(75, 30);
            this.btnPrev2.TabIndex = 5;
            this.btnPrev2.Text = "上一步(&P)";
            this.btnPrev2.UseVisualStyleBackColor = true;
            this.btnPrev2.Click += new System.EventHandler(this.btnPrev1_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(219, 293);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 30);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "完成(&F)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnNext3
            // 
            this.btnNext3.Location = new System.Drawing.Point(104, 293);
            this.btnNext3.Name = "btnNext3";
            this.btnNext3.Size = new System.Drawing.Size(103, 30);
            this.btnNext3.TabIndex = 4;
            this.btnNext3.Text = "开始导入(&N)";
            this.btnNext3.UseVisualStyleBackColor = true;
            this.btnNext3.Click += new System.EventHandler(this.btnNext3_Click);
            // 
            // grdPreview
            // 
            this.grdPreview.AllowUserToAddRows = false;
            this.grdPreview.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdPreview.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.grdPreview.Location = new System.Drawing.Point(18, 44);
            this.grdPreview.Name = "grdPreview";
            this.grdPreview.RowTemplate.Height = 23;
            this.grdPreview.Size = new System.Drawing.Size(624, 235);
            this.grdPreview.TabIndex = 1;
            this.grdPreview.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdPreview_CellValueChanged);
            this.grdPreview.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.grdColumns_RowPostPaint);
            this.grdPreview.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.grdPreview_DataBindingComplete);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(16, 25);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(425, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "你可以点击修改单元格的数据；红色标注处表示异常的数据，可能会被忽略导入";
            // 
            // DlgImportExcel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(963, 750);
            this.Controls.Add(this.pnlStep3);
            this.Controls.Add(this.pnlStep2);
            this.Controls.Add(this.pnlStep1);
            this.Icon = global::Evmenia.DranoNo.Windows.Properties.Resources.app;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgImportExcel";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "从Excel导入数据";
            this.Load += new System.EventHandler(this.DlgImportExcel_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DlgImportExcel_FormClosed);
            this.pnlStep1.ResumeLayout(false);
            this.pnlStep1.PerformLayout();
            this.pnlStep2.ResumeLayout(false);
            this.pnlStep2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdColumns)).EndInit();
            this.pnlStep3.ResumeLayout(false);
            this.pnlStep3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdPreview)).EndInit();
            this.ResumeLayout(false);

		}
        #endregion

        #region 私有变量
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtFile;
        private System.Windows.Forms.Button btnOpen;
        private System.Windows.Forms.Button btnNext1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox pnlStep1;
        private System.Windows.Forms.GroupBox pnlStep2;
        private System.Windows.Forms.DataGridView grdColumns;
        private System.Windows.Forms.Button btnPrev1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnNext2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDestinationFields;
        private System.Windows.Forms.DataGridViewComboBoxColumn colSourceFields;
        private System.Windows.Forms.GroupBox pnlStep3;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DataGridView grdPreview;
        private System.Windows.Forms.Button btnPrev2;
        private System.Windows.Forms.Button btnNext3;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.LinkLabel btnTemplate;
        #endregion
    }
}

#pragma warning restore 1591
