/*
 * Runs a scan-to-sell checkout dialog. Barcodes from txtBarcode are matched against the cached
 * product list and collected in grdProducts, one row per product and spec, with cells 0–5 holding
 * name, spec, unit, count, price and money; the row Tag holds the Product and cell 1's Tag the
 * SkuItem. A barcode is taken on Enter or, through the one-second timer, after input pauses for
 * two seconds, while Space or Enter on an empty box submits. Every row change ends in Sum, whose
 * label Tags are read by CheckData and BuildStockForm. Submitting posts a StockForm on a
 * BackgroundWorker and resets on success; printing feeds the same form to a FastReport receipt
 * template chosen per organisation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using FastReport;

using Evmenia.DranoNo.Components.Enumerations;
using Evmenia.DranoNo.DataProviders.Entities;
using Evmenia.DranoNo.Windows.Trans;
using Evmenia.DranoNo.Windows.Entities;
using Evmenia.DranoNo.Windows.Enumerations;



namespace Evmenia.DranoNo.Windows.WinForms
{
    public partial class DlgScanTakeOut : Form
    {
        
        /// <summary>
        /// 最后一次键盘录入时间
        /// </summary>
        private DateTime lastKeyPressTime = DateTime.MaxValue;

        /// <summary>
        /// Fills the warehouse list from the cache, preselects the saved default outbound
        /// warehouse, and loads the printer list.
        /// </summary>
        public DlgScanTakeOut()
        {
            InitializeComponent();

            cmbWareHouse.DataSource = AppCache.WareHouseList;
            cmbWareHouse.DisplayMember = "Name";
            cmbWareHouse.ValueMember = "WareHouseId";

            // A saved default id above zero is searched for; if no item carries that id, the
            // selection is left as the data binding set it.
            if(UserSetting.DefaultOutWarehouse > 0)
            {
                for(int i=0; i<cmbWareHouse.Items.Count; i++)
                {
                    // Items are the bound WareHouse objects, so the id comparison works on the
                    // entity and not on display text.
                    WareHouse wareHouse = cmbWareHouse.Items[i] as WareHouse;

                    if(wareHouse.WareHouseId == UserSetting.DefaultOutWarehouse)
                    {
                        cmbWareHouse.SelectedIndex = i;
                        break;
                    }
                }
            }
            else
            {
                // With no saved default the first warehouse is chosen, which needs at least one
                // warehouse in AppCache.WareHouseList.
                cmbWareHouse.SelectedIndex = 0;
            }

            BindPrinterList();
        }

        private void DlgScanTakeOut_Load(object sender, EventArgs e)
        {
            // Setting ActiveControl as well as calling Focus puts the caret in the barcode box as
            // soon as the dialog opens, ready for the scanner.
            this.ActiveControl = txtBarcode;
            txtBarcode.Focus();
        }

        /// <summary>
        /// 绑定打印机列表
        /// </summary>
        private void BindPrinterList()
        {
            // The receipt printer saved in user settings wins; an empty setting falls back to the
            // system default, read from a fresh PrintDocument's settings.
            string defaultPrinterName = UserSetting.DefaultReceiptPrinter;
            if(defaultPrinterName.Length == 0)
            {
                PrintDocument printDoc = new PrintDocument();
                defaultPrinterName = printDoc.PrinterSettings.PrinterName;
            }

            lstPrinter.Items.Clear();

            try
            {
                // Each installed printer is listed, and the one whose name equals the chosen
                // default becomes the selection; if none matches, nothing is selected and printing
                // does nothing.
                for (int i = 0; i < PrinterSettings.InstalledPrinters.Count; i++)
                {
                    string printerName = PrinterSettings.InstalledPrinters[i];

                    lstPrinter.Items.Add(printerName);
                    if (printerName.Equals(defaultPrinterName))
                    {
                        lstPrinter.SelectedIndex = i;
                    }
                }
            }
            catch (System.ComponentModel.Win32Exception e)
            {
                // Enumerating printers can fail with Win32Exception; it is logged and the list
                // keeps whatever was added before the failure.
                Utility.WriteLine(e.ToString());
            }
        }

        /// <summary>
        /// Every key press stamps lastKeyPressTime, which the timer uses to detect a pause after a
        /// scan with no Enter.
        /// </summary>
        private void txtBarcode_KeyPress(object sender, KeyPressEventArgs e)
        {
            //记录键盘录入时间
            lastKeyPressTime = DateTime.Now;
            
            // Enter with text captures the barcode; Space or Enter on an empty box submits the
            // bill, so a scanner and one extra key finish a sale without the mouse.
            if (e.KeyChar == '\r' && txtBarcode.Text.Trim().Length > 0)
            {
                CatchBarcode();

                return;
            }
            else if((e.KeyChar == ' ' || e.KeyChar =='\r') && txtBarcode.Text.Trim().Length <= 0)
            {
                btnSubmit_Click(txtBarcode, e);
            }
        }

        /// <summary>
        /// Shows the barcode, resets the message colour, adds the product, then clears the box for
        /// the next scan and keeps the last barcode in its Tag.
        /// </summary>
        private void CatchBarcode()
        {
            string barcode = txtBarcode.Text.Trim();

            labMessage.Text = "条码："+barcode;
            labMessage.BackColor = Color.WhiteSmoke;

            ScanProducts(barcode);
            txtBarcode.Clear();
            txtBarcode.Focus();

            txtBarcode.Tag = barcode;
        }


        /// <summary>
        /// Ticks every 1000 ms. lastKeyPressTime starts at DateTime.MaxValue, so the difference is
        /// negative and nothing is captured before the first key press.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            //判断最后键盘录入时间距离当前时间是否超过2秒
            if ((DateTime.Now - lastKeyPressTime).TotalMilliseconds >= 2000 && txtBarcode.Text.Trim().Length > 3)
            {
                CatchBarcode();
                
            }
            else
            {
                // Otherwise focus is pulled back to the barcode box from any control except the
                // final money box, the two combo boxes and the box itself, and only while the box
                // is enabled.
                if (this.ActiveControl != txtBarcode 
                    && this.ActiveControl != txtFinalMoney
                    && this.ActiveControl != cmbWareHouse
                    && this.ActiveControl != lstPrinter
                    && txtBarcode.Enabled)
                {
                    Utility.WriteLine("this.ActiveControl:"+this.ActiveControl);
                    this.ActiveControl = txtBarcode;
                    txtBarcode.Clear();
                    txtBarcode.Focus();
                }
            }
        }

        /// <summary>
        /// Scans products in cache order and stops at the first match; disabled products, whose
        /// Enable is "0", are skipped.
        /// </summary>
        private void ScanProducts(string barcode)
        {
            foreach (Product product in AppCache.ProductList)
            {
                //不扫描停用的商品
                if (product.Enable.Equals("0"))
                    continue;

                // Products with neither SKU items nor spec text match on their own barcode; the
                // rest can match only through a SKU barcode, so a product with spec text but no
                // SKU list is never found.
                if (product.SkuItems == null && string.IsNullOrEmpty(product.SpecProps))
                {
                    if (product.Barcode.Equals(barcode))
                    {
                        // A match adds one unit at the wholesale price Price2 when the checkbox is
                        // ticked, otherwise at Price1.
                        PushStockFormItem(product, 1, chkPrice2.Checked ? product.Price2 : product.Price1, null, null);
                        return;
                    }
                }
                else
                {
                    if (product.SkuItems != null)
                    {
                        foreach (SkuItem si in product.SkuItems)
                        {
                            if (si.Barcode != null && si.Barcode.Equals(barcode))
                            {

                                // SKU matches take the SKU's own prices and pass the SkuItem plus
                                // a spec label of code and name, which FindRow uses to keep each
                                // SKU on its own row.
                                PushStockFormItem(product, 1, chkPrice2.Checked ? si.Price2 : si.Price1, si, si.SkuCode + " " + si.SkuName);
                                return;
                            }
                        }
                    }
                }
            }

            // Reached only when no product or SKU matched; the message turns salmon and a warning
            // sound plays.
            labMessage.Text = "未发现 " + barcode + " 对应的产品";
            labMessage.BackColor = Color.Salmon;
            Utility.PlayWarningSound();
        }

        /// <summary>
        /// Adds num units to the row for this product and spec, creating it if needed, recomputes
        /// the line money and then the totals.
        /// </summary>
        private void PushStockFormItem(Product product, double num, double price, Object sku, string spec)
        {
            labMessage.Text = "扫描成功，请继续扫描下一个商品";
            labMessage.BackColor = Color.PaleGreen;
            Utility.PlayNotifySound();

            // The value-changed handler is detached while cells are written and attached again at
            // the end, so these writes do not raise it.
            grdProducts.CellValueChanged -= new DataGridViewCellEventHandler(grdProducts_CellValueChanged);
            
            DataGridViewRow row = FindRow(product, spec);
            
            row.Cells[0].Value = product.Name;
            row.Cells[1].Value = spec;
            row.Cells[1].ToolTipText = spec;
            row.Cells[1].Tag = sku;
            row.Cells[2].Value = product.Unit;
            // The count is accumulated: a new row starts at "0", so the first scan gives "1" and
            // the next "2".
            row.Cells[3].Value = (Utility.ParseDouble(row.Cells[3].Value.ToString()) + num).ToString();
            row.Cells[3].ToolTipText = spec;
            // The price is written only while the row's price is zero, as on a new row holding
            // "0.0", so further scans keep the price already on the row.
            if (Math.Abs(Utility.ParseDouble(row.Cells[4].Value.ToString())) <= 0.000001)               //如果是新添加行，价格为0
            {
                row.Cells[4].Value = price;
            }

            // Line money is count times price rounded to two places: count 2 at price 12.5 gives
            // "25".
            double total = Utility.ParseDouble(row.Cells[3].Value.ToString()) * Utility.ParseDouble(row.Cells[4].Value.ToString());
            row.Cells[5].Value = Math.Round(total,2).ToString();

            grdProducts.EndEdit();

            // Setting the row Tag to the product marks the row as taken; FindRow treats a row with
            // a null Tag as free.
            row.Tag = product;
            Sum();

            grdProducts.CellValueChanged += new DataGridViewCellEventHandler(grdProducts_CellValueChanged);
        }

        /// <summary>
        /// Finds the row for a product and spec: the first row with a null Tag, or a row with the
        /// same ItemId and same spec text, where null and empty count as equal; otherwise a new row
        /// is added.
        /// </summary>
        private DataGridViewRow FindRow(Product product, string spec)
        {
            for (int i = 0; i < grdProducts.Rows.Count; i++)
            {
                if (grdProducts.Rows[i].Tag == null)
                {
                    return grdProducts.Rows[i];
                }
                if (product.ItemId == (grdProducts.Rows[i].Tag as Product).ItemId)
                {
                    if (string.IsNullOrEmpty(spec) && string.IsNullOrEmpty((string)grdProducts.Rows[i].Cells[1].Value))
                    {
                        return grdProducts.Rows[i];
                    }
                    else if (spec != null && spec.Equals((string)grdProducts.Rows[i].Cells[1].Value))
                    {
                        return grdProducts.Rows[i];
                    }
                }
            }

            // A new row starts with count "0", price "0.0" and money "0.0", which
            // PushStockFormItem's accumulate and zero-price checks rely on.
            int newRowIndex = grdProducts.Rows.Add(null, null, null, "0", "0.0", "0.0");
            // Keeps the newest row in view: with the new row at index 8 the grid scrolls so row 3
            // is the first shown.
            if (newRowIndex > 5)
            {
                grdProducts.FirstDisplayedScrollingRowIndex = newRowIndex - 5;
            }

            return grdProducts.Rows[newRowIndex];
        }

        /// <summary>
        /// Adds up count and money over rows that have a name and no error text on count or price;
        /// money is read from cell 5 as already computed, not recalculated.
        /// </summary>
        private void Sum()
        {
            double num = 0;
            double totalMoney = 0;

            for (int i = 0; i < grdProducts.Rows.Count; i++)
            {
                if (grdProducts.Rows[i].Cells[0].Value != null 
                    && (grdProducts.Rows[i].Cells[3].ErrorText == string.Empty) 
                    && (grdProducts.Rows[i].Cells[4].ErrorText == string.Empty))
                {
                    double itemNum = Utility.ParseDouble(grdProducts.Rows[i].Cells[3].Value.ToString());
                    double itemTotal = Utility.ParseDouble(grdProducts.Rows[i].Cells[5].Value.ToString());

                    num += itemNum;
                    totalMoney += itemTotal;
                }
            }

            // The totals are stored as doubles in the labels' Tag; CheckData and BuildStockForm
            // cast these Tags to double.
            labTotal.Text = "合计数量=" + num;
            labTotal.Tag = num;
            labMoney.Text = "合计金额=" + totalMoney;
            labMoney.Tag = totalMoney;
            // The final amount is reset to the list total on every recalculation, so any
            // discounted amount typed earlier is replaced.
            txtFinalMoney.Text = totalMoney.ToString();
        }

        

        private void grdProducts_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void grdProducts_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks have a row index of -1 and are ignored.
            if (e.RowIndex < 0)
            {
                return;
            }

            switch (e.ColumnIndex)
            {
                // Only the count column reacts; it is read-only in the grid, so counts change
                // through the edit dialog.
                case 3:
                    if (grdProducts.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
                    {
                        DlgSetProductValue dlg = new DlgSetProductValue();
                        dlg.Text = "修改";
                        dlg.FieldName = "数量";
                        dlg.Value = grdProducts.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                        dlg.RegexMatch = "int+";

                        if (dlg.ShowDialog(this).Equals(DialogResult.OK))
                        {
                            grdProducts.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = dlg.Value;

                            // The price sits one column right of the count and the money two
                            // columns right: new count 3 at price 12.5 gives money "37.5".
                            double price = Utility.ParseDouble(grdProducts.Rows[e.RowIndex].Cells[e.ColumnIndex + 1].Value.ToString());
                            double total = price * Utility.ParseDouble(dlg.Value);

                            grdProducts.Rows[e.RowIndex].Cells[e.ColumnIndex + 2].Value = Math.Round(total, 2).ToString();

                            //触发重新计算本次出库的总金额
                            Sum();
                        }

                        // After the dialog, whether confirmed or not, focus goes back to the
                        // barcode box so scanning can go on.
                        this.ActiveControl = txtBarcode;
                        txtBarcode.Clear();
                        txtBarcode.Focus();
                    }

                    break;
            }

        }


        private bool CheckCellNum(DataGridViewCell cell)
        {
            if (cell.Value == null)
            {
                cell.Value = 0; //如果单元保留为空值，使用0值代替
            }
            else
            {
                Regex regex = new Regex(@"^([+-]?)[0-9]*\.?[0-9]+$");

                if (!regex.IsMatch(cell.Value.ToString()))
                {
                    cell.ErrorText = "格式错误";
                    cell.Value = 0; //如果格式错误，使用0值代替

                    return false;
                }

                cell.ErrorText = String.Empty;
            }

            return true;
        }

        private void txtBarcode_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Submits only when CheckData passes and the user confirms; otherwise focus returns to the
        /// barcode box.
        /// </summary>
        private void btnSubmit_Click(object sender, EventArgs e)
        {
            if (CheckData())
            {
                if (Utility.ShowConfirmDialog("确定提交出库单吗？"))
                {
                    Utility.ShowWait(this);


                    // The form is built on the UI thread because it reads grid cells and controls;
                    // only the upload runs in the background.
                    StockForm form = BuildStockForm();


                    BackgroundWorker worker = new BackgroundWorker();
                    worker.DoWork += new DoWorkEventHandler(requestAddWorker_DoWork);
                    worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(requestAddWorker_RunWorkerCompleted);

                    worker.RunWorkerAsync(form);

                    // The chosen warehouse is saved as the default for the next opening as soon as
                    // the upload is started.
                    UserSetting.DefaultOutWarehouse = (int)cmbWareHouse.SelectedValue;

                    UserSetting.SaveSettingValue("DefaultOutWarehouse", UserSetting.DefaultOutWarehouse);
                }
                else
                {
                    if (txtBarcode.Enabled)
                    {
                        this.ActiveControl = txtBarcode;
                        txtBarcode.Clear();
                        txtBarcode.Focus();
                    }
                }
            }
            else
            {
                if (txtBarcode.Enabled)
                {
                    this.ActiveControl = txtBarcode;
                    txtBarcode.Clear();
                    txtBarcode.Focus();
                }
            }
        }

        /// <summary>
        /// Builds a sales-outbound bill from the grid and controls; printing reuses it without
        /// submitting.
        /// </summary>
        private StockForm BuildStockForm()
        {
            StockForm form = new StockForm();

            // The code is the category's enum name followed by the six-digit year and month from
            // the cached system time, the same text that becomes Month.
            form.Code = SaleBillCategory.XiaoShouChuKu.ToString() + AppCache.SystemTime.ToString("yyyyMM");

            form.SBCID = (int)SaleBillCategory.XiaoShouChuKu;
            form.SBCName = EnumCollection.GetEnumDescription(SaleBillCategory.XiaoShouChuKu);
            form.OrganId = Utility.Ticket.OrganId;
            form.TradeType = 1;
            form.IOType = 2;
            form.Month = int.Parse(AppCache.SystemTime.ToString("yyyyMM"));
            form.CreateDate = AppCache.SystemTime;
            form.TargetWAID = (int)cmbWareHouse.SelectedValue;
            form.Company = "";

            // The nickname is preferred as the master, falling back to the user name when it is
            // empty.
            form.Master = Utility.Ticket.NickName;
            if (string.IsNullOrEmpty(form.Master))
            {
                form.Master = Utility.Ticket.UserName;
            }
            form.Note = "扫描出库";
            form.Note1 = "实体店";
            form.Money = Utility.ParseDouble(txtFinalMoney.Text);
            form.TaxRate = 0;
            form.Freight = 0;
            // The bill discount is list total minus the final amount: list 100 with final 90 gives
            // a discount of 10.
            double totalMoney=labMoney.Tag==null?0: (double)labMoney.Tag;
            form.Discount = totalMoney - form.Money;
            form.OperatorId = Utility.Ticket.UserId;
            form.Items = GetItems();

            return form;
        }

        /// <summary>
        /// Turns each taken, error-free row into a detail line; lines carry no discount of their
        /// own, so the whole-bill discount lives only in the form's Discount.
        /// </summary>
        private List<StockFormDetail> GetItems()
        {
            List<StockFormDetail> items = new List<StockFormDetail>();

            for (int i = 0; i < grdProducts.Rows.Count; i++)
            {
                if (grdProducts.Rows[i].Tag != null 
                    && (grdProducts.Rows[i].Cells[3].ErrorText == string.Empty) 
                    && (grdProducts.Rows[i].Cells[4].ErrorText == string.Empty))
                {
                    Product product = grdProducts.Rows[i].Tag as Product;
                    StockFormDetail item = new StockFormDetail();

                    item.ItemId = product.ItemId;
                    item.ItemName = product.Name;
                    item.IsComponent = product.IsComponent;
                    item.Num = Utility.ParseDouble(grdProducts.Rows[i].Cells[3].Value.ToString());
                    item.Price = Utility.ParseDouble(grdProducts.Rows[i].Cells[4].Value.ToString());
                    item.Money = Utility.ParseDouble(grdProducts.Rows[i].Cells[5].Value.ToString());
                    item.DiscountRate = 1.0;
                    item.DiscountMoney = item.Money;
                    item.DiscountPrice = item.Price;
                    item.DiscountValue = 0;
                    // Cost is count times the product's unit cost from the cached product.
                    item.Cost = item.Num * product.Cost;
                    item.DiscountPM = 0;

                    item.Note = product.Code;
                    item.Note1 = product.Unit;

                    // Only rows filled from a SKU carry a SkuItem in the spec cell's Tag, and only
                    // these get a SkuCode.
                    if (grdProducts.Rows[i].Cells[1].Tag != null)
                    {
                        if (grdProducts.Rows[i].Cells[1].Tag is SkuItem)
                        {
                            SkuItem si = grdProducts.Rows[i].Cells[1].Tag as SkuItem;
                            
                            item.SkuCode = si.SkuCode;
                        }
                    }
                    
                    items.Add(item);

                }
            }

            return items;
        }

        private bool CheckData()
        {
            // A null or non-positive total count means nothing was scanned, so submission is
            // refused with a warning.
            if (labTotal.Tag==null || (double)labTotal.Tag <= 0)
            {
                labMessage.Text = "商品列表为空，请先扫描商品";
                labMessage.BackColor = Color.Salmon;
                Utility.PlayWarningSound();

                return false;
            }

            // The final amount box must also pass its own validation.
            if (!txtFinalMoney.Validate(true))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Empties the list and resets totals after a successful submit.
        /// </summary>
        private void RestartInit()
        {
            grdProducts.Rows.Clear();
            txtFinalMoney.Text = "0.0";
            labTotal.Text = "合计数量=0";
            // The Tags are reset to boxed doubles (0d), since an unboxing cast of a boxed int to
            // double would throw InvalidCastException.
            labTotal.Tag = 0d;
            labMoney.Text = "合计金额=0.0";
            labMoney.Tag = 0d;

            this.ActiveControl = txtBarcode;
            txtBarcode.Clear();
            txtBarcode.Focus();
        }


        private void txtFinalMoney_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter in the final amount box submits, but only after the box validates.
            if (e.KeyChar == '\r')
            {
                if (txtFinalMoney.Validate(true))
                {
                    btnSubmit_Click(txtFinalMoney, e);
                }
            }
        }

        #region 上传数据  requestAddWorker

        /// <summary>
        /// Runs on a worker thread and touches no controls: the form's JSON is gzip-compressed and
        /// posted with its service and action names, and the reply text and HTTP status go back in
        /// e.Result.
        /// </summary>
        private void requestAddWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            StockForm form = (StockForm)e.Argument;

            MyWebClient httpWebRequest = new MyWebClient();
            httpWebRequest.Encoding = Encoding.UTF8;

            System.Collections.Specialized.NameValueCollection postValues = new System.Collections.Specialized.NameValueCollection();
            postValues.Add("service", "StockService");
            postValues.Add("action", "CreateStockFormWithGzip");
            postValues.Add("param1", GZipWrapper.Compress(form.ToJSONString()));


            ResponseResult result = new ResponseResult();
            result.Text = httpWebRequest.Post(Utility.GetHttpServerAddress(), postValues);
            result.Status = httpWebRequest.StatusCode;

            httpWebRequest = null;
            e.Result = result;
        }

        private void requestAddWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // If the dialog was closed while the upload ran, the result is dropped without
            // touching its controls.
            if (this.IsDisposed)
            {
                return;
            }

            ResponseResult result = e.Result as ResponseResult;

            Utility.CancelWait(this);

            ResponseError err = null;

            // With HTTP 200, the text is first checked for a general error, then for a stock
            // error; only when neither is found is the sale treated as done.
            if (result.Status.Equals(System.Net.HttpStatusCode.OK))
            {
                err = Utility.ParseError(result.Text);

                if (err == null)
                {
                    StockError stockError = StockError.ParseJSON(result.Text);

                    if (stockError != null)
                    {

                        // The format uses placeholders 1 to 6 for message, product, minimum stock,
                        // current stock, requested amount and their difference; current 5 and
                        // requested 8 show 5-8=-3.
                        string message = "出库单已提交，但审核失败，原因是：{1}\n---------------------------------------\n出库产品：{2}\n当前库存：{4}\n请求出库：{5}\n库存底限：{3}\n{4}-{5}={6}，少于{3}导致库存不足。\n---------------------------------------\n请进入“单据管理”修改后再手工审核\n";

                        string content = string.Format(message, stockError.StockFormCode, stockError.Message
                            , stockError.ProductName, stockError.MinStock, stockError.CurrSock, stockError.Request, Math.Round(stockError.CurrSock - stockError.Request,2));

                        labMessage.Text = content;
                        labMessage.BackColor = Color.Salmon;
                        Utility.PlayWarningSound();
                    }
                    else
                    {
                        // Cached stock for the listed items is refreshed only when the user passes
                        // CheckOperation(1202); this runs before RestartInit clears the grid the
                        // item ids come from.
                        if (Utility.CheckOperation(1202))
                        {
                            Main.RefreshStocks(FrmPutInBasic.GetItemIds( grdProducts));
                        }
                        
                        labMessage.Text = "出库成功，请继续扫描出库，或者关闭返回";
                        labMessage.BackColor = Color.PaleGreen;
                        Utility.PlayNotifySound();


                        RestartInit();
                    }
                }
                else
                {
                    labMessage.Text = err.Message;
                    labMessage.BackColor = Color.Salmon;
                    Utility.PlayWarningSound();
                }
            }
            else
            {
                // For any other status the shown message comes from the status code itself.
                labMessage.Text = Utility.ParseError(result.Status).Message;
                labMessage.BackColor = Color.Salmon;
                Utility.PlayWarningSound();
            }

        }

        #endregion

        /// <summary>
        /// Closing the drop-down or changing the warehouse sends focus back to the barcode box so
        /// the scanner keeps working.
        /// </summary>
        private void cmbWareHouse_DropDownClosed(object sender, EventArgs e)
        {
            if (txtBarcode.Enabled)
            {
                this.ActiveControl = txtBarcode;
                txtBarcode.Clear();
                txtBarcode.Focus();

            }
        }

        private void cmbWareHouse_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (txtBarcode.Enabled)
            {
                this.ActiveControl = txtBarcode;
                txtBarcode.Clear();
                txtBarcode.Focus();

            }
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            // Removes every selected row and then recomputes the totals.
            if (grdProducts.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow row in grdProducts.SelectedRows)
                {
                    grdProducts.Rows.Remove(row);
                }

                Sum();
            }
        }

        private void btnEmpty_Click(object sender, EventArgs e)
        {
            // Sum on an empty grid sets both totals and their Tags to zero.
            grdProducts.Rows.Clear();
            Sum();
        }

        /// <summary>
        /// Prints a receipt of the current list to the chosen printer without submitting; nothing
        /// happens when no printer is selected.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            if (lstPrinter.SelectedItem != null)
            {
                string printerName = lstPrinter.SelectedItem.ToString();
                StockForm form = BuildStockForm();

                //构建报表类
                List<StockFormForPrint> reportList = new List<StockFormForPrint>();
                StockFormForPrint data = new StockFormForPrint();
                data.IOType = form.IOType;
                data.Title = form.SBCName;
                data.Code = form.Code;
                // Warehouse and operator ids are turned into names from the cache for the receipt.
                data.TargetHouseWare = AppCache.GetWareHouseName(form.TargetWAID);

                data.Company = form.Company;
                data.Master = form.Master;
                data.Operator = AppCache.GetUserName(form.OperatorId);
                data.Freight = form.Freight;
                data.Discount = form.Discount;
                data.CreateDate = form.CreateDate.ToString("yyyy-MM-dd");
                data.Note = form.Note;
                data.TaxRate = form.TaxRate;

                //读出items
                data.Items = new List<StockFormDetailPlus>();
                double totalNum = 0, totalMoney = 0;
                foreach (StockFormDetail row in form.Items)
                {
                    StockFormDetailPlus item = new StockFormDetailPlus();

                    Product product = AppCache.GetProduct(row.ItemId);
                    // A product missing from the cache still prints, using the line's stored item
                    // name.
                    if (product == null)
                    {
                        item.ItemName = row.ItemName;
                    }
                    else
                    {
                        item.ProductCode = product.Code;
                        item.ItemName = product.Name;
                        item.Model = product.Model;
                        item.Unit = product.Unit;
                    }
                    item.Num = row.Num;
                    item.Price = row.Price;
                    item.Money = row.Money;
                    item.DiscountMoney = row.DiscountMoney;
                    item.DiscountPM = row.DiscountPM;

                    // In SKU mode the spec text is the cached SKU's name when its code is found,
                    // else the raw SKU code.
                    if (Utility.EnableSkuMode)
                    {
                        //SKU模式，基于原单存储的SkuCode字段去匹配
                        SkuItem sku = null;

                        if (product != null && !string.IsNullOrEmpty(row.SkuCode))
                        {
                            sku = AppCache.FindSkuItem(product.SkuItems, row.SkuCode);
                        }

                        
                        item.SkuCode = row.SkuCode;
                        if (sku != null)
                        {
                            //如果有找到，就使用SKU名称
                            item.SpecProps = sku.SkuName;
                        }
                        else
                        {
                            //如果找不到，就只能取SkuCode
                            item.SpecProps = row.SkuCode;
                            
                        }
                    }
                    else
                    {
                        item.SpecProps = FrmStockQuery.BuildSpecPropsText(row.SpecProps);
                    }

                    data.Items.Add(item);

                    totalNum += item.Num;
                    // The tax base sums each line's DiscountMoney; with the form's tax rate of 0
                    // the tax amount is 0.
                    totalMoney += item.DiscountMoney;
                }

                data.Num = totalNum;
                data.Money = form.Money;
                data.TaxMoney = Math.Round(form.TaxRate * totalMoney, 2);

                reportList.Add(data);


                //创建报表对象
                FastReport.Report report = new FastReport.Report();

                // The organisation's own template is used when it exists, else the shared default;
                // with neither the print stops.
                string template = Application.StartupPath + "/Reports/rptStockForm_Out_Small_" + Utility.Ticket.OrganId + ".frx";
                if (!File.Exists(template))
                {
                    template = Application.StartupPath + "/Reports/rptStockForm_Out_Small.frx";
                }

                if (!File.Exists(template))
                {
                    MessageBox.Show("无法加载报表文件");
                    return;
                }

                report.Load(template);

                // Data is registered under the name "StockForm", which the template must use for
                // its data source.
                report.RegisterData(reportList, "StockForm");

                try
                {
                    report.Prepare();

                    PrinterSettings printerSettings = new PrinterSettings();
                    printerSettings.PrinterName = printerName;

                    report.PrintPrepared(printerSettings);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("显示报表时错误：" + ex.Message);
                }
                finally
                {
                    // The report is disposed in finally, whether preparing or printing succeeded
                    // or failed.
                    report.Dispose();
                }
            }
        }

        /// <summary>
        /// Opens the designer on the organisation's copy of the receipt template, first creating it
        /// from the shared default when missing, so edits never change the shared file.
        /// </summary>
        private void btnTemplate_Click(object sender, EventArgs e)
        {
            string file = Application.StartupPath + "/Reports/rptStockForm_Out_Small_" + Utility.Ticket.OrganId + ".frx";
            if (!File.Exists(file))
            {
                if (!File.Exists(Application.StartupPath + "/Reports/rptStockForm_Out_Small.frx"))
                {
                    MessageBox.Show("找不到报表模板文件");
                    return;
                }

                File.Copy(Application.StartupPath + "/Reports/rptStockForm_Out_Small.frx", file, true);
            }

            if (!File.Exists(file))
            {
                MessageBox.Show("无法加载报表文件："+file);
                return;
            }


            FrmCustomDesigner dlg = new FrmCustomDesigner(file);
            dlg.ShowDialog(this);
        }

        /// <summary>
        /// Deleting the organisation's copy makes printing and design fall back to the shared
        /// default template.
        /// </summary>
        private void btnRecover_Click(object sender, EventArgs e)
        {
            if (Utility.ShowConfirmDialog("恢复默认的销售小票模板后，以前对该报表所做的修改将丢失.\n确定要恢复吗？"))
            {
                string file = Application.StartupPath + "/Reports/rptStockForm_Out_Small_" + Utility.Ticket.OrganId + ".frx";

                if (File.Exists(file))
                {
                    File.Delete(file);
                }

                MessageBox.Show("恢复成功！");
            }
        }

        /// <summary>
        /// Switching price mode reprices every row from Price1 or Price2, of the row's SKU when it
        /// has one (as a scan does) or else of the product, and recomputes line totals and the
        /// grand totals.
        /// </summary>
        private void chkPrice2_CheckedChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < grdProducts.Rows.Count; i++)
            {
                if (grdProducts.Rows[i].Tag != null)
                {
                    Product product = grdProducts.Rows[i].Tag as Product;
                    SkuItem si = grdProducts.Rows[i].Cells[1].Tag as SkuItem;
                    double price = 0;
                    if (chkPrice2.Checked)
                    {
                        price = si != null ? si.Price2 : product.Price2;
                    }
                    else
                    {
                        price = si != null ? si.Price1 : product.Price1;
                    }

                    // Unlike a scan, which keeps a row's existing price, this always overwrites
                    // the price.
                    grdProducts.Rows[i].Cells[4].Value = price;

                    double num = Utility.ParseDouble(grdProducts.Rows[i].Cells[3].Value.ToString());

                    grdProducts.Rows[i].Cells[5].Value = Math.Round(num * price, 2).ToString();
                }
            }

            Sum();
        }
    }
}
