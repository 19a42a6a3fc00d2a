namespace Evmenia.DranoNo.Windows.WinForms
{
    /// <summary>
    /// 组合产品页：产品资料页只列组合产品
    /// </summary>
    public class TabComponentList : TabProductList
    {
        public TabComponentList(Main parent)
            : base(parent, true)
        {
        }
    }
}
