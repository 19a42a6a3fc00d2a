/*
 * Form for adding a warehouse, built on FrmWareHouseBasic, which supplies the code, name, address
 * and phone text boxes and the OK handler this class overrides. On OK the input is checked, copied
 * into a WareHouse with the signed-in organisation id, and serialized to JSON. A BackgroundWorker
 * posts that JSON to the HTTP server while a wait indicator is shown. The completion handler, back
 * on the UI thread, removes the indicator and either reports an error or reloads the owning
 * FrmWareHouse list and closes the form with DialogResult.OK.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Text;
using System.Windows.Forms;

using Evmenia.DranoNo.DataProviders.Entities;
using Evmenia.DranoNo.Windows.Entities;
using Evmenia.DranoNo.Windows.Trans;

namespace Evmenia.DranoNo.Windows.WinForms
{
    public class FrmWareHouseAdd : FrmWareHouseBasic
    {
        /// <summary>
        /// Only the constructor that takes a FrmWareHouse sets this, and the completion handler
        /// reloads its list after a successful create.
        /// </summary>
        private FrmWareHouse parent = null;
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets only the size, icon and title; the input controls are inherited.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FrmWareHouseAdd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(369, 274);
            this.Name = "FrmWareHouseAdd";
            this.Icon = global::Evmenia.DranoNo.Windows.Properties.Resources.app;
            this.Text = "新增仓库";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public FrmWareHouseAdd(FrmWareHouse parentForm)
        {
            parent = parentForm;
            InitializeComponent();
        }

        public FrmWareHouseAdd()
        {
            InitializeComponent();
        }

        protected override void btnOK_Click(object sender, EventArgs e)
        {
            // Nothing is sent and no wait indicator is shown unless validation passes.
            if (checkData())
            {
                Utility.ShowWait(this, null);
                WareHouse obj = new WareHouse();
                obj.OrganId = Utility.Ticket.OrganId;
                obj.Code = txtCode.Text;
                obj.Name = txtName.Text;
                obj.Address = txtAddress.Text;
                obj.Telphone = txtTelphone.Text;

                //执行耗时操作，此处使用线程
                BackgroundWorker requestListWorker = new BackgroundWorker();
                requestListWorker.DoWork += new DoWorkEventHandler(requestListWorker_DoWork);
                requestListWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(requestListWorker_RunWorkerCompleted);
                // Only the JSON string goes to the worker, so DoWork never reads controls from the
                // background thread.
                requestListWorker.RunWorkerAsync(obj.ToJSONString());
            }
        }
        #region 请求数据处理(开启线程抓取数据，数据返回后会调用 requestListWorker_RunWorkerCompleted 方法)

        /// <summary>
        /// 请求数据处理(开启线程抓取数据）
        /// <remarks>
        /// 1:在不影响主窗体的情况下抓取数据
        /// 2:此 Thread 方法不能操作除 MainForm 以外的Form.Controls
        /// 3:开启线程抓取数据，数据返回后会调用 requestListWorker_RunWorkerCompleted 方法
        /// </remarks>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void requestListWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            //提交数据
            MyWebClient myClient = new MyWebClient();
            myClient.Encoding = Encoding.UTF8;
            NameValueCollection ps = new NameValueCollection();
            ps.Add("service", "WareHouseService");
            ps.Add("action", "Create");
            ps.Add("param1", (string)e.Argument);
            ResponseResult responseResult = new ResponseResult();
            // If Post throws, the exception ends DoWork and arrives as e.Error in the completion
            // handler.
            responseResult.Text = myClient.Post(Utility.GetHttpServerAddress(), ps);
            responseResult.Status = myClient.StatusCode;
            // Whatever Post returned, the status code is stored with the body so the completion
            // handler can tell HTTP failures from errors reported in the body.
            myClient = null;
            e.Result = responseResult;
        }

        /// <summary>
        /// 请求数据处理(完成线程抓取数据)
        /// <remarks>
        /// 不能在 RunWorkerCompleted 方法中的try、catch只用 return、break、continue 等控制语句打断流程，否者会影响异常处理机制，报错后 Utility.CancelWait(this) 不能释放
        /// 在 RunWorkerCompleted 方法中 e.Result 的值并不是由 DoWork 方法的返回值决定，只有 DoWork 参数 e.Result 明确指派后，这里才会有值
        /// </remarks>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void requestListWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Returning here also skips CancelWait, because the form is gone.
            if (this.IsDisposed) return; //窗体已销毁时不执行本流程
            // e.Result is not read if DoWork threw, because the exception is then held in e.Error;
            // that error is reported instead.
            ResponseResult responseResult = e.Error == null ? e.Result as ResponseResult : null;
            Utility.CancelWait(this);
            ResponseError responseError = null;
            if (responseResult == null)
            {
                // Covers both an exception in DoWork and a missing result; with no exception the
                // box shows empty text.
                MessageBox.Show(this, e.Error != null ? e.Error.Message : string.Empty, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (responseResult.Status.Equals(HttpStatusCode.OK))
            {
                // An HTTP 200 can still carry an error in the body, so the text is parsed before
                // treating the create as done.
                responseError = Utility.ParseError(responseResult.Text);
                if (responseError == null)
                {
                    parent.LoadData();
                    // Setting DialogResult closes a form shown with ShowDialog and returns OK to
                    // the caller.
                    this.DialogResult = DialogResult.OK;
                }
                else
                {
                    Utility.ShowError(responseError);
                }
            }
            else
            {
                // For non-200 statuses the error is built from the status code alone, and the body
                // is ignored.
                Utility.ShowError(Utility.ParseError(responseResult.Status));
            }
        }
        #endregion

        private bool checkData()
        {
            // Logs the code and its length before validation.
            Utility.WriteLine("txtCode.Text:" + txtCode.Text + ", len:" + txtCode.Text.Length);
            // Checks run in order and stop at the first failure, so only one tooltip shows at a
            // time. A code of spaces passes because only the length is tested. Address and phone
            // are not required.
            if (txtCode.Text.Length <= 0)
            {
                Utility.ShowToolTip(txtCode, "请输入仓库编号", true);
                return false;
            }
            if (txtName.Text.Length <= 0)
            {
                Utility.ShowToolTip(txtName, "请输入仓库名称", true);
                return false;
            }
            return true;
        }
    }
}
