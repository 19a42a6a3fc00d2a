/*
 * Lets the user add a product category under a given parent. The form shows the parent, validates
 * the entered name, fills the category object and sends it as JSON to the server's CategoryService
 * Create action on a BackgroundWorker. When the server reports no error, the parent
 * TabProductCategory reloads its data and the form closes; otherwise the error is shown and the
 * form stays open for another try.
 */
using Evmenia.DranoNo.Components.Enumerations;
using Evmenia.DranoNo.Windows.Entities;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Evmenia.DranoNo.Windows.WinForms
{
    public partial class FrmProductCategoryAdd : FrmCategoryBasic
    {
        public FrmProductCategoryAdd()
        {
            InitializeComponent();
        }

        public FrmProductCategoryAdd(TabProductCategory from, Evmenia.DranoNo.Components.Enumerations.CategoryType type,
            string title, string labParentText, string labNameText, Evmenia.DranoNo.DataProviders.Entities.ProductCategory category)
            : base(from, type, title, labParentText, labNameText, category)
        {
            bindData();
        }

        #region Interfaces

        private void FrmProductCategoryAdd_Load(object sender, EventArgs e)
        {
            Utility.WriteLine("FrmProductCategoryAdd_Load");
        }

        /// <summary>
        /// 绑定parent窗体对象
        /// </summary>
        private void bindData()
        {
            txtParent.Text = category.ParentName;
            // The parent's id travels in the text box's Tag, while its name is what the user sees.
            txtParent.Tag = category.ParentId;
        }

        #endregion

        #region Callbacks

        protected override void btnOK_Click(object sender, EventArgs e)
        {
            if (checkData())
            {
                // 显示等待圈
                Utility.ShowWait(this, null);

                category.CategoryName = txtName.Text;
                category.OrganId = Utility.Ticket.OrganId;

                // Combo index i maps to ProductTemplateList[i - 1]; for example, SelectedIndex 3
                // picks list item 2. Index 0, a null list or an empty list all give TemplateId 0.
                if (AppCache.ProductTemplateList == null) { category.TemplateId = 0; }
                else if (AppCache.ProductTemplateList.Count <= 0 || cmbTemplate.SelectedIndex == 0) { category.TemplateId = 0; }
                else { category.TemplateId = AppCache.ProductTemplateList[cmbTemplate.SelectedIndex - 1].TemplateId; }

                var bworker = new System.ComponentModel.BackgroundWorker();
                bworker.DoWork += new System.ComponentModel.DoWorkEventHandler(requestListWorker_DoWork);
                bworker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(requestListWorker_RunWorkerCompleted);
                // Only the serialized JSON string is passed to the worker, so the work thread
                // needs no access to the form's controls.
                bworker.RunWorkerAsync(category.ToJSONString());
            }
        }

        private void requestListWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            var mywc = new Evmenia.DranoNo.Windows.Trans.MyWebClient();
            mywc.Encoding = System.Text.Encoding.UTF8;

            var req = new System.Collections.Specialized.NameValueCollection();

            req.Add("service", "CategoryService");
            req.Add("action", "Create");
            req.Add("param1", e.Argument as string);

            var ret = new Entities.ResponseResult();
            // Both the response body and the HTTP status are kept, because the completion handler
            // checks the status before parsing the body for an error.
            ret.Text = mywc.Post(Evmenia.DranoNo.Windows.Utility.GetHttpServerAddress(), req);
            ret.Status = mywc.StatusCode;
            mywc = null;

            e.Result = ret;
        }

        private void requestListWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The form may have been closed while the request ran, and touching it after disposal
            // would fail, so the result is dropped.
            if (IsDisposed) { return; }

            Utility.CancelWait(this);
            // An exception thrown inside DoWork arrives here as e.Error and is shown as a message
            // without reading e.Result.
            if (e.Error != null) { MessageBox.Show(this, e.Error.Message); return; }
            var ret = e.Result as Entities.ResponseResult;
            Evmenia.DranoNo.Windows.Entities.ResponseError err = null;

            if (ret.Status.Equals(System.Net.HttpStatusCode.OK))
            {
                err = Evmenia.DranoNo.Windows.Utility.ParseError(ret.Text);
                if (err == null)
                {
                    (parent as TabProductCategory).LoadData();
                    Close();
                }
                else
                {
                    Evmenia.DranoNo.Windows.Utility.ShowError(err);
                }
            }
            else { Utility.ShowError(Evmenia.DranoNo.Windows.Utility.ParseError(ret.Status)); }
        }

        private bool checkData()
        {
            // Only an empty name is rejected; a name made only of spaces passes.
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
