namespace Evmenia.DranoNo.Windows.WinForms
{
    partial class DlgLoadTrades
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
            this.labNick = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.labProgress = new System.Windows.Forms.Label();
            this.labError = new System.Windows.Forms.Label();
            this.grpManual = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnCopyUrl = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.btnImport = new System.Windows.Forms.Button();
            this.grpManual.SuspendLayout();
            this.SuspendLayout();
            // 
            // labNick
            // 
            this.labNick.AutoSize = true;
            this.labNick.Location = new System.Drawing.Point(12, 21);
            this.labNick.Name = "labNick";
            this.labNick.Size = new System.Drawing.Size(89, 12);
            this.labNick.TabIndex = 0;
            this.labNick.Text = "示例店铺";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(12, 42);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(206, 23);
            this.progressBar1.TabIndex = 1;
            // 
            // labProgress
            // 
            this.labProgress.AutoSize = true;
            this.labProgress.Location = new System.Drawing.Point(224, 47);
            this.labProgress.Name = "labProgress";
            this.labProgress.Size = new System.Drawing.Size(23, 12);
            this.labProgress.TabIndex = 0;
            this.labProgress.Text = "10%";
            // 
            // labError
            // 
            this.labError.AutoSize = true;
            this.labError.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labError.ForeColor = System.Drawing.Color.Red;
            this.labError.Location = new System.Drawing.Point(12, 73);
            this.labError.Name = "labError";
            this.labError.Size = new System.Drawing.Size(0, 12);
            this.labError.TabIndex = 2;
            // 
            // grpManual
            // 
            this.grpManual.Controls.Add(this.btnImport);
            this.grpManual.Controls.Add(this.btnCopyUrl);
            this.grpManual.Controls.Add(this.label2);
            this.grpManual.Controls.Add(this.label1);
            this.grpManual.Location = new System.Drawing.Point(12, 93);
            this.grpManual.Name = "grpManual";
            this.grpManual.Size = new System.Drawing.Size(235, 131);
            this.grpManual.TabIndex = 3;
            this.grpManual.TabStop = false;
            this.grpManual.Text = "下载失败可尝试手动模式";
            this.grpManual.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 38);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "第一步：";
            // 
            // btnCopyUrl
            // 
            this.btnCopyUrl.Location = new System.Drawing.Point(59, 18);
            this.btnCopyUrl.Name = "btnCopyUrl";
            this.btnCopyUrl.Size = new System.Drawing.Size(164, 51);
            this.btnCopyUrl.TabIndex = 1;
            this.btnCopyUrl.Text = "复制下载地址，使用第三方下载工具下载到本地";
            this.btnCopyUrl.UseVisualStyleBackColor = true;
            this.btnCopyUrl.Click += new System.EventHandler(this.btnCopyUrl_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 91);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "第二步：";
            // 
            // btnImport
            // 
            this.btnImport.Location = new System.Drawing.Point(59, 72);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(164, 51);
            this.btnImport.TabIndex = 1;
            this.btnImport.Text = "导入到银狐";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // DlgLoadTrades
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(259, 93);
            this.Controls.Add(this.grpManual);
            this.Controls.Add(this.labError);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.labProgress);
            this.Controls.Add(this.labNick);
            this.Icon = Evmenia.DranoNo.Windows.Properties.Resources.app;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgLoadTrades";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "下载订单";
            this.Load += new System.EventHandler(this.DlgLoadTrades_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DlgLoadTrades_FormClosing);
            this.grpManual.ResumeLayout(false);
            this.grpManual.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labNick;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label labProgress;
        private System.Windows.Forms.Label labError;
        private System.Windows.Forms.GroupBox grpManual;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnCopyUrl;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnImport;
    }
}
