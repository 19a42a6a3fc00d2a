using System;
using System.ComponentModel;
using System.Windows.Forms;
using Evmenia.DranoNo.Windows.Entities;

namespace Evmenia.DranoNo.Windows.WinForms
{
    /// <summary>
    /// 修改密码：修改自己的密码须输入原密码，管理员重置别人的密码无须原密码
    /// </summary>
    public partial class FrmResetPassword : Form
    {
        private readonly string userId;
        private readonly bool adminMode;

        public FrmResetPassword(string userId, bool adminMode)
        {
            this.userId = userId;
            this.adminMode = adminMode;
            InitializeComponent();
            labOldPassword.Visible = !adminMode;
            txtOldPassword.Visible = !adminMode;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (txtNewPassword.Text.Length < 3)
            {
                Utility.ShowToolTip(txtNewPassword, "密码至少3位", true);
                return;
            }
            if (txtNewPassword.Text != txtConfirm.Text)
            {
                Utility.ShowToolTip(txtConfirm, "两次输入的密码不一致", true);
                return;
            }
            string[] args = { userId, adminMode ? string.Empty : txtOldPassword.Text, txtNewPassword.Text };
            Utility.ShowWait(this, null);
            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += delegate(object s, DoWorkEventArgs ev)
            {
                ResponseError error;
                Main.PostAction(out error, "SecurityService", "ModifyPassword", args);
                ev.Result = error;
            };
            bw.RunWorkerCompleted += delegate(object s, RunWorkerCompletedEventArgs ev)
            {
                if (IsDisposed) return;
                Utility.CancelWait(this);
                if (ev.Result != null)
                {
                    Utility.ShowError((ResponseError)ev.Result);
                    return;
                }
                DialogResult = DialogResult.OK;
            };
            bw.RunWorkerAsync();
        }
    }
}
