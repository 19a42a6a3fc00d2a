#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using EbillSdk.BizData.Request;
using EbillSdk.Client;
using EbillSdk.Request;
using Jayrock.Json;
using Evmenia.DranoNo.DataProviders.Entities;
using Evmenia.DranoNo.Windows.Dbase;
using Evmenia.DranoNo.Windows.Entities;
using Evmenia.DranoNo.Windows.Properties;
using Top.Api.Domain;
using FastReport;

#endregion

namespace Evmenia.DranoNo.Windows.WinForms
{
    public partial class DlgPrintHTKY : Form
    {
        private string parternId;
        private string password;
        private IEbillClient htkyClient;
        private List<ExpressMessage> expressList = new List<ExpressMessage>();
        public List<ExpressMessage> ExpressList
        {
            get { return expressList; }
            set { expressList = value; }
        }
        /// <summary>
        /// Set to 1 after any order's trade status is written, during a create or a cancel. It is
        /// never incremented, so callers can read it only as a flag that at least one trade
        /// changed.
        /// </summary>
        private int sendSareSuccess = 0;
        public int SuccessCount
        {
            get {
                return sendSareSuccess;
            }
            set
            {
                sendSareSuccess = value;
            }
        }
        /// <summary>
        /// Keyed by order id. An entry exists only after a successful create and is removed on a
        /// successful cancel. Printing needs an entry here, so an order cannot be printed until it
        /// has been created in this dialog session.
        /// </summary>
        private Dictionary<string, HTKYApi.HTKYOrderResponse> orderResponses = new Dictionary<string, HTKYApi.HTKYOrderResponse>();
        /// <summary>
        /// Keyed by order id. Filled on the UI thread before the worker starts. The worker reads it
        /// to attach the returned waybill number and routing data before saving.
        /// </summary>
        private Dictionary<string, WlbWaybillCodeV2> waybillCodeMap = new Dictionary<string, WlbWaybillCodeV2>();
        private JsonObject htkyOption = null;

        /// <summary>
        /// 绑定打印机列表
        /// </summary>
        private void bindPrinterList()
        {
            // 配置文件中记录的打印机名称
            string configPrinter = UserSetting.DefaultPrinter;
            // 如果未成功从配置文件中获取到，则读取默认打印机
            if (configPrinter.Length <= 0)
            {
                // A new PrintDocument reports the system default printer. That printer becomes the
                // one to preselect when no printer is configured.
                PrintDocument printdoc = new PrintDocument();
                configPrinter = printdoc.PrinterSettings.PrinterName;
            }
            lstPrinter.Items.Clear();
            try
            {
                for (var n = 0; n < PrinterSettings.InstalledPrinters.Count; n++)
                {
                    var name = PrinterSettings.InstalledPrinters[n];
                    lstPrinter.Items.Add(name);
                    if (name.Equals(configPrinter))
                    {
                        lstPrinter.SelectedIndex = n;
                    }
                }

                // A printer saved for this template after a successful print overrides the general
                // default. It is applied after the loop so that it wins over the selection made
                // inside the loop.
                if (UserSetting.ExpressTemplatePrinter.ContainsKey("E-HTKY"))
                {
                    SelectedPrinter(UserSetting.ExpressTemplatePrinter["E-HTKY"]);
                }
            }
            catch (Win32Exception ex)
            {
                Utility.WriteLine(ex.ToString());
                MessageBox.Show("没有可用打印机：" + ex.Message);
            }
        }

        /// <summary>
        /// Selects the first list entry whose text equals the given name. An unknown name leaves
        /// the current selection unchanged.
        /// </summary>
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

        public DlgPrintHTKY(List<ExpressMessage> ds)
        {
            InitializeComponent();
            ExpressList = ds;

            // The printer list is filled in the constructor, before Load, so the list is ready
            // even if Load closes the dialog.
            bindPrinterList();
        }

        private void DlgPrintHTKY_Load(object sender, EventArgs e)
        {
            // The option is a JSON object with "ParternId" and "Password". Bad JSON or a missing
            // key is caught below, and the client stays null.
            if (!string.IsNullOrEmpty(UserSetting.HTKYELogisticsOption))
            {
                htkyOption = new JsonObject();
                try
                {
                    htkyOption.Import(
                        new JsonTextReader(new StringReader(UserSetting.HTKYELogisticsOption)));
                    parternId = htkyOption["ParternId"].ToString();
                    password = htkyOption["Password"].ToString();
                    htkyClient = HTKYApi.GetClient(parternId, password);
                }
                catch (Exception)
                {
                    MessageBox.Show("电子面单尚未配置");
                }
            }

            // Both values must be set; otherwise the dialog closes as Cancel and the grid is never
            // filled. A failed import also lands here, so the "not configured" message is shown
            // twice in that case.
            if (string.IsNullOrEmpty(parternId) || string.IsNullOrEmpty(password))
            {
                MessageBox.Show("电子面单尚未配置");
                DialogResult = DialogResult.Cancel;
            }
            else
            {
                // 优先级：设定过的用户模板 > official模板
                String rptFile = "rptExpressHtkyOfficial_" + Utility.Ticket.OrganId + ".frx";
                string rptName = Application.StartupPath + "/Reports/" + rptFile;
                if (File.Exists(rptName))
                {
                    // The per-organisation template takes precedence over the shared default. This
                    // lookup order must match Print and btnTemplate_Click, or the grid and the
                    // printed label would use different explain formats.
                    ParseExplainFormat(rptName);
                }
                else
                {
                    rptName = Application.StartupPath + "/Reports/rptExpressHtkyOfficial.frx";
                    if (File.Exists(rptName))
                    {
                        ParseExplainFormat(rptName);
                    }
                }
                BindTrades();
            }
        }

