/*
 * Lists delivery cost templates fetched from an HTTP service and lets the user add, edit and
 * delete them. LoadData starts a background worker that posts a GetList request. Its completion
 * handler runs back on the UI thread, parses the reply into AppCache.DeliveryTemplates, and
 * BindList then rebuilds the list from that cache. Each row keeps its template object in Tag, and
 * currentIndex, maintained by the selection handler, tells edit and delete which row to act on.
 * Add and delete both end by calling LoadData again, while edit rebuilds only the edited row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Evmenia.DranoNo.DataProviders.Entities;
using Evmenia.DranoNo.Windows.Dbase;
using Evmenia.DranoNo.Windows.Entities;
using Evmenia.DranoNo.Windows.Trans;
using Evmenia.DranoNo.Windows.Properties;
using System.Collections.Specialized;
using System.Net;

namespace Evmenia.DranoNo.Windows.WinForms
{
    public class FrmDeliveryTemplate : Form
    {
        private System.ComponentModel.IContainer components = null;
        private ToolStrip toolStrip1;
        private ToolStripButton btnHelp;
        private ToolStripButton btnEdit;
        private ToolStripButton btnRefresh;
        private ListView listview1;
        private ToolStripButton btnAdd;
        private ToolStripButton btnDelete;
        private ColumnHeader colTitle;
        private ColumnHeader colCreated;
        private ToolStripSeparator toolStripSeparator1;
        private ColumnHeader colCompanies;
        private ToolStripButton btnBack;
        private ColumnHeader colDestAreas;
        private ColumnHeader colStartStandards;
        private ColumnHeader colAddStandards;
        /// <summary>
        /// Owning main window; used for status-bar text and for returning to the previous screen
        /// when this form closes.
        /// </summary>
        private Main parent;
        /// <summary>
        /// Holds a single 26x26 delivery icon, so every row built by BuildListItem uses image index
        /// 0.
        /// </summary>
        private ImageList smallIconList = new ImageList();
        /// <summary>
        /// Index of the selected row, or -1 when nothing is selected; edit and delete do nothing
        /// while it is negative.
        /// </summary>
        private int currentIndex = -1;
        /// <summary>
        /// Set by the refresh button and reset to false in BindList once the list is rebuilt.
        /// </summary>
        private bool isRefresh = false;

        /// <summary>
        /// The parent form must be supplied because the load, close and status paths all call into
        /// it.
        /// </summary>
        public FrmDeliveryTemplate(Main parentForm)
        {
            parent = parentForm;
            InitializeComponent();
            //创建并初始化数据库 
            CustomAreaDBManager.CreateDBWhenNotExist();
        }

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
            this.toolStrip1 = new ToolStrip();
            this.btnAdd = new ToolStripButton();
            this.btnEdit = new ToolStripButton();
            this.btnDelete = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.btnBack = new ToolStripButton();
            this.btnRefresh = new ToolStripButton();
            this.btnHelp = new ToolStripButton();
            this.listview1 = new ListView();
            this.colTitle = new ColumnHeader();
            this.colCompanies = new ColumnHeader();
            this.colDestAreas = new ColumnHeader();
            this.colStartStandards = new ColumnHeader();
            this.colAddStandards = new ColumnHeader();
            this.colCreated = new ColumnHeader();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.ImageScalingSize = new Size(32, 32);
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
                this.btnAdd,
                this.btnEdit,
                this.btnDelete,
                this.toolStripSeparator1,
                this.btnBack,
                this.btnRefresh,
                this.btnHelp});
            this.toolStrip1.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(1001, 56);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "工具栏";
            // 
            // btnAdd
            // 
            this.btnAdd.Image = Resources.icon_Add;
            this.btnAdd.ImageScaling = ToolStripItemImageScaling.None;
            this.btnAdd.ImageTransparentColor = Color.Magenta;
            this.btnAdd.Margin = new Padding(5, 1, 5, 2);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Padding = new Padding(10, 0, 10, 0);
            this.btnAdd.Size = new Size(72, 53);
            this.btnAdd.Text = "新增(&A)";
            this.btnAdd.TextImageRelation = TextImageRelation.ImageAboveText;
            this.btnAdd.ToolTipText = "新增模板";
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Enabled = false;
            this.btnEdit.Image = Resources.icon_edit_notes;
            this.btnEdit.ImageScaling = ToolStripItemImageScaling.None;
            this.btnEdit.ImageTransparentColor = Color.Magenta;
            this.btnEdit.Margin = new Padding(5, 1, 5, 2);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Padding = new Padding(10, 0, 10, 0);
            this.btnEdit.Size = new Size(71, 53);
            this.btnEdit.Text = "编辑(&E)";
            this.btnEdit.TextImageRelation = TextImageRelation.ImageAboveText;
            this.btnEdit.ToolTipText = "编辑模板";
            this.btnEdit.Click += new EventHandler(this.btnEdit_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Enabled = false;
            this.btnDelete.Image = Resources.icon_DeleteRed;
            this.btnDelete.ImageScaling = ToolStripItemImageScaling.None;
            this.btnDelete.ImageTransparentColor = Color.Magenta;
            this.btnDelete.Margin = new Padding(5, 1, 5, 2);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Padding = new Padding(10, 0, 10, 0);
            this.btnDelete.Size = new Size(73, 53);
            this.btnDelete.Text = "删除(&D)";
            this.btnDelete.TextImageRelation = TextImageRelation.ImageAboveText;
            this.btnDelete.ToolTipText = "删除选中的模板";
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 56);
            // 
            // btnBack
            // 
            this.btnBack.Image = Resources.icon_Previous;
            this.btnBack.ImageScaling = ToolStripItemImageScaling.None;
            this.btnBack.ImageTransparentColor = Color.Magenta;
            this.btnBack.Margin = new Padding(5, 1, 5, 2);
            this.btnBack.Name = "btnBack";
            this.btnBack.Padding = new Padding(10, 0, 10, 0);
            this.btnBack.Size = new Size(72, 53);
            this.btnBack.Text = "返回(&B)";
            this.btnBack.TextImageRelation = TextImageRelation.ImageAboveText;
            this.btnBack.ToolTipText = "返回主界面";
            this.btnBack.Click += new EventHandler(this.btnBack_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Image = Resources.icon_Refresh_32;
            this.btnRefresh.ImageScaling = ToolStripItemImageScaling.None;
            this.btnRefresh.ImageTransparentColor = Color.Magenta;
            this.btnRefresh.Margin = new Padding(5, 1, 5, 2);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Padding = new Padding(10, 0, 10, 0);
            this.btnRefresh.Size = new Size(72, 53);
            this.btnRefresh.Text = "刷新(&R)";
            this.btnRefresh.TextImageRelation = TextImageRelation.ImageAboveText;
            this.btnRefresh.ToolTipText = "刷新数据";
            this.btnRefresh.Click += new EventHandler(this.btnRefresh_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.Image = Resources.icon_Help;
            this.btnHelp.ImageScaling = ToolStripItemImageScaling.None;
            this.btnHelp.ImageTransparentColor = Color.Magenta;
            this.btnHelp.Margin = new Padding(5, 1, 5, 2);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Padding = new Padding(10, 0, 10, 0);
            this.btnHelp.Size = new Size(73, 53);
            this.btnHelp.Text = "帮助(&H)";
            this.btnHelp.TextImageRelation = TextImageRelation.ImageAboveText;
            this.btnHelp.ToolTipText = "在线帮助";
            this.btnHelp.Click += new EventHandler(this.btnHelp_Click);
            // 
            // listview1
            // 
            this.listview1.Columns.AddRange(new ColumnHeader[] {
                this.colTitle,
                this.colCompanies,
                this.colDestAreas,
                this.colStartStandards,
                this.colAddStandards,
                this.colCreated});
            this.listview1.Dock = DockStyle.Fill;
            this.listview1.FullRowSelect = true;
            this.listview1.GridLines = true;
            this.listview1.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.listview1.Location = new Point(0, 56);
            this.listview1.MultiSelect = false;
            this.listview1.Name = "listview1";
            this.listview1.ShowGroups = false;
            this.listview1.Size = new Size(1001, 393);
            this.listview1.TabIndex = 1;
            this.listview1.UseCompatibleStateImageBehavior = false;
            this.listview1.View = View.Details;
            this.listview1.SelectedIndexChanged += new EventHandler(this.listview1_SelectedIndexChanged);
            this.listview1.DoubleClick += new EventHandler(this.listview1_DoubleClick);
            this.listview1.KeyPress += new KeyPressEventHandler(this.listview1_KeyPress);
            // 
            // colTitle
            // 
            this.colTitle.Text = "模板名称";
            this.colTitle.Width = 130;
            // 
            // colCompanies
            // 
            this.colCompanies.Text = "物流公司";
            this.colCompanies.Width = 160;
            // 
            // colDestAreas
            // 
            this.colDestAreas.Text = "目标地区";
            this.colDestAreas.Width = 450;
            // 
            // colStartStandards
            // 
            this.colStartStandards.Text = "默认收费";
            this.colStartStandards.Width = 100;
            // 
            // colAddStandards
            // 
            this.colAddStandards.Text = "续量收费";
            this.colAddStandards.Width = 140;
            // 
            // colCreated
            // 
            this.colCreated.Text = "创建时间";
            this.colCreated.TextAlign = HorizontalAlignment.Center;
            this.colCreated.Width = 80;
            // 
            // FrmDeliveryTemplate
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1001, 449);
            this.Controls.Add(this.listview1);
            this.Controls.Add(this.toolStrip1);
            this.Icon = Resources.app;
            this.Name = "FrmDeliveryTemplate";
            this.Text = "运费成本模板";
            this.Load += new EventHandler(this.FrmDeliveryTemplate_Load);
            this.FormClosed += new FormClosedEventHandler(this.FrmDeliveryTemplate_FormClosed);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region 自定义事件

        /// <summary>
        /// The image list is attached before LoadData so that rows referencing image index 0 have
        /// an icon to show.
        /// </summary>
        private void FrmDeliveryTemplate_Load(object sender, EventArgs e)
        {
            smallIconList.ImageSize = new Size(26, 26);
            smallIconList.Images.Add(Resources.icon_delivery_26);

            listview1.SmallImageList = smallIconList;

            LoadData();
        }

        /// <summary>
        /// Shows the wait indicator and status text, then does the network call on a worker thread
        /// so the UI stays responsive; the wait indicator is cleared in the completion handler.
        /// </summary>
        public void LoadData()
        {
            Utility.ShowWait(this, null);
            parent.SetFormStatus("正在加载...");

            // A new worker is created per call, so pressing refresh again while a load is in
            // progress starts a second independent request.
            BackgroundWorker requestListWorker = new BackgroundWorker();
            requestListWorker.DoWork += new DoWorkEventHandler(requestListWorker_DoWork);
            requestListWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(requestListWorker_RunWorkerCompleted);
            requestListWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Runs off the UI thread, so it touches no controls; the raw reply text and HTTP status
        /// are handed to the completion handler through e.Result.
        /// </summary>
        private void requestListWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            MyWebClient httpRequest = new MyWebClient();
            httpRequest.Encoding = Encoding.UTF8;
            NameValueCollection param = new NameValueCollection();
            param.Add("service", "DeliveryTemplateService");
            param.Add("action", "GetList");

            ResponseResult response = new ResponseResult();
            response.Text = httpRequest.Post(Utility.GetHttpServerAddress(), param);
            response.Status = httpRequest.StatusCode;
            httpRequest = null;
            e.Result = response;
        }

        /// <summary>
        /// Runs on the UI thread after the request finishes and decides between binding data and
        /// showing an error.
        /// </summary>
        private void requestListWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The user may have closed the form while the request was in flight, and touching its
            // controls after disposal would throw.
            if(this.IsDisposed)
            {
                return;
            }
            ResponseResult response = e.Result as ResponseResult;
            Utility.CancelWait(this);
            ResponseError error = null;

            // A 200 status can still carry an application error in the body, so the text is
            // checked with ParseError before it is treated as template data.
            if (response.Status.Equals(HttpStatusCode.OK))
            {
                error = Utility.ParseError(response.Text);
                if (error == null)
                {
                    //解析数据并绑定到控件上
                    AppCache.DeliveryTemplates = DeliveryTemplate.ParseJSONArray(response.Text);

                    BindList();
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
        /// Rebuilds every row from the shared cache rather than from the HTTP reply, so it reflects
        /// whatever AppCache.DeliveryTemplates currently holds.
        /// </summary>
        private void BindList()
        {
            listview1.Items.Clear();

            foreach (DeliveryTemplate template in AppCache.DeliveryTemplates)
            {
                listview1.Items.Add(BuildListItem(template));
            }
            if (isRefresh)
            {
                isRefresh = false;
            }
            parent.SetFormStatus(String.Format("共 {0} 个对象", listview1.Items.Count));
        }

        /// <summary>
        /// Turns one template into the six column texts in header order and stores the template
        /// itself in Tag for later edit and delete.
        /// </summary>
        private static ListViewItem BuildListItem(DeliveryTemplate template)
        {
            StringBuilder tmpCompanies = new StringBuilder();
            if (!String.IsNullOrEmpty(template.Companies))
            {
                // Companies is a ';'-separated list of 'key:name' pairs and only the names are
                // shown. For example "a:Alpha;b:Beta;" splits into "a:Alpha", "b:Beta" and an
                // empty string; the empty entry is skipped and the display becomes "Alpha,Beta".
                string[] comsArray = template.Companies.Split(';');
                string[] tmp;
                foreach (string com in comsArray)
                {
                    if (com.Length > 0)
                    {
                        tmp = com.Split(':');
                        // Entries without exactly one colon, such as "Alpha" or "a:b:c", are
                        // silently dropped from the display.
                        if (tmp.Length.Equals(2))
                        {
                            if (tmpCompanies.Length > 0)
                            {
                                tmpCompanies.Append(",");
                            }
                            tmpCompanies.Append(tmp[1]);
                        }
                    }
                }
            }

            // Valuation 0 means counting by piece (件); any other value is shown in kilograms. For
            // example, with StartStandards 1, StartFees 10 and kg, the default-fee column reads
            // "1kg内10元".
            string unitName = template.Valuation == 0 ? "件" : "kg";
            string start_setting = String.Format("{0}{1}内{2}元", template.StartStandards, unitName, template.StartFees);
            string add_setting = String.Format("每增加{0}{1}增加{2}元", template.AddStandards, unitName, template.AddFees);

            ListViewItem item = new ListViewItem(new String[]{
                                        template.Name,
                                        tmpCompanies.ToString(),
                                        template.DestAreas,
                                        start_setting,
                                        add_setting,
                                        template.CreateDate.ToString("yyyy-MM-dd")
                                    }, 0);
            item.Tag = template;
            return item;
        }

        /// <summary>
        /// Keeps the edit and delete buttons in step with the selection, so they are enabled only
        /// while a row is selected.
        /// </summary>
        private void listview1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listview1.SelectedIndices.Count > 0)
            {
                Utility.WriteLine("listview1_SelectedIndexChanged:" + listview1.SelectedIndices[0]);
                btnEdit.Enabled = true;
                btnDelete.Enabled = true;
                currentIndex = listview1.SelectedIndices[0];
            }
            else
            {
                btnEdit.Enabled = false;
                btnDelete.Enabled = false;
                currentIndex = -1;
            }

        }

        #endregion

        #region 按钮事件

        /// <summary>
        /// Both the back button and closing the window itself go through here, handing control back
        /// to the parent.
        /// </summary>
        private void FrmDeliveryTemplate_FormClosed(object sender, FormClosedEventArgs e)
        {
            parent.ShowLastForm();
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            isRefresh = true;
            LoadData();
        }

        /// <summary>
        /// The list is reloaded from the server only when the dialog reports OK; cancelling leaves
        /// it untouched.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            DlgDeliveryTemplate dialog = new DlgDeliveryTemplate();
            DialogResult result = dialog.ShowDialog(this);
            if (result.Equals(DialogResult.OK))
            {
                LoadData();
            }
        }

        /// <summary>
        /// The index is copied before the modal dialog opens, so the row that is rebuilt is the one
        /// that was selected at the moment of the click.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (currentIndex >= 0)
            {
                int index = currentIndex;
                DeliveryTemplate template = listview1.Items[index].Tag as DeliveryTemplate;
                DlgDeliveryTemplate dialog = new DlgDeliveryTemplate();
                dialog.Template = template;

                DialogResult result = dialog.ShowDialog(this);
                if (result.Equals(DialogResult.OK))
                {
                    // The row is rebuilt from the same template instance that was given to the
                    // dialog, so it shows whatever state that object holds after the dialog
                    // closes, without a server round trip.
                    listview1.Items[index] = BuildListItem(template);
                    // Reselecting the replaced row fires SelectedIndexChanged again, which
                    // restores currentIndex and the button states.
                    listview1.Items[index].Selected = true;
                }
            }
        }

        /// <summary>
        /// Double-click and the Enter key both route to the same edit handler, which itself ignores
        /// the call when no row is selected.
        /// </summary>
        private void listview1_DoubleClick(object sender, EventArgs e)
        {
            if (btnEdit.Visible)
            {
                btnEdit_Click(sender, e);
            }
        }

        private void listview1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                if (btnEdit.Visible)
                {
                    btnEdit_Click(sender, e);
                }
            }
        }

        /// <summary>
        /// The user must confirm before anything is sent; only the template's id travels to the
        /// worker.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (currentIndex >= 0)
            {
                DeliveryTemplate template = listview1.Items[currentIndex].Tag as DeliveryTemplate;
                if (Utility.ShowConfirmDialog(String.Format("确定要删除模板“{0}”吗？\n", template.Name)))
                {
                    Utility.ShowWait(this, null);
                    BackgroundWorker requestDeleteWorker = new BackgroundWorker();
                    requestDeleteWorker.DoWork += new DoWorkEventHandler(requestDeleteWorker_DoWork);
                    requestDeleteWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(requestDeleteWorker_RunWorkerCompleted);
                    requestDeleteWorker.RunWorkerAsync(template.TemplateId);
                }
            }
        }

        /// <summary>
        /// The worker argument is the template id, sent as param1 in its string form alongside the
        /// Delete action.
        /// </summary>
        private void requestDeleteWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            MyWebClient httpRequest = new MyWebClient();
            httpRequest.Encoding = Encoding.UTF8;
            NameValueCollection param = new NameValueCollection();
            param.Add("service", "DeliveryTemplateService");
            param.Add("action", "Delete");
            param.Add("param1", e.Argument.ToString());

            ResponseResult response = new ResponseResult();
            response.Text = httpRequest.Post(Utility.GetHttpServerAddress(), param);
            response.Status = httpRequest.StatusCode;
            httpRequest = null;
            e.Result = response;
        }

        /// <summary>
        /// The same disposal and error checks as the list load apply here. On success the whole
        /// list is fetched again instead of the row being removed locally, so the cache and the
        /// view stay in step with the server.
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
                    LoadData();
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
        /// The TopOnlineApp setting picks between a fixed help page and the configured HelpURL with
        /// "user.htm" appended.
        /// </summary>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            if (Settings.Default.TopOnlineApp)
            {
                Utility.ProcessStart("http://bangpai.taobao.com/group/thread/14548309-265348379.htm");
            }
            else
            {
                Utility.ProcessStart(Settings.Default.HelpURL + "user.htm");
            }
        }

        #endregion
    }
}
