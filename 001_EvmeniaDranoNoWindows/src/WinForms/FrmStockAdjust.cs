using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Evmenia.DranoNo.DataProviders.Entities;
using Evmenia.DranoNo.Windows.Entities;
using Evmenia.DranoNo.Windows.Trans;

namespace Evmenia.DranoNo.Windows.WinForms
{
    /// <summary>
    /// 库存调整确认：列出盘点产生的每个仓库的调整单（盘前、盘后、盈亏），填写经办人和备注后逐张保存到服务器
    /// </summary>
    public partial class FrmStockAdjust : Form
    {
        private readonly Dictionary<int, StockForm> stockForms;

        /// <param name="stockForms">仓库编号 => 该仓库的调整单</param>
        public FrmStockAdjust(Dictionary<int, StockForm> stockForms)
        {
            this.stockForms = stockForms;
            InitializeComponent();

            cmbMaster.DataSource = AppCache.MasterList;
            cmbMaster.Text = string.IsNullOrEmpty(Utility.Ticket.NickName) ? Utility.Ticket.UserName : Utility.Ticket.NickName;
            foreach (StockForm form in stockForms.Values)
            {
                //按产品排列各行
                form.Items.Sort(new StockFormDetailComparer());
                foreach (StockFormDetail item in form.Items)
                {
                    Product product = AppCache.GetProduct(item.ItemId);
                    SkuItem sku = AppCache.FindSkuItem(product == null ? null : product.SkuItems, item.SkuCode);
                    string spec = sku != null ? sku.SkuName : (item.SkuCode ?? FrmStockQuery.BuildSpecPropsSimplifyText(item.SpecProps));
                    grdItems.Rows.Add(AppCache.GetWareHouseName(form.TargetWAID), product == null ? string.Empty : product.Code,
                        item.ItemName, spec, item.StockNum, item.Num, item.Num - item.StockNum);
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            btnOK.Enabled = false;
            foreach (StockForm form in stockForms.Values)
            {
                form.Master = cmbMaster.Text;
                form.Note = txtNote.Text;
                form.CreateDate = AppCache.SystemTime;
                form.Month = int.Parse(form.CreateDate.ToString("yyyyMM"));
                form.Num = form.Items.Sum(i => i.Num);
                form.Money = Math.Round(form.Items.Sum(i => i.Money), 2);
            }
            Utility.ShowWait(this, "正在保存...");
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += requestSaveWorker_DoWork;
            worker.RunWorkerCompleted += requestSaveWorker_RunWorkerCompleted;
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// 逐张保存，遇错即停；已保存的单据（SBID 已分配）再次确认时不会重复保存
        /// </summary>
        private void requestSaveWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            foreach (StockForm form in stockForms.Values.Where(f => f.SBID == 0))
            {
                ResponseError error;
                string text = Main.PostAction(out error, "StockService", "CreateStockFormWithGzip", GZipWrapper.Compress(form.ToJSONString()));
                if (error != null)
                {
                    e.Result = error;
                    return;
                }
                form.SBID = int.Parse(text);
            }
        }

        private void requestSaveWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (IsDisposed)
            {
                return;
            }
            Utility.CancelWait(this);
            btnOK.Enabled = true;
            if (e.Error != null)
            {
                MessageBox.Show(this, "保存失败：" + e.Error.Message);
            }
            else if (e.Result is ResponseError)
            {
                Utility.ShowError(e.Result as ResponseError);
            }
            else
            {
                DialogResult = DialogResult.OK;
            }
        }
    }
}
