/*
 * Edits an existing combo product, saved with IsComponent set to 1, together with its component
 * rows. Load fills the fields from the inherited product and calls BindComponents, which looks up
 * each component in AppCache to fill the grid. OK copies the form into a clone and posts its JSON
 * to the server on a BackgroundWorker. The completion handler parses the returned product, swaps
 * it into AppCache.ProductList and the product field, notifies the parent list and closes with OK.
 * Cost changes go through DlgSetCost instead and update product and parent at once, without the
 * save request.
 */
using System;
using System.ComponentModel;
using System.Collections.Specialized;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using Evmenia.DranoNo.Windows.Entities;
using Evmenia.DranoNo.Windows.Trans;
using Evmenia.DranoNo.DataProviders.Entities;
using System.Net;
using Evmenia.DranoNo.Components.Enumerations;

namespace Evmenia.DranoNo.Windows.WinForms
{
    public partial class FrmComponentEdit : FrmComponentBasic
    {
        /// <summary>
        /// Holds the clone built in btnOK_Click until the completion handler replaces it with the
        /// product parsed from the server reply.
        /// </summary>
        private Product newProduct;

        public FrmComponentEdit()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The product handed to the base is the one Load reads. The reset-cost button is shown
        /// here, though Load may hide or disable it again.
        /// </summary>
        public FrmComponentEdit(ITabProductList from, Product product)
            : base(from, product)
        {
            InitializeComponent();
            btnResetCost.Visible = true;
        }

        private void FrmComponentEdit_Load(object sender, EventArgs e)
        {
            this.txtName.Text = product.Name;
            this.txtCode.Text = product.Code;
            this.cmbBrand.Text = product.Brand;
            this.txtModel.Text = product.Model;
            this.cmbUnit.Text = product.Unit;

            txtCost.ReadOnly = true;
            txtCost.BackColor = Color.Gainsboro;
            // With weighted-average costing on, the button shown by the constructor is hidden
            // again.
            if (Utility.WeightedAverageCost) btnResetCost.Visible = false;

            // When this check returns true, cost is masked and cannot be reset. btnOK_Click skips
            // Cost under the same check, so the masked text is never parsed.
            if (Utility.CheckOperation((int)OperationCode.产品资料_查看成本价))
            {
                txtCost.Text = "*****";
                btnResetCost.Enabled = false;
            }
            else
            {
                txtCost.Text = product.Cost.ToString();
            }

            // A null limit is shown as "不限", which btnOK_Click maps back to null.
            if (product.MinStock.HasValue)
                cmbMinStock.Text = product.MinStock.Value.ToString();
            else cmbMinStock.Text = "不限";
            if (product.MaxStock.HasValue)
                cmbMaxStock.Text = product.MaxStock.Value.ToString();
            else cmbMaxStock.Text = "不限";

            this.txtPrice1.Text = product.Price1.ToString();
            this.txtPrice2.Text = product.Price2.ToString();
            this.txtBarcode.Text = product.Barcode;
            this.txtWeight.Text = ((decimal)product.Weight).ToString();
            this.txtShelf.Text = product.Shelf;
            this.txtNote.Text = product.Note;
            // Enable is stored as the string "1" or "0", not a bool.
            this.chkEnable.Checked = product.Enable.Equals("1");
            BindComponents();

            pnlProductCell.Visible = false;
            grdProducts.CurrentCell = null;
            // Cleared last so the form starts as unedited after filling. btnOK_Click sends the
            // component list only when this flag is true.
            ItemChanged = false;
        }
        /// <summary>
        /// Writes component i into grid row i, so the rows must already exist; btnReset_Click adds
        /// 100 before calling it. Cells are name, SKU or spec, unit, count, cost and sales price 1,
        /// and the row Tag keeps the cached product.
        /// </summary>
        private void BindComponents()
        {
            if (product.ComponentList != null)
            {
                // Detached so the writes below do not fire grdProducts_CellValueChanged; it is
                // re-attached after the loop.
                grdProducts.CellValueChanged -= new DataGridViewCellEventHandler(grdProducts_CellValueChanged);
                int index = 0;
                Product cp;
                SkuItem si;
                foreach (Evmenia.DranoNo.DataProviders.Entities.Component comp in product.ComponentList)
                {
                    cp = AppCache.GetProduct(comp.CompItemId);
                    // A component missing from the cache gets a placeholder name, cost and price
                    // 0, and unit "件".
                    this.grdProducts.Rows[index].Cells[0].Value = cp == null ? "<此产品已删除>" : "[" + cp.Code + "]" + cp.Name;
                    //成本价
                    this.grdProducts.Rows[index].Cells[4].Value = cp == null ? 0 : cp.Cost;
                    //销售价1
                    this.grdProducts.Rows[index].Cells[5].Value = cp == null ? 0 : cp.Price1;

                    // In SKU mode the SKU's cost and price override the product's. The SKU code
                    // goes into the cell Tag even when the product or SKU is gone.
                    if (product.SkuMode == 1 && !string.IsNullOrEmpty(comp.SkuCode))
                    {
                        if (cp != null)
                        {
                            si = AppCache.FindSkuItem(cp.SkuItems, comp.SkuCode);
                            if (si != null)
                            {
                                this.grdProducts.Rows[index].Cells[1].Value = si.SkuName;
                                //成本价
                                this.grdProducts.Rows[index].Cells[4].Value = si.Cost;
                                //销售价1
                                this.grdProducts.Rows[index].Cells[5].Value = si.Price1;
                            }
                            else
                                this.grdProducts.Rows[index].Cells[1].Value = "<此SKU已删除>";
                        }
                        grdProducts.Rows[index].Cells[1].Tag = comp.SkuCode;
                    }
                    else if (!string.IsNullOrEmpty(comp.SpecProps))
                    {
                        // Spec-property XML is shown as short text, and its parsed key is kept in
                        // the Tag.
                        this.grdProducts.Rows[index].Cells[1].Value = FrmStockQuery.BuildSpecPropsSimplifyText(comp.SpecProps);
                        this.grdProducts.Rows[index].Cells[1].Tag = DlgSelectProps.ParseKeyFromProps(Prop.ParseXml(comp.SpecProps));
                    }
                    this.grdProducts.Rows[index].Cells[2].Value = cp == null ? "件" : cp.Unit;
                    this.grdProducts.Rows[index].Cells[3].Value = comp.Count;
                    this.grdProducts.Rows[index].Tag = cp;
                    index++;
                }
                // Moves focus to the first row after the last component, e.g. row 3 when there are
                // three components.
                grdProducts.CurrentCell = grdProducts.Rows[index].Cells[0];
                grdProducts.CellValueChanged += new DataGridViewCellEventHandler(grdProducts_CellValueChanged);
            }
        }

