using System.Windows.Forms;

namespace Evmenia.DranoNo.Windows.WinForms
{
    /// <summary>
    /// 欢迎页的快捷入口：在主窗口中打开各功能窗口
    /// </summary>
    public partial class Welcome
    {
        /// <summary>
        /// 打开“同步库存到淘宝”（全部绑定的产品）
        /// </summary>
        public static void ShowFrmSynctotaobao(Main parent)
        {
            FrmSynctotaobao form = new FrmSynctotaobao(parent);
            form.MdiParent = parent;
            form.Show();
            form.WindowState = FormWindowState.Maximized;
        }
    }
}
