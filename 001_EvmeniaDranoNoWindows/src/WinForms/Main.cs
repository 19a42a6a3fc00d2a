using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Evmenia.DranoNo.DataProviders.Entities;
using Evmenia.DranoNo.Windows.Entities;
using Evmenia.DranoNo.Windows.Trans;
using FastReport;
using Newtonsoft.Json;

namespace Evmenia.DranoNo.Windows.WinForms
{
    /// <summary>
    /// 主窗口：菜单打开各功能窗口（MDI子窗口），并提供各窗口共用的方法
    /// </summary>
    public partial class Main : Form
    {
        /// <summary>
        /// 待上报的淘宝订单全链路状态：单号、卖家、动作、时间
        /// </summary>
        private static readonly Queue<string[]> traceQueue = new Queue<string[]>();
        private static bool sendingTraces = false;

        /// <summary>
        /// 按激活先后排列的已打开窗口，最后一个是当前窗口
        /// </summary>
        private readonly List<Form> openedForms = new List<Form>();

        public Main()
        {
            InitializeComponent();
            menuStrip.Items.Insert(0, new ToolStripMenuItem("订单处理(&O)", null, delegate { ShowForm(() => new FrmImportTaobaoOrder(this)); }));
        }

        /// <summary>
        /// 主窗口正在关闭（子窗口完成收尾工作后据此关闭主窗口）
        /// </summary>
        public static bool IsClosing { get; private set; }

        private void Main_Load(object sender, EventArgs e)
        {
            //没有窗口管理器时（如 Xvfb）最大化不起作用，故同时占满工作区
            Bounds = Screen.PrimaryScreen.WorkingArea;
            labUser.Text = "当前用户：" + (string.IsNullOrEmpty(Utility.Ticket.NickName) ? Utility.Ticket.UserName : Utility.Ticket.NickName);
        }

        private void Main_Shown(object sender, EventArgs e)
        {
            //有库存警报时在右下角弹出，没有时自行关闭
            new DlgStockNotifyForm(this).Show(this);
        }

        private void Main_FormClosing(object sender, FormClosingEventArgs e)
        {
            IsClosing = true;
        }

        private void Main_MdiChildActivate(object sender, EventArgs e)
        {
            if (ActiveMdiChild != null)
            {
                openedForms.Remove(ActiveMdiChild);
                openedForms.Add(ActiveMdiChild);
            }
        }

        private void menuExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void menuUsers_Click(object sender, EventArgs e)
        {
            ShowForm(() => new FrmUsers(this));
        }

        private void menuStockNotify_Click(object sender, EventArgs e)
        {
            new DlgStockNotifyForm().Show(this);
        }

        private void menuScanTakeOut_Click(object sender, EventArgs e)
        {
            using (DlgScanTakeOut dlg = new DlgScanTakeOut())
            {
                dlg.ShowDialog(this);
            }
        }

        private void menuTaobaoStock_Click(object sender, EventArgs e)
        {
            if (Utility.CheckTopAppSessionKey(this))
            {
                using (FrmTaobaoStockQuery dlg = new FrmTaobaoStockQuery())
                {
                    dlg.ShowDialog(this);
                }
            }
        }

        private void menuStocktake_Click(object sender, EventArgs e)
        {
            ShowForm(() => new FrmStocktake(this));
        }

        private void menuStockAnalyse_Click(object sender, EventArgs e)
        {
            ShowForm(() => new FrmStockAnalyse(this));
        }

        private void menuSaleProfit_Click(object sender, EventArgs e)
        {
            ShowForm(() => new FrmSaleProfit(this));
        }

        private void menuProducts_Click(object sender, EventArgs e)
        {
            ShowForm(() =>
            {
                FrmBasicDataTabHolder form = new FrmBasicDataTabHolder(this);
                form.BindData();
                return form;
            });
        }

        private void menuCompanies_Click(object sender, EventArgs e)
        {
            ShowForm(() => new FrmCompany(this));
        }

        private void menuWareHouses_Click(object sender, EventArgs e)
        {
            ShowForm(() => new FrmWareHouse(this));
        }

        private void menuExpressTemplate_Click(object sender, EventArgs e)
        {
            Welcome.ShowFrmExpressTemplate(this);
        }

