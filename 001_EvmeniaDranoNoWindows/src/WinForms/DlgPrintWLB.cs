using System;
using System.Text;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using System.Xml.Schema;
using Top.Api;
using Top.Api.Domain;
using Top.Api.Request;
using Top.Api.Response;
using Jayrock.Json;
using Jayrock.Json.Conversion;
using FastReport;

using Evmenia.DranoNo.Windows;
using Evmenia.DranoNo.DataProviders.Entities;
using Evmenia.DranoNo.Windows.Entities;
using Evmenia.DranoNo.Windows.Dbase;
using Evmenia.DranoNo.Windows.Reports.WLB;
using Evmenia.DranoNo.Windows.Trans;

namespace Evmenia.DranoNo.Windows.WinForms
{
    /// <summary>
    /// Dialog that requests, cancels and prints electronic waybills for a list of express messages
    /// through the TOP waybill APIs. Each call runs on a BackgroundWorker and reports row results
    /// to the grid.
    /// </summary>
    public class DlgPrintWLB : Form
    {
        private List<ExpressMessage> expressList = new List<ExpressMessage>();
        private int sendSareSuccess = 0;
        private WlbBase wlbServer = null;

        private string wareExplainFormat = "OrderWareExplain";

        private string sellerNick = null;

        private int cpType = 2;
        private string real_user_id = "0";

        private Evmenia.DranoNo.Windows.Trans.TopClient client;

        /// <summary>
        /// 最近一次订单的响应
        /// Key: 订单号
        /// </summary>
        private Dictionary<string, WlbWaybillCodeV2> orderResponses = new Dictionary<string, WlbWaybillCodeV2>();

        /// <summary>
        /// The site list and service types load asynchronously from the constructor, so ordering is
        /// refused until a site is selected.
        /// </summary>
        public DlgPrintWLB(WlbBase wlbServer, List<ExpressMessage> ds)
        {
            InitializeComponent();
            WlbServer = wlbServer;
            this.Text = string.Format("{0}电子面单", WlbServer.Name);
            ExpressList = ds;
            bindPrinterList();
            pnlServiceType.Visible = false;

            if (WlbServer.UniformIdentity)
            {
                sellerNick = Utility.TaobaoMainNick;
            }
            else
            {
                // Without a uniform identity, the first message decides the seller account, so ds
                // must not be empty and all messages are sent under that seller's keys.
                sellerNick = ds[0].SellerNick;
            }

            // The TOP client is bound to the chosen seller's app key, secret and session for every
            // request this dialog makes.
            client = new Evmenia.DranoNo.Windows.Trans.TopClient(Utility.GetTaobaoAppKey(sellerNick), Utility.GetTaoBaoAppSecret(sellerNick), Utility.GetSessionKey(sellerNick));
            WlbWaybillSearch();

            // 当前登录账户的 Real UserId
            TaobaoStatus ts = AppCache.FindTaobaoStatus(sellerNick);
            if (ts != null)
            {
                // real_user_id comes from the cached Taobao status of the seller and is sent with
                // ordering, cancel and print checks. When no status is cached, the ticket's user
                // id is used.
                real_user_id = ts.UserId.ToString();
            }
            else
            {
                real_user_id = Utility.Ticket.UserId.ToString();
            }
        }

        #region Properites

        /// <summary>
        /// 快递单列表
        /// </summary>
        public List<ExpressMessage> ExpressList
        {
            get { return expressList; }
            set { expressList = value; }
        }

        public int SuccessCount
        {
            get { return sendSareSuccess; }
            set { sendSareSuccess = value; }
        }

        /// <summary>
        /// 使用的物流服务商
        /// </summary>
        public WlbBase WlbServer
        {
            get { return wlbServer; }
            set { wlbServer = value; }
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// 绑定打印机列表
        /// </summary>
        private void bindPrinterList()
        {
            // With no saved preferred printer, the system default printer name is used.
            string preferredPrinter = UserSetting.DefaultPrinter;
            if (preferredPrinter.Length == 0)
            {
                PrintDocument p = new PrintDocument();
                preferredPrinter = p.PrinterSettings.PrinterName;
            }
            lstPrinter.Items.Clear();
            try
            {
                for (int i = 0; i < PrinterSettings.InstalledPrinters.Count; i++)
                {
                    string printer = PrinterSettings.InstalledPrinters[i];
                    lstPrinter.Items.Add(printer);
                    if (printer.Equals(preferredPrinter)) lstPrinter.SelectedIndex = i;
                }
                // A printer saved for this provider overrides the general preference.
                if (UserSetting.ExpressTemplatePrinter.ContainsKey("E-" + WlbServer.Code))
                {
                    SelectedPrinter(UserSetting.ExpressTemplatePrinter["E-" + WlbServer.Code]);
                }
            }
            catch (Win32Exception ex)
            {
                // Listing printers can throw Win32Exception when none is available; the list then
                // stays empty.
                Utility.WriteLine(ex.ToString());
                MessageBox.Show("没有可用打印机：" + ex.Message);
            }
        }

        private void SelectedPrinter(string printer)
        {
            for (int i = 0; i < lstPrinter.Items.Count; i++)
            {
                if (lstPrinter.Items[i].ToString().Equals(printer))
                {
                    lstPrinter.SelectedIndex = i;
                    return;
                }
            }
        }

        private void DlgPrintWLB_Load(object sender, EventArgs e)
        {
            // Looks for a per-organization copy first, for example "x.frx" becomes "x_12.frx" for
            // organization 12, then falls back to the shared template. Print and btnPrint_Click
            // repeat the same lookup.
            string template = WlbServer.ReportFile.Replace(".frx", "_" + Utility.Ticket.OrganId + ".frx");
            string reportFile = Application.StartupPath + "/Reports/" + template;
            if (File.Exists(reportFile))
            {
                ParseExplainFormat(reportFile);
            }
            else
            {
                reportFile = Application.StartupPath + "/Reports/" + WlbServer.ReportFile;
                if (File.Exists(reportFile))
                {
                    ParseExplainFormat(reportFile);
                }
            }
            BindTrades();
        }

        private void ParseExplainFormat(string reportFile)
        {
            #region 可选物件说明模板
            Dictionary<string, string> wareExplainValues = new Dictionary<string, string>();
            wareExplainValues["OrderWareExplain"] = "物件说明(自动)";
            wareExplainValues["OrderWareExplain1"] = "物件说明(编码+规格+数量)";
            wareExplainValues["OrderWareExplain2"] = "物件说明(名称+规格+数量)";
            wareExplainValues["OrderWareExplain3"] = "物件说明(编码+数量)";
            wareExplainValues["OrderWareExplain4"] = "物件说明(规格+数量)";
            wareExplainValues["OrderWareExplain5"] = "物件说明(名称+数量)";
            wareExplainValues["OrderWareExplain6"] = "物件说明(编码+SKU本地名+数量)";
            wareExplainValues["OrderWareExplain7"] = "物件说明(编码+规格+数量+货架)";
            #endregion

            string reportValue = Utility.ReadTextFile(reportFile);
            if (!string.IsNullOrEmpty(reportValue))
            {
                foreach (string key in wareExplainValues.Keys)
                {
                    string tag = "[快递单." + wareExplainValues[key] + "]";
                    // Uses IndexOf > 0, so a tag at the very start of the file is not found. The
                    // first matching key stops the search, and when no tag matches, the field
                    // keeps "OrderWareExplain".
                    if (reportValue.IndexOf(tag) > 0)
                    {
                        wareExplainFormat = key;
                        break;
                    }
                }
            }
            reportValue = null;
        }

        /// <summary>
        /// 绑定快递单列表
        /// </summary>
        private void BindTrades()
        {
            grdTrades.Rows.Clear();
            foreach (ExpressMessage form in ExpressList)
            {
                int index = grdTrades.Rows.Add(BuildListItem(form));
                grdTrades.Rows[index].Tag = form;
            }
            // No cell stays in edit: Mono would later commit the first tick's stale edit value (unticked).
            grdTrades.CancelEdit();
            grdTrades.CurrentCell = null;
            chkHeader1.Checked = true;
        }

        /// <summary>
        /// 构建表格行数据
        /// </summary>
        /// <param name="form"></param>
        /// <returns></returns>
        private object[] BuildListItem(ExpressMessage form)
        {
            object[] row = new object[18];
            row[0] = true;
            row[1] = "等待处理";
            row[2] = form.ExpressCode; //运单号
            row[3] = form.AllOrderIds;
            row[4] = string.Empty;
            row[5] = form[wareExplainFormat];
            row[6] = form.OrderNum;
            row[7] = form.Weight;
            row[8] = form.ReceiverName;
            row[9] = form.ReceiverTel;
            row[10] = form.ReceiverMobile;
            row[11] = form.ReceiverProvince;
            row[12] = form.ReceiverCity;
            row[13] = form.ReceiverTown;
            row[14] = form.ReceiverAddress;
            row[15] = form.ReceiverZipcode;
            row[16] = form.BuyerMessage;
            row[17] = form.OrderNote;
            return row;
        }

        /// <summary>
        /// 返回表格中选中的行
        /// </summary>
        /// <returns></returns>
        private List<DataGridViewRow> GetCheckedRows(DataGridView grd)
        {
            List<DataGridViewRow> rows = new List<DataGridViewRow>();
            for (int i = 0; i < grd.Rows.Count; i++)
            {
                // The checkbox column holds bools or the strings "True" and "False" (its TrueValue and
                // FalseValue). Ticks are committed at once (grdTrades_CurrentCellDirtyStateChanged),
                // so the value is current; under Mono the current cell's edited value misses ticks set in code.
                if (bool.Parse(grd.Rows[i].Cells[0].Value.ToString()))
                {
                    rows.Add(grd.Rows[i]);
                }
            }
            return rows;
        }

        /// <summary>
        /// 获取电子面单发件网点信息
        /// </summary>
        private void WlbWaybillSearch()
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += wlbWaybillSearchWorker_DoWork;
            worker.RunWorkerCompleted += wlbWaybillSearchWorker_RunWorkerCompleted;
            worker.RunWorkerAsync();
        }

