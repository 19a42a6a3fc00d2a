/*
 * A combo box that lists company full names from the shared AppCache.CompanyList and filters them
 * by a numeric company type. If the cache is empty and the list has no items, opening the list or
 * typing into it adds a single placeholder item and starts a background request. The completion
 * handler then either fills the cache and binds the items, or shows an error message as the only
 * item. SelectedCompany maps the typed text back to a cached Company object.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using Evmenia.DranoNo.DataProviders.Entities;
using System.Net;
using Evmenia.DranoNo.Windows.Entities;

namespace Evmenia.DranoNo.Windows.WinForms.MyControl
{
    public class CompanyCombox : System.Windows.Forms.ComboBox
    {
        /// <summary>
        /// A value of 0 turns the type filter off (see GetCompanys). The setter rebinds only when
        /// the value really changes and the cache is already loaded; otherwise the new filter takes
        /// effect at the next BindData.
        /// </summary>
        public int CompanyType
        {
            get { return companyType; }
            set
            {
                if (!this.companyType.Equals(value))
                {
                    this.companyType = value;
                    if (AppCache.CompanyList != null)
                    {
                        BindData();
                    }
                }
            }
        }

        private int companyType = 0;

        private IContainer components = null;

        public CompanyCombox()
        {
            InitializeComponent();
        }

        public CompanyCombox(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        private void CompanyCombox_DropDown(object sender, EventArgs e)
        {
            Utility.WriteLine("CompanyCombox_DropDown");
            // Once the placeholder is added, Items.Count is 1. Later drop-downs therefore do not
            // start a second request while the first is still pending. An error item left by the
            // completion handler also blocks a reload.
            if (AppCache.CompanyList == null && this.Items.Count <= 0)
            {
                this.Items.Add("正在加载...");
                LoadData();
            }
        }

        private void CompanyCombox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (AppCache.CompanyList == null && this.Items.Count <= 0)
            {
                // OnDropDown raises the DropDown event, so the load starts through
                // CompanyCombox_DropDown; DroppedDown then opens the list on screen.
                OnDropDown(e);
                this.DroppedDown = true;
            }
        }

        public void LoadData()
        {
            // Each call creates a new worker with no cancellation, so calling LoadData twice sends
            // two requests.
            BackgroundWorker requestListWorker = new BackgroundWorker();
            requestListWorker.DoWork += new DoWorkEventHandler(requestListWorker_DoWork);
            requestListWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(requestListWorker_RunWorkerCompleted);
            requestListWorker.RunWorkerAsync();
        }

        private void requestListWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // This runs off the UI thread, and the response reaches the completion handler only
            // through e.Result.
            e.Result = FrmCompany.LoadCompanyList(3);
        }

        private void requestListWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The control may have been disposed while the request was pending, and touching Items
            // after that would fail.
            if (!this.IsDisposed)
            {
                ResponseResult result = e.Result as ResponseResult;

                ResponseError re = null;

                // An OK status can still carry an error body. ParseError returning null is the
                // only case that counts as success.
                if (result.Status.Equals(HttpStatusCode.OK))
                {
                    re = Utility.ParseError(result.Text);
                    if (re == null)
                    {
                        // The cache is static, so every CompanyCombox sees the loaded list and
                        // skips its own request from then on.
                        AppCache.CompanyList = Company.ParseJSONArray(result.Text);
                        BindData();
                    }
                    else
                    {
                        this.Items.Clear();
                        if (re.Message != null)
                        {
                            this.Items.Add(re.Message);
                        }
                    }
                }
                else
                {
                    this.Items.Clear();
                    this.Items.Add(Utility.ParseError(result.Status).Message);
                }
            }
        }

        public void BindData()
        {
            // Because Sorted is true, items appear in alphabetical order whatever order the cache
            // holds.
            Items.Clear();
            List<Company> companys = GetCompanys();
            foreach (Company c in companys)
            {
                Items.Add(c.FullName);
            }

            // Selects the first sorted item that starts with the typed text. For example, with
            // text "Ab" and items "Aa", "Abc", "Abd", index 1 is selected. Empty text selects
            // nothing.
            for (int i = 0; i < Items.Count; i++)
            {
                if (this.Text.Length > 0 && Items[i].ToString().StartsWith(this.Text))
                {
                    this.SelectedIndex = i;
                    break;
                }
            }

            if (Items.Count > 0)
            {
                this.DroppedDown = true;
            }
        }

        private List<Company> GetCompanys()
        {
            List<Company> companys = new List<Company>();
            if (AppCache.CompanyList != null)
            {
                foreach (Company cmp in AppCache.CompanyList)
                {
                    if (CompanyType == 0 || cmp.Type == CompanyType)
                    {
                        companys.Add(cmp);
                    }
                }
            }
            return companys;
        }

        public Company SelectedCompany
        {
            get
            {
                // Needs an exact match with the trimmed text, so a partial entry returns null. The
                // first match in cache order wins.
                if (!string.IsNullOrEmpty(this.Text.Trim()))
                {
                    List<Company> companys = GetCompanys();
                    foreach (Company c in companys)
                    {
                        if (c.FullName.Equals(this.Text.Trim()))
                        {
                            return c;
                        }
                    }
                }
                return null;
            }
        }

        private int comparison(Company l, Company r)
        {
            return l.FullName.CompareTo(r.FullName);
        }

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
            // 
            // CompanyCombox
            // 
            this.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.Sorted = true;
            this.KeyPress += new KeyPressEventHandler(this.CompanyCombox_KeyPress);
            this.DropDown += new EventHandler(this.CompanyCombox_DropDown);
            
            this.ResumeLayout(false);
        }
    }
}