        private void menuDeliveryTemplate_Click(object sender, EventArgs e)
        {
            ShowForm(() => new FrmDeliveryTemplate(this));
        }

        private void menuELogistics_Click(object sender, EventArgs e)
        {
            using (DlgELogistics dlg = new DlgELogistics())
            {
                dlg.ShowDialog(this);
            }
        }

        /// <summary>
        /// 切换到已打开的同类窗口，没有时新建一个
        /// </summary>
        internal void ShowForm<T>(Func<T> create) where T : Form
        {
            foreach (Form form in MdiChildren)
            {
                if (form is T)
                {
                    form.Activate();
                    return;
                }
            }
            T newForm = create();
            newForm.MdiParent = this;
            newForm.Show();
            newForm.WindowState = FormWindowState.Maximized;
        }

        /// <summary>
        /// 当前窗口关闭后显示此前的窗口
        /// </summary>
        public void ShowLastForm()
        {
            //关闭的窗口在其 FormClosed 事件之后才移出，故稍后再切换
            BeginInvoke(new MethodInvoker(delegate
            {
                openedForms.RemoveAll(f => f.IsDisposed);
                if (openedForms.Count > 0)
                {
                    openedForms[openedForms.Count - 1].Activate();
                }
                else
                {
                    SetFormStatus("就绪");
                }
            }));
        }

        /// <summary>
        /// 在状态栏显示信息
        /// </summary>
        public void SetFormStatus(string status)
        {
            labStatus.Text = status;
        }

        /// <summary>
        /// 向后台提交 service/action/param1..，返回应答内容；出错时 error 不为 null
        /// </summary>
        internal static string PostAction(out ResponseError error, string service, string action, params string[] args)
        {
            MyWebClient client = new MyWebClient();
            client.Encoding = Encoding.UTF8;
            NameValueCollection form = new NameValueCollection();
            form.Add("service", service);
            form.Add("action", action);
            for (int i = 0; i < args.Length; i++)
            {
                form.Add("param" + (i + 1), args[i]);
            }
            string text = client.Post(Utility.GetHttpServerAddress(), form);
            error = client.StatusCode == HttpStatusCode.OK ? Utility.ParseError(text) : Utility.ParseError(client.StatusCode);
            return text;
        }

        /// <summary>
        /// 把订单全链路状态（如 X_SERVICE_AUDITED、X_LOGISTICS_PRINTED）排队，由后台线程依次提交
        /// </summary>
        /// <param name="tids">订单号，多个以分号分隔</param>
        public static void PushTBTradeTraceToQueue(string tids, string sellerNick, string action)
        {
            if (!Utility.EnableTBTradeTrace(action))
            {
                return;
            }
            lock (traceQueue)
            {
                traceQueue.Enqueue(new string[] { tids, sellerNick, action, AppCache.SystemTime.ToString("yyyy-MM-dd HH:mm:ss") });
                if (sendingTraces)
                {
                    return;
                }
                sendingTraces = true;
            }
            ThreadPool.QueueUserWorkItem(SendTBTradeTraces);
        }

        private static void SendTBTradeTraces(object state)
        {
            while (true)
            {
                string[] trace;
                lock (traceQueue)
                {
                    if (traceQueue.Count == 0)
                    {
                        sendingTraces = false;
                        return;
                    }
                    trace = traceQueue.Dequeue();
                }
                ResponseError error;
                PostAction(out error, "ExpressService", "PushTBTradeTrace", trace);
                if (error != null)
                {
                    Utility.WriteLine("PushTBTradeTrace " + trace[0] + " " + trace[2] + ": " + error.Message);
                }
            }
        }

