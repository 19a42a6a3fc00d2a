using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Evmenia.DranoNo.Components.Enumerations;
using Evmenia.DranoNo.DataProviders.Entities;

namespace Evmenia.DranoNo.Windows.WinForms
{
    /// <summary>
    /// 出入记录：一个产品的各张出入库单据（最新的在前），双击盘点单查看单据
    /// </summary>
    public partial class FrmStockLog : Form
    {
        private Main parent;

        public FrmStockLog(Main parent)
        {
            this.parent = parent;
            InitializeComponent();
        }

        /// <summary>
        /// 要查看的产品
        /// </summary>
        public Product Product { get; set; }

        private void FrmStockLog_Load(object sender, EventArgs e)
        {
            Text = "出入记录：" + Product.Name;
            BackEndRequest.Run(this, StockForm.ParseJSONArray, BindForms, "StockService", "GetStockLog", string.Empty, string.Empty, Product.ItemId.ToString());
        }

        private void BindForms(List<StockForm> forms)
        {
            foreach (StockForm form in forms)
            {
                int index = grdForms.Rows.Add(form.CreateDate.ToString("yyyy-MM-dd HH:mm"), form.Code, form.SBCName,
                    AppCache.GetWareHouseName(form.TargetWAID), form.IOType == (int)StorageIO.Out ? "出库" : "入库",
                    form.Items.Sum(i => i.Num), form.Master, form.Note);
                grdForms.Rows[index].Tag = form;
            }
            parent.SetFormStatus(string.Format("共 {0} 张单据", grdForms.Rows.Count));
        }

        /// <summary>
        /// 盘点单打开只读的盘点单窗口（载入整张单据的明细）
        /// </summary>
        private void grdForms_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            StockForm form = grdForms.Rows[e.RowIndex].Tag as StockForm;
            if (form.SBCID != (int)SaleBillCategory.StockItemSum)
            {
                MessageBox.Show("只能在此查看库存盘点单");
                return;
            }
            form.Items = null;
            new FrmStocktakeForm(FormType.View, form).ShowDialog(this);
        }

        private void FrmStockLog_FormClosed(object sender, FormClosedEventArgs e)
        {
            parent.ShowLastForm();
        }
    }
}
