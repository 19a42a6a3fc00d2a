namespace Evmenia.DranoNo.Windows.WinForms
{
    partial class FrmProductCategoryAdd
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FrmProductCategoryAdd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(291, 176);
            this.Name = "FrmProductCategoryAdd";
            this.Load += new System.EventHandler(this.FrmProductCategoryAdd_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