        /// <summary>
        /// Rebuilds 100 empty rows and rebinds from the unchanged product, discarding unsaved grid
        /// edits.
        /// </summary>
        protected override void btnReset_Click(object sender, EventArgs e)
        {
            grdProducts.Rows.Clear();
            for (int i = 0; i < 100; i++)
            {
                AddRow();
            }
            BindComponents();
            ItemChanged = false;
        }

        protected override void btnOK_Click(object sender, EventArgs e)
        {
            if (checkData())
            {
                Utility.ShowWait(this, null);

                // Edits go into a clone, so a failed save leaves product as it was.
                newProduct = product.Clone();
                newProduct.IsComponent = 1;
                newProduct.OrganId = Utility.Ticket.OrganId;
                // The unboxing cast throws unless the category combo's Tag holds an int.
                newProduct.CategoryId = (int)cmbCatetory.Tag;
                newProduct.Name = this.txtName.Text;
                newProduct.Code = txtCode.Text.Trim();
                newProduct.Brand = this.cmbBrand.Text;
                newProduct.Model = this.txtModel.Text;
                newProduct.Unit = cmbUnit.Text;
                newProduct.Barcode = txtBarcode.Text.Trim();
                if (cmbMinStock.Text.Equals("不限"))
                    newProduct.MinStock = null;
                else
                    newProduct.MinStock = Utility.ParseDouble(cmbMinStock.Text);
                if (cmbMaxStock.Text.Equals("不限"))
                    newProduct.MaxStock = null;
                else
                    newProduct.MaxStock = Utility.ParseDouble(cmbMaxStock.Text);
                if (!Utility.CheckOperation((int)OperationCode.产品资料_查看成本价))
                    newProduct.Cost = Utility.ParseDouble(txtCost.Text);
                // An empty price box saves as 0 rather than failing to parse.
                if (this.txtPrice1.Text.Length > 0)
                    newProduct.Price1 = Utility.ParseDouble(this.txtPrice1.Text);
                else
                    newProduct.Price1 = 0;
                if (this.txtPrice2.Text.Length > 0)
                    newProduct.Price2 = Utility.ParseDouble(this.txtPrice2.Text);
                else
                    newProduct.Price2 = 0;
                if (txtWeight.Text.Length > 0)
                    newProduct.Weight = Utility.ParseDouble(txtWeight.Text);
                else newProduct.Weight = 0;

                newProduct.Shelf = this.txtShelf.Text;
                newProduct.Note = this.txtNote.Text;
                newProduct.Enable = chkEnable.Checked ? "1" : "0";

                // Null means the components were not touched. The completion handler restores the
                // old list if the reply carries none.
                if (ItemChanged)
                    newProduct.ComponentList = GetComponentItems();
                else newProduct.ComponentList = null;

                BackgroundWorker requestWorker = new BackgroundWorker();
                requestWorker.DoWork += new DoWorkEventHandler(requestWorker_DoWork);
                requestWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(requestWorker_RunWorkerCompleted);
                // The product's JSON travels to DoWork as the worker argument.
                requestWorker.RunWorkerAsync(newProduct.ToJSONString());
            }
        }

