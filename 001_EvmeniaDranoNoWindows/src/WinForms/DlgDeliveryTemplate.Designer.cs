namespace Evmenia.DranoNo.Windows.WinForms
{
    partial class DlgDeliveryTemplate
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
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.chkCompanies = new System.Windows.Forms.CheckedListBox();
            this.txtDestAreas = new System.Windows.Forms.TextBox();
            this.btnSelectArea = new System.Windows.Forms.Button();
            this.rdoCount = new System.Windows.Forms.RadioButton();
            this.rdoWeight = new System.Windows.Forms.RadioButton();
            this.label5 = new System.Windows.Forms.Label();
            this.numStartStandards = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.numStartFees = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.numAddStandards = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.numAddFees = new System.Windows.Forms.NumericUpDown();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numStartStandards)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStartFees)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAddStandards)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAddFees)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.Text = "模板名称";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.Text = "物流公司";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 150);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.Text = "目的地区";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 182);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.Text = "计价方式";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(80, 12);
            this.txtName.MaxLength = 50;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(300, 21);
            this.txtName.TabIndex = 0;
            // 
            // chkCompanies
            // 
            this.chkCompanies.CheckOnClick = true;
            this.chkCompanies.DisplayMember = "Text";
            this.chkCompanies.Location = new System.Drawing.Point(80, 44);
            this.chkCompanies.MultiColumn = true;
            this.chkCompanies.Name = "chkCompanies";
            this.chkCompanies.Size = new System.Drawing.Size(300, 96);
            this.chkCompanies.TabIndex = 1;
            // 
            // txtDestAreas
            // 
            this.txtDestAreas.Location = new System.Drawing.Point(80, 146);
            this.txtDestAreas.Name = "txtDestAreas";
            this.txtDestAreas.ReadOnly = true;
            this.txtDestAreas.Size = new System.Drawing.Size(240, 21);
            this.txtDestAreas.TabIndex = 2;
            // 
            // btnSelectArea
            // 
            this.btnSelectArea.Location = new System.Drawing.Point(326, 144);
            this.btnSelectArea.Name = "btnSelectArea";
            this.btnSelectArea.Size = new System.Drawing.Size(54, 24);
            this.btnSelectArea.TabIndex = 3;
            this.btnSelectArea.Text = "选择...";
            this.btnSelectArea.UseVisualStyleBackColor = true;
            this.btnSelectArea.Click += new System.EventHandler(this.btnSelectArea_Click);
            // 
            // rdoCount
            // 
            this.rdoCount.AutoSize = true;
            this.rdoCount.Checked = true;
            this.rdoCount.Location = new System.Drawing.Point(80, 180);
            this.rdoCount.Name = "rdoCount";
            this.rdoCount.Size = new System.Drawing.Size(80, 16);
            this.rdoCount.TabIndex = 4;
            this.rdoCount.TabStop = true;
            this.rdoCount.Text = "按件数";
            this.rdoCount.UseVisualStyleBackColor = true;
            // 
            // rdoWeight
            // 
            this.rdoWeight.AutoSize = true;
            this.rdoWeight.Location = new System.Drawing.Point(170, 180);
            this.rdoWeight.Name = "rdoWeight";
            this.rdoWeight.Size = new System.Drawing.Size(80, 16);
            this.rdoWeight.TabIndex = 5;
            this.rdoWeight.TabStop = true;
            this.rdoWeight.Text = "按重量(kg)";
            this.rdoWeight.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 216);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.Text = "首件（重）";
            // 
            // numStartStandards
            // 
            this.numStartStandards.DecimalPlaces = 1;
            this.numStartStandards.Location = new System.Drawing.Point(80, 212);
            this.numStartStandards.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numStartStandards.Name = "numStartStandards";
            this.numStartStandards.Size = new System.Drawing.Size(80, 21);
            this.numStartStandards.TabIndex = 6;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(200, 216);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 12);
            this.label6.Text = "首费（元）";
            // 
            // numStartFees
            // 
            this.numStartFees.DecimalPlaces = 2;
            this.numStartFees.Location = new System.Drawing.Point(268, 212);
            this.numStartFees.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numStartFees.Name = "numStartFees";
            this.numStartFees.Size = new System.Drawing.Size(80, 21);
            this.numStartFees.TabIndex = 7;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 246);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 12);
            this.label7.Text = "续件（重）";
            // 
            // numAddStandards
            // 
            this.numAddStandards.DecimalPlaces = 1;
            this.numAddStandards.Location = new System.Drawing.Point(80, 242);
            this.numAddStandards.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numAddStandards.Name = "numAddStandards";
            this.numAddStandards.Size = new System.Drawing.Size(80, 21);
            this.numAddStandards.TabIndex = 8;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(200, 246);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(65, 12);
            this.label8.Text = "续费（元）";
            // 
            // numAddFees
            // 
            this.numAddFees.DecimalPlaces = 2;
            this.numAddFees.Location = new System.Drawing.Point(268, 242);
            this.numAddFees.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numAddFees.Name = "numAddFees";
            this.numAddFees.Size = new System.Drawing.Size(80, 21);
            this.numAddFees.TabIndex = 9;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(224, 280);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 28);
            this.btnOK.TabIndex = 10;
            this.btnOK.Text = "确定(&A)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(305, 280);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 28);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "取消(&C)";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // DlgDeliveryTemplate
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(394, 320);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.numAddFees);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.numAddStandards);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.numStartFees);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.numStartStandards);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.rdoWeight);
            this.Controls.Add(this.rdoCount);
            this.Controls.Add(this.btnSelectArea);
            this.Controls.Add(this.txtDestAreas);
            this.Controls.Add(this.chkCompanies);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgDeliveryTemplate";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "新增运费模板";
            this.Load += new System.EventHandler(this.DlgDeliveryTemplate_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numStartStandards)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStartFees)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAddStandards)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAddFees)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.CheckedListBox chkCompanies;
        private System.Windows.Forms.TextBox txtDestAreas;
        private System.Windows.Forms.Button btnSelectArea;
        private System.Windows.Forms.RadioButton rdoCount;
        private System.Windows.Forms.RadioButton rdoWeight;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown numStartStandards;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown numStartFees;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown numAddStandards;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.NumericUpDown numAddFees;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
