using System;
using System.ComponentModel;
using System.Windows.Forms;
using Evmenia.DranoNo.Components.Enumerations;
using Evmenia.DranoNo.DataProviders.Entities;
using Evmenia.DranoNo.Windows.Entities;

namespace Evmenia.DranoNo.Windows.WinForms
{
    /// <summary>
    /// 新增用户：保存成功后 user 为服务器返回的新用户
    /// </summary>
    public partial class FrmUserAdd : FrmUserEdit
    {
        public FrmUserAdd()
        {
            InitializeComponent();
        }

        protected override void btnOK_Click(object sender, EventArgs e)
        {
            if (!CheckData())
            {
                return;
            }
            if (txtPassword.Text.Length < 3)
            {
                Utility.ShowToolTip(txtPassword, "密码至少3位", true);
                return;
            }
            Users newUser = new Users();
            newUser.UserName = txtName.Text.Trim();
            newUser.NickName = txtNickname.Text;
            newUser.RegEmail = txtEmail.Text;
            newUser.Note = txtNote.Text;
            newUser.Status = chkEnable.Checked ? UserStatus.Normal : UserStatus.Disabled;
            newUser.UserType = UserType.NORMAL;
            newUser.OperationIds = GetOperationIds();
            Utility.ShowWait(this, null);
            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += delegate(object s, DoWorkEventArgs args)
            {
                ResponseError error;
                string text = Main.PostAction(out error, "SecurityService", "CreateUser", newUser.ToJSONString(), txtPassword.Text);
                args.Result = error == null ? (object)EntityJson.Parse<Users>(text) : error;
            };
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(requestCreateWorker_RunWorkerCompleted);
            bw.RunWorkerAsync();
        }

        private void requestCreateWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (IsDisposed) return;
            Utility.CancelWait(this);
            if (e.Result is ResponseError)
            {
                Utility.ShowError((ResponseError)e.Result);
                return;
            }
            user = (Users)e.Result;
            DialogResult = DialogResult.OK;
        }
    }
}
