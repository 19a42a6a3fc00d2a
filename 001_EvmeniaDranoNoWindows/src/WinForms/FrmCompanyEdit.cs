/*
 * Edit dialog for one company record, built on FrmCompanyBasic, whose inherited Company, Title and
 * Type members it uses. On Load it copies Company's fields into the form controls. On OK it checks
 * the name, writes the control values back into Company, and sends Company as JSON in a background
 * HTTP post ("CompanyService", "Modify"). When the reply is a success, it refreshes the parent
 * form's consumer or supplier list and closes with DialogResult.OK; otherwise it shows the error.
 */
using System;
using System.Windows.Forms;

namespace Evmenia.DranoNo.Windows.WinForms
{
    /// <summary>
    /// 客户操作
    /// </summary>
    public class FrmCompanyEdit : FrmCompanyBasic
    {
        //父窗体
        private FrmCompany parent;

        /// <summary>
        /// Releases the designer container, if one was created, before the base form's own cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 窗体设计代码

        /// <summary>
        /// Stays null unless designer components are added, which is why Dispose checks it before
        /// use.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FrmCompanyEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(380, 359);
            this.Name = "FrmCompanyEdit";
            this.Text = "编辑客户资料";
            this.Load += new System.EventHandler(this.FrmCompanyEdit_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        #endregion

        /// <summary>
        /// Here parent stays null, but a successful save calls a method on parent, so that path
        /// needs the constructor that takes the owning FrmCompany.
        /// </summary>
        public FrmCompanyEdit()
        {
            InitializeComponent();
        }

        //带参数构造
        public FrmCompanyEdit(FrmCompany parentForm)
        {
            parent = parentForm;
            InitializeComponent();
        }

        private void FrmCompanyEdit_Load(object sender, EventArgs e)
        {
            // Replaces the designer caption with the inherited Title before the fields are filled.
            this.Text = Title;
            bindData();
        }

        //绑定页面数据
        private void bindData()
        {
            txtFullName.Text = Company.FullName;
            txtTelephone.Text = Company.Telphone;
            txtFax.Text = Company.FAX;
            txtAddress.Text = Company.Address;
            txtZipCode.Text = Company.ZipCode;
            txtContact.Text = Company.Contact;
            // The bank is set through Text, so a stored value not in the combo's list still
            // appears.
            cmbBank.Text = Company.Bank;
            txtBankAccount.Text = Company.BankAccount;
            txtEmail.Text = Company.Email;
            txtNote.Text = Company.Note;
        }

        protected override void btnOK_Click(object sender, EventArgs e)
        {
            //检查表单数据
            if (checkData())
            {
                // The wait indicator shown here is cleared only in the completion handler.
                Utility.ShowWait(this, null);

                //写入数据
                Company.FullName = txtFullName.Text;
                Company.Address = txtAddress.Text;
                Company.Telphone = txtTelephone.Text;
                Company.FAX = txtFax.Text;
                Company.Contact = txtContact.Text;
                Company.ZipCode = txtZipCode.Text;
                Company.Email = txtEmail.Text;
                Company.Bank = cmbBank.Text;
                Company.BankAccount = txtBankAccount.Text;
                Company.Note = txtNote.Text;

                System.ComponentModel.BackgroundWorker requestListWorker = new System.ComponentModel.BackgroundWorker();
                requestListWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(requestListWorker_DoWork);
                requestListWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(requestListWorker_RunWorkerCompleted);
                // Company is serialized on the UI thread and passed as the worker argument, so
                // DoWork reads neither the controls nor Company.
                requestListWorker.RunWorkerAsync(Company.ToJSONString());
            }
        }

        /// <summary>
        /// Runs on a pool thread. It posts the JSON as param1 and packs the body text and HTTP
        /// status into a ResponseResult for the completion handler.
        /// </summary>
        private void requestListWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            Trans.MyWebClient client = new Trans.MyWebClient();
            client.Encoding = System.Text.Encoding.UTF8;

            System.Collections.Specialized.NameValueCollection data = new System.Collections.Specialized.NameValueCollection();
            data.Add("service", "CompanyService");
            data.Add("action", "Modify");
            data.Add("param1", (string)e.Argument);

            Entities.ResponseResult result = new Entities.ResponseResult();

            result.Text = client.Post(Utility.GetHttpServerAddress(), data);
            result.Status = client.StatusCode;
            client = null;

            e.Result = result;
        }

        private void requestListWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // The form may close while the request is running. Returning here avoids touching
            // disposed controls, and the wait indicator is not cancelled in that case.
            if (this.IsDisposed)
                return;

            Entities.ResponseResult result = e.Result as Entities.ResponseResult;
            Utility.CancelWait(this);

            Entities.ResponseError error = null;
            // A non-OK status becomes an error via ParseError(status). An OK reply may still carry
            // an error in its body, and ParseError(text) returns null when there is none.
            if (result.Status.Equals(System.Net.HttpStatusCode.OK)) //no error
            {
                error = Utility.ParseError(result.Text);
                if (error == null)
                {
                    // Type 1 refreshes the consumer list; any other value, such as 2, refreshes
                    // the supplier list.
                    if (Type == 1) //客户
                        parent.BindConsumerList();
                    else
                        parent.BindSupplierList();

                    this.DialogResult = DialogResult.OK;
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

        //检查表单数据
        private bool checkData()
        {
            //名称
            if (txtFullName.Text.Length <= 0)
            {
                // Only emptiness is rejected, so a name of "  " passes. Returning false keeps the
                // dialog open and sends nothing.
                Utility.ShowToolTip(txtFullName, "请输入名称", true);
                return false;
            }

            return true;
        }
    }
}
