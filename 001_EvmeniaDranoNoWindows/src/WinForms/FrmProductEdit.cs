/*
 * Provides the edit dialog for an existing product, built on FrmProductBasic. The Load handler
 * copies the product into the controls. OK runs CheckData, copies the control values onto a clone
 * of the product, and posts it as JSON to the server's ProductService Modify action on a
 * BackgroundWorker. The completion handler replaces the product with the server's copy, updates
 * every matching entry in AppCache.ProductList and notifies the parent list. When SKU mode is on,
 * per-SKU rows are edited in a grid; otherwise sale properties come from spec XML or from the
 * category's template, which LoadTemplateData fetches from CategoryService.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Collections.Specialized;
using System.Xml;

using Evmenia.DranoNo.DataProviders.Entities;
using Evmenia.DranoNo.Windows.Trans;
using Evmenia.DranoNo.Windows.Entities;
using Evmenia.DranoNo.Components.Enumerations;


namespace Evmenia.DranoNo.Windows.WinForms
{
    public class FrmProductEdit : FrmProductBasic
    {
        /// <summary>
        /// Text shown in the cost box instead of a number when costs live in the SKU grid; it is
        /// display text only and is never parsed back.
        /// </summary>
        private const string COST_IN_SKU_LIST = "见下表成本价列";

        /// <summary>
        /// The clone built in btnOK_Click; after a successful save it is replaced by the product
        /// parsed from the server reply.
        /// </summary>
        private Product newProduct = null;

        private IContainer components = null;

        public FrmProductEdit()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The base receives the owning list and the product being edited; this constructor also
        /// shows the reset-cost and clear-properties controls.
        /// </summary>
        public FrmProductEdit(TabProductList from, Product product)
            : base(from,product)
        {
            InitializeComponent();
            btnResetCost.Visible = true;
            btnClearProp.Visible = true;
        }

        private void FrmProductEdit_Load(object sender, EventArgs e)
        {
            txtName.Text = product.Name;
            txtCode.Text = product.Code;
            cmbBrand.Text = product.Brand;
            txtModel.Text = product.Model;
            cmbUnit.Text = product.Unit;
            // The cost box is never edited directly; cost changes go through btnResetCost_Click.
            txtCost.ReadOnly = true;
            txtCost.BackColor = System.Drawing.Color.Gainsboro;
            // When this operation check returns true, the cost is masked as asterisks, the reset
            // button is disabled and the SKU cost column is hidden. Otherwise the real cost or the
            // SKU hint is shown.
            if (Utility.CheckOperation((int)OperationCode.产品资料_查看成本价))
            {
                txtCost.Text = "*****";
                btnResetCost.Enabled = false;
                grdSkus.Columns["colCost"].Visible = false;
            }
            else
            {
                // With SKU mode on and at least one SKU, costs are per SKU, so the text points to
                // the grid.
                if (Utility.EnableSkuMode && product.SkuItems != null && product.SkuItems.Count > 0)
                {
                    txtCost.Text = COST_IN_SKU_LIST;
                }
                else
                {
                    txtCost.Text = product.Cost.ToString();
                }
            }

            // A null stock limit is shown as "不限", and btnOK_Click turns that text back into null,
            // so an unset limit survives an edit.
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
            // Converting the double to decimal before formatting gives plain digits, for example
            // 0.00001 rather than 1E-05.
            txtWeight.Text = ((decimal)product.Weight).ToString();
            txtNote.Text = product.Note;
            // Enable is stored as the string "1" or "0" and is written back the same way in
            // btnOK_Click.
            chkEnable.Checked = product.Enable.Equals("1");

            // SKU mode swaps the property group for the SKU panel. The form grows to 540 pixels
            // high and moves up by 130.
            if (Utility.EnableSkuMode)
            {
                grpProps.Visible = false;
                pnlSkus.Visible = true;
                this.Height = 540;
                this.Top -= 130;
                BindSkus(product.SkuItems);
            }
            else
            {
                if (product.SpecProps != null)
                {
                    XmlDocument doc = new XmlDocument();
                    // Spec properties are stored as XML text; LoadXml throws if the text is not
                    // well-formed.
                    doc.LoadXml(product.SpecProps);
                    BindSalePropertys(Utility.ParseSalePropsXml(doc));
                }
            }

            // Reset after binding so that filling the grid does not count as a user change.
            // btnOK_Click sends SKUs only when this flag is set.
            SkuChanged = false;
        }

        protected override void btnOK_Click(object sender, EventArgs e)
        {
            if (CheckData())
            {
                // The wait indicator stays up until requestWorker_RunWorkerCompleted cancels it.
                Utility.ShowWait(this, null);
                // Edits go onto a clone, so product keeps its old values until the server confirms
                // the change.
                newProduct = product.Clone();
                // Tag holds the chosen category id; CheckData has already ensured it is non-null
                // and greater than 2.
                newProduct.CategoryId = (int)cmbCatetory.Tag;
                newProduct.Name = txtName.Text;
                newProduct.Code = txtCode.Text.Trim();
                newProduct.Brand = cmbBrand.Text;
                newProduct.Model = txtModel.Text;
                newProduct.Unit = cmbUnit.Text;
                newProduct.Barcode = txtBarcode.Text.Trim();
                newProduct.Shelf = txtShelf.Text.Trim();
                if (cmbMinStock.Text.Equals("不限"))
                {
                    newProduct.MinStock = null;
                }
                else
                {
                    newProduct.MinStock = Utility.ParseDouble(cmbMinStock.Text);
                }
                if (cmbMaxStock.Text.Equals("不限"))
                {
                    newProduct.MaxStock = null;
                }
                else
                {
                    newProduct.MaxStock = Utility.ParseDouble(cmbMaxStock.Text);
                }
                // Empty price and weight boxes are saved as 0; non-empty ones have already passed
                // CheckData.
                if (txtPrice1.Text.Length > 0)
                {
                    newProduct.Price1 = Utility.ParseDouble(txtPrice1.Text);
                }
                else
                {
                    newProduct.Price1 = 0;
                }
                if (txtPrice2.Text.Length > 0)
                {
                    newProduct.Price2 = Utility.ParseDouble(txtPrice2.Text);
                }
                else
                {
                    newProduct.Price2 = 0;
                }
                if (txtWeight.Text.Length > 0)
                {
                    newProduct.Weight = Utility.ParseDouble(txtWeight.Text);
                }
                else
                {
                    newProduct.Weight = 0;
                }
                newProduct.Note = txtNote.Text;
                newProduct.Enable = chkEnable.Checked ? "1" : "0";
                newProduct.SkuMode = Utility.EnableSkuMode ? 1 : 0;
                if (Utility.EnableSkuMode)
                {
                    // Unchanged SKUs are sent as null; the completion handler restores the old SKU
                    // list if the reply has none. Changed SKUs are sent with TaobaoId reset to 0
                    // on the sent copy.
                    if (SkuChanged)
                    {
                        newProduct.SkuItems = GetSkuItems(false);
                        newProduct.TaobaoId = 0;
                    }
                    else
                    {
                        newProduct.SkuItems = null;
                    }
                    newProduct.SpecProps = null;
                }
                else
                {
                    // Without SKU mode, the properties are sent as XML text, or as null when none
                    // are bound, and SKUs are always null.
                    XmlDocument propsXml = GetSalePropsList();
                    if (propsXml != null)
                    {
                        newProduct.SpecProps = propsXml.OuterXml;
                    }
                    else
                    {
                        newProduct.SpecProps = null;
                    }
                    newProduct.SkuItems = null;
                }
                // A new worker per click carries the JSON text as its argument to
                // requestWorker_DoWork.
                BackgroundWorker requestWorker = new BackgroundWorker();
                requestWorker.DoWork += new DoWorkEventHandler(requestWorker_DoWork);
                requestWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(requestWorker_RunWorkerCompleted);
                requestWorker.RunWorkerAsync(newProduct.ToJSONString());
            }
        }

        /// <summary>
        /// Checks run in order and stop at the first failure, which focuses the offending control.
        /// For example, an empty min-stock box shows "请输入" and later fields are not checked.
        /// </summary>
        private bool CheckData()
        {
            // A missing category, or an id of 2 or less, is rejected and shows the same hint.
            if (cmbCatetory.Tag == null || (int)cmbCatetory.Tag <= 2)
            {
                Utility.ShowToolTip(cmbCatetory, "请选择类别", ToolTipIcon.Info);
                this.cmbCatetory.Focus();
                return false;
            }
            if (!txtName.Validate())
            {
                txtName.Focus();
                return false;
            }
            if (!txtCode.Validate())
            {
                txtCode.Focus();
                return false;
            }
            // Weight and the two prices are optional; they are validated only when non-empty.
            if (txtWeight.Text.Length > 0)
            {
                if (!txtWeight.Validate(true))
                {
                    txtWeight.Focus();
                    return false;
                }
            }
            if (!(cmbMinStock.Text.Length > 0))
            {
                Utility.ShowToolTip(cmbMinStock, "请输入", ToolTipIcon.Info);
                cmbMinStock.Focus();
                return false;
            }
            // Any entry other than "不限" must match the "num" pattern from
            // FormatTextBox.matchExpSet.
            if (!cmbMinStock.Text.Equals("不限"))
            {
                Regex regexp = new Regex(FormatTextBox.matchExpSet["num"]);
                if (!regexp.IsMatch(cmbMinStock.Text))
                {
                    Utility.ShowToolTip(cmbMinStock, "格式错误", ToolTipIcon.Info);
                    cmbMinStock.Focus();
                    return false;
                }
            }
            if (!(cmbMaxStock.Text.Length > 0))
            {
                Utility.ShowToolTip(cmbMaxStock, "请输入", ToolTipIcon.Info);
                cmbMaxStock.Focus();
                return false;
            }
            if (!cmbMaxStock.Text.Equals("不限"))
            {
                Regex regexp = new Regex(FormatTextBox.matchExpSet["num"]);
                if (!regexp.IsMatch(cmbMaxStock.Text))
                {
                    Utility.ShowToolTip(cmbMaxStock, "格式错误", ToolTipIcon.Info);
                    cmbMaxStock.Focus();
                    return false;
                }
            }
            
            if (txtPrice1.Text.Length > 0)
            {
                if (!txtPrice1.Validate(true))
                {
                    txtPrice1.Focus();
                    return false;
                }
            }
            if (txtPrice2.Text.Length > 0)
            {
                if (!txtPrice2.Validate(true))
                {
                    txtPrice2.Focus();
                    return false;
                }
            }

            if (Utility.EnableSkuMode && !CheckSkuRows())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs on a worker thread and touches no controls. It posts service, action and param1 as
        /// form fields and returns the body and HTTP status. An exception here arrives as e.Error
        /// in the completion handler.
        /// </summary>
        private void requestWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            MyWebClient webClient = new MyWebClient();
            webClient.Encoding = Encoding.UTF8;
            NameValueCollection queryString = new NameValueCollection();
            queryString.Add("service", "ProductService");
            queryString.Add("action", "Modify");
            queryString.Add("param1", (string)e.Argument);
            ResponseResult result = new ResponseResult();
            result.Text = webClient.Post(Utility.GetHttpServerAddress(), queryString);
            result.Status = webClient.StatusCode;
            webClient = null;
            e.Result = result;
        }

        private void requestWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The form may have been closed while the request was running; in that case nothing is
            // updated.
            if (this.IsDisposed)
                return;

            if (e.Error != null)
            {
                Utility.CancelWait(this);
                MessageBox.Show(this, e.Error.Message);
                return;
            }

            ResponseResult result = e.Result as ResponseResult;
            Utility.CancelWait(this);
            ResponseError err = null;
            // Success needs both HTTP 200 and a body from which ParseError finds no error.
            if (result.Status.Equals(HttpStatusCode.OK))
            {
                err = Utility.ParseError(result.Text);
                if (err == null)
                {//修改成功
                    newProduct = Product.ParseJSON(result.Text);
                    if (product.SkuItems != null && newProduct.SkuItems == null)
                    {
                        newProduct.SkuItems = product.SkuItems;
                    }
                    newProduct.SalePropsValidOptions = null;
                    // TaobaoId is taken from the old product, not from the reply or from the copy
                    // that was sent.
                    newProduct.TaobaoId = product.TaobaoId;
                    //更新AppCache缓存中的ProductList中的Product对象
                    for (int i = 0; i < AppCache.ProductList.Count; i++)
                    {
                        if (AppCache.ProductList[i].ItemId == product.ItemId)
                        {
                            AppCache.ProductList[i] = newProduct;
                        }
                    }
                    // From here on the form works on the server's version of the product.
                    product = newProduct;
                    if (parent != null)
                    {
                        parent.UpdateProduct(newProduct);
                    }
                    // Setting DialogResult closes the form when it is shown as a modal dialog.
                    this.DialogResult = DialogResult.OK;
                }
                else
                {
                    Utility.ShowError(err);
                }
            }
            else
            {
                Utility.ShowError(Utility.ParseError(result.Status));
            }
        }

        /// <summary>
        /// OK stays disabled until bindPropsList runs after a successful fetch. If the request
        /// fails, it stays disabled.
        /// </summary>
        public void LoadTemplateData()
        {
            Utility.ShowWait(this, null);
            BackgroundWorker requestListWorker = new BackgroundWorker();
            requestListWorker.DoWork += new DoWorkEventHandler(requestListWorker_DoWork);
            requestListWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(requestListWorker_RunWorkerCompleted);
            requestListWorker.RunWorkerAsync();
            this.btnOK.Enabled = false;
        }

        private void requestListWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            MyWebClient webClient = new MyWebClient();
            webClient.Encoding = Encoding.UTF8;
            NameValueCollection queryString = new NameValueCollection();
            queryString.Add("service", "CategoryService");
            queryString.Add("action", "GetProductTemplateList");
            ResponseResult result = new ResponseResult();
            result.Text = webClient.Post(Utility.GetHttpServerAddress(), queryString);
            result.Status = webClient.StatusCode;
            webClient = null;
            e.Result = result;
        }

        private void requestListWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.IsDisposed)
                return;

            if (e.Error != null)
            {
                Utility.CancelWait(this);
                MessageBox.Show(this, e.Error.Message);
                return;
            }

            ResponseResult result = e.Result as ResponseResult;
            Utility.CancelWait(this);
            ResponseError err = null;
            if (result.Status.Equals(HttpStatusCode.OK))
            {
                err = Utility.ParseError(result.Text);
                if (err == null)
                {//一切正常
                    // Replaces the whole cached template list before binding the current
                    // category's template.
                    AppCache.ProductTemplateList = ProductTemplate.ParseJSONArray(result.Text);
                    bindPropsList();

                }
                else
                {
                    Utility.ShowError(err);
                }
            }
            else
            {
                Utility.ShowError(Utility.ParseError(result.Status));
            }
        }

        /// <summary>
        /// Only applies when SKU mode is off. Properties are rebound only when the category id
        /// changes to a value above 2; category, from the base class, is then switched to the
        /// cached category.
        /// </summary>
        protected override void cmbCatetory_SelectedIndexChanged(Object sender, EventArgs e)
        {
            if (!Utility.EnableSkuMode)
            {
                if (cmbCatetory.Tag == null)
                {
                    return;
                }
                if ((int)cmbCatetory.Tag != category.CategoryId && (int)cmbCatetory.Tag > 2)
                {
                    category = AppCache.GetProductCategory((int)cmbCatetory.Tag);
                    bindPropsList();
                }
            }
        }

        /// <summary>
        /// If the category has a template id above 0 and the template is found, its XML content
        /// gives the property list. Otherwise null is bound, which clears the properties. Either
        /// way, OK is re-enabled.
        /// </summary>
        private void bindPropsList()
        {
            List<CustomProperty> customProps = null;

            if (category.TemplateId > 0)
            {//类别有绑定模板，用绑定的模板显示
                ProductTemplate template = Utility.findTemplate(category.TemplateId);
                if (template != null)
                {
                    XmlDocument propXml = new XmlDocument();
                    propXml.LoadXml(template.Content);
                    customProps = Utility.ParseSalePropsXml(propXml);
                }
            }

            BindSalePropertys(customProps);
            btnOK.Enabled = true;
        }

        protected override void btnResetCost_Click(object sender, EventArgs e)
        {
            bool goOn = true;
            // With weighted-average costing, the user must confirm first, because that cost
            // normally comes from purchases.
            if (Utility.WeightedAverageCost)
            {
                goOn = Utility.ShowConfirmDialog("成本均价由采购情况决定，公式为：\n平均成本=本期采购金额/本期采购数量.\n\n确定要重设吗？");
            }
            if (goOn)
            {
                // With SKU mode on and at least one SKU, the grid's cost column is unlocked and
                // editing starts at the first row. Otherwise DlgSetCost is opened.
                if (Utility.EnableSkuMode && GetSkuItems(false).Count > 0)
                {
                    if (grdSkus.Rows.Count > 0)
                    {
                        grdSkus.Columns["colCost"].ReadOnly = false;
                        grdSkus.Columns["colCost"].DefaultCellStyle.BackColor = Color.Linen;
                        grdSkus.CurrentCell = grdSkus.Rows[0].Cells["colCost"];
                        grdSkus.BeginEdit(true);
                    }
                }
                else
                {
                    DlgSetCost dlgSetCost = new DlgSetCost();
                    dlgSetCost.ProductId = product.ItemId;
                    dlgSetCost.Cost = product.Cost;
                    dlgSetCost.Stock = product.CurrStock;
                    if (dlgSetCost.ShowDialog(this).Equals(DialogResult.OK))
                    {//成本修改成功
                        // After the dialog succeeds, the new cost goes straight onto product and
                        // to the parent list, not through the Modify request.
                        txtCost.Text = dlgSetCost.Cost.ToString();
                        product.Cost = dlgSetCost.Cost;
                        //通知上级表单更新库存列表中的本商品对象
                        if (parent != null)
                        {
                            parent.UpdateProduct(product);
                        }
                    }
                }
            }
        }

        protected override void btnClearProp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The dialog's result is not read.
            DlgClearProps dlg = new DlgClearProps(product);
            dlg.ShowDialog(this);
        }

        protected override void btnRemoveProp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Binding null clears all sale properties on the form.
            BindSalePropertys(null);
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
            // FrmProductEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(537, 300);
            this.Name = "FrmProductEdit";
            this.Text = "产品资料 - 编辑";
            this.Load += new System.EventHandler(this.FrmProductEdit_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
