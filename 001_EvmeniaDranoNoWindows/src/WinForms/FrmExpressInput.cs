/*
 * Shows one tab per ExpressMessage the caller passes in, lets the user pick a label template and a
 * printer, and prints the current tab or all tabs. Tab pages start empty. Selecting a tab builds
 * an ExpressForm from ExpressList[index], and ClearTabControls saves and disposes every other
 * tab's form, so after a switch only the selected tab holds a live form while the rest are read
 * from ExpressList. Templates come from AppCache or from a background HTTP request. Printing first
 * fetches site marks for "TTKDEX" messages in batches of 40, then renders through
 * CustomPrintDocument and records printed trades through TradeStatusManager.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Management;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Evmenia.DranoNo.DataProviders.Entities;
using Evmenia.DranoNo.Windows.Dbase;
using Evmenia.DranoNo.Windows.Reports;
using Evmenia.DranoNo.Windows.Entities;
using Evmenia.DranoNo.Windows.Trans;
using Evmenia.DranoNo.Windows.WinForms.MyControl;
using System.Text;
using System.Drawing.Printing;
using System.Web;
using System.Collections.Specialized;
using Newtonsoft.Json;
using System.IO;
using ThoughtWorks.QRCode.Codec;
using Newtonsoft.Json.Linq;
using Top.Api.Domain;
using Top.Api.Request;
using org.in2bits.MyXls;
using Evmenia.DranoNo.Windows.Properties;
using XPTable.Models;
using XPTable.Editors;

namespace Evmenia.DranoNo.Windows.WinForms
{
    public class FrmExpressInput : Form
    {
        #region 变量和属性

        /// <summary>
        /// Backing list for the tabs: tab i shows ExpressList[i]. btnRemove_Click removes from this
        /// list and from the tab control at the same index, which keeps the two aligned.
        /// </summary>
        private List<ExpressMessage> expressList = new List<ExpressMessage>();
        /// <summary>
        /// The constructor stores the caller's list by reference, so removals and the direct writes
        /// made by btnAutoNo_Click to tabs without a live form change the caller's list as well.
        /// </summary>
        public List<ExpressMessage> ExpressList
        {
            get { return expressList; }
            set { expressList = value; }
        }

        /// <summary>
        /// Collects messages excluded with btnRemove_Click, in the order they were removed, so the
        /// caller can see which entries were dropped from ExpressList.
        /// </summary>
        private List<ExpressMessage> removedExpressList = new List<ExpressMessage>();

        public List<ExpressMessage> RemovedExpressList
        {
            get { return removedExpressList; }
            set { removedExpressList = value; }
        }
        /// <summary>
        /// Raised by the number of messages in each successful Print call. Printing the same tab
        /// twice counts it twice.
        /// </summary>
        int sendSareSuccess = 0;

        public int SuccessCount
        {
            get { return sendSareSuccess; }
            set { sendSareSuccess = value; }
        }
        #endregion
        #region 加载数据
        /// <summary>
        /// Created on first use and reused afterwards. LoadTemplateData refuses to start it again
        /// while a request is running.
        /// </summary>
        private BackgroundWorker requestListWorker = null;
        /// <summary>
        /// Replaced with a new list on each preview click. It holds the messages gathered for that
        /// preview.
        /// </summary>
        List<ExpressMessage> dataSource = new List<ExpressMessage>();
        /// <summary>
        /// Download worker for template backgrounds. It is created once, and LoadImage ignores new
        /// calls while it is busy.
        /// </summary>
        private BackgroundWorker requestImgWorker = null;
        /// <summary>
        /// Last non-null company reported by a tab's ExpressForm. bindTemplateList uses it to
        /// prefer a custom template whose ApplyTo names that company.
        /// </summary>
        private LogisticsCompany lastCompany = null;

        /// <summary>
        /// Builds only the controls. The printer and template lists stay empty and ExpressList
        /// stays the empty default list.
        /// </summary>
        public FrmExpressInput()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The printer list is filled before the templates, so that bindTemplateList can reselect
        /// the printer saved for the chosen template. When the cache has no templates, the list is
        /// filled later by requestListWorker_RunWorkerCompleted. Tab pages are only built on Load,
        /// so no tab exists yet while the templates are bound here.
        /// </summary>
        public FrmExpressInput(List<ExpressMessage> expressList)
        {
            ExpressList = expressList;
            InitializeComponent();
            bindPrinterList();
            cmbTemplate.DisplayMember = "Name";
            cmbTemplate.ValueMember = "TemplateId";
            if (AppCache.ExpressTemplateList == null)
            {
                LoadTemplateData();
            }
            else
            {
                bindTemplateList();
            }
        }

        /// <summary>
        /// Returns at once if a request is already running, so a second call does not stack a
        /// second wait dialog. Handlers are attached only when the worker is first created, which
        /// keeps them from running twice per completion. requestListWorker_RunWorkerCompleted
        /// cancels the wait dialog.
        /// </summary>
        public void LoadTemplateData()
        {
            if (requestListWorker != null && requestListWorker.IsBusy)
            {
                return;
            }
            Utility.ShowWait(this, null);
            if (requestListWorker == null)
            {
                requestListWorker = new BackgroundWorker();
                requestListWorker.DoWork += new DoWorkEventHandler(requestListWorker_DoWork);
                requestListWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(requestListWorker_RunWorkerCompleted);

            }
            requestListWorker.RunWorkerAsync();
        }
        //加载模板列表
        private void bindTemplateList()
        {
            // Reads the shared cache. Both callers run this only after
            // AppCache.ExpressTemplateList has been set.
            List<ExpressTemplate> list = AppCache.ExpressTemplateList;
            cmbTemplate.Items.Clear();

            {
                for (int i = 0; i < list.Count; i++)
                {
                    if (IsHidden(list[i].TemplateId))
                        continue;
                    // Each template is cloned so that the suffix added below changes only the
                    // copy. Without the clone, every rebind would append another suffix to the
                    // cached names.
                    ExpressTemplate temp;
                    temp = list[i].Clone();
                    // A non-empty OrganId marks a custom template ("[自定义]"); otherwise the
                    // template is built in ("[内置]"). For example, a template "A" with OrganId "12"
                    // is listed as "A[自定义]".
                    string suffix = temp.OrganId.Length > 0 ? "[自定义]" : "[内置]";
                    temp.Name += suffix;
                    cmbTemplate.Items.Add(temp);
                    // Selects the user's default template. If several items share that id, the
                    // last one added stays selected.
                    if (temp.TemplateId == UserSetting.DefaultExpress)
                    {
                        cmbTemplate.SelectedIndex = cmbTemplate.Items.Count - 1;
                    }
                }
                // A company match overrides the default. Only custom templates with a non-empty
                // ApplyTo are checked, and ApplyTo is split on commas and compared exactly with
                // lastCompany.Name. For example, ApplyTo "X,Y" matches "Y" but not "y", and not
                // "Y" when the entry is written "Y ". The first matching item wins.
                if (lastCompany != null)
                {
                    for (int j = 0; j < cmbTemplate.Items.Count; j++)
                    {
                        ExpressTemplate temp = cmbTemplate.Items[j] as ExpressTemplate;
                        if (!string.IsNullOrEmpty(temp.OrganId) && !string.IsNullOrEmpty(temp.ApplyTo))
                        {
                            string s = temp.ApplyTo;
                            List<string> arr = new List<string>(s.Split(','));
                            if (arr.Contains(lastCompany.Name))
                            {
                                cmbTemplate.SelectedIndex = j;
                                break;
                            }
                        }
                    }
                }
                // Printers are remembered per template, keyed by the template id as a string. With
                // no saved entry, the printer picked in bindPrinterList stays selected.
                if (cmbTemplate.SelectedItem != null)
                {
                    ExpressTemplate temp = cmbTemplate.SelectedItem as ExpressTemplate;
                    if (UserSetting.ExpressTemplatePrinter.ContainsKey(temp.TemplateId.ToString()))
                    {
                        SelectedPrinter(UserSetting.ExpressTemplatePrinter[temp.TemplateId.ToString()]);
                    }
                }
            }
        }
        //选定打印机
        private void SelectedPrinter(string printer)
        {
            // Linear, exact and case-sensitive match on the printer name. When no printer matches,
            // the current selection stays unchanged.
            for (int i = 0; i < lstPrinter.Items.Count; i++)
            {

                if (lstPrinter.Items[i].ToString().Equals(printer))
                {
                    lstPrinter.SelectedIndex = i;
                    return;
                }
            }
        }

        /// <summary>
        /// Hidden ids are stored as strings, so the integer id is converted before the lookup. A
        /// null setting means no template is hidden.
        /// </summary>
        private bool IsHidden(int templateId)
        {
            if (UserSetting.HideExpressTemplates == null)
                return false;
            return UserSetting.HideExpressTemplates.Contains(templateId.ToString());
        }
        //加载打印机列表
        private void bindPrinterList()
        {
            // An empty DefaultPrinter setting falls back to the system default printer, read from
            // a new PrintDocument's PrinterSettings.
            string defaultPrinter = UserSetting.DefaultPrinter;
            if (defaultPrinter.Length == 0)
            {
                System.Drawing.Printing.PrintDocument printDocument = new System.Drawing.Printing.PrintDocument();
                defaultPrinter = printDocument.PrinterSettings.PrinterName;
            }
            lstPrinter.Items.Clear();
            try
            {
                // Items are added in the same order as InstalledPrinters, so index i is also the
                // item's position in lstPrinter. If Win32Exception stops enumeration, the printers
                // already added stay in the list and a message box reports the error.
                for (int i = 0; i < PrinterSettings.InstalledPrinters.Count; i++)
                {
                    string printer = PrinterSettings.InstalledPrinters[i];
                    lstPrinter.Items.Add(printer);
                    if (printer.Equals(defaultPrinter))
                    {
                        lstPrinter.SelectedIndex = i;
                    }
                }
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                Utility.WriteLine(ex.ToString());
                MessageBox.Show("没有可用打印机：" + ex.Message);
            }
        }

        #region 快递单模板比较
        private int Compare(ExpressTemplate a, ExpressTemplate b)
        {
            if (Equals(a, b))
            {
                return 0;
            }
            else
            {
                int result = 1;
                if (a.OrganId.Length != b.OrganId.Length)
                {
                    result = a.OrganId.Length < b.OrganId.Length ? 1 : -1;
                }
                else
                {
                    //相等
                    result = a.TemplateId < b.TemplateId ? 1 : -1;
                }
                return result;

            }
        }
        #endregion
        #endregion

        #region 全局事件
        /// <summary>
        /// 加载模板
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void requestListWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a worker thread and posts the service and action pair to the HTTP server.
            // Text and status are bundled into a ResponseResult, which reaches the completion
            // handler through e.Result.
            MyWebClient webClient = new MyWebClient();
            webClient.Encoding = Encoding.UTF8;
            NameValueCollection param = new NameValueCollection();
            param.Add("service", "ExpressService");
            param.Add("action", "GetTemplateList");
            ResponseResult rs = new ResponseResult();

            rs.Text = webClient.Post(Utility.GetHttpServerAddress(), param);
            rs.Status = webClient.StatusCode;
            webClient = null;
            e.Result = rs;

        }
        /// <summary>
        /// 加载模板
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void requestListWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The form may have been closed while the request was in flight. Returning here keeps
            // disposed controls from being touched. The wait dialog is not cancelled on this path.
            if (IsDisposed)
            {
                return;
            }
            ResponseResult rs = e.Result as ResponseResult;
            Utility.CancelWait(this);
            ResponseError error = null;
            // A 200 response can still carry an error body, so the body is parsed for an error
            // first. Only an error-free body is parsed into templates and stored in AppCache,
            // which lets later instances of this form skip the request.
            if (rs.Status.Equals(System.Net.HttpStatusCode.OK))
            {
                error = Utility.ParseError(rs.Text);
                if (error == null)
                {
                    AppCache.ExpressTemplateList = ExpressTemplate.ParseJSONArray(rs.Text);
                    bindTemplateList();
                }
                else
                {
                    Utility.ShowError(error);
                }
            }
            else
            {
                Utility.ShowError(Utility.ParseError(rs.Status));
            }

        }

        #endregion

        #region 表单事件

        /// <summary>
        /// Tabs are built on Load rather than in the constructor, so the form exists and its
        /// controls are sized before the first ExpressForm is created.
        /// </summary>
        private void FrmExpressInput_Load(object sender, EventArgs e)
        {
            BindData();
        }

        /// <summary>
        /// Creates one empty page per message, labelled with a 1-based number and the receiver
        /// name, for example "2.Li". With one page or none, the batch buttons are disabled and the
        /// remove button is hidden, because those actions need at least two pages.
        /// </summary>
        private void BindData()
        {
            tabContainer.Controls.Clear();
            for (int i = 0; i < ExpressList.Count; i++)
            {
                TabPage tp = new TabPage();
                tp.BorderStyle = BorderStyle.Fixed3D;
                tp.Location = new System.Drawing.Point(4, 22);
                tp.Padding = new System.Windows.Forms.Padding(3);
                tp.Text = (i + 1).ToString() + "." + ExpressList[i].ReceiverName;
                tp.Name = "tab_" + i;
                tp.UseVisualStyleBackColor = true;
                tabContainer.Controls.Add(tp);
            }
            if (tabContainer.TabPages.Count <= 1)
            {
                btnPrintAll.Enabled = false;
                btnAutoNo.Enabled = false;
                btnDistribution.Enabled = false;
                btnRemove.Visible = false;
            }
            // The handler is called directly so the first page gets its form even if selecting
            // index 0 raises no change event.
            tabContainer.SelectTab(0);
            tabContainer_SelectedIndexChanged(tabContainer, null);
        }
        private void cmbTemplate_SelectedIndexChanged(object sender, EventArgs e)
        {
            // While no default template is saved (DefaultExpress <= 0), every selection change
            // asks whether to make the chosen template the default. Once the user agrees, the
            // value is positive and the question stops.
            if (cmbTemplate.SelectedIndex >= 0 && UserSetting.DefaultExpress <= 0)
            {
                ExpressTemplate express = cmbTemplate.SelectedItem as ExpressTemplate;
                if (Utility.ShowQuestionDialog("是否将“" + express.Name + "”设为默认快递单模板？"))
                {
                    UserSetting.DefaultExpress = express.TemplateId;
                    UserSetting.SaveSettingValue("DefaultExpress", UserSetting.DefaultExpress);
                }
            }
            if (cmbTemplate.SelectedItem != null)
            {
                ExpressTemplate temp = cmbTemplate.SelectedItem as ExpressTemplate;

                //选择打印机
                if (UserSetting.ExpressTemplatePrinter.ContainsKey(temp.TemplateId.ToString()))
                {
                    SelectedPrinter(UserSetting.ExpressTemplatePrinter[temp.TemplateId.ToString()]);
                }

                //保存之前输入框内容
                for (int i = 0; i < tabContainer.TabPages.Count; i++)
                {
                    if (tabContainer.TabPages[i].Controls.Count > 0)
                    {
                        
                        ExpressForm expressForm = tabContainer.TabPages[i].Controls[0] as ExpressForm;

                        expressForm.SaveWareExplain();
                    }
                }

                SetWareExplain(null, temp);      
            }
        }
        /// <summary>
        /// 显示商品描述
        /// </summary>
        /// <param name="expressForm"></param>
        /// <param name="temp"></param>
        private void SetWareExplain(ExpressForm expressForm, ExpressTemplate temp)
        {
            if (temp != null && !string.IsNullOrEmpty(temp.Content))
            {
                ExpressTemplateContent tempContent = ExpressTemplateContent.ParseXml(temp.Content);
                if (tempContent.LabelSet != null)
                {
                    foreach (ExpressLabel label in tempContent.LabelSet)
                    {

                        if (label.Name.StartsWith("OrderWareExplain"))
                        {
                            if (expressForm == null)
                            {
                                for (int i = 0; i < tabContainer.TabPages.Count; i++)
                                {
                                    if (tabContainer.TabPages[i].Controls.Count > 0)
                                    {
                                        ExpressForm expressFormTemp = tabContainer.TabPages[i].Controls[0] as ExpressForm;
                                        expressFormTemp.SetWareExplain(label.Name);
                                    }
                                }
                            }
                            else
                            {
                                expressForm.SetWareExplain(label.Name);
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Previews only the selected tab. LoadBackground returns null when the background is not
        /// cached locally and a download was started; in that case
        /// requestImgWorker_RunWorkerCompleted issues the preview once the download ends.
        /// </summary>
        private void btnPreview_Click(object sender, EventArgs e)
        {
            ExpressTemplate template = GetCurrentTemplate();

            if (template == null) return;

            ExpressForm expressForm = tabContainer.SelectedTab.Controls[0] as ExpressForm;

            ExpressMessage message = expressForm.GetResult();

            dataSource = new List<ExpressMessage>();

            dataSource.Add(message);
            string bg = LoadBackground(template.Background);

            if (bg != null)
            {
                Preview(template, bg);
            }
        }

        private void Preview(ExpressTemplate template, string bgData)
        {

        }


        /// <summary>
        /// Prints only the selected tab. Unlike btnPrintAll_Click, it sets no PageNo. PrePrint
        /// checks the template and the printer.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            ExpressForm expressForm = tabContainer.SelectedTab.Controls[0] as ExpressForm;
            ExpressMessage express = expressForm.GetResult();
            List<ExpressMessage> resultMessage = new List<ExpressMessage>();
            resultMessage.Add(express);
            PrePrint(resultMessage);

        }

        /// <summary>
        /// Stops early when no template or no printer is chosen. It then groups messages whose
        /// LogisticsCompany is "TTKDEX" into requests of at most 40 addresses. For example, 95 such
        /// messages give batches of 40, 40 and 15, and a progress bar with a maximum of 3. When
        /// there are none, printing runs synchronously on the UI thread.
        /// </summary>
        private void PrePrint(List<ExpressMessage> ds)
        {
            ExpressTemplate template = GetCurrentTemplate();
            if (template == null) return;

            if (lstPrinter.SelectedIndex < 0)
            {
                Utility.ShowToolTip(cmbTemplate, "请选择打印机", ToolTipIcon.Error);
                return;
            }
            //天天快递先获取大头笔，每批最多40个地址
            List<TTKDBigMarkRequest> requestList = new List<TTKDBigMarkRequest>();
            TTKDBigMarkRequest request = new TTKDBigMarkRequest();
            for (int i = 0; i < ds.Count; i++)
            {
                ExpressMessage item = ds[i];
                if ("TTKDEX".Equals(item.LogisticsCompany))
                {
                    // A full batch is pushed before the 41st address is added, so no request holds
                    // more than 40 addresses.
                    if (request.Address.Count >= 40)
                    {
                        requestList.Add(request);
                        request = new TTKDBigMarkRequest();
                    }
                    TTKDAddress address = new TTKDAddress();
                    address.OrderId = item.OrderId;
                    address.Province = item.ReceiverProvince;
                    address.City = item.ReceiverCity;
                    address.Area = item.ReceiverTown;
                    request.Address.Add(address);
                }
            }
            // Adds the last, partly filled batch. It is skipped when empty, which also keeps an
            // empty request out of the list when no message matches.
            if (request.Address.Count > 0)
            {
                requestList.Add(request);
            }
            if (requestList.Count > 0)
            {
                Utility.ShowProgressBar(this, requestList.Count, "正在准备...");
                // Disables the button bar so that no second print starts while the worker runs.
                // requestBigMarkWorker_RunWorkerCompleted enables it again.
                pnlButtonBar.Enabled = false;
                BackgroundWorker requestBigMarkWorker = new BackgroundWorker();
                requestBigMarkWorker.DoWork += new DoWorkEventHandler(requestBigMarkWorker_DoWork);
                requestBigMarkWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(requestBigMarkWorker_RunWorkerCompleted);
                requestBigMarkWorker.WorkerReportsProgress = true;
                requestBigMarkWorker.ProgressChanged += new ProgressChangedEventHandler(requestBigMarkWorker_ProgressChanged);
                // Both lists travel as one object array, and DoWork unpacks them by position: 0
                // holds the requests, 1 holds the messages.
                requestBigMarkWorker.RunWorkerAsync(new object[] { requestList, ds });
            }
            else
            {
                Print(ds);
            }
        }

        /// <summary>
        /// Sends each batch in turn with TTKDApi.RequestBigMark. It writes each returned mark into
        /// ReceiverSite of the message with the same OrderId, so the same message objects reach
        /// Print already changed. Error responses, empty marks and unknown order ids are skipped.
        /// Progress still advances once per batch, and the value reported is the number of batches
        /// done, which matches the bar's maximum.
        /// </summary>
        private void requestBigMarkWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            int progress = 0;
            object[] args = e.Argument as object[];
            List<TTKDBigMarkRequest> requestList = args[0] as List<TTKDBigMarkRequest>;
            List<ExpressMessage> ds = args[1] as List<ExpressMessage>;
            foreach (TTKDBigMarkRequest request in requestList)
            {
                // Stops sending once the form is closed. The messages gathered so far are still
                // returned in e.Result.
                if (IsDisposed)
                {
                    break;
                }
                TTKDBigMarkResponse response = TTKDApi.RequestBigMark(request);
                if (!response.IsError && response.Data != null)
                {
                    foreach (TTKDBigMarkItem bigMarkItem in response.Data)
                    {
                        if (!string.IsNullOrEmpty(bigMarkItem.BigMark))
                        {
                            ExpressMessage message = FindExpressMessage(ds, bigMarkItem.OrderId);
                            if (message != null)
                            {
                                message.ReceiverSite = bigMarkItem.BigMark;
                            }
                        }
                    }
                }
                ((BackgroundWorker)sender).ReportProgress(++progress, null);
            }
            e.Result = ds;
        }

        /// <summary>
        /// Returns the first message whose OrderId equals orderId, or null. Each message scanned
        /// before a match must have a non-null OrderId.
        /// </summary>
        private ExpressMessage FindExpressMessage(List<ExpressMessage> ds, string orderId)
        {
            foreach (ExpressMessage message in ds)
            {
                if (message.OrderId.Equals(orderId))
                {
                    return message;
                }
            }
            return null;
        }

        private void requestBigMarkWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (!IsDisposed)
            {
                Utility.SetProgressBar(this, e.ProgressPercentage, "正在获取大头笔数据...");
            }
        }

        /// <summary>
        /// If the form was closed meanwhile, nothing is printed and the button bar stays disabled
        /// along with the disposed form.
        /// </summary>
        private void requestBigMarkWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!IsDisposed)
            {
                Utility.CancelProgressBar(this);
                pnlButtonBar.Enabled = true;
                List<ExpressMessage> ds = e.Result as List<ExpressMessage>;
                Print(ds);
            }
        }


        /// <summary>
        /// 已经获取好大头笔后开始打印。
        /// </summary>
        /// <param name="ds"></param>
        private void Print(List<ExpressMessage> ds)
        {
            ExpressTemplate template = GetCurrentTemplate();

            ExpressTemplateContent content = ExpressTemplateContent.ParseXml(template.Content);

            StringBuilder name = new StringBuilder("快递单:");
            List<ExpressTemplateContent> dsList = new List<ExpressTemplateContent>();
            foreach (ExpressMessage message in ds)
            {
                ExpressMessage item = message;
                var panel = content.Clone(item);
                dsList.Add(panel);
                if (name.Length > 4)
                {
                    name.Append(",");
                }
                name.AppendFormat("{0}", item.ReceiverName);
            }
            var report = new CustomPrintDocument(name.ToString(), dsList, content.Width, content.Height);
            //打印
            bool result = report.Print(lstPrinter.SelectedItem.ToString());
            // Everything below runs only when report.Print returns true. A failed print changes no
            // count, setting or trade state.
            if (result)
            {
                // Saves the printer that printed this template, so the template selects it again
                // next time.
                SuccessCount += ds.Count;
                //保存打印机
                UserSetting.ExpressTemplatePrinter[template.TemplateId.ToString()] = lstPrinter.SelectedItem.ToString();
                UserSetting.SaveSettingValue("ExpressTemplatePrinter", UserSetting.ExpressTemplatePrinterToString());
                //打印成功，保存打印标记
                StringBuilder sb = new StringBuilder("0");
                foreach (ExpressMessage message in ds)
                {
                    ExpressMessage item = message;
                    if (item.Trade != null && item.Trade.Tid > 0)
                    {
                        if (!string.IsNullOrEmpty(item.Trade.SellerNick))
                        {
                            // A trade status record is created when none exists, and only when
                            // SellerNick is set. SetPrintedExpress then has a row to mark for each
                            // listed id.
                            long count = TradeStatusManager.FindTrade(item.Trade.Tid);
                            if (count <= 0)
                            {
                                TradeStatusManager.CreateTrade(item.Trade.SellerNick, item.Trade.Tid, item.Trade.BuyerNick, item.Trade.Created, item.Trade.Modified);
                            }
                        }

                        sb.Append("," + item.Trade.Tid);
                        if (item.Trade.BuyerMemo != null && item.Trade.BuyerMemo.Length > 0)
                        {

                            string[] tradeArray = item.Trade.BuyerMemo.Split(',');
                            foreach (string tid in tradeArray)
                            {
                                if (tid.Length == 0) continue;
                                // Each non-empty entry in BuyerMemo must parse as a long,
                                // otherwise long.Parse throws before the printed flags are saved.
                                if (long.Parse(tid) != item.Trade.Tid)
                                {
                                    if (!string.IsNullOrEmpty(item.Trade.SellerNick))
                                    {
                                        long count = TradeStatusManager.FindTrade(long.Parse(tid));
                                        if (count <= 0)
                                        {
                                            TradeStatusManager.CreateTrade(item.Trade.SellerNick, long.Parse(tid), item.Trade.BuyerNick, item.Trade.Created, item.Trade.Modified);
                                        }
                                    }
                                    sb.Append("," + tid);
                                }
                            }
                        }
                    }
                }
                TradeStatusManager.SetPrintedExpress(sb.ToString(), true);

                //推送物流单打印状态
                if (Utility.EnableTBTradeTrace("X_LOGISTICS_PRINTED"))
                {
                    Dictionary<string, List<long>> sellerNick_Tid = new Dictionary<string, List<long>>();
                    foreach (ExpressMessage _message in ds)
                    {
                        ExpressMessage item = _message;
                        Trade trade = item.Trade;
                        if (trade != null && !string.IsNullOrEmpty(trade.SellerNick))
                        {
                            if (!sellerNick_Tid.ContainsKey(trade.SellerNick))
                            {
                                sellerNick_Tid[trade.SellerNick] = new List<long>();
                            }
                            string[] tradeArray;
                            if (item.Trade.BuyerMemo != null && item.Trade.BuyerMemo.Length > 0)
                            {
                                tradeArray = item.Trade.BuyerMemo.Split(',');
                                foreach (string tid in tradeArray)
                                {
                                    if (tid.Length > 0)
                                        sellerNick_Tid[trade.SellerNick].Add(long.Parse(tid));
                                }
                            }
                            else
                            {
                                sellerNick_Tid[trade.SellerNick].Add(trade.Tid);
                            }
                        }
                    }

                    foreach (string sellerNick in sellerNick_Tid.Keys)
                    {
                        StringBuilder join_sid = new StringBuilder();
                        foreach (long sid in sellerNick_Tid[sellerNick])
                        {
                            if (join_sid.Length > 0)
                            {
                                join_sid.Append(";");
                            }
                            join_sid.Append(sid);
                        }
                        if (join_sid.Length > 0)
                        {
                            Main.PushTBTradeTraceToQueue(join_sid.ToString(), sellerNick, "X_LOGISTICS_PRINTED");
                        }
                    }
                }
            }
        }

        #region 导出图片。
        /// <summary>
        /// Ignores calls while a download is already running, so a second click starts nothing and
        /// LoadBackground still returns null. The URL is passed to DoWork as the worker argument.
        /// </summary>
        private void LoadImage(string url)
        {
            if (requestImgWorker != null && requestImgWorker.IsBusy)
            {
                return;
            }
            Utility.ShowWait(this, null);
            if (requestImgWorker == null)
            {
                requestImgWorker = new BackgroundWorker();
                requestImgWorker.DoWork += new DoWorkEventHandler(requestImgWorker_DoWork);
                requestImgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(requestImgWorker_RunWorkerCompleted);
            }
            requestImgWorker.RunWorkerAsync(url);
        }
        /// <summary>
        /// Downloads with a 15-second timeout, copying the body into memory in 4096-byte chunks and
        /// then writing it to the path built by BuildLocalPath. MemoryStream.ToArray still works
        /// after Close. Any exception is logged and gives a null result.
        /// </summary>
        private void requestImgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                System.Net.WebRequest webRequest = System.Net.WebRequest.Create(e.Argument.ToString());
                webRequest.Timeout = 15000;
                System.IO.Stream responseStream = webRequest.GetResponse().GetResponseStream();
                System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
                byte[] b = new byte[4096];
                int length;
                while ((length = responseStream.Read(b, 0, b.Length)) > 0)
                {
                    memoryStream.Write(b, 0, length);
                }

                responseStream.Close();
                memoryStream.Close();
                string localPath = BuildLocalPath(e.Argument.ToString());
                System.IO.FileStream fileStream = new System.IO.FileStream(localPath, System.IO.FileMode.Create);
                byte[] rb = memoryStream.ToArray();
                fileStream.Write(rb, 0, rb.Length);
                fileStream.Flush();
                fileStream.Close();
                rb = null;
                Utility.WriteLine("download img save at :" + localPath);
                e.Result = localPath;
            }
            catch (Exception ex)
            {
                Utility.WriteLine("download img:" + e.Argument + " faild:" + ex.Message);
                e.Result = null;
            }
        }

        /// <summary>
        /// Uses the URL text after the last '/' or '\' as the file name under StartupPath\Data. For
        /// example, "img/tpl/bg.jpg" becomes Data\bg.jpg. Two URLs ending in the same name share
        /// one local file, and a query string stays part of the name.
        /// </summary>
        private static string BuildLocalPath(string url)
        {
            Utility.CheckDataDir();
            int pos = url.Replace("\\", "/").LastIndexOf("/");
            string fileName = url.Substring(pos + 1);
            string path = System.Windows.Forms.Application.StartupPath + "\\Data\\" + fileName;
            return path;
        }

        /// <summary>
        /// 获取快递单背景，如果本地有文件，就读取本地文件，
        /// 没有，从服务器获取
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        private string LoadBackground(string url)
        {
            string localPath = BuildLocalPath(url);
            if (System.IO.File.Exists(localPath))
            {
                return EncodeBackgroud(localPath);
            }
            else
            {
                LoadImage(url);
                return null;
            }
        }
        /// <summary>
        /// Reads the whole file into a buffer sized from the stream length with a single Read call,
        /// then returns it as base64.
        /// </summary>
        private string EncodeBackgroud(string filePath)
        {
            System.IO.FileStream fileStream = new System.IO.FileStream(filePath, System.IO.FileMode.Open);
            byte[] img = new byte[fileStream.Length];
            fileStream.Read(img, 0, img.Length);
            fileStream.Close();
            return Convert.ToBase64String(img);
        }

        /// <summary>
        /// Reads the selected template when the download finishes, so a template changed during the
        /// download is the one previewed. A failed download still previews, with an empty
        /// background string.
        /// </summary>
        private void requestImgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Utility.CancelWait(this);
            ExpressTemplate et = GetCurrentTemplate();
            if (et == null) return;
            if (e.Result != null)
            {
                Preview(et, EncodeBackgroud(e.Result.ToString()));
            }
            else
            {
                //没有就算了。在打印页面生成快递单
                Preview(et, string.Empty);
            }
        }
        #endregion



        /// <summary>
        /// Returns null and shows a tooltip when no template is selected. PrePrint and the preview
        /// handlers stop on null.
        /// </summary>
        private ExpressTemplate GetCurrentTemplate()
        {
            if (cmbTemplate.SelectedIndex >= 0)
            {
                return cmbTemplate.SelectedItem as ExpressTemplate;
            }
            else
            {
                Utility.ShowToolTip(lstPrinter, "请选择快递单模板", ToolTipIcon.Error);
            }
            return null;
        }
        #endregion


        /// <summary>
        /// 打印机锁定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrinter_Click(object sender, EventArgs e)
        {
            DlgLockPrinter dlg = new DlgLockPrinter();
            dlg.ShowDialog(this);
        }

        /// <summary>
        /// Compares the cached shop entry before and after the dialog by reference. If the same
        /// object comes back, nothing is rebound. Otherwise every tab with the same SellerNick gets
        /// the new sender data: live tabs through GetResult and BindSenderData, other tabs by
        /// changing ExpressList[i] directly.
        /// </summary>
        private void expressForm_SetShopMail(object sender, ExpressMessage message)
        {
            ShopMail mailBefore = AppCache.GetShopMail(message.SellerNick);
            DlgOrganInfo dlg = new DlgOrganInfo();
            dlg.Shop = message.SellerNick;
            if (dlg.ShowDialog(this).Equals(DialogResult.OK))
            {
                ShopMail mailAfter = AppCache.GetShopMail(message.SellerNick);
                if (mailAfter == mailBefore)
                {
                    return;
                }
                for (int i = 0; i < tabContainer.TabPages.Count; i++)
                {
                    ExpressMessage temp = null;
                    ExpressForm other = null;
                    if (tabContainer.TabPages[i].Controls.Count > 0)
                    {
                        other = tabContainer.TabPages[i].Controls[0] as ExpressForm;
                        temp = other.GetResult();
                    }
                    else
                    {
                        temp = ExpressList[i];
                    }
                    if (temp.SellerNick.Equals(message.SellerNick))
                    {
                        temp.SenderName = mailAfter.ContactMan;
                        temp.SenderOrgan = mailAfter.Name;
                        // The address is stored as province|city|town|detail, and missing parts
                        // leave the older values in place. For example, "P|C|T|Road 1" sets City
                        // and SenderSite to "C" and the full address to "PCT Road 1".
                        string[] arrAddress = mailAfter.Address.Split('|');
                        if (arrAddress.Length >= 1)
                        {
                            temp.SenderProvince = arrAddress[0];
                        }
                        if (arrAddress.Length >= 2)
                        {
                            temp.SenderCity = arrAddress[1];
                            temp.SenderSite = temp.SenderCity;
                        }
                        if (arrAddress.Length >= 3)
                        {
                            temp.SenderTown = arrAddress[2];
                        }
                        if (arrAddress.Length >= 4)
                        {               
                            temp.SenderAddress = arrAddress[3];
                        }
                        //设置拼后的发货人地址

                        temp.SenderFullAddress = temp.SenderProvince + temp.SenderCity +
                           temp.SenderTown + " " + temp.SenderAddress;
                        temp.SenderZipcode = mailAfter.Postcode;
                        temp.SenderTel = mailAfter.Tel;
                        temp.SenderMobile = mailAfter.ContactTel;
                        if (other != null)
                        {
                            other.BindSenderData(temp);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Live tabs supply GetResult. Other tabs use a clone of the stored message, formatted here
        /// with address wrapping at 17 and a "KG" suffix on Weight; the clone keeps that formatting
        /// out of ExpressList. PageNo is the 1-based tab position as text.
        /// </summary>
        private void btnPrintAll_Click(object sender, EventArgs e)
        {
            List<ExpressMessage> resultMessageList = new List<ExpressMessage>();
            for (int i = 0; i < tabContainer.TabPages.Count; i++)
            {
                ExpressMessage temp = null;
                ExpressForm expressForm = null;
                if (tabContainer.TabPages[i].Controls.Count > 0)
                {
                    expressForm = tabContainer.TabPages[i].Controls[0] as ExpressForm;
                    temp = expressForm.GetResult();
                }
                else
                {
                    //没有页面布局时采用原始问题
                    temp = ExpressList[i].Clone();
                    temp.SenderFullAddress = ExpressForm.AutoReLine(temp.SenderFullAddress, 17);
                    temp.ReceiverFullAddress = ExpressForm.AutoReLine(temp.ReceiverFullAddress, 17);
                    temp.Weight += "KG";
                }
                temp.PageNo = (i + 1).ToString();
                resultMessageList.Add(temp);
            }
            if (resultMessageList.Count > 0)
            {
                PrePrint(resultMessageList);
            }
        }
        /// <summary>
        /// 预览所有快递页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPreviewAll_Click(object sender, EventArgs e)
        {
            ExpressTemplate template = GetCurrentTemplate();

            if (template == null) return;

            dataSource = new List<ExpressMessage>();
            for (int i = 0; i < tabContainer.TabPages.Count; i++)
            {
                ExpressMessage temp = null;
                ExpressForm expressForm = null;
                if (tabContainer.TabPages[i].Controls.Count > 0)
                {
                    expressForm = tabContainer.TabPages[i].Controls[0] as ExpressForm;
                    temp = expressForm.GetResult();
                }
                else
                {
                    //没有页面布局时采用原始问题
                    temp = ExpressList[i].Clone();
                    temp.SenderFullAddress = ExpressForm.AutoReLine(temp.SenderFullAddress, 17);
                    temp.ReceiverFullAddress = ExpressForm.AutoReLine(temp.ReceiverFullAddress, 17);
                    temp.Weight += "KG";
                }
                dataSource.Add(temp);
            }
            string bg = LoadBackground(template.Background);

            if (bg != null)
            {
                Preview(template, bg);
            }
        }

        /// <summary>
        /// Saves the selected form's ware info before the page goes away. If the removed page was
        /// not last, the next page slides into the same index; otherwise the previous page is
        /// selected. For example, with 3 pages, removing index 2 selects 1 and removing index 0
        /// selects 0. The message moves to RemovedExpressList at the same index, so ExpressList
        /// stays aligned with the pages.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (tabContainer.SelectedTab != null)
            {
                ExpressForm expressForm = tabContainer.SelectedTab.Controls[0] as ExpressForm;
                //保存物品信息
                expressForm.SaveSendWareInfo(true);
                int selectedIndex = tabContainer.SelectedIndex;

                int newIndex = 0;
                if (tabContainer.SelectedIndex < (tabContainer.TabPages.Count - 1))
                {
                    newIndex = selectedIndex;
                }
                else
                {
                    newIndex = selectedIndex - 1;
                }
                RemovedExpressList.Add(ExpressList[selectedIndex]);
                ExpressList.RemoveAt(selectedIndex);

                // The control is saved before its page is removed so it can still be disposed
                // afterwards.
                Control ctrl = tabContainer.TabPages[selectedIndex].Controls[0];
                //移除tabpage
                tabContainer.TabPages.Remove(tabContainer.TabPages[selectedIndex]);
                //释放内存
                ctrl.Dispose();

                tabContainer.SelectedIndex = newIndex;
            }
            if (tabContainer.TabPages.Count <= 1)
            {
                btnPrintAll.Enabled = false;
                btnAutoNo.Enabled = false;
                btnDistribution.Enabled = false;
                btnRemove.Visible = false;
            }
        }

        private void tabContainer_ControlRemoved(object sender, ControlEventArgs e)
        {
        }

        /// <summary>
        /// Only tabs that still hold a form are saved here, with false. Tabs cleared earlier were
        /// saved with true in ClearTabForm.
        /// </summary>
        private void FrmExpressInput_FormClosing(object sender, FormClosingEventArgs e)
        {
            //退出时，保存快递单物品信息。
            foreach (TabPage tp in tabContainer.TabPages)
            {
                if (tp.Controls.Count > 0)
                {
                    ExpressForm expressForm = tp.Controls[0] as ExpressForm;
                    expressForm.SaveSendWareInfo(false);
                }
            }

        }

        private void btnMerge_Click(object sender, EventArgs e)
        {
        }


        private void btnDesign_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 打印机偏移校准
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetting_Click(object sender, EventArgs e)
        {
            if (lstPrinter.SelectedItem == null)
            {
                MessageBox.Show("请先选择打印机");
                return;
            }
            DlgPrinterOffset dlg = new DlgPrinterOffset(lstPrinter.SelectedItem as string);
            dlg.ShowDialog(this);
        }
        #region 显示Tab
        /// <summary>
        /// 激活tab。显示tab内容
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabContainer_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabContainer.SelectedTab.Controls.Count <= 0)
            {
                int index = tabContainer.SelectedIndex;
                //第一次激活
                ExpressForm express = new ExpressForm(ExpressList[index]);
                express.BackColor = System.Drawing.Color.Transparent;
                express.Location = new Point(7, 9);
                express.Name = "form_" + index;
                express.Size = new System.Drawing.Size(tabContainer.SelectedTab.Width, tabContainer.SelectedTab.Height);
                express.SetShopMail += new ExpressForm.OnSetShopMail(expressForm_SetShopMail);
                express.OnLogisticsCompanyChanged += new ExpressForm.LogisticsCompanyChanged(expressForm_OnLogisticsCompanyChanged);
                tabContainer.SelectedTab.Controls.Add(express);

                SetWareExplain(express, cmbTemplate.SelectedItem as ExpressTemplate);

                Utility.WriteLine("add form:" + express.Name);
            }
            ExpressForm expressForm = tabContainer.SelectedTab.Controls[0] as ExpressForm;
            // Skipped only when ApplyTBOfflineSend is true and AlwayOnlineLogistics is false.
            if (!Utility.ApplyTBOfflineSend || UserSetting.AlwayOnlineLogistics)
            {
                expressForm.CheckOnlineLogistic();
            }
            if (expressForm.Message.SellerNick != null && !expressForm.Message.SellerNick.StartsWith("JD:"))
            {
                CheckWangWangStatus(expressForm.Message.OrderNick);
            }
            ClearTabControls(tabContainer.SelectedIndex);
        }

        /// <summary>
        /// 清除tab里的控件，释放资源
        /// </summary>
        /// <param name="currentIndex"></param>
        private void ClearTabControls(int currentIndex)
        {
            //当前下标后面的清除
            for (int i = tabContainer.TabCount - 1; i > currentIndex; i--)
            {
                if (tabContainer.TabPages[i].Controls.Count > 0)
                {
                    ClearTabForm(i);
                }
            }
            //当前下标前面的清除
            for (int i = 0; i < currentIndex; i++)
            {
                if (tabContainer.TabPages[i].Controls.Count > 0)
                {
                    ClearTabForm(i);
                }
            }
        }

        /// <summary>
        /// The form's data must be saved into its Message before Dispose. Controls.Clear detaches
        /// the form so that a later visit rebuilds it from ExpressList.
        /// </summary>
        private void ClearTabForm(int index)
        {
            Utility.WriteLine("reomve form:" + index);
            ExpressForm expressForm = tabContainer.TabPages[index].Controls[0] as ExpressForm;
            //保存输入结果到列表
            expressForm.SaveSendWareInfo(true);
            expressForm.SaveTo(expressForm.Message);
            tabContainer.TabPages[index].Controls.Clear();
            //释放资源
            expressForm.Dispose();
        }
        #endregion
        /// <summary>
        /// 批量输入快递单号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAutoNo_Click(object sender, EventArgs e)
        {
            ExpressForm expressForm = tabContainer.SelectedTab.Controls[0] as ExpressForm;
            DlgAutoFillNo dlg = new DlgAutoFillNo();
            dlg.Company = expressForm.LogisticsCompany;
            if (dlg.ShowDialog(this).Equals(DialogResult.OK))
            {
                int incr = dlg.Increment;
                string beginNo = dlg.BeginNo;
                for (int i = 0; i < tabContainer.TabCount; i++)
                {
                    if (i > 0)
                    {
                        beginNo = DlgAutoFillNo.BuildNextNo(dlg.Company.Code, dlg.Company.Name, beginNo, incr);
                    }
                    if (tabContainer.TabPages[i].Controls.Count > 0)
                    {
                        expressForm = tabContainer.TabPages[i].Controls[0] as ExpressForm;
                        expressForm.SetExpressNoAndCompany(dlg.Company.Code, beginNo);
                    }
                    else
                    {
                        ExpressMessage m = ExpressList[i];
                        m.LogisticsCompany = dlg.Company.Code;
                        m.ExpressCode = beginNo;
                        SaveSendWareInfo(m);
                    }
                }
            }
        }

        /// <summary>
        /// Acts only on trades that have a SellerNick and a status of WAIT_SELLER_SEND_GOODS or
        /// SELLER_CONSIGNED_PART. Status must be non-null. The ids come from the comma list in
        /// BuyerMemo, or from Tid when the memo is empty. For each id above zero, a status record
        /// is created if missing and the company and express number are saved; a trace event is
        /// also queued when enabled.
        /// </summary>
        internal static void SaveSendWareInfo(ExpressMessage em)
        {
            if ((em.Trade != null)
                && !string.IsNullOrEmpty(em.Trade.SellerNick)
                && (em.Trade.Status.Equals("WAIT_SELLER_SEND_GOODS") || em.Trade.Status.Equals("SELLER_CONSIGNED_PART")))
            {
                Trade trade = em.Trade;
                List<long> tidList = new List<long>();
                if (trade.BuyerMemo != null && trade.BuyerMemo.Length > 0)
                {
                    string[] tradeArray = trade.BuyerMemo.Split(',');
                    foreach (string tid in tradeArray)
                    {
                        if (tid.Length > 0)
                            tidList.Add(long.Parse(tid));
                    }
                }
                else
                {
                    tidList.Add(trade.Tid);
                }

                foreach (object ob in tidList)
                {
                    long tid = Convert.ToInt64(ob);
                    if (tid > 0)
                    {
                        long count = TradeStatusManager.FindTrade(tid);
                        if (count <= 0)
                        {
                            TradeStatusManager.CreateTrade(trade.SellerNick, tid, trade.BuyerNick, trade.Created, trade.Modified);
                        }
                        TradeStatusManager.SaveExpressInfo(tid, em.LogisticsCompany, em.ExpressCode);

                        if (Utility.EnableTBTradeTrace("X_SERVICE_AUDITED"))
                        {
                            Main.PushTBTradeTraceToQueue(tid.ToString(), trade.SellerNick, "X_SERVICE_AUDITED");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 切换选择物流公司,自动匹配相关的模板
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void expressForm_OnLogisticsCompanyChanged(object sender, LogisticsCompany company)
        {
            if (company != null)
            {
                Utility.WriteLine("expressForm_OnLogisticsCompanyChanged:" + company.Name);
                lastCompany = company;
            }
            else
            {
                Utility.WriteLine("expressForm_OnLogisticsCompanyChanged:null");
            }
            if (company != null)
            {
                lastCompany = company;
                for (int i = 0; i < cmbTemplate.Items.Count; i++)
                {
                    ExpressTemplate temp = cmbTemplate.Items[i] as ExpressTemplate;
                    if (!string.IsNullOrEmpty(temp.OrganId) && !string.IsNullOrEmpty(temp.ApplyTo))
                    {
                        string s = temp.ApplyTo;
                        List<string> arr = new List<string>(s.Split(','));
                        if (arr.Contains(company.Name))
                        {
                            cmbTemplate.SelectedIndex = i;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds one DistributionForm per message that has a Trade, skipping orders whose
        /// RefundStatus is "SUCCESS" or whose Status is "TRADE_CLOSED_BY_TAOBAO". An item's name is
        /// Snapshot if present, else the product name, else the order title. The shelf comes from
        /// the product, replaced by the SKU item's shelf when that is set; the SKU item is looked
        /// up by OuterSkuId, then by OuterIid.
        /// </summary>
        private void btnDistribution_Click(object sender, EventArgs e)
        {
            DlgDistributionOption dlg = new DlgDistributionOption();
            if (dlg.ShowDialog(this).Equals(DialogResult.OK))
            {
                List<DistributionForm> forms = new List<DistributionForm>();
                for (int i = 0; i < ExpressList.Count; i++)
                {
                    if (ExpressList[i].Trade != null)
                    {
                        Trade t = ExpressList[i].Trade;
                        DistributionForm form = new DistributionForm();
                        form.BuyerNick = t.BuyerNick;
                        form.City = t.ReceiverCity;
                        form.Name = t.ReceiverName;
                        form.TradeIds = string.IsNullOrEmpty(t.BuyerMemo) ? t.Tid.ToString() : t.BuyerMemo;
                        if (t.BuyerMessage != null)
                        {
                            form.BuyerMessage = t.BuyerMessage;
                        }
                        if (t.SellerMemo != null)
                        {
                            form.SellerMemo = t.SellerMemo;
                        }
                        form.Skus = new List<DistributionSku>();
                        foreach (Order order in t.Orders)
                        {
                            if ("SUCCESS".Equals(order.RefundStatus) ||
                                "TRADE_CLOSED_BY_TAOBAO".Equals(order.Status))
                            {
                                continue;
                            }
                            DistributionSku sku = new DistributionSku();
                            sku.ItemId = order.NumIid;
                            sku.OuterId = order.OuterIid;
                            sku.SkuOuterId = order.OuterSkuId;
                            string name = string.Empty;

                            Evmenia.DranoNo.DataProviders.Entities.Product product = AppCache.GetProductByCode(order.OuterIid, order.OuterSkuId);
                            if (product != null)
                            {
                                name = product.Name;
                                sku.Shelf = product.Shelf;
                                if (product.SkuItems != null)
                                {
                                    SkuItem si = AppCache.FindSkuItem(product.SkuItems, order.OuterSkuId);
                                    if (si == null)
                                    {
                                        si = AppCache.FindSkuItem(product.SkuItems, order.OuterIid);
                                    }
                                    if (si != null)
                                    {
                                        if (!string.IsNullOrEmpty(si.Shelf))
                                            sku.Shelf = si.Shelf;
                                    }
                                }
                            }
                            if (!string.IsNullOrEmpty(order.Snapshot))
                            {
                                name = order.Snapshot;
                            }
                            if (string.IsNullOrEmpty(name))
                            {
                                sku.ItemName = order.Title;
                            }
                            else
                            {
                                sku.ItemName = name;
                            }
                            string skuName = null;
                            // For "JD" trades, the SKU's outer id serves as the SKU name. Other
                            // trades get their name from the property string, with a flag for
                            // "fenxiao" trades.
                            if ("JD".Equals(t.TradeFrom))
                            {
                                skuName = order.OuterSkuId;
                            }
                            else
                            {
                                skuName = FrmImportTaobaoOrder.GetSkuName(order.SkuPropertiesName, t.Type.Equals("fenxiao"));
                            }
                            sku.SkuName = skuName;
                            sku.Num = (int)order.Num;
                            form.Skus.Add(sku);
                        }
                        form.Id = form.GetHashCode();
                        forms.Add(form);
                    }
                }
                if (forms.Count > 0)
                {
                    SaveFileDialog sfd = new SaveFileDialog();
                    sfd.Filter = "电子表格Excel|*.xls";
                    sfd.AddExtension = true;
                    sfd.DefaultExt = ".xls";
                    //获取或设置文件名。
                    sfd.FileName = "分组配货表_" + AppCache.SystemTime.ToString("yyyy-MM-dd");
                    //是否检查文件是否存在
                    sfd.CheckPathExists = true;
                    if (sfd.ShowDialog(this).Equals(DialogResult.OK))
                    {
                        string filename = sfd.FileName;
                        // An empty workbook resource is written to the chosen path first. The
                        // dialog is disposed only when that write succeeds.
                        if (Utility.SaveResourceToFile(global::Evmenia.DranoNo.Windows.Properties.Resources.oledb_empty, filename))
                        {
                            sfd.Dispose();
                        }
                        int groupSize = dlg.GroupSize;//组大小
                        // Ceiling division, which needs groupSize > 0. For example, 25 forms in
                        // groups of 10 give (24)/10+1 = 3 groups of 10, 10 and 5.
                        int groupTotal = (forms.Count - 1) / groupSize + 1;//组总数
                        int index = 0;
                        DataSet ds = new DataSet();
                        //流水单
                        for (int groupIndex = 0; groupIndex < groupTotal; groupIndex++)
                        {
                            // The list sheet has one row per buyer, named "Name(n)" with n the
                            // buyer's 1-based place in the group, and adds memo columns when
                            // ShowMemo is on. The same loop adds up SKU quantities by GetSkuKey.
                            // The first SKU for a key is cloned, so later additions don't change
                            // the form's own SKU.
                            DataTable dtPeople = new DataTable("第" + (groupIndex + 1) + "名单");
                            dtPeople.Columns.Add("姓名");
                            if (dlg.ShowMemo)
                            {
                                dtPeople.Columns.Add("买家留言");
                                dtPeople.Columns.Add("卖家备注");
                            }
                            Dictionary<string, DistributionSku> dic = new Dictionary<string, DistributionSku>();
                            List<DistributionForm> currentForms = new List<DistributionForm>();
                            for (int i = 0; i < groupSize && index < forms.Count; i++)
                            {
                                DistributionForm form = forms[index++];
                                object[] values = new object[dtPeople.Columns.Count];
                                values[0] = form.Name + "(" + (i + 1) + ")";
                                if (dlg.ShowMemo)
                                {
                                    values[1] = form.BuyerMessage;
                                    values[2] = form.SellerMemo;
                                }
                                dtPeople.Rows.Add(values);
                                currentForms.Add(form);
                                foreach (DistributionSku sku in form.Skus)
                                {
                                    string key = GetSkuKey(sku);
                                    if (dic.ContainsKey(key))
                                    {
                                        dic[key].Num += sku.Num;
                                    }
                                    else
                                    {
                                        dic[key] = sku.Clone();
                                    }
                                }
                            }
                            ds.Tables.Add(dtPeople);
                            //货单
                            DataTable dtGoods = new DataTable("第" + (groupIndex + 1) + "货单");
                            dtGoods.Columns.Add("货品");
                            dtGoods.Columns.Add("数量");
                            dtGoods.Columns.Add("货架");
                            dtGoods.Columns.Add("分布");
                            if ("name".Equals(dlg.SortBy))
                            {
                                dtGoods.DefaultView.Sort = "货品";
                            }
                            else
                            {
                                dtGoods.DefaultView.Sort = "货架";
                            }
                            foreach (string key in dic.Keys)
                            {
                                object[] values = new object[dtGoods.Columns.Count];
                                values[0] = dlg.TitleFormat.
                                    Replace("{OuterId}", dic[key].OuterId).
                                    Replace("{SkuOuterId}", dic[key].SkuOuterId).
                                    Replace("{ItemName}", dic[key].ItemName).
                                    Replace("{SpecProp}", dic[key].SkuName).
                                    Replace("{OuterIdOrSkuOuterId}",
                                    string.IsNullOrEmpty(dic[key].SkuOuterId) ? dic[key].OuterId : dic[key].SkuOuterId);
                                values[1] = dic[key].Num;
                                values[2] = dic[key].Shelf;
                                StringBuilder sb = new StringBuilder();
                                // Lists which buyers in the group ordered this SKU, one "(n)*qty"
                                // per line. For example, buyer 1 with 2 and buyer 3 with 1 give
                                // "(1)*2\n(3)*1".
                                for (int i = 0; i < currentForms.Count; i++)
                                {
                                    int num = GetSkuNum(key, currentForms[i]);
                                    if (num > 0)
                                    {
                                        if (sb.Length > 0)
                                        {
                                            sb.Append("\n");
                                        }
                                        sb.AppendFormat("({0})*{1}", i + 1, num);
                                    }
                                }
                                values[3] = sb.ToString();
                                dtGoods.Rows.Add(values);
                            }
                            // Sheets are added in pairs per group, list first and goods second,
                            // and that order is the sheet order in the workbook.
                            ds.Tables.Add(dtGoods.DefaultView.ToTable());
                        }
                        // On success the file is opened. On failure a message is shown. The
                        // DataSet is disposed in both cases.
                        try
                        {
                            ExportExcelWithMyXls(ds, filename, dlg.TitleWidth);
                            MessageBox.Show("导出成功！");

                            Utility.ProcessStart(filename);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("导出失败：" + ex.Message);
                            return;
                        }
                        finally
                        {
                            ds.Dispose();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds up every SKU of the form with the same key, because one buyer can have several
        /// orders that map to one key.
        /// </summary>
        private int GetSkuNum(string key, DistributionForm form)
        {
            int result = 0;
            foreach (DistributionSku sku in form.Skus)
            {
                if (key.Equals(GetSkuKey(sku)))
                {
                    result += sku.Num;
                }
            }
            return result;
        }

        /// <summary>
        /// Keys on SkuOuterId when set, otherwise on OuterId joined with SkuName. For example,
        /// OuterId "A1" with SkuName "Red" gives "A1Red".
        /// </summary>
        private string GetSkuKey(DistributionSku sku)
        {
            if (!string.IsNullOrEmpty(sku.SkuOuterId))
            {
                return sku.SkuOuterId;
            }
            else
            {
                return sku.OuterId + sku.SkuName;
            }
        }

        /// <summary>
        /// Every cell shares one style: wrapped text, vertical centring and thin black borders on
        /// all four sides. The font height is set to 220, in twentieths of a point, which is 11 pt.
        /// Sheets whose name ends in "货单" get four column widths, while the list sheets get two.
        /// </summary>
        private void ExportExcelWithMyXls(DataSet ds, string saveFileName, int titleWidth)
        {
            XlsDocument xls = new XlsDocument();
            xls.ForceStandardOle2Stream = true;
            XF xf = xls.NewXF();
            xf.Font.Height = 22 * 10;

            xf.TextWrapRight = true;
            xf.VerticalAlignment = VerticalAlignments.Centered;
            xf.UseBorder = true;
            xf.LeftLineStyle = 1;
            xf.LeftLineColor = Colors.Black;
            xf.BottomLineStyle = 1;
            xf.BottomLineColor = Colors.Black;
            xf.TopLineStyle = 1;
            xf.TopLineColor = Colors.Black;
            xf.RightLineStyle = 1;
            xf.RightLineColor = Colors.Black;
            foreach (DataTable dt in ds.Tables)
            {
                Worksheet worksheet = xls.Workbook.Worksheets.Add(dt.TableName);
                if (dt.TableName.EndsWith("货单"))
                {
                    ColumnInfo columnInfoDF = new ColumnInfo(xls, worksheet);
                    columnInfoDF.ColumnIndexStart = 0;
                    columnInfoDF.ColumnIndexEnd = 0;
                    columnInfoDF.Width = (ushort)(12 * titleWidth);
                    worksheet.AddColumnInfo(columnInfoDF);
                    ColumnInfo column2 = new ColumnInfo(xls, worksheet);
                    column2.ColumnIndexStart = 1;
                    column2.ColumnIndexEnd = 1;
                    column2.Width = 18 * 100;
                    worksheet.AddColumnInfo(column2);
                    ColumnInfo column3 = new ColumnInfo(xls, worksheet);
                    column3.ColumnIndexStart = 2;
                    column3.ColumnIndexEnd = 2;
                    column3.Width = 22 * 120;
                    worksheet.AddColumnInfo(column3);
                    ColumnInfo columnInfo = new ColumnInfo(xls, worksheet);
                    columnInfo.ColumnIndexStart = 3;
                    columnInfo.ColumnIndexEnd = (ushort)dt.Columns.Count;
                    columnInfo.Width = 30 * 120;
                    worksheet.AddColumnInfo(columnInfo);
                }
                else
                {
                    ColumnInfo columnInfoDF = new ColumnInfo(xls, worksheet);
                    columnInfoDF.ColumnIndexStart = 0;
                    columnInfoDF.ColumnIndexEnd = 0;
                    columnInfoDF.Width = 25 * 120;
                    worksheet.AddColumnInfo(columnInfoDF);
                    ColumnInfo columnInfo = new ColumnInfo(xls, worksheet);
                    columnInfo.ColumnIndexStart = 1;
                    columnInfo.ColumnIndexEnd = (ushort)dt.Columns.Count;
                    columnInfo.Width = 35 * 120;
                    worksheet.AddColumnInfo(columnInfo);
                }
                // MyXls cells are 1-based. Headers fill row 1 and data starts at row 2, so data
                // row i goes to row i+2.
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    worksheet.Cells.Add(1, i + 1, dt.Columns[i].ColumnName, xf);
                }
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    for (int j = 0; j < dt.Columns.Count; j++)
                    {
                        // Null values added to a DataRow are stored as DBNull, so for example a
                        // missing buyer message leaves its cell empty.
                        if (dt.Rows[i][j] != DBNull.Value)
                            worksheet.Cells.Add(i + 2, j + 1, dt.Rows[i][j], xf);
                    }
                }
            }
            // MyXls takes the file name and the folder separately, so the chosen path is split
            // with FileInfo.
            System.IO.FileInfo file = new System.IO.FileInfo(saveFileName);
            xls.FileName = file.Name;
            xls.Save(file.Directory.FullName, true);
            xls = null;
        }

        #region 检查顾客淘宝是否在线
        /// <summary>
        /// Filled by CheckWangWangStatus on the UI thread and emptied by the worker thread.
        /// </summary>
        private ThreadSafeQueue<string> checkWangWangStatusQueue = new ThreadSafeQueue<string>();
        //检查顾客淘宝是否在线
        private void CheckWangWangStatus(string nick)
        {
            if (UserSetting.ShowWangWangStatus)
            {
                checkWangWangStatusQueue.Enqueue(nick);
                if (checkWangWangStatusWorker == null)
                {
                    StartCheckWangWangStatusThread();
                }
            }
        }

        BackgroundWorker checkWangWangStatusWorker = null;
        private void StartCheckWangWangStatusThread()
        {
            if (checkWangWangStatusWorker == null)
            {
                checkWangWangStatusWorker = new BackgroundWorker();
                checkWangWangStatusWorker.DoWork += new DoWorkEventHandler(checkWangWangStatusWorker_DoWork);
                checkWangWangStatusWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(checkWangWangStatusWorker_RunWorkerCompleted);
                checkWangWangStatusWorker.WorkerReportsProgress = true;
                checkWangWangStatusWorker.ProgressChanged += new ProgressChangedEventHandler(checkWangWangStatusWorker_ProgressChanged);
                checkWangWangStatusWorker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Polls the queue every 100 ms until the form is disposed. For each nick it requests only
        /// the content length of the status URL and reports nick and length through ReportProgress,
        /// so the forms are updated on the UI thread. A failed request is logged and the loop goes
        /// on with the next nick.
        /// </summary>
        private void checkWangWangStatusWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            Utility.WriteLine("start check checkWangWangStatus queue");
            while (!IsDisposed && checkWangWangStatusQueue != null)
            {
                if (checkWangWangStatusQueue.Count <= 0)
                {
                    System.Threading.Thread.Sleep(100);
                }
                else
                {
                    try
                    {
                        string nick = checkWangWangStatusQueue.Dequeue();
                        MyWebClient client = new MyWebClient();
                        long len = client.RequestContentLength(new Uri(new Uri(Utility.ApiServerAddress), "/online.aw?v=2&uid=" + Utility.UrlEncode(nick) + "&site=cntaobao&s=2&charset=utf-8").ToString());
                        checkWangWangStatusWorker.ReportProgress(0, new object[] { nick, len });
                    }
                    catch (Exception ex)
                    {
                        Utility.WriteLine(ex);
                    }
                }
            }
            e.Result = null;
        }

        /// <summary>
        /// Updates every live form whose OrderNick equals the reported nick. A length of 1994 or
        /// more is passed as true. Pages without a form are not updated, but revisiting a page
        /// queues its nick again.
        /// </summary>
        private void checkWangWangStatusWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (IsDisposed)
            {
                return;
            }
            object[] objs = e.UserState as object[];
            string nick = objs[0] as string;
            long len = (long)objs[1];
            for (int i = 0; i < tabContainer.TabPages.Count; i++)
            {
                if (tabContainer.TabPages[i].Controls.Count > 0)
                {
                    ExpressForm expressForm = tabContainer.TabPages[i].Controls[0] as ExpressForm;
                    if (nick.Equals(expressForm.Message.OrderNick))
                    {
                        expressForm.SetWangWangStatus(len >= 1994);
                    }
                }
            }
        }

        private void checkWangWangStatusWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }
        #endregion
        private void FrmExpressInput_FormClosed(object sender, FormClosedEventArgs e)
        {
            Utility.WriteLine("FrmExpressInput_FormClosed");
        }

        private void btnHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Utility.ProcessStart("http://bangpai.taobao.com/group/thread/14548309-291159150.htm");
        }

        #region 窗体设计
        private System.Windows.Forms.TabControl tabContainer;
        private System.Windows.Forms.Panel pnlButtonBar;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbTemplate;
        private System.Windows.Forms.Button btnPrintAll;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.ComboBox lstPrinter;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnSetting;
        private System.Windows.Forms.Button btnAutoNo;
        private System.Windows.Forms.Button btnDistribution;
        private System.Windows.Forms.LinkLabel btnHelp;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer container before the base form. Page forms are disposed as part of
        /// the form's control tree.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The tab area fills the form above the button bar docked at the bottom. btnHelp and
        /// btnRemove are added before the other two, so they sit in front of them, with btnRemove
        /// anchored top-right over the tabs. The control event handlers listed in the form are
        /// attached here.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabContainer = new System.Windows.Forms.TabControl();
            this.pnlButtonBar = new System.Windows.Forms.Panel();
            this.btnAutoNo = new System.Windows.Forms.Button();
            this.btnDistribution = new System.Windows.Forms.Button();
            this.btnSetting = new System.Windows.Forms.Button();
            this.lstPrinter = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbTemplate = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnPrintAll = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.LinkLabel();
            this.pnlButtonBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabContainer
            // 
            this.tabContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabContainer.Location = new System.Drawing.Point(12, 12);
            this.tabContainer.Name = "tabContainer";
            this.tabContainer.SelectedIndex = 0;
            this.tabContainer.Size = new System.Drawing.Size(858, 447);
            this.tabContainer.TabIndex = 0;
            this.tabContainer.SelectedIndexChanged += new System.EventHandler(this.tabContainer_SelectedIndexChanged);
            this.tabContainer.ControlRemoved += new System.Windows.Forms.ControlEventHandler(this.tabContainer_ControlRemoved);
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.Controls.Add(this.btnAutoNo);
            this.pnlButtonBar.Controls.Add(this.btnDistribution);
            this.pnlButtonBar.Controls.Add(this.btnSetting);
            this.pnlButtonBar.Controls.Add(this.lstPrinter);
            this.pnlButtonBar.Controls.Add(this.label5);
            this.pnlButtonBar.Controls.Add(this.cmbTemplate);
            this.pnlButtonBar.Controls.Add(this.label1);
            this.pnlButtonBar.Controls.Add(this.btnPrintAll);
            this.pnlButtonBar.Controls.Add(this.btnPrint);
            this.pnlButtonBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtonBar.Location = new System.Drawing.Point(12, 413);
            this.pnlButtonBar.Name = "pnlButtonBar";
            this.pnlButtonBar.Size = new System.Drawing.Size(858, 46);
            this.pnlButtonBar.TabIndex = 1;
            // 
            // btnAutoNo
            // 
            this.btnAutoNo.Location = new System.Drawing.Point(586, 8);
            this.btnAutoNo.Name = "btnAutoNo";
            this.btnAutoNo.Size = new System.Drawing.Size(95, 29);
            this.btnAutoNo.TabIndex = 11;
            this.btnAutoNo.Text = "批量填单号(&A)";
            this.btnAutoNo.UseVisualStyleBackColor = true;
            this.btnAutoNo.Click += new System.EventHandler(this.btnAutoNo_Click);
            // 
            // btnDistribution
            // 
            this.btnDistribution.Location = new System.Drawing.Point(772, 8);
            this.btnDistribution.Name = "btnDistribution";
            this.btnDistribution.Size = new System.Drawing.Size(80, 29);
            this.btnDistribution.TabIndex = 10;
            this.btnDistribution.Text = "分组配货(&F)";
            this.btnDistribution.UseVisualStyleBackColor = true;
            this.btnDistribution.Click += new System.EventHandler(this.btnDistribution_Click);
            // 
            // btnSetting
            // 
            this.btnSetting.Location = new System.Drawing.Point(687, 8);
            this.btnSetting.Name = "btnSetting";
            this.btnSetting.Size = new System.Drawing.Size(79, 29);
            this.btnSetting.TabIndex = 10;
            this.btnSetting.Text = "偏移校准(&D)";
            this.btnSetting.UseVisualStyleBackColor = true;
            this.btnSetting.Click += new System.EventHandler(this.btnSetting_Click);
            // 
            // lstPrinter
            // 
            this.lstPrinter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lstPrinter.FormattingEnabled = true;
            this.lstPrinter.Location = new System.Drawing.Point(232, 12);
            this.lstPrinter.Name = "lstPrinter";
            this.lstPrinter.Size = new System.Drawing.Size(138, 20);
            this.lstPrinter.TabIndex = 6;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.Location = new System.Drawing.Point(189, 16);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 12);
            this.label5.TabIndex = 7;
            this.label5.Text = "打印机";
            // 
            // cmbTemplate
            // 
            this.cmbTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTemplate.FormattingEnabled = true;
            this.cmbTemplate.Location = new System.Drawing.Point(69, 12);
            this.cmbTemplate.Name = "cmbTemplate";
            this.cmbTemplate.Size = new System.Drawing.Size(113, 20);
            this.cmbTemplate.TabIndex = 2;
            this.cmbTemplate.SelectedIndexChanged += new System.EventHandler(this.cmbTemplate_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "快递单模板";
            // 
            // btnPrintAll
            // 
            this.btnPrintAll.ForeColor = System.Drawing.Color.Navy;
            this.btnPrintAll.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.btn_print16;
            this.btnPrintAll.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPrintAll.Location = new System.Drawing.Point(482, 8);
            this.btnPrintAll.Name = "btnPrintAll";
            this.btnPrintAll.Size = new System.Drawing.Size(98, 29);
            this.btnPrintAll.TabIndex = 0;
            this.btnPrintAll.Text = "打印全部(&B)";
            this.btnPrintAll.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnPrintAll.UseVisualStyleBackColor = true;
            this.btnPrintAll.Click += new System.EventHandler(this.btnPrintAll_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.btn_print16;
            this.btnPrint.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPrint.Location = new System.Drawing.Point(378, 8);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(98, 29);
            this.btnPrint.TabIndex = 0;
            this.btnPrint.Text = "打印本页(&P)";
            this.btnPrint.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRemove.BackColor = System.Drawing.Color.PapayaWhip;
            this.btnRemove.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnRemove.ForeColor = System.Drawing.Color.Brown;
            this.btnRemove.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.btn_close16;
            this.btnRemove.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRemove.Location = new System.Drawing.Point(783, 38);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(79, 23);
            this.btnRemove.TabIndex = 2;
            this.btnRemove.Text = "   排除此页";
            this.btnRemove.UseVisualStyleBackColor = false;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.AutoSize = true;
            this.btnHelp.Location = new System.Drawing.Point(15, 454);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(113, 12);
            this.btnHelp.TabIndex = 19;
            this.btnHelp.TabStop = true;
            this.btnHelp.Text = "如何打印电子面单？";
            this.btnHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.btnHelp_LinkClicked);
            // 
            // FrmExpressInput
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(882, 471);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.pnlButtonBar);
            this.Controls.Add(this.tabContainer);
            this.Icon = global::Evmenia.DranoNo.Windows.Properties.Resources.app;
            this.MaximizeBox = false;
            this.Name = "FrmExpressInput";
            this.Padding = new System.Windows.Forms.Padding(12);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "填写快递单";
            this.Load += new System.EventHandler(this.FrmExpressInput_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmExpressInput_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmExpressInput_FormClosing);
            this.pnlButtonBar.ResumeLayout(false);
            this.pnlButtonBar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }


}
