namespace Evmenia.DranoNo.Windows.WinForms
{
    public partial class Welcome
    {
        /// <summary>
        /// 打开“快递单模板管理”
        /// </summary>
        public static void ShowFrmExpressTemplate(Main parent)
        {
            parent.ShowForm(() => new FrmExpressTemplate(parent));
        }
    }
}
