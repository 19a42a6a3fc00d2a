/*
 * Lets the user pick one product category or brand from a tree and returns its id. On load the
 * dialog copies its public settings into the controls, takes the category or brand list from
 * AppCache according to Type, and builds the tree. The tree has a root node with Tag 0, whose
 * children are the entries whose ParentId equals the numeric Type value, and each entry is nested
 * recursively under its parent. LoadCategoryData can instead fetch the list from the server on a
 * background worker and rebind the tree when the reply arrives. Callers read CategoryId and
 * ImportNum after the dialog closes with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Specialized;

using Evmenia.DranoNo.DataProviders.Entities;
using Evmenia.DranoNo.Windows.Enumerations;
using Evmenia.DranoNo.Windows.WinForms;
using Evmenia.DranoNo.Windows.Entities;
using System.Net;


namespace Evmenia.DranoNo.Windows
{
    public class DlgSelectCategory : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labTipMessage;
		private System.Windows.Forms.Panel panel1;
		protected System.Windows.Forms.TableLayoutPanel pnlButtonBar;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
		protected System.Windows.Forms.Button btnOK;
		protected System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.CheckBox chkImportNum;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Title, ShowImportNum, ImportNum and TipMessage are copied into the controls only in the
        /// Load handler, so they must be set before the dialog is shown; changing them afterwards
        /// does not update what is displayed.
        /// </summary>
        private string title = "选择类别";
        private bool showImportNum = true;
        /// <summary>
        /// Initial state of the check box on input; on OK it is overwritten with the check box
        /// state, and a cancelled dialog leaves it unchanged.
        /// </summary>
        private bool importNum = false;
        private string tipMessage = "请选择产品类别";
        /// <summary>
        /// Chooses both the local list (categories or brands) and the server action, and its
        /// numeric value is the ParentId of the top-level entries.
        /// </summary>
        private Components.Enumerations.CategoryType type = Components.Enumerations.CategoryType.CATEGORY;
        /// <summary>
        /// Output: the Tag of the node confirmed with OK; a cancelled dialog leaves whatever value
        /// it last held.
        /// </summary>
        private int categoryId = 0;
        /// <summary>
        /// List the tree is built from; findChilds and findCategory scan it.
        /// </summary>
        private List<ProductCategory> categoryList;

        /// <summary>
        /// Index 0 is the closed folder and index 1 the open folder; the expand and collapse
        /// handlers switch nodes between these two indexes.
        /// </summary>
        private ImageList categoryIconList = new ImageList();

        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        public bool ShowImportNum
        {
            get { return showImportNum; }
            set { showImportNum = value; }
        }

        public bool ImportNum
        {
            get { return importNum; }
            set { importNum = value; }
        }

        public string TipMessage
        {
            get { return tipMessage; }
            set { tipMessage = value; }
        }

        public Components.Enumerations.CategoryType Type
        {
            get { return type; }
            set { type = value; }
        }

        public int CategoryId
        {
            get { return categoryId; }
            set { categoryId = value; }
        }

		public DlgSelectCategory()
		{
			InitializeComponent();

            // Create the ImageList.
            categoryIconList.Images.Add(Properties.Resources.folder_close);
            categoryIconList.Images.Add(Properties.Resources.folder_open);

            treeView1.ImageList = categoryIconList;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            this.labTipMessage = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlButtonBar = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.chkImportNum = new System.Windows.Forms.CheckBox();
            this.panel1.SuspendLayout();
            this.pnlButtonBar.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labTipMessage
            // 
            this.labTipMessage.AutoSize = true;
            this.labTipMessage.Location = new System.Drawing.Point(5, 22);
            this.labTipMessage.Name = "labTipMessage";
            this.labTipMessage.Size = new System.Drawing.Size(89, 12);
            this.labTipMessage.TabIndex = 0;
            this.labTipMessage.Text = "请选择产品类别";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.labTipMessage);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(10, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(322, 44);
            this.panel1.TabIndex = 1;
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.ColumnCount = 1;
            this.pnlButtonBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlButtonBar.Controls.Add(this.flowLayoutPanel1, 0, 0);
            this.pnlButtonBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtonBar.Location = new System.Drawing.Point(10, 315);
            this.pnlButtonBar.Name = "pnlButtonBar";
            this.pnlButtonBar.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.pnlButtonBar.RowCount = 1;
            this.pnlButtonBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlButtonBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.pnlButtonBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.pnlButtonBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.pnlButtonBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.pnlButtonBar.Size = new System.Drawing.Size(322, 70);
            this.pnlButtonBar.TabIndex = 12;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.Controls.Add(this.btnOK);
            this.flowLayoutPanel1.Controls.Add(this.btnCancel);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(52, 6);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(218, 58);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnOK.AutoSize = true;
            this.btnOK.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.icon_Check;
            this.btnOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOK.Location = new System.Drawing.Point(10, 10);
            this.btnOK.Margin = new System.Windows.Forms.Padding(10);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(89, 38);
            this.btnOK.TabIndex = 11;
            this.btnOK.Text = "确定(&A)";
            this.btnOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnCancel.AutoSize = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.icon_undo;
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new System.Drawing.Point(119, 10);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(10);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(89, 38);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "取消(&C)";
            this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // treeView1
            // 
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Top;
            this.treeView1.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.treeView1.ItemHeight = 24;
            this.treeView1.Location = new System.Drawing.Point(10, 44);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(322, 247);
            this.treeView1.TabIndex = 13;
            this.treeView1.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterCollapse);
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            this.treeView1.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterExpand);
            // 
            // chkImportNum
            // 
            this.chkImportNum.AutoSize = true;
            this.chkImportNum.ForeColor = System.Drawing.Color.Red;
            this.chkImportNum.Location = new System.Drawing.Point(11, 301);
            this.chkImportNum.Name = "chkImportNum";
            this.chkImportNum.Size = new System.Drawing.Size(228, 16);
            this.chkImportNum.TabIndex = 14;
            this.chkImportNum.Text = "将宝贝数量也一起导入，做为初始库存";
            this.chkImportNum.UseVisualStyleBackColor = true;
            // 
            // DlgSelectCategory
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(342, 385);
            this.Controls.Add(this.chkImportNum);
            this.Controls.Add(this.treeView1);
            this.Controls.Add(this.pnlButtonBar);
            this.Controls.Add(this.panel1);
            this.Icon = global::Evmenia.DranoNo.Windows.Properties.Resources.app;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgSelectCategory";
            this.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "DlgSelectCategory";
            this.Load += new System.EventHandler(this.DlgSelectCategory_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.pnlButtonBar.ResumeLayout(false);
            this.pnlButtonBar.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        private void DlgSelectCategory_Load(object sender, EventArgs e)
        {
            this.Text = Title;

            labTipMessage.Text = TipMessage;
            chkImportNum.Checked = ImportNum;

            if (this.Type.Equals(Components.Enumerations.CategoryType.CATEGORY))
            {
                categoryList = AppCache.ProductCategoryList;
            }
            else
            {
                categoryList = AppCache.ProductBrandList;
            }

            chkImportNum.Visible = ShowImportNum;

            bindCategoryList(categoryList);

            // With a single entry the dialog preselects the first child of the root and focuses
            // the tree, so pressing Enter (the accept button) confirms it at once.
            if (categoryList.Count == 1)
            {
                treeView1.SelectedNode = treeView1.Nodes[0].Nodes[0];
                this.ActiveControl = treeView1;
            }
        }

        /// <summary>
        /// Shows the wait indicator and starts the request;
        /// requestCategoryWorker_RunWorkerCompleted clears the indicator and rebinds the tree from
        /// the server's reply.
        /// </summary>
        public void LoadCategoryData()
        {
            Utility.ShowWait(this);

            BackgroundWorker requestCategoryWorker = new BackgroundWorker();
            requestCategoryWorker.DoWork += new DoWorkEventHandler(requestCategoryWorker_DoWork);
            requestCategoryWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(requestCategoryWorker_RunWorkerCompleted);
            requestCategoryWorker.RunWorkerAsync();
        }

        private void bindCategoryList(List<ProductCategory> categoryList)
        {
            // A null list keeps the current one, so the tree is rebuilt from the data already
            // held.
            if (categoryList != null)
            {
                this.categoryList = categoryList;
            }

            treeView1.Nodes.Clear();

            // The root stands for the whole category type; its Tag 0 makes it unselectable as a
            // result, because btnOK_Click requires an id above 0.
            TreeNode rootNode = new TreeNode(Enumerations.EnumCollection.GetEnumDescription((Enum)Type));
            rootNode.Tag = 0;

            treeView1.Nodes.Add(rootNode);

            addChildNode(rootNode);

            // Every level is expanded after building, so the whole tree is visible without
            // clicking.
            treeView1.ExpandAll();
        }

        /// <summary>
        /// Depth-first build: each child is added and filled with its own children before the next
        /// sibling, keeping list order within each level. The recursion ends only if the ParentId
        /// links form a tree without cycles.
        /// </summary>
        private void addChildNode(TreeNode parent)
        {
            TreeNode node;

            foreach (ProductCategory cat in findChilds((int)parent.Tag))
            {
                node = new TreeNode(cat.CategoryName);
                node.Tag = cat.CategoryId;

                parent.Nodes.Add(node);

                addChildNode(node);
            }
        }

        private List<ProductCategory> findChilds(int pid)
        {
            // The root's Tag 0 is mapped to the Type value; for example, if (int)Type were 1, the
            // top-level nodes are the entries with ParentId 1.
            if (pid == 0)
            {
                pid = (int)Type;
            }

            List<ProductCategory> list = new List<ProductCategory>();

            foreach (ProductCategory cat in categoryList)
            {
                if (cat.ParentId == pid)
                {
                    list.Add(cat);
                }
            }

            return list;
        }

        /// <summary>
        /// Linear search; returns the first entry with the given id, or null when none matches.
        /// </summary>
        private ProductCategory findCategory(int cid)
        {
            foreach (ProductCategory cat in categoryList)
            {
                if (cat.CategoryId == cid)
                {
                    return cat;
                }
            }

            return null;
        }

        #region 读取分类列表

        /// <summary>
        /// Runs on a worker thread, so it touches no controls; it only reads Type and posts the
        /// fields service, action and param1. The raw reply text and HTTP status go back through
        /// e.Result.
        /// </summary>
        private void requestCategoryWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            Trans.MyWebClient webClient = new Trans.MyWebClient();
            webClient.Encoding = System.Text.Encoding.UTF8;
            NameValueCollection nvc = new NameValueCollection();
            nvc.Add("service", "CategoryService");
            if (this.Type.Equals(Components.Enumerations.CategoryType.CATEGORY))
            {
                nvc.Add("action", "GetProductCategoryList");
            }
            else
            {
                nvc.Add("action", "GetProductBrandList");
            }
            nvc.Add("param1", Utility.Ticket.OrganId);

            ResponseResult resp = new ResponseResult();
            resp.Text = webClient.Post(Utility.GetHttpServerAddress(), nvc);
            resp.Status = webClient.StatusCode;
            webClient = null;
            e.Result = resp;
        }

        void requestCategoryWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The reply may arrive after the dialog was closed, and a disposed form must not be
            // updated.
            if (this.IsDisposed)
            {
                return;
            }

            ResponseResult resp = e.Result as ResponseResult;
            Utility.CancelWait(this);

            ResponseError serror = null;

            // Two layers of failure are checked: a non-OK HTTP status, or an OK reply whose body
            // Utility.ParseError recognizes as an error. Only when both pass is the body parsed as
            // a JSON array of categories and bound.
            if (resp.Status.Equals(HttpStatusCode.OK))
            {
                serror = Utility.ParseError(resp.Text);
                if (serror == null)
                {
                    bindCategoryList(ProductCategory.ParseJSONArray(resp.Text));
                }
                else
                {
                    Utility.ShowError(serror);
                }
            }
            else
            {
                Utility.ShowError(Utility.ParseError(resp.Status));
            }
        }

        #endregion

        private void treeView1_AfterExpand(object sender, TreeViewEventArgs e)
        {
            e.Node.ImageIndex = 1;
        }

        private void treeView1_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            e.Node.ImageIndex = 0;
        }

        /// <summary>
        /// Selecting a collapsed node also expands it, which fires AfterExpand and switches it to
        /// the open folder icon.
        /// </summary>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            Utility.WriteLine(e.Node.Text + " is selected");
            if (!e.Node.IsExpanded)
            {
                e.Node.Expand();
            }
        }

        /// <summary>
        /// Rejects an empty selection and the root node (Tag 0) with the same prompt, worded for
        /// categories or brands. CategoryId is assigned before the check, so a rejected root
        /// selection leaves it at 0. Only a real entry also stores ImportNum and sets
        /// DialogResult.OK, which closes the modal dialog.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode == null)
            {
                MessageBox.Show("请选择具体" + (type.Equals(Components.Enumerations.CategoryType.CATEGORY) ? "类别" : "品牌"));
            }
            else
            {
                CategoryId = (int)treeView1.SelectedNode.Tag;
                if (CategoryId > 0)
                {
                    ImportNum = chkImportNum.Checked;
                    this.DialogResult = DialogResult.OK;
                }
                else
                {
                    MessageBox.Show("请选择具体" + (type.Equals(Components.Enumerations.CategoryType.CATEGORY) ? "类别" : "品牌"));
                }
            }
        }
    }
}
