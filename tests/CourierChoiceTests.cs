using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Evmenia.DranoNo.DataProviders.Entities;
using Evmenia.DranoNo.Windows;
using Evmenia.DranoNo.Windows.Dbase;
using Evmenia.DranoNo.Windows.Entities;
using Evmenia.DranoNo.Windows.Properties;
using Evmenia.DranoNo.Windows.Trans;
using Evmenia.DranoNo.Windows.WinForms;
using Top.Api.Domain;
using Top.Api.Request;
using Top.Api.Response;
using Xunit;
using static EnterpriseApps.Tests.Screens;

namespace EnterpriseApps.Tests
{
    /// <summary>
    /// The order screen's courier helpers: the default courier (dlgDefaultLogistics), courier choice by the buyer's
    /// province and by memo (dlgSelectLogistics), freight templates (DlgDeliveryTemplate) and the waybill input screen
    /// (FrmExpressInput), against the stand-in server started in-process and a login as admin.
    /// </summary>
    public class CourierChoiceTests : IDisposable
    {
        private readonly IDisposable server;
        private readonly MessageBoxes messageBoxes;
        private readonly List<string> messages = new List<string>();

        public CourierChoiceTests()
        {
            int port;
            server = StandIn.Start(out port);
            Assert.Equal(DialogResult.OK, LogIn("admin", "168"));
            new SqliteHelper();
            AppCache.AreaLogisticsMap = null;
            messageBoxes = new MessageBoxes(messages, DialogResult.No);
        }

        public void Dispose()
        {
            messageBoxes.Dispose();
            Utility.Ticket = null;
            server.Dispose();
        }

