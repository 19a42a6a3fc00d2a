namespace Evmenia.DranoNo.Windows.WinForms
{
    partial class DlgSelectTBRefund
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
            this.grdOrders = new System.Windows.Forms.DataGridView();
            this.colCheck = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colTitle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSku = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMoney = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRefundId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRefundStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPutIn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.labTip = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.grdOrders)).BeginInit();
            this.SuspendLayout();
            // 
            // grdOrders
            // 
            this.grdOrders.AllowUserToAddRows = false;
            this.grdOrders.AllowUserToDeleteRows = false;
            this.grdOrders.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdOrders.BackgroundColor = System.Drawing.SystemColors.Window;
            this.grdOrders.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCheck,
            this.colTitle,
            this.colSku,
            this.colNum,
            this.colMoney,
            this.colRefundId,
            this.colRefundStatus,
            this.colPutIn});
            this.grdOrders.Location = new System.Drawing.Point(12, 32);
            this.grdOrders.Name = "grdOrders";
            this.grdOrders.RowHeadersVisible = false;
            this.grdOrders.RowTemplate.Height = 23;
            this.grdOrders.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdOrders.Size = new System.Drawing.Size(716, 250);
            this.grdOrders.TabIndex = 0;
            this.grdOrders.CurrentCellDirtyStateChanged += new System.EventHandler(this.grdOrders_CurrentCellDirtyStateChanged);
            // 
            // colCheck
            // 
            this.colCheck.HeaderText = "";
            this.colCheck.Name = "colCheck";
            this.colCheck.Width = 30;
            // 
            // colTitle
            // 
            this.colTitle.HeaderText = "商品标题";
            this.colTitle.Name = "colTitle";
            this.colTitle.ReadOnly = true;
            this.colTitle.Width = 160;
            // 
            // colSku
            // 
            this.colSku.HeaderText = "规格属性";
            this.colSku.Name = "colSku";
            this.colSku.ReadOnly = true;
            this.colSku.Width = 120;
            // 
            // colNum
            // 
            this.colNum.HeaderText = "数量";
            this.colNum.Name = "colNum";
            this.colNum.ReadOnly = true;
            this.colNum.Width = 50;
            // 
            // colMoney
            // 
            this.colMoney.HeaderText = "金额";
            this.colMoney.Name = "colMoney";
            this.colMoney.ReadOnly = true;
            this.colMoney.Width = 60;
            // 
            // colRefundId
            // 
            this.colRefundId.HeaderText = "退款单号";
            this.colRefundId.Name = "colRefundId";
            this.colRefundId.ReadOnly = true;
            this.colRefundId.Width = 110;
            // 
            // colRefundStatus
            // 
            this.colRefundStatus.HeaderText = "退款状态";
            this.colRefundStatus.Name = "colRefundStatus";
            this.colRefundStatus.ReadOnly = true;
            this.colRefundStatus.Width = 90;
            // 
            // colPutIn
            // 
            this.colPutIn.HeaderText = "入库状态";
            this.colPutIn.Name = "colPutIn";
            this.colPutIn.ReadOnly = true;
            this.colPutIn.Width = 90;
            // 
            // labTip
            // 
            this.labTip.AutoSize = true;
            this.labTip.Location = new System.Drawing.Point(12, 12);
            this.labTip.Name = "labTip";
            this.labTip.Text = "请钩选买家退回的商品（已退货入库的退款单不能再退换货）";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(572, 292);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "退换货(&A)";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(653, 292);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消(&C)";
            // 
            // DlgSelectTBRefund
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(740, 329);
            this.Controls.Add(this.labTip);
            this.Controls.Add(this.grdOrders);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Icon = global::Evmenia.DranoNo.Windows.Properties.Resources.app;
            this.MinimizeBox = false;
            this.Name = "DlgSelectTBRefund";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "退换货";
            this.Load += new System.EventHandler(this.DlgSelectTBRefund_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grdOrders)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.DataGridView grdOrders;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colCheck;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTitle;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSku;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNum;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMoney;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRefundId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRefundStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPutIn;
        private System.Windows.Forms.Label labTip;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
