/*
 * Form for creating a new product, optionally prefilled as a copy of an existing one. CheckData
 * validates the inputs, then btnOK_Click builds a fresh Product from the controls, serializes it
 * to JSON and posts it to the ProductService Create action on a background worker. On success the
 * returned id is stored, the product is handed to the parent list and the form closes.
 * Sale-property templates are fetched into AppCache when absent, and OK stays disabled during that
 * fetch until properties are bound or, in copy mode, the fetch finishes. Utility.EnableSkuMode
 * switches between the SKU grid and the sale-property group and decides which of the two is sent.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Net;
using System.Xml;
using Evmenia.DranoNo.DataProviders.Entities;
using Evmenia.DranoNo.Windows.Entities;
using System.Collections.Specialized;
using System.Drawing;
using System.Text.RegularExpressions;
using System.ComponentModel;
using Evmenia.DranoNo.Components.Enumerations;

namespace Evmenia.DranoNo.Windows.WinForms
{
    public class FrmProductAdd : FrmProductBasic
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
            // 
            // FrmProductAdd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(537, 300);
            this.Name = "FrmProductAdd";
            this.Load += new System.EventHandler(this.FrmProductAdd_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Exposes the base class's product field: the copy source before submitting, then the
        /// newly built product after OK.
        /// </summary>
        public Product Product
        {
            get { return product; }
            set { product = value; }
        }

        public FrmProductAdd()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs before Load. When no templates are cached yet, they are fetched asynchronously;
        /// otherwise properties for the current category are bound at once.
        /// </summary>
        public FrmProductAdd(TabProductList from, Product product)
            : base(from, product)
        {
            InitializeComponent();

            if (AppCache.ProductTemplateList == null)
            {
                LoadTemplateData();
            }
            else
            {
                bindPropsList();
            }
        }

        private void FrmProductAdd_Load(object sender, EventArgs e)
        {
            // A source product with ItemId above 0 puts the form in copy mode: its fields are
            // copied into the controls and the name gets a copy suffix.
            if (Product != null && product.ItemId > 0)
            {
                txtName.Text = product.Name + "[副本]";
                txtCode.Text = product.Code;
                cmbBrand.Text = product.Brand;
                txtModel.Text = product.Model;
                cmbUnit.Text = product.Unit;
                // When Utility.CheckOperation returns true for this operation code, the source
                // cost is not copied; the field shows 0 and is locked.
                if (Utility.CheckOperation((int)OperationCode.产品资料_查看成本价))
                {
                    txtCost.Text = "0";
                    txtCost.ReadOnly = true;
                }
                else
                {
                    txtCost.Text = product.Cost.ToString();
                }
                // A missing limit is shown as the 不限 entry, which btnOK_Click turns back into
                // null.
                if (product.MinStock.HasValue)
                {
                    cmbMinStock.Text = product.MinStock.Value.ToString();
                }
                else
                {
                    cmbMinStock.Text = "不限";
                }
                if (product.MaxStock.HasValue)
                {
                    cmbMaxStock.Text = product.MaxStock.Value.ToString();
                }
                else
                {
                    cmbMaxStock.Text = "不限";
                }

                txtPrice1.Text = product.Price1.ToString();
                txtPrice2.Text = product.Price2.ToString();
                txtBarcode.Text = product.Barcode;
                txtShelf.Text = product.Shelf;
                txtNote.Text = product.Note;
                txtWeight.Text = product.Weight.ToString();
                // Enable is stored as the string "1" or "0".
                chkEnable.Checked = product.Enable.Equals("1");

                // The source's sale properties are held as XML and rebound only in property mode;
                // in SKU mode they are ignored.
                if (!Utility.EnableSkuMode && product.SpecProps != null)
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(product.SpecProps);
                    BindSalePropertys(Utility.ParseSalePropsXml(doc));
                }
            }

            if (Utility.EnableSkuMode)
            {
                grpProps.Visible = false;
                pnlSkus.Visible = true;

                // The SKU grid needs a taller form; moving Top up by 130 places part of the added
                // height above the form's previous position.
                this.Height = 540;
                this.Top -= 130;

                // The cost column in the SKU grid is made editable and given a white background.
                grdSkus.Columns["colCost"].ReadOnly = false;
                grdSkus.Columns["colCost"].DefaultCellStyle.BackColor = System.Drawing.Color.White;
            }

            // Cleared after all the prefilling above, so the flag starts false when the form is
            // shown.
            this.SkuChanged = false;
        }

        protected override void btnOK_Click(object sender, EventArgs e)
        {
            if (CheckData())
            {
                Utility.ShowWait(this);

                // A new Product replaces any copy source, so ItemId and any field not set below
                // are not carried over from the source.
                product = new Product();
                product.OrganId = Utility.Ticket.OrganId;
                // CheckData has already required a Tag above 2.
                product.CategoryId = (int)cmbCatetory.Tag;
                product.Name = txtName.Text;
                product.Code = txtCode.Text.Trim();
                product.Brand = cmbBrand.Text;
                product.Model = txtModel.Text;
                product.Unit = cmbUnit.Text;
                product.Barcode = txtBarcode.Text.Trim();
                product.Shelf = txtShelf.Text.Trim();

                // 不限 means no limit and is stored as null; any other text has already matched the
                // numeric pattern in CheckData.
                if (cmbMinStock.Text.Equals("不限"))
                    product.MinStock = null;
                else
                {
                    product.MinStock = Utility.ParseDouble(cmbMinStock.Text);
                }

                if (cmbMaxStock.Text.Equals("不限"))
                {
                    product.MaxStock = null;
                }
                else
                {
                    product.MaxStock = Utility.ParseDouble(cmbMaxStock.Text);
                }

                // Empty numeric fields are stored as 0 rather than rejected; CheckData validates
                // them only when non-empty.
                if (txtCost.Text.Length > 0)
                {
                    product.Cost = Utility.ParseDouble(txtCost.Text);
                }
                else
                {
                    product.Cost = 0;
                }

                if (txtPrice1.Text.Length > 0)
                {
                    product.Price1 = Utility.ParseDouble(txtPrice1.Text);
                }
                else
                {
                    product.Price1 = 0;
                }

                if (txtPrice2.Text.Length > 0)
                {
                    product.Price2 = Utility.ParseDouble(txtPrice2.Text);
                }
                else
                {
                    product.Price2 = 0;
                }

                if (txtWeight.Text.Length > 0)
                {
                    product.Weight = Utility.ParseDouble(txtWeight.Text);
                }
                else
                {
                    product.Weight = 0;
                }

                product.Note = txtNote.Text;
                product.Enable = this.chkEnable.Checked ? "1" : "0";
                product.SkuMode = Utility.EnableSkuMode ? 1 : 0;

                // In SKU mode the SKU list takes the place of sale properties. An empty list is
                // sent as null, and the external id, property XML and stock limits are cleared.
                if (Utility.EnableSkuMode)
                {
                    product.SkuItems = GetSkuItems(true);

                    if (product.SkuItems.Count <= 0)
                    {
                        product.SkuItems = null;
                    }

                    product.TaobaoId = 0L;
                    product.SpecProps = null;
                    product.MaxStock = null;
                    product.MinStock = null;
                }
                else
                {
                    // In property mode SpecProps is set only when GetSalePropsList returns a
                    // document, and no SKU items are sent.
                    XmlDocument xmlDoc = GetSalePropsList();
                    if (xmlDoc != null)
                    {
                        product.SpecProps = xmlDoc.OuterXml;
                    }

                    product.SkuItems = null;
                }

                BackgroundWorker requestWorker = new BackgroundWorker();
                requestWorker.DoWork += new DoWorkEventHandler(requestWorker_DoWork);
                requestWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(requestWorker_RunWorkerCompleted);
                // The product is serialized on the UI thread and passed as the worker argument, so
                // the worker reads no controls.
                requestWorker.RunWorkerAsync(product.ToJSONString());
            }
        }

        /// <summary>
        /// Checks fields in a fixed order and stops at the first failure, focusing that control.
        /// The order is category, name, code, weight, both stock limits, cost, the two prices and,
        /// in SKU mode, the SKU rows.
        /// </summary>
        private bool CheckData()
        {
            // A missing Tag, or one of 2 or below, counts as no category chosen.
            if (cmbCatetory.Tag == null || (int)cmbCatetory.Tag <= 2)
            {
                Utility.ShowToolTip(this.cmbCatetory, "请选择类别", ToolTipIcon.Info);
                cmbCatetory.Focus();
                return false;
            }

            if (txtName.Validate() == false)
            {
                txtName.Focus();
                return false;
            }

            if (txtCode.Validate() == false)
            {
                txtCode.Focus();
                return false;
            }


            if (txtWeight.Text.Length > 0)
            {
                if (txtWeight.Validate(true) == false)
                {
                    txtWeight.Focus();
                    return false;
                }
            }

            // Stock limits are required: the text must be 不限 or match the num pattern from
            // FormatTextBox.matchExpSet, and an empty box is rejected.
            if (cmbMinStock.Text.Length <= 0)
            {
                Utility.ShowToolTip(this.cmbMinStock, "请输入", ToolTipIcon.Info);
                cmbMinStock.Focus();
                return false;
            }
            else
            {
                if (!cmbMinStock.Text.Equals("不限"))
                {
                    Regex reg = new Regex(FormatTextBox.matchExpSet["num"]);
                    if (!reg.IsMatch(cmbMinStock.Text))
                    {
                        Utility.ShowToolTip(this.cmbMinStock, "格式错误", ToolTipIcon.Info);
                        cmbMinStock.Focus();
                        return false;
                    }
                }
            }

            if (cmbMaxStock.Text.Length <= 0)
            {
                Utility.ShowToolTip(this.cmbMaxStock, "请输入", ToolTipIcon.Info);
                cmbMaxStock.Focus();
                return false;
            }
            else
            {
                if (!cmbMaxStock.Text.Equals("不限"))
                {
                    Regex reg = new Regex(FormatTextBox.matchExpSet["num"]);
                    if (!reg.IsMatch(cmbMaxStock.Text))
                    {
                        Utility.ShowToolTip(this.cmbMaxStock, "格式错误", ToolTipIcon.Info);
                        cmbMaxStock.Focus();
                        return false;
                    }
                }
            }

            if (txtCost.Text.Length > 0)
            {
                if (txtCost.Validate(true) == false)
                {
                    txtCost.Focus();
                    return false;
                }
            }

            if (txtPrice1.Text.Length > 0)
            {
                if (txtPrice1.Validate(true) == false)
                {
                    txtPrice1.Focus();
                    return false;
                }
            }

            if (txtPrice2.Text.Length > 0)
            {
                if (txtPrice2.Validate(true) == false)
                {
                    txtPrice2.Focus();
                    return false;
                }
            }

            if (Utility.EnableSkuMode)
            {
                if (!CheckSkuRows())
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Disables OK for the duration of the fetch. The completion handler re-enables it directly
        /// in copy mode, or through bindPropsList once a category is known.
        /// </summary>
        public void LoadTemplateData()
        {
            Utility.ShowWait(this);

            BackgroundWorker requestListWorker = new BackgroundWorker();
            requestListWorker.DoWork += new DoWorkEventHandler(requestListWorker_DoWork);
            requestListWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(requestListWorker_RunWorkerCompleted);
            requestListWorker.RunWorkerAsync();

            btnOK.Enabled = false;
        }

        /// <summary>
        /// Worker thread: posts the template-list request, which has no parameter, and returns the
        /// raw reply and status.
        /// </summary>
        private void requestListWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            Trans.MyWebClient webClient = new Trans.MyWebClient();
            webClient.Encoding = System.Text.Encoding.UTF8;
            NameValueCollection nvc = new NameValueCollection();
            nvc.Add("service", "CategoryService");
            nvc.Add("action", "GetProductTemplateList");

            ResponseResult resp = new ResponseResult();
            resp.Text = webClient.Post(Utility.GetHttpServerAddress(), nvc);
            resp.Status = webClient.StatusCode;
            webClient = null;
            e.Result = resp;
        }

        void requestListWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Skips all work when the form was closed before the reply came back.
            if (this.IsDisposed)
            {
                return;
            }

            // An exception thrown in DoWork surfaces here as e.Error; the message is shown and the
            // cached template list is left as it was.
            if (e.Error != null)
            {
                Utility.CancelWait(this);
                MessageBox.Show(this, e.Error.Message);
                return;
            }

            ResponseResult resp = e.Result as ResponseResult;
            Utility.CancelWait(this);

            ResponseError serror = null;

            if (resp.Status.Equals(HttpStatusCode.OK))
            {
                serror = Utility.ParseError(resp.Text);
                if (serror == null)
                {
                    // The list is cached in AppCache, so later forms bind from it without another
                    // request.
                    AppCache.ProductTemplateList = ProductTemplate.ParseJSONArray(resp.Text);
                    // In copy mode the source product's sale properties are already bound, so keep them.
                    if (Product != null && product.ItemId > 0 && !Utility.EnableSkuMode && product.SpecProps != null)
                    {
                        btnOK.Enabled = true;
                    }
                    else
                    {
                        bindPropsList();
                    }
                }
                else
                {
                    Utility.ShowError(serror);
                }
            }
            else
            {
                Utility.ShowError(Utility.ParseError(resp.Status));
            }
        }

        /// <summary>
        /// Works only in property mode. Properties are rebound when the selected Tag differs from
        /// the current category and is above 2, so reselecting the same category does not rebind.
        /// </summary>
        protected override void cmbCatetory_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!Utility.EnableSkuMode && cmbCatetory.Tag != null)
            {
                if ((category == null || (int)cmbCatetory.Tag != category.CategoryId) && (int)cmbCatetory.Tag > 2)
                {
                    category = AppCache.GetProductCategory((int)cmbCatetory.Tag);

                    bindPropsList();
                }
            }
        }

        /// <summary>
        /// Uses the template of the current category when its TemplateId is above 0 and
        /// Utility.findTemplate finds it; otherwise null is passed, the same value the remove link
        /// passes. It ends by enabling OK, but returns early when there is no category, leaving the
        /// button as it was.
        /// </summary>
        private void bindPropsList()
        {
            if (category == null)
            {
                return;
            }

            List<CustomProperty> salePropsList = null;
            if (category.TemplateId > 0)
            {
                ProductTemplate template = Utility.findTemplate(category.TemplateId);

                if (template != null)
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(template.Content);
                    salePropsList = Utility.ParseSalePropsXml(doc);
                }
            }

            BindSalePropertys(salePropsList);

            btnOK.Enabled = true;
        }

        protected override void btnRemoveProp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            BindSalePropertys(null);
        }

        #region 提交处理

        /// <summary>
        /// Worker thread: param1 carries the JSON string built in btnOK_Click.
        /// </summary>
        void requestWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            Trans.MyWebClient webClient = new Trans.MyWebClient();
            webClient.Encoding = System.Text.Encoding.UTF8;
            NameValueCollection nvc = new NameValueCollection();

            nvc.Add("service", "ProductService");
            nvc.Add("action", "Create");
            nvc.Add("param1", (string)e.Argument);
            
            ResponseResult resp = new ResponseResult();
            resp.Text = webClient.Post(Utility.GetHttpServerAddress(), nvc);
            resp.Status = webClient.StatusCode;
            webClient = null;
            e.Result = resp;
        }

        void requestWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.IsDisposed)
            {
                return;
            }

            // An exception thrown in DoWork is shown and the form stays open, so the user can
            // submit again.
            if (e.Error != null)
            {
                Utility.CancelWait(this);
                MessageBox.Show(this, e.Error.Message);
                return;
            }

            ResponseResult resp = e.Result as ResponseResult;
            Utility.CancelWait(this);

            ResponseError serror = null;

            if (resp.Status.Equals(HttpStatusCode.OK))
            {
                serror = Utility.ParseError(resp.Text);
                if (serror == null)
                {
                    // On success the body is the new product's id. It is stored before the product
                    // is added to the parent list, so the list entry carries it.
                    product.ItemId = int.Parse(resp.Text);
                    if (parent != null)
                    {
                        parent.AddNewProduct(product);
                    }
                    this.Close();
                }
                else
                {
                    Utility.ShowError(serror);
                }
            }
            else
            {
                // A non-OK HTTP status is turned into an error by Utility.ParseError and shown,
                // and the form stays open.
                Utility.ShowError(Utility.ParseError(resp.Status));
            }
        }

        #endregion

    }
}
