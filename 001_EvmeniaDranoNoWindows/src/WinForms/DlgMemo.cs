/*
 * Edits a memo text and a flag from 0 to 5 for one order, which the caller identifies through
 * TradeId and Nick. Load copies the caller-set properties into the controls. On OK the text is
 * validated, both values are stored, and a BackgroundWorker sends the update. The request goes to
 * one of three remote routes, chosen by IsFenxiao and by a JD: prefix on Nick. The dialog closes
 * with OK only when the worker reports neither an exception nor an error string.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Evmenia.DranoNo.Windows.Trans;

namespace Evmenia.DranoNo.Windows.WinForms
{
    public partial class DlgMemo : Form
    {
        /// <summary>
        /// When true, UpdateMemo demands a flag above zero and a non-blank memo, and the worker
        /// uses the distribution-order remark request.
        /// </summary>
        private bool isFenxiao = false;
        /// <summary>
        /// Holds the latest update request; each OK click replaces it with a new worker.
        /// </summary>
        private BackgroundWorker requestMemoWorker = null;

        public DlgMemo()
        {
            InitializeComponent();

            if (UserSetting.UseEnterForTab)
            {
                this.KeyPreview = true;
                this.KeyPress += new KeyPressEventHandler(Utility.Form_KeyPress);
            }
        }

        private void DlgMemo_Load(object sender, EventArgs e)
        {
            // Memo, ReadOnly and Flag must be set before the dialog is shown, because they are
            // read only here; read-only also disables the flag group.
            txtMemo.Text = this.Memo;
            txtMemo.ReadOnly = this.ReadOnly;
            groupBox1.Enabled = !readOnly;
            SetChecked(Flag);
        }

        /// <summary>
        /// Matches radio buttons by name, so flag 3 checks rdoFlag3; a flag outside 0 to 5 leaves
        /// none checked. The foreach casts every control in groupBox1 to RadioButton, so only radio
        /// buttons may sit there.
        /// </summary>
        private void SetChecked(int flag)
        {
            foreach (RadioButton rdo in groupBox1.Controls)
            {
                if (rdo.Name.Equals("rdoFlag" + flag))
                {
                    rdo.Checked = true;
                }
            }
        }

        /// <summary>
        /// Reads the checked button's Tag as an int, and returns 0 when none is checked.
        /// </summary>
        private int GetChecked()
        {
            int flag = 0;
            foreach (RadioButton rdo in groupBox1.Controls)
            {
                if (rdo.Checked)
                {
                    flag = int.Parse(rdo.Tag.ToString());
                }
            }

            return flag;
        }
        private void btnOK_Click(object sender, EventArgs e)
        {
            // A failed validation keeps the dialog open with focus back on the text box.
            if (txtMemo.Validate())
            {
                this.Memo = txtMemo.Text;           
            }
            else
            {
                txtMemo.Focus();
                return;
            }

            // Flag and Memo already hold the new values here, even if the remote update fails
            // later.
            Flag = GetChecked();
            UpdateMemo(Flag, Memo);
         
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the modal dialog.
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// 我的备注
        /// </summary>
        private string memo = string.Empty;
        public string Memo
        {
            get
            {
                return this.memo;
            }
            set
            {
                this.memo = value;
            }
        }

        /// <summary>
        /// 旗标
        /// </summary>
        private int flag = 0;
        public int Flag
        {
            get
            {
                return this.flag;
            }
            set
            {
                this.flag = value;
            }
        }

        private long tradeId;

        public long TradeId
        {
            get { return tradeId; }
            set { tradeId = value; }
        }

        private bool readOnly = false;

        public bool ReadOnly
        {
            get { return readOnly; }
            set { readOnly = value; }
        }

        /// <summary>
        /// 是否分销订单
        /// </summary>
        public bool IsFenxiao
        {
            get { return isFenxiao; }
            set { isFenxiao = value; }
        }
        private string nick;

        public string Nick
        {
            get { return nick; }
            set { nick = value; }
        }


        /// <summary>
        /// Utility.ShowWait is paired with Utility.CancelWait in the completion handler.
        /// </summary>
        public void UpdateMemo(int flag, string memo)
        {
            if (IsFenxiao)
            {
                if (!(flag > 0))
                {
                    MessageBox.Show("请选择旗帜");
                    return;
                }

                if (!(memo.Trim().Length > 0))
                {
                    MessageBox.Show("请选择备注内容");
                    return;
                }
            }

            // CancelAsync only flags the previous worker for cancellation; the field then points
            // at a fresh worker.
            if (requestMemoWorker != null)
            {
                requestMemoWorker.CancelAsync();
            }
            Utility.ShowWait(this, null);
            requestMemoWorker = new BackgroundWorker();
            requestMemoWorker.WorkerSupportsCancellation = true;
            requestMemoWorker.DoWork += new DoWorkEventHandler(requestMemoWorker_DoWork);
            requestMemoWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(requestMemoWorker_RunWorkerCompleted);
            // Arguments are packed as a long trade id, an int flag and a string memo, and DoWork
            // unpacks them by these exact types.
            requestMemoWorker.RunWorkerAsync(new object[] { this.TradeId, flag, memo });

        }

        /// <summary>
        /// Runs off the UI thread. On success e.Result stays null; a null response or an error
        /// response puts a message string into it.
        /// </summary>
        private void requestMemoWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            object[] args = e.Argument as object[];
            if (IsFenxiao)
            {
                Top.Api.Request.FenxiaoOrderRemarkUpdateRequest req = new Top.Api.Request.FenxiaoOrderRemarkUpdateRequest();
                req.PurchaseOrderId = (long)args[0];
                // args[1] was boxed as int, so it is unboxed to int before widening to long; a
                // direct (long) cast would throw InvalidCastException.
                req.SupplierMemoFlag = (long)(int)args[1];
                req.SupplierMemo = (string)args[2];

                TopClient client = new TopClient(Utility.GetTaobaoAppKey(Nick), Utility.GetTaoBaoAppSecret(Nick), Utility.GetSessionKey(Nick));
                Top.Api.Response.FenxiaoOrderRemarkUpdateResponse rsp = client.Request(req);
                if (rsp == null)
                {
                    e.Result = "更新备注失败，服务器正忙";
                }
                else if (rsp.IsError)
                {
                    string msg = rsp.SubErrMsg;
                    if (string.IsNullOrEmpty(msg))
                    {
                        // Without a sub-error message, the main error message and the sub-error
                        // code are joined with a comma.
                        msg = rsp.ErrMsg + "," + rsp.SubErrCode;
                    }
                    e.Result = msg;
                }
            }
            else if (Nick.StartsWith("JD:"))
            {
                Telvovio.Api.Request.OrderVenderRemarkUpdateRequest req = new Telvovio.Api.Request.OrderVenderRemarkUpdateRequest();
                // This route sends order id, flag and remark as strings.
                req.orderId = args[0].ToString();
                req.flag = args[1].ToString();
                req.remark = args[2].ToString();

                JdClient client = new JdClient(Utility.GetSessionKey(Nick));
                Telvovio.Api.Response.OrderVenderRemarkUpdateResponse rsp = client.Request(req);
                if (rsp == null)
                {
                    e.Result = "更新备注失败，服务器正忙";
                }
                else if (rsp.IsError)
                {
                    string msg = rsp.SubErrMsg;
                    if (string.IsNullOrEmpty(msg))
                    {
                        msg = rsp.ErrMsg + "," + rsp.SubErrCode;
                    }
                    e.Result = msg;
                }
            }
            else
            {
                Top.Api.Request.TradeMemoUpdateRequest req = new Top.Api.Request.TradeMemoUpdateRequest();
                req.Tid = (long)args[0];
                req.Flag = (long)(int)args[1];
                req.Memo = (string)args[2];

                // An empty memo sets Reset, so a memo of "" gives true and any text gives false.
                req.Reset = req.Memo.Length <= 0;

                TopClient client = new TopClient(Utility.GetTaobaoAppKey(Nick), Utility.GetTaoBaoAppSecret(Nick), Utility.GetSessionKey(Nick));
                Top.Api.Response.TradeMemoUpdateResponse rsp = client.Request(req);
                if (rsp == null)
                {
                    e.Result = "更新备注失败，服务器正忙";
                }
                else if (rsp.IsError)
                {
                    string msg = rsp.SubErrMsg;
                    if (string.IsNullOrEmpty(msg))
                    {
                        msg = rsp.ErrMsg + "," + rsp.SubErrCode;
                    }
                    e.Result = msg;
                }
            }
        }


        private void requestMemoWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The dialog may be closed before the worker finishes, so a disposed form is left
            // untouched.
            if (this.IsDisposed)
                return;
            Utility.CancelWait(this);

            // An exception's message takes precedence over e.Result. Only when both are null does
            // the dialog close with OK; otherwise it stays open and shows the error.
            string error = e.Error != null ? e.Error.Message : e.Result as string;
            if (error == null)
            {
                DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show("更新备注失败：" + error);
            }
        }
    }
}
