/*
 * Shows the organisation's product categories as a tree and lets the user add, edit, delete,
 * refresh and import them. Each load posts a list request to the HTTP server on a background
 * worker, and the completion handler checks both the status and the body for errors. Only then
 * does bindList rebuild AppCache.ProductCategoryList and the tree from the flat list by ParentId,
 * under a fixed root whose id is 1. Deletes and successful imports end by calling LoadData again.
 * selectedCategoryId carries the last selection across reloads and is the default parent for
 * imported categories. A Taobao import fetches the seller's categories, lets the user pick some in
 * a dialog, then creates them one by one on the server, mapping Taobao parent ids to the newly
 * created ids.
 */
namespace Evmenia.DranoNo.Windows.WinForms
{
    using Evmenia.DranoNo.DataProviders.Entities;
    using Evmenia.DranoNo.Windows;
    using Evmenia.DranoNo.Windows.Entities;
    using Evmenia.DranoNo.Windows.Properties;
    using Evmenia.DranoNo.Windows.Trans;
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Drawing;
    using System.Net;
    using System.Text;
    using System.Windows.Forms;
    using Top.Api.Request;
    using Top.Api.Response;
    using Top.Api.Domain;
    using Evmenia.DranoNo.Components.Enumerations;

    public class TabProductCategory : UserControl
    {
        private IContainer components = null;
        /// <summary>
        /// Created on the first import and then reused; ImportCatetory ignores a new import while
        /// it is busy.
        /// </summary>
        private BackgroundWorker requestImportWorker = null;
        /// <summary>
        /// Created on the first Taobao fetch and then reused; LoadTaobaoData ignores a new fetch
        /// while it is busy.
        /// </summary>
        private BackgroundWorker requestTaobaoWorker = null;
        /// <summary>
        /// Index 0 holds the closed-folder image and index 1 the open one. The expand and collapse
        /// handlers set ImageIndex to these numbers, so the add order in the constructor matters.
        /// </summary>
        private ImageList iconList = new ImageList();
        private bool isRefresh = false;
        /// <summary>
        /// Id of the last selected category, starting at 1, the root. bindList reselects it after
        /// every reload, and findParentId uses it as the parent for imported categories whose
        /// parent was not imported.
        /// </summary>
        private int selectedCategoryId = 1;
        private TreeView treeView1;
        private ToolStripButton btnDelete;
        private ToolStripButton btnBack;
        private ToolStripButton btnRefresh;
        private ToolStripButton btnHelp;
        private ToolStripButton btnEdit;
        private ToolStrip toolStrip1;
        private ToolStripButton btnAdd;
        /// <summary>
        /// True until the first bindList. It lets that first bind skip refreshing the product tab.
        /// </summary>
        private bool firstTime = true;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripDropDownButton ddlImport;
        private ToolStripMenuItem itemFromTaobao;
        /// <summary>
        /// Host form, used here only to set the status text.
        /// </summary>
        private Main parent;

        public TabProductCategory(Main parent)
        {
            this.parent = parent;
            this.InitializeComponent();
            this.iconList.Images.Add(Resources.folder_close);
            this.iconList.Images.Add(Resources.folder_open);
            this.treeView1.ImageList = this.iconList;

            // The Taobao import item is disabled if AppCache.TaobaoStatusList is empty when the
            // control is built. This is not checked again later.
            if (AppCache.TaobaoStatusList.Count <= 0)
            {
                this.itemFromTaobao.Enabled = false;
            }
        }

        /// <summary>
        /// Loading starts when the control's Load event fires, not in the constructor.
        /// </summary>
        private void TabProductCategory_Load(object sender, EventArgs e)
        {
            Utility.WriteLine("TabProductCategory_Load");
            this.LoadData();
        }

        /// <summary>
        /// Starts a new worker on each call, and each completion rebinds the tree. Edit and delete
        /// stay disabled until bindList reselects a non-root node.
        /// </summary>
        public void LoadData()
        {
            Utility.ShowWait(this);
            parent.SetFormStatus("正在加载...");
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(this.requestListWorker_DoWork);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.requestListWorker_RunWorkerCompleted);
            worker.RunWorkerAsync();

            this.btnEdit.Enabled = false;
            this.btnDelete.Enabled = false;
        }

