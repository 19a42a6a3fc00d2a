namespace Evmenia.DranoNo.Windows.WinForms
{
    partial class FrmUserBasic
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
            this.labName = new System.Windows.Forms.Label();
            this.txtName = new Evmenia.DranoNo.Windows.WinForms.FormatTextBox();
            this.labNickname = new System.Windows.Forms.Label();
            this.txtNickname = new System.Windows.Forms.TextBox();
            this.labEmail = new System.Windows.Forms.Label();
            this.txtEmail = new Evmenia.DranoNo.Windows.WinForms.FormatTextBox();
            this.labPassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.btnRePWD = new System.Windows.Forms.Button();
            this.labNote = new System.Windows.Forms.Label();
            this.txtNote = new System.Windows.Forms.TextBox();
            this.chkEnable = new System.Windows.Forms.CheckBox();
            this.labProps = new System.Windows.Forms.Label();
            this.pnlProps = new System.Windows.Forms.Panel();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labName
            // 
            this.labName.AutoSize = true;
            this.labName.Location = new System.Drawing.Point(24, 20);
            this.labName.Name = "labName";
            this.labName.Text = "用户名：";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(100, 16);
            this.txtName.MustInput = true;
            this.txtName.Name = "txtName";
            this.txtName.NoInputMessage = "请输入用户名";
            this.txtName.Size = new System.Drawing.Size(160, 21);
            this.txtName.TabIndex = 0;
            // 
            // labNickname
            // 
            this.labNickname.AutoSize = true;
            this.labNickname.Location = new System.Drawing.Point(290, 20);
            this.labNickname.Name = "labNickname";
            this.labNickname.Text = "姓名/昵称：";
            // 
            // txtNickname
            // 
            this.txtNickname.Location = new System.Drawing.Point(370, 16);
            this.txtNickname.Name = "txtNickname";
            this.txtNickname.Size = new System.Drawing.Size(180, 21);
            this.txtNickname.TabIndex = 1;
            // 
            // labEmail
            // 
            this.labEmail.AutoSize = true;
            this.labEmail.Location = new System.Drawing.Point(24, 52);
            this.labEmail.Name = "labEmail";
            this.labEmail.Text = "电子邮箱：";
            // 
            // txtEmail
            // 
            this.txtEmail.Location = new System.Drawing.Point(100, 48);
            this.txtEmail.Match = "email";
            this.txtEmail.MatchMessage = "电子邮箱格式不正确";
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(160, 21);
            this.txtEmail.TabIndex = 2;
            // 
            // labPassword
            // 
            this.labPassword.AutoSize = true;
            this.labPassword.Location = new System.Drawing.Point(290, 52);
            this.labPassword.Name = "labPassword";
            this.labPassword.Text = "密  码：";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(370, 48);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(100, 21);
            this.txtPassword.TabIndex = 3;
            // 
            // btnRePWD
            // 
            this.btnRePWD.Location = new System.Drawing.Point(476, 47);
            this.btnRePWD.Name = "btnRePWD";
            this.btnRePWD.Size = new System.Drawing.Size(75, 23);
            this.btnRePWD.TabIndex = 4;
            this.btnRePWD.Text = "重置密码";
            this.btnRePWD.Visible = false;
            this.btnRePWD.Click += new System.EventHandler(this.btnRePWD_Click);
            // 
            // labNote
            // 
            this.labNote.AutoSize = true;
            this.labNote.Location = new System.Drawing.Point(24, 84);
            this.labNote.Name = "labNote";
            this.labNote.Text = "备  注：";
            // 
            // txtNote
            // 
            this.txtNote.Location = new System.Drawing.Point(100, 80);
            this.txtNote.Name = "txtNote";
            this.txtNote.Size = new System.Drawing.Size(370, 21);
            this.txtNote.TabIndex = 5;
            // 
            // chkEnable
            // 
            this.chkEnable.AutoSize = true;
            this.chkEnable.Checked = true;
            this.chkEnable.Location = new System.Drawing.Point(486, 82);
            this.chkEnable.Name = "chkEnable";
            this.chkEnable.TabIndex = 6;
            this.chkEnable.Text = "启用";
            // 
            // labProps
            // 
            this.labProps.AutoSize = true;
            this.labProps.Location = new System.Drawing.Point(24, 116);
            this.labProps.Name = "labProps";
            this.labProps.Text = "操作权限：";
            // 
            // pnlProps
            // 
            this.pnlProps.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlProps.AutoScroll = true;
            this.pnlProps.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlProps.Location = new System.Drawing.Point(24, 136);
            this.pnlProps.Name = "pnlProps";
            this.pnlProps.Size = new System.Drawing.Size(536, 280);
            this.pnlProps.TabIndex = 7;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(396, 430);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 26);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "确定(&O)";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(485, 430);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 26);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "取消(&C)";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmUserBasic
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(584, 471);
            this.Controls.Add(this.labName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.labNickname);
            this.Controls.Add(this.txtNickname);
            this.Controls.Add(this.labEmail);
            this.Controls.Add(this.txtEmail);
            this.Controls.Add(this.labPassword);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.btnRePWD);
            this.Controls.Add(this.labNote);
            this.Controls.Add(this.txtNote);
            this.Controls.Add(this.chkEnable);
            this.Controls.Add(this.labProps);
            this.Controls.Add(this.pnlProps);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = global::Evmenia.DranoNo.Windows.Properties.Resources.app;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmUserBasic";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "用户资料";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labName;
        protected Evmenia.DranoNo.Windows.WinForms.FormatTextBox txtName;
        private System.Windows.Forms.Label labNickname;
        protected System.Windows.Forms.TextBox txtNickname;
        private System.Windows.Forms.Label labEmail;
        protected Evmenia.DranoNo.Windows.WinForms.FormatTextBox txtEmail;
        private System.Windows.Forms.Label labPassword;
        protected System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Button btnRePWD;
        private System.Windows.Forms.Label labNote;
        protected System.Windows.Forms.TextBox txtNote;
        protected System.Windows.Forms.CheckBox chkEnable;
        private System.Windows.Forms.Label labProps;
        protected System.Windows.Forms.Panel pnlProps;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
