namespace Evmenia.DranoNo.Windows.WinForms
{
    partial class DlgMemo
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rdoFlag0 = new System.Windows.Forms.RadioButton();
            this.rdoFlag5 = new System.Windows.Forms.RadioButton();
            this.rdoFlag4 = new System.Windows.Forms.RadioButton();
            this.rdoFlag3 = new System.Windows.Forms.RadioButton();
            this.rdoFlag2 = new System.Windows.Forms.RadioButton();
            this.rdoFlag1 = new System.Windows.Forms.RadioButton();
            this.txtMemo = new FormatTextBox();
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
            this.pnlButtonBar.Location = new System.Drawing.Point(0, 116);
            this.pnlButtonBar.Name = "pnlButtonBar";
            this.pnlButtonBar.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.pnlButtonBar.RowCount = 1;
            this.pnlButtonBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlButtonBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.pnlButtonBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.pnlButtonBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.pnlButtonBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.pnlButtonBar.Size = new System.Drawing.Size(304, 70);
            this.pnlButtonBar.TabIndex = 5;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.Controls.Add(this.btnOK);
            this.flowLayoutPanel1.Controls.Add(this.btnCancel);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(43, 6);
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
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rdoFlag0);
            this.groupBox1.Controls.Add(this.rdoFlag4);
            this.groupBox1.Controls.Add(this.rdoFlag3);
            this.groupBox1.Controls.Add(this.rdoFlag2);
            this.groupBox1.Controls.Add(this.rdoFlag1);
            this.groupBox1.Controls.Add(this.rdoFlag5);
            this.groupBox1.Location = new System.Drawing.Point(12, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(280, 33);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            // 
            // rdoFlag0
            // 
            this.rdoFlag0.AutoSize = true;
            this.rdoFlag0.BackgroundImage = global::Evmenia.DranoNo.Windows.Properties.Resources.op_memo_0;
            this.rdoFlag0.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.rdoFlag0.Location = new System.Drawing.Point(6, 12);
            this.rdoFlag0.Name = "rdoFlag0";
            this.rdoFlag0.Size = new System.Drawing.Size(41, 16);
            this.rdoFlag0.TabIndex = 12;
            this.rdoFlag0.TabStop = true;
            this.rdoFlag0.Tag = "0";
            this.rdoFlag0.Text = "   ";
            this.rdoFlag0.UseVisualStyleBackColor = true;
            // 
            // rdoFlag5
            // 
            this.rdoFlag5.AutoSize = true;
            this.rdoFlag5.BackgroundImage = global::Evmenia.DranoNo.Windows.Properties.Resources.op_memo_5;
            this.rdoFlag5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.rdoFlag5.Location = new System.Drawing.Point(236, 12);
            this.rdoFlag5.Name = "rdoFlag5";
            this.rdoFlag5.Size = new System.Drawing.Size(41, 16);
            this.rdoFlag5.TabIndex = 10;
            this.rdoFlag5.TabStop = true;
            this.rdoFlag5.Tag = "5";
            this.rdoFlag5.Text = "   ";
            this.rdoFlag5.UseVisualStyleBackColor = true;
            // 
            // rdoFlag4
            // 
            this.rdoFlag4.AutoSize = true;
            this.rdoFlag4.BackgroundImage = global::Evmenia.DranoNo.Windows.Properties.Resources.op_memo_4;
            this.rdoFlag4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.rdoFlag4.Location = new System.Drawing.Point(190, 12);
            this.rdoFlag4.Name = "rdoFlag4";
            this.rdoFlag4.Size = new System.Drawing.Size(41, 16);
            this.rdoFlag4.TabIndex = 11;
            this.rdoFlag4.TabStop = true;
            this.rdoFlag4.Tag = "4";
            this.rdoFlag4.Text = "   ";
            this.rdoFlag4.UseVisualStyleBackColor = true;
            // 
            // rdoFlag3
            // 
            this.rdoFlag3.AutoSize = true;
            this.rdoFlag3.BackgroundImage = global::Evmenia.DranoNo.Windows.Properties.Resources.op_memo_3;
            this.rdoFlag3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.rdoFlag3.Location = new System.Drawing.Point(144, 12);
            this.rdoFlag3.Name = "rdoFlag3";
            this.rdoFlag3.Size = new System.Drawing.Size(41, 16);
            this.rdoFlag3.TabIndex = 9;
            this.rdoFlag3.TabStop = true;
            this.rdoFlag3.Tag = "3";
            this.rdoFlag3.Text = "   ";
            this.rdoFlag3.UseVisualStyleBackColor = true;
            // 
            // rdoFlag2
            // 
            this.rdoFlag2.AutoSize = true;
            this.rdoFlag2.BackgroundImage = global::Evmenia.DranoNo.Windows.Properties.Resources.op_memo_2;
            this.rdoFlag2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.rdoFlag2.Location = new System.Drawing.Point(98, 12);
            this.rdoFlag2.Name = "rdoFlag2";
            this.rdoFlag2.Size = new System.Drawing.Size(41, 16);
            this.rdoFlag2.TabIndex = 7;
            this.rdoFlag2.TabStop = true;
            this.rdoFlag2.Tag = "2";
            this.rdoFlag2.Text = "   ";
            this.rdoFlag2.UseVisualStyleBackColor = true;
            // 
            // rdoFlag1
            // 
            this.rdoFlag1.AutoSize = true;
            this.rdoFlag1.BackgroundImage = global::Evmenia.DranoNo.Windows.Properties.Resources.op_memo_1;
            this.rdoFlag1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.rdoFlag1.Location = new System.Drawing.Point(52, 12);
            this.rdoFlag1.Name = "rdoFlag1";
            this.rdoFlag1.Size = new System.Drawing.Size(41, 16);
            this.rdoFlag1.TabIndex = 8;
            this.rdoFlag1.TabStop = true;
            this.rdoFlag1.Tag = "1";
            this.rdoFlag1.Text = "   ";
            this.rdoFlag1.UseVisualStyleBackColor = true;
            // 
            // txtMemo
            // 
            this.txtMemo.Location = new System.Drawing.Point(12, 43);
            this.txtMemo.Match = "";
            this.txtMemo.MatchMessage = "格式错误，请重输";
            this.txtMemo.MaxLength = 1000;
            this.txtMemo.Multiline = true;
            this.txtMemo.MustInput = false;
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.NoInputMessage = "请输入";
            this.txtMemo.Size = new System.Drawing.Size(279, 75);
            this.txtMemo.TabIndex = 0;
            // 
            // DlgMemo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(304, 186);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.pnlButtonBar);
            this.Controls.Add(this.txtMemo);
            this.Icon = global::Evmenia.DranoNo.Windows.Properties.Resources.app;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgMemo";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "我的备注";
            this.Load += new System.EventHandler(this.DlgMemo_Load);
            this.pnlButtonBar.ResumeLayout(false);
            this.pnlButtonBar.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private FormatTextBox txtMemo;
        protected System.Windows.Forms.TableLayoutPanel pnlButtonBar;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        protected System.Windows.Forms.Button btnOK;
        protected System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rdoFlag5;
        private System.Windows.Forms.RadioButton rdoFlag4;
        private System.Windows.Forms.RadioButton rdoFlag3;
        private System.Windows.Forms.RadioButton rdoFlag2;
        private System.Windows.Forms.RadioButton rdoFlag1;
        private System.Windows.Forms.RadioButton rdoFlag0;
    }
}
