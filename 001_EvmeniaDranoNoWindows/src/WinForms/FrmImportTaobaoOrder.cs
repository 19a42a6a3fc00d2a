/*
 * Lists Taobao trades in four trade grids and a refunds grid, with filters, printing and shipping
 * actions. The constructor enables buttons from operation checks, fills the filter combos with
 * value/text Option pairs, and binds shops and logistics companies. It then loads the area map
 * from memory, a binary file or LoadAreaMapData, and applies the saved column order and
 * visibility. LoadData clears the grids and the shared collections, then runs requestListWorker in
 * the background. The trade grids hold no row data: grdTrades_CellValueNeeded builds each cell
 * from tradeMaps, which is keyed by grid name, and takes check state from tradeCheckedMaps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Reflection;
using Top.Api.Response;
using System.Drawing.Printing;
using Evmenia.DranoNo.DataProviders.Entities;
using Top.Api.Request;
using Top.Api.Domain;
using Top.Api.Util;
using Evmenia.DranoNo.Windows.Entities;
using XPTable.Models;

namespace Evmenia.DranoNo.Windows.WinForms
{
    public partial class FrmImportTaobaoOrder : Form
    {
        /// <summary>
        /// While currentNick is null the main nick from Utility is returned, so assigning null
        /// brings that fallback back; an empty string is not null and is returned as it is.
        /// </summary>
        public string CurrentNick
        {
            get => currentNick == null ? Utility.TaobaoMainNick : currentNick;
            set => currentNick = value;
        }

        /// <summary>
        /// Only builds the controls; none of the binding, cache loading or tradeMaps setup below
        /// runs, so a grid asking for cell values gets null because it finds no tradeMaps entry.
        /// </summary>
        public FrmImportTaobaoOrder()
        {
            InitializeComponent();
        }

        public FrmImportTaobaoOrder(Main parent)
        {
            this.parent = parent;
            InitializeComponent();

            // One operation check gates three buttons (print, setting, organ info), and another
            // gates both takeout and export, so each group is always enabled or disabled together.
            btnPrint.Enabled = Utility.CheckOperation(1403);
            btnSetting.Enabled = btnPrint.Enabled;
            btnOrganInfo.Enabled = btnPrint.Enabled;
            btnExpress.Enabled = Utility.CheckOperation(1402);
            btnTakeout.Enabled = Utility.CheckOperation(1201);
            btnExport.Enabled = btnTakeout.Enabled;
            btnTemplate.Enabled = Utility.CheckOperation(1404);

            // Each Value is a day count as a string; the Load handler parses the selected one with
            // int.Parse and subtracts that many days, so "0" (specified date range) gives the
            // system date itself.
            List<Evmenia.DranoNo.DataProviders.Entities.Option> createDateList = new List<Evmenia.DranoNo.DataProviders.Entities.Option>();
            createDateList.Add(new Evmenia.DranoNo.DataProviders.Entities.Option("1", "最近1天内"));
            createDateList.Add(new Evmenia.DranoNo.DataProviders.Entities.Option("4", "最近4天内"));
            createDateList.Add(new Evmenia.DranoNo.DataProviders.Entities.Option("7", "最近7天内"));
            createDateList.Add(new Evmenia.DranoNo.DataProviders.Entities.Option("15", "最近半月内"));
            createDateList.Add(new Evmenia.DranoNo.DataProviders.Entities.Option("30", "最近1月内"));
            createDateList.Add(new Evmenia.DranoNo.DataProviders.Entities.Option("60", "最近2月内"));
            createDateList.Add(new Evmenia.DranoNo.DataProviders.Entities.Option("90", "最近3月内"));
            createDateList.Add(new Evmenia.DranoNo.DataProviders.Entities.Option("0", "指定日期范围"));
            this.cmbCreateDate.DataSource = createDateList;
            this.cmbCreateDate.DisplayMember = "Text";
            this.cmbCreateDate.ValueMember = "Value";
            // SelectedValue must match a Value string exactly; "4" selects the second entry, so
            // the default start date is four days before AppCache.SystemTime.
            this.cmbCreateDate.SelectedValue = "4";

            // Refund time options also carry day counts as values; "15" (half a month) is
            // preselected.
            List<Evmenia.DranoNo.DataProviders.Entities.Option> refundTimeList = new List<Evmenia.DranoNo.DataProviders.Entities.Option>();
            refundTimeList.Add(new Evmenia.DranoNo.DataProviders.Entities.Option("1", "最近1天内"));
            refundTimeList.Add(new Evmenia.DranoNo.DataProviders.Entities.Option("3", "最近3天内"));
            refundTimeList.Add(new Evmenia.DranoNo.DataProviders.Entities.Option("7", "最近7天内"));
            refundTimeList.Add(new Evmenia.DranoNo.DataProviders.Entities.Option("15", "最近半月内"));
            refundTimeList.Add(new Evmenia.DranoNo.DataProviders.Entities.Option("30", "最近1月内"));
            refundTimeList.Add(new Evmenia.DranoNo.DataProviders.Entities.Option("60", "最近2月内"));
            refundTimeList.Add(new Evmenia.DranoNo.DataProviders.Entities.Option("90", "最近3月内"));
            this.cmbRefundTime.DataSource = refundTimeList;
            this.cmbRefundTime.DisplayMember = "Text";
            this.cmbRefundTime.ValueMember = "Value";
            this.cmbRefundTime.SelectedValue = "15";

            // Values are refund status codes and texts are the labels shown; "ALL" is preselected.
            List<Evmenia.DranoNo.DataProviders.Entities.Option> refundStatusList = new List<Evmenia.DranoNo.DataProviders.Entities.Option>();
            refundStatusList.Add(new Evmenia.DranoNo.DataProviders.Entities.Option("ALL", "全部状态"));
            refundStatusList.Add(new Evmenia.DranoNo.DataProviders.Entities.Option("WAIT_SELLER_AGREE", "待卖家同意"));
            refundStatusList.Add(new Evmenia.DranoNo.DataProviders.Entities.Option("WAIT_BUYER_RETURN_GOODS", "待买家退货"));
            refundStatusList.Add(new Evmenia.DranoNo.DataProviders.Entities.Option("WAIT_SELLER_CONFIRM_GOODS", "待卖家确认收货"));
            refundStatusList.Add(new Evmenia.DranoNo.DataProviders.Entities.Option("SELLER_REFUSE_BUYER", "卖家拒绝退款"));
            refundStatusList.Add(new Evmenia.DranoNo.DataProviders.Entities.Option("SUCCESS", "退款成功"));
            refundStatusList.Add(new Evmenia.DranoNo.DataProviders.Entities.Option("CLOSED", "退款关闭"));
            this.cmbRefundStatus.DataSource = refundStatusList;
            this.cmbRefundStatus.DisplayMember = "Text";
            this.cmbRefundStatus.ValueMember = "Value";
            this.cmbRefundStatus.SelectedValue = "ALL";

            // Same pattern for trade status: status codes as values, "ALL" preselected.
            List<Evmenia.DranoNo.DataProviders.Entities.Option> statusList = new List<Evmenia.DranoNo.DataProviders.Entities.Option>();
            statusList.Add(new Evmenia.DranoNo.DataProviders.Entities.Option("ALL", "全部状态"));
            statusList.Add(new Evmenia.DranoNo.DataProviders.Entities.Option("WAIT_SELLER_SEND_GOODS", "待发货"));
            statusList.Add(new Evmenia.DranoNo.DataProviders.Entities.Option("SELLER_CONSIGNED_PART", "已部分发货"));
            statusList.Add(new Evmenia.DranoNo.DataProviders.Entities.Option("WAIT_BUYER_CONFIRM_GOODS", "待确认收货"));
            statusList.Add(new Evmenia.DranoNo.DataProviders.Entities.Option("TRADE_FINISHED", "交易完成"));
            statusList.Add(new Evmenia.DranoNo.DataProviders.Entities.Option("TRADE_CLOSED", "交易关闭"));
            this.cmbStatus.DataSource = statusList;
            this.cmbStatus.DisplayMember = "Text";
            this.cmbStatus.ValueMember = "Value";
            this.cmbStatus.SelectedValue = "ALL";

            // BindShops enumerates AppCache.TaobaoStatusList, so that list must already be set
            // when the form is built, or the foreach throws.
            this.BindElogisticsItem();
            this.BindSearchFilterUI();
            this.BindShops();

            // With cached companies the combos and grid columns are bound at once; otherwise
            // LoadCompanyData runs instead and nothing is bound at this point.
            if (AppCache.LogisticsCompanyList != null)
            {
                this.BindCompany();
            }
            else
            {
                this.LoadCompanyData();
            }
            // Area map lookup order: the in-memory cache, then the file at AreaMapDatPath, then
            // LoadAreaMapData. The area filter button is enabled here only on the first two paths.
            if (AppCache.AreaMap == null)
            {
                if (File.Exists(AreaMapDatPath))
                {
                    try
                    {
                        // FileShare.Read lets other readers open the file at the same time, and
                        // the finally closes the stream even when Deserialize throws.
                        FileStream fs = new FileStream(AreaMapDatPath, FileMode.Open, FileAccess.Read, FileShare.Read);
                        try
                        {
                            BinaryFormatter bf = new BinaryFormatter();
                            // The binder has to be set before Deserialize so that every type named
                            // in the stream goes through BindToType.
                            bf.Binder = new AreaMapBinder();
                            AppCache.AreaMap = bf.Deserialize(fs) as List<Top.Api.Domain.Area>;
                        }
                        finally
                        {
                            fs.Close();
                        }

                        Utility.WriteLine("loaded AreaMap from File.");
                        btnAreaFilter.Enabled = true;
                    }
                    catch (Exception ex)
                    {
                        // Any failure while reading, including the binder's
                        // SerializationException, is logged and the map is loaded through
                        // LoadAreaMapData instead, with the filter button left as it was.
                        Utility.WriteLine(ex.ToString());
                        this.LoadAreaMapData();
                    }
                }
                else
                {
                    this.LoadAreaMapData();
                }
            }
            else
            {
                btnAreaFilter.Enabled = true;
            }

            if (AppCache.DeliveryTemplates == null)
            {
                this.LoadDeliveryTemplates();
            }

            // CellValueNeeded finds a grid's trades through sender.Name, so these four grid names
            // must differ and their keys must exist before rows are requested.
            this.tradeMaps[lvWaitSended.Name] = new List<Trade>();
            this.tradeMaps[lvSended.Name] = new List<Trade>();
            this.tradeMaps[lvWaitOut.Name] = new List<Trade>();
            this.tradeMaps[lvTakeOut.Name] = new List<Trade>();

            // Saved order and width are applied to each grid from its own setting string, the
            // refunds grid included.
            SortColumns(lvWaitSended, UserSetting.GrdWaitSendedColsSort);
            SortColumns(lvSended, UserSetting.GrdSendedColsSort);
            SortColumns(lvWaitOut, UserSetting.GrdWaitOutColsSort);
            SortColumns(lvTakeOut, UserSetting.GrdTakeOutColsSort);
            SortColumns(grdAllRefunds, UserSetting.GrdRefundColsSort);

            // Runs after SortColumns; it changes only visibility, so the display order set above
            // stays.
            FilterColumns();
        }

        /// <summary>
        /// Resolves each type named in the area map stream from "typeName, assemblyName" without
        /// throwing on lookup. Only List of Area, Area and Area arrays are returned; any other
        /// name, or one that does not resolve (null), throws SerializationException and aborts the
        /// whole Deserialize call.
        /// </summary>
        sealed class AreaMapBinder : SerializationBinder
        {
            public override System.Type BindToType(string assemblyName, string typeName)
            {
                System.Type type = System.Type.GetType(typeName + ", " + assemblyName, false);
                if (type == typeof(List<Top.Api.Domain.Area>) || type == typeof(Top.Api.Domain.Area) || type == typeof(Top.Api.Domain.Area[]))
                {
                    return type;
                }
                throw new SerializationException("Unexpected type in area map file: " + typeName);
            }
        }

        /// <summary>
        /// Null or empty settings leave the designer layout. For each column GetColDisplayIndex
        /// returns a pair: index 0 is the display position and index 1 the width, and the width is
        /// applied only when above zero. For example {3, 0} moves the column to position 3 and
        /// keeps its width.
        /// </summary>
        void SortColumns(DataGridView grd, string setting)
        {
            if (setting != null && setting.Length > 0)
            {
                for (int i = 0; i < grd.Columns.Count; i++)
                {
                    int[] values = UserSetting.GetColDisplayIndex(setting, grd.Columns[i].Name);
                    if (values != null)
                    {
                        grd.Columns[i].DisplayIndex = values[0];
                        if (values[1] > 0)
                        {
                            grd.Columns[i].Width = values[1];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A comma is put in front of the setting so that each header can be matched as ",header,".
        /// For example "买家,地址," becomes ",买家,地址," and header 地址 matches. A last name with no
        /// trailing comma never matches, because ",name," is then not found.
        /// </summary>
        void FilterColumns()
        {
            string values = "," + UserSetting.TradeColumnUIFilter;
            DataGridView temp;//待发货，已发货，待出库，已出库四个表格
            foreach (TabPage page in tabContainer.TabPages)
            {
                // Takes the second control of each tab page, so every tab page needs at least two
                // controls or the index throws; pages whose second control is not a grid are
                // passed over.
                if (page.Controls[1] is DataGridView)
                {
                    temp = page.Controls[1] as DataGridView;
                    if (temp == grdAllRefunds) continue;
                    for (int i = 0; i < temp.Columns.Count; i++)
                    {
                        // Columns headed 店铺名 or 能到, or with an empty header, keep their current
                        // visibility; colCheckExpress1 is the exception and always follows the
                        // setting.
                        if (("店铺名".Equals(temp.Columns[i].HeaderText)
                                    || "能到".Equals(temp.Columns[i].HeaderText)
                                    || temp.Columns[i].HeaderText.Length == 0)
                            && !temp.Columns[i].Name.Equals("colCheckExpress1"))
                        {
                            continue;
                        }
                        if (values.IndexOf("," + temp.Columns[i].HeaderText + ",") >= 0)
                        {
                            temp.Columns[i].Visible = false;
                        }
                        else
                        {
                            temp.Columns[i].Visible = true;                            
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds one entry per shop nick, then ALL_SHOP, then the multi-shop management entry only
        /// if its operation check passes. Index 0 is selected, which is the first shop, or ALL_SHOP
        /// when the status list is empty.
        /// </summary>
        void BindShops()
        {
            this.cmbShop.Items.Clear();
            foreach (TaobaoStatus item in AppCache.TaobaoStatusList)
            {
                this.cmbShop.Items.Add(item.Nick);
            }
            this.cmbShop.Items.Add(ALL_SHOP);
            if (Utility.CheckOperation(1005))
            {
                this.cmbShop.Items.Add("[管理多店铺]");
            }
            this.cmbShop.SelectedIndex = 0;
        }
        void BindCompany()
        {
            // The same company list instance is the data source of cmbCompany and of the four grid
            // company columns, with name shown and code as the value.
            this.cmbCompany.DataSource = AppCache.EnableLogisticsCompanyList;
            this.cmbCompany.DisplayMember = "name";
            this.cmbCompany.ValueMember = "code";

            this.colCompany1.DataSource = AppCache.EnableLogisticsCompanyList;
            this.colCompany1.DisplayMember = "name";
            this.colCompany1.ValueMember = "code";

            this.colCompany2.DataSource = AppCache.EnableLogisticsCompanyList;
            this.colCompany2.DisplayMember = "name";
            this.colCompany2.ValueMember = "code";

            this.colCompany3.DataSource = AppCache.EnableLogisticsCompanyList;
            this.colCompany3.DisplayMember = "name";
            this.colCompany3.ValueMember = "code";

            this.colCompany4.DataSource = AppCache.EnableLogisticsCompanyList;
            this.colCompany4.DisplayMember = "name";
            this.colCompany4.ValueMember = "code";

            this.cmbLogisticsCompany.DisplayMember = "name";
            this.cmbLogisticsCompany.ValueMember = "code";
            // cmbLogisticsCompany is filled through Items rather than DataSource, so a leading
            // entry with an empty Code can be placed before the real companies and selected by
            // default.
            LogisticsCompany ALL = new LogisticsCompany();
            ALL.Code = string.Empty;
            ALL.Name = "全部物流公司";
            this.cmbLogisticsCompany.Items.Add(ALL);
            foreach (LogisticsCompany item in AppCache.EnableLogisticsCompanyList)
            {
                this.cmbLogisticsCompany.Items.Add(item);
            }
            this.cmbLogisticsCompany.SelectedIndex = 0;
            // cmbMemo gets no items here, so it must already hold at least one item or setting
            // SelectedIndex to 0 throws.
            this.cmbMemo.SelectedIndex = 0;

            this.cmbCheckExpress.DisplayMember = "name";
            this.cmbCheckExpress.ValueMember = "code";
            // cmbCheckExpress follows the same pattern: a first entry with an empty Code, then
            // every enabled company.
            LogisticsCompany SELF = new LogisticsCompany();
            SELF.Code = string.Empty;
            SELF.Name = "指定快递公司";
            this.cmbCheckExpress.Items.Add(SELF);
            foreach (LogisticsCompany item in AppCache.EnableLogisticsCompanyList)
            {
                this.cmbCheckExpress.Items.Add(item);
            }
            this.cmbCheckExpress.SelectedIndex = 0;
        }

        /// <summary>
        /// Every dropdown item whose name starts with menuPrint is hidden first. The carrier flags
        /// in UserSetting then show their own items, and add records whether any electronic print
        /// item became visible.
        /// </summary>
        void BindElogisticsItem()
        {
            bool add = false;
            foreach (ToolStripItem item in this.ddlPrint.DropDownItems)
            {
                if (item.Name.StartsWith("menuPrint"))
                {
                    item.Visible = false;
                }
            }
            if (UserSetting.YundaELogistics || UserSetting.SFELogistics || UserSetting.YTOELogistics || UserSetting.STOELogistics || UserSetting.HTKYELogistics || UserSetting.UCELogistics)
            {
                menuPrintYUNDA.Visible = UserSetting.YundaELogistics;
                menuPrintSF.Visible = UserSetting.SFELogistics;
                menuPrintYTO.Visible = UserSetting.YTOELogistics;
                menuPrintSTO.Visible = UserSetting.STOELogistics;
                menuPrintHTKY.Visible = UserSetting.HTKYELogistics;
                menuPrintUC.Visible = UserSetting.UCELogistics;
                add = true;
            }
            // For a value longer than one character, an item is shown when the part of its name
            // after "menuPrint" occurs anywhere in the string. For example menuPrintYTO gives
            // "YTO" and is shown when WlbELogistics contains "YTO".
            if (UserSetting.WlbELogistics.Length > 1)
            {
                foreach (ToolStripItem item in this.ddlPrint.DropDownItems)
                {
                    if (item.Name.StartsWith("menuPrint"))
                    {
                        string cpCode = item.Name.Replace("menuPrint", string.Empty);
                        if (UserSetting.WlbELogistics.IndexOf(cpCode) >= 0)
                        {
                            item.Visible = true;
                            add = true;
                        }

                    }
                }
            }

            // When any item is shown, the dropdown replaces the plain print button and the normal
            // print item comes back. Otherwise only the plain button is visible, and
            // menuPrintNormal stays hidden along with the dropdown.
            if (add)
            {
                this.ddlPrint.Visible = true;
                this.btnPrint.Visible = false;
                this.menuPrintNormal.Visible = true;
            }
            else
            {
                this.ddlPrint.Visible = false;
                this.btnPrint.Visible = true;
            }
        }

        private void FrmImportTaobaoOrder_Load(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Maximized;
            if(UserSetting.TaobaoOrderSplitContainerDistance > 0)
            {
                try
                {
                    // Panel2MinSize is set before the saved distance is applied; a distance the
                    // current size cannot hold makes SplitterDistance throw, and the empty catch
                    // keeps the default split.
                    splitContainer1.Panel2MinSize = 175;
                    splitContainer1.SplitterDistance = UserSetting.TaobaoOrderSplitContainerDistance;
                }
                catch { }
            }

            // Seeds the query array: buyer text, start date and "ALL". For example the default "4"
            // gives four days before AppCache.SystemTime as yyyy-MM-dd.
            query[0] = txtBuyer.Text.Trim();
            query[1] = AppCache.SystemTime.AddDays(-int.Parse(cmbCreateDate.SelectedValue.ToString())).ToString("yyyy-MM-dd");
            query[2] = "ALL";

            if (UserSetting.AutoLoadTrade)
            {
                // Trades are downloaded on opening only when AutoLoadTrade is set.
                DownloadTrades();
            }
        }

        public void LoadData()
        {
            // A second call while the worker is still busy only logs a message and returns, so one
            // load never overlaps another.
            if (requestListWorker != null && requestListWorker.IsBusy)
            {
                Utility.WriteLine("正在加载，请等待...");
                return;
            }
            Utility.ShowWait(this);
            // Grids, status lists, buyer groups and the WangWang check queue are cleared before
            // the worker starts. Refresh, search and the check-express combo are disabled here and
            // not re-enabled in this method.
            this.ClearTradeGridView();
            this.tradeStatusList.Clear();
            this.buyersWaitPay.Clear();
            this.tradeGroupByBuyer.Clear();
            this.checkWangWangStatusQueue.Clear();
            this.cmbCheckExpress.Enabled = false;
            btnRefresh.Enabled = false;
            btnSearch.Enabled = false;
            // The worker is created and its handlers attached only on the first call, so later
            // calls reuse it without adding duplicate handlers.
            if (this.requestListWorker == null)
            {
                this.requestListWorker = new BackgroundWorker();
                this.requestListWorker.DoWork += new DoWorkEventHandler(requestListWorker_DoWork);
                this.requestListWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(requestListWorker_RunWorkerCompleted);
            }
            this.requestListWorker.RunWorkerAsync();
        }

        void ClearTradeGridView()
        {
            this.lvWaitSended.Rows.Clear();
            this.lvSended.Rows.Clear();
            this.lvWaitOut.Rows.Clear();
            this.lvTakeOut.Rows.Clear();
            this.grdOrders.Rows.Clear();
            this.chkHeader1.Checked = false;
            this.chkHeader2.Checked = false;
            this.chkHeader3.Checked = false;
            this.chkHeader4.Checked = false;
            // The lists inside tradeMaps are emptied rather than removed, so the four grid-name
            // keys that CellValueNeeded needs stay in place.
            foreach (string key in tradeMaps.Keys)
            {
                this.tradeMaps[key].Clear();
            }
            this.tradeCheckedMaps.Clear();
            SetGridViewVirtualMode(this.lvWaitSended);
            SetGridViewVirtualMode(this.lvSended);
            SetGridViewVirtualMode(this.lvWaitOut);
            SetGridViewVirtualMode(this.lvTakeOut);
            // These tabs keep a format string with a {0} placeholder in Tag, so Tag must be
            // non-null; the wait-out and take-out tabs get fixed text instead.
            this.tabWaitSended.Text = string.Format(this.tabWaitSended.Tag.ToString(), "下载中...");
            this.tabSended.Text = string.Format(this.tabSended.Tag.ToString(), "下载中...");
            this.tabWaitOut.Text = "待出库(下载中...)";
            this.tabTakeOut.Text = "已出库(下载中...)";
        }

        #region Trade Virtual Mode
        /// <summary>
        /// RowCount is reset to zero on every call. The value, push and click handlers are attached
        /// only when the grid first switches to virtual mode, so repeated calls never stack them.
        /// Programmatic sort glyphs are cleared so no stale sort arrow remains after a reload.
        /// </summary>
        void SetGridViewVirtualMode(DataGridView grd)
        {
            grd.RowCount = 0;
            if (!grd.VirtualMode)
            {
                grd.VirtualMode = true;
                grd.CellValueNeeded += new DataGridViewCellValueEventHandler(grdTrades_CellValueNeeded);
                grd.CellValuePushed += new DataGridViewCellValueEventHandler(grdTrades_CellValuePushed);
                // Mono never marks a clicked check box dirty, so the tick is committed on the click itself.
                grd.CellContentClick += delegate (object s, DataGridViewCellEventArgs ce) { if (ce.ColumnIndex == 0) grd.CommitEdit(DataGridViewDataErrorContexts.Commit); };
            }
            for (int i = 0; i < grd.Columns.Count; i++)
            {
                if (grd.Columns[i].SortMode == DataGridViewColumnSortMode.Programmatic)
                {
                    grd.Columns[i].HeaderCell.SortGlyphDirection = SortOrder.None;
                }
            }
        }

        void grdTrades_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Header cells and row headers arrive with negative indices and get no value.
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                e.Value = null;
                return;
            }
            Trade item = null;//获取此行的trade对象
            DataGridView grd = sender as DataGridView;
            if (tradeMaps.ContainsKey(grd.Name))
            {
                //e.RowIndex 可能会大于 tradeMaps[grd.Name].Count
                if (e.RowIndex < tradeMaps[grd.Name].Count)
                {
                    item = tradeMaps[grd.Name][e.RowIndex];
                }
            }
            // A row past the end of the grid's trade list, or a grid with no tradeMaps entry, gets
            // null instead of throwing.
            if (item == null)
            {
                e.Value = null;
                return;
            }
            // BuildCellValue supplies the base value; the cases below replace it or only set cell
            // style, and columns without a case keep it as built.
            object v = BuildCellValue(item, e.ColumnIndex);
            e.Value = v;
            switch (e.ColumnIndex)
            {
                case 9://买家会员
                case 11://地区
                case 7://地址
                    break;
                case 0://checkbox
                    // Check state is kept per grid and trade id, so a row stays checked after
                    // scrolling and the same trade can differ between grids; it is returned as a
                    // bool, which every check box cell draws (Mono draws the text "True" unchecked).
                    if (tradeCheckedMaps.ContainsKey(grd.Name + "-" + item.Tid))
                    {
                        e.Value = tradeCheckedMaps[grd.Name + "-" + item.Tid];
                    }
                    else
                    {
                        e.Value = false;
                    }
                    break;
                case 8://物流状态
                    // Reachability icons appear only in lvWaitSended. The value BuildCellValue
                    // gives for column 7 is the second key. A trade with no stored result gets the
                    // empty icon, and a stored result picks the ok or warning icon and the
                    // matching tooltip on colCheckExpress1.
                    if (grd == lvWaitSended)
                    {
                        string wangWangId = (string)BuildCellValue(item, 7);
                        if (AppCache.ExistTradeReachable(item.Tid, wangWangId))//检查过订单物流是否可达
                        {
                            bool reachable = AppCache.IsReachable(item.Tid, wangWangId);
                            if (reachable)
                            {
                                e.Value = Properties.Resources.icon_ok_16;
                                grd.Rows[e.RowIndex].Cells["colCheckExpress1"].ToolTipText = string.Empty;
                            }
                            else
                            {
                                e.Value = Properties.Resources.icon_warning_16;
                                grd.Rows[e.RowIndex].Cells["colCheckExpress1"].ToolTipText = "不在配送范围";
                            }
                        }
                        else
                        {
                            e.Value = Properties.Resources.icon_empty;
                        }
                    }
                    else
                    {
                        // Other grids show nothing in this column.
                        e.Value = null;
                    }
                    break;
                case 10://备注
                    // The memo cell is gray when the local record has IsTakeOut above zero and
                    // StockFormId at or below zero; no record, or any other combination, gives
                    // black.
                    Evmenia.DranoNo.Windows.Entities.TopTradeLocal status = FindTradeStatus(item.Tid);
                    if (status != null && status.IsTakeOut > 0 && status.StockFormId <= 0)
                    {
                        grd.Rows[e.RowIndex].Cells[10].Style.ForeColor = Color.Gray;
                    }
                    else
                    {
                        grd.Rows[e.RowIndex].Cells[10].Style.ForeColor = Color.Black;
                    }
                    break;
                case 12://旗标
                    // SellerFlag values 1 to 5 each get their own text color, and any other value,
                    // 0 included, gets black. The style is set again each time the cell is
                    // requested, so a changed flag shows up on the next repaint.
                    long flag = item.SellerFlag;
                    switch (flag)
                    {
                        case 1:
                            grd.Rows[e.RowIndex].Cells[12].Style.ForeColor = Color.Red;
                            break;
                        case 2:
                            grd.Rows[e.RowIndex].Cells[12].Style.ForeColor = Color.FromArgb(255, 196, 0);
                            break;
                        case 3:
                            grd.Rows[e.RowIndex].Cells[12].Style.ForeColor = Color.DarkGreen;
                            break;
                        case 4:
                            grd.Rows[e.RowIndex].Cells[12].Style.ForeColor = Color.Blue;
                            break;
                        case 5:
                            grd.Rows[e.RowIndex].Cells[12].Style.ForeColor = Color.Purple;
                            break;
                        default:
                            grd.Rows[e.RowIndex].Cells[12].Style.ForeColor = Color.Black;
                            break;
                    }
                    break;
            }
        }
        #endregion
    }
}