        private void wlbWaybillSearchWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            WlbWaybillISearchRequest request = new WlbWaybillISearchRequest();
            request.WaybillApplyRequest = "{\"cp_code\": \"" + WlbServer.Code + "\" }";
            WlbWaybillISearchResponse response = client.Request<WlbWaybillISearchResponse>(request);
            e.Result = response;
        }

        private void wlbWaybillSearchWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The lookup can finish after the dialog has closed; touching its controls then would
            // fail.
            if (this.IsDisposed) return;
            if (e.Result != null)
            {
                WlbWaybillISearchResponse rsp = e.Result as WlbWaybillISearchResponse;
                if (!rsp.IsError && rsp.Subscribtions != null && rsp.Subscribtions.Count > 0)
                {
                    // Only the first subscription is used. cpType 2 is the case where the label
                    // quota is enforced in btnCreate_Click and shown in
                    // cmbSite_SelectedIndexChanged.
                    cpType = (int)rsp.Subscribtions[0].CpType;
                    cmbSite.Items.Clear();
                    cmbSite.ValueMember = "BranchCode";
                    cmbSite.DisplayMember = "CpCode";
                    // Produces one combo item per shipping address, so a branch with several
                    // addresses appears several times under the same BranchCode. Each item keeps
                    // only its own address at index 0, which OrderCreate and btnPrint_Click read.
                    foreach (WaybillBranchAccount item in rsp.Subscribtions[0].BranchAccountCols)
                    {
                        foreach (WaybillAddress add in item.ShippAddressCols)
                        {
                            WaybillBranchAccount site = new WaybillBranchAccount();
                            site.BranchCode = item.BranchCode;
                            // CpCode is used as the display text of the full address. This same
                            // text is saved as DefaultWLBBranchCode after ordering and matched by
                            // SelectedWLSite.
                            site.CpCode = add.City + add.Area + add.Town + add.AddressDetail;
                            site.AllocatedQuantity = item.AllocatedQuantity;
                            site.CancelQuantity = item.CancelQuantity;
                            site.PrintQuantity = item.PrintQuantity;
                            site.Quantity = item.Quantity;
                            site.SellerId = item.SellerId;
                            site.ShippAddressCols = new List<WaybillAddress>();
                            site.ShippAddressCols.Add(add);
                            cmbSite.Items.Add(site);
                        }
                    }
                    SelectedWLSite(cmbSite, UserSetting.DefaultWLBBranchCode);
                    WaybillProductType();
                }
                else if (rsp != null && "subuser.has-no-permission".Equals(rsp.SubErrCode))
                {
                    MessageBox.Show("抱歉，请使用主旺旺登录淘宝重新授权本应用");
                    DialogResult = DialogResult.Cancel;
                }
                else
                {
                    MessageBox.Show("抱歉，你尚未开通"+WlbServer.Name+"电子面单服务。\n\n开通方法：卖家中心-->物流管理-->物流工具-->电子面单服务商设置");
                    DialogResult = DialogResult.Cancel;
                }
            }
            else
            {
                MessageBox.Show("无法访问淘宝服务");
                DialogResult = DialogResult.Cancel;
            }
        }

        private void SelectedWLSite(ComboBox cmb, string value)
        {
            for (int i = 0; i < cmb.Items.Count; i++)
            {
                WaybillBranchAccount wba = cmb.Items[i] as WaybillBranchAccount;
                string cpCode = wba.ShippAddressCols[0].City + wba.ShippAddressCols[0].Area + wba.ShippAddressCols[0].Town + wba.ShippAddressCols[0].AddressDetail;
                if (value.Equals(cpCode))
                {
                    cmb.SelectedIndex = i;
                    return;
                }
            }
            // When no saved address matches, the first site is selected.
            cmb.SelectedIndex = 0;
        }

        /// <summary>
        /// 获取可用的快递服务类型
        /// </summary>
        private void WaybillProductType()
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += wlbWaybillProductTypeWorker_DoWork;
            worker.RunWorkerCompleted += wlbWaybillProductTypeWorker_RunWorkerCompleted;
            worker.RunWorkerAsync();
        }

        private void wlbWaybillProductTypeWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            WlbWaybillIProductRequest request = new WlbWaybillIProductRequest();
            request.WaybillProductTypeRequest = "{\"cp_code\": \"" + WlbServer.Code + "\" }";
            WlbWaybillIProductResponse response = client.Request<WlbWaybillIProductResponse>(request);
            e.Result = response;
        }

        private void wlbWaybillProductTypeWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.IsDisposed) return;
            if (e.Result != null)
            {
                WlbWaybillIProductResponse rsp = e.Result as WlbWaybillIProductResponse;
                if (!rsp.IsError && rsp.ProductTypes != null && rsp.ProductTypes.Count > 0)
                {
                    // When the only offered type is STANDARD_EXPRESS, the selector stays hidden,
                    // because BuildProductType already falls back to it.
                    if (rsp.ProductTypes.Count == 1 && "STANDARD_EXPRESS".Equals(rsp.ProductTypes[0].Code))
                    {
                        pnlServiceType.Visible = false;
                    }
                    else
                    {
                        pnlServiceType.Visible = true;
                        List<Option> ds = new List<Option>();
                        foreach (WaybillProductType item in rsp.ProductTypes)
                        {
                            ds.Add(new Option(item.Code, item.Name));
                        }
                        cmbServiceType.DisplayMember = "Text";
                        cmbServiceType.ValueMember = "Value";
                        cmbServiceType.DataSource = ds;
                        // The default is matched by display text, the same text btnCreate_Click
                        // stores through SetDefaultServiceType.
                        string defaultST = WlbServer.DefaultServiceType;
                        if (defaultST != null)
                        {
                            for (int i = 0; i < cmbServiceType.Items.Count; i++)
                            {
                                if (((Option)cmbServiceType.Items[i]).Text.Equals(defaultST))
                                {
                                    cmbServiceType.SelectedIndex = i;
                                    break;
                                }
                            }
                        }
                    }
                }
                else
                {
                    pnlServiceType.Visible = false;
                }
            }
            else
            {
                MessageBox.Show("无法访问淘宝服务");
                DialogResult = DialogResult.Cancel;
            }
        }
        #endregion

        /// <summary>
        /// Validates only the checked rows. When several fields are missing, ErrorText shows only
        /// the last failing check for that row.
        /// </summary>
        private bool checkData()
        {
            bool hasError = false;
            List<DataGridViewRow> rows = GetCheckedRows(grdTrades);
            for (int i = 0; i < rows.Count; i++)
            {
                if (IsEmptyCell(rows[i].Cells["colOrderId"]))
                {
                    rows[i].ErrorText = "订单编号为空";
                    hasError = true;
                }
                if (IsEmptyCell(rows[i].Cells["colName"]))
                {
                    rows[i].ErrorText = "收件人为空";
                    hasError = true;
                }
                if (IsEmptyCell(rows[i].Cells["colState"]))
                {
                    rows[i].ErrorText = "省份/直辖市为空";
                    hasError = true;
                }
                if (IsEmptyCell(rows[i].Cells["colCity"]))
                {
                    rows[i].ErrorText = "城市为空";
                    hasError = true;
                }
                if (IsEmptyCell(rows[i].Cells["colAddress"]))
                {
                    rows[i].ErrorText = "街道地址为空";
                    hasError = true;
                }
                if (IsEmptyCell(rows[i].Cells["colPhone"]) && IsEmptyCell(rows[i].Cells["colMobile"]))
                {
                    rows[i].ErrorText = "电话和手机号需提供一项";
                    hasError = true;
                }
            }
            return !hasError;
        }

        private bool IsEmptyCell(DataGridViewCell cell)
        {
            return cell.Value == null || string.IsNullOrEmpty(cell.Value.ToString());
        }

        private string GetCellValue(DataGridViewCell cell)
        {
            if (cell.Value == null)
                return null;
            else
                return cell.Value.ToString();
        }

        #region 下单 & 取消电子面单
        /// <summary>
        /// 创建订单
        /// </summary>
        private void OrderCreate()
        {
            Dictionary<string, WlbWaybillIGetRequest> orders = new Dictionary<string, WlbWaybillIGetRequest>();
            List<DataGridViewRow> rows = GetCheckedRows(grdTrades);
            if (rows.Count <= 0)
            {
                MessageBox.Show("请先选择订单");
                return;
            }
            WaybillBranchAccount site = cmbSite.SelectedItem as WaybillBranchAccount;
            if (site == null)
            {
                MessageBox.Show("请先选择物流网点");
                return;
            }
            WaybillAddress address = site.ShippAddressCols[0];
            for (int i = 0; i < rows.Count; i++)
            {
                ExpressMessage form = rows[i].Tag as ExpressMessage;
                string orderId = GetCellValue(rows[i].Cells["colOrderId"]);
                form.ReceiverName = GetCellValue(rows[i].Cells["colName"]);
                form.ReceiverProvince = GetCellValue(rows[i].Cells["colState"]);
                form.ReceiverCity = GetCellValue(rows[i].Cells["colCity"]);
                form.ReceiverTown = GetCellValue(rows[i].Cells["colDistrict"]);
                form.ReceiverAddress = GetCellValue(rows[i].Cells["colAddress"]);
                form.ReceiverTel = GetCellValue(rows[i].Cells["colPhone"]);
                form.ReceiverMobile = GetCellValue(rows[i].Cells["colMobile"]);
                form.Weight = GetCellValue(rows[i].Cells["colWeight"]);

                WlbWaybillIGetRequest request = new WlbWaybillIGetRequest();
                request.WaybillApplyNewRequest =
                        "{\"cp_code\":\"" + WlbServer.Code + "\"," +
                        "\"shipping_address\":" + BuildOrderRequestShippingAddress(address) + "," +
                        "\"trade_order_info_cols\":{" +
                        BuildOrderRequestOrderInfoCols(orderId, PackageIdFilter(GetCellValue(rows[i].Cells["colPackageId"])), form) +
                        "}}";
                // Keys are order ids, so two checked rows with the same order id collapse into one
                // request and one cached record.
                orders[orderId] = request;

                WlbWaybillCodeV2 wwc = new WlbWaybillCodeV2();
                wwc.Branch = site.BranchCode;
                wwc.ProductType = BuildProductType();
                wwc.SellerNick = form.SellerNick;
                wwc.OrderId = orderId;
                wwc.PackageId = PackageIdFilter(GetCellValue(rows[i].Cells["colPackageId"]));
                wwc.CP = WlbServer.Code;
                wwc.Province = form.ReceiverProvince;
                wwc.City = form.ReceiverCity;
                wwc.Town = form.ReceiverTown;
                wwc.Address = form.ReceiverAddress;
                if (!string.IsNullOrEmpty(form.Weight))
                {
                    // The weight is stored as a decimal with the "KG" suffix removed, for example
                    // "2KG" becomes 2.
                    wwc.Weight = Utility.ParseDecimal(form.Weight.Replace("KG", string.Empty));
                }
                orderResponses[orderId] = wwc;
            }
            if (orders.Count <= 0)
            {
                MessageBox.Show("没有可打印的订单数据");
                return;
            }
            Submit(orders);
        }

        private string PackageIdFilter(string pid)
        {
            if (string.IsNullOrEmpty(pid)) return pid;
            // Maps the Chinese package labels offered in colPackageId to ASCII prefixes. For
            // example, "包裹3" becomes "BG3" and "其他10" becomes "QT10". Null or empty is returned as
            // is.
            return pid.Replace("包裹", "BG").Replace("换货", "HH").Replace("补发", "BF").Replace("其他", "QT");
        }

        /// <summary>
        /// 构建下单请求JSON中的shipping_address
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        private string BuildOrderRequestShippingAddress(WaybillAddress address)
        {
            return "{\"province\":\"" + address.Province + "\"," +
                "\"city\":\"" + address.City + "\"," +
                "\"area\":\"" + address.Area + "\"," +
                "\"address_detail\":\"" + Utility.EscapeXmlContent(address.AddressDetail) + "\"}";
        }

        private string BuildOrderRequestOrderInfoCols(string orderId, string packageId, ExpressMessage form)
        {
            string packageItems = "\"package_items\":[{\"count\":1,\"item_name\":\"普通货品\"}]";
            // With no package chosen, "-1" is sent as package_id. The cancel request builds the
            // same value, so both address the same package.
            string package_id = "\"package_id\":\"" + (string.IsNullOrEmpty(packageId) ? "-1" : packageId) + "\"";
            // Only address_detail and consignee_name are escaped with EscapeXmlContent. The area,
            // city and province strings are inserted into the JSON as they stand.
            return "\"consignee_address\": {\"address_detail\":\"" + Utility.EscapeXmlContent(form.ReceiverAddress) + "\",\"area\":\"" + form.ReceiverTown + "\",\"city\":\"" + form.ReceiverCity + "\",\"province\":\"" + form.ReceiverProvince + "\"}," +
                "\"consignee_name\":\"" + Utility.EscapeXmlContent(form.ReceiverName) + "\",\"consignee_phone\":\"" + (string.IsNullOrEmpty(form.ReceiverMobile) ? Utility.EscapeXmlContent(form.ReceiverTel) : Utility.EscapeXmlContent(form.ReceiverMobile)) + "\"," +
                "\"product_type\":\"" + BuildProductType() + "\"," + packageItems + ",\"order_channels_type\":\"" + (form.SellerNick != null && form.SellerNick.StartsWith("JD:") ? "JD" : "TB") + "\"," +
                "\"trade_order_list\": ["+ BuildFullOrderIds(orderId) +"],\"real_user_id\":\"" + real_user_id + "\"," + package_id;
        }

        private string BuildProductType()
        {
            if (cmbServiceType.SelectedItem != null)
            {
                return cmbServiceType.SelectedValue.ToString();
            }
            return "STANDARD_EXPRESS";
        }


        /// <summary>
        /// 如果明细的子单号大于一个，要将所有的子单连接在一起,如"100001,100005,100006"
        /// </summary>
        /// <param name="orderIds"></param>
        /// <returns></returns>
        public static string BuildFullOrderIds(string orderIds)
        {
            // Builds the JSON array body for trade_order_list. An empty value becomes "0".
            // "100001,100005" becomes "100001","100005", with blank items skipped. A single id is
            // quoted as it stands, spaces included.
            if (string.IsNullOrEmpty(orderIds)) return "\"0\"";
            string[] items = orderIds.Split(',');
            if (items.Length > 1)
            {
                StringBuilder sb = new StringBuilder();
                foreach (string item in items)
                {
                    if (item.Trim().Length > 0)
                    {
                        if (sb.Length > 0) sb.Append(",");
                        sb.Append("\"" + item + "\"");
                    }
                }
                return sb.ToString();
            }
            return "\"" + items[0] + "\"";
        }

        /// <summary>
        /// 下单
        /// </summary>
        private void Submit(Dictionary<string, WlbWaybillIGetRequest> orders)
        {
            // Only asks the previous worker to stop. DoWork does not read CancellationPending, so
            // a running batch still finishes.
            if (requestWorker != null)
            {
                requestWorker.CancelAsync();
            }
            Utility.ShowProgressBar(this, orders.Count, "正在准备...");
            requestWorker = new BackgroundWorker();
            requestWorker.WorkerSupportsCancellation = true;
            requestWorker.DoWork += requestWorker_DoWork;
            requestWorker.RunWorkerCompleted += requestWorker_RunWorkerCompleted;
            requestWorker.WorkerReportsProgress = true;
            requestWorker.ProgressChanged += requestWorker_ProgressChanged;
            requestWorker.RunWorkerAsync(orders);
        }
        /// <summary>
        /// 下单后台任务
        /// </summary>
        private BackgroundWorker requestWorker = null;

        private void requestWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            Dictionary<string, WlbWaybillIGetRequest> orders = e.Argument as Dictionary<string, WlbWaybillIGetRequest>;
            BackgroundWorker bw = sender as BackgroundWorker;
            List<WlbWaybillCodeV2> ss = new List<WlbWaybillCodeV2>();
            int itemCount = 0;
            foreach (string orderId in orders.Keys)
            {
                WlbWaybillIGetRequest request = orders[orderId];
                WlbWaybillIGetResponse response = client.Request<WlbWaybillIGetResponse>(request);
                if (response != null && !response.IsError && response.WaybillApplyNewCols.Count > 0)
                {
                    // The record must already be in orderResponses, because OrderCreate adds one
                    // for every request key. The indexer would throw for an order id added any
                    // other way.
                    WlbWaybillCodeV2 wwc = orderResponses[orderId];//详细中已保存好
                    wwc.WaybillCode = response.WaybillApplyNewCols[0].WaybillCode.Trim();
                    wwc.ShortAddress = response.WaybillApplyNewCols[0].ShortAddress;
                    wwc.ShippingCode = response.WaybillApplyNewCols[0].ShippingBranchCode;
                    wwc.ShippingName = response.WaybillApplyNewCols[0].ShippingBranchName;
                    wwc.ConsigneeCode = response.WaybillApplyNewCols[0].ConsigneeBranchCode;
                    wwc.ConsigneeName = response.WaybillApplyNewCols[0].ConsigneeBranchName;
                    wwc.PackageCenterCode = response.WaybillApplyNewCols[0].PackageCenterCode;
                    wwc.PackageCenterName = response.WaybillApplyNewCols[0].PackageCenterName;
                    ss.Add(wwc);
                }
                itemCount++;
                // The order id and raw response go to ProgressChanged, which runs on the UI
                // thread. The grid and trade-status updates are done there, not in this background
                // method.
                bw.ReportProgress(itemCount, new object[] { orderId, response });
            }
            // Only waybills returned successfully are saved, all in one batch after every request
            // has finished.
            if (ss.Count > 0)
            {
                WlbWaybillCodeV2Manager.SaveWlbWaybillCode(ss);
            }
            e.Result = true;
        }

        private void requestWorker_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            object[] us = e.UserState as object[];
            string orderId = us[0] as string;
            WlbWaybillIGetResponse response = us[1] as WlbWaybillIGetResponse;
            DataGridViewRow row = FindRow(orderId);
            if (row != null)
            {
                if (response == null)
                {
                    row.Cells["colResult"].Value = "无法访问淘宝服务";
                    row.Cells["colResult"].Style.ForeColor = Color.Red;
                }
                else
                {
                    if (response.IsError)
                    {
                        row.Cells["colResult"].Value = string.IsNullOrEmpty(response.SubErrMsg) ? response.SubErrCode : response.SubErrMsg;
                        row.Cells["colResult"].Style.ForeColor = Color.Red;
                    }
                    else
                    {
                        row.Cells["colResult"].Value = "下单成功";
                        row.Cells["colMainNo"].Value = response.WaybillApplyNewCols[0].WaybillCode.Trim();
                        row.Cells["colResult"].Style.ForeColor = Color.Blue;
                        string expressCode = response.WaybillApplyNewCols[0].WaybillCode.Trim();
                        if (!string.IsNullOrEmpty(expressCode))
                        {
                            row.Cells["colMainNo"].Value = expressCode;
                            // 将物流服务商物流单号保存到数据库中
                            if (row.Tag != null)
                            {
                                ExpressMessage msg = row.Tag as ExpressMessage;
                                if (msg.Trade != null)
                                {
                                    // 来自于订单合并
                                    if (!string.IsNullOrEmpty(msg.Trade.BuyerMemo))
                                    {
                                        // For a merged order, BuyerMemo holds the comma-separated
                                        // trade ids. long.Parse throws if an item is not numeric.
                                        string[] tids = msg.Trade.BuyerMemo.Split(',');
                                        foreach (string t in tids)
                                        {
                                            long tid = long.Parse(t);
                                            // A local trade-status row is created first when
                                            // missing, so SaveExpressInfo has a row to write to.
                                            if (TradeStatusManager.FindTrade(tid) <= 0)
                                            {
                                                TradeStatusManager.CreateTrade(msg.Trade.SellerNick, tid, msg.Trade.BuyerNick, msg.Trade.Created, msg.Trade.Modified);
                                            }
                                            TradeStatusManager.SaveExpressInfo(tid, WlbServer.Code, expressCode);
                                            if (Utility.EnableTBTradeTrace("X_SERVICE_AUDITED"))
                                            {
                                                Main.PushTBTradeTraceToQueue(tid.ToString(), msg.Trade.SellerNick, "X_SERVICE_AUDITED");
                                            }
                                            // Set to 1, not incremented, so callers only learn
                                            // whether any trade was updated.
                                            SuccessCount = 1;
                                        }
                                    }
                                    else
                                    {
                                        if (TradeStatusManager.FindTrade(msg.Trade.Tid) <= 0)
                                        {
                                            TradeStatusManager.CreateTrade(msg.Trade.SellerNick, msg.Trade.Tid, msg.Trade.BuyerNick, msg.Trade.Created, msg.Trade.Modified);
                                        }
                                        TradeStatusManager.SaveExpressInfo(msg.Trade.Tid, WlbServer.Code, expressCode);
                                        if (Utility.EnableTBTradeTrace("X_SERVICE_AUDITED"))
                                        {
                                            Main.PushTBTradeTraceToQueue(msg.Trade.Tid.ToString(), msg.Trade.SellerNick, "X_SERVICE_AUDITED");
                                        }
                                        SuccessCount = 1;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            Utility.SetProgressBar(this, e.ProgressPercentage, "下单中，已完成 " + e.ProgressPercentage + " 个...");

        }

        private void requestWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.IsDisposed) return;
            WaybillBranchAccount site = cmbSite.SelectedItem as WaybillBranchAccount;
            if (site != null)
            {
                // The site's address text, not its branch code, is saved as the default so
                // SelectedWLSite can match it next time.
                UserSetting.DefaultWLBBranchCode = site.CpCode;
                UserSetting.SaveSettingValue("DefaultWLBBranchCode", UserSetting.DefaultWLBBranchCode);
            }
            Utility.CancelProgressBar(this);
        }

        private DataGridViewRow FindRow(string orderNo)
        {
            for (int i = 0; i < grdTrades.Rows.Count; i++)
            {
                if (grdTrades.Rows[i].Cells["colOrderId"].Value != null)
                {
                    if (orderNo.Equals(grdTrades.Rows[i].Cells["colOrderId"].Value.ToString()))
                    {
                        return grdTrades.Rows[i];
                    }
                }
            }
            return null;
        }

        private void btnCreate_Click(object sender, EventArgs e)
        {
            if (cmbSite.SelectedItem == null)
            {
                MessageBox.Show("正在获取发件网点资料，请稍候再试");
                return;
            }
            if (cpType == 2)
            {
                WaybillBranchAccount wba = cmbSite.SelectedItem as WaybillBranchAccount;
                // With a limited quota, nothing is sent when the balance is zero. A balance
                // smaller than the checked count only asks for confirmation.
                if (wba.Quantity <= 0)
                {
                    MessageBox.Show("面单余额不足，请与该物流网点联系");
                    return;
                }
                int itemCount = GetCheckedRows(grdTrades).Count;
                if (wba.Quantity < itemCount)
                {
                    if (!Utility.ShowQuestionDialog("面单余额不足" + itemCount + "单，是否继续生成电子面单？"))
                    {
                        return;
                    }
                }
            }
            if (checkData())
            {
                OrderCreate();
                // The selected service type is remembered by display text once ordering starts.
                if (cmbServiceType.Visible && cmbServiceType.Items.Count > 1 && cmbServiceType.SelectedItem != null)
                {
                    wlbServer.SetDefaultServiceType(((Option)cmbServiceType.SelectedItem).Text);
                }
            }
            else
            {
                MessageBox.Show("数据有误，请先排查红叹号标注的行");
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Dictionary<string, WlbWaybillICancelRequest> orders = new Dictionary<string, WlbWaybillICancelRequest>();
            List<DataGridViewRow> rows = GetCheckedRows(grdTrades);
            if (rows.Count <= 0)
            {
                MessageBox.Show("请先选择订单");
                return;
            }
            for (int i = 0; i < rows.Count; i++)
            {
                // Only rows whose waybill number is longer than one character are cancelled, so a
                // leftover "0" or a single character is skipped.
                if (rows[i].Cells["colOrderId"].Value != null && rows[i].Cells["colMainNo"].Value != null && rows[i].Cells["colMainNo"].Value.ToString().Length > 1)
                {
                    string orderId = rows[i].Cells["colOrderId"].Value.ToString();
                    WlbWaybillICancelRequest request = new WlbWaybillICancelRequest();
                    string packageId = PackageIdFilter(GetCellValue(rows[i].Cells["colPackageId"]));
                    string package_id = "\"package_id\":\"" + (string.IsNullOrEmpty(packageId) ? "-1" : packageId) + "\"";
                    request.WaybillApplyCancelRequest = "{\"cp_code\":\"" + wlbServer.Code + "\",\"real_user_id\":\"" + real_user_id + "\","
                        + "\"trade_order_list\":[" + BuildFullOrderIds(orderId) + "],\"waybill_code\":\"" + rows[i].Cells["colMainNo"].Value.ToString().Trim() + "\","
                        + package_id + "}";
                    orders[orderId] = request;
                }
            }
            if (orders.Count <= 0)
            {
                MessageBox.Show("没有可取消的订单");
                return;
            }
            if (Utility.ShowConfirmDialog("确定取消这" + orders.Count + "个电子面单吗？"))
            {
                Cancel(orders);
            }
        }

        /// <summary>
        /// 取消
        /// </summary>
        private void Cancel(Dictionary<string, WlbWaybillICancelRequest> orders)
        {
            Utility.ShowProgressBar(this, orders.Count, "正在准备...");
            BackgroundWorker worker = new BackgroundWorker();
            worker.WorkerSupportsCancellation = true;
            worker.DoWork += requestCancelWorker_DoWork;
            worker.RunWorkerCompleted += requestCancelWorker_RunWorkerCompleted;
            worker.WorkerReportsProgress = true;
            worker.ProgressChanged += requestCancelWorker_ProgressChanged;
            worker.RunWorkerAsync(orders);
        }

        private void requestCancelWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            Dictionary<string, WlbWaybillICancelRequest> orders = e.Argument as Dictionary<string, WlbWaybillICancelRequest>;
            BackgroundWorker bw = sender as BackgroundWorker;
            List<string> orderIds = new List<string>();
            int itemCount = 0;
            foreach (string orderId in orders.Keys)
            {
                WlbWaybillICancelRequest request = orders[orderId];
                WlbWaybillICancelResponse response = client.Request<WlbWaybillICancelResponse>(request);
                // The same mismatch retry as in printing: the real_user_id is swapped for the
                // ticket user and the request is sent once more.
                if (response != null && "sellerId or userId is not matched".Equals(response.SubErrCode))
                {
                    request.WaybillApplyCancelRequest = ReplaceOldUserId(request.WaybillApplyCancelRequest);
                    response = client.Request<WlbWaybillICancelResponse>(request);
                }

                if (response != null && !response.IsError && response.CancelResult)
                {
                    JsonObject joRequest = new JsonObject();
                    try
                    {
                        // The waybill code is recovered by parsing the request JSON back, since
                        // the cancel response gives only a boolean. A parse failure is logged and
                        // that code is left out of the canceled list.
                        joRequest.Import(new JsonTextReader(new StringReader(orders[orderId].WaybillApplyCancelRequest)));
                        orderIds.Add((joRequest["waybill_code"]).ToString());
                    }
                    catch (Exception ex)
                    {
                        Utility.WriteLine(ex.ToString());
                    }
                }
                // The list keeps growing across iterations, so codes cancelled earlier are passed
                // to UpdateCanceled again on each later order.
                if (orderIds.Count > 0)
                {
                    WlbWaybillCodeV2Manager.UpdateCanceled(WlbServer.Code, orderIds);
                }
                itemCount++;
                bw.ReportProgress(itemCount, new object[] { orderId, response });
            }
            e.Result = true;
        }

        private void requestCancelWorker_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            object[] us = e.UserState as object[];
            string orderId = us[0] as string;
            WlbWaybillICancelResponse response = us[1] as WlbWaybillICancelResponse;
            DataGridViewRow row = FindRow(orderId);
            if (row != null)
            {
                if (response == null)
                {
                    row.Cells["colResult"].Value = "无法访问淘宝服务";
                    row.Cells["colResult"].Style.ForeColor = Color.Red;
                }
                else
                {
                    if (response.IsError)
                    {
                        row.Cells["colResult"].Value = string.IsNullOrEmpty(response.SubErrMsg) ? response.SubErrCode : response.SubErrMsg;
                        row.Cells["colResult"].Style.ForeColor = Color.Red;
                    }
                    else if (!response.CancelResult)
                    {
                        row.Cells["colResult"].Value = "取消失败";
                        row.Cells["colResult"].Style.ForeColor = Color.Red;
                    }
                    else
                    {
                        row.Cells["colResult"].Value = "取消成功";
                        row.Cells["colMainNo"].Value = string.Empty;
                        row.Cells["colResult"].Style.ForeColor = Color.Blue;
                        // 清除物流运单号
                        string expressCode = "0";
                        if (row.Tag != null)
                        {
                            ExpressMessage msg = row.Tag as ExpressMessage;
                            if (msg.Trade != null)
                            {
                                // 来自于订单合并
                                if (!string.IsNullOrEmpty(msg.Trade.BuyerMemo))
                                {
                                    string[] tids = msg.Trade.BuyerMemo.Split(',');
                                    foreach (string t in tids)
                                    {
                                        long tid = long.Parse(t);
                                        if (TradeStatusManager.FindTrade(tid) <= 0)
                                        {
                                            TradeStatusManager.CreateTrade(msg.Trade.SellerNick, tid, msg.Trade.BuyerNick, msg.Trade.Created, msg.Trade.Modified);
                                        }
                                        TradeStatusManager.SaveExpressInfo(tid, WlbServer.Code, expressCode);
                                        SuccessCount = 1;
                                    }
                                }
                                else
                                {
                                    if (TradeStatusManager.FindTrade(msg.Trade.Tid) <= 0)
                                    {
                                        TradeStatusManager.CreateTrade(msg.Trade.SellerNick, msg.Trade.Tid, msg.Trade.BuyerNick, msg.Trade.Created, msg.Trade.Modified);
                                    }
                                    TradeStatusManager.SaveExpressInfo(msg.Trade.Tid, WlbServer.Code, expressCode);
                                    SuccessCount = 1;
                                }
                            }
                        }
                    }
                }
            }
            Utility.SetProgressBar(this, e.ProgressPercentage, "取消运单中，已完成 " + e.ProgressPercentage + " 个...");

        }

        private void requestCancelWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.IsDisposed) return;
            Utility.CancelProgressBar(this);
        }
        #endregion

        #region 打印
        private void btnPrint_Click(object sender, EventArgs e)
        {
            List<DataGridViewRow> rows = GetCheckedRows(grdTrades);
            if (rows.Count <= 0)
            {
                MessageBox.Show("请先选择订单");
                return;
            }
            else if (lstPrinter.SelectedIndex < 0)
            {
                Utility.ShowToolTip(lstPrinter, "请选择打印机", ToolTipIcon.Error);
                return;
            }
            string template = WlbServer.ReportFile.Replace(".frx", "_" + Utility.Ticket.OrganId + ".frx");
            string reportFile = Application.StartupPath + "/Reports/" + template;
            if (!File.Exists(reportFile))
            {
                reportFile = Application.StartupPath + "/Reports/" + WlbServer.ReportFile;
            }
            if (!File.Exists(reportFile))
            {
                MessageBox.Show("无法加载报表文件");
                return;
            }
            WaybillBranchAccount site = cmbSite.SelectedItem as WaybillBranchAccount;
            if (site == null)
            {
                MessageBox.Show("请先选择物流网点");
                return;
            }
            WaybillAddress address = site.ShippAddressCols[0];

            Dictionary<string, WlbWaybillIPrintRequest> orders = new Dictionary<string, WlbWaybillIPrintRequest>();
            for (int i = 0; i < rows.Count; i++)
            {
                ExpressMessage form = rows[i].Tag as ExpressMessage;
                string orderId = GetCellValue(rows[i].Cells["colOrderId"]);
                WlbWaybillCodeV2 wwc = null;
                // The in-memory record from this session is used first, then the saved record by
                // order and package. The found record is cached for the print-completion step.
                if (orderResponses.ContainsKey(orderId))
                {
                    wwc = orderResponses[orderId];
                }
                else
                {
                    wwc = WlbWaybillCodeV2Manager.FindCode(orderId, PackageIdFilter(GetCellValue(rows[i].Cells["colPackageId"])));
                    if (wwc != null)
                    {
                        orderResponses[orderId] = wwc;
                    }
                }
                if (wwc != null)
                {
                    form.ReceiverName = GetCellValue(rows[i].Cells["colName"]);
                    form.ReceiverProvince = GetCellValue(rows[i].Cells["colState"]);
                    form.ReceiverCity = GetCellValue(rows[i].Cells["colCity"]);
                    form.ReceiverAddress = GetCellValue(rows[i].Cells["colAddress"]);
                    form.ReceiverTel = GetCellValue(rows[i].Cells["colPhone"]);
                    form.ReceiverMobile = GetCellValue(rows[i].Cells["colMobile"]);
                    form.PackageCenterCode = wwc.PackageCenterCode;
                    form.PackageCenterName = wwc.PackageCenterName;
                    StringBuilder sb = new StringBuilder("{\"cp_code\":\"" + WlbServer.Code + "\",\"print_check_info_cols\":[");
                    sb.Append("{\"waybill_code\":\"" + wwc.WaybillCode + "\",\"shipping_branch_code\":\"" + wwc.ShippingCode +
                        "\",\"shipping_branch_name\":\"" + wwc.ShippingName +
                        "\",\"consignee_branch_code\":\"" + wwc.ConsigneeCode + "\",\"consignee_branch_name\":\"" + wwc.ConsigneeName +
                        "\",\"short_address\":\"" + wwc.ShortAddress + "\",\"shipping_address\":" + BuildOrderRequestShippingAddress(address) + "," + 
                        BuildOrderRequestOrderInfoCols(orderId, PackageIdFilter(GetCellValue(rows[i].Cells["colPackageId"])), form) + "}");
                    sb.Append("]}");
                    WlbWaybillIPrintRequest request = new WlbWaybillIPrintRequest();
                    request.WaybillApplyPrintCheckRequest = sb.ToString();
                    orders[orderId] = request;
                }
                else
                {
                    // Rows without any waybill record are marked here and sent no request.
                    rows[i].Cells["colResult"].Value = "请先下单后再打印";
                    rows[i].Cells["colResult"].Style.ForeColor = Color.Red;
                }
            }
            if (orders.Count > 0)
            {
                // Preview and print share this path; btnPreview_Click passes btnPreview as sender
                // to select preview.
                CheckPrint(orders, sender == btnPreview);
            }
            else
            {
                MessageBox.Show("打印失败，无有效订单");
            }
        }

        private void CheckPrint(Dictionary<string, WlbWaybillIPrintRequest> orders, bool preview)
        {
            Utility.ShowProgressBar(this, orders.Count, "正在准备...");
            BackgroundWorker worker = new BackgroundWorker();
            worker.WorkerSupportsCancellation = true;
            worker.DoWork += requestPrintWorker_DoWork;
            worker.RunWorkerCompleted += requestPrintWorker_RunWorkerCompleted;
            worker.WorkerReportsProgress = true;
            worker.ProgressChanged += requestPrintWorker_ProgressChanged;
            worker.RunWorkerAsync(new object[] { orders, preview });
        }

        private void requestPrintWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            object[] v = e.Argument as object[];
            Dictionary<string, WlbWaybillIPrintRequest> orders = v[0] as Dictionary<string, WlbWaybillIPrintRequest>;
            bool preview = (bool)v[1];
            BackgroundWorker bw = sender as BackgroundWorker;
            Dictionary<string, string> printOrderResponses = new Dictionary<string, string>();
            List<string> printWaybillCodes = new List<string>();
            int itemCount = 0;
            foreach (string orderId in orders.Keys)
            {
                WlbWaybillIPrintRequest request = orders[orderId];
                WlbWaybillIPrintResponse response = client.Request<WlbWaybillIPrintResponse>(request);

                if (response != null && response.SubErrCode != null)
                {
                    // Retries once, with real_user_id switched to the ticket's user id. The
                    // retried response replaces the first one, so only the second result reaches
                    // the grid and the printed list.
                    if ("userId check error".Equals(response.SubErrCode))
                    {
                        request.WaybillApplyPrintCheckRequest = ReplaceOldUserId(request.WaybillApplyPrintCheckRequest);
                        response = client.Request<WlbWaybillIPrintResponse>(request);
                    }
                    else if (response.SubErrCode.EndsWith(" check error"))
                    {
                        // 当 地址库id 与 地址头 不匹配时
                        // shippingBranchCode & shippingCode
                        // consigneeBranchCode & consignee_branch_code
                        // packageCenterCode & package_center_code
                        WlbWaybillIFullupdateRequest fullupdateRequest = new WlbWaybillIFullupdateRequest();
                        // The full-update body is made by stripping the print-check wrapper from
                        // the request. For example,
                        // {"cp_code":"X","print_check_info_cols":[{"waybill_code":"W",...}]}
                        // becomes {"cp_code":"X","waybill_code":"W",...}. This only holds while
                        // the request has exactly one element in print_check_info_cols and the
                        // text "}]}" occurs only at its end, as btnPrint_Click builds it.
                        fullupdateRequest.WaybillApplyFullUpdateRequest =
                            request.WaybillApplyPrintCheckRequest.Replace("\"print_check_info_cols\":[{", string.Empty).Replace("}]}", "}");
                        WlbWaybillIFullupdateResponse fullupdateResponse = client.Request<WlbWaybillIFullupdateResponse>(fullupdateRequest);
                        if (fullupdateResponse != null && !fullupdateResponse.IsError)
                        {
                            // 将更新后的网点信息保存到数据库中
                            if (orderResponses.ContainsKey(orderId))
                            {
                                WlbWaybillCodeV2 wwc = orderResponses[orderId];
                                wwc.ShortAddress = fullupdateResponse.WaybillApplyUpdateInfo.ShortAddress;
                                wwc.ConsigneeCode = fullupdateResponse.WaybillApplyUpdateInfo.ConsigneeBranchCode;
                                wwc.ConsigneeName = fullupdateResponse.WaybillApplyUpdateInfo.ConsigneeBranchName;
                                wwc.PackageCenterCode = fullupdateResponse.WaybillApplyUpdateInfo.PackageCenterCode;
                                wwc.PackageCenterName = fullupdateResponse.WaybillApplyUpdateInfo.PackageCenterName;
                                List<WlbWaybillCodeV2> ss = new List<WlbWaybillCodeV2>();
                                ss.Add(wwc);
                                WlbWaybillCodeV2Manager.SaveWlbWaybillCode(ss);
                            }
                            // Sends the unchanged print-check request again. Its JSON still holds
                            // the old branch values, because only the cached record was updated.
                            response = client.Request<WlbWaybillIPrintResponse>(request);
                        }
                    }
                }
                if (response != null && !response.IsError && response.WaybillApplyPrintCheckInfos.Count > 0)
                {
                    printOrderResponses[orderId] = response.WaybillApplyPrintCheckInfos[0].WaybillCode;
                    printWaybillCodes.Add(response.WaybillApplyPrintCheckInfos[0].WaybillCode);
                }
                itemCount++;
                bw.ReportProgress(itemCount, new object[] { orderId, response });
            }
            // A preview never marks waybills as printed; only a real print run records them
            // through UpdatePrinted.
            if (!preview && printWaybillCodes.Count > 0)
            {
                WlbWaybillCodeV2Manager.UpdatePrinted(WlbServer.Code, printWaybillCodes);
            }
            e.Result = new object[] { printOrderResponses, preview };
        }

        /// <summary>
        /// 将请求中的real_user_id替换为当前登录用户userId
        /// </summary>
        /// <param name="json"></param>
        /// <returns></returns>
        private string ReplaceOldUserId(string json)
        {
            // Replaces only the exact "real_user_id":"<current value>" text. If the JSON was built
            // with another value, it is returned unchanged. The replacement is
            // Utility.Ticket.UserId, which the constructor uses only when no TaobaoStatus was
            // found.
            return json.Replace("\"real_user_id\":\"" + real_user_id + "\"", "\"real_user_id\":\"" + Utility.Ticket.UserId + "\"");
        }

        private void requestPrintWorker_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            object[] us = e.UserState as object[];
            string orderId = us[0] as string;
            WlbWaybillIPrintResponse response = us[1] as WlbWaybillIPrintResponse;
            DataGridViewRow row = FindRow(orderId);
            if (row != null)
            {
                if (response == null)
                {
                    row.Cells["colResult"].Value = "无法访问淘宝服务";
                    row.Cells["colResult"].Style.ForeColor = Color.Red;
                }
                else
                {
                    if (response.IsError)
                    {
                        row.Cells["colResult"].Value = string.IsNullOrEmpty(response.SubErrMsg) ? response.SubErrCode : response.SubErrMsg;
                        row.Cells["colResult"].Style.ForeColor = Color.Red;
                    }
                    else
                    {
                        if (response.WaybillApplyPrintCheckInfos.Count > 0 && !string.IsNullOrEmpty(response.WaybillApplyPrintCheckInfos[0].NoticeMessage))
                        {
                            row.Cells["colResult"].Value = response.WaybillApplyPrintCheckInfos[0].NoticeMessage;
                            row.Cells["colResult"].Style.ForeColor = Color.Orange;
                        }
                        else
                        {
                            row.Cells["colResult"].Value = "打印校验成功";
                            row.Cells["colResult"].Style.ForeColor = Color.Blue;
                        }
                    }
                }
            }
            Utility.SetProgressBar(this, e.ProgressPercentage, "打印校验，已完成 " + e.ProgressPercentage + " 个...");
        }

        private void requestPrintWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.IsDisposed) return;
            Utility.CancelProgressBar(this);
            object[] val = e.Result as object[];
            Dictionary<string, string> printOrderResponses = val[0] as Dictionary<string, string>;
            bool preview = (bool)val[1];

            // 为了提高速度，每个店铺只生成一次二维码，并保存为byte[]
            Dictionary<string, byte[]> qrCodes = new Dictionary<string, byte[]>();
            List<ExpressMessage> ds = new List<ExpressMessage>();
            int pageNo = 1;
            foreach (string orderId in printOrderResponses.Keys)
            {
                DataGridViewRow row = FindRow(orderId);
                if (row != null)
                {
                    WlbWaybillCodeV2 wwc = null;
                    if (orderResponses.ContainsKey(orderId))
                    {
                        wwc = orderResponses[orderId];
                    }
                    else
                    {
                        // Fallback when the order is not in orderResponses; it takes whatever
                        // record object sits in the waybill cell's Tag.
                        wwc = row.Cells["colMainNo"].Tag as WlbWaybillCodeV2;
                    }
                    ExpressMessage msg = row.Tag as ExpressMessage;
                    // Label fields are read from the grid cells at print time, so edits made after
                    // ordering appear on the label.
                    msg.OrderId = BuildSimpleOrderId(GetCellValue(row.Cells["colOrderId"]));
                    msg.ExpressCode = GetCellValue(row.Cells["colMainNo"]);
                    msg.OrderWareExplain = GetCellValue(row.Cells["colExplain1"]);
                    msg.OrderNum = GetCellValue(row.Cells["colNum"]);
                    double dWeight = Utility.ParseDouble(GetCellValue(row.Cells["colWeight"]));
                    if (dWeight > 0)
                    {
                        // Weight is shown with a "KG" suffix only when it parses above zero; zero
                        // or unparsable text prints blank. OrderCreate strips the same suffix, for
                        // example "1.5KG" becomes 1.5.
                        msg.Weight = GetCellValue(row.Cells["colWeight"]) + "KG";
                    }
                    else
                    {
                        msg.Weight = string.Empty;
                    }
                    msg.ReceiverName = GetCellValue(row.Cells["colName"]);
                    msg.ReceiverTel = GetCellValue(row.Cells["colPhone"]);
                    msg.ReceiverMobile = GetCellValue(row.Cells["colMobile"]);
                    msg.ReceiverProvince = GetCellValue(row.Cells["colState"]);
                    msg.ReceiverCity = GetCellValue(row.Cells["colCity"]);
                    msg.ReceiverTown = GetCellValue(row.Cells["colDistrict"]);
                    msg.ReceiverAddress = GetCellValue(row.Cells["colAddress"]);
                    msg.ReceiverZipcode = GetCellValue(row.Cells["colZipcode"]);
                    msg.ReceiverForepartAdd = msg.ReceiverProvince + msg.ReceiverCity + msg.ReceiverTown;
                    msg.ReceiverFullAddress = msg.ReceiverProvince + msg.ReceiverCity + msg.ReceiverTown + msg.ReceiverAddress;
                    msg.BuyerMessage = GetCellValue(row.Cells["colBuyerMessage"]);
                    msg.OrderNote = GetCellValue(row.Cells["colMemo"]);
                    if (wwc != null)
                    {
                        if (!string.IsNullOrEmpty(wwc.ShortAddress))
                        {
                            msg.ReceiverSite = wwc.ShortAddress;
                        }
                        msg.ReceiverSiteCode = wwc.ConsigneeCode;
                        if (!string.IsNullOrEmpty(wwc.ShippingName))
                        {
                            msg.SenderSite = wwc.ShippingName;
                        }
                        msg.SenderSiteCode = wwc.ShippingCode;
                    }
                    if (cmbServiceType.Visible && cmbServiceType.SelectedItem != null)
                    {
                        msg.Extend1 = ((Option)cmbServiceType.SelectedItem).Text;
                    }
                    ShopMail shop = AppCache.GetShopMail(msg.SellerNick);
                    if (shop != null && !string.IsNullOrEmpty(shop.Website.Trim()))
                    {
                        if (qrCodes.ContainsKey(msg.SellerNick))
                        {
                            msg.ShopQRCode = qrCodes[msg.SellerNick];
                        }
                        else
                        {
                            qrCodes[msg.SellerNick] =Utility.GetQrCodeBytes(shop.Website.Trim());
                            msg.ShopQRCode = qrCodes[msg.SellerNick];
                        }
                    }
                    // The provider may rebuild the form after all fields are filled. The page
                    // number is assigned to the returned object.
                    msg = WlbServer.ReBuildForm(msg);
                    msg.PageNo = pageNo.ToString();
                    pageNo++;
                    ds.Add(msg);
                }
            }
            if (ds.Count > 0)
            {
                Print(ds, preview);
            }
            else
            {
                MessageBox.Show("打印失败，无有效订单");
            }
        }

        private string BuildSimpleOrderId(string orderIds)
        {
            if (string.IsNullOrEmpty(orderIds)) return orderIds;
            string[] items = orderIds.Split(',');
            if (items.Length > 1)
            {
                // Merged orders are shortened for the label. For example, "100001,100005,100006"
                // becomes "100001H3": the first id plus "H" plus the count.
                return items[0] + "H" + items.Length;
            }
            return items[0];
        }

        /// <summary>
        /// 打印
        /// </summary>
        private void Print(List<ExpressMessage> ds, bool preview)
        {
            // Checked again because the printer can change while the print checks run.
            if (lstPrinter.SelectedIndex < 0)
            {
                Utility.ShowToolTip(lstPrinter, "请选择打印机", ToolTipIcon.Error);
                return;
            }

            string template = WlbServer.ReportFile.Replace(".frx", "_" + Utility.Ticket.OrganId + ".frx");
            string reportFile = Application.StartupPath + "/Reports/" + template;
            if (!File.Exists(reportFile))
            {
                reportFile = Application.StartupPath + "/Reports/" + WlbServer.ReportFile;
            }
            Report report1 = new Report();
            if (!File.Exists(reportFile))
            {
                MessageBox.Show("无法加载报表文件");
                return;
            }
            report1.Load(reportFile);
            report1.RegisterData(ds, "ExpressForm");
            try
            {
                if (preview)
                    report1.Show();
                else
                {
                    report1.Prepare();

                    PrinterSettings ps = new PrinterSettings();
                    ps.PrinterName = lstPrinter.SelectedItem.ToString();
                    report1.PrintPrepared(ps);
                    // Print status and the chosen printer are recorded only after a real print,
                    // never after preview.
                    UpdatePrintStatus(ds);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("显示报表时错误：" + ex.Message);
            }
            finally
            {
                report1.Dispose();
            }
        }

        /// <summary>
        /// 更新打印状态
        /// </summary>
        /// <param name="ds"></param>
        private void UpdatePrintStatus(List<ExpressMessage> ds)
        {
            // The printer is remembered per provider under "E-" plus the code, which
            // bindPrinterList reads back.
            UserSetting.ExpressTemplatePrinter["E-" + wlbServer.Code] = lstPrinter.SelectedItem.ToString();
            UserSetting.SaveSettingValue("ExpressTemplatePrinter", UserSetting.ExpressTemplatePrinterToString());
            foreach (ExpressMessage form in ds)
            {
                if (form.Trade != null && form.Trade.Tid > 0)
                {
                    SetPrintedStatus(form.Trade.Tid, form);
                    if (form.Trade.BuyerMemo != null && form.Trade.BuyerMemo.Length > 0)
                    {
                        string[] tids = form.Trade.BuyerMemo.Split(',');
                        foreach (string tidStr in tids)
                        {
                            // The main trade id is skipped here because it was already marked
                            // above.
                            if (tidStr.Length > 0 && long.Parse(tidStr) != form.Trade.Tid)
                            {
                                SetPrintedStatus(long.Parse(tidStr), form);
                            }
                        }
                    }
                }
            }
            // 按店铺汇总订单号，推送“快递单已打印”的订单全链路状态
            if (Utility.EnableTBTradeTrace("X_LOGISTICS_PRINTED"))
            {
                Dictionary<string, List<long>> keyValues = new Dictionary<string, List<long>>();
                foreach (ExpressMessage form in ds)
                {
                    Top.Api.Domain.Trade trade = form.Trade;
                    if (trade != null)
                    {
                        if (!keyValues.ContainsKey(trade.SellerNick))
                        {
                            keyValues[trade.SellerNick] = new List<long>();
                        }
                        if (form.Trade.BuyerMemo != null && form.Trade.BuyerMemo.Length > 0)
                        {
                            string[] tids = form.Trade.BuyerMemo.Split(',');
                            foreach (string tidStr in tids)
                            {
                                // Trade ids are grouped per seller and later sent as one
                                // semicolon-joined string, for example "100001;100005".
                                keyValues[trade.SellerNick].Add(long.Parse(tidStr));
                            }
                        }
                        else
                        {
                            keyValues[trade.SellerNick].Add(trade.Tid);
                        }
                    }
                }
                foreach (string key in keyValues.Keys)
                {
                    StringBuilder sb = new StringBuilder();
                    foreach (long val in keyValues[key])
                    {
                        if (sb.Length > 0)
                        {
                            sb.Append(";");
                        }
                        sb.Append(val);
                    }
                    if (sb.Length > 0)
                    {
                        Main.PushTBTradeTraceToQueue(sb.ToString(), key, "X_LOGISTICS_PRINTED");
                    }
                }
            }
        }

        /// <summary>
        /// Creates the local trade-status row when missing, then marks the express label as
        /// printed.
        /// </summary>
        private static void SetPrintedStatus(long tradeId, ExpressMessage msg)
        {
            if (TradeStatusManager.FindTrade(tradeId) <= 0)
            {
                TradeStatusManager.CreateTrade(msg.Trade.SellerNick, tradeId, msg.Trade.BuyerNick, msg.Trade.Created, msg.Trade.Modified);
            }
            TradeStatusManager.SetPrintedExpress(tradeId, true);
        }
        #endregion

        private void chkHeader1_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chk = sender as CheckBox;
            for (int i = 0; i < grdTrades.Rows.Count; i++)
            {
                // A bool, which every check box cell draws (Mono draws the text "True" unchecked).
                grdTrades.Rows[i].Cells[0].Value = chk.Checked;
            }
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void grdTrades_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                // Column 5 is the item list, which is read-only in the grid and edited through a
                // text dialog instead.
                if (e.ColumnIndex == 5)
                {
                    DlgEditText dlg = new DlgEditText();
                    dlg.Title = "商品清单";
                    dlg.Content = GetCellValue(grdTrades.Rows[e.RowIndex].Cells[e.ColumnIndex]);
                    if (dlg.ShowDialog(this).Equals(DialogResult.OK))
                    {
                        grdTrades.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = dlg.Content;
                    }
                }
            }
        }

        private void btnPreview_Click(object sender, EventArgs e)
        {
            btnPrint_Click(btnPreview, e);
        }

        #region 电子面单报表模板相关
        private void btnTemplate_Click(object sender, EventArgs e)
        {
            string template = WlbServer.ReportFile.Replace(".frx", "_" + Utility.Ticket.OrganId + ".frx");
            string reportFile = Application.StartupPath + "/Reports/" + template;
            if (!File.Exists(reportFile))
            {
                if (!File.Exists(Application.StartupPath + "/Reports/" + WlbServer.ReportFile))
                {
                    MessageBox.Show("找不到报表模板文件");
                    return;
                }
                // The shared template is copied to the organization's file before the designer
                // opens, so edits never touch the shared one.
                File.Copy(Application.StartupPath + "/Reports/" + WlbServer.ReportFile, reportFile);
            }
            if (!File.Exists(reportFile))
            {
                MessageBox.Show("无法加载报表文件：" + reportFile);
                return;
            }
            FrmCustomDesigner dlg = new FrmCustomDesigner(reportFile);
            dlg.ShowDialog(this);
        }

        private void btnRecover_Click(object sender, EventArgs e)
        {
            if (Utility.ShowConfirmDialog("恢复默认电子面单模板后，之前对该报表所做的修改将丢失.\n确定要恢复吗？"))
            {
                string reportFile = Application.StartupPath + "/Reports/" + WlbServer.ReportFile.Replace(".frx", "_" + Utility.Ticket.OrganId + ".frx");
                if (File.Exists(reportFile))
                {
                    // Deleting the organization copy makes every later lookup fall back to the
                    // shared template.
                    File.Delete(reportFile);
                }
                MessageBox.Show("恢复成功！");
            }
        }
        #endregion

        private void grdTrades_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            DataGridView grd = sender as DataGridView;
            // Commits a checkbox click right away instead of waiting for the cell to lose focus.
            if (grd.IsCurrentCellDirty && grd.CurrentCell.ColumnIndex == 0)
            {
                grd.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        private void cmbSite_SelectedIndexChanged(object sender, EventArgs e)
        {
            WaybillBranchAccount wba = cmbSite.SelectedItem as WaybillBranchAccount;
            if (wba != null)
            {
                if (cpType == 2)
                {
                    // The remaining balance is shown only when the quota applies (cpType 2);
                    // otherwise it is unlimited.
                    labRemain.Text = "电子面单余额：" + wba.Quantity + "单";
                }
                else
                {
                    labRemain.Text = "电子面单余额：不限";
                }
            }
        }

        #region Windows Form Designer generated code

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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.chkHeader1 = new System.Windows.Forms.CheckBox();
            this.grdTrades = new System.Windows.Forms.DataGridView();
            this.panel2 = new System.Windows.Forms.Panel();
            this.labRemain = new System.Windows.Forms.Label();
            this.btnRecover = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.cmbSite = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnCreate = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lstPrinter = new System.Windows.Forms.ComboBox();
            this.btnTemplate = new System.Windows.Forms.Button();
            this.pnlServiceType = new System.Windows.Forms.Panel();
            this.cmbServiceType = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnPreview = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.colId = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colResult = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMainNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colOrderId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPackageId = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colExplain1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colWeight = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPhone = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMobile = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colState = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDistrict = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colZipcode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBuyerMessage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMemo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdTrades)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.pnlServiceType.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.chkHeader1);
            this.tabPage1.Controls.Add(this.grdTrades);
            this.tabPage1.Controls.Add(this.panel2);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(961, 472);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "打印电子面单";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // chkHeader1
            // 
            this.chkHeader1.AutoSize = true;
            this.chkHeader1.Location = new System.Drawing.Point(54, 82);
            this.chkHeader1.Name = "chkHeader1";
            this.chkHeader1.Size = new System.Drawing.Size(15, 14);
            this.chkHeader1.TabIndex = 18;
            this.chkHeader1.UseVisualStyleBackColor = true;
            this.chkHeader1.CheckedChanged += new System.EventHandler(this.chkHeader1_CheckedChanged);
            // 
            // grdTrades
            // 
            this.grdTrades.AllowUserToAddRows = false;
            this.grdTrades.AllowUserToOrderColumns = true;
            this.grdTrades.BackgroundColor = System.Drawing.Color.White;
            this.grdTrades.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdTrades.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colId,
            this.colResult,
            this.colMainNo,
            this.colOrderId,
            this.colPackageId,
            this.colExplain1,
            this.colNum,
            this.colWeight,
            this.colName,
            this.colPhone,
            this.colMobile,
            this.colState,
            this.colCity,
            this.colDistrict,
            this.colAddress,
            this.colZipcode,
            this.colBuyerMessage,
            this.colMemo});
            this.grdTrades.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdTrades.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.grdTrades.Location = new System.Drawing.Point(3, 78);
            this.grdTrades.Name = "grdTrades";
            this.grdTrades.RowHeadersWidth = 45;
            this.grdTrades.RowTemplate.Height = 23;
            this.grdTrades.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.grdTrades.Size = new System.Drawing.Size(955, 391);
            this.grdTrades.TabIndex = 15;
            this.grdTrades.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdTrades_CellClick);
            this.grdTrades.CurrentCellDirtyStateChanged += new System.EventHandler(this.grdTrades_CurrentCellDirtyStateChanged);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.labRemain);
            this.panel2.Controls.Add(this.btnRecover);
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Controls.Add(this.btnCreate);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.btnCancel);
            this.panel2.Controls.Add(this.lstPrinter);
            this.panel2.Controls.Add(this.btnTemplate);
            this.panel2.Controls.Add(this.pnlServiceType);
            this.panel2.Controls.Add(this.btnPreview);
            this.panel2.Controls.Add(this.btnPrint);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(3, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(955, 75);
            this.panel2.TabIndex = 17;
            // 
            // labRemain
            // 
            this.labRemain.AutoSize = true;
            this.labRemain.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labRemain.ForeColor = System.Drawing.SystemColors.WindowText;
            this.labRemain.Location = new System.Drawing.Point(755, 49);
            this.labRemain.Name = "labRemain";
            this.labRemain.Size = new System.Drawing.Size(117, 12);
            this.labRemain.TabIndex = 21;
            this.labRemain.Text = "电子面单余额：...";
            // 
            // btnRecover
            // 
            this.btnRecover.Location = new System.Drawing.Point(680, 4);
            this.btnRecover.Name = "btnRecover";
            this.btnRecover.Size = new System.Drawing.Size(90, 34);
            this.btnRecover.TabIndex = 3;
            this.btnRecover.Text = "恢复模板(&R)";
            this.btnRecover.UseVisualStyleBackColor = true;
            this.btnRecover.Click += new System.EventHandler(this.btnRecover_Click);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.cmbSite);
            this.panel3.Controls.Add(this.label2);
            this.panel3.Location = new System.Drawing.Point(4, 44);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(357, 26);
            this.panel3.TabIndex = 20;
            // 
            // cmbSite
            // 
            this.cmbSite.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSite.FormattingEnabled = true;
            this.cmbSite.Location = new System.Drawing.Point(57, 2);
            this.cmbSite.Name = "cmbSite";
            this.cmbSite.Size = new System.Drawing.Size(291, 20);
            this.cmbSite.TabIndex = 12;
            this.cmbSite.SelectedIndexChanged += new System.EventHandler(this.cmbSite_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(1, 6);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 13;
            this.label2.Text = "物流网点";
            // 
            // btnCreate
            // 
            this.btnCreate.Location = new System.Drawing.Point(4, 4);
            this.btnCreate.Name = "btnCreate";
            this.btnCreate.Size = new System.Drawing.Size(112, 34);
            this.btnCreate.TabIndex = 1;
            this.btnCreate.Text = "生成电子面单(&E)";
            this.btnCreate.UseVisualStyleBackColor = true;
            this.btnCreate.Click += new System.EventHandler(this.btnCreate_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.Location = new System.Drawing.Point(372, 16);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 12);
            this.label5.TabIndex = 11;
            this.label5.Text = "打印机";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(122, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(111, 34);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消电子面单(&C)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lstPrinter
            // 
            this.lstPrinter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lstPrinter.FormattingEnabled = true;
            this.lstPrinter.Location = new System.Drawing.Point(415, 12);
            this.lstPrinter.Name = "lstPrinter";
            this.lstPrinter.Size = new System.Drawing.Size(129, 20);
            this.lstPrinter.TabIndex = 10;
            // 
            // btnTemplate
            // 
            this.btnTemplate.Location = new System.Drawing.Point(584, 4);
            this.btnTemplate.Name = "btnTemplate";
            this.btnTemplate.Size = new System.Drawing.Size(90, 34);
            this.btnTemplate.TabIndex = 3;
            this.btnTemplate.Text = "模板设计(&D)";
            this.btnTemplate.UseVisualStyleBackColor = true;
            this.btnTemplate.Click += new System.EventHandler(this.btnTemplate_Click);
            // 
            // pnlServiceType
            // 
            this.pnlServiceType.Controls.Add(this.cmbServiceType);
            this.pnlServiceType.Controls.Add(this.label1);
            this.pnlServiceType.Location = new System.Drawing.Point(358, 44);
            this.pnlServiceType.Name = "pnlServiceType";
            this.pnlServiceType.Size = new System.Drawing.Size(197, 26);
            this.pnlServiceType.TabIndex = 12;
            this.pnlServiceType.Visible = false;
            // 
            // cmbServiceType
            // 
            this.cmbServiceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbServiceType.FormattingEnabled = true;
            this.cmbServiceType.Location = new System.Drawing.Point(59, 2);
            this.cmbServiceType.Name = "cmbServiceType";
            this.cmbServiceType.Size = new System.Drawing.Size(127, 20);
            this.cmbServiceType.TabIndex = 12;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(3, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 13;
            this.label1.Text = "业务类型";
            // 
            // btnPreview
            // 
            this.btnPreview.Location = new System.Drawing.Point(775, 4);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(90, 34);
            this.btnPreview.TabIndex = 3;
            this.btnPreview.Text = "打印预览(&V)";
            this.btnPreview.UseVisualStyleBackColor = true;
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.btn_print;
            this.btnPrint.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPrint.Location = new System.Drawing.Point(239, 4);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(113, 34);
            this.btnPrint.TabIndex = 2;
            this.btnPrint.Text = "打印面单(&P)";
            this.btnPrint.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(10, 10);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(969, 498);
            this.tabControl1.TabIndex = 19;
            // 
            // colId
            // 
            this.colId.FalseValue = "False";
            this.colId.Frozen = true;
            this.colId.HeaderText = "";
            this.colId.MinimumWidth = 25;
            this.colId.Name = "colId";
            this.colId.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colId.TrueValue = "True";
            this.colId.Width = 25;
            // 
            // colResult
            // 
            this.colResult.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.colResult.DefaultCellStyle = dataGridViewCellStyle1;
            this.colResult.Frozen = true;
            this.colResult.HeaderText = "处理结果";
            this.colResult.Name = "colResult";
            this.colResult.ReadOnly = true;
            this.colResult.Width = 78;
            // 
            // colMainNo
            // 
            this.colMainNo.Frozen = true;
            this.colMainNo.HeaderText = "运单号";
            this.colMainNo.Name = "colMainNo";
            this.colMainNo.ReadOnly = true;
            // 
            // colOrderId
            // 
            this.colOrderId.HeaderText = "订单编号";
            this.colOrderId.Name = "colOrderId";
            this.colOrderId.ToolTipText = "点击编辑";
            // 
            // colPackageId
            // 
            this.colPackageId.HeaderText = "包裹号";
            this.colPackageId.Items.AddRange(new object[] {
            "包裹1",
            "包裹2",
            "包裹3",
            "包裹4",
            "包裹5",
            "包裹6",
            "包裹7",
            "包裹8",
            "包裹9",
            "包裹10",
            "换货1",
            "换货2",
            "换货3",
            "补发1",
            "补发2",
            "补发3",
            "其他1",
            "其他2",
            "其他3",
            "其他4",
            "其他5",
            "其他6",
            "其他7",
            "其他8",
            "其他9",
            "其他10"});
            this.colPackageId.Name = "colPackageId";
            this.colPackageId.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colPackageId.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.colPackageId.ToolTipText = "点击编辑";
            this.colPackageId.Width = 65;
            // 
            // colExplain1
            // 
            this.colExplain1.HeaderText = "商品清单";
            this.colExplain1.Name = "colExplain1";
            this.colExplain1.ReadOnly = true;
            this.colExplain1.ToolTipText = "点击编辑";
            this.colExplain1.Width = 150;
            // 
            // colNum
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colNum.DefaultCellStyle = dataGridViewCellStyle2;
            this.colNum.HeaderText = "数量";
            this.colNum.Name = "colNum";
            this.colNum.ToolTipText = "点击编辑";
            this.colNum.Width = 55;
            // 
            // colWeight
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colWeight.DefaultCellStyle = dataGridViewCellStyle3;
            this.colWeight.HeaderText = "重量";
            this.colWeight.Name = "colWeight";
            this.colWeight.ToolTipText = "点击可编辑";
            this.colWeight.Width = 55;
            // 
            // colName
            // 
            this.colName.HeaderText = "收货人";
            this.colName.Name = "colName";
            this.colName.ToolTipText = "点击编辑";
            this.colName.Width = 70;
            // 
            // colPhone
            // 
            this.colPhone.HeaderText = "固定电话";
            this.colPhone.Name = "colPhone";
            this.colPhone.ToolTipText = "点击编辑";
            this.colPhone.Width = 80;
            // 
            // colMobile
            // 
            this.colMobile.HeaderText = "手机号码";
            this.colMobile.Name = "colMobile";
            this.colMobile.ToolTipText = "点击编辑";
            this.colMobile.Width = 80;
            // 
            // colState
            // 
            this.colState.HeaderText = "省份/直辖市";
            this.colState.Name = "colState";
            this.colState.ToolTipText = "点击编辑";
            // 
            // colCity
            // 
            this.colCity.HeaderText = "城市";
            this.colCity.Name = "colCity";
            this.colCity.ToolTipText = "点击编辑";
            this.colCity.Width = 80;
            // 
            // colDistrict
            // 
            this.colDistrict.HeaderText = "城区/县";
            this.colDistrict.Name = "colDistrict";
            this.colDistrict.ToolTipText = "点击编辑";
            this.colDistrict.Width = 80;
            // 
            // colAddress
            // 
            this.colAddress.HeaderText = "街道地址";
            this.colAddress.Name = "colAddress";
            this.colAddress.ToolTipText = "点击编辑";
            this.colAddress.Width = 150;
            // 
            // colZipcode
            // 
            this.colZipcode.HeaderText = "邮编";
            this.colZipcode.Name = "colZipcode";
            this.colZipcode.ToolTipText = "点击编辑";
            this.colZipcode.Width = 60;
            // 
            // colBuyerMessage
            // 
            this.colBuyerMessage.HeaderText = "买家备注";
            this.colBuyerMessage.Name = "colBuyerMessage";
            this.colBuyerMessage.ToolTipText = "点击编辑";
            // 
            // colMemo
            // 
            this.colMemo.HeaderText = "卖家备注";
            this.colMemo.Name = "colMemo";
            this.colMemo.ToolTipText = "点击编辑";
            // 
            // DlgPrintWLB
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(989, 518);
            this.Controls.Add(this.tabControl1);
            this.Icon = global::Evmenia.DranoNo.Windows.Properties.Resources.app;
            this.MinimizeBox = false;
            this.Name = "DlgPrintWLB";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "打印圆通电子面单";
            this.Load += new System.EventHandler(this.DlgPrintWLB_Load);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdTrades)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.pnlServiceType.ResumeLayout(false);
            this.pnlServiceType.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.CheckBox chkHeader1;
        private System.Windows.Forms.DataGridView grdTrades;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label labRemain;
        private System.Windows.Forms.Button btnRecover;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.ComboBox cmbSite;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnCreate;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ComboBox lstPrinter;
        private System.Windows.Forms.Button btnTemplate;
        private System.Windows.Forms.Panel pnlServiceType;
        private System.Windows.Forms.ComboBox cmbServiceType;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnPreview;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colResult;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMainNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colOrderId;
        private System.Windows.Forms.DataGridViewComboBoxColumn colPackageId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colExplain1;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNum;
        private System.Windows.Forms.DataGridViewTextBoxColumn colWeight;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPhone;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMobile;
        private System.Windows.Forms.DataGridViewTextBoxColumn colState;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCity;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDistrict;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAddress;
        private System.Windows.Forms.DataGridViewTextBoxColumn colZipcode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBuyerMessage;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMemo;

        #endregion
    }
}
