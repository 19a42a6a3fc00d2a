namespace Evmenia.DranoNo.Windows.WinForms
{
    partial class FrmCustomDesigner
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

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnSave = new System.Windows.Forms.ToolStripButton();
            this.txtLayout = new System.Windows.Forms.TextBox();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSave});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(800, 25);
            this.toolStrip1.TabIndex = 0;
            // 
            // btnSave
            // 
            this.btnSave.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.btn_save;
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(67, 22);
            this.btnSave.Text = "保存(&S)";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // txtLayout
            // 
            this.txtLayout.AcceptsReturn = true;
            this.txtLayout.AcceptsTab = true;
            this.txtLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtLayout.Font = new System.Drawing.Font("宋体", 10.5F);
            this.txtLayout.Location = new System.Drawing.Point(0, 25);
            this.txtLayout.Multiline = true;
            this.txtLayout.Name = "txtLayout";
            this.txtLayout.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtLayout.Size = new System.Drawing.Size(800, 575);
            this.txtLayout.TabIndex = 1;
            this.txtLayout.WordWrap = false;
            // 
            // FrmCustomDesigner
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.txtLayout);
            this.Controls.Add(this.toolStrip1);
            this.Icon = global::Evmenia.DranoNo.Windows.Properties.Resources.app;
            this.Name = "FrmCustomDesigner";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "模板设计";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnSave;
        private System.Windows.Forms.TextBox txtLayout;
    }
}
