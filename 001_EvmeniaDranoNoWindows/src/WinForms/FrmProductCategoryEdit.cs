/*
 * Edits a product category's name and template in a dialog, then sends the change to the HTTP
 * server on a background worker. The constructor fills the parent and name boxes from the category
 * held by the base form. btnOK_Click validates the input, skips the request when nothing changed,
 * serializes the new values and starts the worker. DoWork posts the JSON and wraps the reply text
 * and status in a ResponseResult, which RunWorkerCompleted uses either to reload the owning tab
 * and close, or to show an error.
 */
using System;
using System.ComponentModel;
using System.Collections.Specialized;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Evmenia.DranoNo.Components.Enumerations;
using Evmenia.DranoNo.DataProviders.Entities;
using Evmenia.DranoNo.Windows.Entities;
using Evmenia.DranoNo.Windows.Trans;

namespace Evmenia.DranoNo.Windows.WinForms
{
    public partial class FrmProductCategoryEdit : FrmCategoryBasic
    {
        public FrmProductCategoryEdit()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The base constructor runs first, so the category it receives is already available when
        /// bindData reads it.
        /// </summary>
        public FrmProductCategoryEdit(TabProductCategory from, CategoryType type, string title, string labParentText, string labNameText, ProductCategory category)
            : base(from, type, title, labParentText, labNameText, category)
        {
            bindData();
        }

        #region Events

        private void FrmProductCategoryView_Load(object sender, EventArgs e) {
            
        }

        #endregion

        #region Methods

        private void bindData()
        {
            txtParent.Text = category.ParentName;
            // The parent id rides in Tag so the visible text can stay a display name.
            txtParent.Tag = category.ParentId;

            txtName.Text = category.CategoryName;
            
        }

        protected override void btnOK_Click(object sender, EventArgs e)
        {
            // Check data.
            if (!checkData()) return;

            int templateId = 0;
            // Combo index 0 leaves templateId at 0, and any other index maps to the list item one
            // lower; for example, SelectedIndex 2 picks ProductTemplateList[1].
            if (AppCache.ProductTemplateList.Count > 0 && cmbTemplate.SelectedIndex > 0)
            {
                templateId = AppCache.ProductTemplateList[cmbTemplate.SelectedIndex - 1].TemplateId;
            }
             // Equals is case-sensitive, so renaming "Tea" to "tea" still counts as a change and
             // sends a request.
             if (category.CategoryName.Equals(txtName.Text) && category.TemplateId.Equals(templateId))
            {
                Close();
                return;
            }

            // The new values are put on the category only long enough to serialize it, then the
            // old values are restored so a rejected change can be sent again.
            var oldName = category.CategoryName;
            var oldTemplateId = category.TemplateId;
            category.CategoryName = txtName.Text;
            category.TemplateId = templateId;
            string json = category.ToJSONString();
            category.CategoryName = oldName;
            category.TemplateId = oldTemplateId;
            // Show wait.
            Utility.ShowWait(this, null);

            // Each click creates a new worker; because it is created on the UI thread, its
            // completion handler runs there and may touch controls.
            BackgroundWorker requestListWorker = new BackgroundWorker();
            requestListWorker.DoWork += new DoWorkEventHandler(requestListWorker_DoWork);
            requestListWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(requestListWorker_RunWorkerCompleted);
            requestListWorker.RunWorkerAsync(json);
        }

        /// <summary>
        /// Background request work to modify the category.
        /// </summary>
        private void requestListWorker_DoWork(object sender, DoWorkEventArgs e) {
            // Send request.
            MyWebClient webClient = new MyWebClient();
            webClient.Encoding = Encoding.UTF8;

            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("service", "CategoryService");
            parameters.Add("action", "Modify");
            parameters.Add("param1", (string)e.Argument);

            ResponseResult rr = new ResponseResult();
            // An exception thrown while posting ends DoWork and reaches the completion handler as
            // e.Error.
            rr.Text = webClient.Post(Utility.GetHttpServerAddress(), parameters);
            rr.Status = webClient.StatusCode;
            webClient = null;

            e.Result = rr;
        }

        /// <summary>
        /// The work that modify the category is run complete.
        /// </summary>
        private void requestListWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            // The form may be closed while the request is running, so nothing is done to its
            // disposed controls.
            if (this.IsDisposed)
                return;

            // Cancel wait.
            Utility.CancelWait(this);
            // On a failed request the message is shown and the form stays open, so the user can
            // try again.
            if (e.Error != null)
            {
                MessageBox.Show(this, e.Error.Message);
                return;
            }
            ResponseResult rr = e.Result as ResponseResult;

            ResponseError error = null;
            // An HTTP OK reply can still carry a server error in its text, so the body is parsed
            // as well as the status.
            if (rr.Status.Equals(HttpStatusCode.OK)) { // OK.
                // Parse the server error from the response text.
                error = Utility.ParseError(rr.Text);

                if (error == null) { // No error.
                    ((TabProductCategory)(object)parent).LoadData();
                    Close();
                }
                else { // Error.
                    Utility.ShowError(error);
                }
            }
            else {
                // For a non-OK reply, the error is built from the status code alone.
                Utility.ShowError(Utility.ParseError(rr.Status));
            }
        }

        private bool checkData()
        {
            // Only empty text is rejected; a name made of spaces passes this check.
            if (txtName.Text.Length <= 0)
            {
                Utility.ShowToolTip(txtName, "请输入类别名称", true);
                return false;
            }
            return true;
        }
        #endregion
        
    }
}
