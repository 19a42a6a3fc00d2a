namespace Evmenia.DranoNo.Windows.WinForms
{
    partial class DlgAddShop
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
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rdoJD = new System.Windows.Forms.RadioButton();
            this.rdoTaobao = new System.Windows.Forms.RadioButton();
            this.btnRequestAuthCode = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.btnCopy = new System.Windows.Forms.Button();
            this.btnCopyUrl = new System.Windows.Forms.LinkLabel();
            this.txtAuthCode = new FormatTextBox();
            this.txtNick = new FormatTextBox();
            this.pnlButtonBar.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.ColumnCount = 1;
            this.pnlButtonBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlButtonBar.Controls.Add(this.flowLayoutPanel1, 0, 0);
            this.pnlButtonBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtonBar.Location = new System.Drawing.Point(0, 198);
            this.pnlButtonBar.Name = "pnlButtonBar";
            this.pnlButtonBar.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.pnlButtonBar.RowCount = 1;
            this.pnlButtonBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlButtonBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.pnlButtonBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.pnlButtonBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.pnlButtonBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.pnlButtonBar.Size = new System.Drawing.Size(335, 70);
            this.pnlButtonBar.TabIndex = 3;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.Controls.Add(this.btnOK);
            this.flowLayoutPanel1.Controls.Add(this.btnCancel);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(58, 6);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(218, 58);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnOK.AutoSize = true;
            this.btnOK.Enabled = false;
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
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(13, 63);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 7;
            this.label1.Text = "会员账号：";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rdoJD);
            this.groupBox1.Controls.Add(this.rdoTaobao);
            this.groupBox1.Location = new System.Drawing.Point(8, 5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(315, 48);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "类型";
            // 
            // rdoJD
            // 
            this.rdoJD.AutoSize = true;
            this.rdoJD.Location = new System.Drawing.Point(231, 21);
            this.rdoJD.Name = "rdoJD";
            this.rdoJD.Size = new System.Drawing.Size(71, 16);
            this.rdoJD.TabIndex = 0;
            this.rdoJD.Text = "京东商家";
            this.rdoJD.UseVisualStyleBackColor = true;
            this.rdoJD.CheckedChanged += new System.EventHandler(this.rdoTaobao_CheckedChanged);
            // 
            // rdoTaobao
            // 
            this.rdoTaobao.AutoSize = true;
            this.rdoTaobao.Checked = true;
            this.rdoTaobao.Location = new System.Drawing.Point(14, 21);
            this.rdoTaobao.Name = "rdoTaobao";
            this.rdoTaobao.Size = new System.Drawing.Size(179, 16);
            this.rdoTaobao.TabIndex = 0;
            this.rdoTaobao.TabStop = true;
            this.rdoTaobao.Text = "淘宝店铺/天猫商城/天猫分销";
            this.rdoTaobao.UseVisualStyleBackColor = true;
            this.rdoTaobao.CheckedChanged += new System.EventHandler(this.rdoTaobao_CheckedChanged);
            // 
            // btnRequestAuthCode
            // 
            this.btnRequestAuthCode.Location = new System.Drawing.Point(75, 86);
            this.btnRequestAuthCode.Name = "btnRequestAuthCode";
            this.btnRequestAuthCode.Size = new System.Drawing.Size(238, 32);
            this.btnRequestAuthCode.TabIndex = 1;
            this.btnRequestAuthCode.Text = "登录淘宝，获取授权码(&G)";
            this.btnRequestAuthCode.UseVisualStyleBackColor = true;
            this.btnRequestAuthCode.Click += new System.EventHandler(this.btnRequestAuthCode_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(13, 160);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 7;
            this.label2.Text = "授 权 码：";
            // 
            // btnCopy
            // 
            this.btnCopy.Location = new System.Drawing.Point(271, 142);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(51, 53);
            this.btnCopy.TabIndex = 2;
            this.btnCopy.Text = "粘贴↓";
            this.btnCopy.UseVisualStyleBackColor = true;
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // btnCopyUrl
            // 
            this.btnCopyUrl.AutoSize = true;
            this.btnCopyUrl.Location = new System.Drawing.Point(74, 122);
            this.btnCopyUrl.Name = "btnCopyUrl";
            this.btnCopyUrl.Size = new System.Drawing.Size(233, 12);
            this.btnCopyUrl.TabIndex = 9;
            this.btnCopyUrl.TabStop = true;
            this.btnCopyUrl.Text = "如果无法弹出浏览器，请点此复制授权链接";
            this.btnCopyUrl.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.btnCopyUrl_LinkClicked);
            // 
            // txtAuthCode
            // 
            this.txtAuthCode.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtAuthCode.ForeColor = System.Drawing.Color.Gray;
            this.txtAuthCode.Location = new System.Drawing.Point(75, 142);
            this.txtAuthCode.Match = "";
            this.txtAuthCode.MatchMessage = "格式错误，请重输";
            this.txtAuthCode.Multiline = true;
            this.txtAuthCode.MustInput = false;
            this.txtAuthCode.Name = "txtAuthCode";
            this.txtAuthCode.NoInputMessage = "请输入";
            this.txtAuthCode.Size = new System.Drawing.Size(190, 52);
            this.txtAuthCode.TabIndex = 1;
            this.txtAuthCode.Text = "请将得到的授权码粘贴进来";
            this.txtAuthCode.TextChanged += new System.EventHandler(this.txtAuthCode_TextChanged);
            this.txtAuthCode.Leave += new System.EventHandler(this.txtAuthCode_Leave);
            this.txtAuthCode.Enter += new System.EventHandler(this.txtAuthCode_Enter);
            // 
            // txtNick
            // 
            this.txtNick.Location = new System.Drawing.Point(75, 59);
            this.txtNick.Match = "";
            this.txtNick.MatchMessage = "格式错误，请重输";
            this.txtNick.MustInput = true;
            this.txtNick.Name = "txtNick";
            this.txtNick.NoInputMessage = "请输入";
            this.txtNick.Size = new System.Drawing.Size(238, 21);
            this.txtNick.TabIndex = 0;
            this.txtNick.TextChanged += new System.EventHandler(this.txtNick_TextChanged);
            // 
            // DlgAddShop
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(335, 268);
            this.Controls.Add(this.btnCopyUrl);
            this.Controls.Add(this.btnCopy);
            this.Controls.Add(this.btnRequestAuthCode);
            this.Controls.Add(this.txtAuthCode);
            this.Controls.Add(this.txtNick);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pnlButtonBar);
            this.Icon = global::Evmenia.DranoNo.Windows.Properties.Resources.app;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgAddShop";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "增加分店铺";
            this.Load += new System.EventHandler(this.DlgAddShop_Load);
            this.pnlButtonBar.ResumeLayout(false);
            this.pnlButtonBar.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        protected System.Windows.Forms.TableLayoutPanel pnlButtonBar;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        protected System.Windows.Forms.Button btnOK;
        protected System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rdoJD;
        private System.Windows.Forms.RadioButton rdoTaobao;
        private FormatTextBox txtNick;
        private System.Windows.Forms.Button btnRequestAuthCode;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnCopy;
        private FormatTextBox txtAuthCode;
        private System.Windows.Forms.LinkLabel btnCopyUrl;
    }
}
