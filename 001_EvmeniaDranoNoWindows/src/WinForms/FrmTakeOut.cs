using Evmenia.DranoNo.Components.Enumerations;
using Evmenia.DranoNo.DataProviders.Entities;

namespace Evmenia.DranoNo.Windows.WinForms
{
    /// <summary>
    /// 出库单：与入库单相同的显示，表头为出库仓库
    /// </summary>
    public partial class FrmTakeOut : FrmPutInBasic
    {
        public FrmTakeOut(FormType type, StockForm stockForm, bool modal) : base(type, stockForm, modal)
        {
            Text = Text.Replace("入库单", "出库单");
            labWareHouse.Text = "出库仓库：";
        }
    }
}