        /// <summary>
        /// Check the report to see if wareExplainFormat needs to be decided.
        /// </summary>
        /// <param name="reportFile"></param>
        private void ParseExplainFormat(string reportFile)
        {
            Dictionary<string, string> SmartExplainFormats = new Dictionary<string, string>
            {
                { "OrderWareExplain", "物件说明(自动)" },
                { "OrderWareExplain1", "物件说明(编码+规格+数量)" },
                { "OrderWareExplain2", "物件说明(名称+规格+数量)" },
                { "OrderWareExplain3", "物件说明(编码+数量)" },
                { "OrderWareExplain4", "物件说明(规格+数量)" },
                { "OrderWareExplain5", "物件说明(名称+数量)" },
                { "OrderWareExplain6", "物件说明(编码+SKU本地名+数量)" },
                { "OrderWareExplain7", "物件说明(编码+规格+数量+货架)" },
            };
            string xmlContent = Utility.ReadTextFile(reportFile);
            if (!string.IsNullOrEmpty(xmlContent))
            {
                foreach (var key in SmartExplainFormats.Keys)
                {
                    // The check uses "> 0", so a match at index 0 is ignored. That cannot happen
                    // in a real .frx file, which starts with its XML header.
                    if (xmlContent.IndexOf("[快递单." + SmartExplainFormats[key] + "]") > 0)
                    {
                        wareExplainFormat = key;
                        break;
                    }
                }
            }
            xmlContent = null;
        }
        /// <summary>
        /// Must be decided before BindTrades runs, because each row's explain text is taken from
        /// this property of ExpressMessage.
        /// </summary>
        private string wareExplainFormat = "OrderWareExplain";

        private void BindTrades()
        {
            grdTrades.Rows.Clear();
            foreach (ExpressMessage form in ExpressList)
            {
                // The Tag holds the ExpressMessage itself, not a copy. Grid edits are written back
                // into this same object before requesting, cancelling or printing.
                int rowIndex = grdTrades.Rows.Add(BuildListItem(form));
                grdTrades.Rows[rowIndex].Tag = form;
            }
            // Under Mono the first row's tick went into edit mode (EditOnEnter) before its value was set; drop that edit
            // so the unticked edit is not committed when the grid loses the focus.
            grdTrades.CancelEdit();
            // Setting Checked to true raises CheckedChanged only when the value actually changes.
            // The rows are already created checked in column 0 by BuildListItem.
            chkHeader1.Checked = true;
        }

        private object[] BuildListItem(ExpressMessage form)
        {
            // The order of this array must match the column order in the designer: checkbox,
            // result, waybill number, order id, explain, quantity, weight, name, phone, mobile,
            // province, city, district, address, zip code, buyer message, memo.
            return new object[] {
                true,
                "等待处理",
                form.ExpressCode,
                form.OrderId,
                form[wareExplainFormat],
                form.OrderNum,
                form.Weight,
                form.ReceiverName,
                form.ReceiverTel,
                form.ReceiverMobile,
                form.ReceiverProvince,
                form.ReceiverCity,
                form.ReceiverTown,
                form.ReceiverAddress,
                form.ReceiverZipcode,
                form.BuyerMessage,
                form.OrderNote,
            };
        }

