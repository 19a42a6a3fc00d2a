namespace Evmenia.DranoNo.Windows.WinForms
{
    partial class ExpressForm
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

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.grpSender = new System.Windows.Forms.GroupBox();
            this.grpReceiver = new System.Windows.Forms.GroupBox();
            this.grpOrder = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtSenderName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtSenderTel = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtSenderAddress = new System.Windows.Forms.TextBox();
            this.btnShopMail = new System.Windows.Forms.LinkLabel();
            this.label4 = new System.Windows.Forms.Label();
            this.txtReceiverName = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtReceiverTel = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtReceiverMobile = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtReceiverZipcode = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtReceiverAddress = new System.Windows.Forms.TextBox();
            this.labOrder = new System.Windows.Forms.Label();
            this.labWangWang = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.txtWareExplain = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtOrderNote = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.cmbCompany = new System.Windows.Forms.ComboBox();
            this.labOnline = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.txtExpressCode = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtWeight = new System.Windows.Forms.TextBox();
            this.grpSender.SuspendLayout();
            this.grpReceiver.SuspendLayout();
            this.grpOrder.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpSender
            // 
            this.grpSender.Location = new System.Drawing.Point(8, 8);
            this.grpSender.Name = "grpSender";
            this.grpSender.Size = new System.Drawing.Size(270, 330);
            this.grpSender.Text = "寄件人";
            this.grpSender.Controls.Add(this.btnShopMail);
            this.grpSender.Controls.Add(this.txtSenderAddress);
            this.grpSender.Controls.Add(this.label3);
            this.grpSender.Controls.Add(this.txtSenderTel);
            this.grpSender.Controls.Add(this.label2);
            this.grpSender.Controls.Add(this.txtSenderName);
            this.grpSender.Controls.Add(this.label1);
            // 
            // grpReceiver
            // 
            this.grpReceiver.Location = new System.Drawing.Point(286, 8);
            this.grpReceiver.Name = "grpReceiver";
            this.grpReceiver.Size = new System.Drawing.Size(270, 330);
            this.grpReceiver.Text = "收件人";
            this.grpReceiver.Controls.Add(this.txtReceiverAddress);
            this.grpReceiver.Controls.Add(this.label8);
            this.grpReceiver.Controls.Add(this.txtReceiverZipcode);
            this.grpReceiver.Controls.Add(this.label7);
            this.grpReceiver.Controls.Add(this.txtReceiverMobile);
            this.grpReceiver.Controls.Add(this.label6);
            this.grpReceiver.Controls.Add(this.txtReceiverTel);
            this.grpReceiver.Controls.Add(this.label5);
            this.grpReceiver.Controls.Add(this.txtReceiverName);
            this.grpReceiver.Controls.Add(this.label4);
            // 
            // grpOrder
            // 
            this.grpOrder.Location = new System.Drawing.Point(564, 8);
            this.grpOrder.Name = "grpOrder";
            this.grpOrder.Size = new System.Drawing.Size(280, 330);
            this.grpOrder.Text = "订单";
            this.grpOrder.Controls.Add(this.txtWeight);
            this.grpOrder.Controls.Add(this.label13);
            this.grpOrder.Controls.Add(this.txtExpressCode);
            this.grpOrder.Controls.Add(this.label12);
            this.grpOrder.Controls.Add(this.labOnline);
            this.grpOrder.Controls.Add(this.cmbCompany);
            this.grpOrder.Controls.Add(this.label11);
            this.grpOrder.Controls.Add(this.txtOrderNote);
            this.grpOrder.Controls.Add(this.label10);
            this.grpOrder.Controls.Add(this.txtWareExplain);
            this.grpOrder.Controls.Add(this.label9);
            this.grpOrder.Controls.Add(this.labWangWang);
            this.grpOrder.Controls.Add(this.labOrder);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 24);
            this.label1.Name = "label1";
            this.label1.Text = "姓名";
            // 
            // txtSenderName
            // 
            this.txtSenderName.Location = new System.Drawing.Point(60, 20);
            this.txtSenderName.Name = "txtSenderName";
            this.txtSenderName.Size = new System.Drawing.Size(200, 21);
            this.txtSenderName.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 54);
            this.label2.Name = "label2";
            this.label2.Text = "电话";
            // 
            // txtSenderTel
            // 
            this.txtSenderTel.Location = new System.Drawing.Point(60, 50);
            this.txtSenderTel.Name = "txtSenderTel";
            this.txtSenderTel.Size = new System.Drawing.Size(200, 21);
            this.txtSenderTel.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 84);
            this.label3.Name = "label3";
            this.label3.Text = "地址";
            // 
            // txtSenderAddress
            // 
            this.txtSenderAddress.AcceptsReturn = true;
            this.txtSenderAddress.Multiline = true;
            this.txtSenderAddress.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtSenderAddress.Location = new System.Drawing.Point(60, 80);
            this.txtSenderAddress.Name = "txtSenderAddress";
            this.txtSenderAddress.Size = new System.Drawing.Size(200, 80);
            this.txtSenderAddress.TabIndex = 2;
            // 
            // btnShopMail
            // 
            this.btnShopMail.AutoSize = true;
            this.btnShopMail.Location = new System.Drawing.Point(60, 170);
            this.btnShopMail.Name = "btnShopMail";
            this.btnShopMail.TabIndex = 3;
            this.btnShopMail.Text = "修改发件人";
            this.btnShopMail.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.btnShopMail_LinkClicked);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 24);
            this.label4.Name = "label4";
            this.label4.Text = "姓名";
            // 
            // txtReceiverName
            // 
            this.txtReceiverName.Location = new System.Drawing.Point(60, 20);
            this.txtReceiverName.Name = "txtReceiverName";
            this.txtReceiverName.Size = new System.Drawing.Size(200, 21);
            this.txtReceiverName.TabIndex = 4;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(10, 54);
            this.label5.Name = "label5";
            this.label5.Text = "电话";
            // 
            // txtReceiverTel
            // 
            this.txtReceiverTel.Location = new System.Drawing.Point(60, 50);
            this.txtReceiverTel.Name = "txtReceiverTel";
            this.txtReceiverTel.Size = new System.Drawing.Size(200, 21);
            this.txtReceiverTel.TabIndex = 5;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(10, 84);
            this.label6.Name = "label6";
            this.label6.Text = "手机";
            // 
            // txtReceiverMobile
            // 
            this.txtReceiverMobile.Location = new System.Drawing.Point(60, 80);
            this.txtReceiverMobile.Name = "txtReceiverMobile";
            this.txtReceiverMobile.Size = new System.Drawing.Size(200, 21);
            this.txtReceiverMobile.TabIndex = 6;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(10, 114);
            this.label7.Name = "label7";
            this.label7.Text = "邮编";
            // 
            // txtReceiverZipcode
            // 
            this.txtReceiverZipcode.Location = new System.Drawing.Point(60, 110);
            this.txtReceiverZipcode.Name = "txtReceiverZipcode";
            this.txtReceiverZipcode.Size = new System.Drawing.Size(200, 21);
            this.txtReceiverZipcode.TabIndex = 7;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(10, 144);
            this.label8.Name = "label8";
            this.label8.Text = "地址";
            // 
            // txtReceiverAddress
            // 
            this.txtReceiverAddress.AcceptsReturn = true;
            this.txtReceiverAddress.Multiline = true;
            this.txtReceiverAddress.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtReceiverAddress.Location = new System.Drawing.Point(60, 140);
            this.txtReceiverAddress.Name = "txtReceiverAddress";
            this.txtReceiverAddress.Size = new System.Drawing.Size(200, 80);
            this.txtReceiverAddress.TabIndex = 8;
            // 
            // labOrder
            // 
            this.labOrder.AutoSize = true;
            this.labOrder.Location = new System.Drawing.Point(10, 22);
            this.labOrder.Name = "labOrder";
            // 
            // labWangWang
            // 
            this.labWangWang.AutoSize = true;
            this.labWangWang.ForeColor = System.Drawing.Color.Green;
            this.labWangWang.Location = new System.Drawing.Point(10, 40);
            this.labWangWang.Name = "labWangWang";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(10, 62);
            this.label9.Name = "label9";
            this.label9.Text = "商品";
            // 
            // txtWareExplain
            // 
            this.txtWareExplain.AcceptsReturn = true;
            this.txtWareExplain.Multiline = true;
            this.txtWareExplain.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtWareExplain.Location = new System.Drawing.Point(70, 58);
            this.txtWareExplain.Name = "txtWareExplain";
            this.txtWareExplain.Size = new System.Drawing.Size(200, 80);
            this.txtWareExplain.TabIndex = 9;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(10, 148);
            this.label10.Name = "label10";
            this.label10.Text = "备注";
            // 
            // txtOrderNote
            // 
            this.txtOrderNote.AcceptsReturn = true;
            this.txtOrderNote.Multiline = true;
            this.txtOrderNote.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtOrderNote.Location = new System.Drawing.Point(70, 144);
            this.txtOrderNote.Name = "txtOrderNote";
            this.txtOrderNote.Size = new System.Drawing.Size(200, 40);
            this.txtOrderNote.TabIndex = 10;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(10, 198);
            this.label11.Name = "label11";
            this.label11.Text = "物流公司";
            // 
            // cmbCompany
            // 
            this.cmbCompany.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCompany.Location = new System.Drawing.Point(70, 194);
            this.cmbCompany.Name = "cmbCompany";
            this.cmbCompany.Size = new System.Drawing.Size(200, 20);
            this.cmbCompany.TabIndex = 11;
            // 
            // labOnline
            // 
            this.labOnline.AutoSize = true;
            this.labOnline.ForeColor = System.Drawing.Color.Blue;
            this.labOnline.Location = new System.Drawing.Point(70, 218);
            this.labOnline.Name = "labOnline";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(10, 242);
            this.label12.Name = "label12";
            this.label12.Text = "运单号";
            // 
            // txtExpressCode
            // 
            this.txtExpressCode.Location = new System.Drawing.Point(70, 238);
            this.txtExpressCode.Name = "txtExpressCode";
            this.txtExpressCode.Size = new System.Drawing.Size(200, 21);
            this.txtExpressCode.TabIndex = 12;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(10, 272);
            this.label13.Name = "label13";
            this.label13.Text = "重量(kg)";
            // 
            // txtWeight
            // 
            this.txtWeight.Location = new System.Drawing.Point(70, 268);
            this.txtWeight.Name = "txtWeight";
            this.txtWeight.Size = new System.Drawing.Size(80, 21);
            this.txtWeight.TabIndex = 13;
            // 
            // ExpressForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpOrder);
            this.Controls.Add(this.grpReceiver);
            this.Controls.Add(this.grpSender);
            this.AutoScroll = true;
            this.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Name = "ExpressForm";
            this.Size = new System.Drawing.Size(852, 346);
            this.grpSender.ResumeLayout(false);
            this.grpSender.PerformLayout();
            this.grpReceiver.ResumeLayout(false);
            this.grpReceiver.PerformLayout();
            this.grpOrder.ResumeLayout(false);
            this.grpOrder.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox grpSender;
        private System.Windows.Forms.GroupBox grpReceiver;
        private System.Windows.Forms.GroupBox grpOrder;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtSenderName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtSenderTel;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtSenderAddress;
        private System.Windows.Forms.LinkLabel btnShopMail;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtReceiverName;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtReceiverTel;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtReceiverMobile;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtReceiverZipcode;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtReceiverAddress;
        private System.Windows.Forms.Label labOrder;
        private System.Windows.Forms.Label labWangWang;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtWareExplain;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtOrderNote;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox cmbCompany;
        private System.Windows.Forms.Label labOnline;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtExpressCode;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtWeight;
    }
}
