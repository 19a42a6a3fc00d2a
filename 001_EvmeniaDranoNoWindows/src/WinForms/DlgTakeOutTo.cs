using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Evmenia.DranoNo.Components.Enumerations;
using Evmenia.DranoNo.DataProviders.Entities;
using Evmenia.DranoNo.Windows.Dbase;
using Evmenia.DranoNo.Windows.Entities;
using Evmenia.DranoNo.Windows.Enumerations;
using Evmenia.DranoNo.Windows.Trans;
using Top.Api.Domain;

namespace Evmenia.DranoNo.Windows.WinForms
{
    /// <summary>
    /// 订单出库：为钩选的订单在后台生成销售出库单（可把全部订单合并为一张），成功的订单记为已出库
    /// </summary>
    public partial class DlgTakeOutTo : Form
    {
        /// <summary>
        /// 是否可以把全部订单合并为一张出库单
        /// </summary>
        public bool CanMergeAll { get; set; }

        /// <summary>
        /// 订单数
        /// </summary>
        public int TotalCount { get; set; }

        /// <summary>
        /// 经办人
        /// </summary>
        public string Master { get; set; }

        /// <summary>
        /// 要出库的订单
        /// </summary>
        public List<Trade> Trades { get; set; }

        /// <summary>
        /// 出库成功的订单号
        /// </summary>
        public List<long> SuccessTradeIds { get; private set; }

        public DlgTakeOutTo()
        {
            InitializeComponent();
            SuccessTradeIds = new List<long>();

            cmbWareHouse.DataSource = AppCache.WareHouseList;
            cmbWareHouse.DisplayMember = "Name";
            cmbWareHouse.ValueMember = "WareHouseId";
            dtpCreateDate.Value = AppCache.SystemTime;
        }

        private void DlgTakeOutTo_Load(object sender, EventArgs e)
        {
            labTotal.Text = string.Format(labTotal.Text, TotalCount);
            txtMaster.Text = Master;
            chkMergeAll.Enabled = CanMergeAll && TotalCount > 1;
            if (UserSetting.DefaultOutWarehouse > 0)
            {
                cmbWareHouse.SelectedValue = UserSetting.DefaultOutWarehouse;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (cmbWareHouse.SelectedValue == null)
            {
                MessageBox.Show("请选择出库仓库");
                return;
            }
            Master = txtMaster.Text.Trim();
            UserSetting.DefaultOutWarehouse = (int)cmbWareHouse.SelectedValue;
            UserSetting.SaveSettingValue("DefaultOutWarehouse", UserSetting.DefaultOutWarehouse);

            // 合并时全部订单生成一张出库单，否则每个订单一张
            List<List<Trade>> groups = chkMergeAll.Enabled && chkMergeAll.Checked
                ? new List<List<Trade>> { Trades }
                : Trades.Select(t => new List<Trade> { t }).ToList();

            btnOK.Enabled = false;
            Utility.ShowProgressBar(this, groups.Count, "正在出库...");
            BackgroundWorker worker = new BackgroundWorker();
            worker.WorkerReportsProgress = true;
            worker.DoWork += new DoWorkEventHandler(takeOutWorker_DoWork);
            worker.ProgressChanged += new ProgressChangedEventHandler(takeOutWorker_ProgressChanged);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(takeOutWorker_RunWorkerCompleted);
            worker.RunWorkerAsync(new object[] { groups, (int)cmbWareHouse.SelectedValue, dtpCreateDate.Value });
        }

        /// <summary>
        /// 在工作线程中逐组生成并提交出库单，结果为 { 成功的订单号, 出库的产品, 失败原因 }
        /// </summary>
        private void takeOutWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            object[] args = e.Argument as object[];
            List<List<Trade>> groups = args[0] as List<List<Trade>>;
            int wareHouseId = (int)args[1];
            DateTime createDate = (DateTime)args[2];

            List<long> successIds = new List<long>();
            List<int> itemIds = new List<int>();
            StringBuilder log = new StringBuilder();
            BackgroundWorker worker = sender as BackgroundWorker;
            for (int i = 0; i < groups.Count; i++)
            {
                Trade trade = groups[i].Count == 1 ? groups[i][0] : FrmImportTaobaoOrder.MergeAllTrades(groups[i]);
                string tids = string.Join(",", groups[i].Select(t => t.Tid.ToString()));
                string error = TakeOut(trade, groups[i], wareHouseId, createDate, itemIds);
                if (error == null)
                {
                    foreach (Trade t in groups[i])
                    {
                        successIds.Add(t.Tid);
                    }
                    Main.PushTBTradeTraceToQueue(tids.Replace(',', ';'), trade.SellerNick, "X_OUT_WAREHOUSE");
                }
                else
                {
                    log.AppendLine(string.Format("买家({0})的订单[{1}]：{2}", trade.BuyerNick, tids, error));
                }
                worker.ReportProgress(i + 1, successIds.Count);
            }
            e.Result = new object[] { successIds, itemIds.Distinct().ToList(), log.ToString() };
        }

