/*
 * Shows a combination product's saved attributes in read-only form, reusing the editing layout of
 * FrmComponentBasic. The two-argument constructor passes the product to the base form and hides or
 * disables the controls that would change it. When the form loads, the product's fields are copied
 * into the inputs. The component grid is then filled from the product's component list, looking up
 * each part product and SKU through AppCache.
 */
using System;
using System.Drawing;
using Evmenia.DranoNo.Components.Enumerations;
using Evmenia.DranoNo.DataProviders.Entities;

namespace Evmenia.DranoNo.Windows.WinForms
{
    /// <summary>
    /// 查看组合产品基本属性
    /// </summary>
    public class FrmComponentView : FrmComponentBasic
    {
        public FrmComponentView()
        {
            InitializeComponent();
        }

        private System.ComponentModel.IContainer components = null;
        

        /// <summary>
        /// Hides the OK, reset, empty and delete buttons and disables the category box and
        /// component grid, so Cancel (relabelled "返回") is the only way out.
        /// </summary>
        public FrmComponentView(ITabProductList from, Product product)
            : base(from, product)
        {
            InitializeComponent();

            this.btnOK.Visible = false;
            this.btnCancel.Text = "返回";
            this.cmbCatetory.Enabled = false;
            this.grdProducts.Enabled = false;
            this.btnReset.Visible = false;
            this.btnEmpty.Visible = false;
            this.btnDel.Visible = false;
         
        }

        private void FrmComponentView_Load(object sender, EventArgs e)
        {
            txtName.Text = product.Name;
            txtCode.Text = product.Code;

            cmbBrand.Text = product.Brand;
            txtModel.Text = product.Model;
            cmbUnit.Text = product.Unit;

            txtCost.ReadOnly = true;
            txtCost.BackColor = Color.Gainsboro;
            // When CheckOperation returns true for this operation code, the cost shows as "*****"
            // and the reset-cost button is disabled; otherwise the real cost is shown.
            if (Utility.CheckOperation((int)OperationCode.产品资料_查看成本价))
            {
                txtCost.Text = "*****";
                this.btnResetCost.Enabled = false;
            }
            else
            {
                txtCost.Text = product.Cost.ToString();
            }

            // A null MinStock or MaxStock is shown as "不限"; a value such as 5 is shown as "5".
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
            txtNote.Text = product.Note;
            // Enable is stored as a string: "1" checks the box and any other value leaves it
            // unchecked.
            this.chkEnable.Checked = product.Enable.Equals("1");

            BindComponents();

            // Cleared after every field and the grid are filled, so the form starts out marked as
            // unchanged.
            ItemChanged = false;

            // 抱错保护
            this.pnlProductCell.Visible = false;
            this.grdProducts.CurrentCell = null;
        }

        private void BindComponents()
        {
            if (product.ComponentList != null)
            {
                // The change handler is detached while cells are written from code, so filling the
                // grid does not run it; it is reattached at the end.
                this.grdProducts.CellValueChanged -= grdProducts_CellValueChanged;

                int index = 0;
                Product productObj;
                SkuItem skuObj;

                foreach (Component com in product.ComponentList)
                {
                    productObj = AppCache.GetProduct(com.CompItemId);
                    // A part that AppCache no longer finds shows "<此产品已删除>", unit "件" and zero
                    // cost and price; a found part shows as "[code]name".
                    grdProducts.Rows[index].Cells[0].Value = productObj == null ? "<此产品已删除>" : "[" + productObj.Code + "]" + productObj.Name;
                   
                    // The SKU branch applies only in SKU mode when the component has a SKU code;
                    // otherwise spec props are used if present, and with neither, the second cell
                    // is left untouched. Either way the cell Tag keeps the key.
                    if (product.SkuMode == (int)SkuMode.有Sku && !string.IsNullOrEmpty(com.SkuCode))
                    {
                        skuObj = AppCache.FindSkuItem(productObj == null ? null : productObj.SkuItems, com.SkuCode);
                        if (skuObj != null)
                        {
                            grdProducts.Rows[index].Cells[1].Value = skuObj.SkuName;
                        }
                        else
                        {
                            grdProducts.Rows[index].Cells[1].Value = "<此SKU已删除>";
                        }
                        grdProducts.Rows[index].Cells[1].Tag = com.SkuCode;
                    }
                    else if (!string.IsNullOrEmpty(com.SpecProps))
                    {
                        grdProducts.Rows[index].Cells[1].Value = FrmStockQuery.BuildSpecPropsSimplifyText(com.SpecProps);
                        grdProducts.Rows[index].Cells[1].Tag = DlgSelectProps.ParseKeyFromProps(Prop.ParseXml(com.SpecProps));
                    }

                    grdProducts.Rows[index].Cells[2].Value = productObj == null ? "件" : productObj.Unit;
                    grdProducts.Rows[index].Cells[3].Value = com.Count;
                    grdProducts.Rows[index].Cells[4].Value = productObj == null ? 0d : productObj.Cost;
                    grdProducts.Rows[index].Cells[5].Value = productObj == null ? 0d : productObj.Price1;

                    grdProducts.Rows[index].Tag = productObj;

                    index++;
                }

                // After the loop, index equals the component count, so this selects the row after
                // the last component; the grid must already hold at least that many rows plus one.
                grdProducts.CurrentCell = grdProducts.Rows[index].Cells[0];
                this.grdProducts.CellValueChanged += grdProducts_CellValueChanged;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Makes the Cancel button the accept button, so pressing Enter returns, and hooks the Load
        /// handler that fills the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.AcceptButton = btnCancel;
            this.Name = "FrmComponentView";
            this.Text = "组合产品资料 - 查看";
            this.Load += new System.EventHandler(FrmComponentView_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
