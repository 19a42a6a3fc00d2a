/*
 * Creates a company record. On OK, it checks that a name was entered and builds a Company from the
 * text boxes, the organ id in Utility.Ticket and the inherited Type. It then posts the company as
 * JSON to the server's CompanyService Create action on a BackgroundWorker. When the request
 * finishes, the reply body becomes the new CompanyId and the company is appended to
 * AppCache.CompanyList when that list exists. The parent's consumer or supplier list is then
 * rebound and the dialog closes with DialogResult.OK, while errors are shown and the dialog stays
 * open. Callers can prefill the name through FullName before Load.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Evmenia.DranoNo.DataProviders.Entities;
using Evmenia.DranoNo.Windows.Entities;
using Evmenia.DranoNo.Windows.Trans;

namespace Evmenia.DranoNo.Windows.WinForms {
    public class FrmCompanyAdd : FrmCompanyBasic {
        /// <summary>
        /// Stays null when the parameterless constructor is used, and then no list is rebound after
        /// a successful save.
        /// </summary>
        private FrmCompany parent;

        public string FullName {
            get { return fullName; }
            set { fullName = value;}
        }
        /// <summary>
        /// Read only in Load, so setting it after the form has loaded leaves the text box
        /// unchanged.
        /// </summary>
        private string fullName = null;

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public FrmCompanyAdd() {
            InitializeComponent();
        }

        public FrmCompanyAdd(FrmCompany parentForm) {
            parent = parentForm;
            InitializeComponent();
        }

        private void FrmCompanyAdd_Load(object sender, EventArgs e) {
            this.Text = Title;
            txtFullName.Text = FullName;
            // Puts the caret after the prefilled name, so a 6-character name sets position 6 and
            // typing continues it.
            txtFullName.SelectionStart = txtFullName.Text.Length;
        }

        protected override void btnOK_Click(object sender, EventArgs e) {
            if(checkData()) {
                // This wait indicator is cancelled only in the completion handler.
                Utility.ShowWait(this);
                // Company is replaced on each click, so the completion handler works on the object
                // built for the most recent request.
                Company = new Company();
                Company.OrganId = Utility.Ticket.OrganId;
                Company.FullName = txtFullName.Text;
                Company.Address = txtAddress.Text;
                Company.Telphone = txtTelephone.Text;
                Company.FAX = txtFax.Text;
                Company.Contact = txtContact.Text;
                Company.ZipCode= txtZipCode.Text;
                Company.Email = txtEmail.Text;
                Company.Bank = cmbBank.Text;
                Company.BankAccount = txtBankAccount.Text;
                Company.Note = txtNote.Text;
                Company.Type = Type;

                BackgroundWorker requestListWorker = new BackgroundWorker();
                requestListWorker.DoWork += new DoWorkEventHandler(requestListWorker_DoWork);
                requestListWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(requestListWorker_RunWorkerCompleted);
                // The JSON string travels as the worker argument, and DoWork reads it back from
                // e.Argument.
                requestListWorker.RunWorkerAsync(Company.ToJSONString());
            }
        }

        /// <summary>
        /// Touches no controls and returns the raw response body and HTTP status together in a
        /// ResponseResult.
        /// </summary>
        private void requestListWorker_DoWork(object sender, DoWorkEventArgs e) {
            MyWebClient wc = new MyWebClient();
            wc.Encoding = System.Text.Encoding.UTF8;

            NameValueCollection par = new NameValueCollection();
            par.Add("service", "CompanyService");
            par.Add("action", "Create");
            par.Add("param1", (string)e.Argument);
            ResponseResult result = new ResponseResult();
            result.Text = wc.Post(Utility.GetHttpServerAddress(), par);
            result.Status = wc.StatusCode;
            wc = null;
            e.Result = result;
        }

        private void requestListWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            // The user may have closed the form while the request was running.
            if(this.IsDisposed) {
                return;
            }
            ResponseResult result = e.Result as ResponseResult;
            Utility.CancelWait(this);
            ResponseError error = null;
            // A 200 reply can still carry an error, so the body is parsed for one first; only when
            // none is found is the body taken as the new id.
            if(result.Status.Equals(System.Net.HttpStatusCode.OK)) {
                error = Utility.ParseError(result.Text);
                if(error == null) {
                    Company.CompanyId = result.Text;
                    if(AppCache.CompanyList != null) {
                        AppCache.CompanyList.Add(Company);
                        if(parent != null) {
                            // A Type of 1 rebinds the consumer list, and any other value rebinds
                            // the supplier list.
                            if(Type == 1) {
                                parent.BindConsumerList();
                            }
                            else {
                                parent.BindSupplierList();
                            }
                        }
                    }
                    // Setting DialogResult closes the form when it is shown modally.
                    DialogResult = DialogResult.OK;
                }
                else {
                    Utility.ShowError(error);
                }
            }
            else {
                Utility.ShowError(Utility.ParseError(result.Status));
            }
        }

        private bool checkData() {
            // Only an empty name is rejected, so every other field may be left blank.
            if(!(txtFullName.Text.Length > 0)) {
                Utility.ShowToolTip(txtFullName, "请输入名称", true);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // FrmCompanyAdd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(380, 359);
            this.Name = "FrmCompanyAdd";
            this.Load += new System.EventHandler(this.FrmCompanyAdd_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