        /// <summary>
        /// 为一个（或合并的）订单生成出库单并提交，成功时把其中各订单记为已出库；返回失败原因，成功为 null
        /// </summary>
        private string TakeOut(Trade trade, List<Trade> sources, int wareHouseId, DateTime createDate, List<int> itemIds)
        {
            if (sources.Any(t => "WAIT_BUYER_PAY".Equals(t.Status)))
            {
                return "买家还未付款，不能出库";
            }
            bool isFenXiao = "fenxiao".Equals(trade.Type);
            StringBuilder nomatch = new StringBuilder();
            double skippedFee = 0;
            StockForm form = new StockForm();
            form.Items = FrmImportTaobaoOrder.GetItems(trade.SellerNick, trade.Orders, ref nomatch, ref skippedFee, isFenXiao);
            if (form.Items == null)
            {
                return nomatch.ToString().Trim();
            }
            if (form.Items.Count == 0)
            {
                return "没有可出库的商品";
            }

            TopTradeLocal local = TradeStatusManager.GetTrade(sources[0].Tid);
            form.Code = SaleBillCategory.XiaoShouChuKu.ToString() + AppCache.SystemTime.ToString("yyyyMM");
            form.SBCID = (int)SaleBillCategory.XiaoShouChuKu;
            form.SBCName = EnumCollection.GetEnumDescription(SaleBillCategory.XiaoShouChuKu);
            form.OrganId = Utility.Ticket.OrganId;
            form.TradeType = (int)TradeType.trScheduled;
            form.IOType = (int)StorageIO.Out;
            form.Month = int.Parse(AppCache.SystemTime.ToString("yyyyMM"));
            form.CreateDate = createDate;
            form.TargetWAID = wareHouseId;
            form.Company = trade.BuyerNick;
            form.Note = "来源" + trade.SellerNick + "订单:" + string.Join(",", sources.Select(t => t.Tid.ToString()));
            if (trade.SellerNick.StartsWith("JD:"))
            {
                form.Note1 = "京东网店";
                form.OrderSource = trade.SellerNick.Remove(0, 3);
            }
            else
            {
                form.Note1 = "淘宝网店";
                form.OrderSource = trade.SellerNick;
            }
            form.Note2 = "无";
            form.OrderSourceId = trade.Tid.ToString();
            form.Money = Math.Round(form.Items.Sum(item => item.DiscountMoney), 2);
            form.Discount = Math.Round(form.Items.Sum(item => item.DiscountValue), 2);
            form.Freight = Utility.ParseDouble(trade.PostFee);
            if (local != null && !string.IsNullOrEmpty(local.ExpressCompany))
            {
                form.LogisticsCompany = local.ExpressCompany;
                form.FreightCost = GetFreightCost((int)form.Items.Sum(item => item.Num), GetTradeWeight(trade), local.ExpressCompany, trade.ReceiverState);
            }
            form.TaxRate = Utility.ParseDouble(AppCache.GetSystemSettingValue("VATRate", "0")) * 0.01;
            form.Master = isFenXiao ? trade.BuyerNick : Master;
            form.OperatorId = Utility.Ticket.UserId;

            string error;
            int formId = SubmitStockForm(form, out error);
            if (formId <= 0)
            {
                return error;
            }
            foreach (Trade t in sources)
            {
                TradeStatusManager.SetTakedOut(t.Tid, true, formId);
            }
            itemIds.AddRange(form.Items.Select(item => item.ItemId));
            return null;
        }

