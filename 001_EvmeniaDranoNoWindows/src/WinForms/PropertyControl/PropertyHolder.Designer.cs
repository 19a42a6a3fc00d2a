namespace Evmenia.DranoNo.Windows.WinForms.PropertyControl
{
    partial class PropertyHolder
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
            this.SuspendLayout();
            // 
            // PropertyHolder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "PropertyHolder";
            this.Size = new System.Drawing.Size(150, 20);
            this.ResumeLayout(false);
        }
    }
}