        /// <summary>
        /// 由组件库存组装组合产品各仓库的库存：每个组件可配的套数取最小值，写入 product.StockDetail
        /// </summary>
        /// <param name="stocks">包含各组件库存的明细</param>
        public static void SumComponentsStock(Product product, List<Stock> stocks)
        {
            List<Stock> detail = new List<Stock>();
            if (product.ComponentList != null && product.ComponentList.Count > 0)
            {
                foreach (WareHouse wh in AppCache.WareHouseList)
                {
                    double sets = double.MaxValue;
                    foreach (Component comp in product.ComponentList)
                    {
                        double num = 0;
                        foreach (Stock s in stocks)
                        {
                            if (s.ItemId == comp.CompItemId && s.WareHouseId == wh.WareHouseId && IsComponentStock(comp, s))
                            {
                                num += s.EndNum;
                            }
                        }
                        sets = Math.Min(sets, comp.Count > 0 ? Math.Floor(num / comp.Count) : 0);
                    }
                    Stock stock = new Stock();
                    stock.ItemId = product.ItemId;
                    stock.WareHouseId = wh.WareHouseId;
                    stock.EndNum = sets;
                    detail.Add(stock);
                }
            }
            product.StockDetail = detail;
        }

        /// <summary>
        /// 库存行是否是组件指定的规格：有SKU编码按SKU，有规格属性按规格，都没有时取无规格的库存
        /// </summary>
        private static bool IsComponentStock(Component comp, Stock s)
        {
            if (!string.IsNullOrEmpty(comp.SkuCode))
            {
                return comp.SkuCode.Equals(s.SkuCode);
            }
            if (!string.IsNullOrEmpty(comp.SpecProps))
            {
                return comp.SpecProps.Equals(s.SpecProps);
            }
            return string.IsNullOrEmpty(s.SkuCode) && string.IsNullOrEmpty(s.SpecProps);
        }

        /// <summary>
        /// 组合产品的成本＝各组件（有SKU时取SKU）成本×数量之和
        /// </summary>
        public static void ComponentDynamicCost(Product product)
        {
            double cost = 0;
            if (product.ComponentList != null)
            {
                foreach (Component comp in product.ComponentList)
                {
                    Product item = AppCache.GetProduct(comp.CompItemId);
                    if (item != null)
                    {
                        SkuItem sku = AppCache.FindSkuItem(item.SkuItems, comp.SkuCode);
                        cost += (sku != null ? sku.Cost : item.Cost) * comp.Count;
                    }
                }
            }
            product.Cost = Math.Round(cost, 2);
        }

        /// <summary>
        /// 设计发货单模板：本机构的模板（没有时由默认模板复制而来）
        /// </summary>
        public static void ShowReceiptDesigner(Form owner)
        {
            string file = Application.StartupPath + "/Reports/rptReceipt_" + Utility.Ticket.OrganId + ".frx";
            if (!File.Exists(file))
            {
                string defaultFile = Application.StartupPath + "/Reports/rptReceipt.frx";
                if (!File.Exists(defaultFile))
                {
                    MessageBox.Show(owner, "无法加载报表文件");
                    return;
                }
                File.Copy(defaultFile, file);
            }
            using (Report report = new Report())
            {
                report.Load(file);
                report.RegisterData(new List<ReceiptForm>(), "ReceiptForm");
                report.Design();
            }
        }

        /// <summary>
        /// 出入库后重新取这些产品的库存明细，并重算包含它们的组合产品
        /// </summary>
        public static void RefreshStocks(List<int> itemIds)
        {
            foreach (int itemId in itemIds)
            {
                Product product = AppCache.GetProduct(itemId);
                if (product == null)
                {
                    continue;
                }
                ResponseError error;
                string text = PostAction(out error, "StockService", "GetStockDetail", "0", itemId.ToString());
                if (error != null)
                {
                    Utility.ShowError(error);
                    return;
                }
                product.StockDetail = JsonConvert.DeserializeObject<List<Stock>>(text);
                product.CurrStock = 0;
                foreach (Stock s in product.StockDetail)
                {
                    product.CurrStock += s.EndNum;
                }
            }
            foreach (Product combo in AppCache.ProductList)
            {
                if (combo.IsComponent == 1 && combo.ComponentList != null && combo.ComponentList.Exists(c => itemIds.Contains(c.CompItemId)))
                {
                    List<Stock> stocks = new List<Stock>();
                    foreach (Component comp in combo.ComponentList)
                    {
                        Product item = AppCache.GetProduct(comp.CompItemId);
                        if (item != null && item.StockDetail != null)
                        {
                            stocks.AddRange(item.StockDetail);
                        }
                    }
                    SumComponentsStock(combo, stocks);
                }
            }
        }
    }
}