        private List<DataGridViewRow> GetCheckedRows(DataGridView grd)
        {
            List<DataGridViewRow> orders = new List<DataGridViewRow>();
            for (int i = 0; i < grd.Rows.Count; i++)
            {
                // The committed value is read, a bool (Mono draws the text "True" unchecked): ticks
                // are committed at once (CurrentCellDirtyStateChanged), and under Mono the current
                // cell's edited value misses ticks set in code.
                if (Boolean.Parse(grd.Rows[i].Cells[0].Value.ToString()))
                {
                    orders.Add(grd.Rows[i]);
                }
            }
            return orders;
        }
        /// <summary>
        /// 下单并拉取电子面单
        /// </summary>
        private void OrderCreate()
        {
            List<PrintDetail> orders = new List<PrintDetail>();
            List<DataGridViewRow> rows = GetCheckedRows(grdTrades);
            if (rows.Count <= 0)
            {
                MessageBox.Show("请先选择订单");
                return;
            }

            for (int i = 0; i < rows.Count; i++)
            {
                ExpressMessage row = rows[i].Tag as ExpressMessage;

                string orderId = GetCellValue(rows[i].Cells["colOrderId"]);
                row.OrderId = orderId;
                row.ReceiverName = GetCellValue(rows[i].Cells["colName"]);
                row.ReceiverProvince = GetCellValue(rows[i].Cells["colState"]);
                row.ReceiverCity = GetCellValue(rows[i].Cells["colCity"]);
                row.ReceiverTown = GetCellValue(rows[i].Cells["colDistrict"]);
                row.ReceiverAddress = GetCellValue(rows[i].Cells["colAddress"]);
                row.ReceiverTel = GetCellValue(rows[i].Cells["colPhone"]);
                row.ReceiverMobile = GetCellValue(rows[i].Cells["colMobile"]);
                row.Weight = GetCellValue(rows[i].Cells["colWeight"]);

                PrintDetail order = new PrintDetail();
                order.txLogisticID = row.OrderId;
                order.sendMan = row.SenderName;
                order.sendProvince = row.SenderProvince;
                order.sendCity = row.SenderCity;
                order.sendCounty = row.SenderTown;
                order.sendManAddress = row.SenderAddress;
                // The mobile number is preferred, with the landline as fallback. The receiver
                // phone uses the same rule, and checkData ensures at least one of the receiver's
                // two numbers is present.
                order.sendManPhone = string.IsNullOrEmpty(row.SenderMobile) ? row.SenderTel : row.SenderMobile;
                order.receiveMan = row.ReceiverName;
                order.receiveProvince = row.ReceiverProvince;
                order.receiveCity = row.ReceiverCity;
                order.receiveCounty = row.ReceiverTown;
                order.receiveManAddress = row.ReceiverAddress;
                order.receiveManPhone = string.IsNullOrEmpty(row.ReceiverMobile) ? row.ReceiverTel : row.ReceiverMobile;
                order.itemName = "普通货物";
                // The weight cell may carry a "KG" suffix, for example "1.5KG" becomes 1.5. A null
                // weight becomes an empty string before parsing.
                order.itemWeight = Utility.ParseDouble((row.Weight ?? string.Empty).Replace("KG", string.Empty));
                order.itemCount = Utility.ParseLong(row.OrderNum);
                orders.Add(order);

                WlbWaybillCodeV2 map = new WlbWaybillCodeV2();
                map.Branch = "汇通直联";
                map.ProductType = "STANDARD_EXPRESS";
                map.SellerNick = row.SellerNick;
                map.OrderId = orderId;
                map.CP = "HTKY";
                map.Province = row.ReceiverProvince;
                map.City = row.ReceiverCity;
                map.Town = row.ReceiverTown;
                map.Address = row.ReceiverAddress;
                if (!String.IsNullOrEmpty(row.Weight))
                {
                    // 有可能是893.0001KG
                    map.Weight = (decimal)Utility.ParseDecimal(row.Weight.Replace("KG", string.Empty));
                }
                // The indexer overwrites any earlier entry, so requesting the same order again
                // replaces its pending record instead of throwing.
                waybillCodeMap[orderId] = map;
            }

            // This cannot be reached with rows present, because one detail is added per checked
            // row. It only guards against a change in that rule.
            if (orders.Count <= 0)
            {
                MessageBox.Show("没有可打印的订单数据");
                return;
            }
            Submit(orders);
        }

        /// <summary>
        /// Marks each checked row that is missing required data. A row with several problems shows
        /// only the last message set, but the check still fails as a whole.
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
            // The value is converted with ToString, so a cell that holds whitespace counts as
            // filled.
            return cell.Value == null || string.IsNullOrEmpty(cell.Value.ToString());
        }
        /// <summary>
        /// 获得数据行中某列的值，如果该单元格值为NULL则返回NULL而不是""
        /// </summary>
        /// <param name="cell">数据单元格</param>
        /// <returns></returns>
        private string GetCellValue(DataGridViewCell cell)
        {
            if (cell.Value == null) return null;
            return cell.Value.ToString();
        }