        protected override void btnResetCost_Click(object sender, EventArgs e)
        {
            bool haveAuth = true;
            // Under weighted-average costing the user must confirm first; otherwise the dialog
            // opens directly.
            if (Utility.WeightedAverageCost) haveAuth = Utility.ShowConfirmDialog("成本均价由采购情况决定，公式为：\n平均成本=本期采购金额/本期采购数量.\n\n确定要重设吗？");
            if (haveAuth)
            {
                DlgSetCost dlg = new DlgSetCost();
                dlg.ProductId = product.ItemId;
                dlg.Cost = product.Cost;
                dlg.Stock = product.CurrStock;
                // The new cost is applied to product and the parent list right away, independent
                // of OK.
                if (dlg.ShowDialog(this).Equals(DialogResult.OK))
                {
                    txtCost.Text = dlg.Cost.ToString();
                    product.Cost = dlg.Cost;
                    if (parent != null)
                        parent.UpdateProduct(product);
                }
            }                
        }

        /// <summary>
        /// Runs on a worker thread and posts the service, action and product JSON as form fields.
        /// It returns the body text and HTTP status together, and any exception reaches the
        /// completion handler as e.Error.
        /// </summary>
        private void requestWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            MyWebClient mwc = new MyWebClient();
            mwc.Encoding = Encoding.UTF8;
            NameValueCollection postValues = new NameValueCollection();
            postValues.Add("service", "ProductService");
            postValues.Add("action", "Modify");
            postValues.Add("param1", (string)e.Argument);
            ResponseResult rr = new ResponseResult();
            rr.Text = mwc.Post(Utility.GetHttpServerAddress(), postValues);
            rr.Status = mwc.StatusCode;
            mwc = null;
            e.Result = rr;
        }
        private void requestWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // If the form was closed before the reply arrived, the result is dropped.
            if (this.IsDisposed) return;

            if (e.Error != null)
            {
                Utility.CancelWait(this);
                MessageBox.Show(this, e.Error.Message);
                return;
            }

            ResponseResult rr = e.Result as ResponseResult;
            Utility.CancelWait(this);
            ResponseError err = null;
            // A non-OK status is reported from the status code. An OK status can still carry an
            // error in the body, which ParseError detects.
            if (rr.Status.Equals(HttpStatusCode.OK))
            {
                err = Utility.ParseError(rr.Text);
                if (err == null)
                {
                    newProduct = Product.ParseJSON(rr.Text);
                    if (product.ComponentList != null && newProduct.ComponentList == null)
                        newProduct.ComponentList = product.ComponentList;

                    // Every cache entry with the same ItemId is replaced, not just the first.
                    for (int i = 0; i < AppCache.ProductList.Count; i++)
                    {
                        if (AppCache.ProductList[i].ItemId == product.ItemId)
                            AppCache.ProductList[i] = newProduct;
                    }

                    product = newProduct;
                    if (parent != null)
                        parent.UpdateProduct(newProduct);
                    // Setting DialogResult closes the modal form with OK.
                    DialogResult = DialogResult.OK;
                }
                else
                    Utility.ShowError(err);
            }
            else
            {
                Utility.ShowError(Utility.ParseError(rr.Status));
            }
        }
    }
}
