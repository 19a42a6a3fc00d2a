/*
 * A dialog for changing the spec properties of one order line. When it loads, it shows the order's
 * title and current properties, then uses a background worker to fetch the item's SKUs through
 * TopClient. It then fetches the item's property aliases and builds one table row per "name:value"
 * pair in the order. When a value cell starts editing, its combo box is filled with values taken
 * from in-stock SKUs. OK matches the chosen values against each SKU's alias-substituted property
 * string. On a match it updates the order locally or remotely; with no match the user may confirm
 * a local-only change. Order and Nick must be set before the form is shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using Evmenia.DranoNo.DataProviders.Entities;
using Top.Api.Domain;
using System.Text.RegularExpressions;
using Top.Api.Response;
using Top.Api.Request;
using Evmenia.DranoNo.Windows.Trans;

namespace Evmenia.DranoNo.Windows.WinForms
{
    public partial class DlgEditSkuProperty : Form
    {
        /// <summary>
        /// Read by Load, BindTable, GetProperties and the OK handler; if it is still null when the
        /// form loads, Load throws.
        /// </summary>
        private Order order = null;
        private String nick;
        /// <summary>
        /// When true, a matched SKU only rewrites the order's property string here, and no remote
        /// update request is sent.
        /// </summary>
        private Boolean onlyChangeAtLocal = false;

        public Order Order
        {
            get { return order; }
            set { order = value; }
        }
        public String Nick
        {
            get { return nick; }
            set { nick = value; }
        }
        /// <summary>
        /// 只在本地修改
        /// </summary>
        public Boolean OnlyChangeAtLocal
        {
            get { return onlyChangeAtLocal; }
            set { onlyChangeAtLocal = value; }
        }
        /// <summary>
        /// Holds the SKUs from the last successful fetch. While it is null, GetProperties returns
        /// an empty array and the OK handler finds no match.
        /// </summary>
        private List<Sku> skus = null;

        public DlgEditSkuProperty()
        {
            InitializeComponent();
        }

        private void DlgEditSkuProperty_Load(object sender, EventArgs e)
        {
            labTitle.Text = Order.Title;
            labSkuProperty.Text = GetSkuName(order.SkuPropertiesName);
            LoadSkus();
        }

        /// <summary>
        /// The item's alias string, searched by regex in GetProperties and ReplaceAlias for
        /// "pid:vid:alias" entries. It stays null until the item detail call succeeds.
        /// </summary>
        private string property_alias = null;
        private BackgroundWorker requestGetWorker = null;
        /// <summary>
        /// Any earlier worker is asked to cancel before the field is replaced, and a wait indicator
        /// is shown until the completion handler removes it.
        /// </summary>
        private void LoadSkus()
        {
            if (requestGetWorker != null)
            {
                requestGetWorker.CancelAsync();
            }

            Utility.ShowWait(this, null);
            requestGetWorker = new BackgroundWorker();
            requestGetWorker.WorkerSupportsCancellation = true;
            requestGetWorker.DoWork += new DoWorkEventHandler(requestGetWorker_DoWork);
            requestGetWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(requestGetWorker_RunWorkerCompleted);
            requestGetWorker.RunWorkerAsync(Order.NumIid);
        }

        /// <summary>
        /// Runs off the UI thread. An exception thrown by the request does not reach the caller; it
        /// ends up in e.Error and is handled in the completion handler.
        /// </summary>
        private void requestGetWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            ItemSkusGetRequest req = new ItemSkusGetRequest();
            req.Fields = "sku_id,properties_name,status,quantity,outer_id";
            req.NumIids = e.Argument.ToString();
            TopClient client = new TopClient(Utility.GetTaobaoAppKey(Nick), Utility.GetTaoBaoAppSecret(Nick), Utility.GetSessionKey(Nick));
            ItemSkusGetResponse rsp = client.Request<ItemSkusGetResponse>(req);
            e.Result = rsp;
        }

        /// <summary>
        /// Runs on the UI thread. The form may already be closed when the request returns, so
        /// disposed forms are left untouched.
        /// </summary>
        private void requestGetWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.IsDisposed)
            {
                return;
            }

            Utility.CancelWait(this);

            // A worker error and a result of the wrong type both become null here, and both lead
            // to the same failure message and a Cancel result.
            ItemSkusGetResponse rsp = e.Error != null ? null : e.Result as ItemSkusGetResponse;
            if (rsp == null)
            {
                MessageBox.Show("下载规格属性失败，请稍后重试");
                this.DialogResult = DialogResult.Cancel;
            }
            else
            {
                if (!rsp.IsError)
                {
                    // If the response is fine but holds no SKUs, nothing is bound and the dialog
                    // stays open with an empty table.
                    if (rsp.Skus != null && rsp.Skus.Count > 0)
                    {
                        // A second request, made synchronously on the UI thread, that only fetches
                        // the alias field. Without it, alias names could not be shown or matched.
                        Item item = FrmImportTaobao.GetItemDetailPlus(order.NumIid, Nick, "property_alias");
                        if (item == null)
                        {
                            MessageBox.Show("下载规格属性失败，请稍后重试");
                            this.DialogResult = DialogResult.Cancel;
                            return;
                        }

                        property_alias = item.PropertyAlias;
                        skus = rsp.Skus;
                        BindTable();
                    }
                }
                else
                {
                    MessageBox.Show("下载规格属性失败，请稍后重试");
                    this.DialogResult = DialogResult.Cancel;
                }
            }
        }

        /// <summary>
        /// 对象规格
        /// </summary>
        /// <param name="skuPropertyName">对象规格中的SkuPropertyName</param>
        /// <returns></returns>
        public static string GetSkuName(string skuPropertyName)
        {
            if (skuPropertyName == null)
            {
                return string.Empty;
            }

            StringBuilder sb = new StringBuilder();
            string[] properties = skuPropertyName.Split(';');
            foreach (string s in properties)
            {
                string[] strAry = s.Split(':');
                if (strAry.Length <= 1)
                {
                    strAry = s.Split('：');
                }
                if (strAry.Length <= 1)
                {
                    return skuPropertyName;
                }
                sb.AppendFormat("{0} ", strAry[1]);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Returns the value of the pair whose name equals field, e.g. "Color:Red;Size:L" with
        /// "Size" gives "L". It returns empty when no name matches, and the whole input when an
        /// earlier segment has no colon.
        /// </summary>
        public static string GetSkuName(string skuPropertyName, string field)
        {
            if (skuPropertyName == null)
            {
                return string.Empty;
            }

            string[] properties = skuPropertyName.Split(';');
            foreach (string s in properties)
            {
                string[] strAry = s.Split(':');
                if (strAry.Length <= 1)
                {
                    strAry = s.Split('：');
                }
                if (strAry.Length <= 1)
                {
                    return skuPropertyName;
                }
                if (strAry[0].Equals(field))
                {
                    return strAry[1];
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Only segments with exactly two ASCII-colon parts become rows, and each value cell starts
        /// with the order's current value. Rows are appended without clearing the table first.
        /// </summary>
        private void BindTable()
        {
            string skuPropertyName = order.SkuPropertiesName;
            string[] properties = skuPropertyName.Split(';');
            for (int i = 0; i < properties.Length; i++)
            {
                string[] strAry = properties[i].Split(':');
                if (strAry.Length == 2)
                {
                    tbPropertyRows.Rows.Add(new XPTable.Models.Row(new XPTable.Models.Cell[] {
                        new XPTable.Models.Cell(strAry[0]),
                        new XPTable.Models.Cell(GetSkuName(order.SkuPropertiesName, strAry[0]))
                    }));
                }
            }
        }

        /// <summary>
        /// The choice list is rebuilt every time a value cell starts editing, so it always reflects
        /// the name in that row's first cell.
        /// </summary>
        private void tbProperty_BeginEditing(object sender, XPTable.Events.CellEditEventArgs e)
        {
            if (e.Editor is XPTable.Editors.ComboBoxCellEditor)
            {
                if (e.Column == 1)
                {
                    ((XPTable.Editors.ComboBoxCellEditor)e.Editor).Items.Clear();
                    ((XPTable.Editors.ComboBoxCellEditor)e.Editor).Items.AddRange(GetProperties(tbPropertyRows.Rows[e.Row].Cells[0].Text));
                }
            }
        }

        /// <summary>
        /// SKU segments have the form "pid:vid:name:value". Only SKUs with status "normal" and a
        /// quantity of at least order.Num are used. A value is replaced by its alias when the alias
        /// string holds the same pid and vid, e.g. "10:20:Color:Black" with alias "10:20:Ink" gives
        /// "Ink". Dictionary keys remove duplicate values.
        /// </summary>
        private string[] GetProperties(string field)
        {
            Dictionary<string, bool> values = new Dictionary<string, bool>();
            if (skus != null)
            {
                foreach (Sku sku in skus)
                {
                    if ("normal".Equals(sku.Status) && sku.Quantity >= order.Num)
                    {
                        string propertyNames = sku.PropertiesName;
                        foreach (string s in propertyNames.Split(';'))
                        {
                            string[] strAry = s.Split(':');
                            if (strAry.Length == 4)
                            {
                                string value = strAry[3];
                                if (property_alias != null)
                                {
                                    Regex reg = new Regex(strAry[0] + ":" + strAry[1] + ":([^;$]+)");
                                    Match match = reg.Match(property_alias);
                                    if (match.Success)
                                    {
                                        value = match.Groups[1].Value;
                                    }
                                }
                                if (strAry[2].Equals(field) && !values.ContainsKey(value))
                                {
                                    values[value] = true;
                                }
                            }
                        }
                    }
                }
            }
            string[] strs = new string[values.Keys.Count];
            values.Keys.CopyTo(strs, 0);
            return strs;
        }

        /// <summary>
        /// Every value cell must be non-blank. The first blank one triggers a prompt naming that
        /// property and stops the handler.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < tbPropertyRows.Rows.Count; i++)
            {
                if (tbPropertyRows.Rows[i].Cells[1].Text.Trim().Length <= 0)
                {
                    MessageBox.Show("请输入" + tbPropertyRows.Rows[i].Cells[0].Text);
                    return;
                }
            }

            Sku destSku = null;
            if (skus != null)
            {
                foreach (Sku sku in skus)
                {
                    if ("normal".Equals(sku.Status))
                    {
                        // The trailing ";" makes the last pair end the same way as the others, so
                        // each "name:value;" search works, e.g. "10:20:Color:Ink;" contains
                        // "Color:Ink;" at index 6. The first normal SKU that contains every row
                        // wins, and stock is not checked yet.
                        String srcPropertiesName = ReplaceAlias(sku.PropertiesName) + ";";
                        bool found = true;
                        for (int i = 0; i < tbPropertyRows.Rows.Count; i++)
                        {
                            if (srcPropertiesName.IndexOf(string.Format("{0}:{1};", tbPropertyRows.Rows[i].Cells[0].Text, tbPropertyRows.Rows[i].Cells[1].Text)) <= 0)
                            {
                                found = false;
                                break;
                            }
                        }
                        if (found)
                        {
                            Utility.WriteLine("{0}\t{1}", sku.SkuId, sku.PropertiesName);
                            destSku = sku;
                            break;
                        }
                    }
                }
            }

            if (destSku != null)
            {
                if (OnlyChangeAtLocal)
                {
                    UpdateSkuLocal();
                }
                else
                {
                    // Stock is checked only on the remote path. SkuId and OuterSkuId are written
                    // to the order before the request starts.
                    if (destSku.Quantity >= order.Num)
                    {
                        order.SkuId = destSku.SkuId.ToString();
                        order.OuterSkuId = destSku.OuterId;
                        UpdateSkuRemote(destSku.SkuId);
                    }
                    else
                    {
                        MessageBox.Show("“" + GetNewProperty() + "” 没有足够的库存");
                    }
                }
            }
            else
            {
                // With no matching SKU, the user can still confirm a change that only rewrites the
                // local property string.
                if (Utility.ShowConfirmDialog("本宝贝不存在规格：" + GetNewProperty() + "\n现只是临时修改以便打单和出库，不会更新到淘宝\n\n确定继续吗？"))
                {
                    UpdateSkuLocal();
                }
            }
        }

        /// <summary>
        /// Applies the same alias substitution as GetProperties but keeps pid, vid and name, so the
        /// result can be searched for "name:alias;" pairs. Segments without four parts are copied
        /// unchanged.
        /// </summary>
        private string ReplaceAlias(string propertyNames)
        {
            StringBuilder sb = new StringBuilder();
            foreach (string s in propertyNames.Split(';'))
            {
                if (sb.Length > 0)
                {
                    sb.Append(";");
                }
                string[] strAry = s.Split(':');
                if (strAry.Length == 4)
                {
                    string value = strAry[3];
                    if (property_alias != null)
                    {
                        Regex reg = new Regex(strAry[0] + ":" + strAry[1] + ":([^;$]+)");
                        Match match = reg.Match(property_alias);
                        if (match.Success)
                        {
                            value = match.Groups[1].Value;
                        }
                    }
                    sb.AppendFormat("{0}:{1}:{2}:{3}", strAry[0], strAry[1], strAry[2], value);
                }
                else
                {
                    sb.Append(s);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Writes the rebuilt property string to the order and closes the dialog with OK.
        /// </summary>
        private void UpdateSkuLocal()
        {
            Order.SkuPropertiesName = GetNewProperty();
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Joins the rows as "name:value;name:value", the same format BindTable splits, so
        /// reopening the dialog on the changed order rebuilds the same rows.
        /// </summary>
        private string GetNewProperty()
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < tbPropertyRows.Rows.Count; i++)
            {
                if (sb.Length > 0)
                {
                    sb.Append(";");
                }
                sb.AppendFormat("{0}:{1}", tbPropertyRows.Rows[i].Cells[0].Text, tbPropertyRows.Rows[i].Cells[1].Text);
            }
            return sb.ToString();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private BackgroundWorker submitWorker = null;
        /// <summary>
        /// Uses the same worker pattern as LoadSkus. Order and Nick supply the order id and
        /// credentials.
        /// </summary>
        public void UpdateSkuRemote(Int64 skuId)
        {
            if (submitWorker != null)
            {
                submitWorker.CancelAsync();
            }

            Utility.ShowWait(this, null);
            submitWorker = new BackgroundWorker();
            submitWorker.WorkerSupportsCancellation = true;
            submitWorker.DoWork += new DoWorkEventHandler(submitWorker_DoWork);
            submitWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(submitWorker_RunWorkerCompleted);
            submitWorker.RunWorkerAsync(skuId);
        }

        /// <summary>
        /// The argument is unboxed as Int64, so the caller must pass a boxed Int64 or the cast
        /// fails and ends up in e.Error.
        /// </summary>
        private void submitWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            TradeOrderskuUpdateRequest req = new TradeOrderskuUpdateRequest();
            req.Oid = Order.Oid;
            req.SkuId = (Int64)(e.Argument);
            TopClient client = new TopClient(Utility.GetTaobaoAppKey(Nick), Utility.GetTaoBaoAppSecret(Nick), Utility.GetSessionKey(Nick));
            TradeOrderskuUpdateResponse rsp = client.Request<TradeOrderskuUpdateResponse>(req);
            e.Result = rsp;
        }

        /// <summary>
        /// On failure the dialog stays open, so the user can retry or cancel; only success applies
        /// the local change and closes with OK.
        /// </summary>
        private void submitWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.IsDisposed)
            {
                return;
            }
            Utility.CancelWait(this);

            TradeOrderskuUpdateResponse rsp = e.Error != null ? null : e.Result as TradeOrderskuUpdateResponse;
            if (rsp == null)
            {
                MessageBox.Show("更新规格属性失败，服务器正忙");
            }
            else
            {
                if (rsp.IsError)
                {
                    // Logs the order id, the SKU id already written to the order, and all four
                    // error fields before showing the sub-error message.
                    Utility.WriteLine("TradeMemoUpdate[Oid={0},SkuId={1}] Error:{2},{3},{4},{5}", order.Oid, order.SkuId, rsp.ErrCode, rsp.ErrMsg, rsp.SubErrCode, rsp.SubErrMsg);
                    MessageBox.Show("更新失败：" + rsp.SubErrMsg);
                }
                else
                {
                    UpdateSkuLocal();
                }
            }
        }
    }
}
