namespace Evmenia.DranoNo.Windows.WinForms
{
    partial class DlgDistributionOption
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

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.numGroupSize = new System.Windows.Forms.NumericUpDown();
            this.chkShowMemo = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.rdoSortByName = new System.Windows.Forms.RadioButton();
            this.rdoSortByShelf = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbTitleFormat = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.numTitleWidth = new System.Windows.Forms.NumericUpDown();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numGroupSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTitleWidth)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.Text = "每组订单数";
            // 
            // numGroupSize
            // 
            this.numGroupSize.Location = new System.Drawing.Point(100, 14);
            this.numGroupSize.Maximum = new decimal(new int[] { 500, 0, 0, 0 });
            this.numGroupSize.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numGroupSize.Name = "numGroupSize";
            this.numGroupSize.Size = new System.Drawing.Size(70, 21);
            this.numGroupSize.TabIndex = 0;
            this.numGroupSize.Value = new decimal(new int[] { 10, 0, 0, 0 });
            // 
            // chkShowMemo
            // 
            this.chkShowMemo.AutoSize = true;
            this.chkShowMemo.Location = new System.Drawing.Point(190, 16);
            this.chkShowMemo.Name = "chkShowMemo";
            this.chkShowMemo.Size = new System.Drawing.Size(132, 16);
            this.chkShowMemo.TabIndex = 1;
            this.chkShowMemo.Text = "列出买家留言和备注";
            this.chkShowMemo.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 50);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 12);
            this.label2.Text = "货品排序";
            // 
            // rdoSortByName
            // 
            this.rdoSortByName.AutoSize = true;
            this.rdoSortByName.Checked = true;
            this.rdoSortByName.Location = new System.Drawing.Point(100, 48);
            this.rdoSortByName.Name = "rdoSortByName";
            this.rdoSortByName.Size = new System.Drawing.Size(71, 16);
            this.rdoSortByName.TabIndex = 2;
            this.rdoSortByName.TabStop = true;
            this.rdoSortByName.Text = "按货品名";
            this.rdoSortByName.UseVisualStyleBackColor = true;
            // 
            // rdoSortByShelf
            // 
            this.rdoSortByShelf.AutoSize = true;
            this.rdoSortByShelf.Location = new System.Drawing.Point(190, 48);
            this.rdoSortByShelf.Name = "rdoSortByShelf";
            this.rdoSortByShelf.Size = new System.Drawing.Size(71, 16);
            this.rdoSortByShelf.TabIndex = 3;
            this.rdoSortByShelf.Text = "按货架";
            this.rdoSortByShelf.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 82);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 12);
            this.label3.Text = "货品名称格式";
            // 
            // cmbTitleFormat
            // 
            this.cmbTitleFormat.Items.AddRange(new object[] {
            "{ItemName} {SpecProp}",
            "{OuterIdOrSkuOuterId} {ItemName} {SpecProp}",
            "{OuterId} {SkuOuterId}",
            "{OuterIdOrSkuOuterId}"});
            this.cmbTitleFormat.Location = new System.Drawing.Point(100, 78);
            this.cmbTitleFormat.Name = "cmbTitleFormat";
            this.cmbTitleFormat.Size = new System.Drawing.Size(250, 20);
            this.cmbTitleFormat.TabIndex = 4;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 114);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(77, 12);
            this.label4.Text = "货品列宽";
            // 
            // numTitleWidth
            // 
            this.numTitleWidth.Location = new System.Drawing.Point(100, 110);
            this.numTitleWidth.Maximum = new decimal(new int[] { 5000, 0, 0, 0 });
            this.numTitleWidth.Minimum = new decimal(new int[] { 50, 0, 0, 0 });
            this.numTitleWidth.Name = "numTitleWidth";
            this.numTitleWidth.Size = new System.Drawing.Size(70, 21);
            this.numTitleWidth.TabIndex = 5;
            this.numTitleWidth.Value = new decimal(new int[] { 300, 0, 0, 0 });
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(194, 146);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 28);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "导出(&E)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(275, 146);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 28);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "取消(&C)";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // DlgDistributionOption
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(364, 186);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.numTitleWidth);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cmbTitleFormat);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.rdoSortByShelf);
            this.Controls.Add(this.rdoSortByName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.chkShowMemo);
            this.Controls.Add(this.numGroupSize);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgDistributionOption";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "分组配货";
            ((System.ComponentModel.ISupportInitialize)(this.numGroupSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTitleWidth)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown numGroupSize;
        private System.Windows.Forms.CheckBox chkShowMemo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton rdoSortByName;
        private System.Windows.Forms.RadioButton rdoSortByShelf;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmbTitleFormat;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown numTitleWidth;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
