namespace Evmenia.DranoNo.Windows.WinForms
{
    partial class FrmCategoryBasic
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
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
            this.labParent = new System.Windows.Forms.Label();
            this.txtParent = new System.Windows.Forms.TextBox();
            this.labName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.labTemplate = new System.Windows.Forms.Label();
            this.cmbTemplate = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labParent
            // 
            this.labParent.AutoSize = true;
            this.labParent.Location = new System.Drawing.Point(12, 18);
            this.labParent.Text = "上级类别：";
            this.labParent.Name = "labParent";
            // 
            // txtParent
            // 
            this.txtParent.Location = new System.Drawing.Point(82, 15);
            this.txtParent.Size = new System.Drawing.Size(190, 21);
            this.txtParent.TabIndex = 1;
            this.txtParent.ReadOnly = true;
            this.txtParent.Name = "txtParent";
            // 
            // labName
            // 
            this.labName.AutoSize = true;
            this.labName.Location = new System.Drawing.Point(12, 50);
            this.labName.Text = "类别名称：";
            this.labName.Name = "labName";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(82, 47);
            this.txtName.Size = new System.Drawing.Size(190, 21);
            this.txtName.TabIndex = 3;
            this.txtName.Name = "txtName";
            // 
            // labTemplate
            // 
            this.labTemplate.AutoSize = true;
            this.labTemplate.Location = new System.Drawing.Point(12, 82);
            this.labTemplate.Text = "销售属性：";
            this.labTemplate.Name = "labTemplate";
            // 
            // cmbTemplate
            // 
            this.cmbTemplate.Location = new System.Drawing.Point(82, 79);
            this.cmbTemplate.Size = new System.Drawing.Size(190, 21);
            this.cmbTemplate.TabIndex = 5;
            this.cmbTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTemplate.Name = "cmbTemplate";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(116, 120);
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "确定(&O)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnOK.Name = "btnOK";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(197, 120);
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "取消(&C)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Name = "btnCancel";
            // 
            // FrmCategoryBasic
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Controls.Add(this.labParent);
            this.Controls.Add(this.txtParent);
            this.Controls.Add(this.labName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.labTemplate);
            this.Controls.Add(this.cmbTemplate);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(291, 155);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = global::Evmenia.DranoNo.Windows.Properties.Resources.app;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Name = "FrmCategoryBasic";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        protected System.Windows.Forms.Label labParent;
        protected System.Windows.Forms.TextBox txtParent;
        protected System.Windows.Forms.Label labName;
        protected System.Windows.Forms.TextBox txtName;
        protected System.Windows.Forms.Label labTemplate;
        protected System.Windows.Forms.ComboBox cmbTemplate;
        protected System.Windows.Forms.Button btnOK;
        protected System.Windows.Forms.Button btnCancel;
    }
}
