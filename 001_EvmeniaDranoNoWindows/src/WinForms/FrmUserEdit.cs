/*
 * Edits an existing user's profile and sends the changes to the HTTP server on a background
 * worker. The constructor that takes a user fills the inputs from it. OK runs the checks, copies
 * the inputs and the selected operation ids back into that user object, and posts it as JSON. When
 * the post finishes, the form either closes with an OK result or shows the server's error.
 */
using Evmenia.DranoNo.Components.Enumerations;
using Evmenia.DranoNo.DataProviders.Entities;
using Evmenia.DranoNo.Windows.Entities;
using Evmenia.DranoNo.Windows.Trans;
using Evmenia.DranoNo.Windows.WinForms.PropertyControl;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

namespace Evmenia.DranoNo.Windows.WinForms
{
    public partial class FrmUserEdit : FrmUserBasic
    {
        public FrmUserEdit()
        {
            InitializeComponent();
        }
        public FrmUserEdit(Users user)
            : base(user)
        {
            InitializeComponent();
            BindData();
        }

        private void BindData()
        {
            this.Text = "编辑用户 - " + user.UserName;
            this.txtName.Text = user.UserName;
            this.txtNickname.Text = user.NickName;
            this.txtEmail.Text = user.RegEmail;
            this.txtPassword.Text = "******";
            this.txtNote.Text = user.Note;
            // The box is ticked only for Normal, so every other status shows as unticked.
            this.chkEnable.Checked = user.Status.Equals(UserStatus.Normal);
        }

        /// <summary>
        /// The name and password boxes are not copied into the user here, so the placeholder
        /// "******" is never sent.
        /// </summary>
        protected override void btnOK_Click(object sender, EventArgs e)
        {
            if (CheckData())
            {
                // The wait display stays up until the completed handler calls CancelWait.
                Utility.ShowWait(this, null);

                user.NickName = txtNickname.Text;
                user.RegEmail = txtEmail.Text;
                user.Note = txtNote.Text;
                user.Status = chkEnable.Checked ? UserStatus.Normal : UserStatus.Disabled;
                user.OperationIds = GetOperationIds();
                BackgroundWorker bw = new BackgroundWorker();
                bw.DoWork += new DoWorkEventHandler(requestModifyWorker_DoWork);
                bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(requestModifyWorker_RunWorkerCompleted);
                bw.RunWorkerAsync();
            }
        }
        /// <summary>
        /// Each panel in pnlProps must hold a PropertyHolder as its second child; a holder with
        /// null ResultOptions adds nothing. If option "3" is selected and "5" is not, the list is
        /// [3]. int.Parse throws on a value that is not a number.
        /// </summary>
        protected List<int> GetOperationIds()
        {
            List<int> m = new List<int>();
            foreach (Panel pnl in this.pnlProps.Controls)
            {
                PropertyHolder ph = pnl.Controls[1] as PropertyHolder;
                List<Option> os = ph.ResultOptions;
                if (os != null)
                {
                    foreach (Option item in os)
                    {
                        if (item.Selected)
                        {
                            m.Add(int.Parse(item.Value));
                            Utility.WriteLine("Checked OperationId:" + item.Value);
                        }
                    }
                }
            }
            return m;
        }
        /// <summary>
        /// Name is checked before email, and only the first box that fails gets focus.
        /// </summary>
        protected bool CheckData()
        {
            if (!txtName.Validate())
            {
                txtName.Focus();
                return false;
            }
            if (!txtEmail.Validate())
            {
                txtEmail.Focus();
                return false;
            }
            return true;
        }

        protected override void btnRePWD_Click(object sender, EventArgs e)
        {
            FrmResetPassword frm = new FrmResetPassword(user.UserId, true);
            // The dialog is modal, and the edit form does not change, whatever it returns.
            DialogResult dr = frm.ShowDialog();
        }

        /// <summary>
        /// Runs off the UI thread, so it reads only the user object and passes the response back
        /// through e.Result.
        /// </summary>
        private void requestModifyWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            MyWebClient client = new MyWebClient();
            client.Encoding = Encoding.UTF8;
            NameValueCollection ps = new NameValueCollection();
            ps.Add("service", "SecurityService");
            ps.Add("action", "ModifyUser");
            ps.Add("param1", user.ToJSONString());

            ResponseResult result = new ResponseResult();
            result.Text = client.Post(Utility.GetHttpServerAddress(), ps);
            result.Status = client.StatusCode;
            client = null;
            e.Result = result;
        }
        private void requestModifyWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Stops here if the form was closed while the request was running.
            if (IsDisposed) return;
            ResponseResult result = e.Result as ResponseResult;
            Utility.CancelWait(this);
            ResponseError error;
            // A 200 response can still carry an error in its body, so the body is parsed before
            // the form is closed.
            if (result.Status.Equals(System.Net.HttpStatusCode.OK))
            {
                error = Utility.ParseError(result.Text);
                if (error == null)
                {
                    DialogResult = DialogResult.OK;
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
    }
}
