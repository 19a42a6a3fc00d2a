/*
 * Renames a brand category in a dialog built on FrmCategoryBasic. The constructor fills the parent
 * and name boxes and hides the template controls. OK checks the name and, if it changed, posts the
 * category serialized with the new name on a BackgroundWorker. The completion handler renames the
 * entity and reloads the owning TabBrandCategory only when the server returns OK and no error is
 * parsed from the body; otherwise it shows the error and the dialog stays open.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;

using Evmenia.DranoNo.Windows.Trans;
using Evmenia.DranoNo.Windows.Entities;
using Evmenia.DranoNo.DataProviders.Entities;

namespace Evmenia.DranoNo.Windows.WinForms
{
    public class FrmBrandCategoryEdit : FrmCategoryBasic
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(291, 155);
            this.Name = "FrmBrandCategoryEdit";
            this.Load += new System.EventHandler(this.FrmBrandCategoryView_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public FrmBrandCategoryEdit()
        {
            InitializeComponent();
        }

        public FrmBrandCategoryEdit(TabBrandCategory from, Components.Enumerations.CategoryType type, string title, string labParentText, string labNameText, ProductCategory category)
            : base(from, type, title, labParentText, labNameText, category)
        {            
            // Runs after the base constructor, which supplies this.category and the controls that
            // bindData fills.
            bindData();
        }

        private void FrmBrandCategoryView_Load(object sender, EventArgs e)
        {
        }

        private void bindData()
        {
            labTemplate.Visible = false;
            cmbTemplate.Visible = false;

            // The template row is hidden, so the form is made 35 pixels shorter.
            this.Height -= 35;

            txtParent.Text = this.category.ParentName;
            // The parent id is kept in Tag next to the displayed parent name.
            txtParent.Tag = this.category.ParentId;
            txtName.Text = this.category.CategoryName;
        }

        protected override void btnOK_Click(object sender, EventArgs e)
        {
            if (checkData())
            {
                // The comparison is exact and case-sensitive, so an unchanged name closes the
                // dialog with no request.
                if (this.category.CategoryName.Equals(txtName.Text))
                {
                    this.Close();
                }
                else
                {
                    Utility.ShowWait(this, null);

                    // The new name is applied only for serialization; the entity keeps its old
                    // name until the server confirms the change.
                    string oldName = this.category.CategoryName;
                    this.category.CategoryName = txtName.Text;
                    string json = this.category.ToJSONString();
                    this.category.CategoryName = oldName;

                    BackgroundWorker requestListWorker = new BackgroundWorker();
                    requestListWorker.DoWork += new DoWorkEventHandler(requestListWorker_DoWork);
                    requestListWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(requestListWorker_RunWorkerCompleted);
                    // The JSON string becomes e.Argument in requestListWorker_DoWork.
                    requestListWorker.RunWorkerAsync(json);
                }
            }
        }

        private void requestListWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs off the UI thread, so it reads only its argument and touches no controls.
            MyWebClient mwc = new MyWebClient();
            mwc.Encoding = Encoding.UTF8;
            System.Collections.Specialized.NameValueCollection param = new System.Collections.Specialized.NameValueCollection();
            param.Add("service", "CategoryService");
            param.Add("action", "Modify");
            param.Add("param1", e.Argument as String);

            ResponseResult rr = new ResponseResult();
            // Both the body and the HTTP status are captured, because the completion handler needs
            // both to decide the outcome.
            rr.Text = mwc.Post(Utility.GetHttpServerAddress(), param);
            rr.Status = mwc.StatusCode;
            mwc = null;
            e.Result = rr;
        }

        private void requestListWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The form may be closed before the request finishes, and then the result is dropped.
            if (this.IsDisposed) return;
            // An exception thrown in DoWork arrives here as e.Error instead of as a result.
            if (e.Error != null)
            {
                Utility.CancelWait(this);
                MessageBox.Show(this, e.Error.Message);
                return;
            }
            ResponseResult rr = e.Result as ResponseResult;
            Utility.CancelWait(this);
            ResponseError error = null;
            // A 200 response can still carry an error in its body, so only a null result from
            // ParseError counts as success.
            if (rr.Status.Equals(System.Net.HttpStatusCode.OK))
            {
                error = Utility.ParseError(rr.Text);
                if (error == null)
                {
                    // The entity takes the new name only now, and the tab is reloaded before the
                    // dialog closes.
                    this.category.CategoryName = txtName.Text;
                    ((TabBrandCategory)parent).LoadData();
                    this.Close();
                }
                else
                {
                    Utility.ShowError(error);
                }
            }
            else
            {
                // For a status other than OK, the error is built from the status code and not from
                // the body.
                Utility.ShowError(Utility.ParseError(rr.Status));
            }
        }

        private bool checkData()
        {
            // Only an empty name is rejected; a name of just spaces passes, and a tooltip on the
            // name box explains the rejection.
            if (!(txtName.Text.Length > 0))
            {
                Utility.ShowToolTip(txtName, "请输入类别名称", true);
                return false;
            }
            
            return true;
        }
    }
}