        /// <summary>
        /// Replaces the cached list with the parsed response and rebuilds the whole tree. The root
        /// node is made here with Tag 1, and categories whose ParentId is 1 become its children.
        /// Example: entries {id 5, parent 1} and {id 7, parent 5} give root, then 5, then 7. A
        /// category whose parent id matches no node does not appear.
        /// </summary>
        private void bindList(string result)
        {
            if (AppCache.ProductCategoryList != null)
                AppCache.ProductCategoryList.Clear();
            AppCache.ProductCategoryList = DranoNo.DataProviders.Entities.ProductCategory.ParseJSONArray(result);
            // On later binds the product tab also rebuilds its category list so it sees the new
            // data.
            if (!this.firstTime)
            {
                RefreshTabProduct();
            }
            parent.SetFormStatus(string.Format("共 {0} 个对象", AppCache.ProductCategoryList.Count));

            this.treeView1.Nodes.Clear();
            TreeNode item1 = new TreeNode("产品类别");
            item1.Tag = 1;
            this.treeView1.Nodes.Add(item1);
            addChildNode(item1);
            if (this.isRefresh)
            {
                isRefresh = false;
            }
            this.treeView1.ExpandAll();

            this.ActiveControl = treeView1;
            // Setting SelectedNode raises AfterSelect, which writes selectedCategoryId back and
            // enables edit and delete for a non-root node. If the saved id no longer exists, no
            // node is selected.
            this.SelectNode(this.treeView1.Nodes[0], this.selectedCategoryId);

            this.firstTime = false;
        }

        /// <summary>
        /// Builds the tree depth first: each child is added and filled before its next sibling.
        /// findChilds scans the whole cached list once per node.
        /// </summary>
        private void addChildNode(TreeNode parent)
        {
            TreeNode child;
            foreach(DranoNo.DataProviders.Entities.ProductCategory p in findChilds((int)parent.Tag))
            {
                child = new TreeNode(p.CategoryName);
                child.Tag = p.CategoryId;
                parent.Nodes.Add(child);
                addChildNode(child);
            }
        }

        /// <summary>
        /// Returns matches in cached-list order, or an empty list for a leaf, which ends the
        /// recursion in addChildNode.
        /// </summary>
        private List<DranoNo.DataProviders.Entities.ProductCategory> findChilds(int pid)
        {
            List<DranoNo.DataProviders.Entities.ProductCategory> list = new List<DranoNo.DataProviders.Entities.ProductCategory>();
            foreach (DranoNo.DataProviders.Entities.ProductCategory p in AppCache.ProductCategoryList)
            {
                if (p.ParentId == pid)
                    list.Add(p);
            }
            return list;
        }

        /// <summary>
        /// Returns the first cached category with this id, or null if none has it.
        /// </summary>
        private DranoNo.DataProviders.Entities.ProductCategory findCategory(int cid)
        {
            foreach (DranoNo.DataProviders.Entities.ProductCategory p in AppCache.ProductCategoryList)
            {
                if (p.CategoryId == cid)
                    return p;
            }
            return null;
        }

        /// <summary>
        /// Searches depth first by Tag and does not descend below a matching node. Siblings are
        /// still visited after a match, so if an id appears twice the last match visited stays
        /// selected.
        /// </summary>
        private void SelectNode(TreeNode parent, int cid)
        {
            if(((int)parent.Tag)==cid)
            {
                this.treeView1.SelectedNode = parent;
            }else
            {
                foreach (TreeNode node in parent.Nodes)
                {
                    SelectNode(node, cid);
                }
            }
        }