        BackgroundWorker requestWorker = null;
        private void Submit(List<PrintDetail> orders)
        {
            // CancelAsync only sets a flag that the DoWork loop never checks, so an earlier run
            // keeps going alongside the new one. Both runs report into the same grid and the same
            // progress bar.
            if (requestWorker != null)
            {
                requestWorker.CancelAsync();
            }
            Utility.ShowProgressBar(this, orders.Count, "正在准备...");
            requestWorker = new BackgroundWorker();
            requestWorker.WorkerSupportsCancellation = true;
            requestWorker.DoWork += new DoWorkEventHandler(requestWorker_DoWork);
            requestWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(requestWorker_RunWorkerCompleted);
            requestWorker.WorkerReportsProgress = true;
            requestWorker.ProgressChanged += new ProgressChangedEventHandler(requestWorker_ProgressChanged);
            // Progress values are counts of finished orders, not percentages. The progress bar's
            // maximum was set to orders.Count above, so the two agree.
            requestWorker.RunWorkerAsync(orders);
        }
        /// <summary>
        /// Runs off the UI thread and sends one request per order, using the order id as msgId.
        /// Grid and trade updates happen in ProgressChanged on the UI thread; only the waybill save
        /// happens here, once, after the loop.
        /// </summary>
        void requestWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            List<PrintDetail> method = e.Argument as List<PrintDetail>;
            BackgroundWorker worker = sender as BackgroundWorker;
            List<WlbWaybillCodeV2> updateWayBills = new List<WlbWaybillCodeV2>();
            for (int i = 0; i < method.Count; i++)
            {
                PrintRequest orderRequest = new PrintRequest();
                orderRequest.deliveryConfirm = "FALSE";
                orderRequest.EDIPrintDetailList = new List<PrintDetail>();
                orderRequest.EDIPrintDetailList.Add(method[i]);

                IEbillRequest request = new EbillPrintRequest();
                request.SetBizDataObject(orderRequest);
                string orderId = method[i].txLogisticID;
                request.Params["msgId"] = orderId;

                HTKYApi.HTKYOrderResponse response = new HTKYApi.HTKYOrderResponse(htkyClient.DoExecute(request), orderId);
                // waybillCodeMap is read here but written only on the UI thread before the worker
                // starts. An order that fails is reported but not saved.
                if (!response.IsError && response.Data != null)
                {
                    if (waybillCodeMap.ContainsKey(orderId))
                    {
                        WlbWaybillCodeV2 map = waybillCodeMap[orderId];
                        map.WaybillCode = response.Data.mailNo;
                        map.ShortAddress = response.Data.markDestination;
                        map.PackageCenterCode = response.Data.pkgCode;
                        map.ConsigneeCode = response.Data.billProvideSiteCode;
                        map.ConsigneeName = response.Data.billProvideSiteName;
                        updateWayBills.Add(map);
                    }
                }
                // Reported after every order, success or error. The handler looks up the grid row
                // by response.OrderId.
                worker.ReportProgress(i + 1, response);
                if (!String.IsNullOrEmpty(AppCache.IpAddress))
                {
                    YchSDK.SendOrder(Utility.Ticket.UserId, AppCache.IpAddress, HardwareInfo.GetSID(), "http://ebill.ns.800best.com/ems/api/process", orderId, "百世汇通");
                }
            }
            //更新电子面单号、目的地
            if (updateWayBills.Count > 0)
                WlbWaybillCodeV2Manager.SaveWlbWaybillCode(updateWayBills);
            e.Result = true;
        }

        void requestWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            HTKYApi.HTKYOrderResponse response = e.UserState as HTKYApi.HTKYOrderResponse;
            // FindRow matches on the current cell text. If the user edits an order id while the
            // worker runs, that row's result is dropped.
            DataGridViewRow row = FindRow(response.OrderId);
            if (row != null)
            {
                if (response.IsError)
                {
                    row.Cells["colResult"].Value = response.ErrorMessage;
                    row.Cells["colResult"].Style.ForeColor = Color.Red;
                }
                else
                {
                    row.Cells["colResult"].Value = "下单成功";
                    row.Cells["colMainNo"].Value = response.MailNo;
                    row.Cells["colResult"].Style.ForeColor = Color.Blue;
                    orderResponses[response.OrderId] = response;
                }
                // Trade status is written only for a created waybill, as with the other couriers.
                if (!response.IsError && !string.IsNullOrEmpty(response.MailNo))
                {
                    row.Cells["colMainNo"].Value = response.MailNo;

                    if (row.Tag != null)
                    {
                        ExpressMessage em = row.Tag as ExpressMessage;
                        if (em.Trade != null)
                        {
                            if (!String.IsNullOrEmpty(em.Trade.BuyerMemo))
                            {
                                // A comma-separated BuyerMemo holds the sub-trade ids of a merged
                                // order. Each id gets its own trade status entry, and the parent
                                // Tid is not written. long.Parse throws on an empty or non-numeric
                                // entry, for example with a trailing comma.
                                string[] subTradeIds = em.Trade.BuyerMemo.Split(',');
                                foreach (string str in subTradeIds)
                                {
                                    long subTid = long.Parse(str);
                                    if (TradeStatusManager.FindTrade(subTid) <= 0)
                                    {
                                        TradeStatusManager.CreateTrade(em.Trade.SellerNick, subTid, em.Trade.BuyerNick, em.Trade.Created, em.Trade.Modified);
                                    }
                                    TradeStatusManager.SaveExpressInfo(subTid, "HTKY", response.MailNo);
                                    if (Utility.EnableTBTradeTrace("X_SERVICE_AUDITED"))
                                    {
                                        Main.PushTBTradeTraceToQueue(subTid.ToString(), em.Trade.SellerNick, "X_SERVICE_AUDITED");
                                    }
                                    SuccessCount = 1;
                                }
                            }
                            else
                            {
                                if (TradeStatusManager.FindTrade(em.Trade.Tid) <= 0)
                                {
                                    TradeStatusManager.CreateTrade(em.Trade.SellerNick, em.Trade.Tid, em.Trade.BuyerNick, em.Trade.Created, em.Trade.Modified);
                                }
                                TradeStatusManager.SaveExpressInfo(em.Trade.Tid, "HTKY", response.MailNo);
                                if (Utility.EnableTBTradeTrace("X_SERVICE_AUDITED"))
                                {
                                    Main.PushTBTradeTraceToQueue(em.Trade.Tid.ToString(), em.Trade.SellerNick, "X_SERVICE_AUDITED");
                                }
                                SuccessCount = 1;
                            }
                        }
                    }
                }
            }
            Utility.SetProgressBar(this, e.ProgressPercentage, "下单中，已完成 " + e.ProgressPercentage + " 个...");
        }

        /// <summary>
        /// The form may already be closed when the worker finishes. Touching the progress bar on a
        /// disposed form would fail.
        /// </summary>
        void requestWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.IsDisposed) return;
            Utility.CancelProgressBar(this);
        }

        /// <summary>
        /// Returns the first row whose order id cell equals orderNo, compared ordinally. With
        /// duplicate order ids, later rows are never updated.
        /// </summary>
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

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void btnCreate_Click(object sender, EventArgs e)
        {
            if (checkData())
            {
                OrderCreate();
            }
            else
            {
                MessageBox.Show("数据有误，请先排查红叹号标注的行");
            }
        }

        private void btnCancel_Click_1(object sender, EventArgs e)
        {
            List<DataGridViewRow> rows = GetCheckedRows(grdTrades);
            if (rows.Count <= 0)
            {
                MessageBox.Show("请先选择订单");
                return;
            }
            List<PrintDetail> orders = new List<PrintDetail>();
            for (int i = 0; i < rows.Count; i++)
            {
                // Only rows that already have a waybill number are cancelled. A row whose number
                // was reset to "0" by an earlier cancel still passes this check and is sent again.
                if (rows[i].Cells["colOrderId"].Value != null && rows[i].Cells["colMainNo"].Value != null)
                {
                    ExpressMessage row = rows[i].Tag as ExpressMessage;

                    string orderId = GetCellValue(rows[i].Cells["colOrderId"]);
                    row.OrderId = orderId;
                    row.ReceiverName = GetCellValue(rows[i].Cells["colName"]);
                    row.ReceiverProvince = GetCellValue(rows[i].Cells["colState"]);
                    row.ReceiverCity = GetCellValue(rows[i].Cells["colCity"]);
                    row.ReceiverTown = GetCellValue(rows[i].Cells["colDistrict"]);
                    row.ReceiverAddress = GetCellValue(rows[i].Cells["colAddress"]);
                    row.ReceiverTel = GetCellValue(rows[i].Cells["colPhone"]);
                    row.ReceiverMobile = GetCellValue(rows[i].Cells["colMobile"]);
                    row.Weight = GetCellValue(rows[i].Cells["colWeight"]);

                    PrintDetail order = new PrintDetail();
                    order.mailNo = rows[i].Cells["colMainNo"].Value.ToString();
                    order.txLogisticID = row.OrderId;
                    order.sendMan = row.SenderName;
                    order.sendProvince = row.SenderProvince;
                    order.sendCity = row.SenderCity;
                    order.sendCounty = row.SenderTown;
                    order.sendManAddress = row.SenderAddress;
                    order.sendManPhone = string.IsNullOrEmpty(row.SenderMobile) ? row.SenderTel : row.SenderMobile;
                    order.receiveMan = row.ReceiverName;
                    order.receiveProvince = row.ReceiverProvince;
                    order.receiveCity = row.ReceiverCity;
                    order.receiveCounty = row.ReceiverTown;
                    order.receiveManAddress = row.ReceiverAddress;
                    order.receiveManPhone = string.IsNullOrEmpty(row.ReceiverMobile) ? row.ReceiverTel : row.ReceiverMobile;
                    order.itemName = "普通货物";
                    order.itemWeight = Utility.ParseDouble((row.Weight ?? string.Empty).Replace("KG", string.Empty));
                    order.itemCount = Utility.ParseLong(row.OrderNum);
                    orders.Add(order);
                }
            }

            if (orders.Count > 0)
            {
                if (Utility.ShowConfirmDialog("确定取消这" + orders.Count + "个电子面单吗？"))
                {
                    Cancel(orders);
                }
            }
            else
            {
                MessageBox.Show("没有可取消的订单");
            }
        }

        BackgroundWorker requestCancelWorker = null;
        private void Cancel(List<PrintDetail> orders)
        {
            if (requestCancelWorker != null)
            {
                requestCancelWorker.CancelAsync();
            }
            Utility.ShowProgressBar(this, orders.Count, "正在准备...");
            requestCancelWorker = new BackgroundWorker();
            requestCancelWorker.WorkerSupportsCancellation = true;
            requestCancelWorker.DoWork += new DoWorkEventHandler(requestCancelWorker_DoWork);
            requestCancelWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(requestCancelWorker_RunWorkerCompleted);
            requestCancelWorker.WorkerReportsProgress = true;
            requestCancelWorker.ProgressChanged += new ProgressChangedEventHandler(requestCancelWorker_ProgressChanged);
            requestCancelWorker.RunWorkerAsync(orders);
        }
        /// <summary>
        /// One cancel request per order carries the waybill number. Successful numbers are
        /// collected and marked as cancelled in a single store call after the loop.
        /// </summary>
        void requestCancelWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            List<PrintDetail> method = e.Argument as List<PrintDetail>;
            BackgroundWorker worker = sender as BackgroundWorker;
            List<String> mailNos = new List<String>();
            for (int i = 0; i < method.Count; i++)
            {
                BillCodeFeedbackRequest billCodeRequest = new BillCodeFeedbackRequest();
                billCodeRequest.createPrintFeedbackList = new List<PrintDetail>();
                billCodeRequest.createPrintFeedbackList.Add(method[i]);
                EbillSdk.Request.IEbillRequest request = new EbillSdk.Request.PrintDeliveryCancelRequest();

                request.SetBizDataObject(billCodeRequest);
                string orderId = method[i].txLogisticID;

                HTKYApi.HTKYFeedbackResponse response = new HTKYApi.HTKYFeedbackResponse(htkyClient.DoExecute(request), orderId, method[i].mailNo);
                if (!response.IsError)
                {
                    mailNos.Add(response.MailNo);
                }

                worker.ReportProgress(i + 1, response);
            }

            //将已取消的运单号作废处理！标记为空号
            if (mailNos.Count > 0)
                WlbWaybillCodeV2Manager.UpdateCanceled("HTKY", mailNos);

            e.Result = true;
        }
        void requestCancelWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            HTKYApi.HTKYFeedbackResponse response = e.UserState as HTKYApi.HTKYFeedbackResponse;
            DataGridViewRow row = FindRow(response.OrderId);

            if (row != null)
            {
                if (response.IsError)
                {
                    row.Cells["colResult"].Value = response.ErrorMessage;
                    row.Cells["colResult"].Style.ForeColor = Color.Red;
                }
                else
                {
                    row.Cells["colResult"].Value = "取消成功";
                    // "0" is the marker for no waybill, and the same value is written to trade
                    // status below. Removing the response blocks printing until the order is
                    // created again.
                    row.Cells["colMainNo"].Value = "0";
                    row.Cells["colResult"].Style.ForeColor = Color.Blue;
                    orderResponses.Remove(response.OrderId);
                }
                // MailNo is supplied from the request, so only a successful cancel resets the
                // grid cell and the trade status to "0".
                if (!response.IsError && !string.IsNullOrEmpty(response.MailNo))
                {
                    row.Cells["colMainNo"].Value = "0";

                    if (row.Tag != null)
                    {
                        ExpressMessage em = row.Tag as ExpressMessage;
                        if (em.Trade != null)
                        {
                            if (!String.IsNullOrEmpty(em.Trade.BuyerMemo))
                            {
                                string[] subTradeIds = em.Trade.BuyerMemo.Split(',');
                                foreach (string str in subTradeIds)
                                {
                                    long subTid = long.Parse(str);
                                    if (TradeStatusManager.FindTrade(subTid) <= 0)
                                    {
                                        TradeStatusManager.CreateTrade(em.Trade.SellerNick, subTid, em.Trade.BuyerNick, em.Trade.Created, em.Trade.Modified);
                                    }
                                    TradeStatusManager.SaveExpressInfo(subTid, "HTKY", "0");
                                    SuccessCount = 1;
                                }
                            }
                            else
                            {
                                if (TradeStatusManager.FindTrade(em.Trade.Tid) <= 0)
                                {
                                    TradeStatusManager.CreateTrade(em.Trade.SellerNick, em.Trade.Tid, em.Trade.BuyerNick, em.Trade.Created, em.Trade.Modified);
                                }
                                TradeStatusManager.SaveExpressInfo(em.Trade.Tid, "HTKY", "0");
                                SuccessCount = 1;
                            }
                        }
                    }
                }
            }
            Utility.SetProgressBar(this, e.ProgressPercentage, "取消运单，已完成 " + e.ProgressPercentage + " 个...");
        }

        void requestCancelWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.IsDisposed) return;
            Utility.CancelProgressBar(this);
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            #region    // base check.
            List<DataGridViewRow> rows = GetCheckedRows(grdTrades);
            if (rows.Count <= 0)
            {
                MessageBox.Show("请先选择订单");
                return;
            }

            List<String> ids = new List<string>();
            for (int i = 0; i < rows.Count; i++)
            {
                if (rows[i].Cells["colOrderId"].Value != null)
                {
                    ids.Add(rows[i].Cells["colOrderId"].Value.ToString());
                }
            }
            if (ids.Count <= 0)
            {
                MessageBox.Show("没有可打印的订单");
                return;
            }
            #endregion

            #region    // get print data.
            List<ExpressMessage> data = new List<ExpressMessage>();
            foreach (string id in ids)
            {
                if (orderResponses.ContainsKey(id))
                {
                    HTKYApi.HTKYOrderResponse response = orderResponses[id];
                    DataGridViewRow row = FindRow(id);

                    if (row != null)
                    {
                        ExpressMessage msg = row.Tag as ExpressMessage;

                        msg.OrderId = GetCellValue(row.Cells["colOrderId"]);
                        msg.ExpressCode = GetCellValue(row.Cells["colMainNo"]);
                        msg.OrderWareExplain = GetCellValue(row.Cells["colExplain1"]);
                        msg.OrderNum = GetCellValue(row.Cells["colNum"]);
                        // The weight is re-read from the grid so that edits made after creation
                        // show on the label. "KG" is appended only when the value parses as
                        // positive; for example "2" prints as "2KG", while "0" or an empty cell
                        // prints nothing.
                        double weight = Utility.ParseDouble(GetCellValue(row.Cells["colWeight"]));
                        if (weight > 0)
                        {
                            msg.Weight = GetCellValue(row.Cells["colWeight"]) + "KG";
                        }
                        else {
                            msg.Weight = string.Empty;
                        }

                        msg.ReceiverName = GetCellValue(row.Cells["colName"]);
                        msg.ReceiverTel = GetCellValue(row.Cells["colPhone"]);
                        msg.ReceiverMobile = GetCellValue(row.Cells["colMobile"]);
                        if (string.IsNullOrEmpty(msg.ReceiverMobile)) msg.ReceiverMobile = msg.ReceiverTel;
                        msg.ReceiverProvince = GetCellValue(row.Cells["colState"]);
                        msg.ReceiverCity = GetCellValue(row.Cells["colCity"]);
                        msg.ReceiverTown = GetCellValue(row.Cells["colDistrict"]);
                        msg.ReceiverAddress = GetCellValue(row.Cells["colAddress"]);
                        msg.ReceiverZipcode = GetCellValue(row.Cells["colZipcode"]);
                        msg.ReceiverForepartAdd = msg.ReceiverProvince + msg.ReceiverCity + msg.ReceiverTown;
                        msg.ReceiverFullAddress = msg.ReceiverProvince + msg.ReceiverCity + msg.ReceiverTown + msg.ReceiverAddress;
                        msg.BuyerMessage = GetCellValue(row.Cells["colBuyerMessage"]);
                        msg.OrderNote = GetCellValue(row.Cells["colMemo"]);

                        if (response.Data != null)
                        {
                            // Routing fields from the response overwrite message data only when
                            // the response gives a value. The package center and sorting codes are
                            // always overwritten, even with null.
                            if (!string.IsNullOrEmpty(response.Data.markDestination)) msg.ReceiverSite = response.Data.markDestination;
                            if (!string.IsNullOrEmpty(response.Data.billProvideSiteCode)) msg.SenderSiteCode = response.Data.billProvideSiteCode;
                            if (!string.IsNullOrEmpty(response.Data.billProvideSiteName)) msg.SenderSite = response.Data.billProvideSiteName;
                            msg.PackageCenterCode = response.Data.pkgCode;
                            msg.Extend5 = response.Data.sortingCode;
                        }

                        Evmenia.DranoNo.DataProviders.Entities.ShopMail mail = AppCache.GetShopMail(msg.SellerNick);
                        if (mail != null && !String .IsNullOrEmpty(mail.Website.Trim()))
                        {
                            // QR images are generated once per seller and cached for the dialog's
                            // lifetime.
                            if (shopMailQRCodeList.ContainsKey(msg.SellerNick))
                            {
                                msg.ShopQRCode = shopMailQRCodeList[msg.SellerNick];
                            }
                            else {
                                shopMailQRCodeList[msg.SellerNick] = Utility.GetQrCodeBytes(mail.Website.Trim());
                                msg.ShopQRCode = shopMailQRCodeList[msg.SellerNick];
                            }
                        }

                        msg.Extend1 = "标准快递";
                        data.Add(msg);
                    }
                }
                else
                {
                    DataGridViewRow row = FindRow(id);
                    if (row != null)
                    {
                        row.Cells["colResult"].Value = "请先下单后再打印";
                        row.Cells["colResult"].Style.ForeColor = Color.Red;
                    }
                }
            }

            if (data.Count <= 0)
            {
                MessageBox.Show("打印失败，无有效订单");
                return;
            }
            // One handler serves both buttons, and the sender tells preview apart from print.
            Print(data, sender.Equals(btnPreview));
            #endregion
        }
        private Dictionary<string, byte[]> shopMailQRCodeList = new Dictionary<string, byte[]>();  // 店铺网址二维码
        /// <summary>
        /// Template lookup follows the same order as Load: the per-organisation file first, then
        /// the default file.
        /// </summary>
        private void Print(List<ExpressMessage> ds, bool preview)
        {
            if (lstPrinter.SelectedIndex < 0)
            {
                Utility.ShowToolTip(lstPrinter, "请选择打印机", ToolTipIcon.Error);
                return;
            }
            String rptFile = "rptExpressHtkyOfficial_" + Utility.Ticket.OrganId + ".frx";
            string rptName = Application.StartupPath + "/Reports/" + rptFile;
            if (!File.Exists(rptName))
            {
                rptName = Application.StartupPath + "/Reports/rptExpressHtkyOfficial.frx";
            }
            Report report = new Report();
            if (!File.Exists(rptName))
            {
                MessageBox.Show("无法加载报表文件");
                return;
            }
            report.Load(rptName);
            report.RegisterData(ds, "ExpressForm");
            try
            {
                if (preview)
                {
                    // Preview does not record printer or printed status. Only the direct print
                    // path below does.
                    report.Show();
                }
                else
                {
                    report.Prepare();
                    PrinterSettings ps = new PrinterSettings();
                    ps.PrinterName = lstPrinter.SelectedItem.ToString();

                    report.PrintPrepared(ps);
                    // Runs only if PrintPrepared returned without throwing. A failure skips status
                    // updates and goes to the message box.
                    UpdatePrintStatus(ds);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("显示报表时错误：" + ex.Message);
            } finally {
                report.Dispose();
            }
        }

        /// <summary>
        /// Remembers the printer for this template, marks each trade and its sub-trades as printed,
        /// and then queues one printed trace per seller with the ids joined by ";".
        /// </summary>
        private void UpdatePrintStatus(List<ExpressMessage> ds)
        {
            UserSetting.ExpressTemplatePrinter["E-HTKY"] = lstPrinter.SelectedItem.ToString();
            UserSetting.SaveSettingValue("ExpressTemplatePrinter", UserSetting.ExpressTemplatePrinterToString());
            foreach (ExpressMessage msg in ds)
            {
                ExpressMessage row = msg as ExpressMessage;
                if (row.Trade != null && row.Trade.Tid > 0)
                {
                    SetPrintedStatus(row.Trade.Tid, row);
                    if (row.Trade.BuyerMemo != null && row.Trade.BuyerMemo.Length > 0)
                    {
                        string[] subTradeIds = row.Trade.BuyerMemo.Split(',');
                        foreach (string str in subTradeIds)
                        {
                            if (str.Length > 0)
                            {
                                // The parent Tid was already marked above, so it is skipped if it
                                // also appears in the memo list.
                                if (long.Parse(str) != row.Trade.Tid)
                                {
                                    SetPrintedStatus(long.Parse(str), row);
                                }
                            }
                        }
                    }
                }
            }

            if (Utility.EnableTBTradeTrace("X_LOGISTICS_PRINTED"))
            {
                Dictionary<string, List<long>> sellerTids = new Dictionary<string, List<long>>();
                foreach (ExpressMessage msg in ds)
                {
                    ExpressMessage row = msg as ExpressMessage;

                    Trade trade = row.Trade;
                    if (trade != null)
                    {
                        if (!sellerTids.ContainsKey(trade.SellerNick))
                            sellerTids[trade.SellerNick] = new List<long>();
                        if (row.Trade.BuyerMemo != null && row.Trade.BuyerMemo.Length > 0)
                        {
                            string[] subTradeIds = row.Trade.BuyerMemo.Split(',');
                            foreach (string str in subTradeIds)
                            {
                                // Unlike the loop above, this one has no empty-entry check, so a
                                // trailing comma throws here.
                                sellerTids[trade.SellerNick].Add(long.Parse(str));
                            }
                        }
                        else
                        {
                            sellerTids[trade.SellerNick].Add(trade.Tid);
                        }
                    }
                }

                foreach (string sellerNick in sellerTids.Keys)
                {
                    StringBuilder sb = new StringBuilder();
                    foreach (long l in sellerTids[sellerNick])
                    {
                        if (sb.Length > 0)
                            sb.Append(";");
                        sb.Append(l);
                    }

                    if (sb.Length > 0)
                    {
                        Main.PushTBTradeTraceToQueue(sb.ToString(), sellerNick, "X_LOGISTICS_PRINTED");
                    }
                }
            }
        }

        private static void SetPrintedStatus(long tradeId, ExpressMessage msg)
        {
            if (TradeStatusManager.FindTrade(tradeId) <= 0)
            {
                TradeStatusManager.CreateTrade(msg.Trade.SellerNick, tradeId, msg.Trade.BuyerNick, msg.Trade.Created, msg.Trade.Modified);
            }
            TradeStatusManager.SetPrintedExpress(tradeId, true);
        }

        private void chkHeader1_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chk = sender as CheckBox;
            for (int i = 0; i < grdTrades.Rows.Count; i++)
            {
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
                // Index 4 is the read-only explain column, edited through a dialog instead. This
                // depends on the designer column order, and AllowUserToOrderColumns changes only
                // the display position, not the index.
                if (e.ColumnIndex == 4)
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

        private void grdTrades_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            DataGridView grid = sender as DataGridView;
            if (grid.IsCurrentCellDirty)
            {
                if (grid.CurrentCell.ColumnIndex == 0)
                {
                    // Commits checkbox edits at once; otherwise the value would stay uncommitted
                    // until the cell loses focus.
                    grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }
            }
        }

        /// <summary>
        /// Editing always works on the per-organisation copy. It is created from the default
        /// template on first use, so the default file is never changed.
        /// </summary>
        private void btnTemplate_Click(object sender, EventArgs e)
        {
            string rptName = Application.StartupPath + "/Reports/rptExpressHtkyOfficial_" + Utility.Ticket.OrganId + ".frx";
            if (!File.Exists(rptName))
            {
                if (!File.Exists(Application.StartupPath + "/Reports/rptExpressHtkyOfficial.frx"))
                {
                    MessageBox.Show("找不到报表模板文件");
                    return;
                }
                File.Copy(Application.StartupPath + "/Reports/rptExpressHtkyOfficial.frx", rptName);
            }
            if (!File.Exists(rptName))
            {
                MessageBox.Show("无法加载报表文件：" + rptName);
                return;
            }
            FrmCustomDesigner dlg = new FrmCustomDesigner(rptName);
            dlg.ShowDialog(this);
        }

        private void btnRecover_Click(object sender, EventArgs e)
        {
            if (Utility.ShowConfirmDialog("恢复默认电子面单模板后，之前对该报表所做的修改将丢失.\n确定要恢复吗？"))
            {
                string rptName = Application.StartupPath + "/Reports/rptExpressHtkyOfficial_" + Utility.Ticket.OrganId + ".frx";
                if (File.Exists(rptName))
                {
                    // Deleting the organisation copy makes Load and Print fall back to the default
                    // template. The explain format chosen at Load time remains in effect until the
                    // dialog reopens.
                    File.Delete(rptName);
                }
                MessageBox.Show("恢复成功！");
            }
        }
    }
}
