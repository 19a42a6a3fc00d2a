/*
 * Runs the stocktake screen: a grid of enabled, non-component products for the selected category,
 * with one stock column per warehouse, whose edited counts become per-warehouse stock adjustment
 * forms. Loading happens in stages: the product-list request replaces AppCache.ProductList,
 * BindList builds rows from that cache, and then two further requests fill in stock and
 * last-checked times. The stock completion writes the warehouse cells, unlocks the cells of
 * products without variants, and only then reattaches the edit handler. Edits mark rows and enable
 * Save, and btnSave_Click compares each warehouse cell with the product's StockDetail before
 * passing the changed lines to FrmStockAdjust. Excel and scanner-file imports gather Stock records
 * in ImportItems and post them to the server, while sync, export and the log read the visible or
 * selected rows.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using Evmenia.DranoNo.DataProviders.Entities;
using Evmenia.DranoNo.Components.Enumerations;
using Evmenia.DranoNo.Windows.Properties;
using Evmenia.DranoNo.Windows.Trans;
using System.Net;
using System.Collections.Specialized;
using System.Text.RegularExpressions;
using Evmenia.DranoNo.Windows.Entities;
using Evmenia.DranoNo.Windows.Enumerations;
using Newtonsoft.Json;
using System.ComponentModel;

namespace Evmenia.DranoNo.Windows.WinForms
{
    public partial class FrmStocktake : Form
    {
        /// <summary>
        /// Dispose in the designer half disposes this when it is not null; nothing in this class
        /// assigns it.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// Set by btnRefresh_Click and cleared in BindProductList; no other code here reads it.
        /// </summary>
        private bool isRefresh = false;
        /// <summary>
        /// Tag of the selected category node. 1 is the root node's tag, and BindList treats it as
        /// "no category filter".
        /// </summary>
        private int categoryId = 1;

        /// <summary>
        /// Created on the first LoadProductData call and reused afterwards, so its two handlers are
        /// attached exactly once.
        /// </summary>
        private BackgroundWorker requestListWorker = null;
        /// <summary>
        /// Replaced by a new worker on every GetStockList call. FormClosed asks the current one to
        /// cancel.
        /// </summary>
        private BackgroundWorker requestStockWorker = null;

        /// <summary>
        /// Main window: it shows status text, receives ShowLastForm on close, and is the MDI parent
        /// and constructor argument for the sync and log forms opened here.
        /// </summary>
        private Main parent;

        public FrmStocktake(Main parent)
        {
            this.parent = parent;
            InitializeComponent();

            // When the check for the view-cost operation returns true, column 6 (colCost) is
            // hidden. BindList, both variant dialogs and the export use the same check to mask or
            // zero cost values.
            if (Utility.CheckOperation((int)OperationCode.产品资料_查看成本价))
            {
                this.grdProduct.Columns[6].Visible = false;
            }

            //初始化产品树
            ImageList imgList = new ImageList();
            // Image index 0 is the closed folder and 1 the open one; AfterExpand and AfterCollapse
            // switch each node's ImageIndex between them.
            imgList.Images.Add(Resources.folder_close);
            imgList.Images.Add(Resources.folder_open);
            treeView1.ImageList = imgList;

            // One style object is shared by every warehouse column, so the back and fore colours
            // set inside the loop are written to the same instance on each pass.
            DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            // Warehouse columns go before the two fixed trailing columns. With three warehouses
            // the grid has 13 columns: fixed columns 0–7, warehouses at 8, 9 and 10 in
            // AppCache.WareHouseList order, colStatus at 11 (Count - 2) and colCheckedTime at 12
            // (Count - 1). All later code maps column c to warehouse index c - 8 on this layout.
            for (int i = 0; i < AppCache.WareHouseList.Count; i++)
            {
                WareHouse wh = AppCache.WareHouseList[i];
                DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
                column.DefaultCellStyle = cellStyle;
                column.Resizable = DataGridViewTriState.True;
                column.Width = 80;
                // The column name carries the warehouse id, but the rest of the class finds these
                // cells by index, not by name.
                column.Name = "colWH_" + wh.WareHouseId;
                column.HeaderText = wh.Name;
                column.DefaultCellStyle.BackColor = Color.FromArgb(251, 241, 158);
                column.DefaultCellStyle.ForeColor = Color.Red;
                //Insert之前两个字段是固定的"colStatus","colCheckedTime"
                grdProduct.Columns.Insert(grdProduct.Columns.Count - 2, column);
            }

            // In SKU mode the cost column is hidden whatever the permission check returned.
            if (Utility.EnableSkuMode)
            {
                colCost.Visible = false;
            }

            // When the check for operation 1206 fails, only the sync dropdown is disabled.
            if (!Utility.CheckOperation(1206))
            {
                //没有操作权限的隐藏按钮
                ddlSync.Enabled = false;
            }
        }

        /// <summary>
        /// bindCategoryList selects the root, which fires AfterSelect; its tag 1 already equals
        /// categoryId, so no rebind happens there. LoadProductData(0) then starts the first server
        /// request.
        /// </summary>
        private void FrmStocktake_Load(object sender, EventArgs e)
        {
            //设置产品类别有关的数据
            bindCategoryList();
            //设置产品列表
            LoadProductData(0);
        }

        /// <summary>
        /// Switches every current column, warehouse columns included, between automatic sorting and
        /// not sortable.
        /// </summary>
        private void SetSortable(bool sortable)
        {
            for (int i = 0; i < grdProduct.Columns.Count; i++)
            {
                grdProduct.Columns[i].SortMode = sortable ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;
            }
        }

        /// <summary>
        /// Latest yyyy-MM-dd checked date seen by BindTimes. It starts empty, so the first real
        /// date compares greater, and menuSyncNear selects rows whose time text equals it.
        /// </summary>
        private string lastDate = string.Empty;

        #region 产品类别列表
        /// <summary>
        /// Rebuilds the whole tree from AppCache.ProductCategoryList. ExpandAll raises AfterExpand
        /// for each node that has children, giving those nodes the open-folder icon.
        /// </summary>
        private void bindCategoryList()
        {
            treeView1.Nodes.Clear();
            TreeNode root = new TreeNode("产品类别");
            root.Tag = 1;
            treeView1.Nodes.Add(root);
            addChildNode(root);
            treeView1.ExpandAll();
            //默认选择root
            treeView1.SelectedNode = treeView1.Nodes[0];
        }

        /// <summary>
        /// Depth-first recursion. Every category whose ParentId equals the parent node's tag
        /// becomes a child node tagged with its CategoryId. Categories with ParentId 1 sit under
        /// the root; one whose parent chain never reaches 1 gets no node.
        /// </summary>
        private void addChildNode(TreeNode parent)
        {
            foreach (ProductCategory category in findChilds((int)parent.Tag))
            {
                TreeNode node = new TreeNode(category.CategoryName);
                node.Tag = category.CategoryId;
                parent.Nodes.Add(node);
                addChildNode(node);
            }
        }

        /// <summary>
        /// 查找某父节点下的所有子节点
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        private List<ProductCategory> findChilds(int pid)
        {
            // Linear scan of the cache, kept in cache order; an empty list ends the recursion for
            // leaf categories.
            List<ProductCategory> rs = new List<ProductCategory>();
            foreach (ProductCategory category in AppCache.ProductCategoryList)
            {
                if (category.ParentId == pid)
                {
                    rs.Add(category);
                }
            }
            return rs;
        }

        /// <summary>
        /// Returns the first category with the given id, or null when none has it.
        /// </summary>
        private ProductCategory findCategory(int cid)
        {
            foreach (ProductCategory category in AppCache.ProductCategoryList)
            {
                if (category.CategoryId == cid)
                {
                    return category;
                }
            }
            return null;
        }
        #endregion

        #region 加载产品列表
        /// <summary>
        /// 加载产品列表
        /// </summary>
        /// <param name="categoryId">类别编号</param>
        public void LoadProductData(int categoryId)
        {
            // A call made while a load is still running is dropped, not queued, so its category
            // argument is lost.
            if (requestListWorker != null && requestListWorker.IsBusy)
            {
                return;
            }
            // The wait indicator is removed in requestListWorker_RunWorkerCompleted.
            Utility.ShowWait(this);
            parent.SetFormStatus("正在加载...");
            if (requestListWorker == null)
            {
                requestListWorker = new BackgroundWorker();
                requestListWorker.DoWork += new DoWorkEventHandler(requestListWorker_DoWork);
                requestListWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.requestListWorker_RunWorkerCompleted);
            }
            // The category id arrives in DoWork as e.Argument and is sent as param2; Load passes
            // 0.
            requestListWorker.RunWorkerAsync(categoryId);
        }

        /// <summary>
        /// Runs on a worker thread and only builds and sends the request. The response text and
        /// HTTP status travel to the UI-thread completion in a ResponseResult.
        /// </summary>
        private void requestListWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            MyWebClient wc = new MyWebClient();
            wc.Encoding = Encoding.UTF8;
            NameValueCollection param = new NameValueCollection();
            param.Add("service", "ProductService");
            // SKU mode asks for the list with SKU items included; otherwise a different action is
            // used.
            if (Utility.EnableSkuMode)
            {
                param.Add("action", "GetProductListIncludeSku");
            }
            else
            {
                param.Add("action", "GetProductsNoStock");
            }
            param.Add("param1", Utility.Ticket.OrganId);
            param.Add("param2", e.Argument.ToString());
            param.Add("param3", "2");//获取实体产品和组合产品
            ResponseResult result = new ResponseResult();
            result.Text = wc.Post(Utility.GetHttpServerAddress(), param);
            result.Status = wc.StatusCode;
            wc = null;
            e.Result = result;
        }

        private void requestListWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The form may be closed before the request returns; a disposed form is left
            // untouched.
            if (this.IsDisposed)
            {
                return;
            }
            ResponseResult result = e.Result as ResponseResult;
            // The wait indicator is removed before parsing, whatever the outcome.
            Utility.CancelWait(this);
            ResponseError error = null;
            // A 200 response can still carry a server error. ParseError returns it, and null means
            // the body is product-list JSON.
            if (result.Status.Equals(HttpStatusCode.OK))
            {
                //调用成功，解析返回值
                error = Utility.ParseError(result.Text);
                if (error == null)
                {
                    ProductListResult data = JsonConvert.DeserializeObject(result.Text, typeof(ProductListResult)) as ProductListResult;
                    // The shared cache is replaced. BindList, search, both imports, BindStocks'
                    // component pass and sync all read this list.
                    AppCache.ProductList = data.Data;
                    //初始化列表
                    BindProductList();
                }
                else
                {
                    Utility.ShowError(error);
                }
            }
            else
            {
                // For a non-OK status the status code itself is turned into the error that is
                // shown.
                Utility.ShowError(Utility.ParseError(result.Status));
            }
        }

        #endregion

        /// <summary>
        /// Rebuilds the grid from the cached list and disables Save, discarding any unsaved counts.
        /// It is called after load, refresh, a confirmed save and a successful import.
        /// </summary>
        private void BindProductList()
        {
            // Any counts typed into the grid are lost here without a prompt.
            BindList();
            if (isRefresh)
            {
                isRefresh = false;
            }
            btnSave.Enabled = false;
        }

        private void BindList()
        {
            // Detached so that filling rows does not run validation or tick colStatus. It is
            // reattached only after stock values are written in
            // requestStockWorker_RunWorkerCompleted. If that request fails, the handler stays
            // detached until a later successful stock load.
            grdProduct.CellValueChanged -= new DataGridViewCellEventHandler(grdProduct_CellValueChanged);
            grdProduct.Rows.Clear();
            foreach (Product item in AppCache.ProductList)
            {
                //过滤掉未启用和组合产品
                //组合产品是在保存时实时计算的
                if (!item.Enable.Equals("1") || item.IsComponent != 0)
                {
                    continue;
                }
                // Category 1 shows all products. For any other selected category, a product in a
                // different category is kept only when AppCache.IsChildCategory reports its
                // category as lying under the selected one.
                if (categoryId != 1 && item.CategoryId != categoryId)
                {
                    //要过滤掉不符合指定分类的产品
                    if (!AppCache.IsChildCategory(item.CategoryId, categoryId))
                    {
                        continue;
                    }
                }

                // Sized from the current column count, so the warehouse columns added in the
                // constructor are included.
                object[] itemData = new object[grdProduct.Columns.Count];
                itemData[0] = item.Code;
                itemData[1] = item.Name;
                itemData[2] = item.Brand;
                itemData[3] = item.Model;
                itemData[4] = item.Unit;
                itemData[5] = item.Shelf;

                // Cost text: masked when the view-cost check returns true. For a product in SKU
                // mode 1 with SKUs, it shows the SKU cost range instead of the product cost.
                string cost = item.Cost.ToString();
                if (Utility.CheckOperation((int)OperationCode.产品资料_查看成本价))
                {
                    cost = "*****";
                }
                else if (item.SkuMode == 1 && item.SkuItems != null && item.SkuItems.Count > 0)
                {
                    //在多规格模式下显示成本的区间
                    double minCost = int.MaxValue;
                    // The range starts with min at int.MaxValue and max at 0. For SKU costs 5, 8
                    // and 5 this gives "5-8". When min and max differ by less than 0.000001, a
                    // single value such as "5" is shown.
                    double maxCost = 0;
                    foreach (SkuItem skuItem in item.SkuItems)
                    {
                        if (skuItem.Cost < minCost)
                        {
                            minCost = skuItem.Cost;
                        }
                        if (skuItem.Cost > maxCost)
                        {
                            maxCost = skuItem.Cost;
                        }
                    }
                    if (Math.Abs(maxCost - minCost) < 0.000001)
                    {
                        cost = minCost.ToString();
                    }
                    else
                    {
                        cost = string.Format("{0}-{1}", minCost, maxCost);
                    }
                }

                itemData[6] = cost;
                // The server's CurrStock is only a starting total; BindStocks overwrites this cell
                // with the sum of the warehouse cells.
                itemData[7] = item.CurrStock;
                for (int i = 0; i < AppCache.WareHouseList.Count; i++)
                {
                    // Placeholder until BindStocks writes the real per-warehouse quantity.
                    itemData[8 + i] = "0";
                }
                // colStatus starts unticked and colCheckedTime empty; BindTimes fills the time
                // later.
                itemData[grdProduct.Columns.Count - 2] = false;
                itemData[grdProduct.Columns.Count - 1] = string.Empty;
                //第一个参数以后就是每个单元格的值
                int rowIndex = grdProduct.Rows.Add(itemData);
                // Every warehouse cell starts locked. BindStocks unlocks the cells of products
                // without SKUs or spec properties. Cells that stay locked open the variant dialog
                // on click, and btnSave_Click treats them as variant cells.
                for (int i = 0; i < AppCache.WareHouseList.Count; i++)
                {
                    grdProduct.Rows[rowIndex].Cells[8 + i].ReadOnly = true;
                }
                // The row Tag holds the cached Product object. Every handler below reads the
                // product back from here, so changes to it also change the cache entry.
                grdProduct.Rows[rowIndex].Tag = item;
                // Copied into each cell so the hint shows on the cells and not only on the column
                // header.
                grdProduct.Rows[rowIndex].Cells["colStatus"].ToolTipText = grdProduct.Columns["colStatus"].ToolTipText;
            }
            //获取库存明细
            GetStockList();
            // Both requests start only after the rows exist, because their completions walk
            // grdProduct.Rows.
            GetStocktakeTimes();
            // Both numbers are the size of the whole cache, not the number of rows left after
            // filtering.
            parent.SetFormStatus(string.Format("共 {0} 个对象，已加载 {1} 个.", AppCache.ProductList.Count, AppCache.ProductList.Count));

            // The rows were rebuilt and are all visible again, so the search dialog's find-next
            // state is reset.
            if (dlgSearch != null)
            {
                dlgSearch.FindNext = false;
            }
            btnSave.Enabled = false;
        }

        #region 获取最近的库存数据
        /// <summary>
        /// 返回指定仓库的指定Sku库存量
        /// </summary>
        /// <param name="stocks"></param>
        /// <param name="whId"></param>
        /// <param name="sku"></param>
        /// <returns></returns>
        private double GetStockByWH(List<Stock> stocks, int whId, string sku)
        {
            // Returns the EndNum of the first entry, in list order, that matches both the variant
            // and the warehouse. It returns 0 when nothing matches or the list is null or empty. A
            // null or empty sku matches only entries with neither SkuCode nor SpecProps.
            double stock = 0;
            if (stocks != null && stocks.Count > 0)
            {
                foreach (Stock entry in stocks)
                {
                    bool isFound = false;
                    // In SKU mode a non-empty sku is compared with SkuCode. Otherwise it is
                    // compared with the text FrmStockQuery.BuildSpecPropsText builds from the
                    // entry's SpecProps.
                    if (Utility.EnableSkuMode)
                    {
                        if (string.IsNullOrEmpty(entry.SkuCode) && string.IsNullOrEmpty(sku) && string.IsNullOrEmpty(entry.SpecProps))
                        {
                            //该产品没规格
                            isFound = true;
                        }
                        else if (entry.SkuCode != null && entry.SkuCode.Equals(sku))
                        {
                            //找到Sku库存
                            isFound = true;
                        }
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(entry.SpecProps) && string.IsNullOrEmpty(sku) && string.IsNullOrEmpty(entry.SkuCode))
                        {
                            //该产品没规格
                            isFound = true;
                        }
                        else if (entry.SpecProps != null && FrmStockQuery.BuildSpecPropsText(entry.SpecProps).Equals(sku))
                        {
                            //指定规格属性
                            isFound = true;
                        }
                    }
                    // Variant and warehouse must both match. With entries (warehouse 2, SKU A, 4)
                    // and (warehouse 3, SKU A, 6), a call for warehouse 3 and A skips the first
                    // entry and returns 6.
                    if (isFound && entry.WareHouseId == whId)
                    {
                        stock = entry.EndNum;
                        break;
                    }
                }
            }
            return stock;
        }

        /// <summary>
        /// Builds one line per StockDetail entry for this item and warehouse: the property values
        /// separated by spaces, then "(EndNum Unit)". For example, values Red and L with 3 pcs give
        /// "Red L (3pcs)". It returns an empty string when StockDetail is null or empty.
        /// </summary>
        public static string BuildToolTipText(Product item, int whId)
        {
            StringBuilder sb = new StringBuilder();
            if (item.StockDetail != null && item.StockDetail.Count > 0)
            {
                foreach (Stock entry in item.StockDetail)
                {
                    if (entry.ItemId == item.ItemId && entry.WareHouseId == whId)
                    {
                        List<Prop> props = Prop.ParseXml(entry.SpecProps);
                        foreach (Prop prop in props)
                        {
                            sb.Append(prop.Value).Append(" ");
                        }
                        sb.AppendFormat("({0}{1})", entry.EndNum, item.Unit);
                        sb.AppendLine();
                    }
                }
            }
            return sb.ToString();
        }

        private void GetStockList()
        {
            if (requestStockWorker != null && requestStockWorker.IsBusy)
            {
                // The previous worker is asked to cancel and the UI thread pauses 500 ms. The old
                // worker's completion handler stays attached, so it still runs when that request
                // returns.
                requestStockWorker.CancelAsync();
                System.Threading.Thread.Sleep(500);
            }
            Utility.ShowWait(this);
            //数据较多加载需要较长时间，这里采用异步方式
            requestStockWorker = new BackgroundWorker();
            requestStockWorker.DoWork += new DoWorkEventHandler(requestStockWorker_DoWork);
            requestStockWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.requestStockWorker_RunWorkerCompleted);
            requestStockWorker.WorkerSupportsCancellation = true;
            requestStockWorker.RunWorkerAsync();

            // Re-enabled by whichever completes first of the stock and checked-time requests,
            // since both set it back to true.
            btnRefresh.Enabled = false;
        }

        /// <summary>
        /// The worker is read from the field, which may already point to a newer worker. Setting
        /// e.Cancel does not stop the request below, and the request sends no item or category
        /// filter.
        /// </summary>
        private void requestStockWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = requestStockWorker;
            if (worker != null && worker.CancellationPending == true)
            {
                e.Cancel = true;
                Utility.WriteLine("requestStockWorker Canceled on DoWork");
            }
            MyWebClient wc = new MyWebClient();
            wc.Encoding = Encoding.UTF8;
            NameValueCollection param = new NameValueCollection();
            param.Add("service", "StockService");
            param.Add("action", "GetProductStocksList");
            ResponseResult result = new ResponseResult();
            result.Text = wc.Post(Utility.GetHttpServerAddress(), param);
            result.Status = wc.StatusCode;
            wc = null;
            e.Result = result;
        }

        /// <summary>
        /// Runs on the UI thread. It writes stock into the current rows and then reattaches the
        /// edit handler.
        /// </summary>
        private void requestStockWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.IsDisposed)
            {
                return;
            }
            ResponseResult result = e.Result as ResponseResult;
            ResponseError error = null;

            if (result.Status.Equals(HttpStatusCode.OK))
            {
                //调用成功，解析返回值
                error = Utility.ParseError(result.Text);
                if (error == null)
                {
                    // The full entry list is parsed here; BindStocks splits it per product with
                    // FindItemStocks.
                    List<Stock> list = Stock.ParseJSONArray(result.Text);
                    BindStocks(list);
                    // Attached only after BindStocks has written all warehouse cells, so those
                    // writes do not tick colStatus or enable Save.
                    grdProduct.CellValueChanged += new DataGridViewCellEventHandler(grdProduct_CellValueChanged);
                }
                else
                {
                    Utility.ShowError(error);
                }
            }
            else
            {
                Utility.ShowError(Utility.ParseError(result.Status));
            }
            // Runs after both success and error paths, so the refresh button and the wait
            // indicator are always restored.
            btnRefresh.Enabled = true;
            Utility.CancelWait(this);
        }

        /// <summary>
        /// For each row it picks the product's stock entries, computes each warehouse cell and the
        /// row total, then stores the total in product.CurrStock and cell 7. Products with
        /// IsComponent 0 keep their filtered entries as StockDetail. Save, both variant dialogs and
        /// the export compare against that StockDetail.
        /// </summary>
        private void BindStocks(List<Stock> list)
        {
            bool enableSku = Utility.EnableSkuMode;
            bool isWeighted = Utility.WeightedAverageCost;
            for (int i = 0; i < grdProduct.Rows.Count; i++)
            {
                Product product = grdProduct.Rows[i].Tag as Product;
                List<Stock> filterData = null;
                if (product.IsComponent == 0)
                {
                    //普通产品
                    filterData = FindItemStocks(list, product.ItemId);
                    product.StockDetail = filterData;//普通产品与Stock数据直链，进销存应用时不需要再重新计算
                }
                else
                {
                    //组合产品
                    Main.SumComponentsStock(product, list);//用组件库存组装组合库存
                    if (isWeighted)
                    {
                        Main.ComponentDynamicCost(product);//用组件平均成本组装组合成本
                    }
                    filterData = product.StockDetail;
                }

                // Running total across all warehouses for this row. It becomes cell 7 and
                // product.CurrStock.
                double curStock = 0;
                for (int k = 0; k < AppCache.WareHouseList.Count; k++)
                {
                    //从正确的关系开始小计，用库存关系重新计算最新库存
                    double warehouseStock = 0;
                    StringBuilder wareHouseTooltips = new StringBuilder();
                    if (enableSku)
                    {
                        // SKU mode, product without SKUs: a single lookup with a null sku, and the
                        // cell is unlocked for direct typing. With SKUs, each SKU's stock is
                        // summed and described in the tooltip, and the cell stays locked. SKUs A=2
                        // and B=5 give a cell value of 7 with two tooltip lines.
                        if (product.SkuItems == null || product.SkuItems.Count <= 0)
                        {
                            warehouseStock = GetStockByWH(filterData, AppCache.WareHouseList[k].WareHouseId, null);
                            curStock += warehouseStock;
                            grdProduct.Rows[i].Cells[8 + k].ReadOnly = false;
                        }
                        else
                        {
                            foreach (SkuItem sku in product.SkuItems)
                            {
                                double skuStock = GetStockByWH(filterData, AppCache.WareHouseList[k].WareHouseId, sku.SkuCode);
                                warehouseStock += skuStock;
                                wareHouseTooltips.AppendLine(string.Format("{0} ({1}{2})", sku.SkuName, skuStock, product.Unit));
                            }
                            curStock += warehouseStock;
                        }
                    }
                    else
                    {
                        // Non-SKU mode: a product with null SpecProps is looked up once and
                        // unlocked. Otherwise Utility.TileSaleProps with AppCache.Plat.V supplies
                        // the keys matched against stock, and with AppCache.Plat.N the tooltip
                        // texts, paired by index j.
                        if (product.SpecProps == null)
                        {
                            warehouseStock = GetStockByWH(filterData, AppCache.WareHouseList[k].WareHouseId, null);
                            curStock += warehouseStock;
                            grdProduct.Rows[i].Cells[8 + k].ReadOnly = false;
                        }
                        else
                        {
                            List<string> propMaps = Utility.TileSaleProps(product, AppCache.Plat.V);
                            List<string> propTexts = Utility.TileSaleProps(product, AppCache.Plat.N);
                            // When TileSaleProps returns null, the warehouse cell keeps 0 and adds
                            // nothing to the total.
                            if (propMaps != null)
                            {
                                for (int j = 0; j < propMaps.Count; j++)
                                {
                                    double skuStock = GetStockByWH(filterData, AppCache.WareHouseList[k].WareHouseId, propMaps[j]);
                                    warehouseStock += skuStock;
                                    wareHouseTooltips.AppendLine(string.Format("{0} ({1}{2})", propTexts[j], skuStock, product.Unit));
                                }
                                curStock += warehouseStock;
                            }
                        }
                    }

                    // Written while the edit handler is detached, so this does not count as a user
                    // edit.
                    grdProduct.Rows[i].Cells[8 + k].Value = warehouseStock;
                    if (wareHouseTooltips.Length > 0)
                    {
                        grdProduct.Rows[i].Cells[8 + k].ToolTipText = wareHouseTooltips.ToString();
                    }
                }
                product.CurrStock = curStock;
                grdProduct.Rows[i].Cells[7].Value = curStock;
            }//遍历产品列表结束

            //把所有组合产品从新计算一遍库存，没有包含某件组件的组合也要计算才正确
            foreach (Product item in AppCache.ProductList)
            {
                // Every cached product with IsComponent 1 and a component list is recomputed from
                // the full entry list, whether or not it is shown in the grid.
                if (item.IsComponent == 1 && item.ComponentList != null)
                {
                    Main.SumComponentsStock(item, list);
                    if (isWeighted)
                    {
                        Main.ComponentDynamicCost(item);//用组件平均成本组装组合成本
                    }
                }
            }
        }

        /// <summary>
        /// Returns a new list of the entries for one item, in their original order; the list is
        /// empty when none match.
        /// </summary>
        private List<Stock> FindItemStocks(List<Stock> list, int itemid)
        {
            List<Stock> newList = new List<Stock>();
            foreach (Stock stock in list)
            {
                if (itemid == stock.ItemId)
                {
                    newList.Add(stock);
                }
            }
            return newList;
        }

        /// <summary>
        /// The worker is a local, not a field, so FormClosed cannot cancel it; its completion
        /// checks IsDisposed instead.
        /// </summary>
        private void GetStocktakeTimes()
        {
            //异步
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(requestTimesWorker_DoWork);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.requestTimesWorker_RunWorkerCompleted);
            worker.WorkerSupportsCancellation = true;
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Sends no item filter; the reply covers whatever items the server returns, and BindTimes
        /// matches them to rows by ItemId.
        /// </summary>
        private void requestTimesWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            MyWebClient wc = new MyWebClient();
            wc.Encoding = Encoding.UTF8;
            NameValueCollection param = new NameValueCollection();
            param.Add("service", "StockService");
            param.Add("action", "GetLastCheckedTimes");
            ResponseResult result = new ResponseResult();
            result.Text = wc.Post(Utility.GetHttpServerAddress(), param);
            result.Status = wc.StatusCode;
            wc = null;
            e.Result = result;
        }

        private void requestTimesWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.IsDisposed)
            {
                return;
            }
            ResponseResult result = e.Result as ResponseResult;
            ResponseError error = null;

            if (result.Status.Equals(HttpStatusCode.OK))
            {
                //调用成功，解析返回值
                error = Utility.ParseError(result.Text);
                if (error == null)
                {
                    // "12,<time>;15,<time>" yields two entries. A segment that does not split into
                    // exactly two parts is skipped, including the empty one after a trailing
                    // semicolon. A repeated id keeps its last time, and a non-numeric id or
                    // unreadable time makes int.Parse or DateTime.Parse throw.
                    Dictionary<int, DateTime> stockMap = new Dictionary<int, DateTime>();
                    //返回格式:itemId,checkedTime;itemId,checkedTime;...
                    if (!string.IsNullOrEmpty(result.Text))
                    {
                        string[] items = result.Text.Split(';');
                        foreach (string item in items)
                        {
                            string[] maps = item.Split(',');
                            if (maps.Length == 2)
                            {
                                stockMap[int.Parse(maps[0])] = DateTime.Parse(maps[1]);
                            }
                        }
                    }
                    BindTimes(stockMap);
                }
                else
                {
                    Utility.ShowError(error);
                }
            }
            else
            {
                Utility.ShowError(Utility.ParseError(result.Status));
            }
            // Restored here as well, because this request may finish after or before the stock
            // request.
            btnRefresh.Enabled = true;
            Utility.CancelWait(this);
        }

        /// <summary>
        /// Rows whose ItemId has no entry keep an empty time. Matched rows get the date as text; if
        /// it is no more than 7 days before AppCache.SystemTime the text is blue. For example, 7.0
        /// days qualifies and 7.5 does not.
        /// </summary>
        private void BindTimes(Dictionary<int, DateTime> lastCheckedTimes)
        {
            for (int i = 0; i < grdProduct.Rows.Count; i++)
            {
                Product product = grdProduct.Rows[i].Tag as Product;
                if (lastCheckedTimes.ContainsKey(product.ItemId))
                {
                    string dataStr = lastCheckedTimes[product.ItemId].ToString("yyyy-MM-dd");
                    grdProduct.Rows[i].Cells["colCheckedTime"].Value = dataStr;
                    TimeSpan ts = AppCache.SystemTime - lastCheckedTimes[product.ItemId];
                    if (ts.TotalDays <= 7)
                    {
                        grdProduct.Rows[i].Cells["colCheckedTime"].Style.ForeColor = Color.Blue;
                    }
                    // yyyy-MM-dd keeps the digits in date order, so string comparison gives date
                    // order. lastDate is only ever raised here and is not cleared between reloads.
                    if (dataStr.CompareTo(lastDate) >0)
                    {
                        lastDate = dataStr;
                    }
                }
            }
        }
        #endregion

        #region 序列号列表相关

        /// <summary>
        /// Draws the 1-based row number, RowIndex + 1, 20 px right and 5 px down from the row's
        /// top-left corner. It uses the row's inherited font or, when that is null, the grid's
        /// font.
        /// </summary>
        private void grdProduct_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            using (SolidBrush SolidBrush = new SolidBrush(Color.Black))
            {
                string strRowNumber = e.RowIndex.ToString();
                Int32 rowNumber = 0;
                rowNumber = Convert.ToInt32(strRowNumber) + 1; // offset for header row
                string drawstring = rowNumber.ToString();
                e.Graphics.DrawString(drawstring, e.InheritedRowStyle.Font ?? ((Control)sender).Font, SolidBrush, e.RowBounds.Location.X + 20, e.RowBounds.Location.Y + 5);
                SolidBrush RedBrush = new SolidBrush(Color.Red);
            }
        }
    
        private void grdProduct_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Header-row changes arrive with RowIndex -1 and are ignored.
            if (e.RowIndex < 0)
            {//点在了scrollbar
                return;
            }
            Utility.WriteLine("grdProduct_CellValueChanged,col:" + e.ColumnIndex);
            // colStatus (Count - 2): a ticked row with no cell errors turns green-yellow, and an
            // unticked row turns white. A ticked row with errors keeps its previous colour.
            if (e.ColumnIndex == grdProduct.Columns.Count - 2)
            {
                if (grdProduct.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null
                    && (bool)grdProduct.Rows[e.RowIndex].Cells[e.ColumnIndex].Value)
                {
                    if (CheckRowData(grdProduct.Rows[e.RowIndex]))
                    {
                        grdProduct.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.GreenYellow;
                    }
                }
                else
                {
                    //默认色
                    grdProduct.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.White;
                }
            }

            // Only unlocked warehouse cells, columns 8 to Count - 3, are validated here. Locked
            // variant cells are changed by the dialogs, which tick colStatus themselves.
            if (e.ColumnIndex >= 8 && e.ColumnIndex <= grdProduct.Columns.Count - 3
                && !grdProduct.Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly)
            {
                DataGridViewCell changedCell = grdProduct.Rows[e.RowIndex].Cells[e.ColumnIndex];
                // A null value or the "loading.." placeholder is neither validated nor marked.
                if (changedCell.Value == null || changedCell.Value.ToString().Equals("loading.."))
                {
                    return;
                }
                if (changedCell.Value.ToString().Length <= 0)
                {
                    // An emptied cell becomes 0. That assignment raises this event again, and "0"
                    // then passes validation and marks the row.
                    changedCell.Value = 0;
                    return;
                }

                // Accepts an optional sign, digits and an optional decimal part ending in a digit.
                // "12", "-3.5" and ".5" pass; "5.", "1e3" and "1,000" fail.
                Regex r = new Regex("^([+-]?)[0-9]*\\.?[0-9]+$");
                if (!r.IsMatch(changedCell.Value.ToString()))
                {
                    // The error text stays on the cell. CheckRowData then excludes the whole row
                    // from saving and from green colouring.
                    changedCell.ErrorText = "格式错误";
                    return;
                }
                else
                {
                    changedCell.ErrorText = string.Empty;
                }
                // The typed text is kept in Tag, but btnSave_Click reads unlocked cells from
                // Value, not from Tag.
                changedCell.Tag = changedCell.Value;
                // Ticking colStatus raises this handler again for the status column, which colours
                // the row when it has no errors.
                grdProduct.Rows[e.RowIndex].Cells["colStatus"].Value = true;
                btnSave.Enabled = true;
            }
        }

        /// <summary>
        /// True when no warehouse cell in the row has error text. With 13 columns it checks columns
        /// 8 to 10.
        /// </summary>
        private bool CheckRowData(DataGridViewRow row)
        {
            for (int i = 8; i <= grdProduct.Columns.Count - 3; i++)
            {
                if (row.Cells[i].ErrorText.Length > 0)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 单击单元格也可以显示出弹出框，方便编辑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdProduct_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on headers (-1) or outside the row range are ignored.
            if (e.RowIndex < 0 || e.RowIndex >= grdProduct.Rows.Count)
            {//点在了scrollbar|可能为-1！
                return;
            }

            // Only locked warehouse cells open a dialog; unlocked cells are edited in place
            // because the grid uses EditOnEnter.
            if (e.ColumnIndex >= 8 && e.ColumnIndex <= grdProduct.Columns.Count - 3
                && grdProduct.Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly)
            {
                Product product = grdProduct.Rows[e.RowIndex].Tag as Product;
                if (Utility.EnableSkuMode)
                {
                    // The cell Tag holds the last confirmed dialog result, or null. With null, the
                    // dialog is seeded from StockDetail instead.
                    ShowSkusDialog(product, AppCache.WareHouseList[e.ColumnIndex - 8].WareHouseId, 
                        grdProduct.Rows[e.RowIndex].Cells[e.ColumnIndex].Tag as Dictionary<string, double>, e.ColumnIndex);
                }
                else
                {
                    ShowPropsDialog(product, AppCache.WareHouseList[e.ColumnIndex - 8].WareHouseId, 
                        grdProduct.Rows[e.RowIndex].Cells[e.ColumnIndex].Tag as Dictionary<string, double>, e.ColumnIndex);
                }
            }
        }

        /// <summary>
        /// Opens the spec-property dialog for one product and warehouse. On OK it writes the total,
        /// the per-variant map and a tooltip into the current row's cell, then ticks colStatus and
        /// enables Save.
        /// </summary>
        private void ShowPropsDialog(Product product, int whId, Dictionary<string, double> stocksData, int columnIndex)
        {
            if (product == null)
            {
                return;
            }
            // Called before the dialog is created; the dialog receives the product after this
            // call.
            Utility.ParseSaleProps(product);
            DlgSelectProps dlg = new DlgSelectProps(product, false);
            dlg.Title = product.Name;
            // Seeds the map from this warehouse's stored entries, keyed by
            // DlgSelectProps.ParseKeyFromProps. When two entries give the same key, the first one
            // wins.
            if (stocksData == null && product.StockDetail != null)
            {
                stocksData = new Dictionary<string, double>();
                foreach (Stock entry in product.StockDetail)
                {
                    if (entry.ItemId == product.ItemId && entry.WareHouseId == whId)
                    {
                        List<Prop> props = Prop.ParseXml(entry.SpecProps);
                        string key = DlgSelectProps.ParseKeyFromProps(props);
                        if (!stocksData.ContainsKey(key))
                        {
                            stocksData.Add(key, entry.EndNum);
                        }
                    }
                }
            }
            dlg.Result = stocksData;
            dlg.WareHouseId = whId;
            dlg.Price = product.Cost;
            dlg.HiddenPrice = Utility.CheckOperation((int)OperationCode.产品资料_查看成本价);
            dlg.IoType = StorageIO.Out;

            DialogResult result = dlg.ShowDialog(this);
            if (DialogResult.OK.Equals(result))
            {
                // Writes to CurrentRow, which the cell click has made the clicked row. The Tag map
                // is what btnSave_Click compares against GetStockBeforeChange.
                grdProduct.CurrentRow.Cells[columnIndex].Value = dlg.Total;
                grdProduct.CurrentRow.Cells[columnIndex].Tag = dlg.Result;
                // BuildSalePropsText leaves out variants with zero or negative quantity, so those
                // are missing from the tooltip.
                grdProduct.CurrentRow.Cells[columnIndex].ToolTipText = BuildSalePropsText(dlg.Result, product.Unit);
                grdProduct.CurrentRow.Cells["colStatus"].Value = true;
                btnSave.Enabled = true;
            }
        }

        /// <summary>
        /// Opens the SKU dialog for one product and warehouse and writes the SKU totals back the
        /// same way ShowPropsDialog does. A product with null SkuItems returns without a dialog.
        /// </summary>
        private void ShowSkusDialog(Product product, int whId, Dictionary<string, double> stocksData, int columnIndex)
        {
            if (product == null)
            {
                return;
            }
            if (product.SkuItems == null)
            {
                return;
            }

            DlgSelectSkus skusDlg = new DlgSelectSkus(product, false);
            skusDlg.Title = product.Name;
            // The dialog takes a map from SKU code to [quantity, int.MinValue]; only slot 0 is
            // read back after OK.
            Dictionary<string, double[]> skuResult = new Dictionary<string, double[]>();
            // A previous dialog result takes priority. Otherwise entries with a non-empty SkuCode
            // in this warehouse are used, and a later entry with the same code overwrites an
            // earlier one.
            if (stocksData != null)
            {
                foreach (string skuCode in stocksData.Keys)
                {
                    skuResult[skuCode] = new double[] { stocksData[skuCode], int.MinValue };
                }
            }
            else if (product.StockDetail != null)
            {
                foreach (Stock entry in product.StockDetail)
                {
                    if (!string.IsNullOrEmpty(entry.SkuCode) && entry.WareHouseId == whId)
                    {
                        skuResult[entry.SkuCode] = new double[] { entry.EndNum, int.MinValue };
                    }
                }
            }

            skusDlg.Result = skuResult;
            skusDlg.IoType = StorageIO.Out;
            skusDlg.WareHouseId = whId;
            skusDlg.PriceType = 0;
            skusDlg.HiddenPrice = Utility.CheckOperation((int)OperationCode.产品资料_查看成本价);
            DialogResult result = skusDlg.ShowDialog(this);
            if (DialogResult.OK.Equals(result))
            {
                // TotalNum becomes the cell value. The Tag keeps only slot 0 of each result, so it
                // has the same shape as the prop dialog's map.
                grdProduct.CurrentRow.Cells[columnIndex].Value = skusDlg.TotalNum;
                Dictionary<string, double> newData = new Dictionary<string, double>();
                foreach (string skuCode in skusDlg.Result.Keys)
                {
                    newData[skuCode] = skusDlg.Result[skuCode][0];
                }
                grdProduct.CurrentRow.Cells[columnIndex].Tag = newData;
                StringBuilder sb = new StringBuilder();
                // Tooltip lines are written only for codes still present in product.SkuItems;
                // unlike the prop tooltip, they include zero quantities.
                foreach (string skuCode in skusDlg.Result.Keys)
                {
                    SkuItem skuItem = AppCache.FindSkuItem(product.SkuItems, skuCode);
                    if (skuItem != null)
                    {
                        sb.AppendLine(string.Format("{0} ({1}{2})", skuItem.SkuName, skusDlg.Result[skuCode][0], product.Unit));
                    }
                }
                grdProduct.CurrentRow.Cells[columnIndex].ToolTipText = sb.ToString();
                grdProduct.CurrentRow.Cells["colStatus"].Value = true;
                btnSave.Enabled = true;
            }
        }

        /// <summary>
        /// Returns this item's entries for one warehouse in StockDetail order, or an empty list
        /// when StockDetail is null.
        /// </summary>
        private List<Stock> GetOldStockDetail(Product product, int wareHouseId)
        {
            List<Stock> oldData = new List<Stock>();
            if (product.StockDetail == null)
            {
                return oldData;
            }
            foreach (Stock entry in product.StockDetail)
            {
                if (entry.ItemId == product.ItemId && entry.WareHouseId == wareHouseId)
                {
                    oldData.Add(entry);
                }
            }
            return oldData;
        }

        /// <summary>
        /// Each positive entry becomes one line. Property names and quotes are stripped from the
        /// key and commas become underscores, so key "Color=Red,Size=L" with quantity 3 and unit
        /// "pcs" gives "Red_L (3pcs)".
        /// </summary>
        public static string BuildSalePropsText(Dictionary<string, double> props, string unit)
        {
            StringBuilder sb = new StringBuilder();
            foreach (string key in props.Keys)
            {
                if(props[key] <= 0){
                    continue;
                }
                Regex regExp = new Regex("([^=,]+)=|\"");
                sb.AppendLine(string.Format("{0} ({1}{2})", regExp.Replace(key, string.Empty).Replace(",", "_"), props[key], unit));
            }
            return sb.ToString();
        }
        #endregion

        /// <summary>
        /// Open-folder icon (index 1 of the list set in the constructor).
        /// </summary>
        private void treeView1_AfterExpand(object sender, TreeViewEventArgs e)
        {
            e.Node.ImageIndex = 1;
        }

        /// <summary>
        /// Closed-folder icon (index 0).
        /// </summary>
        private void treeView1_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            e.Node.ImageIndex = 0;
        }

        /// <summary>
        /// Expands the node, then rebinds only when the category actually changes. BindList reuses
        /// the cached products but still restarts the stock and checked-time requests. Rebuilding
        /// the rows discards typed counts and disables Save without asking.
        /// </summary>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            Utility.WriteLine(e.Node.Text + " is selected");
            if (!e.Node.IsExpanded)
            {
                e.Node.Expand();
            }
            int pid = (int)e.Node.Tag;
            if (pid != categoryId)
            {
                categoryId = pid;

                //不需要向Server请求了
                BindList();
            }
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            // Closing runs FrmStocktake_FormClosing, which asks for confirmation while Save is
            // enabled.
            Close();
        }

        private void FrmStocktake_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Only the stock worker is cancelled. The list and checked-time completions protect
            // themselves with their IsDisposed checks.
            if (requestStockWorker != null && requestStockWorker.IsBusy)
            {
                requestStockWorker.CancelAsync();
            }
            parent.ShowLastForm();
        }

        private void FrmStocktake_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Save being enabled is the marker for unsaved counts; cancelling the close keeps the
            // form and its edits.
            if (btnSave.Enabled)
            {
                if (!Utility.ShowConfirmDialog("有数据尚未保存，确认退出盘点吗？"))
                {
                    e.Cancel = true;
                }
            }
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // Rebinds from the cached list and reloads stock and times through BindList; the
            // product list itself is not requested again.
            this.isRefresh = true;
            BindProductList();
        }

        /// <summary>
        /// Kept across searches so the dialog keeps its state between uses; BindList resets
        /// FindNext.
        /// </summary>
        private DlgSearch dlgSearch;
        private void btnSearch_Click(object sender, EventArgs e)
        {
            if (dlgSearch == null)
            {
                dlgSearch = new DlgSearch();
                dlgSearch.DialogTitle = "查找产品";
                dlgSearch.FindLabel = "产品关键字";
                dlgSearch.FindNext = false;
            }
            DialogResult result = dlgSearch.ShowDialog(this);
            if (DialogResult.OK.Equals(result))
            {
                // The keyword is lower-cased once here; findProduct lower-cases each field it
                // compares.
                if (!findProduct(dlgSearch.Result.ToLower()))
                {
                    MessageBox.Show("没找到符合条件的产品");
                }
            }

        }

        private int lastFindPosition = 0;
        /// <summary>
        /// Hides every row that does not match and returns true when at least one row matches.
        /// Name, short name, code, model and brand match by substring, and the barcode only by
        /// exact text; SKU code and name match by substring, SKU barcode exactly. Keyword "ab"
        /// matches code "XAB-1". An empty keyword matches every row, because IndexOf("") is 0.
        /// </summary>
        private bool findProduct(string keyword)
        {
            bool found = false;
            if (AppCache.ProductList != null)
            {
                for (int i = 0; i < grdProduct.Rows.Count; i++)
                {
                    bool find = false;
                    Product product = grdProduct.Rows[i].Tag as Product;
                    if (product != null
                    && (product.Name.ToLower().IndexOf(keyword) >= 0
                        || product.ShortName.ToLower().IndexOf(keyword) >= 0
                        || product.Code.ToLower().IndexOf(keyword) >= 0
                        || product.Model.ToLower().IndexOf(keyword) >= 0
                        || product.Brand.ToLower().IndexOf(keyword) >= 0
                        || product.Barcode.ToLower().Equals(keyword)))
                    {
                        find = true;
                        found = true;
                    }
                    else if (product.SkuItems != null)
                    {
                        foreach (SkuItem item in product.SkuItems)
                        {
                            if (item.SkuCode.ToLower().IndexOf(keyword) >= 0
                                || item.SkuName.ToLower().IndexOf(keyword) >= 0
                                || (item.Barcode != null && item.Barcode.ToLower().Equals(keyword)))
                            {
                                find = true;
                                found = true;
                                break;
                            }
                        }
                    }
                    // Hidden rows are skipped by the export and by menuSyncRow; BindList adds the
                    // rows back visible.
                    grdProduct.Rows[i].Visible = find;
                }
                grdProduct.ClearSelection();
            }
            return found;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Line group number: every variant line from one warehouse cell shares a number, and
            // the counter advances once per such cell. Plain-product lines leave Group unset.
            int group = 0;
            // One StockForm per warehouse id, created on demand by CreateStockForm.
            Dictionary<int, StockForm> stockForms = new Dictionary<int, StockForm>();
            for (int r = 0; r < grdProduct.Rows.Count; r++)
            {
                // A row with any cell error is skipped entirely, including its valid warehouse
                // cells.
                if (CheckRowData(grdProduct.Rows[r]))
                {
                    Product product = grdProduct.Rows[r].Tag as Product;
                    for (int c = 8; c <= grdProduct.ColumnCount - 3; c++)
                    {
                        DataGridViewCell cell = grdProduct.Rows[r].Cells[c];
                        // A null or "loading.." cell skips the rest of this row's warehouse
                        // columns.
                        if (cell.Value == null || cell.Value.ToString().Equals("loading.."))
                        {//上次刷新还没有取得结果
                            break;
                        }
                        int whId = AppCache.WareHouseList[c - 8].WareHouseId;

                        // Locked cells hold products with variants; their per-variant counts are
                        // in the cell Tag.
                        if (cell.ReadOnly)
                        {
                            Dictionary<string, double> newData = new Dictionary<string, double>();
                            // A null Tag means no dialog was confirmed for this cell, so the empty
                            // map produces no lines.
                            if (cell.Tag != null)
                            {
                                newData = cell.Tag as Dictionary<string, double>;
                            }
                            //取该仓库修改前的库存，新增sku的仓库原库存应该是0
                            //跟原始值对比，写入差值
                            Dictionary<string, double> oldData = GetStockBeforeChange(cell.RowIndex, whId);
                            Dictionary<string, double> changedData = new Dictionary<string, double>();
                            // Only variants present in the new map are compared, and a variant
                            // with no old entry counts from 0. Variants absent from the new map
                            // produce no line.
                            foreach (string skuCode in newData.Keys)
                            {
                                string code = (string)skuCode;
                                double oldVal = 0;
                                if (oldData.ContainsKey(code))
                                {
                                    oldVal = oldData[code];
                                }
                                // For example, old 10 and new 12 differ, so the line is written; a
                                // change of 0.0000001 is treated as no change.
                                if (Math.Abs(newData[code] - oldVal) > 0.000001)
                                {
                                    changedData.Add(code, newData[code]);
                                }
                            }
                            // Changed variants go into this warehouse's form; group then advances,
                            // so the next changed cell starts a new number.
                            if (changedData.Count > 0)
                            {
                                //开收库单
                                CreateStockForm(stockForms, whId);
                                foreach (string skuCode in changedData.Keys)
                                {
                                    string code = (string)skuCode;
                                    StockFormDetail entry = new StockFormDetail();
                                    entry.ItemId = product.ItemId;
                                    entry.ItemName = product.Name;
                                    // The cost comes from the SKU in SKU mode and from the product
                                    // otherwise. A SKU code the product no longer lists takes the
                                    // product's cost.
                                    if (Utility.EnableSkuMode)
                                    {
                                        entry.SkuCode = code;
                                        // The SKU is looked up in the product's current SKU list
                                        // to get its cost.
                                        SkuItem sku = AppCache.FindSkuItem(product.SkuItems, entry.SkuCode);
                                        //补充成本值，避免盘点后再查看成本错误
                                        entry.Price = sku == null ? product.Cost : sku.Cost;
                                    }
                                    else
                                    {
                                        // The key string is turned back into property XML for the
                                        // line.
                                        entry.SpecProps = Prop.ToXml(DlgSelectProps.ParsePropFromString(code));
                                        //补充成本值，避免盘点后再查看成本错误
                                        entry.Price = product.Cost;
                                    }
                                    // Num carries the newly counted quantity and StockNum the
                                    // stored one. For a new count of 12, old 10 and price 3.5, the
                                    // line holds Num 12, StockNum 10 and Money 42.
                                    entry.Num = changedData[code];
                                    if (oldData.ContainsKey(code))
                                    {
                                        entry.StockNum = oldData[code];
                                    }
                                    else
                                    {
                                        entry.StockNum = 0;
                                    }
                                    // Variant lines are rounded to 6 decimals and get a neutral
                                    // discount: value 0, rate 1, discounted price and money equal
                                    // to the undiscounted ones.
                                    entry.Money = Math.Round(entry.Num * entry.Price, 6);
                                    entry.DiscountValue = 0;
                                    entry.DiscountRate = 1;
                                    entry.DiscountPrice = entry.Price;
                                    entry.DiscountMoney = entry.Money;
                                    entry.Group = group;
                                    stockForms[whId].Items.Add(entry);
                                }
                                group++;
                            }
                        }
                        else
                        {//没规格产品
                            // Plain product: the stored quantity comes from StockDetail with a
                            // null sku. Typed "7" against a stored 5 gives a line with Num 7,
                            // StockNum 5 and Money rounded to 2 decimals; discount and group
                            // fields are not set here.
                            double oldValue = GetStockByWH(product.StockDetail, whId, null);
                            if (Math.Abs(Utility.ParseDouble(cell.Value.ToString()) - oldValue) > 0.000001)
                            {
                                //开收库单
                                CreateStockForm(stockForms, whId);
                                StockFormDetail entry = new StockFormDetail();
                                entry.ItemId = product.ItemId;
                                entry.ItemName = product.Name;
                                entry.Num = Utility.ParseDouble(cell.Value.ToString());
                                entry.StockNum = oldValue;
                                entry.Price = product.Cost;
                                entry.Money = Math.Round(entry.Num * entry.Price, 2);
                                stockForms[whId].Items.Add(entry);
                            }
                        }
                    }//列结束
                }
            }//行结束
            // FrmStockAdjust receives all forms at once. Only OK rebinds the grid; any other
            // result leaves the counts in place and Save enabled.
            if (stockForms.Count > 0)
            {
                FrmStockAdjust dlg = new FrmStockAdjust(stockForms);
                DialogResult result = dlg.ShowDialog(this);
                if (DialogResult.OK.Equals(result))
                {
                    MessageBox.Show("盘点保存完毕");
                    BindProductList();
                    btnSave.Enabled = false;
                }
            }
            else
            {
                //无变化提示
                MessageBox.Show("没有修改数据，无需保存");
            }
        }

        /// <summary>
        /// Creates the form only on the first call for a warehouse; later calls reuse it. Its Code
        /// is the SaleBillCategory.StockItemSum name followed by yyyyMM from AppCache.SystemTime,
        /// and stock enters (IOType Input) the target warehouse.
        /// </summary>
        private static void CreateStockForm(Dictionary<int, StockForm> stockForms, int wareHouseId)
        {
            if (!stockForms.ContainsKey(wareHouseId))
            {
                StockForm stockForm = new StockForm();
                stockForm.Code = SaleBillCategory.StockItemSum.ToString() + AppCache.SystemTime.ToString("yyyyMM");
                stockForm.SBCID = (int)SaleBillCategory.StockItemSum;
                stockForm.SBCName = EnumCollection.GetEnumDescription(SaleBillCategory.StockItemSum);
                stockForm.OrganId = Utility.Ticket.OrganId;
                //这里不能写成0，与盘减的属性要区分开 ，是库存调整的方向标记
                stockForm.TradeType = 1;
                stockForm.IOType = (int)StorageIO.Input;
                stockForm.TargetWAID = wareHouseId;
                stockForm.OperatorId = Utility.Ticket.UserId;
                stockForm.Items = new List<StockFormDetail>();
                stockForms.Add(wareHouseId, stockForm);
            }
        }

        /// <summary>
        /// The stored per-variant quantities for one row and warehouse, keyed the same way as the
        /// dialog maps: SkuCode in SKU mode, otherwise the key built from the parsed SpecProps. It
        /// is empty for products with neither SpecProps nor SkuItems, and entries with an empty key
        /// are skipped. A later entry overwrites an earlier one with the same key.
        /// </summary>
        private Dictionary<string, double> GetStockBeforeChange(int rowIndex, int wareHouseId)
        {
            Dictionary<string, double> oldData = new Dictionary<string, double>();
            Product product = grdProduct.Rows[rowIndex].Tag as Product;
            if (product.SpecProps != null || product.SkuItems != null)
            {
                List<Stock> oldStocks = GetOldStockDetail(product, wareHouseId);
                foreach (Stock entry in oldStocks)
                {
                    string key = null;
                    if (Utility.EnableSkuMode)
                    {
                        key = entry.SkuCode;
                    }
                    else
                    {
                        key = DlgSelectProps.ParseKeyFromProps(Prop.ParseXml(entry.SpecProps));
                    }
                    if (!string.IsNullOrEmpty(key))
                    {
                        oldData[key] = entry.EndNum;
                    }
                }
            }
            return oldData;
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            // The help target depends on the TopOnlineApp setting: one fixed page, or the adjust
            // page under the configured help URL.
            if(Settings.Default.TopOnlineApp)
            {
                Utility.ProcessStart("http://bangpai.taobao.com/group/thread/14548309-264823563.htm");
            }
            else
            {
                Utility.ProcessStart(Settings.Default.HelpURL + "adjust.htm");
            }
        }

        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // This hidden menu item carries the Ctrl+F shortcut and forwards it to the search
            // button.
            btnSearch_Click(btnSearch, e);
        }

        private void itemFromExcel_Click(object sender, EventArgs e)
        {
            this.ImportFromExcel();
        }

        private void menuItemPDJ_Click(object sender, EventArgs e)
        {
            this.ImportFromPDJ();
        }

        #region 从盘点机|扫描设备导入记录
        /// <summary>
        /// Shared by both import flows. It is cleared when either dialog opens, filled by the
        /// OnImport handlers, and submitted by the completion handlers.
        /// </summary>
        List<Stock> ImportItems = new List<Stock>();
        /// <summary>
        /// Scanner-file import of barcode and quantity pairs. The dialog needs at least two
        /// columns, and both fields are required; all handlers run while the modal dialog is open.
        /// </summary>
        public void ImportFromPDJ()
        {
            DlgImportExcel dialog = new DlgImportExcel();
            //用完整URL避免报404
            dialog.TemplateUrl = Utility.HelpPortal + "stock_pdj_template.xls";
            dialog.MinColumnCount = 2;

            dialog.DestFields = new List<ImportField>();
            dialog.DestFields.Add(new ImportField("Barcode", "条形码", true));
            dialog.DestFields.Add(new ImportField("Num", "数量", true));
            dialog.OnRowValidate += new DlgImportExcel.OnRowValidateEventHandler(dialogPDJ_OnRowValidate);
            dialog.OnImport += new DlgImportExcel.OnImportEventHandler(dialogPDJ_OnImport);
            dialog.OnImportCompleted += new DlgImportExcel.OnImportCompletedEventHandler(dialogPDJ_OnImportCompleted);
            ImportItems.Clear();

            dialog.ShowDialog();
            Utility.WriteLine("dialog.SuccessRows:" + dialog.SuccessRows);
        }
        /// <summary>
        /// Empty barcodes, barcodes that match no product and badly formed quantities mark the row
        /// as not importable (a quantity that does not parse would otherwise be imported as 0).
        /// </summary>
        private void dialogPDJ_OnRowValidate(DataGridView sender, DataGridViewRowEventArgs e)
        {
            // Only columns mapped to a field (non-null Tag) are checked. Any failure sets cell and
            // row error text and the error background, which DlgImportExcel.GetCellData later
            // reports as Error "1".
            for (int i = 0; i < e.Row.Cells.Count; i++)
            {
                if (sender.Columns[i].Tag == null)
                {
                    continue;
                }
                string value = e.Row.Cells[i].Value.ToString().Trim();
                switch (sender.Columns[i].Tag.ToString())
                {
                    case "Barcode":
                        if (value.Length <= 0)
                        {
                            e.Row.Cells[i].ErrorText = "数据不能为空";
                            e.Row.ErrorText = "本行数据有严重错误，将不会被导入";
                            e.Row.DefaultCellStyle.BackColor = DlgImportExcel.ERROR_BGCOLOR;
                        }
                        else
                        {
                            // A barcode with no matching enabled product, or SKU in SKU mode,
                            // makes the row fail.
                            object obj = ScanProductBarcode(value);
                            if (obj == null)
                            {
                                e.Row.Cells[i].ErrorText = string.Format("未找到条码{0}对应的产品", value);
                                e.Row.ErrorText = "本行数据有严重错误，将不会被导入";
                                e.Row.DefaultCellStyle.BackColor = DlgImportExcel.ERROR_BGCOLOR;
                            }
                        }
                        break;
                    case "Num":
                        if (value.Length <= 0)
                        {
                            e.Row.Cells[i].ErrorText = "数据不能为空";
                            e.Row.ErrorText = "本行数据有严重错误，将不会被导入";
                            e.Row.DefaultCellStyle.BackColor = DlgImportExcel.ERROR_BGCOLOR;
                        }
                        else
                        {
                            // The quantity must match the shared "num" pattern from
                            // FormatTextBox.matchExpSet.
                            Regex r = new Regex(FormatTextBox.matchExpSet["num"]);
                            if (!r.IsMatch(value))
                            {
                                e.Row.Cells[i].ErrorText = "格式错误";
                                e.Row.ErrorText = "本行数据有严重错误，将不会被导入";
                                e.Row.DefaultCellStyle.BackColor = DlgImportExcel.ERROR_BGCOLOR;
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Returns the first cached match: a Product for a plain product whose barcode equals the
        /// value, or, in SKU mode, a SkuItem whose barcode equals it. Products with Enable "0" are
        /// skipped; BindList instead requires "1". Products with SpecProps but no SkuItems never
        /// match.
        /// </summary>
        private object ScanProductBarcode(string barcode)
        {
            foreach (Product product in AppCache.ProductList)
            {
                if (product.Enable.Equals("0"))
                {
                    continue;
                }
                else if (product.SkuItems == null && string.IsNullOrEmpty(product.SpecProps))
                {
                    if (product.Barcode.Equals(barcode))
                    {
                        return product;
                    }
                }
                else
                {
                    //多规格
                    if (product.SkuItems != null && Utility.EnableSkuMode)
                    {
                        foreach (SkuItem sku in product.SkuItems)
                        {
                            // Writes the owning product's ItemId into the cached SkuItem so the
                            // caller can read it from the returned object.
                            if (sku.Barcode != null && sku.Barcode.Equals(barcode))
                            {
                                //为了传输方便
                                sku.ItemId = product.ItemId;
                                return sku;//注意id在Sku中
                            }
                        }
                    }
                }//end else
            }
            return null;
        }

        /// <summary>
        /// 不合格的行会自动跳过，只进行必要的检查
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dialogPDJ_OnImport(BackgroundWorker sender, ImportEventArgs e)
        {
            // Rows flagged during validation are rejected; other rows have their barcode looked up
            // again.
            if ("1".Equals(DlgImportExcel.GetCellData(e.DataRow, "Error")))
            {
                e.IsError = true;
                e.ErrorMsg = "本行数据有严重错误，将不会被导入";
                return;
            }

            Stock stock = new Stock();
            string barcode = DlgImportExcel.GetCellData(e.DataRow, "Barcode");
            //查找ID
            object obj = ScanProductBarcode(barcode);
            if (obj != null)
            {
                // A Product gives only the item id; a SkuItem also gives its SKU code.
                if (obj is Product)
                {
                    Product product = obj as Product;
                    stock.ItemId = product.ItemId;
                }
                else
                {
                    SkuItem sku = obj as SkuItem;
                    stock.ItemId = sku.ItemId;
                    stock.SkuCode = sku.SkuCode;
                }
                string num = DlgImportExcel.GetCellData(e.DataRow, "Num");
                // An empty quantity leaves EndNum at the Stock default.
                if (num.Length > 0)
                {
                    stock.EndNum = Utility.ParseDouble(num);
                }
                ImportItems.Add(stock);
                e.IsError = false;
            }
            else
            {
                e.IsError = true;
                e.ErrorMsg = string.Format("未找到条码{0}对应的产品", barcode);
            }
        }

        /// <summary>
        /// Asks for the target warehouse and whether to clear that warehouse's stock first.
        /// Cancelling empties ImportItems. Declining the clear confirmation returns without
        /// submitting, and the items then stay until the next import opens.
        /// </summary>
        private void dialogPDJ_OnImportCompleted(object sender, ImportCompletedEventArgs e)
        {
            if (ImportItems != null && ImportItems.Count > 0)
            {
                int whId = 0;
                bool clearOldStocks = false;
                DlgImportStockTo setDialog = new DlgImportStockTo();
                if (DialogResult.OK.Equals(setDialog.ShowDialog(this)))
                {
                    whId = setDialog.WareHouseId;
                    clearOldStocks = setDialog.ClearOldStocks;
                }
                else
                {
                    ImportItems.Clear();
                    return;
                }
                if (clearOldStocks)
                {
                    if (!Utility.ShowConfirmDialog("继续将先清除该仓库原有库存，并导入新的数据？"))
                    {
                        return;
                    }
                }
                SubmitImportItems(ImportItems, whId, clearOldStocks);//清除原有库存由服务器完成
            }
        }
        #endregion

        #region 从Excel导入记录
        /// <summary>
        /// Excel import of code, SKU code or spec properties (depending on mode), and quantity. The
        /// template and the second field follow Utility.EnableSkuMode.
        /// </summary>
        public void ImportFromExcel()
        {
            DlgImportExcel dialog = new DlgImportExcel();
            //用完整URL避免报404
            if (Utility.EnableSkuMode)
            {
                dialog.TemplateUrl = Utility.HelpPortal + "stock_sku_template.xls";
            }
            else
            {
                dialog.TemplateUrl = Utility.HelpPortal + "stock_template.xls";
            }

            dialog.DestFields = new List<ImportField>();
            dialog.DestFields.Add(new ImportField("Code", "产品编号", true));
            if (Utility.EnableSkuMode)
            {
                dialog.DestFields.Add(new ImportField("SkuCode", "Sku编码", false));
            }
            else
            {
                dialog.DestFields.Add(new ImportField("SpecProps", "规格属性", false));
            }
            dialog.DestFields.Add(new ImportField("Num", "数量", true));
            dialog.OnRowValidate += new DlgImportExcel.OnRowValidateEventHandler(dialog_OnRowValidate);
            dialog.OnImport += new DlgImportExcel.OnImportEventHandler(dialog_OnImport);
            dialog.OnImportCompleted += new DlgImportExcel.OnImportCompletedEventHandler(dialog_OnImportCompleted);
            ImportItems.Clear();

            dialog.ShowDialog();
            Utility.WriteLine("dialog.SuccessRows:" + dialog.SuccessRows);
        }

        /// <summary>
        /// Same flow as dialogPDJ_OnImportCompleted: choose the warehouse, optionally confirm
        /// clearing, then submit.
        /// </summary>
        private void dialog_OnImportCompleted(object sender, ImportCompletedEventArgs e)
        {
            if (ImportItems != null && ImportItems.Count > 0)
            {
                int whId = 0;
                bool clearOldStocks = false;
                DlgImportStockTo setDialog = new DlgImportStockTo();
                if (DialogResult.OK.Equals(setDialog.ShowDialog(this)))
                {
                    whId = setDialog.WareHouseId;
                    clearOldStocks = setDialog.ClearOldStocks;
                }
                else
                {
                    ImportItems.Clear();
                    return;
                }
                if (clearOldStocks)
                {
                    if (!Utility.ShowConfirmDialog("继续将先清除该仓库原有库存，并导入新的数据？"))
                    {
                        return;
                    }
                }
                SubmitImportItems(ImportItems, whId, clearOldStocks);//清除原有库存由服务器完成
            }
        }

        /// <summary>
        /// Same marking scheme as the scanner validation. Code, SkuCode and Num are checked, and
        /// SpecProps is checked as part of the Code case.
        /// </summary>
        private void dialog_OnRowValidate(DataGridView sender, DataGridViewRowEventArgs e)
        {
            for (int i = 0; i < e.Row.Cells.Count; i++)
            {
                if (sender.Columns[i].Tag == null)
                {
                    continue;
                }
                string value = e.Row.Cells[i].Value.ToString().Trim();
                switch (sender.Columns[i].Tag.ToString())
                {
                    case "Code":
                        if (value.Length <= 0)
                        {
                            e.Row.Cells[i].ErrorText = "数据不能为空";
                            e.Row.ErrorText = "本行数据有严重错误，将不会被导入";
                            e.Row.DefaultCellStyle.BackColor = DlgImportExcel.ERROR_BGCOLOR;
                        }
                        else
                        {
                            // Code is checked with GetSolidProductByCode, while the SkuCode case
                            // and dialog_OnImport use GetProductByCode.
                            Product product = AppCache.GetSolidProductByCode(value);
                            if (product == null)
                            {
                                e.Row.Cells[i].ErrorText = string.Format("未找到编号为{0}的产品", value);
                                e.Row.ErrorText = "本行数据有严重错误，将不会被导入";
                                e.Row.DefaultCellStyle.BackColor = DlgImportExcel.ERROR_BGCOLOR;
                            }
                            else
                            {
                                // Spec properties are read from column i + 1, which relies on
                                // SpecProps following Code, as in DestFields.
                                if (!Utility.EnableSkuMode && product.SpecProps != null)
                                {
                                    List<CustomProperty> cat = Utility.ParseSalePropsXml(product.SpecProps);
                                    if (e.Row.Cells[i + 1].Value.ToString().Trim().Length <= 0)
                                    {
                                        e.Row.Cells[i + 1].ErrorText = string.Format("规格属性不能为空，正确的如：{0}", FrmTakeOut.BuildDemoSpecPropsText(cat));
                                        e.Row.ErrorText = "本行数据有严重错误，将不会被导入";
                                        e.Row.DefaultCellStyle.BackColor = DlgImportExcel.ERROR_BGCOLOR;
                                    }
                                    else
                                    {
                                        // "Color=Red,Size:L" gives two pairs. Each key must name a
                                        // property that has options, and its value must equal one
                                        // of that property's option texts. Empty segments, such as
                                        // after a trailing comma, are skipped.
                                        string[] propsKeyValues = e.Row.Cells[i + 1].Value.ToString().Trim().Split(',');
                                        foreach (string propKeyValue in propsKeyValues)
                                        {
                                            if(propKeyValue.Length <=0)
                                            {
                                                continue;
                                            }
                                            string[] pair = propKeyValue.Split('=');
                                            if (pair.Length != 2)
                                            {
                                                // "=" is tried first and ":" second. "a=b=c" splits
                                                // into three parts on "=" and one on ":", so it is a
                                                // format error.
                                                pair = propKeyValue.Split(':');
                                            }
                                            if (pair.Length != 2)
                                            {
                                                e.Row.Cells[i + 1].ErrorText = string.Format("规格属性格式有误，正确的如：{0}", FrmTakeOut.BuildDemoSpecPropsText(cat));
                                                e.Row.ErrorText = "本行数据有严重错误，将不会被导入";
                                                e.Row.DefaultCellStyle.BackColor = DlgImportExcel.ERROR_BGCOLOR;
                                                // A format error stops checking the remaining pairs.
                                                // A not-found value does not stop the loop, so a
                                                // later pair may overwrite the cell's error text.
                                                break;
                                            }
                                            else
                                            {
                                                string key = pair[0];
                                                bool found = false;
                                                foreach (CustomProperty items in cat)
                                                {
                                                    if (items.Options.Count > 0 && items.Name.Equals(key))
                                                    {
                                                        foreach (Option option in items.Options)
                                                        {
                                                            if (option.Text.Equals(pair[1]))
                                                            {
                                                                found = true;
                                                                break;
                                                            }
                                                        }
                                                        if (found)
                                                        {
                                                            break;
                                                        }
                                                    }
                                                }
                                                if (!found)
                                                {
                                                    e.Row.Cells[i + 1].ErrorText = string.Format("本产品不存在此规格属性，正确的如：{0}", FrmTakeOut.BuildDemoSpecPropsText(cat));
                                                    e.Row.ErrorText = "本行数据有严重错误，将不会被导入";
                                                    e.Row.DefaultCellStyle.BackColor = DlgImportExcel.ERROR_BGCOLOR;
                                                }
                                            }
                                        }//所有属性循环结束
                                    }
                                }
                            }
                        }
                        break;
                    // Reads the product code from column i - 1, the Code column just before it.
                    case "SkuCode":
                        // An empty SKU code is an error only when the product has SKUs.
                        if (value.Length <= 0)
                        {
                            Product product = AppCache.GetProductByCode(e.Row.Cells[i - 1].Value.ToString().Trim());
                            if (product != null && product.SkuItems != null && product.SkuItems.Count > 0)
                            {
                                e.Row.Cells[i].ErrorText = "数据不能为空";
                                e.Row.ErrorText = "本行数据有严重错误，将不会被导入";
                                e.Row.DefaultCellStyle.BackColor = DlgImportExcel.ERROR_BGCOLOR;
                            }
                        }
                        else
                        {
                            Product product = AppCache.GetProductByCode(e.Row.Cells[i - 1].Value.ToString().Trim());
                            // An unknown product raises no SKU error here; the Code column reports
                            // it.
                            if (product != null)
                            {
                                SkuItem skuItem = AppCache.FindSkuItem(product.SkuItems, value);
                                if (skuItem == null)
                                {
                                    e.Row.Cells[i].ErrorText = string.Format("SKU编码\"{0}\"不存在", value);
                                    e.Row.ErrorText = "本行数据有严重错误，将不会被导入";
                                    e.Row.DefaultCellStyle.BackColor = DlgImportExcel.ERROR_BGCOLOR;
                                }
                            }
                        }
                        break;
                    case "Num":
                        if (value.Length <= 0)
                        {
                            e.Row.Cells[i].ErrorText = "数据不能为空";
                            e.Row.ErrorText = "本行数据有严重错误，将不会被导入";
                            e.Row.DefaultCellStyle.BackColor = DlgImportExcel.ERROR_BGCOLOR;
                        }
                        else
                        {
                            Regex r = new Regex(FormatTextBox.matchExpSet["num"]);
                            if (!r.IsMatch(value))
                            {
                                e.Row.Cells[i].ErrorText = "格式错误";
                                e.Row.ErrorText = "本行数据有严重错误，将不会被导入";
                                e.Row.DefaultCellStyle.BackColor = DlgImportExcel.ERROR_BGCOLOR;
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// 不合格的行会自动跳过，只进行必要的检查
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dialog_OnImport(BackgroundWorker sender, ImportEventArgs e)
        {
            // Rows flagged during validation are rejected. For the rest, the product is looked up
            // by code again.
            if ("1".Equals(DlgImportExcel.GetCellData(e.DataRow, "Error")))
            {
                e.IsError = true;
                e.ErrorMsg = "本行数据有严重错误，将不会被导入";
                return;
            }
            Stock stock = new Stock();
            string code = DlgImportExcel.GetCellData(e.DataRow, "Code");
            Product product = AppCache.GetProductByCode(code);
            if (product != null)
            {
                stock.ItemId = product.ItemId;
                // In SKU mode an empty SKU code becomes null. Otherwise the spec text is expanded
                // by FrmTakeOut.BuildFullSpecProp.
                if (Utility.EnableSkuMode)
                {
                    string skuCode = DlgImportExcel.GetCellData(e.DataRow, "SkuCode");
                    if (!string.IsNullOrEmpty(skuCode))
                    {
                        stock.SkuCode = skuCode;
                    }
                    else
                    {
                        stock.SkuCode = null;
                    }
                }
                else
                {
                    stock.SpecProps = FrmTakeOut.BuildFullSpecProp(DlgImportExcel.GetCellData(e.DataRow, "SpecProps"));
                }
                string num = DlgImportExcel.GetCellData(e.DataRow, "Num");
                // An empty quantity leaves EndNum at the Stock default.
                if (num.Length > 0)
                {
                    stock.EndNum = Utility.ParseDouble(num);
                }
                ImportItems.Add(stock);
                e.IsError = false;
            }
            else
            {
                e.IsError = true;
                e.ErrorMsg = string.Format("编号为：{0}的产品不存在", code);
            }
        }

        /// <summary>
        /// Stamps the chosen warehouse on every item, then posts the list from a local worker; the
        /// list object itself is handed to the worker.
        /// </summary>
        private void SubmitImportItems(List<Stock> importItems, int whId, bool clearOldStocks)
        {
            Utility.ShowWait(this);
            foreach(Stock stock in importItems)
            {
                stock.WareHouseId = whId;
            }
            //异步
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(requestAddWorker_DoWork);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.requestAddWorker_RunWorkerCompleted);
            worker.RunWorkerAsync(new object[] { importItems, clearOldStocks });
        }

        /// <summary>
        /// param1 is the item list as JSON, GZip-compressed by GZipWrapper. param2 is "1" when the
        /// server should clear the warehouse's old stock first, "0" otherwise.
        /// </summary>
        private void requestAddWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            object[] args = e.Argument as object[];
            MyWebClient wc = new MyWebClient();
            wc.Encoding = Encoding.UTF8;
            NameValueCollection param = new NameValueCollection();
            param.Add("service", "StockService");
            param.Add("action", "ImportStocksGZip");
            param.Add("param1", GZipWrapper.Compress(JsonConvert.SerializeObject(args[0] as List<Stock>)));
            param.Add("param2", (bool)args[1] ? "1" : "0");
            ResponseResult result = new ResponseResult();
            result.Text = wc.Post(Utility.GetHttpServerAddress(), param);
            result.Status = wc.StatusCode;
            wc = null;
            e.Result = result;
        }

        /// <summary>
        /// On success the response text is shown as the imported count, and the grid is rebound so
        /// stock is reloaded.
        /// </summary>
        private void requestAddWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.IsDisposed)
            {
                return;
            }
            ResponseResult result = e.Result as ResponseResult;
            Utility.CancelWait(this);
            ResponseError error = null;
            if (result.Status.Equals(HttpStatusCode.OK))
            {
                //调用成功，解析返回值
                error = Utility.ParseError(result.Text);
                if (error == null)
                {
                    MessageBox.Show("成功导入" + result.Text + "个库存");
                    BindProductList();
                }
                else
                {
                    Utility.ShowError(error);
                }
            }
            else
            {
                Utility.ShowError(Utility.ParseError(result.Status));
            }
        }
        #endregion

        /// <summary>
        /// With unsaved counts, answering yes runs the save and returns without opening sync;
        /// answering no opens sync with the unsaved counts still unsaved.
        /// </summary>
        private void menuSyncRow_Click(object sender, EventArgs e)
        {
            if (btnSave.Enabled)
            {
                if (Utility.ShowQuestionDialog("有数据尚未保存，是否先保存再同步？"))
                {
                    btnSave_Click(sender, e);
                    return;
                }
            }
            if (grdProduct.SelectedCells.Count > 0)
            {
                List<int> itemIds = new List<int>();
                // Collects distinct item ids from the rows of all selected cells, skipping hidden
                // rows.
                for (int i = 0; i < grdProduct.SelectedCells.Count; i++)
                {
                    int rowIndex = grdProduct.SelectedCells[i].RowIndex;
                    DataGridViewRow row = grdProduct.Rows[rowIndex];
                    if (!row.Visible)
                    {
                        continue;
                    }
                    Product product = grdProduct.Rows[rowIndex].Tag as Product;
                    if (!itemIds.Contains(product.ItemId))
                    {
                        itemIds.Add(product.ItemId);
                    }
                }
                if (itemIds.Count > 0)
                {
                    //过滤出哪些组合产品包含了这些产品
                    List<int> refIds = new List<int>();
                    // Adds every cached component product that lists one of these items. A
                    // component product containing two selected items is added twice: items 4 and
                    // 9 both in 20 give [20, 20].
                    foreach (int itemId in itemIds)
                    {
                        foreach (Product product in AppCache.ProductList)
                        {
                            if (product.IsComponent == 1 && product.ComponentList != null)
                            {
                                foreach (Evmenia.DranoNo.DataProviders.Entities.Component c in product.ComponentList)
                                {
                                    if (c.CompItemId == itemId)
                                    {
                                        refIds.Add(product.ItemId);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    itemIds.AddRange(refIds);

                    //显示同步界面
                    FrmSynctotaobao form = new FrmSynctotaobao(parent);//必须带参数执行构造方法
                    form.PreselectedItemIds = itemIds;
                    form.MdiParent = parent;
                    form.Show();
                    form.WindowState = FormWindowState.Maximized;
                }
            }
        }

        /// <summary>
        /// Selects whole rows whose checked-time text equals lastDate and deselects the rest, then
        /// reuses menuSyncRow_Click. When lastDate is still empty, the rows with an empty time text
        /// are the ones selected.
        /// </summary>
        private void menuSyncNear_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < grdProduct.Rows.Count; i++)
            {
                if (lastDate.Equals(grdProduct.Rows[i].Cells["colCheckedTime"].Value))
                {
                    grdProduct.Rows[i].Selected = true;
                }
                else
                {
                    grdProduct.Rows[i].Selected = false;
                }
            }
            this.menuSyncRow_Click(sender, e);
        }

        private void menuSyncAll_Click(object sender, EventArgs e)
        {
            // Same save-first prompt as menuSyncRow_Click; answering yes saves and returns without
            // opening sync.
            if (btnSave.Enabled)
            {
                if (Utility.ShowQuestionDialog("有数据尚未保存，是否先保存再同步？"))
                {
                    btnSave_Click(sender, e);
                    return;
                }
            }
            Welcome.ShowFrmSynctotaobao(parent);
        }
        
        /// <summary>
        /// Opens the stock log for the product in the row of the first selected cell.
        /// </summary>
        private void btnStockLog_Click(object sender, EventArgs e)
        {
            //显示详细界面
            if (grdProduct.SelectedCells.Count > 0)
            {
                int rowIndex = grdProduct.SelectedCells[0].RowIndex;
                Product product = grdProduct.Rows[rowIndex].Tag as Product;

                FrmStockLog form = new FrmStockLog(parent);//必须带参数执行构造方法
                form.MdiParent = parent;
                form.Product = product;
                form.Show();
                form.WindowState = FormWindowState.Maximized;
            }
            else
            {
                MessageBox.Show("请选择要查询的产品");
            }
        }

        private void btnExportToExcel_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "Excel文件|*.xls;*.xlsx";
            dlg.AddExtension = true;
            dlg.DefaultExt = ".xls";
            dlg.FileName = "库存统计_" + AppCache.SystemTime.ToString("yyyy-MM-dd");
            dlg.CheckPathExists = true;

            if (DialogResult.OK.Equals(dlg.ShowDialog(this)))
            {
                string fileName = dlg.FileName;
                // The empty workbook resource is first copied to the chosen path; if that fails,
                // Utility reports it and the export stops.
                if (!Utility.SaveResourceToFile(Resources.oledb_empty, fileName))
                {
                    //失败了提示会在Utility里完成
                    return;
                }
                dlg.Dispose();
                DataSet ds = new DataSet();
                ds.Tables.Add("库存统计");
                // SKU mode gives three text columns plus SKU code and SKU name; otherwise three
                // plus one spec column. Then come cost, total and one column per warehouse, so SKU
                // mode with 2 warehouses has 9 columns.
                ds.Tables[0].Columns.Add("产品编号");
                ds.Tables[0].Columns.Add("产品名称");
                ds.Tables[0].Columns.Add("货架编号");
                if (Utility.EnableSkuMode)
                {
                    ds.Tables[0].Columns.Add("Sku编码");
                    ds.Tables[0].Columns.Add("Sku名称");
                }
                else
                {
                    ds.Tables[0].Columns.Add("规格属性");
                }
                ds.Tables[0].Columns.Add("库存成本", typeof(double));
                ds.Tables[0].Columns.Add("总库存", typeof(double));
                for (int i = 0; i < AppCache.WareHouseList.Count; i++)
                {
                    ds.Tables[0].Columns.Add(AppCache.WareHouseList[i].Name, typeof(double));
                }

                //导出excel            
                for (int j = 0; j < grdProduct.Rows.Count; j++)
                {
                    // Hidden rows, such as those filtered out by a search, are not exported.
                    if (!grdProduct.Rows[j].Visible)
                    {
                        continue;
                    }
                    Product product = grdProduct.Rows[j].Tag as Product;
                    // Products with SKUs, or non-SKU-mode products with spec properties, expand
                    // into one row per variant; all others export as one row.
                    if (product != null && ((product.SkuMode == 0 && !string.IsNullOrEmpty(product.SpecProps)) || product.SkuItems != null))
                    {
                        if (product.SkuItems != null)
                        {
                            foreach (SkuItem item in product.SkuItems)
                            {
                                List<Object> rowData = new List<Object>();
                                rowData.Add(grdProduct.Rows[j].Cells[0].Value);
                                rowData.Add(grdProduct.Rows[j].Cells[1].Value);
                                // An empty SKU shelf falls back to the product's shelf.
                                rowData.Add(string.IsNullOrEmpty(item.Shelf) ? product.Shelf : item.Shelf);
                                rowData.Add(item.SkuCode);
                                rowData.Add(item.SkuName);
                                List<double> plist = new List<double>();
                                double pt = 0, totalCost = 0;
                                for (int k = 0; k < AppCache.WareHouseList.Count; k++)
                                {
                                    double stock = GetStockByWH(product.StockDetail, AppCache.WareHouseList[k].WareHouseId, item.SkuCode);
                                    plist.Add(stock);
                                    pt += stock;
                                    // For an SKU with cost 2.5 and stocks 4 and 6, the row gets
                                    // total 10 and cost 25, rounded to 2 decimals.
                                    totalCost += stock * item.Cost;
                                }
                                // When the view-cost check returns true, cost is written as 0.
                                if (Utility.CheckOperation((int)OperationCode.产品资料_查看成本价))
                                {
                                    rowData.Add(0);
                                }
                                else
                                {
                                    rowData.Add(Math.Round(totalCost, 2));
                                }
                                rowData.Add(pt);
                                foreach (double stock in plist)
                                {
                                    rowData.Add(stock);
                                }
                                ds.Tables[0].Rows.Add(rowData.ToArray());
                            }
                        }
                        else if (product.SkuMode == 0)
                        {
                            // One row per key from TileSaleProps with AppCache.Plat.V; the key
                            // itself fills the spec column.
                            List<string> skuCodes = Utility.TileSaleProps(product, AppCache.Plat.V);
                            foreach (string vid in skuCodes)
                            {
                                List<Object> rowData = new List<Object>();
                                rowData.Add(grdProduct.Rows[j].Cells[0].Value);
                                rowData.Add(grdProduct.Rows[j].Cells[1].Value);
                                rowData.Add(product.Shelf);
                                rowData.Add(vid);
                                if (Utility.EnableSkuMode)
                                {
                                    // SKU mode has a SKU name column as well.
                                    rowData.Add(string.Empty);
                                }
                                List<double> plist = new List<double>();
                                double pt = 0, totalCost = 0;
                                for (int k = 0; k < AppCache.WareHouseList.Count; k++)
                                {
                                    double stock = GetStockByWH(product.StockDetail, AppCache.WareHouseList[k].WareHouseId, vid);
                                    plist.Add(stock);
                                    pt += stock;
                                }
                                // Spec-variant rows value the variant total at the product cost.
                                totalCost = pt * product.Cost;
                                if (Utility.CheckOperation((int)OperationCode.产品资料_查看成本价))
                                {
                                    rowData.Add(0);
                                }
                                else
                                {
                                    rowData.Add(Math.Round(totalCost, 2));
                                }
                                rowData.Add(pt);
                                foreach (double stock in plist)
                                {
                                    rowData.Add(stock);
                                }
                                ds.Tables[0].Rows.Add(rowData.ToArray());
                            }
                        }
                    }
                    else
                    {
                        // Plain rows take their total from cell 7 and their warehouse values from
                        // cells 8 onwards. Cost is total times product.Cost, not rounded.
                        List<Object> rowData = new List<Object>();
                        rowData.Add(grdProduct.Rows[j].Cells[0].Value);
                        rowData.Add(grdProduct.Rows[j].Cells[1].Value);
                        if (product != null)
                        {
                            rowData.Add(product.Shelf);
                        }
                        else
                        {
                            rowData.Add(string.Empty);
                        }
                        if (Utility.EnableSkuMode)
                        {
                            rowData.Add(string.Empty);
                            rowData.Add(string.Empty);
                        }
                        else
                        {
                            rowData.Add(string.Empty);
                        }
                        double num = Utility.ParseDouble(grdProduct.Rows[j].Cells[7].Value.ToString());
                        if (Utility.CheckOperation((int)OperationCode.产品资料_查看成本价))
                        {
                            rowData.Add(0);
                        }
                        else
                        {
                            rowData.Add(num * product.Cost);
                        }
                        rowData.Add(num);
                        for (int i = 0; i < AppCache.WareHouseList.Count; i++)
                        {
                            rowData.Add(grdProduct.Rows[j].Cells[8 + i].Value);
                        }
                        ds.Tables[0].Rows.Add(rowData.ToArray());
                    }
                }
                try
                {
                    // Any exception from writing the file is shown as a failure message, and the
                    // DataSet is disposed in both cases.
                    ExcelManager.ExportExcelWithMyXls(ds, fileName);
                    MessageBox.Show("导出成功！");
                }
                catch (Exception ex)
                {
                    MessageBox.Show("导出失败：" + ex.Message);
                }
                finally
                {
                    ds.Dispose();
                }
            }
        }
    }
}