        /// <summary>
        /// 提交出库单，返回后台分配的单据编号；失败（含库存不足未能审核）时返回 0 并给出原因
        /// </summary>
        private static int SubmitStockForm(StockForm form, out string error)
        {
            MyWebClient client = new MyWebClient();
            client.Encoding = Encoding.UTF8;
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("service", "StockService");
            parameters.Add("action", "CreateStockFormWithGzip");
            parameters.Add("param1", GZipWrapper.Compress(form.ToJSONString()));
            string text = client.Post(Utility.GetHttpServerAddress(), parameters);
            ResponseError err = client.StatusCode.Equals(HttpStatusCode.OK) ? Utility.ParseError(text) : Utility.ParseError(client.StatusCode);
            if (err != null)
            {
                error = err.Message;
                return 0;
            }
            StockError stockError = StockError.ParseJSON(text);
            if (stockError != null)
            {
                error = string.Format("出库单{0}已提交，但审核失败：{1}（{2} 当前库存 {3}，请求出库 {4}），请在“单据管理”中修改后再审核",
                    stockError.StockFormCode, stockError.Message, stockError.ProductName, stockError.CurrSock, stockError.Request);
                return 0;
            }
            error = null;
            return int.Parse(text);
        }

        private void takeOutWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            Utility.SetProgressBar(this, e.ProgressPercentage, "正在出库，已成功 " + e.UserState + " 个...");
        }

        private void takeOutWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (IsDisposed)
            {
                return;
            }
            Utility.CancelProgressBar(this);
            object[] result = e.Result as object[];
            SuccessTradeIds = result[0] as List<long>;
            List<int> itemIds = result[1] as List<int>;
            string log = result[2] as string;
            if (itemIds.Count > 0 && Utility.CheckOperation(1202))
            {
                Main.RefreshStocks(itemIds);
            }
            string message = "成功出库 " + SuccessTradeIds.Count + " 个订单";
            if (log.Length > 0)
            {
                message += "，以下订单出库失败：\n\n" + log;
            }
            MessageBox.Show(message);
            DialogResult = SuccessTradeIds.Count > 0 ? DialogResult.OK : DialogResult.Cancel;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// 订单的规格文字（以 ";" 结尾）是否包含全部规格值（每个为 ":值;" 形式）
        /// </summary>
        public static bool FuzzyMatchProperties(string skuProperties, List<string> validProps)
        {
            return validProps.All(p => skuProperties.Contains(p));
        }

        /// <summary>
        /// 订单的重量（kg）：各商品行按商家编码找到的产品重量×数量之和，关闭或已退款的行不计
        /// </summary>
        public static double GetTradeWeight(Trade trade)
        {
            double weight = 0;
            foreach (Order order in trade.Orders)
            {
                if ("TRADE_CLOSED_BY_TAOBAO".Equals(order.Status) || "SUCCESS".Equals(order.RefundStatus))
                {
                    continue;
                }
                Product product = AppCache.GetProductByCode(order.OuterIid, order.OuterSkuId);
                if (product != null)
                {
                    weight += product.Weight * order.Num;
                }
            }
            return Math.Round(weight, 3);
        }

        /// <summary>
        /// 按物流公司和收货省份匹配运费模板估算运费成本：按件或按重量，首件（重）内收首费，超出部分每满一个续件（重）加续费；没有模板为 0
        /// </summary>
        public static double GetFreightCost(int num, double weight, string company, string province)
        {
            DeliveryTemplate template = AppCache.MatchDeliveryTemplate(company, province ?? string.Empty);
            if (template == null)
            {
                return 0;
            }
            double amount = template.Valuation == 0 ? num : weight;
            double startStandard = Utility.ParseDouble(template.StartStandards);
            double addStandard = Utility.ParseDouble(template.AddStandards);
            double cost = Utility.ParseDouble(template.StartFees);
            if (amount > startStandard && addStandard > 0)
            {
                cost += Math.Ceiling((amount - startStandard) / addStandard) * Utility.ParseDouble(template.AddFees);
            }
            return Math.Round(cost, 2);
        }
    }
}
