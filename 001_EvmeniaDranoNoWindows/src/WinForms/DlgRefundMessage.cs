/*
 * Shows the message thread of one refund in a table and lets the user post a new message to it. A
 * caller sets RefundId, Status and SellerNick before the form loads. The Load handler hides the
 * post panel for finished refunds and calls LoadData, which runs a BackgroundWorker that fetches
 * the messages through TopClient, using credentials looked up by SellerNick, and then binds them
 * as rows on the UI thread. Selecting a row fills the detail text box and builds clickable
 * thumbnails for any attached pictures. Posting runs a second worker, and a successful post
 * reloads the list.
 */
namespace Evmenia.DranoNo.Windows.WinForms
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Evmenia.DranoNo.DataProviders.Entities;
    using Evmenia.DranoNo.Windows.Properties;
    using Evmenia.DranoNo.Windows.Trans;
    using Top.Api;
    using Top.Api.Domain;
    using Top.Api.Request;
    using Top.Api.Response;
    using XPTable.Events;
    using XPTable.Models;

    /// <summary>
    /// 退款留言窗口
    /// </summary>
    public class DlgRefundMessage : Form
    {
        /// <summary>
        /// tbMsg displays tbMsgRows with the columns in tbMsgCols; each row carries its
        /// RefundMessage in Tag, which the selection handler relies on.
        /// </summary>
        private Table tbMsg;
        private ColumnModel tbMsgCols;
        private TableModel tbMsgRows;
        private Panel pnlPostMessage;
        private Button btnSubmit;
        private TextBox txtContent;
        private FlowLayoutPanel pnlPhotos;
        private Panel panel2;
        private TextColumn colCreated;
        private TextColumn colNick;
        private TextColumn colType;
        private ImageColumn colContent;
        private ToolTip toolTip1;
        private TextBox labContent;

        /// <summary>
        /// Zero until a caller sets RefundId; both the list request and the add request send
        /// whatever value is stored here.
        /// </summary>
        private long refundId = 0;

        /// <summary>
        /// 退款编号
        /// </summary>
        public long RefundId
        {
            get { return refundId; }
            set { refundId = value; }
        }

        /// <summary>
        /// 订单状态
        /// </summary>
        public string Status
        {
            // Compared only with "CLOSED" and "SUCCESS" in the Load handler; any other value,
            // including null, leaves the post panel visible.
            get { return status; }
            set { status = value; }
        }

        /// <summary>
        /// 订单状态
        /// </summary>
        private string status = null;

        /// <summary>
        /// Chooses the app key, secret and session key for both requests, so it must be set before
        /// the form loads or before a post.
        /// </summary>
        public string SellerNick
        {
            get { return sellerNick; }
            set { sellerNick = value; }
        }

        /// <summary>
        /// 卖家昵称
        /// </summary>
        private string sellerNick = null;

        /// <summary>
        /// 请求任务线程
        /// </summary>
        private BackgroundWorker requestListWorker = null;
        /// <summary>
        /// Replaced by a new instance on every post, whereas requestListWorker is created once and
        /// then reused.
        /// </summary>
        private BackgroundWorker requestMemoWorker = null;

        /// <summary>
        /// Owns the tooltip, so Dispose releases it together with this container.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 构造
        /// </summary>
        public DlgRefundMessage()
        {
            InitializeComponent();
        }


        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="parent">父窗口</param>
        public DlgRefundMessage(Main parent)
        {
            InitializeComponent();
        }


        /// <summary>
        /// 窗口加载事件
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void DlgRefundMessage_Load(object sender, EventArgs e)
        {
            // A refund in the CLOSED or SUCCESS state hides the post panel, so no new message can
            // be sent on a finished refund.
            if ("CLOSED".Equals(Status) || "SUCCESS".Equals(Status))
            {
                this.pnlPostMessage.Visible = false;
            }
            this.LoadData();
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        public void LoadData()
        {
            // The wait indicator is shown before the busy check; CancelWait in the completed
            // handler dismisses it.
            Utility.ShowWait(this, "请稍后...");
            // A call made while a fetch is still running returns without starting another, so
            // overlapping reloads fold into the fetch already in flight.
            if (this.requestListWorker != null && this.requestListWorker.IsBusy)
            {
                return;
            }
            else
            {
                // Handlers are attached only when the worker is first created, so reusing it never
                // subscribes them twice, which would bind the list twice.
                if (this.requestListWorker == null)
                {
                    this.requestListWorker = new BackgroundWorker();
                    this.requestListWorker.DoWork += new DoWorkEventHandler(this.requestListWorker_DoWork);
                    this.requestListWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.requestListWorker_RunWorkerCompleted);
                }

                this.requestListWorker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// 请求数据任务
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void requestListWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a thread-pool thread, so it reads only plain fields and touches no controls.
            RefundMessagesGetRequest request = new RefundMessagesGetRequest();
            request.Fields = "owner_role,owner_nick,message_type,content,picture_urls,created";
            request.RefundId = RefundId;
            // Only page 1, with a page size of 100, is requested, so at most 100 messages appear
            // in the table.
            request.RefundPhase = "onsale";
            request.PageNo = 1;
            request.PageSize = 100;
            TopClient topClient = new TopClient(
                Utility.GetTaobaoAppKey(SellerNick),
                Utility.GetTaoBaoAppSecret(SellerNick),
                Utility.GetSessionKey(SellerNick)
                );
            // An exception thrown here is caught by BackgroundWorker and handed to the completed
            // handler as e.Error.
            RefundMessagesGetResponse response = topClient.Request<RefundMessagesGetResponse>(request);
            e.Result = response;
        }

        /// <summary>
        /// 完成时
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void requestListWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The worker can finish after the dialog has been closed; the handler returns early so
            // it never touches disposed controls.
            if (this.IsDisposed)
            {
                return;
            }

            Utility.CancelWait(this);

            // Reading e.Result when e.Error is set would throw, so Result is read only when no
            // error occurred.
            RefundMessagesGetResponse response = e.Error == null ? e.Result as RefundMessagesGetResponse : null;
            if (response != null && !response.IsError && response.RefundMessages != null)
            {
                this.bindList(response.RefundMessages);
            }
            else
            {
                MessageBox.Show("加载留言失败");
                // When the dialog is shown modally, setting DialogResult closes it, so a failed
                // load ends the dialog.
                this.DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// 装载列表
        /// </summary>
        /// <param name="refundMessages">留言列表</param>
        private void bindList(List<RefundMessage> refundMessages)
        {
            // Clearing the rows drops the selection, so the photo panel for the old selection is
            // hidden first.
            this.pnlPhotos.Visible = false;
            this.tbMsgRows.Rows.Clear();
            foreach (RefundMessage item in refundMessages)
            {
                this.tbMsgRows.Rows.Add(this.buildListItem(item));
            }
        }

        /// <summary>
        /// 根据对象创建表格的行对象
        /// </summary>
        /// <param name="item">对象项</param>
        /// <returns>行对象</returns>
        private Row buildListItem(RefundMessage item)
        {
            Image image = null;
            // The picture icon depends only on PicUrls being non-null. A non-null empty list still
            // gets the icon, while the selection handler shows no photos because Count is 0.
            if (item.PicUrls != null)
            {
                image = Resources.icon_picture;
            }
            else
            {
                image = Resources.icon_empty;
            }
            // The cell order must match the column order in tbMsgCols: time, nick, type, then
            // content with its icon.
            Row row = new Row(new Cell[] { 
                new Cell(item.Created), 
                new Cell(item.OwnerNick),
                new Cell(GetTypeText(item.MessageType)),
                new Cell(item.Content, image)
            });
            row.Tag = item;
            // OwnerRole "1" and "3" each get their own background colour; any other value keeps
            // the default colour.
            switch (item.OwnerRole)
            {
                case "1":
                    row.BackColor = Color.LemonChiffon;
                    break;
                case "3":
                    row.BackColor = Color.LightSalmon;
                    break;
            }

            return row;
        }

        /// <summary>
        /// 消息类型文字
        /// </summary>
        /// <param name="type">类型</param>
        /// <returns>描述</returns>
        public static string GetTypeText(string type)
        {
            // Unmatched types, including null, fall through to an empty string. For example,
            // GetTypeText(null) returns "", so the type column stays blank.
            string typeText = string.Empty;
            switch (type)
            {
                case "NORMAL":
                    typeText = "普通留言";
                    break;
                case "RETURN_GOODS_APPROVED":
                    typeText = "退货地址";
                    break;
            }
            return typeText;
        }


        /// <summary>
        /// 根据ID寻找符合行项目
        /// </summary>
        /// <param name="itemId">菜单项ID</param>
        /// <returns>行项目</returns>
        private Row FindRowById(int itemId)
        {
            foreach (Row row in this.tbMsgRows.Rows)
            {
                if (((StockWarning)row.Tag).ItemId == itemId)
                {
                    return row;
                }
            }

            return null;
        }

        /// <summary>
        /// 表格行变更时
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void tbMsgRows_SelectionChanged(object sender, SelectionEventArgs e)
        {
            // Only the first selected index is used. An empty selection hides the detail box but
            // leaves the photo panel as it was.
            if (e.NewSelectedIndicies.Length > 0)
            {
                Row row = e.TableModel.Rows[e.NewSelectedIndicies[0]];
                // The as-cast relies on every row's Tag being a RefundMessage, which buildListItem
                // sets for each row.
                RefundMessage refundMessage = row.Tag as RefundMessage;
                this.labContent.Visible = true;
                this.labContent.Text = refundMessage.Content;
                if (refundMessage.PicUrls != null && refundMessage.PicUrls.Count > 0)
                {
                    // The panel is cleared before adding, so thumbnails from the previous
                    // selection don't pile up.
                    this.pnlPhotos.Controls.Clear();
                    for (int i = 0; i < refundMessage.PicUrls.Count; i++)
                    {                                               
                        this.pnlPhotos.Controls.Add(this.BuildPicBox(refundMessage.PicUrls[i]));
                    }
                    this.pnlPhotos.Visible = true;
                }
                else
                {
                    this.pnlPhotos.Visible = false;
                }
            }
            else
            {
                this.labContent.Visible = false;
            }
        }

        /// <summary>
        /// 创建图画Box
        /// </summary>
        /// <param name="picUrl">图片</param>
        /// <returns>Box控件</returns>
        private PictureBox BuildPicBox(PicUrl picUrl)
        {
            PictureBox picBox = new PictureBox();
            // 120×120 with Zoom keeps each picture's aspect ratio; the 166-pixel-wide panel stacks
            // the boxes top-down and scrolls once they overflow.
            picBox.Size = new Size(120, 120);
            picBox.Margin = new Padding(10, 5, 0, 5);
            picBox.SizeMode = PictureBoxSizeMode.Zoom;
            // LoadAsync fetches the image without blocking the UI thread; the box stays empty
            // until the download completes.
            picBox.LoadAsync(picUrl.Url);
            picBox.Cursor = Cursors.Hand;            
            picBox.Click += new EventHandler(this.pic_Click);
            // The URL is kept in Tag so pic_Click can open it knowing only the sender control.
            picBox.Tag = picUrl.Url;
            return picBox;

        }

        /// <summary>
        /// 鼠标点击事件
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void pic_Click(object sender, EventArgs e)
        {
            PictureBox picBox = sender as PictureBox;
            // Every thumbnail shares this handler, and the sender identifies which picture was
            // clicked.
            Utility.ProcessStart((string)picBox.Tag);
        }

        /// <summary>
        /// 发表新留言按钮
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void btnSubmit_Click(object sender, EventArgs e)
        {
            // Only the length is checked, so whitespace-only text is still posted.
            if (this.txtContent.Text.Length > 0)
            {
                this.CreateMessage(this.txtContent.Text);
            }
            else
            {
                MessageBox.Show("请输入留言内容");
                this.ActiveControl = this.txtContent;
                this.txtContent.SelectAll();
            }
        }

        /// <summary>
        /// 发布留言
        /// </summary>
        /// <param name="content">留言内容</param>
        public void CreateMessage(string content)
        {
            // 如果有更新线程已经关闭掉
            if (requestMemoWorker != null)
            {
                // CancelAsync only requests cancellation. The previous worker's completed handler
                // still runs when that worker finishes and shows its own result message.
                requestMemoWorker.CancelAsync();
            }

            // Passes null, whereas LoadData passes a wait text.
            Utility.ShowWait(this, null);

            requestMemoWorker = new BackgroundWorker();
            requestMemoWorker.WorkerSupportsCancellation = true;
            requestMemoWorker.DoWork += new DoWorkEventHandler(requestMemoWorker_DoWork);
            requestMemoWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(requestMemoWorker_RunWorkerCompleted);

            // 传入
            requestMemoWorker.RunWorkerAsync(content);
        }

        /// <summary>
        /// 针对订单做留言处理
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="BackgroundWorker.DoWork"/> event contains event data.</param>
        private void requestMemoWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            RefundMessageAddRequest req = new RefundMessageAddRequest();
            req.RefundId = this.RefundId;
            // The content arrives as the worker argument, so the background thread never reads
            // txtContent.
            req.Content = e.Argument.ToString();
            TopClient topClient = new TopClient(
                Utility.GetTaobaoAppKey(SellerNick),
                Utility.GetTaoBaoAppSecret(SellerNick),
                Utility.GetSessionKey(SellerNick)
                );
            RefundMessageAddResponse rsp = topClient.Request<RefundMessageAddResponse>(req);

            e.Result = rsp;
        }

        /// <summary>
        /// 发布留言后面工作
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.RunWorkerCompletedEventArgs"/> instance containing the event data.</param>
        private void requestMemoWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.IsDisposed)
            {
                return;
            }

            Utility.CancelWait(this);

            RefundMessageAddResponse rsp = e.Error == null ? e.Result as RefundMessageAddResponse : null;

            // A null result means DoWork failed or produced no response object, which is reported as a busy
            // server rather than an API error.
            if (rsp == null)
            {
                MessageBox.Show("发表留言失败，服务器正忙");
            }
            else if (rsp.IsError)
            {
                // SubErrMsg from the response is appended so the user sees why the API rejected
                // the message.
                MessageBox.Show("发表留言失败，" + rsp.SubErrMsg);
            }
            else
            {
                MessageBox.Show("发表留言成功");

                // The reload shows the new message in the table; txtContent keeps its text after a
                // successful post.
                this.LoadData();
            }
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing">是否释放托管资源</param>
        protected override void Dispose(bool disposing)
        {
            // components is assigned in InitializeComponent, so the null check only matters if
            // disposal happens before that runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 初始化控件
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tbMsg = new Table();
            this.tbMsgCols = new ColumnModel();
            this.colCreated = new TextColumn();
            this.colNick = new TextColumn();
            this.colType = new TextColumn();
            this.colContent = new ImageColumn();
            this.tbMsgRows = new TableModel();
            this.pnlPostMessage = new Panel();
            this.btnSubmit = new Button();
            this.txtContent = new TextBox();
            this.pnlPhotos = new FlowLayoutPanel();
            this.panel2 = new Panel();
            this.labContent = new TextBox();
            this.toolTip1 = new ToolTip(this.components);
            ((ISupportInitialize)this.tbMsg).BeginInit();
            this.pnlPostMessage.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbMsg
            // 
            this.tbMsg.ColumnModel = this.tbMsgCols;
            this.tbMsg.Dock = DockStyle.Fill;
            this.tbMsg.FullRowSelect = true;
            this.tbMsg.GridLines = GridLines.Both;
            this.tbMsg.Location = new Point(6, 0);
            this.tbMsg.Name = "tbMsg";
            this.tbMsg.NoItemsText = "没有留言";
            this.tbMsg.Size = new Size(548, 220);
            this.tbMsg.TabIndex = 0;
            this.tbMsg.TableModel = this.tbMsgRows;
            this.tbMsg.Text = "table1";
            // 
            // tbMsgCols
            // 
            this.tbMsgCols.Columns.AddRange(new Column[] {
                this.colCreated,
                this.colNick,
                this.colType,
                this.colContent});
            this.tbMsgCols.HeaderHeight = 25;
            // 
            // colCreated
            // 
            this.colCreated.Alignment = ColumnAlignment.Center;
            this.colCreated.Editable = false;
            this.colCreated.Text = "留言时间";
            this.colCreated.Width = 130;
            // 
            // colNick
            // 
            this.colNick.Alignment = ColumnAlignment.Center;
            this.colNick.Editable = false;
            this.colNick.Text = "留言人";
            this.colNick.Width = 100;
            // 
            // colType
            // 
            this.colType.Alignment = ColumnAlignment.Center;
            this.colType.Editable = false;
            this.colType.Text = "类型";
            // 
            // colContent
            // 
            this.colContent.Text = "留言内容";
            this.colContent.Width = 512;
            // 
            // tbMsgRows
            // 
            this.tbMsgRows.RowHeight = 30;
            this.tbMsgRows.SelectionChanged += new SelectionEventHandler(this.tbMsgRows_SelectionChanged);
            // 
            // pnlPostMessage
            // 
            this.pnlPostMessage.Controls.Add(this.btnSubmit);
            this.pnlPostMessage.Controls.Add(this.txtContent);
            this.pnlPostMessage.Dock = DockStyle.Top;
            this.pnlPostMessage.Location = new Point(0, 0);
            this.pnlPostMessage.Name = "pnlPostMessage";
            this.pnlPostMessage.Size = new Size(726, 73);
            this.pnlPostMessage.TabIndex = 1;
            // 
            // btnSubmit
            // 
            this.btnSubmit.Location = new Point(605, 12);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new Size(107, 50);
            this.btnSubmit.TabIndex = 1;
            this.btnSubmit.Text = "发表新留言(&A)";
            this.btnSubmit.UseVisualStyleBackColor = false;
            this.btnSubmit.Click += new EventHandler(this.btnSubmit_Click);
            // 
            // txtContent
            // 
            this.txtContent.Location = new Point(6, 12);
            this.txtContent.Multiline = true;
            this.txtContent.Name = "txtContent";
            this.txtContent.Size = new Size(593, 50);
            this.txtContent.TabIndex = 0;
            // 
            // pnlPhotos
            // 
            this.pnlPhotos.AutoScroll = true;
            this.pnlPhotos.Dock = DockStyle.Right;
            this.pnlPhotos.FlowDirection = FlowDirection.TopDown;
            this.pnlPhotos.Location = new Point(560, 73);
            this.pnlPhotos.Name = "pnlPhotos";
            this.pnlPhotos.Size = new Size(166, 272);
            this.pnlPhotos.TabIndex = 0;
            this.toolTip1.SetToolTip(this.pnlPhotos, "点击看大图");
            this.pnlPhotos.Visible = false;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.tbMsg);
            this.panel2.Controls.Add(this.labContent);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Location = new Point(0, 73);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new Padding(6, 0, 6, 6);
            this.panel2.Size = new Size(560, 272);
            this.panel2.TabIndex = 3;
            // 
            // labContent
            // 
            this.labContent.Dock = DockStyle.Bottom;
            this.labContent.Location = new Point(6, 220);
            this.labContent.Multiline = true;
            this.labContent.Name = "labContent";
            this.labContent.ScrollBars = ScrollBars.Vertical;
            this.labContent.Size = new Size(548, 46);
            this.labContent.TabIndex = 1;
            this.labContent.Visible = false;
            // 
            // toolTip1
            // 
            this.toolTip1.ToolTipIcon = ToolTipIcon.Info;
            this.toolTip1.ToolTipTitle = "操作提示";
            // 
            // DlgRefundMessage
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(726, 345);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.pnlPhotos);
            this.Controls.Add(this.pnlPostMessage);
            this.MinimizeBox = false;
            this.Name = "DlgRefundMessage";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "退款留言";
            this.Load += new EventHandler(this.DlgRefundMessage_Load);
            ((ISupportInitialize)this.tbMsg).EndInit();
            this.pnlPostMessage.ResumeLayout(false);
            this.pnlPostMessage.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
