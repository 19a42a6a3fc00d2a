/*
 * Shows one returned goods line with a choice of refund, replace or scrap, plus the replacement
 * goods when replace or scrap is chosen. The owner sets RefundItem, ReplaceItem and Action before
 * the control loads. Load checks the matching radio button and binds both items to labels. The
 * buttons open DlgAddTBOrder to pick a replacement or to edit the returned item, build a fresh
 * RefundReplaceItem from the dialog's Order, rebind, and raise DataChanged. btnDel only raises
 * DeleteRow, which leaves removal of the row to the owner.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Evmenia.DranoNo.Windows.Entities;
using Evmenia.DranoNo.DataProviders.Entities;
using Evmenia.DranoNo.Windows.Properties;

namespace Evmenia.DranoNo.Windows.WinForms.MyControl
{
    public partial class ReplaceGoodsRow : UserControl
    {        
        private RefundReplaceItem refundItem;
        private RefundReplaceItem replaceItem;
        /// <summary>
        /// After load, rdoRefund_CheckedChanged keeps this in step with the radio buttons; a value
        /// outside 0 to 2 leaves every button unchecked at load and hides the replacement area.
        /// </summary>
        private int action = 0;

        public ReplaceGoodsRow()
        {
            InitializeComponent();
        }

        public RefundReplaceItem RefundItem
        {
            get { return refundItem; }
            set { refundItem = value; }
        }

        public RefundReplaceItem ReplaceItem
        {
            get { return replaceItem; }
            set { replaceItem = value; }
        }

        /// <summary>
        /// 0:退货,1换货,2报废
        /// </summary>
        public int Action
        {
            get { return action; }
            set { action = value; }
        }

        /// <summary>
        /// 删除产品事件
        /// </summary>
        public event OnDeleteRow DeleteRow;

        /// <summary>
        /// 产品变化事件
        /// </summary>
        public event OnDataChanged DataChanged;

        /// <summary>
        /// 响应删除的委托
        /// </summary>
        public delegate void OnDeleteRow(object sender, ReplaceGoodsRow ctl);

        /// <summary>
        /// 响应变化的委托
        /// </summary>
        public delegate void OnDataChanged(object sender, ReplaceGoodsRow ctl);

        private void ReplaceGoodsRow_Load(object sender, EventArgs e)
        {
            switch (Action)
            {
                // Checking a button raises CheckedChanged, so rdoRefund_CheckedChanged runs here
                // and can raise DataChanged while Load is still in progress.
                case 0:
                    rdoRefund.Checked = true;
                    break;
                case 1:
                    rdoReplace.Checked = true;
                    break;
                case 2:
                    rdoScrap.Checked = true;
                    break;
            }
            // If BindRefundItem finds a failed match, it checks the refund button, which sets
            // action to 0, so the BindReplaceItem call that follows hides the replacement area.
            BindRefundItem();
            BindReplaceItem();
        }
        private void BindRefundItem()
        {
            // With no returned item, none of its labels are shown and the replace button is
            // disabled.
            if (RefundItem == null)
            {
                labRefundName.Visible = false;
                labRefundAttr.Visible = false;
                labRefundNum.Visible = false;
                btnReplace.Enabled = false;
            }
            else
            {
                labRefundName.Visible = true;
                labRefundAttr.Visible = true;
                labRefundNum.Visible = true;
                btnReplace.Enabled = true;

                labRefundName.Text = RefundItem.Name;

                string skuName = RefundItem.SkuName;
                // With SKU mode off, the raw SkuName is parsed into properties and reduced to
                // their values; for example, values red and 40 become "red 40".
                if (!Utility.EnableSkuMode)
                {
                    skuName = ToShortSpecText(DlgSelectProps.ParsePropFromString(RefundItem.SkuName));
                }
                labRefundAttr.Text = string.Format("{0}    {1}", RefundItem.Code, skuName);
                labRefundNum.Text = string.Format("单价：{0}    数量：{1}    金额：{2}", RefundItem.Price, RefundItem.Num, RefundItem.DiscountMoney);


                // The action choice is unlocked only when the item has a positive ItemId and empty
                // MatchFaild text; otherwise the row is forced to refund and the error label shows
                // the reason.
                if (RefundItem.ItemId > 0 && string.IsNullOrEmpty(RefundItem.MatchFaild))
                {
                    grpAction.Enabled = true;
                    labError.Visible = false;
                }
                else
                {
                    grpAction.Enabled = false;
                    rdoRefund.Checked = true;
                    labError.Visible = true;
                    labError.Text = "匹配产品失败：" + RefundItem.MatchFaild;
                }
            }
        }
        /// <summary>
        /// Joins the Value of each Prop with single spaces; a null list gives null.
        /// </summary>
        public static string ToShortSpecText(List<Prop> props)
        {
            if (props != null)
            {
                StringBuilder builder = new StringBuilder();
                foreach (Prop spec in props)
                {
                    if (builder.Length > 0)
                    {
                        builder.Append(" ");
                    }
                    builder.Append(spec.Value);
                }
                return builder.ToString();
            }
            return null;
        }
        private void BindReplaceItem()
        {
            // Both controls are hidden first, so refund ends with neither one shown. Replace or
            // scrap shows the panel when a replacement exists and the pick button otherwise.
            // ReplaceItem is kept when switching to refund, so switching back shows it again.
            pnlReplace.Visible = false;
            btnReplace.Visible = false;
            if (action == 1 || action == 2)
            {
                if (ReplaceItem != null)
                {
                    pnlReplace.Visible = true;
                    labReplaceName.Text = "[换]" + ReplaceItem.Name;
                    string skuName = ReplaceItem.SkuName;
                    if (!Utility.EnableSkuMode)
                    {
                        skuName = ToShortSpecText(DlgSelectProps.ParsePropFromString(ReplaceItem.SkuName));
                    }
                    labReplaceAttr.Text = string.Format("{0}    {1}", ReplaceItem.Code, skuName);
                    labReplaceNum.Text = string.Format("单价：{0}    数量：{1}    金额：{2}",ReplaceItem.Price, ReplaceItem.Num, ReplaceItem.DiscountMoney);
                }
                else
                {
                    btnReplace.Visible = true;
                }
            }
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            if (this.DeleteRow != null)
            {
                // Passes btnDel as the sender along with this row; removing the row is left to the
                // subscriber.
                this.DeleteRow((object)btnDel, this);
            }
        }

        private void btnReplace_Click(object sender, EventArgs e)
        {
            DlgAddTBOrder dlg = new DlgAddTBOrder();
            dlg.PropertiesFormat = 1;
            // Cancel or a null Order leaves ReplaceItem unchanged and raises no event.
            if (dlg.ShowDialog(this).Equals(DialogResult.OK))
            {
                if (dlg.Order != null)
                {
                    ReplaceItem = new RefundReplaceItem();
                    ReplaceItem.Code = dlg.Order.OuterIid;
                    ReplaceItem.Name = dlg.Order.Title;
                    ReplaceItem.Price = Utility.ParseDouble(dlg.Order.Price);
                    ReplaceItem.Num = dlg.Order.Num;
                    ReplaceItem.DiscountMoney = Utility.ParseDouble(dlg.Order.TotalFee);
                    // int.Parse throws FormatException or OverflowException if Iid is not a 32-bit
                    // integer.
                    ReplaceItem.ItemId = int.Parse(dlg.Order.Iid);
                    ReplaceItem.SkuCode = dlg.Order.OuterSkuId;
                    ReplaceItem.SkuName = dlg.Order.SkuPropertiesName;
                    ReplaceItem.Shelf = dlg.Shelf;
                    ReplaceItem.IsComponent = dlg.IsComponent;
                    BindReplaceItem();
                    if (this.DataChanged != null)
                    {
                        this.DataChanged((object)btnReplace, this);
                    }
                }
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            // RefundItem must be set, because its fields pre-fill the dialog's Order; a null item
            // throws NullReferenceException.
            DlgAddTBOrder dlg = new DlgAddTBOrder();
            dlg.PropertiesFormat = 1;
            dlg.Order = new Top.Api.Domain.Order();
            dlg.Order.Iid = RefundItem.ItemId.ToString();
            dlg.Order.OuterIid = RefundItem.Code;
            dlg.Order.OuterSkuId = RefundItem.SkuCode;
            dlg.Order.SkuPropertiesName = RefundItem.SkuName;
            dlg.Order.Num = (long)RefundItem.Num;
            dlg.Order.Price = RefundItem.Price.ToString();
            dlg.Order.TotalFee = RefundItem.DiscountMoney.ToString();
            if (dlg.ShowDialog(this).Equals(DialogResult.OK))
            {
                if (dlg.Order != null)
                {
                    // A new object replaces RefundItem rather than updating it, so any reference
                    // held elsewhere keeps the old values; BindRefundItem then runs the match
                    // check again.
                    RefundItem = new RefundReplaceItem();
                    RefundItem.Code = dlg.Order.OuterIid;
                    RefundItem.Name = dlg.Order.Title;
                    RefundItem.Price = Utility.ParseDouble(dlg.Order.Price);
                    RefundItem.Num = dlg.Order.Num;
                    RefundItem.DiscountMoney = Utility.ParseDouble(dlg.Order.TotalFee);
                    RefundItem.ItemId = int.Parse(dlg.Order.Iid);
                    RefundItem.SkuCode = dlg.Order.OuterSkuId;
                    RefundItem.SkuName = dlg.Order.SkuPropertiesName;
                    RefundItem.Shelf = dlg.Shelf;
                    RefundItem.IsComponent = dlg.IsComponent;
                    BindRefundItem();
                    if (this.DataChanged != null)
                    {
                        this.DataChanged((object)btnEdit, this);
                    }
                }                
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            // Clearing the replacement makes BindReplaceItem show the pick button again when
            // action is replace or scrap.
            ReplaceItem = null;
            BindReplaceItem();
            if (this.DataChanged != null)
            {
                this.DataChanged((object)btnClear, this);
            }
        }

        private void rdoRefund_CheckedChanged(object sender, EventArgs e)
        {
            // All three buttons share this handler. It can run once for the button losing the
            // check and once for the button gaining it, so action is read from whichever button is
            // checked, and DataChanged may be raised twice for one switch.
            if (rdoRefund.Checked)
            {
                action = 0;
            }
            else if (rdoReplace.Checked)
            {
                action = 1;
            }
            else if (rdoScrap.Checked)
            {
                action = 2;
            }
            BindReplaceItem();
            if (this.DataChanged != null)
            {
                this.DataChanged((object)sender, this);
            }
        }

    }
}