        /// <summary>
        /// Runs on a worker thread. It posts the service, action and param1 form fields, then
        /// returns the body and status together so the UI-thread handler can check both.
        /// </summary>
        private void requestListWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            MyWebClient mc = new MyWebClient();
            mc.Encoding = Encoding.UTF8;
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("service", "CategoryService");
            parameters.Add("action", "GetProductCategoryList");
            parameters.Add("param1", Utility.Ticket.OrganId);
            ResponseResult rp = new ResponseResult();
            rp.Text = mc.Post(Utility.GetHttpServerAddress(), parameters);
            rp.Status = mc.StatusCode;
            mc = null;
            e.Result = rp;
        }

        /// <summary>
        /// Runs on the UI thread and returns early if the control was disposed during the request.
        /// A 200 status alone is not enough: the tree is bound only when Utility.ParseError finds
        /// no error in the body.
        /// </summary>
        private void requestListWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.IsDisposed)
                return;
            ResponseResult rp = e.Result as ResponseResult;

            Utility.CancelWait(this);
            ResponseError error = null;
            if (rp.Status.Equals(HttpStatusCode.OK))
            {
                error = Utility.ParseError(rp.Text);
                if (error == null)
                {
                    bindList(rp.Text);
                }
                else
                {
                    Utility.ShowError(error);
                }
            }
            else
            {
                Utility.ShowError(Utility.ParseError(rp.Status));
            }
        }

        /// <summary>
        /// Shows the open-folder image, index 1 in iconList.
        /// </summary>
        private void treeView1_AfterExpand(object sender, TreeViewEventArgs e)
        {
            e.Node.ImageIndex = 1;
        }

        /// <summary>
        /// Shows the closed-folder image, index 0 in iconList.
        /// </summary>
        private void treeView1_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            e.Node.ImageIndex = 0;
        }

        /// <summary>
        /// Records the selection for later reloads and imports and expands the node. It enables
        /// edit and delete for any node except the root (Tag 1).
        /// </summary>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            Utility.WriteLine(e.Node.Text+" is selected");
            this.selectedCategoryId = (int)e.Node.Tag;
            if (!e.Node.IsExpanded)
                e.Node.Expand();
            if (!((int)e.Node.Tag == 1))
            {
                this.btnEdit.Enabled = true;
                this.btnDelete.Enabled = true;
            }
            else
            {
                this.btnEdit.Enabled = false;
                this.btnDelete.Enabled = false;
            }
        }

        /// <summary>
        /// Only the root has no parent node, so the Tag 1 guard keeps SelectedNode.Parent non-null
        /// when ParentName is copied from it.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (this.treeView1.SelectedNode != null && !((int)this.treeView1.SelectedNode.Tag == 1))
            {
                DranoNo.DataProviders.Entities.ProductCategory c = findCategory((int)this.treeView1.SelectedNode.Tag);
                if (c != null)
                {
                    c.ParentName = this.treeView1.SelectedNode.Parent.Text;
                    Utility.WriteLine("edit:" + c.CategoryName);
                    FrmProductCategoryEdit f = new FrmProductCategoryEdit(this, CategoryType.CATEGORY, "产品类别 - 编辑", null, null, c);
                    f.ShowDialog(this);
                }
            }
        }

        /// <summary>
        /// Reaches the product list through the hosting FrmBasicDataTabHolder by the control names
        /// "tabHolder", "tabProduct" and "ctlProduct", so renaming those controls breaks this
        /// lookup. Nothing happens if ctlProduct is not a TabProductList.
        /// </summary>
        private void RefreshTabProduct()
        {
            FrmBasicDataTabHolder holder = this.FindForm() as FrmBasicDataTabHolder;
            TabControl tab = (TabControl)holder.Controls["tabHolder"];
            TabPage product_page = tab.TabPages["tabProduct"];
            TabProductList productList = product_page.Controls["ctlProduct"] as TabProductList;
            if (productList != null)
                productList.bindCategoryList();
        }

        /// <summary>
        /// Edit and delete are disabled whenever the tree loses focus. They come back on the next
        /// AfterSelect.
        /// </summary>
        private void treeView1_Leave(object sender, EventArgs e)
        {
            this.btnEdit.Enabled = false;
            this.btnDelete.Enabled = false;
        }

        /// <summary>
        /// Asks for confirmation naming the node, then passes the category id to the delete worker.
        /// After a successful delete, LoadData rebinds the tree; the saved selection no longer
        /// matches any node, so nothing is reselected.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (this.treeView1.SelectedNode != null && !((int)this.treeView1.SelectedNode.Tag == 1))
            {
                if (Utility.ShowConfirmDialog(string.Format("确定要删除“{0}”吗？", this.treeView1.SelectedNode.Text)))
                {
                    DranoNo.DataProviders.Entities.ProductCategory c = findCategory((int)this.treeView1.SelectedNode.Tag);
                    if (c != null)
                    {
                        Utility.ShowWait(this);
                        BackgroundWorker worker = new BackgroundWorker();
                        worker.DoWork += new DoWorkEventHandler(this.requestDeleteWorker_DoWork);
                        worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.requestDeleteWorker_RunWorkerCompleted);
                        worker.RunWorkerAsync(c.CategoryId);
                    }
                }
            }
        }

        /// <summary>
        /// e.Argument is the category id passed by btnDelete_Click, sent as text in param1.
        /// </summary>
        private void requestDeleteWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            MyWebClient mc = new MyWebClient();
            mc.Encoding = Encoding.UTF8;
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("service", "CategoryService");
            parameters.Add("action", "Delete");
            parameters.Add("param1", e.Argument.ToString());
            ResponseResult rp = new ResponseResult();
            rp.Text = mc.Post(Utility.GetHttpServerAddress(), parameters);
            rp.Status = mc.StatusCode;
            mc = null;
            e.Result = rp;
        }

        /// <summary>
        /// Uses the same status and body checks as the list handler. Only a successful delete
        /// reloads the tree.
        /// </summary>
        private void requestDeleteWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.IsDisposed)
                return;
            ResponseResult rp = e.Result as ResponseResult;
            Utility.CancelWait(this);
            ResponseError error = null;
            if (rp.Status.Equals(HttpStatusCode.OK))
            {
                error = Utility.ParseError(rp.Text);
                if (error == null)
                {
                    LoadData();
                }
                else
                {
                    Utility.ShowError(error);
                }
            }
            else
            {
                Utility.ShowError(Utility.ParseError(rp.Status));
            }
        }

        /// <summary>
        /// With a non-root node selected, the new category goes under it. Otherwise, when the root
        /// or nothing is selected, it goes under the root id 1.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            DranoNo.DataProviders.Entities.ProductCategory c = null;
            if (this.treeView1.SelectedNode != null && !((int)this.treeView1.SelectedNode.Tag == 1))
            {
                DranoNo.DataProviders.Entities.ProductCategory category = findCategory((int)this.treeView1.SelectedNode.Tag);
                c = new DranoNo.DataProviders.Entities.ProductCategory();
                c.ParentId = category.CategoryId;
                c.ParentName = category.CategoryName;
            }
            if (c == null)
            {
                c = new DranoNo.DataProviders.Entities.ProductCategory();
                c.ParentId = 1;
                c.ParentName = "[顶层类别]";
            }
            Utility.WriteLine("Add child from " + c.ParentName);
            FrmProductCategoryAdd f = new FrmProductCategoryAdd(this, CategoryType.CATEGORY, "产品类别 - 新增", null, null, c);
            f.ShowDialog(this);
        }

        /// <summary>
        /// isRefresh is set after the load starts, and bindList clears it when the response is
        /// bound.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            this.LoadData();
            isRefresh = true;
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            this.ParentForm.Close();
        }

        private void TabProductCategory_Enter(object sender, EventArgs e)
        {
            Utility.WriteLine("TabProductCategory_Enter");
        }

        /// <summary>
        /// Stops when Utility.IsJoinInTop returns false. Otherwise the current selection is saved
        /// to selectedCategoryId, which becomes the parent of imported top-level categories.
        /// </summary>
        private void itemFromTaobao_Click(object sender, EventArgs e)
        {
            if (!Utility.IsJoinInTop())
            {
                return;
            }
            LoadTaobaoData();
            if(this.treeView1.SelectedNode!=null)
                this.selectedCategoryId = (int)treeView1.SelectedNode.Tag;
        }

        /// <summary>
        /// The worker and its handlers are set up once, so reusing the worker does not attach the
        /// handlers twice.
        /// </summary>
        public void LoadTaobaoData()
        {
            if (requestTaobaoWorker != null && requestTaobaoWorker.IsBusy)
            {
                Utility.WriteLine("正在加载，请等待...");
                return;
            }

            Utility.ShowWait(this);
            if (requestTaobaoWorker == null)
            {
                requestTaobaoWorker = new BackgroundWorker();
                requestTaobaoWorker.DoWork += new DoWorkEventHandler(this.requestTaobaoWorker_DoWork);
                requestTaobaoWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.requestTaobaoWorker_RunWorkerCompleted);
            }
            requestTaobaoWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on the worker thread and asks the TOP API for the seller categories of
        /// Utility.TaobaoMainNick, using the main app key and secret. The response is passed on
        /// unchanged; errors are checked on the UI thread.
        /// </summary>
        private void requestTaobaoWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            SellercatsListGetRequest req = new SellercatsListGetRequest();
            req.Nick = Utility.TaobaoMainNick;

            TopClient top_Client = new TopClient(Utility.TaoBaoMainAppkey, Utility.TaoBaoMainAppSecret);
            SellercatsListGetResponse rsp = top_Client.Request<SellercatsListGetResponse>(req);
            e.Result = rsp;
        }
        /// <summary>
        /// No result, an error response or missing SellerCats each end with a message. Otherwise
        /// each SellerCat becomes a ProductCategory that keeps the Taobao Cid and ParentCid, so the
        /// import can rebuild the hierarchy. The user picks categories in DlgSelectTBCategory, and
        /// only DialogResult.OK starts an import of its CheckedList.
        /// </summary>
        private void requestTaobaoWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.IsDisposed)
                return;
            Utility.CancelWait(this);
            if (e.Result == null)
            {
                System.Windows.Forms.MessageBox.Show("查询类别失败:淘宝服务正忙，请稍后再试");
                return;
            }
            SellercatsListGetResponse rsp = e.Result as SellercatsListGetResponse;

            if (rsp.IsError)
            {
                System.Windows.Forms.MessageBox.Show("查询类别失败:" + rsp.ErrMsg);
                return;
            }
            if (rsp.SellerCats == null)
            {
                System.Windows.Forms.MessageBox.Show("店主没有自定义分类");
                return;
            }
            List<DranoNo.DataProviders.Entities.ProductCategory> list = new List<DranoNo.DataProviders.Entities.ProductCategory>();
            DranoNo.DataProviders.Entities.ProductCategory c;
            
            foreach (Top.Api.Domain.SellerCat sc in rsp.SellerCats)
            {
                c = new DranoNo.DataProviders.Entities.ProductCategory();
                c.CategoryId = (int)sc.Cid;
                c.ParentId = (int)sc.ParentCid;
                c.CategoryName = sc.Name;
                list.Add(c);
            }

            DlgSelectTBCategory dlgSelect = new DlgSelectTBCategory();
            dlgSelect.TipMessage = "请选择要导入的类别(点击名称可以重命名)";
            dlgSelect.CategoryList = list;
            if (dlgSelect.ShowDialog(this).Equals(System.Windows.Forms.DialogResult.OK))
            {
                ImportCatetory(dlgSelect.CheckedList);
            }
        }

        /// <summary>
        /// The progress bar maximum is the number of chosen categories, which is also the final
        /// count DoWork reports.
        /// </summary>
        private void ImportCatetory(List<DranoNo.DataProviders.Entities.ProductCategory> list)
        {
            if (requestImportWorker != null && requestImportWorker.IsBusy)
            {
                return;
            }
            Utility.ShowProgressBar(this, list.Count, "正在准备...");
            if (requestImportWorker == null)
            {
                requestImportWorker = new BackgroundWorker();
                requestImportWorker.DoWork += new DoWorkEventHandler(this.requestImportWorker_DoWork);
                requestImportWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.requestImportWorker_RunWorkerCompleted);
                requestImportWorker.WorkerReportsProgress = true;
                requestImportWorker.ProgressChanged += new ProgressChangedEventHandler(this.requestImportWorker_ProgressChanged);
            }
            requestImportWorker.RunWorkerAsync(list);
        }

        /// <summary>
        /// Creates the categories in list order. Each parent is resolved by findParentId before
        /// posting, and each created category stores its new server id in TemplateId so later
        /// children can find it. Example: A (Cid 10) and B (Cid 11, parent 10) with
        /// selectedCategoryId 3. A is created under 3 and gets id 40, then B finds A by Cid 10 and
        /// is created under 40. A child listed before its parent falls back to 3. The result is
        /// {successes, failures}.
        /// </summary>
        private void requestImportWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            List<DranoNo.DataProviders.Entities.ProductCategory> categoryList = e.Argument as List<DranoNo.DataProviders.Entities.ProductCategory>;
            int p = 0, successCount = 0;
            int pid;
            int cid;
            foreach (DranoNo.DataProviders.Entities.ProductCategory c in categoryList)
            {
                pid = findParentId(categoryList, c.ParentId);
                cid = CreateCategory(c, pid);
                if (cid > 0)
                {
                    c.TemplateId = cid;
                    successCount++;
                }
                p++;
                requestImportWorker.ReportProgress(p, successCount);
            }
            e.Result = new int[2] { successCount, categoryList.Count - successCount };
        }

        /// <summary>
        /// ProgressPercentage here is the number of categories processed, not a percentage; it
        /// matches the maximum given to ShowProgressBar. UserState is the success count so far.
        /// </summary>
        private void requestImportWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            Utility.SetProgressBar(this, e.ProgressPercentage, "正在导入，已成功 " + e.UserState + " 个...");
        }

        /// <summary>
        /// Only categories already created in this run (TemplateId &gt; 0) can be parents. If none
        /// matches, the category selected in the tree is used.
        /// </summary>
        private int findParentId(List<DranoNo.DataProviders.Entities.ProductCategory> categoryList, int pid)
        {
            foreach (DranoNo.DataProviders.Entities.ProductCategory c in categoryList)
            {
                if (c.TemplateId > 0 && c.CategoryId == pid)
                {
                    return c.TemplateId;
                }
            }
            return this.selectedCategoryId;
        }

        /// <summary>
        /// Overwrites OrganId and ParentId on the passed category before serialising it, so the
        /// entry now holds the server parent id instead of the Taobao one. The reply body is parsed
        /// as the new id. A non-200 status or a recognised error returns -1, which DoWork counts as
        /// a failure.
        /// </summary>
        private int CreateCategory(DranoNo.DataProviders.Entities.ProductCategory category, int parentId)
        {
            category.OrganId = Utility.Ticket.OrganId;
            category.ParentId = parentId;
            MyWebClient mc = new MyWebClient();
            mc.Encoding = Encoding.UTF8;
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("service", "CategoryService");
            parameters.Add("action", "Create");
            parameters.Add("param1", category.ToJSONString());

            ResponseResult rp = new ResponseResult();
            rp.Text = mc.Post(Utility.GetHttpServerAddress(), parameters);
            rp.Status = mc.StatusCode;
            mc = null;

            ResponseError error = null;
            if (rp.Status.Equals(HttpStatusCode.OK))
            {
                error = Utility.ParseError(rp.Text);
                if (error == null)
                {
                    return int.Parse(rp.Text);
                }
            }
            return -1;
        }

        private void requestImportWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // When DoWork throws, the progress bar is closed and the error is shown instead of a
            // summary; the tree is reloaded since some categories may already have been created.
            if (e.Error != null)
            {
                Utility.CancelProgressBar(this);
                MessageBox.Show("导入类别失败:" + e.Error.Message);
                LoadData();
                return;
            }
            // Shows the success count, plus the failure count when any failed. The tree reloads
            // only if at least one category was created.
            if (e.Result != null)
            {
                Utility.CancelProgressBar(this);
                int[] results = e.Result as int[];
                int successCount = results[0];
                int failCount = results[1];
                MessageBox.Show("成功导入 " + successCount + " 个类别" + (failCount > 0 ? "，失败 " + results[1] + " 个" : ""));
                if (successCount > 0)
                    LoadData();
            }
        }

        /// <summary>
        /// The TopOnlineApp setting chooses the help page: a fixed web page when it is set,
        /// otherwise category.htm under the HelpURL setting.
        /// </summary>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            if (Settings.Default.TopOnlineApp)
            {
                Utility.ProcessStart("http://bangpai.taobao.com/group/thread/14548309-264821621.htm");
            }
            else
            {
                Utility.ProcessStart(Settings.Default.HelpURL + "category.htm");
            }
        }

        /// <summary>
        /// The designer container is disposed only when disposing is true, then the base class
        /// releases the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the tree fills the area below the toolbar, and edit and delete start
        /// disabled. The tree, toolbar and Load/Enter handlers are wired here, so a handler renamed
        /// in code must be renamed here too.
        /// </summary>
        private void InitializeComponent()
        {
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnAdd = new System.Windows.Forms.ToolStripButton();
            this.ddlImport = new System.Windows.Forms.ToolStripDropDownButton();
            this.itemFromTaobao = new System.Windows.Forms.ToolStripMenuItem();
            this.btnEdit = new System.Windows.Forms.ToolStripButton();
            this.btnDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnBack = new System.Windows.Forms.ToolStripButton();
            this.btnRefresh = new System.Windows.Forms.ToolStripButton();
            this.btnHelp = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            //
            // treeView1
            //
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.treeView1.ItemHeight = 24;
            this.treeView1.Location = new System.Drawing.Point(0, 56);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(765, 432);
            this.treeView1.TabIndex = 7;
            this.treeView1.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterCollapse);
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            this.treeView1.Leave += new System.EventHandler(this.treeView1_Leave);
            this.treeView1.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterExpand);
            //
            // toolStrip1
            //
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnAdd,
            this.ddlImport,
            this.btnEdit,
            this.btnDelete,
            this.toolStripSeparator1,
            this.btnBack,
            this.btnRefresh,
            this.btnHelp});
            this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(765, 56);
            this.toolStrip1.TabIndex = 6;
            this.toolStrip1.Text = "工具栏";
            //
            // btnAdd
            //
            this.btnAdd.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.icon_Add;
            this.btnAdd.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAdd.Margin = new System.Windows.Forms.Padding(5, 1, 5, 2);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.btnAdd.Size = new System.Drawing.Size(72, 53);
            this.btnAdd.Text = "新增(&A)";
            this.btnAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnAdd.ToolTipText = "新增类别";
            this.btnAdd.Click += new System.EventHandler(this.toolStripButton1_Click);
            //
            // ddlImport
            //
            this.ddlImport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.itemFromTaobao});
            this.ddlImport.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.btn_import;
            this.ddlImport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ddlImport.Name = "ddlImport";
            this.ddlImport.Size = new System.Drawing.Size(57, 53);
            this.ddlImport.Text = "导入(&I)";
            this.ddlImport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.ddlImport.ToolTipText = "从外部导入产品类别";
            //
            // itemFromTaobao
            //
            this.itemFromTaobao.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.icon_taobao;
            this.itemFromTaobao.Name = "itemFromTaobao";
            this.itemFromTaobao.Size = new System.Drawing.Size(151, 22);
            this.itemFromTaobao.Text = "从淘宝下载(&T)";
            this.itemFromTaobao.Click += new System.EventHandler(this.itemFromTaobao_Click);
            //
            // btnEdit
            //
            this.btnEdit.Enabled = false;
            this.btnEdit.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.icon_edit_notes;
            this.btnEdit.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnEdit.Margin = new System.Windows.Forms.Padding(5, 1, 5, 2);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.btnEdit.Size = new System.Drawing.Size(71, 53);
            this.btnEdit.Text = "编辑(&E)";
            this.btnEdit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnEdit.ToolTipText = "编辑选中类别";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            //
            // btnDelete
            //
            this.btnDelete.Enabled = false;
            this.btnDelete.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.icon_DeleteRed;
            this.btnDelete.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDelete.Margin = new System.Windows.Forms.Padding(5, 1, 5, 2);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.btnDelete.Size = new System.Drawing.Size(73, 53);
            this.btnDelete.Text = "删除(&D)";
            this.btnDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnDelete.ToolTipText = "删除选中类别";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            //
            // toolStripSeparator1
            //
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 56);
            //
            // btnBack
            //
            this.btnBack.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.icon_Previous;
            this.btnBack.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnBack.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnBack.Margin = new System.Windows.Forms.Padding(5, 1, 5, 2);
            this.btnBack.Name = "btnBack";
            this.btnBack.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.btnBack.Size = new System.Drawing.Size(72, 53);
            this.btnBack.Text = "返回(&B)";
            this.btnBack.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnBack.ToolTipText = "返回主界面";
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            //
            // btnRefresh
            //
            this.btnRefresh.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.icon_Refresh_32;
            this.btnRefresh.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRefresh.Margin = new System.Windows.Forms.Padding(5, 1, 5, 2);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.btnRefresh.Size = new System.Drawing.Size(72, 53);
            this.btnRefresh.Text = "刷新(&R)";
            this.btnRefresh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnRefresh.ToolTipText = "刷新数据";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            //
            // btnHelp
            //
            this.btnHelp.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.icon_Help;
            this.btnHelp.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnHelp.Margin = new System.Windows.Forms.Padding(5, 1, 5, 2);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.btnHelp.Size = new System.Drawing.Size(73, 53);
            this.btnHelp.Text = "帮助(&H)";
            this.btnHelp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnHelp.ToolTipText = "在线帮助";
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            //
            // TabProductCategory
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.treeView1);
            this.Controls.Add(this.toolStrip1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "TabProductCategory";
            this.Size = new System.Drawing.Size(765, 488);
            this.Load += new System.EventHandler(this.TabProductCategory_Load);
            this.Enter += new System.EventHandler(this.TabProductCategory_Enter);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
