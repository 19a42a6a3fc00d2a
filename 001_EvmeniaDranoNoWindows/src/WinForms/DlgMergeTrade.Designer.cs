namespace Evmenia.DranoNo.Windows.WinForms
{
    partial class DlgMergeTrade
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
            this.labTip = new System.Windows.Forms.Label();
            this.grdTrades = new System.Windows.Forms.DataGridView();
            this.colCheck = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colTid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBuyer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colReceiver = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPayment = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colItems = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlButtonBar = new System.Windows.Forms.FlowLayoutPanel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.grdTrades)).BeginInit();
            this.pnlButtonBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // labTip
            // 
            this.labTip.Dock = System.Windows.Forms.DockStyle.Top;
            this.labTip.Name = "labTip";
            this.labTip.Padding = new System.Windows.Forms.Padding(6);
            this.labTip.Size = new System.Drawing.Size(760, 30);
            // 
            // grdTrades
            // 
            this.grdTrades.AllowUserToAddRows = false;
            this.grdTrades.AllowUserToDeleteRows = false;
            this.grdTrades.BackgroundColor = System.Drawing.SystemColors.Window;
            this.grdTrades.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCheck,
            this.colTid,
            this.colBuyer,
            this.colReceiver,
            this.colAddress,
            this.colPayment,
            this.colItems});
            this.grdTrades.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdTrades.Name = "grdTrades";
            this.grdTrades.RowHeadersVisible = false;
            this.grdTrades.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdTrades.CurrentCellDirtyStateChanged += new System.EventHandler(this.grdTrades_CurrentCellDirtyStateChanged);
            // 
            // columns
            // 
            this.colCheck.HeaderText = "合并";
            this.colCheck.Name = "colCheck";
            this.colCheck.Width = 40;
            this.colTid.HeaderText = "订单号";
            this.colTid.Name = "colTid";
            this.colTid.ReadOnly = true;
            this.colTid.Width = 110;
            this.colBuyer.HeaderText = "买家";
            this.colBuyer.Name = "colBuyer";
            this.colBuyer.ReadOnly = true;
            this.colReceiver.HeaderText = "收货人";
            this.colReceiver.Name = "colReceiver";
            this.colReceiver.ReadOnly = true;
            this.colReceiver.Width = 70;
            this.colAddress.HeaderText = "收货地址";
            this.colAddress.Name = "colAddress";
            this.colAddress.ReadOnly = true;
            this.colAddress.Width = 180;
            this.colPayment.HeaderText = "实付金额";
            this.colPayment.Name = "colPayment";
            this.colPayment.ReadOnly = true;
            this.colPayment.Width = 70;
            this.colItems.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colItems.HeaderText = "商品";
            this.colItems.Name = "colItems";
            this.colItems.ReadOnly = true;
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.Controls.Add(this.btnCancel);
            this.pnlButtonBar.Controls.Add(this.btnOK);
            this.pnlButtonBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtonBar.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.pnlButtonBar.Name = "pnlButtonBar";
            this.pnlButtonBar.Padding = new System.Windows.Forms.Padding(6);
            this.pnlButtonBar.Size = new System.Drawing.Size(760, 48);
            // 
            // btnCancel
            // 
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 30);
            this.btnCancel.Text = "不合并(&N)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(90, 30);
            this.btnOK.Text = "合并(&A)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // DlgMergeTrade
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(760, 300);
            this.Controls.Add(this.grdTrades);
            this.Controls.Add(this.labTip);
            this.Controls.Add(this.pnlButtonBar);
            this.MinimizeBox = false;
            this.Name = "DlgMergeTrade";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "合并订单";
            this.Load += new System.EventHandler(this.DlgMergeTrade_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grdTrades)).EndInit();
            this.pnlButtonBar.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label labTip;
        private System.Windows.Forms.DataGridView grdTrades;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colCheck;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTid;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBuyer;
        private System.Windows.Forms.DataGridViewTextBoxColumn colReceiver;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAddress;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPayment;
        private System.Windows.Forms.DataGridViewTextBoxColumn colItems;
        private System.Windows.Forms.FlowLayoutPanel pnlButtonBar;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
    }
}
