/*
 * Shows the organisation's users in a list, edits them through dialogs, and deletes them on the
 * HTTP server. The list comes from the shared AppCache.UserList, which is fetched by a
 * BackgroundWorker when it is still null. LoadData posts a GetUserList request off the UI thread,
 * and the completion handler stores the parsed array in the cache and calls bindList to rebuild
 * the rows. Row selection is kept in currentIndex, which enables or disables the edit, password
 * and delete buttons. Delete posts DeleteUser, then removes the cached entry whose UserId equals
 * the response text. Closing the form returns to the main window through parent.ShowLastForm.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Evmenia.DranoNo.DataProviders.Entities;
using Evmenia.DranoNo.Windows.Enumerations;
using Evmenia.DranoNo.Windows.Entities;
using Evmenia.DranoNo.Windows.Properties;
using Evmenia.DranoNo.Windows.Trans;

namespace Evmenia.DranoNo.Windows.WinForms
{
    /// <summary>
    /// 用户管理
    /// </summary>
    public class FrmUsers : Form
    {
        private IContainer components = null;
        /// <summary>
        /// Filled in FrmUsers_Load with a single 16x16 icon, so image index 0 is the user icon on
        /// every row.
        /// </summary>
        private ImageList smallIconList = new ImageList();
        private ToolStrip toolStrip1;
        private ToolStripButton btnHelp;
        private ToolStripButton btnEdit;
        private ToolStripButton btnRefresh;
        private ListView listview1;
        private ToolStripButton btnAdd;
        private ToolStripButton btnDelete;
        private ColumnHeader colName;
        private ColumnHeader colEmail;
        private ColumnHeader colType;
        private ColumnHeader colStatus;
        private ToolStripSeparator toolStripSeparator1;
        private ColumnHeader colNickname;
        private ToolStripButton btnBack;
        /// <summary>
        /// Main window used for status-bar text and for reopening the previous form when this one
        /// closes.
        /// </summary>
        private Main parent;
        /// <summary>
        /// Position of the selected row, or -1 when nothing is selected. It is set only by
        /// listview1_SelectedIndexChanged and checked by the edit, password and delete handlers
        /// before they read Items[currentIndex].
        /// </summary>
        private int currentIndex = -1;
        private ColumnHeader colNote;
        private ColumnHeader colDate;
        private ToolStripButton btnPassword;
        /// <summary>
        /// 本次是否点击了刷新菜单
        /// 此参数的目的是为了在新增、修改、删除之后调用了LoadData
        /// 但又不希望isRefresh=true，而导致重复调用
        /// </summary>
        private bool isRefresh=false;

        /// <summary>
        /// 构造
        /// </summary>
        public FrmUsers(Main parentForm)
        {
            this.parent = parentForm;
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// Edit, password and delete start disabled until a row is selected. The list is
        /// single-select with full-row selection, so SelectedIndices[0] is always the only selected
        /// row.
        /// </summary>
        private void InitializeComponent()
        {
            this.toolStrip1 = new ToolStrip();
            this.btnAdd = new ToolStripButton();
            this.btnEdit = new ToolStripButton();
            this.btnPassword = new ToolStripButton();
            this.btnDelete = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.btnBack = new ToolStripButton();
            this.btnRefresh = new ToolStripButton();
            this.btnHelp = new ToolStripButton();
            this.listview1 = new ListView();
            this.colName = new ColumnHeader();
            this.colNickname = new ColumnHeader();
            this.colEmail = new ColumnHeader();
            this.colType = new ColumnHeader();
            this.colStatus = new ColumnHeader();
            this.colDate = new ColumnHeader();
            this.colNote = new ColumnHeader();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.ImageScalingSize = new Size(32, 32);
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.btnAdd,
            this.btnEdit,
            this.btnPassword,
            this.btnDelete,
            this.toolStripSeparator1,
            this.btnBack,
            this.btnRefresh,
            this.btnHelp});
            this.toolStrip1.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(693, 56);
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
            this.btnAdd.ToolTipText = "新增用户";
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
            this.btnEdit.ToolTipText = "编辑用户资料";
            this.btnEdit.Click += new EventHandler(this.btnEdit_Click);
            // 
            // btnPassword
            // 
            this.btnPassword.Enabled = false;
            this.btnPassword.Image = Resources.btn_password;
            this.btnPassword.ImageScaling = ToolStripItemImageScaling.None;
            this.btnPassword.ImageTransparentColor = Color.Magenta;
            this.btnPassword.Margin = new Padding(5, 1, 5, 2);
            this.btnPassword.Name = "btnPassword";
            this.btnPassword.Padding = new Padding(10, 0, 10, 0);
            this.btnPassword.Size = new Size(71, 53);
            this.btnPassword.Text = "密码(&P)";
            this.btnPassword.TextImageRelation = TextImageRelation.ImageAboveText;
            this.btnPassword.ToolTipText = "修改登录密码";
            this.btnPassword.Click += new EventHandler(this.btnPassword_Click);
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
            this.btnDelete.ToolTipText = "删除选中用户";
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
            this.colName,
            this.colNickname,
            this.colEmail,
            this.colType,
            this.colStatus,
            this.colDate,
            this.colNote});
            this.listview1.Dock = DockStyle.Fill;
            this.listview1.FullRowSelect = true;
            this.listview1.GridLines = true;
            this.listview1.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.listview1.Location = new Point(0, 56);
            this.listview1.MultiSelect = false;
            this.listview1.Name = "listview1";
            this.listview1.ShowGroups = false;
            this.listview1.Size = new Size(693, 393);
            this.listview1.TabIndex = 1;
            this.listview1.UseCompatibleStateImageBehavior = false;
            this.listview1.View = View.Details;
            this.listview1.SelectedIndexChanged += new EventHandler(this.listview1_SelectedIndexChanged);
            this.listview1.DoubleClick += new EventHandler(this.listview1_DoubleClick);
            this.listview1.KeyPress += new KeyPressEventHandler(this.listview1_KeyPress);
            // 
            // colName
            // 
            this.colName.Text = "用户名";
            this.colName.Width = 100;
            // 
            // colNickname
            // 
            this.colNickname.Text = "姓名/昵称";
            this.colNickname.Width = 100;
            // 
            // colEmail
            // 
            this.colEmail.Text = "电子邮箱";
            this.colEmail.Width = 150;
            // 
            // colType
            // 
            this.colType.Text = "类型";
            this.colType.TextAlign = HorizontalAlignment.Center;
            this.colType.Width = 70;
            // 
            // colStatus
            // 
            this.colStatus.Text = "启用状态";
            this.colStatus.TextAlign = HorizontalAlignment.Center;
            // 
            // colDate
            // 
            this.colDate.Text = "创建时间";
            this.colDate.TextAlign = HorizontalAlignment.Center;
            this.colDate.Width = 80;
            // 
            // colNote
            // 
            this.colNote.Text = "备注";
            this.colNote.Width = 150;
            // 
            // FrmUsers
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(693, 449);
            this.Controls.Add(this.listview1);
            this.Controls.Add(this.toolStrip1);
            this.Icon = Resources.app;
            this.Name = "FrmUsers";
            this.Text = "用户管理";
            this.Load += new EventHandler(this.FrmUsers_Load);
            this.FormClosed += new FormClosedEventHandler(this.FrmUsers_FormClosed);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// 页面加载
        /// </summary>
        private void FrmUsers_Load(object sender, EventArgs e)
        {
            // The image list must be attached before any rows are bound so that image index 0 from
            // BuildListItem resolves.
            smallIconList.ImageSize = new Size(16, 16);
            smallIconList.Images.Add(Resources.icon_user_16);
            listview1.SmallImageList = smallIconList;

            // A null cache means the list was never fetched. Otherwise the form reuses the cached
            // list without a server request.
            if (AppCache.UserList == null)
            {
                LoadData();
            }
            else
            {
                bindList();
            }
        }

        /// <summary>
        /// 加载用户列表
        /// </summary>
        public void LoadData()
        {
            // CancelWait in the completion handler dismisses this wait indicator, and bindList
            // replaces this status text with the row count.
            Utility.ShowWait(this, null);
            parent.SetFormStatus("正在加载...");
            // A new worker is made on each call. Its DoWork runs off the UI thread, and
            // RunWorkerCompleted is raised back on the UI thread.
            BackgroundWorker requestListWorker = new BackgroundWorker();
            requestListWorker.DoWork += new DoWorkEventHandler(requestListWorker_DoWork);
            requestListWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(requestListWorker_RunWorkerCompleted);
            requestListWorker.RunWorkerAsync();
        }

        /// <summary>
        /// 绑定用户列表
        /// </summary>
        private void bindList()
        {
            // Rows are rebuilt in cache order, so a row index equals the user's position in
            // AppCache.UserList.
            listview1.Items.Clear();
            foreach (Users user in AppCache.UserList)
            {
                listview1.Items.Add(BuildListItem(user));
            }

            // Clears the flag set by btnRefresh_Click once the rebound list is shown.
            if (isRefresh)
            {
                isRefresh = false;
            }
            // With three cached users, the status reads "共 3 个对象".
            parent.SetFormStatus(string.Format("共 {0} 个对象", AppCache.UserList.Count));
        }

        /// <summary>
        /// 构建用户列表中的一个ListViewItem对象
        /// </summary>
        private static ListViewItem BuildListItem(Users user)
        {
            // Subitems follow the column order. Status shows "√正常" only for UserStatus.Normal and
            // "×停用" for any other value, and the trailing 0 is the image index.
            ListViewItem item = new ListViewItem(
                new string[] { user.UserName,  
                user.NickName, user.RegEmail, 
                user.UserType.GetEnumDescription(),
                user.Status.Equals(Components.Enumerations.UserStatus.Normal) ? "√正常" : "×停用",
                user.RegDate.ToString("yyyy-MM-dd"),
                user.Note }, 0);
            // Tag holds the same Users instance as the cache entry. The edit, password and delete
            // handlers read it back from here.
            item.Tag = user;
            return item;
        }


        /// <summary>
        /// Runs on the worker thread and touches no controls. The organisation id from the ticket
        /// goes out as param1, and the body and status code return through e.Result.
        /// </summary>
        private void requestListWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            MyWebClient client = new MyWebClient();
            client.Encoding = Encoding.UTF8;
            NameValueCollection postValues = new NameValueCollection();
            postValues.Add("service", "SecurityService");
            postValues.Add("action", "GetUserList");
            postValues.Add("param1", Utility.Ticket.OrganId);
            ResponseResult result = new ResponseResult();
            result.Text = client.Post(Utility.GetHttpServerAddress(), postValues);
            result.Status = client.StatusCode;
            client = null;
            e.Result = result;
        }

        private void requestListWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The form may close while the request is still running. Returning here avoids using
            // disposed controls.
            if (this.IsDisposed) return;
            ResponseResult result = e.Result as ResponseResult;
            Utility.CancelWait(this);
            ResponseError err = null;
            // A non-OK status is turned into an error from the status code. An OK body is first
            // checked for an error, and only when ParseError returns null is the body parsed as
            // the user array.
            if (result.Status.Equals(System.Net.HttpStatusCode.OK))
            {
                err = Utility.ParseError(result.Text);
                if (err == null)
                {
                    // Replaces the shared cache, so later openings of this form bind this list.
                    AppCache.UserList = Users.ParseJSONArray(result.Text);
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
        /// 选中行改变
        /// </summary>
        private void listview1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // MultiSelect is false, so at most one index is present.
            if (listview1.SelectedIndices.Count > 0)
            {
                Utility.WriteLine("listview1_SelectedIndexChanged:" + listview1.SelectedIndices[0]);
                this.btnEdit.Enabled = true;
                this.btnPassword.Enabled = true;
                this.btnDelete.Enabled = true;
                this.currentIndex = listview1.SelectedIndices[0];
            }
            else
            {
                this.btnEdit.Enabled = false;
                this.btnPassword.Enabled = false;
                this.btnDelete.Enabled = false;
                this.currentIndex = -1;
            }
        }



        private void FrmUsers_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Hands control back to the main window on any close, including the Back button.
            this.parent.ShowLastForm();
        }

        /// <summary>
        /// 返回
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 刷新
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            LoadData();
            // The completion handler can only run after this click handler returns. So the flag is
            // already true when bindList runs, even though it is set after LoadData.
            this.isRefresh = true;
        }



        /// <summary>
        /// 点击“新增”之后选中
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            FrmUserAdd window = new FrmUserAdd();
            DialogResult result = window.ShowDialog();
            if (result.Equals(DialogResult.OK))
            {
                // With no cache there is nothing to append to, so the full list is fetched
                // instead.
                if (AppCache.UserList == null)
                {
                    LoadData();
                    return;
                }
                AppCache.UserList.Add(window.user);
                bindList();
                // The new user was appended to the cache, so bindList puts it last. Selecting it
                // raises SelectedIndexChanged, which updates currentIndex and the buttons.
                listview1.Items[listview1.Items.Count - 1].Selected = true;
            }
        }

        /// <summary>
        /// 点击“编辑”之后选中
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (currentIndex < 0)
            {
                return;
            }
            // Copied before the modal dialog so the row replaced afterwards is the one that was
            // opened.
            int index = currentIndex;
            Users user = listview1.Items[index].Tag as Users;
            // The signed-in user cannot edit their own account here.
            if (Utility.Ticket.UserId.Equals(user.UserId))
            {
                MessageBox.Show("不能修改你自己");
                return;
            }
            FrmUserEdit window = new FrmUserEdit(user);
            DialogResult result = window.ShowDialog();
            if (result.Equals(DialogResult.OK))
            {
                // Only this row is rebuilt from the same Users object. The cache holds that same
                // instance, so it needs no separate update.
                listview1.Items[index] = BuildListItem(user);
                listview1.Items[index].Selected = true;
            }
        }


        #region 双击编辑和回车功能
        //双击项
        private void listview1_DoubleClick(object sender, EventArgs e)
        {
            // The check is on Visible, not Enabled. A double-click with no selection still stops
            // at the currentIndex guard.
            if (btnEdit.Visible)
            {
                btnEdit_Click(sender, e);
            }
        }
        //按回车
        private void listview1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // '\r' is the Enter key.
            if (e.KeyChar == '\r')
            {
                if (btnEdit.Visible)
                {
                    btnEdit_Click(sender, e);
                }
            }
        }
        #endregion


        /// <summary>
        /// 修改密码
        /// </summary>
        private void btnPassword_Click(object sender, EventArgs e)
        {
            if (currentIndex < 0)
            {
                return;
            }
            Users user = listview1.Items[currentIndex].Tag as Users;
            // For the signed-in user the dialog gets false and its result is ignored. For anyone
            // else it gets true, and a message confirms success on OK.
            if (Utility.Ticket.UserId.Equals(user.UserId))
            {//修改自己的密码
                FrmResetPassword window = new FrmResetPassword(Utility.Ticket.UserId, false);
                window.ShowDialog();
            }
            else//修改别人的密码
            {//管理员无须输入原密码
                FrmResetPassword window = new FrmResetPassword(user.UserId, true);
                DialogResult result = window.ShowDialog();
                if (result.Equals(DialogResult.OK))
                {
                    MessageBox.Show("密码修改成功");
                }
            }
        }

        /// <summary>
        /// 帮助
        /// </summary>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            // The setting selects between a fixed help page and the "user.htm" page under HelpURL.
            if (Settings.Default.TopOnlineApp)
            {
                Utility.ProcessStart("http://bangpai.taobao.com/group/thread/14548309-265348379.htm");
            }
            else
            {
                Utility.ProcessStart(Settings.Default.HelpURL + "user.htm");
            }
        }



        /// <summary>
        /// 删除用户
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (currentIndex < 0)
            {
                return;
            }
            Users user = listview1.Items[currentIndex].Tag as Users;
            // The signed-in user cannot delete themselves.
            if (Utility.Ticket.UserId.Equals(user.UserId))
            {
                MessageBox.Show("不能删除你自己");
                return;
            }
            // Only NORMAL users can be deleted. For other types the message names the type through
            // its enum description.
            if (!user.UserType.Equals(Components.Enumerations.UserType.NORMAL))
            {
                MessageBox.Show(string.Format("不能删除{0}用户", user.UserType.GetEnumDescription()));
                return;
            }
            if (Utility.ShowConfirmDialog(string.Format("确定要删除“{0}”吗？\n", user.UserName)))
            {
                Utility.ShowWait(this, null);
                BackgroundWorker requestDeleteWorker = new BackgroundWorker();
                requestDeleteWorker.DoWork += new DoWorkEventHandler(requestDeleteWorker_DoWork);
                requestDeleteWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(requestDeleteWorker_RunWorkerCompleted);
                // The UserId is passed as the worker argument and read back as e.Argument in
                // DoWork.
                requestDeleteWorker.RunWorkerAsync(user.UserId);
            }
        }

        private void requestDeleteWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            MyWebClient client = new MyWebClient();
            client.Encoding = Encoding.UTF8;
            NameValueCollection postValues = new NameValueCollection();
            postValues.Add("service", "SecurityService");
            postValues.Add("action", "DeleteUser");
            postValues.Add("param1",e.Argument.ToString());
            ResponseResult result = new ResponseResult();
            result.Text = client.Post(Utility.GetHttpServerAddress(), postValues);
            result.Status = client.StatusCode;
            client = null;
            e.Result = result;
        }
        private void requestDeleteWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Same disposal guard as the list request. The wait indicator is not cancelled when
            // the form is already gone.
            if (this.IsDisposed) return;
            ResponseResult result = e.Result as ResponseResult;
            Utility.CancelWait(this);
            ResponseError err = null;
            if (result.Status.Equals(System.Net.HttpStatusCode.OK))
            {
                err = Utility.ParseError(result.Text);
                if (err == null)
                {
                    // The deleted entry is found by comparing each UserId with the response body.
                    // If none matches, the cache and list stay unchanged.
                    foreach (Users user in AppCache.UserList)
                    {
                        if (user.UserId.Equals(result.Text))
                        {
                            AppCache.UserList.Remove(user);
                            bindList();
                            // Leaving the loop right after Remove keeps the foreach from advancing
                            // over a collection that has just changed.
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


    }
}
