/*
 * Yes/No question dialog with a checkbox to apply the answer to the remaining items. The
 * constructor shows the message and widens or heightens the form to fit it. Each button copies the
 * checkbox state into SoOn and sets DialogResult to Yes or No, so callers read SoOn after
 * ShowDialog returns.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Evmenia.DranoNo.Windows.WinForms
{
	/// <summary>
	/// 提问对话框.
	/// </summary>
	public class DlgQuestion : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

        protected System.Windows.Forms.TableLayoutPanel pnlBottomBar;
        private System.Windows.Forms.FlowLayoutPanel pnlButtons;
        protected System.Windows.Forms.Button btnYes;
        private System.Windows.Forms.Label labMessage;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected System.Windows.Forms.Button btnNo;
        private System.Windows.Forms.CheckBox chkSoOn;

        #region Windows Forms Designer
        private void InitializeComponent()
        {
            this.pnlBottomBar = new System.Windows.Forms.TableLayoutPanel();
            this.chkSoOn = new System.Windows.Forms.CheckBox();
            this.pnlButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.btnYes = new System.Windows.Forms.Button();
            this.btnNo = new System.Windows.Forms.Button();
            this.labMessage = new System.Windows.Forms.Label();
            this.pnlBottomBar.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBottomBar
            // 
            this.pnlBottomBar.ColumnCount = 1;
            this.pnlBottomBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlBottomBar.Controls.Add(this.chkSoOn, 0, 0);
            this.pnlBottomBar.Controls.Add(this.pnlButtons, 0, 1);
            this.pnlBottomBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottomBar.Location = new System.Drawing.Point(0, 43);
            this.pnlBottomBar.Name = "pnlBottomBar";
            this.pnlBottomBar.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.pnlBottomBar.RowCount = 2;
            this.pnlBottomBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.pnlBottomBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlBottomBar.Size = new System.Drawing.Size(229, 68);
            this.pnlBottomBar.TabIndex = 4;
            // 
            // chkSoOn
            // 
            this.chkSoOn.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.chkSoOn.AutoSize = true;
            this.chkSoOn.Location = new System.Drawing.Point(24, 4);
            this.chkSoOn.Name = "chkSoOn";
            this.chkSoOn.Size = new System.Drawing.Size(180, 16);
            this.chkSoOn.TabIndex = 6;
            this.chkSoOn.Text = "余下对象按此处理，不再提示";
            this.chkSoOn.UseVisualStyleBackColor = true;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pnlButtons.AutoSize = true;
            this.pnlButtons.Controls.Add(this.btnYes);
            this.pnlButtons.Controls.Add(this.btnNo);
            this.pnlButtons.Location = new System.Drawing.Point(20, 30);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(188, 32);
            this.pnlButtons.TabIndex = 0;
            // 
            // btnYes
            // 
            this.btnYes.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnYes.AutoSize = true;
            this.btnYes.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnYes.Location = new System.Drawing.Point(0, 0);
            this.btnYes.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.btnYes.Name = "btnYes";
            this.btnYes.Size = new System.Drawing.Size(89, 32);
            this.btnYes.TabIndex = 11;
            this.btnYes.Text = "是(&Y)";
            this.btnYes.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnYes.UseVisualStyleBackColor = true;
            this.btnYes.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnNo
            // 
            this.btnNo.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnNo.AutoSize = true;
            this.btnNo.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnNo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnNo.Location = new System.Drawing.Point(99, 0);
            this.btnNo.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.btnNo.Name = "btnNo";
            this.btnNo.Size = new System.Drawing.Size(89, 32);
            this.btnNo.TabIndex = 12;
            this.btnNo.Text = "否(&N)";
            this.btnNo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnNo.UseVisualStyleBackColor = true;
            this.btnNo.Click += new System.EventHandler(this.btnNo_Click);
            // 
            // labMessage
            // 
            this.labMessage.AutoSize = true;
            this.labMessage.Font = new System.Drawing.Font("宋体", 9F);
            this.labMessage.Location = new System.Drawing.Point(0, 0);
            this.labMessage.Name = "labMessage";
            this.labMessage.Padding = new System.Windows.Forms.Padding(15, 15, 15, 0);
            this.labMessage.Size = new System.Drawing.Size(119, 27);
            this.labMessage.TabIndex = 5;
            this.labMessage.Text = "提示的消息内容";
            this.labMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // DlgQuestion
            // 
            this.AcceptButton = this.btnYes;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnNo;
            this.ClientSize = new System.Drawing.Size(229, 111);
            this.Controls.Add(this.labMessage);
            this.Controls.Add(this.pnlBottomBar);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgQuestion";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "操作提示";
            this.pnlBottomBar.ResumeLayout(false);
            this.pnlBottomBar.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.pnlButtons.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private bool soOn = false;
        public bool SoOn
        {
            get { return soOn; }
            set { soOn = value; }
        }

        public DlgQuestion(string message)
        {
            InitializeComponent();

            labMessage.Text = message;
            // The form only grows, never shrinks: a 300-pixel-wide label makes the form 315 wide,
            // and height must cover label height plus 40 plus the bottom bar.
            if (labMessage.Width + 15 >= this.Width)
            {
                this.Width = labMessage.Width + 15;
            }
            if (labMessage.Height + 40 + pnlBottomBar.Height >= this.Height)
            {
                this.Height = labMessage.Height + pnlBottomBar.Height + 40;
            }

            chkSoOn.Checked = SoOn;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            SoOn = chkSoOn.Checked;
            this.DialogResult = DialogResult.Yes;
        }

        /// <summary>
        /// Sets No, replacing the Cancel that the designer gives this button, so this button and
        /// Escape through CancelButton both return No.
        /// </summary>
        private void btnNo_Click(object sender, EventArgs e)
        {
            SoOn = chkSoOn.Checked;
            this.DialogResult = DialogResult.No;
        }
	}
}
