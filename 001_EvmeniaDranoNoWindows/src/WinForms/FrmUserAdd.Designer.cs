namespace Evmenia.DranoNo.Windows.WinForms
{
    partial class FrmUserAdd
    {
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FrmUserAdd
            // 
            this.Name = "FrmUserAdd";
            this.Text = "新增用户";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
