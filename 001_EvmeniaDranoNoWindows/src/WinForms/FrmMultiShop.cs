/*
 * Shows every cached store account in a table, fills in each row's store title and expiry date in
 * the background, and lets the user add, remove, renew, or switch stock syncing for stores. The
 * row list is rebuilt from AppCache.TaobaoStatusList, and each row's Tag holds its TaobaoStatus.
 * Background workers find their row again by matching UserId against that Tag, so results still
 * land correctly if rows have moved. Three lazily created BackgroundWorker instances do the
 * network calls: one for the list, one for deletes and one for sync toggles. Their completion
 * handlers update the table on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Evmenia.DranoNo.Windows.Entities;
using System.Net;
using Evmenia.DranoNo.DataProviders.Entities;
using Evmenia.DranoNo.Windows.Trans;
using System.ComponentModel;
using Evmenia.DranoNo.Windows.Properties;
using System.IO;
using System.Collections.Specialized;
using Top.Api.Domain;
using Telvovio.Api.Response;
using Telvovio.Api.Request;
using Jayrock.Json;
using System.Drawing;
using XPTable.Models;

namespace Evmenia.DranoNo.Windows.WinForms
{
    public partial class FrmMultiShop : System.Windows.Forms.Form
    {
        /// <summary>
        /// Set to true after a successful add or delete. Nothing in this form sets it back to
        /// false, so it records whether the store list changed while the form was open.
        /// </summary>
        private bool isChanged = false;
        public bool IsChanged
        {
            get
            {
                return isChanged;
            }
            set
            {
                isChanged = value;
            }
        }

        /// <summary>
        /// Each worker is created on first use and then reused. IsBusy checks stop a second run
        /// from starting while one is still in flight.
        /// </summary>
        BackgroundWorker requestListWorker = null;
        BackgroundWorker requestDeleteWorker = null;
        BackgroundWorker requestUpdateSyncWorker = null;
        /// <summary>
        /// Builds the five columns in the same order as the five cells made by BuildListItem: icon,
        /// account, store title, expiry and the sync button. Adding or reordering a column means
        /// changing that method and every Cells[n] index in this class.
        /// </summary>
        public FrmMultiShop()
        {
            InitializeComponent();
            ImageColumn imageColumn = new ImageColumn();
            imageColumn.Width = 40;
            imageColumn.Editable = false;
            tbShopCols.Columns.Add(imageColumn);
            TextColumn textColumn = new TextColumn();
            textColumn.Editable = false;
            textColumn.Sortable = false;
            textColumn.Width = 100;
            textColumn.Text = "会员账号";
            tbShopCols.Columns.Add(textColumn);
            TextColumn textColumn2 = new TextColumn();
            textColumn2.Editable = false;
            textColumn2.Sortable = false;
            textColumn2.Width = 350;
            textColumn2.Text = "店铺标题";
            tbShopCols.Columns.Add(textColumn2);
            TextColumn textColumn3 = new TextColumn();
            textColumn3.Editable = false;
            textColumn3.Sortable = false;
            textColumn3.Text = "有效期";
            textColumn3.Width = 90;
            textColumn3.Alignment = ColumnAlignment.Center;
            tbShopCols.Columns.Add(textColumn3);
            // The only editable column, so its button can raise CellButtonClicked. Each cell's
            // Data holds the raw SyncStock flag, and the click handler reads it.
            ButtonColumn buttonColumn = new ButtonColumn { Text = "自动同步库存", Width = 120, Editable = true, Alignment = ColumnAlignment.Center };
            tbShopCols.Columns.Add(buttonColumn);
        }

        private void FrmMultiShop_Load(object sender, EventArgs e)
        {
            // A null list means no store accounts are cached, so the form closes straight away
            // instead of binding.
            if (AppCache.TaobaoStatusList == null)
            {
                MessageBox.Show("非淘宝用户，不支持多店铺管理");
                this.Close();
            }
            else
            {
                bindList();
            }
        }

        /// <summary>
        /// Rebuilds the table from the cache and then starts the background load. Delete is turned
        /// off because clearing the rows also clears the selection.
        /// </summary>
        private void bindList()
        {
            btnDelete.Enabled = false;
            tbShopsRow.Rows.Clear();
            int index = 0;
            foreach (TaobaoStatus shop in AppCache.TaobaoStatusList)
            {
                // Rows.Add returns the new row's index, and that index is used to attach the
                // TaobaoStatus. Every later lookup by UserId depends on this Tag.
                index = tbShopsRow.Rows.Add(BuildListItem(shop));
                tbShopsRow.Rows[index].Tag = shop;
            }
            // If a list load is already running, this call returns without starting another. Rows
            // added after that run began keep their placeholder text.
            LoadShopInfos();
        }

        /// <summary>
        /// Title and expiry start as placeholder text, which requestListWorker_ProgressChanged
        /// overwrites later.
        /// </summary>
        private XPTable.Models.Row BuildListItem(TaobaoStatus shop)
        {
            XPTable.Models.Cell[] cells = new XPTable.Models.Cell[5];
            cells[0] = new XPTable.Models.Cell("", Resources.icon_taobao);
            cells[1] = new XPTable.Models.Cell(shop.Nick);
            cells[2] = new XPTable.Models.Cell("读取中...");
            cells[3] = new XPTable.Models.Cell("读取中...");
            // SyncStock "1" means syncing is on, so the button offers to turn it off. Any other
            // value offers to turn it on. The raw flag goes into Data.
            cells[4] = new XPTable.Models.Cell(shop.SyncStock.Equals("1") ? "关闭同步" : "开启同步", shop.SyncStock);
            return new XPTable.Models.Row(cells);
        }

        /// <summary>
        /// Public, so it can also be called from outside this form. It only starts the worker once
        /// the previous run has finished.
        /// </summary>
        public void LoadShopInfos()
        {
            // RunWorkerAsync would throw if called while the worker is busy, so a busy worker ends
            // the call here.
            if (requestListWorker != null && requestListWorker.IsBusy)
            {
                return;
            }
            // WorkerReportsProgress must be true before ReportProgress is called in DoWork.
            // Without it, ReportProgress throws.
            if (requestListWorker == null)
            {
                requestListWorker = new BackgroundWorker();
                requestListWorker.DoWork += new DoWorkEventHandler(requestListWorker_DoWork);
                requestListWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(requestListWorker_RunWorkerCompleted);
                requestListWorker.WorkerReportsProgress = true;
                requestListWorker.ProgressChanged += new ProgressChangedEventHandler(requestListWorker_ProgressChanged);
                requestListWorker.WorkerSupportsCancellation = true;
            }
            requestListWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on a worker thread and must not touch controls. It walks the cached list in order
        /// and sends one progress report per store, so rows fill in one at a time.
        /// </summary>
        private void requestListWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            for (int i = 0; i < AppCache.TaobaoStatusList.Count; i++)
            {
                TaobaoStatus item = AppCache.TaobaoStatusList[i];
                Shop shopInfo = null;
                // Platform 0 or 1 uses the shop API. Platform 2 drops the "JD:" prefix from the
                // nick and uses the session key. Any other value leaves shopInfo null, which later
                // shows as an empty red title.
                if (item.Platform <= 1)
                {
                    shopInfo = RequestShopInfo(item.Nick);
                }
                else if (item.Platform == 2)
                {
                    shopInfo = RequestJdShopInfo(item.Nick.Replace("JD:", string.Empty), item.SessionKey);
                }
                DateTime? expiryDate = null;
                // A non-empty AppKey means the cached InvalidateDate is used directly. Otherwise
                // the date comes from the server for platforms 0 and 1. Platform 2 gets MinValue,
                // which shows as unknown. Any other platform stays null, which shows as expired.
                if (item.AppKey.Length > 0)
                {
                    expiryDate = item.InvalidateDate;
                }
                else
                {
                    if (item.Platform <= 1)
                    {
                        expiryDate = RequestExpiryDate(item.Nick);
                    }
                    else if (item.Platform == 2)
                    {
                        expiryDate = DateTime.MinValue;
                    }
                }
                // Packs the result as object[] {Shop, UserId, DateTime?}, and
                // requestListWorker_ProgressChanged unpacks it in that order. The loop index only
                // serves as the progress value.
                requestListWorker.ReportProgress(i, new object[] { shopInfo, item.UserId, expiryDate });
            }
            e.Result = true;
        }

        /// <summary>
        /// Returns one of three results, which the table shows differently. A parsed date is shown
        /// as the date. Null, from an empty reply body, shows as expired. MinValue, from an error
        /// reply or a non-OK status, shows as unknown.
        /// </summary>
        public static DateTime? RequestExpiryDate(string nick)
        {
            MyWebClient request = new MyWebClient();
            request.Encoding = Encoding.UTF8;
            NameValueCollection values = new NameValueCollection();
            values.Add("service", "SecurityService");
            values.Add("action", "GetTopMultiShopUserExpiryDate");
            values.Add("param1", nick);
            ResponseResult response = new ResponseResult();
            response.Text = request.Post(Utility.GetHttpServerAddress(), values);
            response.Status = request.StatusCode;
            request = null;
            ResponseError error = null;
            if (response.Status.Equals(HttpStatusCode.OK))
            {
                error = Utility.ParseError(response.Text);
                if (error == null)
                {
                    // A non-empty body is parsed directly with DateTime.Parse. A body that is not
                    // a date throws, and because this runs inside the worker, the exception ends
                    // the whole list load.
                    if (response.Text.Trim().Length > 0)
                    {
                        DateTime endTime = DateTime.Parse(response.Text.Trim());
                        return endTime;
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return DateTime.MinValue;
                }
            }
            else
            {
                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// Asks for only the id, title and picture path of the shop for this nick, using the main
        /// app key and secret. Both an error response and a null response give null.
        /// </summary>
        public static Shop RequestShopInfo(string nick)
        {
            Top.Api.Request.ShopGetRequest client = new Top.Api.Request.ShopGetRequest();
            client.Fields = "sid,title,pic_path";
            client.Nick = nick;
            TopClient  tc = new TopClient(Utility.TaoBaoMainAppkey, Utility.TaoBaoMainAppSecret);
            Top.Api.Response.ShopGetResponse response = tc.Request(client);
            if (response != null && !response.IsError)
            {
                return response.Shop;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// The nick argument is not part of the request; the session alone identifies the store.
        /// The reply's vender info is a JSON string, and only its shop_name is copied into Title.
        /// </summary>
        public static Shop RequestJdShopInfo(string nick, string session)
        {
            JdClient tc = new JdClient(session);
            SellerVenderInfoGetRequest req = new SellerVenderInfoGetRequest();
            SellerVenderInfoGetResponse response = tc.Request(req);
            if (response != null && !response.IsError)
            {
                Shop shop = new Shop();
                JsonObject item = new JsonObject();
                try
                {
                    item.Import(new JsonTextReader(new StringReader(response.venderInfoResult)));
                    if (item.Contains("shop_name"))
                    {
                        shop.Title = item["shop_name"].ToString();
                    }
                }
                catch (Exception ex)
                {
                    Utility.WriteLine(ex.ToString());
                }
                // A Shop is returned even when the JSON fails to parse or has no shop_name. Its
                // Title then stays at its default, so a successful call never shows as a failed
                // lookup.
                return shop;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Reads end_date from the subscription JSON for this user name. It returns null when the
        /// call fails, the key is missing or parsing throws. Parse errors are logged, not thrown.
        /// </summary>
        public static DateTime? RequestJdExpiryDate(string nick, string session)
        {
            JdClient tc = new JdClient(session);
            VasSubscribeGetRequest req = new VasSubscribeGetRequest();
            req.userName = nick;
            VasSubscribeGetResponse response = tc.Request(req);
            if (response != null && !response.IsError)
            {
                JsonObject item = new JsonObject();
                try
                {
                    item.Import(new JsonTextReader(new StringReader(response.ArticleUserSubscribe)));
                    if (item.Contains("end_date"))
                    {
                        return DateTime.Parse(item["end_date"].ToString());
                    }
                }
                catch (Exception ex)
                {
                    Utility.WriteLine(ex.ToString());
                }
                return null;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Runs on the UI thread for each store. It finds the row whose Tag has the reported UserId
        /// and fills in its title and expiry cells.
        /// </summary>
        private void requestListWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // A progress report can still arrive after the form is closed, and then the table must
            // not be touched.
            if (this.IsDisposed)
            {
                return;
            }
            object[] result = e.UserState as object[];
            Shop shop = result[0] as Shop;
            long shopId = (long)result[1];
            DateTime? end = (DateTime?)result[2];
            for (int i = 0; i < tbShopsRow.Rows.Count; i++)
            {
                TaobaoStatus item = tbShopsRow.Rows[i].Tag as TaobaoStatus;
                if (item.UserId == shopId)
                {
                    if (shop != null)
                    {
                        tbShopsRow.Rows[i].Cells[2].Text = shop.Title;
                    }
                    else
                    {
                        tbShopsRow.Rows[i].Cells[2].Text = string.Empty;
                        tbShopsRow.Rows[i].Cells[2].ForeColor = Color.Red;
                    }
                    // Example: RequestExpiryDate gets an empty body, so the value is null and the
                    // cell reads expired in red. An error reply gives MinValue, which fails the
                    // test below and reads unknown.
                    if (!end.HasValue)
                    {
                        tbShopsRow.Rows[i].Cells[3].Text = "已过期";
                        tbShopsRow.Rows[i].Cells[3].ForeColor = Color.Red;
                    }
                    else
                    {
                        if (end > DateTime.MinValue)
                        {
                            tbShopsRow.Rows[i].Cells[3].Text = end.Value.ToString("yyyy-MM-dd");
                        }
                        else 
                        {
                            tbShopsRow.Rows[i].Cells[3].Text = "未知";
                        }
                    }
                    // Only the first matching row is updated, because user ids are expected to be
                    // unique in the table.
                    return;
                }
            }
        }

        private void requestListWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        /// <summary>
        /// Removes the selected store, but never the first row, which is treated as the main store.
        /// The server call runs in the background behind a wait indicator.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (grdShops.SelectedItems.Length > 0)
            {
                if (requestDeleteWorker != null && requestDeleteWorker.IsBusy)
                {
                    return;
                }

                // Row 0 is protected here. CellGotFocus also disables the button for it, but the
                // selection can change in other ways.
                if (grdShops.SelectedItems[0].Index == 0)
                {
                    MessageBox.Show("不能删除主店");
                    return;
                }

                TaobaoStatus ts = grdShops.SelectedItems[0].Tag as TaobaoStatus;
                if (Utility.ShowConfirmDialog("确定将从店“" + ts.Nick + "”移除吗？"))
                {
                    Utility.ShowWait(this, null);
                    if (requestDeleteWorker == null)
                    {
                        requestDeleteWorker = new BackgroundWorker();
                        requestDeleteWorker.DoWork += new DoWorkEventHandler(requestDeleteWorker_DoWork);
                        requestDeleteWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(requestDeleteWorker_RunWorkerCompleted);
                    }
                    // The UserId is the worker's argument. The completion handler finds the row to
                    // remove from the server's reply text, not from this argument.
                    requestDeleteWorker.RunWorkerAsync(ts.UserId);
                }
            }
        }

        /// <summary>
        /// Posts the delete request and passes back the raw text and status. Interpreting them is
        /// left to the completion handler, which runs on the UI thread.
        /// </summary>
        private void requestDeleteWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            MyWebClient request = new MyWebClient();
            request.Encoding = Encoding.UTF8;
            NameValueCollection values = new NameValueCollection();
            values.Add("service", "SecurityService");
            values.Add("action", "DeleteTaobaoStatus");
            values.Add("param1", e.Argument.ToString());            
            ResponseResult response = new ResponseResult();
            response.Text = request.Post(Utility.GetHttpServerAddress(), values);
            response.Status = request.StatusCode;
            request = null;
            e.Result = response;
        }

        /// <summary>
        /// Closes the wait indicator and then handles the reply. On success, the reply text is read
        /// as the removed user id, and that store is taken out of both the cache and the table.
        /// </summary>
        private void requestDeleteWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.IsDisposed)
            {
                return;
            }
            ResponseResult response = e.Result as ResponseResult;
            Utility.CancelWait(this);
            ResponseError error = null;
            if (response.Status.Equals(HttpStatusCode.OK))
            {
                error = Utility.ParseError(response.Text);
                if (error == null)
                {
                    // The reply body is expected to be a number. long.Parse throws on anything
                    // else, so this path depends on the server echoing the id.
                    XPTable.Models.Row row = FindRowByUserId(long.Parse(response.Text));
                    if (row != null)
                    {
                        TaobaoStatus item = row.Tag as TaobaoStatus;
                        AppCache.TaobaoStatusList.Remove(item);
                        tbShopsRow.Rows.Remove(row);
                    }
                    // Marked as changed whenever the server reports success, even if no matching
                    // row was found.
                    IsChanged = true;
                }
                else
                {
                    Utility.ShowError(error);
                }
            }
            else
            {
                Utility.ShowError(Utility.ParseError(response.Status));
            }
        }

        /// <summary>
        /// After the add dialog returns OK, the whole list is rebuilt from the cache and reloaded.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            DlgAddShop dlg = new DlgAddShop();
            if (dlg.ShowDialog().Equals(DialogResult.OK))
            {
                bindList();
                IsChanged = true;
            }
        }

        /// <summary>
        /// Setting DialogResult closes the form when it is shown modally.
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Opens one of two help pages, chosen by the TopOnlineApp setting.
        /// </summary>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            if (Settings.Default.TopOnlineApp)
            {
                Utility.ProcessStart("http://bangpai.taobao.com/group/thread/14548309-269585273.htm");
            }
            else
            {
                Utility.ProcessStart(Settings.Default.HelpURL + "multishop.htm");
            }
        }

        /// <summary>
        /// Opens a renewal page for the selected store. The page is chosen by the "JD:" nick
        /// prefix, not by Platform.
        /// </summary>
        private void btnAuth_Click(object sender, EventArgs e)
        {
            if (grdShops.SelectedItems.Length == 0)
            {
                MessageBox.Show("请选择要续费的店铺");
                return;
            }
            TaobaoStatus ts = grdShops.SelectedItems[0].Tag as TaobaoStatus;
            if (ts.Nick.StartsWith("JD:"))
            {
                Utility.ProcessStart("http://fw.jd.com/16207.html");
            }
            else
            {
                Utility.ProcessStart("http://fuwu.taobao.com/ser/detail.htm?service_code=ts-13773");
            }
        }

        private void grdShops_CellLostFocus(object sender, XPTable.Events.CellFocusEventArgs e)
        {

        }

        private void grdShops_CellPropertyChanged(object sender, XPTable.Events.CellEventArgs e)
        {
            
        }

        /// <summary>
        /// Toggles stock syncing for the clicked row. It asks for confirmation only when turning
        /// syncing on (Data "0"), and it refuses stores with Platform 2 or higher.
        /// </summary>
        private void grdShops_CellButtonClicked(object sender, XPTable.Events.CellButtonEventArgs e)
        {
            // Turning syncing off needs no confirmation. Only the switch from "0" to "1" shows the
            // explanation of what syncing does.
            if (e.Cell.Data.ToString().Equals("0"))
            {
                if (!Utility.ShowConfirmDialog("开启库存增量同步将实现：\n  1)库存联动，店A售出后，会自动减去B店对应库存.\n  2)交易关闭及未发货退款成功后，淘宝库存自动恢复.\n  3)采购进货时，自动补进淘宝库存.\n  4)实体店销售出库时，自动扣除淘宝库存.\n\n  确定要开启同步吗？"))
                {
                    return;
                }
            }
            TaobaoStatus item = e.Cell.Row.Tag as TaobaoStatus;
            // This check runs after the confirmation, so for these stores the user can confirm and
            // then still be refused.
            if (item.Platform >= 2)
            {
                MessageBox.Show("抱歉，京东店暂不支持自动同步");
                return;
            }
            Utility.ShowWait(this, null);
            if (requestUpdateSyncWorker == null)
            {
                requestUpdateSyncWorker = new BackgroundWorker();
                requestUpdateSyncWorker.DoWork += new DoWorkEventHandler(requestUpdateSyncWorker_DoWork);
                requestUpdateSyncWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(requestUpdateSyncWorker_RunWorkerCompleted);
            }
            // The arguments are {UserId, new flag, base number}. The flag flips the current Data:
            // "1" becomes "0", and anything else becomes "1". The third value is empty, so the
            // base-number branches in the completion handler are skipped.
            requestUpdateSyncWorker.RunWorkerAsync(new string[] { item.UserId.ToString(), e.Cell.Data.ToString().Equals("1") ? "0" : "1", "" });
        }

        /// <summary>
        /// Delete is enabled only when a row after the first has focus, which matches the
        /// main-store check in btnDelete_Click.
        /// </summary>
        private void grdShops_CellGotFocus(object sender, XPTable.Events.CellFocusEventArgs e)
        {
            if (e.Cell.Row.Index > 0)
            {
                btnDelete.Enabled = true;
            }
            else
            {
                btnDelete.Enabled = false;
            }
        }

        /// <summary>
        /// Static, so it works only from its arguments. It posts them as param1 to param3 and
        /// passes them back with the response, so the completion handler knows which row and which
        /// values to apply.
        /// </summary>
        public static void requestUpdateSyncWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            string[] args = e.Argument as string[];
            MyWebClient request = new MyWebClient();
            request.Encoding = Encoding.UTF8;
            NameValueCollection values = new NameValueCollection();
            values.Add("service", "SecurityService");
            values.Add("action", "UpdateSyncStock");
            values.Add("param1", args[0].ToString());
            values.Add("param2", args[1]);
            values.Add("param3", args[2]);
            ResponseResult response = new ResponseResult();
            response.Text = request.Post(Utility.GetHttpServerAddress(), values);
            response.Status = request.StatusCode;
            request = null;
            // The result layout {response, userId, flag, baseNum} is read by position in
            // requestUpdateSyncWorker_RunWorkerCompleted.
            e.Result = new object[] { response, args[0], args[1], args[2] };
        }

        /// <summary>
        /// Applies the new sync flag to both the cached TaobaoStatus and the button cell, but only
        /// after the server confirms. If the call fails, the row keeps its old state.
        /// </summary>
        private void requestUpdateSyncWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.IsDisposed)
            {
                return;
            }
            object[] result = e.Result as object[];
            // If the row was removed while the request was running, the handler returns here,
            // before the wait indicator is cancelled.
            XPTable.Models.Row row = FindRowByUserId(long.Parse(result[1].ToString()));
            if (row == null)
            {
                return;
            }
            TaobaoStatus item = row.Tag as TaobaoStatus;
            ResponseResult response = result[0] as ResponseResult;
            Utility.CancelWait(this);
            ResponseError error = null;
            if (response.Status.Equals(HttpStatusCode.OK))
            {
                error = Utility.ParseError(response.Text);
                if (error == null)
                {
                    // Example: flag "1" sets SyncStock and Data to "1", and the button label
                    // changes to the turn-off text. An empty flag leaves all three as they were.
                    if (result[2].ToString().Length > 0)
                    {
                        item.SyncStock = result[2].ToString();
                        row.Cells[4].Data = result[2].ToString();
                        row.Cells[4].Text = result[2].ToString().Equals("1") ? "关闭同步" : "开启同步";
                    }
                    if (result[3].ToString().Length > 0)
                    {
                        item.SyncBaseNum = int.Parse(result[3].ToString());
                    }
                }
                else
                {
                    Utility.ShowError(error);
                    if (result[3].ToString().Length > 0)
                    {
                        row.Cells[5].Data = item.SyncBaseNum;
                    }
                }
            }
            else
            {
                Utility.ShowError(Utility.ParseError(response.Status));
                if (result[3].ToString().Length > 0)
                {
                    row.Cells[5].Data = item.SyncBaseNum;
                }
            }
        }

        /// <summary>
        /// Linear search by UserId that returns the first match, or null when no row has that id.
        /// Every row's Tag must be a TaobaoStatus, as set in bindList.
        /// </summary>
        private XPTable.Models.Row FindRowByUserId(long userId)
        {
            for (int i = 0; i < tbShopsRow.Rows.Count; i++)
            {
                TaobaoStatus item = tbShopsRow.Rows[i].Tag as TaobaoStatus;
                if (item.UserId == userId)
                {
                    return tbShopsRow.Rows[i];
                }
            }
            return null;
        }
    }
}
