/*
 * Lists the express-waybill templates held in AppCache.ExpressTemplateList and lets the user add,
 * design, copy, set as default, hide or show, bind to logistics companies and delete them. The
 * initial load, deletion and apply-to changes each run on their own lazily created
 * BackgroundWorker, which posts a service/action form to Utility.GetHttpServerAddress() and
 * returns a ResponseResult holding the body text and status code. Completion handlers run on the
 * UI thread; they check the HTTP status first, then Utility.ParseError on the body, and only then
 * update the cache or the list. The default and hidden flags are per-user values in UserSetting,
 * saved through SaveSettingValue and read again for every row built. bindList rebuilds every row
 * from the cache and disables the selection buttons, so any handler that needs the selection
 * afterwards must reselect it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Collections.Specialized;
using System.Windows.Forms;
using System.Net;
using System.Linq;

using Evmenia.DranoNo.Windows.Trans;
using Evmenia.DranoNo.Windows.Entities;
using Evmenia.DranoNo.Windows.Properties;
using Evmenia.DranoNo.DataProviders;
using Evmenia.DranoNo.DataProviders.Entities;

namespace Evmenia.DranoNo.Windows.WinForms
{
    /// <summary>
    /// 快递单模板管理
    /// </summary>
	public class FrmExpressTemplate : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ColumnHeader colDefault;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton btnAdd;
		private System.Windows.Forms.ToolStripButton btnEdit;
		private System.Windows.Forms.ToolStripButton btnSetDef;
		private System.Windows.Forms.ToolStripButton btnDelete;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton btnBack;
		private System.Windows.Forms.ToolStripButton btnRefresh;
		private System.Windows.Forms.ToolStripButton btnHelp;
		private System.Windows.Forms.ColumnHeader colName;
		private System.Windows.Forms.ColumnHeader colDate;
		private System.Windows.Forms.ColumnHeader colType;
		private System.Windows.Forms.ListView listview1;
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Holds one 20x20 icon; every row uses image index 0.
		/// </summary>
		private System.Windows.Forms.ImageList smallIconList = new ImageList(); 
        /// <summary>
        /// Main window used for the status text and for returning to the previous form on close;
        /// LoadData, bindList and FormClosed all dereference it, so it must be non-null.
        /// </summary>
        private Main parent;
		/// <summary>
		/// Set by the refresh button and cleared again in bindList.
		/// </summary>
		private bool isRefresh = false;
        private System.Windows.Forms.ColumnHeader colNote;
        /// <summary>
        /// Each worker is created on first use and reused afterwards; IsBusy checks keep
        /// RunWorkerAsync from being called while a run is still in progress, which would throw.
        /// </summary>
        private BackgroundWorker requestListWorker = null;
        private BackgroundWorker requestDeleteWorker = null;
        private ToolStripButton btnCopy;
        private ToolStripButton btnHide;
        private ColumnHeader colHiden;
        private ToolStripButton btnApplyTo;
        private ColumnHeader colApplyTo;
        private BackgroundWorker requestApplyToWorker = null;

        /// <summary>
        /// Casts Utility.MainWindow to Main; the cast gives null when that window is not a Main.
        /// </summary>
        public FrmExpressTemplate()
            : this(Utility.MainWindow as Main)
        {
        }

        public FrmExpressTemplate(Main parent)
        {
            this.parent = parent;
            // Must run before listview1 is touched, because it creates the list view.
            InitializeComponent();
            smallIconList.ImageSize = new Size(20, 20);
            smallIconList.Images.Add(Resources.icon_template);
            listview1.SmallImageList = smallIconList;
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.colDefault = new System.Windows.Forms.ColumnHeader();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnAdd = new System.Windows.Forms.ToolStripButton();
            this.btnEdit = new System.Windows.Forms.ToolStripButton();
            this.btnCopy = new System.Windows.Forms.ToolStripButton();
            this.btnSetDef = new System.Windows.Forms.ToolStripButton();
            this.btnHide = new System.Windows.Forms.ToolStripButton();
            this.btnDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnBack = new System.Windows.Forms.ToolStripButton();
            this.btnRefresh = new System.Windows.Forms.ToolStripButton();
            this.btnHelp = new System.Windows.Forms.ToolStripButton();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.colDate = new System.Windows.Forms.ColumnHeader();
            this.colType = new System.Windows.Forms.ColumnHeader();
            this.listview1 = new System.Windows.Forms.ListView();
            this.colNote = new System.Windows.Forms.ColumnHeader();
            this.colHiden = new System.Windows.Forms.ColumnHeader();
            this.btnApplyTo = new System.Windows.Forms.ToolStripButton();
            this.colApplyTo = new System.Windows.Forms.ColumnHeader();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // colDefault
            // 
            this.colDefault.Text = "是否默认";
            this.colDefault.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.colDefault.Width = 100;
            // 
            // toolStrip1
            // 
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnAdd,
            this.btnEdit,
            this.btnCopy,
            this.btnSetDef,
            this.btnHide,
            this.btnApplyTo,
            this.btnDelete,
            this.toolStripSeparator1,
            this.btnBack,
            this.btnRefresh,
            this.btnHelp});
            this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(820, 56);
            this.toolStrip1.TabIndex = 2;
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
            this.btnAdd.ToolTipText = "新增模板";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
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
            this.btnEdit.Text = "设计(&E)";
            this.btnEdit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnEdit.ToolTipText = "设计快递单模板";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnCopy
            // 
            this.btnCopy.Enabled = false;
            this.btnCopy.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.btn_copy;
            this.btnCopy.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCopy.Margin = new System.Windows.Forms.Padding(5, 1, 5, 2);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.btnCopy.Size = new System.Drawing.Size(72, 53);
            this.btnCopy.Text = "复制(&C)";
            this.btnCopy.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnCopy.ToolTipText = "复制系统模板";
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // btnSetDef
            // 
            this.btnSetDef.Enabled = false;
            this.btnSetDef.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.btn_default;
            this.btnSetDef.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnSetDef.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSetDef.Margin = new System.Windows.Forms.Padding(5, 1, 5, 2);
            this.btnSetDef.Name = "btnSetDef";
            this.btnSetDef.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.btnSetDef.Size = new System.Drawing.Size(71, 53);
            this.btnSetDef.Text = "默认(&S)";
            this.btnSetDef.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSetDef.ToolTipText = "设置为默认模板";
            this.btnSetDef.Click += new System.EventHandler(this.btnSetDef_Click);
            // 
            // btnHide
            // 
            this.btnHide.Enabled = false;
            this.btnHide.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.icon_gwenview32;
            this.btnHide.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnHide.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnHide.Margin = new System.Windows.Forms.Padding(5, 1, 5, 2);
            this.btnHide.Name = "btnHide";
            this.btnHide.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.btnHide.Size = new System.Drawing.Size(73, 53);
            this.btnHide.Text = "隐藏(&H)";
            this.btnHide.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnHide.ToolTipText = "隐藏后打印时不再出现";
            this.btnHide.Click += new System.EventHandler(this.btnHide_Click);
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
            this.btnDelete.ToolTipText = "删除选中仓库";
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
            // colName
            // 
            this.colName.Text = "模板名称";
            this.colName.Width = 150;
            // 
            // colDate
            // 
            this.colDate.Text = "发布时间";
            this.colDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.colDate.Width = 120;
            // 
            // colType
            // 
            this.colType.Text = "类型";
            this.colType.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.colType.Width = 70;
            // 
            // listview1
            // 
            this.listview1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colName,
            this.colType,
            this.colNote,
            this.colDefault,
            this.colHiden,
            this.colApplyTo,
            this.colDate});
            this.listview1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listview1.FullRowSelect = true;
            this.listview1.GridLines = true;
            this.listview1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listview1.Location = new System.Drawing.Point(0, 56);
            this.listview1.MultiSelect = false;
            this.listview1.Name = "listview1";
            this.listview1.ShowGroups = false;
            this.listview1.Size = new System.Drawing.Size(820, 463);
            this.listview1.TabIndex = 3;
            this.listview1.UseCompatibleStateImageBehavior = false;
            this.listview1.View = System.Windows.Forms.View.Details;
            this.listview1.SelectedIndexChanged += new System.EventHandler(this.listview1_SelectedIndexChanged);
            this.listview1.DoubleClick += new System.EventHandler(this.listview1_DoubleClick);
            // 
            // colNote
            // 
            this.colNote.Text = "备注";
            this.colNote.Width = 150;
            // 
            // colHiden
            // 
            this.colHiden.Text = "是否隐藏";
            this.colHiden.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.colHiden.Width = 100;
            // 
            // btnApplyTo
            // 
            this.btnApplyTo.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.icon_express;
            this.btnApplyTo.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnApplyTo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnApplyTo.Margin = new System.Windows.Forms.Padding(5, 1, 5, 2);
            this.btnApplyTo.Name = "btnApplyTo";
            this.btnApplyTo.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.btnApplyTo.Size = new System.Drawing.Size(94, 53);
            this.btnApplyTo.Text = "物流公司(&L)";
            this.btnApplyTo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnApplyTo.ToolTipText = "设置快递单模板适用于哪些物流公司";
            this.btnApplyTo.Click += new System.EventHandler(this.btnApplyTo_Click);
            // 
            // colApplyTo
            // 
            this.colApplyTo.Text = "适用物流公司";
            this.colApplyTo.Width = 150;
            // 
            // FrmExpressTemplate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(820, 519);
            this.Controls.Add(this.listview1);
            this.Controls.Add(this.toolStrip1);
            this.Icon = global::Evmenia.DranoNo.Windows.Properties.Resources.app;
            this.Name = "FrmExpressTemplate";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "快递单模板管理";
            this.Load += new System.EventHandler(this.FrmExpressTemplate_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmExpressTemplate_FormClosed);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
        #region event

        /// <summary>
        /// Contacts the server only when the cache has never been filled; otherwise the cached
        /// templates are shown straight away.
        /// </summary>
        private void FrmExpressTemplate_Load(object sender, EventArgs e)
		{
			if (AppCache.ExpressTemplateList == null)
            {
				LoadData();
            }
			else
            {
				bindList();
            }
		}

        /// <summary>
        /// Does nothing if a load is already running, so repeated refresh clicks start only one
        /// request. Handlers are attached once, when the worker is created, so they do not fire
        /// twice on later loads.
        /// </summary>
        public void LoadData()
        {
            if (requestListWorker != null && requestListWorker.IsBusy)
            { }
            else
            {
                Utility.ShowWait(this, null);
                parent.SetFormStatus("正在加载...");

                if (requestListWorker == null)
                {
                    requestListWorker = new BackgroundWorker();
                    requestListWorker.DoWork += new DoWorkEventHandler(requestListWorker_DoWork);
                    requestListWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(requestListWorker_RunWorkerCompleted);
                }
                requestListWorker.RunWorkerAsync();
            }
        }

        private void bindList()
        {
            // Items.Clear drops the selection, so the buttons that need a selected row are
            // switched off first.
            SetButtonDisable();

            listview1.Items.Clear();
            foreach (ExpressTemplate ex in AppCache.ExpressTemplateList)
            {
                listview1.Items.Add(BuildListItem(ex));
            }

            if (isRefresh)
            {
                isRefresh = false;
            }

            parent.SetFormStatus(string.Format("共 {0} 个对象", AppCache.ExpressTemplateList.Count));
        }

        /// <summary>
        /// Subitem order must match the column order set in InitializeComponent: name, type, note,
        /// default, hidden, apply-to, date. btnHide_Click writes index 4 and the apply-to
        /// completion writes index 5. A template with an empty OrganId counts as built-in, for
        /// example OrganId "" gives "[内置]" and a gray (230,230,230) background.
        /// </summary>
        private ListViewItem BuildListItem(ExpressTemplate temp)
        {
            bool isHiden = IsHidden(temp.TemplateId);
            ListViewItem item = new ListViewItem(
                new string[] { 
                        temp.Name
                        , temp.OrganId.Length <= 0 ? "[内置]" : "自定义"
                        , temp.Note
                        , temp.TemplateId == UserSetting.DefaultExpress ? "√默认" : ""
                        , isHiden ? "隐藏" : "显示"
                        , temp.ApplyTo
                        , temp.CreateDate.ToString("yyyy-MM-dd")
                    },0);
            item.Tag = temp;

            if (!(temp.OrganId.Length > 0))
            { item.BackColor = Color.FromArgb(230, 230, 230); }
            
            if (isHiden)
            { item.ForeColor = Color.Gray; }
            
            return item;
        }

        /// <summary>
        /// Runs on a worker thread, so it touches no controls and hands everything back through
        /// e.Result.
        /// </summary>
        private void requestListWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            MyWebClient wc = new MyWebClient();
            wc.Encoding = Encoding.UTF8;

            NameValueCollection nvc = new NameValueCollection();
            nvc.Add("service", "ExpressService");
            nvc.Add("action", "GetTemplateList");

            ResponseResult result = new ResponseResult();
            result.Text = wc.Post(Utility.GetHttpServerAddress(), nvc);
            result.Status = wc.StatusCode;
            wc = null;

            e.Result = result;
        }

        private void requestListWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The form may be closed while the request is still pending; its controls and wait
            // overlay must not be used after that.
            if (this.IsDisposed)
            { return; }
            
            ResponseResult result = e.Result as ResponseResult;

            Utility.CancelWait(this);

            ResponseError err = null;
            // A non-OK status is turned into an error from the status code. An OK reply can still
            // carry an error body, and only when ParseError finds none is the body parsed as the
            // template JSON array.
            if (result.Status.Equals(HttpStatusCode.OK))
            {
                err = Utility.ParseError(result.Text);
                if (err == null)
                {
                    AppCache.ExpressTemplateList = ExpressTemplate.ParseJSONArray(result.Text);
                    bindList();
                }
                else
                {
                    Utility.ShowError(err);
                }
            }
            else
            {
                Utility.ShowError(Utility.ParseError(result.Status));
            }
        }

        /// <summary>
        /// Matches on the string form of the id, for example TemplateId 12 is hidden when
        /// HideExpressTemplates contains "12".
        /// </summary>
        private bool IsHidden(int templateId)
        {
            //在隐藏列表里面的表示隐藏
            return UserSetting.HideExpressTemplates.Contains(templateId.ToString());
        }

        #region event

        private void btnRefresh_Click(object sender, EventArgs e)
		{
			isRefresh = true;
			LoadData();
		}

		/// <summary>
		/// Copy, edit and hide are enabled for any selected row. Set-default is enabled only when
		/// the row is not already the default. Delete and apply-to are enabled only for custom
		/// templates, those with a non-empty OrganId. The hide button's caption follows the row's
		/// current state.
		/// </summary>
		private void listview1_SelectedIndexChanged(object sender, EventArgs e)
		{			
			SetButtonDisable();
			if (listview1.SelectedIndices.Count > 0)
			{
                ExpressTemplate item = listview1.SelectedItems[0].Tag as ExpressTemplate;

				btnCopy.Enabled = true;
				btnEdit.Enabled = true;
				if (item.TemplateId != UserSetting.DefaultExpress)
                {
					btnSetDef.Enabled = true;
                }
				if ((item.OrganId.Length > 0))
				{
					btnDelete.Enabled = true;
                    btnApplyTo.Enabled = true;
				}

                btnHide.Enabled = true;
                if (IsHidden(item.TemplateId))
                {
                    btnHide.Text = "显示(V)";
                }
                else
                {
                    btnHide.Text = "隐藏(H)";
                }
			}
		}
		
        private void SetButtonDisable()
		{
			btnSetDef.Enabled = false;
			btnEdit.Enabled = false;
			btnCopy.Enabled = false;
			btnDelete.Enabled = false;
            btnHide.Enabled = false;
            btnApplyTo.Enabled = false;
		}

		private void btnSetDef_Click(object sender, EventArgs e)
		{
			if (listview1.SelectedIndices.Count > 0)
			{
                ExpressTemplate item = listview1.SelectedItems[0].Tag as ExpressTemplate;
				UserSetting.DefaultExpress = item.TemplateId;
				UserSetting.SaveSettingValue("DefaultExpress", UserSetting.DefaultExpress);
                // The index is read before bindList clears the selection. The list is rebuilt from
                // the same cache in the same order, so reselecting that index picks the same
                // template, and SelectedIndexChanged turns its buttons back on.
                int idx = listview1.SelectedIndices[0];
				bindList();
                listview1.Items[idx].Selected = true;
			}
		}

		private void btnEdit_Click(object sender, EventArgs e)
		{
			if (listview1.SelectedIndices.Count > 0)
			{
                ExpressTemplate item = listview1.SelectedItems[0].Tag as ExpressTemplate;
				// Built-in templates open in the designer only for the one user id compared here;
				// every other user is offered a copy to edit instead.
				if (item.OrganId.Length <= 0 && !Utility.Ticket.UserId.Equals("00000022"))
				{
					if (Utility.ShowQuestionDialog("不能编辑内置模板，是否复制一个副本来修改？"))
					{
						this.btnCopy_Click(sender, e);
					}
				}
				else
				{
					FrmExpressDesign frm = new FrmExpressDesign(item);
					frm.ShowDialog(this);
					// The list is redrawn from the cache only when the designer reports a
					// successful save.
					if (frm.SaveSuccess)
					{
						bindList();
					}
				}
			}
		}
        
        private void btnCopy_Click(object sender, EventArgs e)
		{
			if (listview1.SelectedIndices.Count > 0)
			{
                ExpressTemplate item = listview1.SelectedItems[0].Tag as ExpressTemplate;
                // Works on a clone, so the cached template and its row stay unchanged. TemplateId
                // is reset to 0 and OrganId is cleared, and the name gets a suffix, for example
                // "EMS" becomes "EMS-副本".
                item = item.Clone();
				item.TemplateId = 0;
				item.OrganId = string.Empty;
				item.Name = item.Name + "-副本";
				FrmExpressDesign frm = new FrmExpressDesign(item);
				frm.ShowDialog(this);
				if (frm.SaveSuccess)
				{
					bindList();
				}
			}
		}
		
		private void btnDelete_Click(object sender, EventArgs e)
		{
            if (listview1.SelectedIndices.Count > 0)
            {
                // Clicks are ignored while a delete is in progress, and built-in templates are
                // never sent for deletion.
                if (requestDeleteWorker != null && requestDeleteWorker.IsBusy)
                { return; }

                ExpressTemplate item = listview1.SelectedItems[0].Tag as ExpressTemplate;
                if (!(item.OrganId.Length > 0))
                { return; }

                if (Utility.ShowConfirmDialog("确定删除快递单模板“" + item.Name + "”吗？"))
                {
                    Utility.ShowWait(this, null);

                    if (requestDeleteWorker == null)
                    {
                        requestDeleteWorker = new BackgroundWorker();
                        requestDeleteWorker.DoWork += new DoWorkEventHandler(requestDeleteWorker_DoWork);
                        requestDeleteWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(requestDeleteWorker_RunWorkerCompleted);
                    }
                    // The template id travels to DoWork as the worker argument and is sent as
                    // param1.
                    requestDeleteWorker.RunWorkerAsync(item.TemplateId);
                }
            }
		}

        private void requestDeleteWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            MyWebClient wc = new MyWebClient();
            wc.Encoding = Encoding.UTF8;

            NameValueCollection nvc = new NameValueCollection();
            nvc.Add("service", "ExpressService");
            nvc.Add("action", "DeleteTemplate");
            nvc.Add("param1", e.Argument.ToString());

            ResponseResult result = new ResponseResult();
            result.Text = wc.Post(Utility.GetHttpServerAddress(), nvc);
            result.Status = wc.StatusCode;
            wc = null;

            e.Result = result;
        }

        /// <summary>
        /// Matches on the server's reply body parsed as an int, so the reply must echo the deleted
        /// template id. int.Parse throws FormatException on a non-numeric body.
        /// </summary>
        private void requestDeleteWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.IsDisposed)
            { return; }

            ResponseResult result = e.Result as ResponseResult;

            Utility.CancelWait(this);

            ResponseError err = null;
            if (result.Status.Equals(HttpStatusCode.OK))
            {
                err = Utility.ParseError(result.Text);
                if (err == null)
                {
                    foreach (ExpressTemplate express in AppCache.ExpressTemplateList)
                    {
                        if (express.TemplateId == int.Parse(result.Text))
                        {
                            AppCache.ExpressTemplateList.Remove(express);

                            bindList();
                            // The loop stops right after Remove; going on to enumerate the list
                            // after it has been changed would throw.
                            break;
                        }
                    }
                }
                else
                {
                    Utility.ShowError(err);
                }
            }
            else
            {
                Utility.ShowError(Utility.ParseError(result.Status));
            }
        }

		private void btnAdd_Click(object sender, EventArgs e)
		{
            DlgEMSAttr dlg = new DlgEMSAttr();
            // Pre-fills the attribute dialog with a 23 by 12.7 size; the values the user confirms
            // become the width and height of the new content.
            dlg.TemplateWidth = 23f;
            dlg.TemplateHeight = 12.7f;
			if (dlg.ShowDialog(this).Equals(DialogResult.OK))
			{
                ExpressTemplate item = new ExpressTemplate();
                item.OrganId = Utility.Ticket.OrganId;
                item.Name = dlg.TemplateName;
                item.ApplyTo = dlg.ApplyTo;

                ExpressTemplateContent content = new ExpressTemplateContent();
                content.Width = dlg.TemplateWidth;
                content.Height = dlg.TemplateHeight;
                content.LabelSet = new List<ExpressLabel>();
                // A new template starts with an empty label set serialized into Content, so the
                // designer opens on a blank layout of the chosen size.
                item.Content = content.ToXmlString();

                FrmExpressDesign frm = new FrmExpressDesign(item);
                if (dlg.PicPath.Length > 0)
                {
                    if (dlg.PicPath.StartsWith("http://"))    //曾经选择过的
                    { item.Background = dlg.PicPath; }
                    else    //第一次选择的
                    { frm.LocalPic = dlg.PicPath; }
                }

				frm.ShowDialog(this);
				if (frm.SaveSuccess)
				{
					bindList();
				}
			}
		}
        
        private void btnBack_Click(object sender, EventArgs e)
		{
			// Closing raises FormClosed, which hands control back to the parent.
			Close();
		}

		private void FrmExpressTemplate_FormClosed(object sender, FormClosedEventArgs e)
        {
			parent.ShowLastForm();
        }

		private void btnHelp_Click(object sender, EventArgs e)
		{
			// The help address depends on the TopOnlineApp setting; otherwise the page is built
			// from Settings.Default.HelpURL.
			if (Settings.Default.TopOnlineApp)
			{
				Utility.ProcessStart("http://bangpai.taobao.com/group/thread/14548309-265350098.htm");
			}
			else
			{
				Utility.ProcessStart(Settings.Default.HelpURL + "express_template.htm");
			}
		}

		/// <summary>
		/// Adds or removes the id string in the hidden list and saves the whole list each time.
		/// Column 4 and the text colour are updated in place rather than through bindList, so the
		/// selection and button states stay as they are.
		/// </summary>
		private void btnHide_Click(object sender, EventArgs e)
        {
            if (listview1.SelectedIndices.Count > 0)
            {
                ExpressTemplate item = listview1.SelectedItems[0].Tag as ExpressTemplate;
                if (IsHidden(item.TemplateId))
                {
                    UserSetting.HideExpressTemplates.Remove(item.TemplateId.ToString());
                    UserSetting.SaveSettingValue("HideExpressTemplates", UserSetting.HideExpressTemplatesToString());
                    listview1.SelectedItems[0].SubItems[4].Text = "显示";
                    listview1.SelectedItems[0].ForeColor = Color.Black;
                    btnHide.Text = "隐藏(H)";
                }
                else
                {
                    UserSetting.HideExpressTemplates.Add(item.TemplateId.ToString());
                    UserSetting.SaveSettingValue("HideExpressTemplates", UserSetting.HideExpressTemplatesToString());
                    listview1.SelectedItems[0].SubItems[4].Text = "隐藏";
                    listview1.SelectedItems[0].ForeColor = Color.Gray;
                    btnHide.Text = "显示(V)";
                }
            }
        }

        private void listview1_DoubleClick(object sender, EventArgs e)
        {
            // Goes through the same built-in check as the edit button.
            btnEdit_Click(sender, e);
        }

        private void btnApplyTo_Click(object sender, EventArgs e)
        {
            if (listview1.SelectedIndices.Count > 0)
            {
                ExpressTemplate item = listview1.SelectedItems[0].Tag as ExpressTemplate;
                if (string.IsNullOrEmpty(item.OrganId))
                {
                    MessageBox.Show("内置模板不能绑定物流公司，请先添加自定义模板");
                    return;
                }

                DlgApplyToLogistics dlg = new DlgApplyToLogistics();
                // Lets the user confirm with no company at all, which clears the binding.
                dlg.AllowEmpty = true;

                if (!string.IsNullOrEmpty(item.ApplyTo))
                {
                    // ApplyTo is kept as a comma-joined string, for example "A,B" becomes the list
                    // ["A","B"] for the dialog.
                    dlg.LogisticsCompanyList = new List<string>(item.ApplyTo.Split(','));
                }

                if (dlg.ShowDialog(this).Equals(DialogResult.OK))
                {
                    // Joins the chosen names with commas and no trailing separator, for example
                    // ["A","B"] gives "A,B" and an empty list gives "".
                    StringBuilder sb = new StringBuilder();
                    foreach (string str in dlg.LogisticsCompanyList)
                    {
                        if (sb.Length > 0)
                        { sb.Append(","); }

                        sb.Append(str);
                    }

                    // The cached template's ApplyTo is set before the request is sent; the
                    // completion handler reads this value back when it updates the row.
                    item.ApplyTo = sb.ToString();

                    Utility.ShowWait(this, null);

                    if (requestApplyToWorker == null)
                    {
                        requestApplyToWorker = new BackgroundWorker();
                        requestApplyToWorker.DoWork += new DoWorkEventHandler(requestApplyToWorker_DoWork);
                        requestApplyToWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(requestApplyToWorker_RunWorkerCompleted);
                    }
                    requestApplyToWorker.RunWorkerAsync(new string[] { item.TemplateId.ToString(), item.ApplyTo });
                }
            }
        }

        /// <summary>
        /// Expects a two-element array of template id and comma-joined company list, sent as param1
        /// and param2.
        /// </summary>
        private void requestApplyToWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            string[] arguments = e.Argument as string[];
            MyWebClient wc = new MyWebClient();
            wc.Encoding = Encoding.UTF8;

            NameValueCollection nvc = new NameValueCollection();
            nvc.Add("service", "ExpressService");
            nvc.Add("action", "SetTemplateApplyTo");
            nvc.Add("param1", arguments[0]);
            nvc.Add("param2", arguments[1]);

            ResponseResult result = new ResponseResult();
            result.Text = wc.Post(Utility.GetHttpServerAddress(), nvc);
            result.Status = wc.StatusCode;
            wc = null;

            e.Result = result;
        }

        private void requestApplyToWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.IsDisposed)
            { return; }

            ResponseResult result = e.Result as ResponseResult;

            Utility.CancelWait(this);

            ResponseError err = null;
            if (result.Status.Equals(HttpStatusCode.OK))
            {
                err = Utility.ParseError(result.Text);
                if (err == null)
                {
                    for (int i = 0; i < listview1.Items.Count; i++)
                    {
                        ExpressTemplate item = listview1.Items[i].Tag as ExpressTemplate;
                        // Finds the row whose template id equals the reply body parsed as an int,
                        // then copies that template's ApplyTo into column 5.
                        if (item.TemplateId == int.Parse(result.Text))
                        {
                            listview1.Items[i].SubItems[5].Text = item.ApplyTo;
                            break;
                        }
                    }
                }
                else
                {
                    Utility.ShowError(err);
                }
            }
            else
            {
                Utility.ShowError(Utility.ParseError(result.Status));
            }
        }
        #endregion
        #endregion
    }
}