        private static void Click(Form form, string handler)
        {
            form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, EventArgs.Empty });
        }

        /// <summary>
        /// Shows the dialog; once it is on screen and ready() holds, runs act once; gives up (Abort) after 20 s.
        /// </summary>
        private static DialogResult Run(Form dlg, Func<bool> ready, Action act)
        {
            bool acted = false;
            Stopwatch watch = Stopwatch.StartNew();
            System.Windows.Forms.Timer poll = new System.Windows.Forms.Timer { Interval = 100 };
            poll.Tick += delegate
            {
                if (watch.ElapsedMilliseconds > 20000)
                {
                    poll.Stop();
                    dlg.DialogResult = DialogResult.Abort;
                }
                else if (!acted && ready())
                {
                    acted = true;
                    act();
                }
            };
            dlg.Shown += delegate { poll.Start(); };
            DialogResult result = dlg.ShowDialog();
            poll.Dispose();
            return result;
        }

        private static Trade NewTrade(long tid, string province)
        {
            return new Trade { Tid = tid, SellerNick = "测试店铺", BuyerNick = "buyer" + tid, ReceiverState = province, ReceiverName = "收件人" + tid,
                Status = "WAIT_SELLER_SEND_GOODS", Created = "2026-12-01 10:00:00", Modified = "2026-12-01 10:00:00", Orders = new List<Order>() };
        }

        /// <summary>Grid rows as the order screen hands them over: the trade in Tag, the courier in colCompany1.</summary>
        private static List<DataGridViewRow> Rows(params Trade[] trades)
        {
            DataGridView grid = new DataGridView { AllowUserToAddRows = false };
            grid.Columns.Add("colCompany1", "物流公司");
            foreach (Trade trade in trades)
            {
                grid.Rows[grid.Rows.Add()].Tag = trade;
            }
            return grid.Rows.Cast<DataGridViewRow>().ToList();
        }

        [Fact]
        public void CouriersAreChosenByProvinceAndUnmappedTradesKeepTheDefault()
        {
            dlgDefaultLogistics defaults = new dlgDefaultLogistics();
            Assert.Equal(DialogResult.OK, Run(defaults, () => AppCache.AreaLogisticsMap != null, delegate
            {
                Field<RadioButton>(defaults, "rdoFixed").Checked = true;
                Field<ComboBox>(defaults, "cmbLogistics").SelectedValue = "STO";
                Click(defaults, "btnOK_Click");
            }));

            // Two more provinces mapped to couriers (浙江省 is mapped to YTO in the seed data).
            AppCache.AreaMap = new TopClient(Utility.TaoBaoMainAppkey, Utility.TaoBaoMainAppSecret)
                .Request<AreasGetResponse>(new AreasGetRequest { Fields = "id,type,name,parent_id" }).Areas;
            dlgAreaLogisticsMap map = new dlgAreaLogisticsMap();
            DataGridView areas = Field<DataGridView>(map, "grdAreas");
            Assert.Equal(DialogResult.OK, Run(map, () => areas.Rows.Count == 3, delegate
            {
                Func<string, DataGridViewRow> row = name => areas.Rows.Cast<DataGridViewRow>().Single(r => ((Area)r.Tag).Name == name);
                // 上海 is chosen in the cell's drop-down, as a user does.
                areas.CurrentCell = row("上海").Cells["colFirstCompany"];
                areas.BeginEdit(false);
                ((ComboBox)areas.EditingControl).SelectedValue = "YUNDA";
                areas.EndEdit();
                row("广东省").Cells["colFirstCompany"].Value = "SF";
                Click(map, "btnOK_Click");
            }));
            List<AreaLogistics> saved = AreaLogistics.ParseJSONArray(Main.PostAction(out ResponseError error, "ExpressService", "GetAreaLogisticsList"));
            Assert.Equal("YUNDA", saved.Single(a => a.AreaName == "上海").FirstCompanyCode);

            Trade zhejiang = NewTrade(9101, "浙江省"), shanghai = NewTrade(9102, "上海"), guangdong = NewTrade(9103, "广东省"), jiangsu = NewTrade(9104, "江苏省");
            List<DataGridViewRow> rows = Rows(zhejiang, shanghai, guangdong, jiangsu);
            foreach (DataGridViewRow row in rows)
            {
                row.Cells["colCompany1"].Value = dlgSelectLogistics.AutoFillCompany((Trade)row.Tag, defaults.Options, false);
            }
            Assert.All(rows, row => Assert.Equal("STO", row.Cells["colCompany1"].Value));

            dlgSelectLogistics select = new dlgSelectLogistics(rows) { WorkMode = 1 };
            Assert.Equal(DialogResult.OK, Run(select, () => true, () => Click(select, "btnOK_Click")));

            Assert.Equal(new[] { "YTO", "YUNDA", "SF", "STO" }, rows.Select(r => (string)r.Cells["colCompany1"].Value));
        }

        [Fact]
        public void ACourierPickedInTheOrderGridIsKeptByItsCode()
        {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            Trade trade = NewTrade(9500000000 + DateTime.Now.Ticks % 100000000, "广东省");
            bool autoLoad = UserSetting.AutoLoadTrade;
            UserSetting.AutoLoadTrade = false;
            using (FrmImportTaobaoOrder screen = new FrmImportTaobaoOrder(new Main()))
            {
                screen.Show();
                screen.GetType().GetMethod("BindList", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(screen, new object[] { new List<Trade> { trade } });
                DataGridView grid = Field<DataGridView>(screen, "lvWaitSended");
                grid.CurrentCell = grid.Rows[0].Cells["colCompany1"];
                grid.BeginEdit(false);
                ((ComboBox)grid.EditingControl).SelectedValue = "YUNDA";
                grid.EndEdit();
            }
            UserSetting.AutoLoadTrade = autoLoad;
            Assert.Equal("YUNDA", TradeStatusManager.GetTrade(trade.Tid).ExpressCompany);
        }

        [Fact]
        public void CouriersAreChosenByNamesAndAliasesInTheMemoButNotWhenRefused()
        {
            List<LogisticsCompany> companies = new List<LogisticsCompany>(AppCache.LogisticsCompanyList);
            companies.Add(new LogisticsCompany { Code = "HOAU", Name = "天地华宇" });
            AppCache.LogisticsCompanyList = companies;
            Trade alias = NewTrade(9201, "浙江省");
            alias.SellerMemo = "大件，走华宇物流";
            Trade refused = NewTrade(9202, "浙江省");
            refused.BuyerMessage = "不要申通快递，请发韵达快运";
            Trade unreachable = NewTrade(9203, "浙江省");
            unreachable.BuyerMessage = "顺丰速运不到，随便发";
            List<DataGridViewRow> rows = Rows(alias, refused, unreachable);

            dlgSelectLogistics select = new dlgSelectLogistics(rows) { WorkMode = 2 };
            Assert.Equal(DialogResult.OK, Run(select, () => true, () => Click(select, "btnOK_Click")));

            Assert.Equal("HOAU", rows[0].Cells["colCompany1"].Value);
            Assert.Equal("YUNDA", rows[1].Cells["colCompany1"].Value);
            Assert.Null(rows[2].Cells["colCompany1"].Value);
        }

        [Fact]
        public void FreightIsEstimatedFromTheMatchingDeliveryTemplate()
        {
            DlgDeliveryTemplate dialog = new DlgDeliveryTemplate();
            Assert.Equal(DialogResult.OK, Run(dialog, () => true, delegate
            {
                Field<TextBox>(dialog, "txtName").Text = "圆通华南";
                CheckedListBox companies = Field<CheckedListBox>(dialog, "chkCompanies");
                companies.SetItemChecked(companies.Items.Cast<Option>().ToList().FindIndex(o => o.Value == "YTO"), true);
                Field<TextBox>(dialog, "txtDestAreas").Text = "广东省,广西";
                Field<RadioButton>(dialog, "rdoWeight").Checked = true;
                Field<NumericUpDown>(dialog, "numStartStandards").Value = 1;
                Field<NumericUpDown>(dialog, "numStartFees").Value = 10;
                Field<NumericUpDown>(dialog, "numAddStandards").Value = 1;
                Field<NumericUpDown>(dialog, "numAddFees").Value = 4;
                Click(dialog, "btnOK_Click");
            }));

            AppCache.DeliveryTemplates = DeliveryTemplate.ParseJSONArray(Main.PostAction(out ResponseError error, "DeliveryTemplateService", "GetList"));
            Assert.Null(error);
            DeliveryTemplate template = AppCache.MatchDeliveryTemplate("YTO", "广东省");
            Assert.Equal("圆通华南", template.Name);
            Assert.Equal("YTO:圆通速递;", template.Companies);
            Assert.Null(AppCache.MatchDeliveryTemplate("SF", "广东省"));
            // 1 kg for 10, then 4 for each further kg begun: 2.5 kg costs 10 + 2 x 4.
            Assert.Equal(18, DlgTakeOutTo.GetFreightCost(1, 2.5, "YTO", "广东省"));
        }

        [Fact]
        public void PrintingTwoWaybillsMarksBothTradesAsPrinted()
        {
            long tid = 9300000000 + DateTime.Now.Ticks % 100000000;
            Trade first = NewTrade(tid, "浙江省"), second = NewTrade(tid + 1, "北京");
            List<ExpressMessage> list = new List<ExpressMessage>();
            foreach (Trade trade in new[] { first, second })
            {
                list.Add(new ExpressMessage { Trade = trade, OrderId = trade.Tid.ToString(), SellerNick = trade.SellerNick, OrderNick = trade.BuyerNick,
                    ReceiverName = trade.ReceiverName, ReceiverFullAddress = trade.ReceiverState + "某路1号", Weight = "1" });
            }
            FrmExpressInput input = new FrmExpressInput(list);
            Run(input, () => Field<ComboBox>(input, "cmbTemplate").Items.Count > 0, delegate
            {
                ComboBox templates = Field<ComboBox>(input, "cmbTemplate");
                templates.SelectedIndex = templates.Items.Cast<ExpressTemplate>().ToList().FindIndex(t => t.Name.StartsWith("店铺发货单"));
                ComboBox printers = Field<ComboBox>(input, "lstPrinter");
                printers.SelectedItem = "PDF";
                Click(input, "btnPrintAll_Click");
                input.DialogResult = DialogResult.OK;
            });

            Assert.Equal(2, input.SuccessCount);
            Assert.Equal(1, TradeStatusManager.GetTrade(tid).IsExpress);
            Assert.Equal(1, TradeStatusManager.GetTrade(tid + 1).IsExpress);
        }

        [Fact]
        public void AutoFilledNumbersCountUpOverAllPagesAndAreKeptForTheTrades()
        {
            long tid = 9400000000 + DateTime.Now.Ticks % 100000000;
            List<ExpressMessage> list = new List<ExpressMessage>();
            for (int i = 0; i < 3; i++)
            {
                Trade trade = NewTrade(tid + i, "浙江省");
                list.Add(new ExpressMessage { Trade = trade, OrderId = trade.Tid.ToString(), SellerNick = trade.SellerNick, OrderNick = trade.BuyerNick,
                    ReceiverName = trade.ReceiverName, LogisticsCompany = "YTO", Weight = "1" });
            }
            FrmExpressInput input = new FrmExpressInput(list);
            Run(input, () => Field<ComboBox>(input, "cmbTemplate").Items.Count > 0, delegate
            {
                WhenShown<DlgAutoFillNo>(dlg =>
                {
                    Field<FormatTextBox>(dlg, "txtCode").Text = "1000000001";
                    Click(dlg, "btnOK_Click");
                });
                Click(input, "btnAutoNo_Click");
                input.DialogResult = DialogResult.OK;
            });

            Assert.Equal("1000000001", TradeStatusManager.GetTrade(tid).ExpressCode);
            Assert.Equal("1000000002", TradeStatusManager.GetTrade(tid + 1).ExpressCode);
            Assert.Equal("1000000003", TradeStatusManager.GetTrade(tid + 2).ExpressCode);
            Assert.Equal("YTO", TradeStatusManager.GetTrade(tid + 2).ExpressCompany);
        }

        [Fact]
        public void ProvincesSavedAsACustomAreaAreChosenAgainFromTheSavedAreaMap()
        {
            string title = "江浙沪" + DateTime.Now.Ticks % 100000;
            AppCache.AreaMap = null;
            File.Delete(FrmImportTaobaoOrder.AreaMapDatPath);
            DlgSelectArea select = new DlgSelectArea();
            CheckedListBox list = Field<CheckedListBox>(select, "chkList");
            Assert.Equal(DialogResult.OK, Run(select, () => list.Items.Contains("上海"), delegate
            {
                list.SetItemChecked(list.Items.IndexOf("浙江省"), true);
                list.SetItemChecked(list.Items.IndexOf("上海"), true);
                WhenShown<DlgCustomArea>(dlg =>
                {
                    Field<TextBox>(dlg, "txtTitle").Text = title;
                    Click(dlg, "btnOK_Click");
                });
                select.GetType().GetMethod("btnCustom_LinkClicked", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(select, new object[] { select, new LinkLabelLinkClickedEventArgs(null) });
                Click(select, "btnOK_Click");
            }));
            Assert.Equal("浙江省,上海,", select.AreaNames);

            // The area map now comes from Data/AreaMap.dat, as the first dialog saved it.
            AppCache.AreaMap = null;
            select = new DlgSelectArea();
            list = Field<CheckedListBox>(select, "chkList");
            Assert.Equal(DialogResult.OK, Run(select, () => list.Items.Contains("上海"), delegate
            {
                list.SetItemChecked(list.Items.Cast<object>().ToList().FindIndex(i => i.ToString() == "[" + title + "]"), true);
                Click(select, "btnOK_Click");
            }));
            Assert.Equal("浙江省,上海,", select.AreaNames);
            Assert.Equal(3, AppCache.AreaMap.Count(a => a.Type == 2));
        }
    }
}
