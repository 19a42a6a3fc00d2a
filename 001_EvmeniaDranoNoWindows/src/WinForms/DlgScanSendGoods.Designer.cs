namespace Evmenia.DranoNo.Windows.WinForms
{
    partial class DlgScanSendGoods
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
            this.pnlTop = new System.Windows.Forms.Panel();
            this.labBarcode = new System.Windows.Forms.Label();
            this.txtBarcode = new System.Windows.Forms.TextBox();
            this.labMessage = new System.Windows.Forms.Label();
            this.grdResult = new System.Windows.Forms.DataGridView();
            this.colMailNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBuyer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colResult = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnClose = new System.Windows.Forms.Button();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdResult)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.labBarcode);
            this.pnlTop.Controls.Add(this.txtBarcode);
            this.pnlTop.Controls.Add(this.labMessage);
            this.pnlTop.Controls.Add(this.btnClose);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(600, 50);
            // 
            // labBarcode
            // 
            this.labBarcode.AutoSize = true;
            this.labBarcode.Location = new System.Drawing.Point(12, 17);
            this.labBarcode.Name = "labBarcode";
            this.labBarcode.Text = "扫描运单号：";
            // 
            // txtBarcode
            // 
            this.txtBarcode.Location = new System.Drawing.Point(100, 12);
            this.txtBarcode.Name = "txtBarcode";
            this.txtBarcode.Size = new System.Drawing.Size(200, 24);
            this.txtBarcode.TabIndex = 0;
            this.txtBarcode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBarcode_KeyPress);
            // 
            // labMessage
            // 
            this.labMessage.AutoSize = true;
            this.labMessage.Location = new System.Drawing.Point(316, 17);
            this.labMessage.Name = "labMessage";
            this.labMessage.Text = "扫描后自动发货";
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(506, 10);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(80, 28);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "关闭(&C)";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // grdResult
            // 
            this.grdResult.AllowUserToAddRows = false;
            this.grdResult.AllowUserToDeleteRows = false;
            this.grdResult.BackgroundColor = System.Drawing.SystemColors.Window;
            this.grdResult.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colMailNo,
            this.colTid,
            this.colBuyer,
            this.colResult});
            this.grdResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdResult.Name = "grdResult";
            this.grdResult.ReadOnly = true;
            this.grdResult.RowHeadersVisible = false;
            this.grdResult.TabStop = false;
            this.colMailNo.HeaderText = "运单号";
            this.colMailNo.Name = "colMailNo";
            this.colMailNo.Width = 120;
            this.colTid.HeaderText = "订单号";
            this.colTid.Name = "colTid";
            this.colTid.Width = 120;
            this.colBuyer.HeaderText = "买家";
            this.colBuyer.Name = "colBuyer";
            this.colResult.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colResult.HeaderText = "发货结果";
            this.colResult.Name = "colResult";
            // 
            // DlgScanSendGoods
            // 
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(600, 360);
            this.Controls.Add(this.grdResult);
            this.Controls.Add(this.pnlTop);
            this.MinimizeBox = false;
            this.Name = "DlgScanSendGoods";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "扫描发货";
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdResult)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Label labBarcode;
        private System.Windows.Forms.TextBox txtBarcode;
        private System.Windows.Forms.Label labMessage;
        private System.Windows.Forms.DataGridView grdResult;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMailNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTid;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBuyer;
        private System.Windows.Forms.DataGridViewTextBoxColumn colResult;
        private System.Windows.Forms.Button btnClose;
    }
}
