/*
 * Shows a product's stored fields as a read-only view in the inherited product form. The
 * two-argument constructor passes the list tab and product to the base form, then hides the
 * confirm button, relabels the cancel button and locks the category box. The Load handler copies
 * each product field into the inherited controls, replaces missing stock limits with fixed text,
 * and binds sale properties parsed from the product's XML.
 */
using System;
using System.Windows.Forms;
using Evmenia.DranoNo.DataProviders;
using Evmenia.DranoNo.DataProviders.Entities;
using System.Xml;
using Evmenia.DranoNo.Components.Enumerations;

namespace Evmenia.DranoNo.Windows.WinForms
{
    public class FrmProductView : FrmProductBasic
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AcceptButton = this.btnCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F); this.ClientSize = new System.Drawing.Size(537, 300); this.Name = "FrmProductView";
            this.Text = "产品资料 - 查看";
            this.Load += new System.EventHandler(this.FrmProductView_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        private System.ComponentModel.IContainer components = null;
        public FrmProductView()
        {
            this.InitializeComponent();
        }
        public FrmProductView(TabProductList from, Product product) : base(from, product)
        {
            this.InitializeComponent();

            btnOK.Visible = false;
            btnCancel.Text = "返回";
            cmbCatetory.Enabled = false;
        }
        private void FrmProductView_Load(object sender, EventArgs e)
        {
            txtName.Text = product.Name;
            txtCode.Text = product.Code;
            cmbBrand.Text = product.Brand;
            txtModel.Text = product.Model;
            cmbUnit.Text = product.Unit;
            if (Utility.CheckOperation((int)OperationCode.产品资料_查看成本价))
            {
                txtCost.Text = "*****";
            }
            else
            {
                txtCost.Text = product.Cost.ToString();
            }

            // A missing minimum or maximum stock shows fixed text instead of a number, so neither
            // box is left blank.
            if (product.MinStock.HasValue) { cmbMinStock.Text = product.MinStock.Value.ToString(); }
            else { cmbMinStock.Text = "不限"; }

            if (product.MaxStock.HasValue) { cmbMaxStock.Text = product.MaxStock.Value.ToString(); }
            else { cmbMaxStock.Text = "不限"; }

            txtPrice1.Text = product.Price1.ToString();
            txtPrice2.Text = product.Price2.ToString();
            txtBarcode.Text = product.Barcode;
            // Weight goes through double to decimal before formatting; that conversion throws
            // OverflowException for NaN, infinity or values outside decimal range.
            txtWeight.Text = ((decimal)(double)product.Weight).ToString();
            txtNote.Text = product.Note;
            // Only a value equal to the string "1" checks the box.
            chkEnable.Checked = product.Enable.Equals("1");
            if (product.SpecProps != null)
            {
                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, LoadXml does not fetch external DTDs or entities; malformed
                // XML still throws.
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(product.SpecProps);
                BindSalePropertys(Utility.ParseSalePropsXml(xmlDoc));
            }
        }
    }
}
