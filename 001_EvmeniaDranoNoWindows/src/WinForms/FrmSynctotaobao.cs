using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Evmenia.DranoNo.DataProviders.Entities;
using Top.Api.Request;
using Top.Api.Response;

namespace Evmenia.DranoNo.Windows.WinForms
{
    /// <summary>
    /// 同步库存到淘宝：把绑定了淘宝宝贝的产品（有 SKU 的按 SKU 商家编码）的现有库存设为店铺上的宝贝数量
    /// </summary>
    public partial class FrmSynctotaobao : Form
    {
        private Main parent;

        public FrmSynctotaobao(Main parent)
        {
            this.parent = parent;
            InitializeComponent();
        }

        /// <summary>
        /// 只列出这些产品；为 null 时列出全部绑定了淘宝宝贝的产品
        /// </summary>
        public List<int> PreselectedItemIds { get; set; }

        private void FrmSynctotaobao_Load(object sender, EventArgs e)
        {
            BackEndRequest.Run(this, Stock.ParseJSONArray, BindProducts, "StockService", "GetProductStocksList");
        }

        /// <summary>
        /// 每个绑定的产品一行，有 SKU 的产品每个 SKU 一行；数量为各仓库库存之和（组合产品由组件库存组装）
        /// </summary>
        private void BindProducts(List<Stock> stocks)
        {
            foreach (Product product in AppCache.ProductList.Where(p => p.TaobaoId > 0 && p.Enable == "1"
                && (PreselectedItemIds == null || PreselectedItemIds.Contains(p.ItemId))))
            {
                List<Stock> detail = stocks.Where(s => s.ItemId == product.ItemId).ToList();
                if (product.IsComponent == 1)
                {
                    Main.SumComponentsStock(product, stocks);
                    detail = product.StockDetail;
                }
                if (product.SkuItems != null && product.SkuItems.Count > 0)
                {
                    foreach (SkuItem sku in product.SkuItems)
                    {
                        AddRow(product, sku.SkuCode, sku.SkuName, detail.Where(s => sku.SkuCode.Equals(s.SkuCode)).Sum(s => s.EndNum));
                    }
                }
                else
                {
                    AddRow(product, null, string.Empty, detail.Sum(s => s.EndNum));
                }
            }
            parent.SetFormStatus(string.Format("共 {0} 个宝贝（SKU）可同步", grdItems.Rows.Count));
        }

        private void AddRow(Product product, string skuCode, string skuName, double stock)
        {
            int index = grdItems.Rows.Add(true, product.Code, product.Name, skuName, Math.Max(0, Math.Floor(stock)), product.TaobaoId, string.Empty);
            grdItems.Rows[index].Tag = skuCode;
        }

        private void btnSync_Click(object sender, EventArgs e)
        {
            string nick = Utility.TaobaoMainNick;
            if (nick == null)
            {
                MessageBox.Show("没有绑定淘宝店铺，无法同步");
                return;
            }
            List<object[]> rows = new List<object[]>();
            foreach (DataGridViewRow row in grdItems.Rows)
            {
                if (true.Equals(row.Cells[colCheck.Index].Value))
                {
                    rows.Add(new object[] { row.Index, row.Cells[colNumIid.Index].Value, row.Tag, row.Cells[colStock.Index].Value });
                }
            }
            btnSync.Enabled = false;
            BackgroundWorker worker = new BackgroundWorker();
            worker.WorkerReportsProgress = true;
            worker.DoWork += delegate(object s, DoWorkEventArgs args)
            {
                foreach (object[] row in rows)
                {
                    ItemQuantityUpdateRequest request = new ItemQuantityUpdateRequest();
                    request.NumIid = (long)row[1];
                    request.OuterId = row[2] as string;
                    request.Quantity = Convert.ToInt64(row[3]);
                    request.Type = 1;
                    ItemQuantityUpdateResponse response = AppCache.GetTopClient(nick).Request(request);
                    string text = response == null ? "网络错误" : (response.IsError ? response.SubErrMsg ?? response.ErrMsg : "成功");
                    worker.ReportProgress(0, new object[] { row[0], text });
                }
            };
            worker.ProgressChanged += delegate(object s, ProgressChangedEventArgs args)
            {
                object[] state = args.UserState as object[];
                if (!IsDisposed)
                {
                    grdItems.Rows[(int)state[0]].Cells[colResult.Index].Value = state[1];
                }
            };
            worker.RunWorkerCompleted += delegate(object s, RunWorkerCompletedEventArgs args)
            {
                if (!IsDisposed)
                {
                    btnSync.Enabled = true;
                    parent.SetFormStatus("同步完成");
                }
            };
            worker.RunWorkerAsync();
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FrmSynctotaobao_FormClosed(object sender, FormClosedEventArgs e)
        {
            parent.ShowLastForm();
        }
    }
}
