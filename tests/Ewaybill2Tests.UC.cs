using System.Collections.Generic;
using System.Windows.Forms;
using Evmenia.DranoNo.Windows.Dbase;
using Evmenia.DranoNo.Windows.Entities;
using Evmenia.DranoNo.Windows.WinForms;
using Xunit;
using static EnterpriseApps.Tests.Screens;

namespace EnterpriseApps.Tests
{
    /// <summary>
    /// UC (优速) e-waybills through DlgPrintUC and its SOAP service's stand-in.
    /// </summary>
    public partial class Ewaybill2Tests
    {
        [Fact]
        public void UcWaybillsAreCreatedUnderTheEditedOrderIdPrintedAndOneCancelled()
        {
            SetAccount("txtUCCustomerId", "UC5710001", "txtUCPwd", "ucAbCdEf");
            using (DlgPrintUC dialog = new DlgPrintUC(new List<ExpressMessage> { Trade("天河路1号"), Trade("天河路2号") }))
            {
                dialog.Show();
                DataGridViewRow first = Field<DataGridView>(dialog, "grdTrades").Rows[0];
                first.Cells["colOrderId"].Value = Cell(first, "colOrderId") + "-1";
                List<DataGridViewRow> rows = Create(dialog, "UC");
                Assert.All(rows, r => Assert.Equal("下单成功", Cell(r, "colResult")));
                Assert.Equal("广州市 天河区", WlbWaybillCodeV2Manager.FindCode("UC", Cell(rows[0], "colMainNo"), null).ShortAddress);
                PrintAndCancelFirst(dialog, "UC", rows);
            }
        }

        [Fact]
        public void WrongUcValidateCodeShowsTheCourierErrorAndRecordsNothing()
        {
            SetAccount("txtUCCustomerId", "UC5710001", "txtUCPwd", "wrong");
            using (DlgPrintUC dialog = new DlgPrintUC(new List<ExpressMessage> { Trade("天河路1号") }))
            {
                AssertRefused(dialog, "身份识别码不正确");
            }
        }
    }
}
