/*
 * Lets the user pick an express template background from a paged server list and hands back a
 * local copy of its image. The work is split across three BackgroundWorkers. The list worker posts
 * keyword, page index and page size to the HTTP server and fills the ListView. Each loaded page
 * then starts an image worker that fetches per-row previews and passes them back through
 * ProgressChanged. Choosing a row starts a file worker that downloads the full background into the
 * Data folder. pageIndex and toEnd are shared by these steps, and the chosen path is exposed
 * through BackgroundPic once the dialog ends with OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Evmenia.DranoNo.DataProviders.Entities;
using Evmenia.DranoNo.Windows.WinForms;
using System.Collections.Specialized;
using Evmenia.DranoNo.Windows.Trans;
using System.Net;
using Evmenia.DranoNo.Windows.Entities;

namespace Evmenia.DranoNo.Windows
{
    public class DlgSelectExpressBg : Form
    {
        protected TableLayoutPanel pnlButtonBar;
        private FlowLayoutPanel flowLayoutPanel1;
        protected Button btnOK;
        protected Button btnCancel;
        private GroupBox groupBox1;
        private Label label1;
        private TextBox txtKeyword;
        private Button btnSearch;
        private Panel panel2;
        private Label labCount;
        private Button btnNextPage;
        private ListView listview1;
        private ColumnHeader colName;

        /// <summary>
        /// Local path of the chosen background. It is set just before DialogResult becomes OK,
        /// either to a file already in the Data folder or to the path the file worker wrote; it
        /// stays empty until then.
        /// </summary>
        public string BackgroundPic
        {
            get { return backgroundPic; }
            set { backgroundPic = value; }
        }
        
        private string backgroundPic = string.Empty;

        /// <summary>
        /// Items per request, sent as param3. A page that returns fewer than this marks the end of
        /// the list.
        /// </summary>
        private static int PAGE_SIZE = 30;
        /// <summary>
        /// The 1-based page to request next. pushToList raises it after every loaded page, and only
        /// a search sets it back to 1.
        /// </summary>
        private int pageIndex = 1;//页码
        /// <summary>
        /// Set once a short page arrives; the next-page button stays disabled until a search clears
        /// it.
        /// </summary>
        private bool toEnd;
        /// <summary>
        /// Index 0 holds the placeholder icon that each new row starts with; downloaded previews
        /// are added with the template id as their key.
        /// </summary>
        private ImageList imageList = new ImageList();
        /// <summary>
        /// The list and file workers are created on first use and then reused; LoadImage replaces
        /// the image worker for each page.
        /// </summary>
        private BackgroundWorker requestListWorker = null;
        private BackgroundWorker requestImageWorker = null;
        private BackgroundWorker requestFileWorker = null;
        private System.ComponentModel.IContainer components = null;

        public DlgSelectExpressBg()
        {
            this.InitializeComponent(); 
            // The placeholder goes in first so index 0 exists before any row is built; ImageSize
            // makes the list draw its images at 230x140.
            imageList.Images.Add(Properties.Resources.icon_product);
            imageList.ImageSize = new Size(230, 140);
            listview1.SmallImageList = imageList;
        }
        
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Only the first selected row counts, and MultiSelect is off, so there is at most one.
            if (listview1.SelectedItems.Count > 0)
            {
                ExpressTemplate template = listview1.SelectedItems[0].Tag as ExpressTemplate;
                // An empty Background URL cannot be downloaded, so the dialog stays open with a
                // message.
                if (template.Background.Length <= 0)
                {
                    MessageBox.Show("该快递单图片无效");
                    return;
                }
                DownloadFile(template.Background);
            }
            else
            {
                MessageBox.Show("请选择一个快递单");
            }
        }
      
        private void DlgSelectExpressBg_Load(object sender, EventArgs e)
        {
            LoadData();
        }
        
        /// <summary>
        /// 加载数据
        /// </summary>
        public void LoadData()
        {
            // Only one list request runs at a time. A click while one is running is only logged,
            // so the same pageIndex is not requested twice.
            if (requestListWorker != null && requestListWorker.IsBusy)
            {
                Utility.WriteLine("正在加载，请等待...");
                return;
            }

            Utility.ShowWait(this, null);
            // The worker and its handlers are set up once; attaching the handlers again on each
            // call would make each of them run several times.
            if (requestListWorker == null)
            {
                requestListWorker = new BackgroundWorker();
                requestListWorker.DoWork += requestListWorker_DoWork;
                requestListWorker.RunWorkerCompleted += requestListWorker_RunWorkerCompleted;
            }
            // The keyword travels as the worker argument, while DoWork reads pageIndex itself.
            requestListWorker.RunWorkerAsync(txtKeyword.Text);
            // A first page replaces the whole list, so previews still arriving for the old rows
            // are cancelled. pageIndex must already be 1 here, which is why btnSearch_Click resets
            // it before calling.
            if (pageIndex == 1 && this.requestImageWorker!=null && requestImageWorker.IsBusy)
            {
                requestImageWorker.CancelAsync();
                Utility.WriteLine("requestImageWorker.CancelAsync");
            }
        }
        
        /// <summary>
        /// Runs off the UI thread. It posts a form to the server address and returns the body text
        /// together with the HTTP status as a ResponseResult for the completed handler.
        /// </summary>
        private void requestListWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            MyWebClient webClient = new MyWebClient();
            webClient.Encoding = Encoding.UTF8;
            NameValueCollection param = new NameValueCollection();
            param.Add("service", "ExpressService");
            param.Add("action", "GetTemplateBgList");
            param.Add("param1", e.Argument.ToString());
            param.Add("param2", pageIndex.ToString());
            param.Add("param3", PAGE_SIZE.ToString());
            ResponseResult result = new ResponseResult();
            result.Text = webClient.Post(Utility.GetHttpServerAddress(), param);
            result.Status = webClient.StatusCode;
            webClient = null;
            e.Result = result;
        }

        private void requestListWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The form may have been closed while the request ran, and its controls are gone by
            // then.
            if (this.IsDisposed)
                return;
            Utility.CancelWait(this);
            
            ResponseResult result = e.Result as ResponseResult;
            ResponseError error = null;
            // A non-OK status becomes an error built from the status code. An OK status can still
            // carry an error in the body, so ParseError checks the body before anything is parsed
            // as templates.
            if (result.Status.Equals(HttpStatusCode.OK))
            {
                error = Utility.ParseError(result.Text);
                if (error == null)
                {
                    List<ExpressTemplate> templates = ExpressTemplate.ParseJSONArray(result.Text);
                    pushToList(templates);
                    LoadImage(templates);
                    // Example: with PAGE_SIZE 30, a page of 12 sets toEnd. A full page of 30
                    // leaves the button enabled, and the next request may then come back empty.
                    if (templates.Count < PAGE_SIZE)
                        toEnd = true;
                    if (toEnd)
                    {
                        btnNextPage.Enabled = false;
                        btnNextPage.Text = "已到最后";
                    }
                    // Counts the rows from every page loaded since the last first page.
                    labCount.Text = "已加载" + listview1.Items.Count + "个";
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

        /// <summary>
        /// Page 1 clears the rows and previews first, while later pages append. pageIndex goes up
        /// even when the page is empty.
        /// </summary>
        private void pushToList(List<ExpressTemplate> list)
        {
            if (pageIndex == 1)
            {
                ClearListData();
            }
            foreach (ExpressTemplate template in list)
            {
                listview1.Items.Add(BuildListItem(template));
            }
            pageIndex++;
        }

        private ListViewItem BuildListItem(ExpressTemplate template)
        {
            ListViewItem item = new ListViewItem(template.Name);
            // Each row shows the placeholder at index 0 until its preview arrives.
            item.ImageIndex = 0;
            item.Tag = template;
            return item;
        }

        private void ClearListData()
        {
            // Clear also removes the placeholder, so it is added back at index 0 for the rows that
            // follow.
            imageList.Images.Clear();
            imageList.Images.Add(Properties.Resources.icon_product);
            listview1.Items.Clear();
        }
        
        #region 异步图片

        /// <summary>
        /// 异步加载图片
        /// </summary>
        /// <param name="templates"></param>
        private void LoadImage(List<ExpressTemplate> templates)
        {
            // A fresh worker is created for each page. The field then points to the newest one,
            // which is the one LoadData and FormClosing cancel.
            requestImageWorker = new BackgroundWorker();
            requestImageWorker.DoWork += requestImageWorker_DoWork;
            requestImageWorker.RunWorkerCompleted += requestImageWorker_RunWorkerCompleted;
            requestImageWorker.WorkerReportsProgress = true;
            requestImageWorker.ProgressChanged += requestImageWorker_ProgressChanged;
            requestImageWorker.WorkerSupportsCancellation = true;
            requestImageWorker.RunWorkerAsync(templates);
        }

        private void requestImageWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Cancellation is checked before each download, so a request already under way
            // finishes before the loop stops.
            BackgroundWorker worker = requestImageWorker;
            List<ExpressTemplate> list = e.Argument as List<ExpressTemplate>;
            for (int i = 0; i < list.Count; i++)
            {
                if (worker != null && worker.CancellationPending)
                {
                    e.Cancel = true;
                    Utility.WriteLine("requestImageWorker Canceled on DoWork");
                    break;
                }
                ExpressTemplate template = list[i];

                ItemAsyncImage img = new ItemAsyncImage();
                // Previews come from a path with Small/ inserted: .../MobanBg/a.jpg becomes
                // .../MobanBg/Small/a.jpg.
                img.ImgUrl = template.Background.Replace("MobanBg/", "MobanBg/Small/");
                img.ItemId = template.TemplateId;
                // The worker is stored with the image so that ProgressChanged can check whether
                // that particular run was cancelled.
                img.Thread = this.requestImageWorker;
                Utility.WriteLine("begin download img:" + img.ImgUrl);
                try
                {
                    System.Net.WebRequest request = System.Net.WebRequest.Create(img.ImgUrl);
                    request.Timeout = 15000;
                    // The response is closed once read, so the connections to the server are not used up.
                    using (WebResponse response = request.GetResponse())
                    {
                        // The body is copied into memory and decoded there, so the Image does not
                        // rely on the network stream after the response is disposed.
                        MemoryStream stream = new MemoryStream();
                        response.GetResponseStream().CopyTo(stream);
                        img.Image = Image.FromStream(stream);
                    }
                    Utility.WriteLine("download img:" + img.ImgUrl + " success");
                    requestImageWorker.ReportProgress(i, img);
                }
                catch (Exception ex)
                {
                    Utility.WriteLine("download img:" + img.ImgUrl + " faild:" + ex.Message);
                    // Failures are reported as well, with Image left null. The handler skips them,
                    // and the row keeps its placeholder.
                    requestImageWorker.ReportProgress(i, img);
                }
            }
            e.Result = true;
        }

        /// <summary>
        /// Runs on the UI thread, so it may change the image list and the rows.
        /// </summary>
        private void requestImageWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            ItemAsyncImage img = e.UserState as ItemAsyncImage;
            BackgroundWorker thread = img.Thread;
            if (this.IsDisposed)
                return;
            // Previews from a cancelled run are dropped, because a new first page may already have
            // cleared their rows.
            if (thread.CancellationPending)
            {
                Utility.WriteLine("requestImageWorker Canceled on ProgressChanged");
                return;
            }

            if (img.Image != null)
            {
                this.imageList.Images.Add(img.ItemId.ToString(), img.Image);

                // Finds the first row whose template id matches and points it at the new image by
                // key.
                for (int i = 0; i < this.listview1.Items.Count; i++)
                {
                    if (((ExpressTemplate)this.listview1.Items[i].Tag).TemplateId == (int)img.ItemId)
                    {
                        this.listview1.Items[i].ImageKey = img.ItemId.ToString();
                        break;
                    }
                }
            }
        }

        private void requestImageWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.IsDisposed)
                return;
        }

        #endregion

        private void btnSearch_Click(object sender, EventArgs e)
        {
            // While a page is loading its worker reads pageIndex, so the search is dropped as
            // LoadData drops it, and pageIndex stays as it is.
            if (requestListWorker != null && requestListWorker.IsBusy)
                return;
            // Reset before LoadData so that pushToList clears the old rows and LoadData cancels
            // their preview run.
            this.pageIndex = 1;
            this.toEnd = false;
            this.LoadData();
            // The completed handler runs only after this click handler returns, so it can still
            // disable the button again if the first page is short.
            btnNextPage.Enabled=true;
            btnNextPage.Text = "下一页(&N)";
        }

        private void btnNextPage_Click(object sender, EventArgs e)
        {
            LoadData();
        }

        private void DlgSelectExpressBg_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stops preview downloads on close. A list or file request still running is left to
            // its completed handler, which checks IsDisposed.
            if ( this.requestImageWorker != null && requestImageWorker.IsBusy)
            {
                requestImageWorker.CancelAsync();
                Utility.WriteLine("requestImageWorker.CancelAsync");
            }
        }

        /// <summary>
        /// Same as OK, except that nothing is shown when no row is selected.
        /// </summary>
        private void listview1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (listview1.SelectedItems.Count > 0)
            {
                ExpressTemplate template = listview1.SelectedItems[0].Tag as ExpressTemplate;
                if (template.Background.Length <= 0)
                {
                    MessageBox.Show("该快递单图片无效");
                    return;
                }
                DownloadFile(template.Background);
            }
        }

        public void DownloadFile(String fileUrl)
        {
            // The file is kept at StartupPath + "/Data" + the name taken from the URL. If that
            // file already exists, the dialog ends at once without a download.
            String fileName = Utility.GetFileName(fileUrl);
            Utility.CheckDataDir();
            string localPath =Application.StartupPath + "/Data" + fileName;
            if (File.Exists(localPath))
            {
                BackgroundPic = localPath;
                // Setting DialogResult on a form shown with ShowDialog closes it.
                this.DialogResult = DialogResult.OK;
                return;
            }

            if (requestFileWorker != null && requestFileWorker.IsBusy)
            {
                Utility.WriteLine("正在加载，请等待...");
                return;
            }

            Utility.ShowWait(this, null);
            if (requestFileWorker == null)
            {
                requestFileWorker = new BackgroundWorker();
                requestFileWorker.DoWork += requestFileWorker_DoWork;
                requestFileWorker.RunWorkerCompleted += requestFileWorker_RunWorkerCompleted;
            }
            // URL and target path travel together as an object array, which DoWork unpacks in the
            // same order.
            requestFileWorker.RunWorkerAsync(new object[] { fileUrl, localPath});
        }

        private void requestFileWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            object[] args = e.Argument as object[];
            String url = (String)args[0];
            String filePath = (String)args[1];
            // Tries again after a 200 ms pause while downloads fail and retry is below 3. If retry
            // is still below 3 at the end, the path is returned; otherwise the result is null.
            int retry = 0;
            while (!MyWebClient.DownloadFile(url, filePath) && retry < 3)
            {
                retry++;
                System.Threading.Thread.Sleep(200);
            }
            if (retry < 3)
            {
                Utility.WriteLine("success:" + url);
                e.Result = filePath;
            }
            else
            {
                Utility.WriteLine("error:" + url);
                e.Result = null;
            }
        }

        private void requestFileWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.IsDisposed)
                return;
            Utility.CancelWait(this);

            // A null result means the download did not succeed; the dialog stays open so another
            // row can be picked.
            String result = e.Result as String;
            if (result == null)
            {
                MessageBox.Show("无法下载该快递单背景图");
                return;
            }
            BackgroundPic = result;
            this.DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// AcceptButton is btnOK, so Enter runs btnOK_Click. btnCancel carries DialogResult Cancel
        /// and is the CancelButton, so Esc or a click on it closes the dialog with Cancel.
        /// </summary>
        private void InitializeComponent() {
            this.pnlButtonBar = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnSearch = new System.Windows.Forms.Button();
            this.txtKeyword = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.labCount = new System.Windows.Forms.Label();
            this.btnNextPage = new System.Windows.Forms.Button();
            this.listview1 = new System.Windows.Forms.ListView();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.pnlButtonBar.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.ColumnCount = 1;
            this.pnlButtonBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlButtonBar.Controls.Add(this.flowLayoutPanel1, 0, 0);
            this.pnlButtonBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtonBar.Location = new System.Drawing.Point(10, 463);
            this.pnlButtonBar.Name = "pnlButtonBar";
            this.pnlButtonBar.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.pnlButtonBar.RowCount = 1;
            this.pnlButtonBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlButtonBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.pnlButtonBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.pnlButtonBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.pnlButtonBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.pnlButtonBar.Size = new System.Drawing.Size(520, 70);
            this.pnlButtonBar.TabIndex = 12;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.Controls.Add(this.btnOK);
            this.flowLayoutPanel1.Controls.Add(this.btnCancel);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(151, 6);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(218, 58);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnOK.AutoSize = true;
            this.btnOK.Image = Evmenia.DranoNo.Windows.Properties.Resources.icon_Check;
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
            this.btnCancel.Image = Evmenia.DranoNo.Windows.Properties.Resources.icon_undo;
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
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnSearch);
            this.groupBox1.Controls.Add(this.txtKeyword);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(10, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(520, 48);
            this.groupBox1.TabIndex = 13;
            this.groupBox1.TabStop = false;
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(190, 16);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.TabIndex = 2;
            this.btnSearch.Text = "搜索(&S)";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // txtKeyword
            // 
            this.txtKeyword.Location = new System.Drawing.Point(52, 17);
            this.txtKeyword.Name = "txtKeyword";
            this.txtKeyword.Size = new System.Drawing.Size(132, 21);
            this.txtKeyword.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "关键字";
            // 
            // panel2
            // 
            this.panel2.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.panel2.BackColor = System.Drawing.Color.Azure;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.labCount);
            this.panel2.Controls.Add(this.btnNextPage);
            this.panel2.Location = new System.Drawing.Point(360, 421);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(153, 35);
            this.panel2.TabIndex = 15;
            // 
            // labCount
            // 
            this.labCount.ForeColor = System.Drawing.SystemColors.WindowFrame;
            this.labCount.Location = new System.Drawing.Point(6, 12);
            this.labCount.Name = "labCount";
            this.labCount.Size = new System.Drawing.Size(74, 12);
            this.labCount.TabIndex = 12;
            this.labCount.Text = "已加载0个";
            this.labCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnNextPage
            // 
            this.btnNextPage.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnNextPage.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNextPage.ForeColor = System.Drawing.Color.Blue;
            this.btnNextPage.Location = new System.Drawing.Point(81, 2);
            this.btnNextPage.Name = "btnNextPage";
            this.btnNextPage.Size = new System.Drawing.Size(67, 29);
            this.btnNextPage.TabIndex = 11;
            this.btnNextPage.Text = "下一页(&N)";
            this.btnNextPage.UseVisualStyleBackColor = true;
            this.btnNextPage.Click += new System.EventHandler(this.btnNextPage_Click);
            // 
            // listview1
            // 
            this.listview1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colName});
            this.listview1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listview1.FullRowSelect = true;
            this.listview1.GridLines = true;
            this.listview1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listview1.Location = new System.Drawing.Point(10, 48);
            this.listview1.MultiSelect = false;
            this.listview1.Name = "listview1";
            this.listview1.Size = new System.Drawing.Size(520, 415);
            this.listview1.TabIndex = 14;
            this.listview1.UseCompatibleStateImageBehavior = false;
            this.listview1.View = System.Windows.Forms.View.Details;
            this.listview1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listview1_MouseDoubleClick);
            // 
            // colName
            // 
            this.colName.Text = "模板名称";
            this.colName.Width = 500;
            // 
            // DlgSelectExpressBg
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(540, 533);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.listview1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.pnlButtonBar);
            this.Icon = global::Evmenia.DranoNo.Windows.Properties.Resources.app;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgSelectExpressBg";
            this.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "选择快递单背景";
            this.Load += new System.EventHandler(this.DlgSelectExpressBg_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DlgSelectExpressBg_FormClosing);
            this.pnlButtonBar.ResumeLayout(false);
            this.pnlButtonBar.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

    }
}
