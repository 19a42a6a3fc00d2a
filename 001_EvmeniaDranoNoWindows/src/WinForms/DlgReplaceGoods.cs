using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Evmenia.DranoNo.Components.Enumerations;
using Evmenia.DranoNo.Windows.Entities;
using Top.Api.Domain;
using Evmenia.DranoNo.Windows.Enumerations;
using Evmenia.DranoNo.DataProviders.Entities;
using Newtonsoft.Json;
using Evmenia.DranoNo.Windows.Trans;
using System.Collections.Specialized;
using System.IO;
using System.ComponentModel;
using System.Text;
using ThoughtWorks.QRCode.Codec;

namespace Evmenia.DranoNo.Windows.WinForms
{
    public partial class DlgReplaceGoods : Form
    {
        private bool readOnly = false;
        private string sellerNick = null;
        private Evmenia.DranoNo.DataProviders.Entities.Receiver receiver;
        /// <summary>
        /// Read only by the Load handler, so assigning it after the dialog has loaded adds no rows.
        /// </summary>
        private List<RefundReplaceItem> refundItems = null;
        private string origin;
        private string originNote;

        /// <summary>
        /// These totals are rewritten from the rows by Sum. btnOK_Click copies the refund and
        /// replace money straight into the forms, so Sum must run after every row change for the
        /// submitted money to match the rows.
        /// </summary>
        private double totalRefundNum = 0;
        private double totalRefundMoney = 0;
        private double totalReplaceNum = 0;
        private double totalReplaceMoney = 0;
        /// <summary>
        /// Created on the first LoadCompanyData call and reused after that, so its DoWork and
        /// RunWorkerCompleted handlers are attached only once.
        /// </summary>
        private BackgroundWorker requestCompanyWorker = null;

        public DlgReplaceGoods()
        {
            InitializeComponent();

            //使用回车代替Tab
            if (UserSetting.UseEnterForTab)
            {
                // KeyPreview lets the form see each key press before the focused control does, so
                // the shared handler can act on Enter in any field.
                this.KeyPreview = true;
                this.KeyPress += new KeyPressEventHandler(Utility.Form_KeyPress);
            }

            //加载仓库列表
            cmbWareHouse.DataSource = AppCache.WareHouseList;
            cmbWareHouse.DisplayMember = "Name";
            cmbWareHouse.ValueMember = "WareHouseId";

            // The exchange warehouse combo gets its own list of cloned entries. WinForms gives
            // controls bound to the same list object in one BindingContext a shared position, so
            // without a separate list, picking one warehouse would also move the other combo.
            List<WareHouse> whList = new List<WareHouse>();
            foreach (WareHouse wh in AppCache.WareHouseList)
            {
                WareHouse ss = wh as WareHouse;
                WareHouse ss1 = ss.Clone();
    
                whList.Add(ss1);
            }
            cmbOutWareHouse.DataSource = whList;
            cmbOutWareHouse.DisplayMember = "Name";
            cmbOutWareHouse.ValueMember = "WareHouseId";

            //加载默认换货仓库
            if (UserSetting.DefaultOutWarehouse > 0)
            {
                // Selects the configured default exchange warehouse by id. If no entry matches,
                // the combo keeps the item the binding selected.
                for (int i = 0; i < cmbOutWareHouse.Items.Count; ++i)
                {
                    WareHouse wh = (WareHouse)cmbOutWareHouse.Items[i];
                    if (wh.WareHouseId == UserSetting.DefaultOutWarehouse)
                    {
                        cmbOutWareHouse.SelectedIndex = i;
                        break;
                    }
                }
            }           

            //店铺邮费地址信息
            foreach (TaobaoStatus status in AppCache.TaobaoStatusList)
            {
                // These nicknames serve two purposes: Load matches them against sellerNick, and
                // the print paths use them as keys for AppCache.GetShopMail.
                cmbShopMail.Items.Add(status.Nick);
            }

            //加载退换物流公司
            if (AppCache.LogisticsCompanyList != null)
            {
                // If the cache is already filled, the names are bound at once. Otherwise a
                // background request fills the cache, so later dialogs skip the request.
                BindLogisticsCompany();
            }
            else
            {
                LoadCompanyData();
            }
        }

        #region 属性

        public bool ReadOnly
        {
            set { readOnly = value; }
            get { return readOnly; }
        }

        /// <summary>
        /// Must be set before the dialog loads. BindReceiver reads it without a null check, and
        /// Load calls BindReceiver only when it is set.
        /// </summary>
        public Evmenia.DranoNo.DataProviders.Entities.Receiver Receiver
        {
            get { return this.receiver; }
            set { this.receiver = value; }
        }

        public string Origin
        {
            get { return this.origin; }
            set { this.origin = value; }
        }

        /// <summary>
        /// Becomes the Note of the defective-entry and exchange-out forms. The return form takes
        /// txtNode as its Reason instead.
        /// </summary>
        public string OriginNote
        {
            get { return this.originNote; }
            set { this.originNote = value; }
        }

        /// <summary>
        /// Preselects the sender on Load, and is split on a "JD:" prefix when the forms are built.
        /// It is also passed as the shop name to the express label and the receipt.
        /// </summary>
        public string SellerNick
        {
            get { return this.sellerNick; }
            set { this.sellerNick = value; }
        }

        public List<RefundReplaceItem> RefundItems
        {
            get { return this.refundItems; }
            set { this.refundItems = value; }
        }


        #endregion

        #region 窗体事件

        /// <summary>
        /// Runs once the caller has set the properties: it fills the logistics tab, the sender, the
        /// operator and the goods rows.
        /// </summary>
        private void DlgReplaceGoods_Load(object sender, EventArgs e)
        {
            if (this.Receiver != null)
            {
                cmbCompany.Text = this.Receiver.Name;
                BindReceiver();
            }

            //同时绑上发件人信息
            if (!string.IsNullOrEmpty(sellerNick))
            {
                // Needs an exact string match. If no nickname equals sellerNick, no sender is
                // selected, and the express label and receipt get no sender details.
                for (int i = 0; i < cmbShopMail.Items.Count; ++i)
                {
                    if (cmbShopMail.Items[i].ToString().Equals(sellerNick))
                    {
                        cmbShopMail.SelectedIndex = i;
                        break;
                    }
                }
            }

            //经手人
            txtMaster.Enabled = !Utility.CheckOperation((int)OperationCode.点单选择经办人);
            if (txtMaster.Enabled)
            {
                txtMaster.DataSource = AppCache.MasterList;
            }
            // Defaults to the ticket's nickname, or to its user name when the nickname is empty.
            txtMaster.Text = Utility.Ticket.NickName;
            if (string.IsNullOrEmpty(txtMaster.Text))
            {
                txtMaster.Text = Utility.Ticket.UserName;
            }

            //加载退回货物
            if (refundItems != null)
            {
                foreach (RefundReplaceItem refundItem in refundItems)
                {
                    // Each refund item gets its own row control. The row's delete and change
                    // events come back to this form, so row edits always reach Sum.
                    MyControl.ReplaceGoodsRow row = new MyControl.ReplaceGoodsRow();
                    row.RefundItem = refundItem;
                    row.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;

                    row.DeleteRow += new MyControl.ReplaceGoodsRow.OnDeleteRow(row_DeleteRow);
                    row.DataChanged += new MyControl.ReplaceGoodsRow.OnDataChanged(row_DataChanged);

                    this.pnlRows.Controls.Add(row);
                }
                // Called once after all rows are added, not once per row.
                Sum();
            }

        }

        private void BindReceiver()
        {
            txtReceiverOrgan.Text = this.Receiver.CompanyName;
            txtReceiverName.Text = this.Receiver.ReceiverName;
            txtReceiverProvince.Text = this.Receiver.ReceiverState;
            txtReceiverCity.Text = this.Receiver.ReceiverCity;
            txtReceiverTown.Text = this.Receiver.ReceiverDistrict;
            txtReceiverAddress.Text = this.Receiver.ReceiverAddress;
            txtReceiverZipcode.Text = this.Receiver.ReceiverZip;
            txtReceiverTel.Text = this.Receiver.ReceiverPhone;
            txtReceiverMobile.Text = this.Receiver.ReceiverMobile;
            cmbCompany.Text = this.Receiver.Name;
        }

        void row_DataChanged(object sender, MyControl.ReplaceGoodsRow ctl)
        {
            Sum();
        }

        /// <summary>
        /// Recomputes all four totals from scratch over pnlRows, so deleted rows drop out. For
        /// example, two rows returning 1 and 2 pieces with money 30 and 50, where only the second
        /// has Action 2 and a replacement of 1 piece at 40, give 3, 80, 1 and 40.
        /// </summary>
        private void Sum()
        {
            totalRefundNum = 0;
            totalRefundMoney = 0;
            totalReplaceNum = 0;
            totalReplaceMoney = 0;

            foreach (Control ctl in pnlRows.Controls)
            {
                MyControl.ReplaceGoodsRow row = ctl as MyControl.ReplaceGoodsRow;
                if (row.RefundItem != null)
                {
                    totalRefundNum += row.RefundItem.Num;
                    totalRefundMoney += row.RefundItem.DiscountMoney;
                }
                // Only rows with Action 1 or 2 count toward replacement totals. GetReplaceItems,
                // CheckData and the print paths use the same test, so the label matches what is
                // submitted and printed.
                if (row.Action == 1 || row.Action == 2)
                {
                    if (row.ReplaceItem != null)
                    {
                        totalReplaceNum += row.ReplaceItem.Num;
                        totalReplaceMoney += row.ReplaceItem.DiscountMoney;
                    }
                }
            }

            // The label text is rebuilt on each call, replacing the designer's initial all-zero
            // text.
            labTotal.Text = string.Format("合计：退货数={0}   退货金额={1}   换货数量={2}   换货金额={3}",
                totalRefundNum, totalRefundMoney, totalReplaceNum, totalReplaceMoney);
        }
        #endregion


        #region 添加商品

        /// <summary>
        /// Adds a row built from one order line picked in DlgAddTBOrder. Nothing is added when the
        /// dialog is cancelled or returns no order.
        /// </summary>
        private void btnAddRow_Click(object sender, EventArgs e)
        {
            DlgAddTBOrder dlg = new DlgAddTBOrder();
            dlg.PropertiesFormat = 1;
            if (dlg.ShowDialog(this).Equals(DialogResult.OK))
            {
                if (dlg.Order != null)
                {
                    MyControl.ReplaceGoodsRow row = new MyControl.ReplaceGoodsRow();
                    // Only RefundItem is filled here; this method does not set ReplaceItem.
                    row.RefundItem = new RefundReplaceItem();
                    row.RefundItem.Code = dlg.Order.OuterIid;
                    row.RefundItem.Name = dlg.Order.Title;
                    // Price and TotalFee arrive as strings and go through ParseDouble. The order's
                    // total fee becomes the refund's DiscountMoney.
                    row.RefundItem.Price = Utility.ParseDouble(dlg.Order.Price);
                    row.RefundItem.Num = dlg.Order.Num;
                    row.RefundItem.DiscountMoney = Utility.ParseDouble(dlg.Order.TotalFee);
                    row.RefundItem.ItemId = int.Parse(dlg.Order.Iid);
                    row.RefundItem.SkuCode = dlg.Order.OuterSkuId;
                    row.RefundItem.SkuName = dlg.Order.SkuPropertiesName;
                    row.RefundItem.Shelf = dlg.Shelf;
                    row.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;

                    row.DeleteRow += new MyControl.ReplaceGoodsRow.OnDeleteRow(row_DeleteRow);
                    row.DataChanged += new MyControl.ReplaceGoodsRow.OnDataChanged(row_DataChanged);

                    this.pnlRows.Controls.Add(row);
                    Sum();
                }
            }    
        }

        /// <summary>
        /// Raised by the row itself. Removing the control drops it from every later loop over
        /// pnlRows, and Sum refreshes the totals right away.
        /// </summary>
        void row_DeleteRow(object sender, MyControl.ReplaceGoodsRow ctl)
        {
            this.pnlRows.Controls.Remove(ctl);
            Sum();
        }

        #endregion

        #region 退货单操作

        /// <summary>
        /// Validates first, then builds the list of forms on the UI thread, because reading the
        /// controls must happen there. Only the upload runs in the background.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (CheckData())
            {
                // The wait indicator stays up until requestAddWorker_RunWorkerCompleted calls
                // CancelWait.
                Utility.ShowWait(this, null);
                List<StockForm> list = new List<StockForm>();

                //退货单
                StockForm form = new StockForm();
                // The code is a fixed prefix followed by the system time as a year and a two-digit
                // month. The full form number is not made here.
                form.Code = "SR" + AppCache.SystemTime.ToString("yyyyMM");
                form.SBCID = (int)SaleBillCategory.SALE_TRADE_RETURN_FORM;
                form.SBCName = EnumCollection.GetEnumDescription(SaleBillCategory.SALE_TRADE_RETURN_FORM);
                form.OrganId = Utility.Ticket.OrganId;
                form.TradeType = 1;
                form.IOType = 1;
                // The yyyyMM text parses to year*100+month, so the seventh month gives a value
                // ending in 07.
                form.Month = int.Parse(txtDate.Value.ToString("yyyyMM"));
                form.CreateDate = txtDate.Value;
                // CheckData has already rejected a null SelectedValue, so this cast gets a
                // warehouse id.
                form.TargetWAID = (int)cmbWareHouse.SelectedValue;

                form.Company = cmbCompany.Text;
                form.Master = txtMaster.Text;
                form.Reason = txtNode.Text;

                // A nickname such as "JD:shop" gives OrderSource "shop" with the JD label in
                // Note1. Any other nickname passes through unchanged with the Taobao label. The
                // same branch is repeated for each of the three forms.
                if (SellerNick.StartsWith("JD:"))
                {
                    form.Note1 = "京东网店";
                    form.OrderSource = SellerNick.Remove(0, 3);
                }
                else
                {
                    form.Note1 = "淘宝网店";
                    form.OrderSource = SellerNick;
                }
                form.Freight = Utility.ParseDouble(txtRefundFreight.Text);
                // Comes from Sum's last run, not from GetRefundItems below.
                form.Money = totalRefundMoney;
                form.TaxRate = 0;

                form.OperatorId = Utility.Ticket.UserId;

                // The return form always takes every row that has a RefundItem, whatever its
                // Action.
                form.Items = GetRefundItems();
                list.Add(form);

                //返修品入库
                StockForm form2 = new StockForm();
                // This is the defective-goods entry form; it holds only returned items from rows
                // with Action 2.
                form2.Code = "IU" + AppCache.SystemTime.ToString("yyyyMM");
                form2.IOType = 2;
                form2.SBCID = (int)SaleBillCategory.SALE_DEFECTIVE_ENTER_STOCK_FORM;
                form2.SBCName = EnumCollection.GetEnumDescription(SaleBillCategory.SALE_DEFECTIVE_ENTER_STOCK_FORM);
                form2.OrganId = Utility.Ticket.OrganId;
                form2.TradeType = 1;
                form2.IOType = 1;
                form2.Month = int.Parse(txtDate.Value.ToString("yyyyMM"));
                form2.CreateDate = txtDate.Value;
                form2.TargetWAID = (int)cmbWareHouse.SelectedValue;

                form2.Company = cmbCompany.Text;
                form2.Master = txtMaster.Text;
                form2.Note = OriginNote;

                if (SellerNick.StartsWith("JD:"))
                {
                    form2.Note1 = "京东网店";
                    form2.OrderSource = SellerNick.Remove(0, 3);
                }
                else
                {
                    form2.Note1 = "淘宝网店";
                    form2.OrderSource = SellerNick;
                }
                form2.Freight = 0;
                form2.TaxRate = 0;

                form2.OperatorId = Utility.Ticket.UserId;

                // The form's money is the sum of the items' DiscountMoney, since no Sum total
                // covers this subset.
                form2.Items = GetScrapItems();
                foreach (StockFormDetail scrap in form2.Items)
                {
                    form2.Money += scrap.DiscountMoney;
                }
                // This form, like the exchange-out form below, is submitted only when it has
                // items. Only the return form is always sent.
                if (form2.Items.Count > 0)
                {
                    list.Add(form2);
                }

                //换货出库
                StockForm form3 = new StockForm();
                form3.Code = "RE" + AppCache.SystemTime.ToString("yyyyMM");
                form3.IOType = 2;
                form3.SBCID = (int)SaleBillCategory.SALE_REPLACE_OUT_STOCK_FORM;
                form3.SBCName = EnumCollection.GetEnumDescription(SaleBillCategory.SALE_REPLACE_OUT_STOCK_FORM);
                form3.OrganId = Utility.Ticket.OrganId;
                form3.TradeType = 1;
                form3.IOType = 2;
                form3.Month = int.Parse(txtDate.Value.ToString("yyyyMM"));
                form3.CreateDate = txtDate.Value;
                // Goods leave from the exchange warehouse, not from the return warehouse.
                form3.TargetWAID = (int)cmbOutWareHouse.SelectedValue;

                form3.Company = cmbCompany.Text;
                form3.Master = txtMaster.Text;
                form3.Note = OriginNote;

                if (SellerNick.StartsWith("JD:"))
                {
                    form3.Note1 = "京东网店";
                    form3.OrderSource = SellerNick.Remove(0, 3);
                }
                else
                {
                    form3.Note1 = "淘宝网店";
                    form3.OrderSource = SellerNick;
                }
                form3.Freight = 0;
                // The replacement freight cost goes into FreightCost, while Freight stays 0. The
                // return form, by contrast, puts its freight into Freight.
                form3.FreightCost = Utility.ParseDouble(txtReplaceFreight.Text);
                form3.LogisticsCompany = cmbLogisticsCompany.Text;
                form3.Money = totalReplaceMoney;
                form3.TaxRate = 0;

                form3.OperatorId = Utility.Ticket.UserId;

                form3.Items = GetReplaceItems();
                if (form3.Items.Count > 0)
                {
                    list.Add(form3);
                }

                // A new worker is made for each submit. The form list travels as its argument, so
                // DoWork reads no controls.
                BackgroundWorker requestAddWorker = new BackgroundWorker();
                requestAddWorker.DoWork += new DoWorkEventHandler(requestAddWorker_DoWork);
                requestAddWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(requestAddWorker_RunWorkerCompleted);
                requestAddWorker.RunWorkerAsync(list);
            }
        }



        /// <summary>
        /// Maps each refund item to a form detail line. GetReplaceItems and GetScrapItems use the
        /// same mapping, differing only in which rows and which item they take.
        /// </summary>
        private List<StockFormDetail> GetRefundItems()
        {
            List<StockFormDetail> items = new List<StockFormDetail>();
            foreach (Control ctl in pnlRows.Controls)
            {
                MyControl.ReplaceGoodsRow row = ctl as MyControl.ReplaceGoodsRow;
                if (row.RefundItem != null)
                {
                    StockFormDetail item = new StockFormDetail();
                    item.ItemId = row.RefundItem.ItemId;
                    item.ItemName = row.RefundItem.Name;
                    item.IsComponent = row.RefundItem.IsComponent;

                    item.Num = row.RefundItem.Num;
                    item.Price = row.RefundItem.Price;
                    // Money is the list amount Num*Price, while DiscountMoney is the amount
                    // actually charged. The discount fields below are derived from these two.
                    item.Money = item.Num * item.Price;

                    // In SKU mode, only the SKU code is sent. Otherwise, a non-empty SKU name is
                    // parsed into properties and sent as XML, and the SKU code is dropped.
                    if (Utility.EnableSkuMode)
                    {
                        item.SkuCode = row.RefundItem.SkuCode;
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(row.RefundItem.SkuName))
                        {
                            item.SpecProps = Prop.ToXml(DlgSelectProps.ParsePropFromString(row.RefundItem.SkuName));
                        }
                    }
                    item.DiscountMoney = row.RefundItem.DiscountMoney;
                    // For example, Num 2, Price 50 and DiscountMoney 80 give Money 100,
                    // DiscountValue 20, DiscountRate 0.8 and DiscountPrice 40. A zero Money leaves
                    // DiscountRate unset, and a zero Num falls back to the list price.
                    item.DiscountValue = item.Money - item.DiscountMoney;
                    if (item.Money > 0)
                        item.DiscountRate = Math.Round(item.DiscountMoney / item.Money, 6);
                    if (item.Num > 0)
                        item.DiscountPrice = Math.Round(item.DiscountMoney / item.Num, 6);
                    else
                        item.DiscountPrice = item.Price;
                    item.DiscountPM = 0;
                    // The item's own code goes into Note, and Note1 carries a fixed unit text.
                    item.Note = row.RefundItem.Code;
                    item.Note1 = "件";

                    items.Add(item);
                }
            }
            return items;
        }

        /// <summary>
        /// Takes ReplaceItem from rows with Action 1 or 2, the same rows Sum counts, so form3.Money
        /// agrees with these lines.
        /// </summary>
        private List<StockFormDetail> GetReplaceItems()
        {
            List<StockFormDetail> items = new List<StockFormDetail>();
            foreach (Control ctl in pnlRows.Controls)
            {
                MyControl.ReplaceGoodsRow row = ctl as MyControl.ReplaceGoodsRow;
                if (row.Action == 1 || row.Action == 2)
                {
                    if (row.ReplaceItem != null)
                    {
                        StockFormDetail item = new StockFormDetail();
                        item.ItemId = row.ReplaceItem.ItemId;
                        item.ItemName = row.ReplaceItem.Name;
                        item.IsComponent = row.ReplaceItem.IsComponent;

                        item.Num = row.ReplaceItem.Num;
                        item.Price = row.ReplaceItem.Price;
                        item.Money = item.Num * item.Price;

                        if (Utility.EnableSkuMode)
                        {
                            item.SkuCode = row.ReplaceItem.SkuCode;
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(row.ReplaceItem.SkuName))
                            {
                                item.SpecProps = Prop.ToXml(DlgSelectProps.ParsePropFromString(row.ReplaceItem.SkuName));
                            }
                        }
                        item.DiscountMoney = row.ReplaceItem.DiscountMoney;
                        item.DiscountValue = item.Money - item.DiscountMoney;
                        if (item.Money > 0)
                            item.DiscountRate = Math.Round(item.DiscountMoney / item.Money, 6);
                        if (item.Num > 0)
                            item.DiscountPrice = Math.Round(item.DiscountMoney / item.Num, 6);
                        else
                            item.DiscountPrice = item.Price;
                        item.DiscountPM = 0;
                        item.Note = row.ReplaceItem.Code;
                        item.Note1 = "件";

                        items.Add(item);
                    }
                }
            }
            return items;
        }

        /// <summary>
        /// Takes only rows with Action 2, and reads their RefundItem rather than their ReplaceItem.
        /// These goods therefore appear both on the return form and on the defective-entry form.
        /// </summary>
        private List<StockFormDetail> GetScrapItems()
        {
            List<StockFormDetail> items = new List<StockFormDetail>();
            foreach (Control ctl in pnlRows.Controls)
            {
                MyControl.ReplaceGoodsRow row = ctl as MyControl.ReplaceGoodsRow;
                if (row.Action == 2)
                {
                    if (row.RefundItem != null)
                    {
                        StockFormDetail item = new StockFormDetail();
                        item.ItemId = row.RefundItem.ItemId;
                        item.ItemName = row.RefundItem.Name;
                        item.IsComponent = row.RefundItem.IsComponent;

                        item.Num = row.RefundItem.Num;
                        item.Price = row.RefundItem.Price;
                        item.Money = item.Num * item.Price;

                        if (Utility.EnableSkuMode)
                        {
                            item.SkuCode = row.RefundItem.SkuCode;
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(row.RefundItem.SkuName))
                            {
                                item.SpecProps = Prop.ToXml(DlgSelectProps.ParsePropFromString(row.RefundItem.SkuName));
                            }
                        }
                        item.DiscountMoney = row.RefundItem.DiscountMoney;
                        item.DiscountValue = item.Money - item.DiscountMoney;
                        if (item.Money > 0)
                            item.DiscountRate = Math.Round(item.DiscountMoney / item.Money, 6);
                        if (item.Num > 0)
                            item.DiscountPrice = Math.Round(item.DiscountMoney / item.Num, 6);
                        else
                            item.DiscountPrice = item.Price;
                        item.DiscountPM = 0;
                        item.Note = row.RefundItem.Code;
                        item.Note1 = "件";

                        items.Add(item);
                    }
                    
                }
            }
            return items;
        }

        /// <summary>
        /// Returns false and points the user at the first problem found. The checks run in a fixed
        /// order: goods, exchange fields, return warehouse, date, then refund freight.
        /// </summary>
        private bool CheckData()
        {
            int replaceCount = 0, refundCount = 0;
            foreach (Control ctl in pnlRows.Controls)
            {
                MyControl.ReplaceGoodsRow row = ctl as MyControl.ReplaceGoodsRow;
                // A refund row counts toward the minimum only when its MatchFaild text is empty.
                if (row.RefundItem != null && string.IsNullOrEmpty(row.RefundItem.MatchFaild))
                {
                    refundCount++;
                }
                if ((row.Action == 1 || row.Action == 2) && row.ReplaceItem != null)
                {
                    replaceCount++;
                }
            }

            if (refundCount <= 0)
            {
                MessageBox.Show("请选择退货商品");
                return false;
            }
            // The exchange freight and warehouse are checked only when at least one row has a
            // replacement, since form3 is sent only then.
            if (replaceCount > 0)
            {
                if (!txtReplaceFreight.Validate())
                {
                    this.ActiveControl = txtReplaceFreight;
                    return false;
                }
                if (cmbOutWareHouse.SelectedValue == null)
                {
                    Utility.ShowToolTip(cmbOutWareHouse, "请指定换货仓库", true);
                    return false;
                }
            }

            if (cmbWareHouse.SelectedValue == null)
            {
                Utility.ShowToolTip(cmbWareHouse, "请指定退货仓库", true);
                return false;
            }

            // Checks only that the date text is not empty; the date value itself is not checked.
            if (txtDate.Text.Length <= 0)
            {
                Utility.ShowToolTip(txtDate, "请输退货日期", true);
                return false;
            }
            // The freight box is set to "num" with input required, so its own Validate rejects
            // empty or non-numeric text before ParseDouble reads it in btnOK_Click.
            if (!txtRefundFreight.Validate())
            {
                this.ActiveControl = txtRefundFreight;
                return false;
            }

            return true;
        }


        /// <summary>
        /// Runs off the UI thread. It serializes the whole form list to JSON, passes the JSON
        /// through GZipWrapper.Compress, and posts the result as param1, with the service and
        /// action names naming the server call.
        /// </summary>
        void requestAddWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            List<StockForm> list = (List<StockForm>)e.Argument;
            string json = JsonConvert.SerializeObject(list);
            string cipher = GZipWrapper.Compress(json);

            MyWebClient client = new MyWebClient();
            client.Encoding = System.Text.Encoding.UTF8;
            NameValueCollection param = new NameValueCollection();
            param.Add("service", "StockService");
            param.Add("action", "CreateRefundAndReplaceFormWithGzip");
            param.Add("param1", cipher);
            ResponseResult result = new ResponseResult();
            // The HTTP status is recorded next to the body, so the completion handler can tell
            // transport failures from errors reported by the server.
            result.Text = client.Post(Utility.GetHttpServerAddress(), param);
            result.Status = client.StatusCode;
            client = null;

            e.Result = result;
        }

        /// <summary>
        /// Back on the UI thread, it reports the outcome. On success, setting DialogResult closes
        /// the modal dialog.
        /// </summary>
        void requestAddWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The dialog may be closed while the request is still running. Touching its controls
            // after that is skipped.
            if (this.IsDisposed) return;
            ResponseResult result = e.Result as ResponseResult;
            Utility.CancelWait(this);
            ResponseError error = null;
            // An OK status can still carry an error in the body, which ParseError extracts; a null
            // error means full success.
            if (result.Status.Equals(System.Net.HttpStatusCode.OK))
            {
                error = Utility.ParseError(result.Text);
                if (error == null)
                {
                    MessageBox.Show("单据提交成功(已审核)");
                    this.DialogResult = DialogResult.OK;
                }
                else
                {
                    // Error "28" is treated as a submission that still succeeded: the user sees a
                    // notice and the dialog closes with OK. Any other error leaves the dialog open
                    // so the user can retry.
                    if (error.Error.Equals("28"))
                    {
                        MessageBox.Show("单据提交成功，须管理员审核才生效.");
                        this.DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        Utility.ShowError(error);
                    }
                }
            }
            else
            {
                Utility.ShowError(Utility.ParseError(result.Status));
            }
        }

        #endregion

        #region 按钮事件

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Opens the express input window for the one message built from the replacement rows. It
        /// refuses when no pieces are being exchanged.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            ExpressMessage message = ExportToPrint();
            // OrderNum is the string form of the long total from ExportToPrint, so it always
            // parses.
            if (int.Parse(message.OrderNum) <= 0)
            {
                MessageBox.Show("没有换货商品，无需打印");
                return;
            }
            List<ExpressMessage> messages = new List<ExpressMessage>();
            messages.Add(message);
            FrmExpressInput fei = new FrmExpressInput(messages);
            fei.ShowDialog(this);
        }

        /// <summary>
        /// Builds the express-label message from the logistics tab and the replacement rows.
        /// Returned goods are not included.
        /// </summary>
        private ExpressMessage ExportToPrint()
        {
            #region 订单信息
            ExpressMessage message = new ExpressMessage();

            message.ReceiverName = txtReceiverName.Text;
            message.ReceiverOrgan = txtReceiverOrgan.Text;
            message.ReceiverProvince = txtReceiverProvince.Text;
            message.ReceiverCity = txtReceiverCity.Text;
            message.ReceiverTown = txtReceiverTown.Text;
            message.ReceiverAddress = txtReceiverAddress.Text;
            // The site name is looked up from the city and town as typed.
            message.ReceiverSite = FrmImportTaobaoOrder.GetSiteName(message.ReceiverCity, message.ReceiverTown);
            message.ReceiverForepartAdd = message.ReceiverProvince + message.ReceiverCity + message.ReceiverTown;
            // The parts are joined without separators; for example, province "P", city "C", town
            // "T" and address "A" give "PCTA".
            message.ReceiverFullAddress = message.ReceiverProvince + message.ReceiverCity + message.ReceiverTown + message.ReceiverAddress;

            message.ReceiverZipcode = txtReceiverZipcode.Text;
            message.ReceiverTel = txtReceiverTel.Text;
            message.ReceiverMobile = txtReceiverMobile.Text;
            if (cmbShopMail.SelectedItem != null)
            {
                ShopMail mail = AppCache.GetShopMail(cmbShopMail.SelectedItem.ToString());
                if (mail != null)
                {
                    message.SenderName = mail.ContactMan;
                    message.SenderOrgan = mail.Name;

                    // The shop address is stored as up to four parts split by '|'. For example,
                    // "P|C|T|A" fills province, city, town and street, while "P|C" fills only
                    // province and city and leaves the rest unset.
                    string[] arr = mail.Address.Split('|');
                    if (arr.Length >= 1)
                    {
                        message.SenderProvince = arr[0];
                    }
                    if (arr.Length >= 2)
                    {
                        message.SenderCity = arr[1];
                    }
                    if (arr.Length >= 3)
                    {
                        message.SenderTown = arr[2];
                    }
                    // This runs even when fewer than three parts exist, so the city or town passed
                    // in may be unset.
                    message.SenderSite = FrmImportTaobaoOrder.GetSiteName(message.SenderCity, message.SenderTown);
                    if (arr.Length >= 4)
                    {
                        message.SenderAddress = arr[3];
                    }
                    message.SenderForepartAdd = message.SenderProvince + message.SenderCity + message.SenderTown;
                    message.SenderFullAddress = message.SenderProvince + message.SenderCity + message.SenderTown + message.SenderAddress;

                    message.SenderZipcode = mail.Postcode;
                    message.SenderTel = mail.Tel;
                    message.SenderMobile = mail.ContactTel;

                    
                    // SellerNick is set only when a shop mail record is found, but OrderNick is
                    // always set.
                    message.SellerNick = sellerNick;
                }
            }
            message.OrderNick = sellerNick;

            long totalNum = 0;
            double totalMoney = 0;

            StringBuilder exp1 = new StringBuilder();
            StringBuilder exp2 = new StringBuilder();
            StringBuilder exp3 = new StringBuilder();
            StringBuilder exp4 = new StringBuilder();
            StringBuilder exp5 = new StringBuilder();
            StringBuilder exp6 = new StringBuilder();
            StringBuilder exp7 = new StringBuilder();

            foreach (Control ctl in pnlRows.Controls)
            {
                MyControl.ReplaceGoodsRow row = ctl as MyControl.ReplaceGoodsRow;

                if ((row.Action == 1 || row.Action == 2) && row.ReplaceItem != null)
                {
                    // The piece count is cast to long, so a fractional Num such as 1.5 counts as 1
                    // in OrderNum.
                    totalNum += (long)row.ReplaceItem.Num;
                    totalMoney += row.ReplaceItem.DiscountMoney;

                    // exStyleCode switches to the SKU code only in SKU mode, while exStyleCode1
                    // uses the SKU code whenever one exists. Both fall back to the item code.
                    string exStyleCode = row.ReplaceItem.Code;
                    string exStyleCode1 = row.ReplaceItem.Code;
                    if (!string.IsNullOrEmpty(row.ReplaceItem.SkuCode))
                    {
                        if (Utility.EnableSkuMode)
                        {
                            exStyleCode = row.ReplaceItem.SkuCode;
                        }
                        exStyleCode1 = row.ReplaceItem.SkuCode;
                    }

                    // Outside SKU mode, the SKU name is parsed and shortened; in SKU mode, it is
                    // used as is.
                    string exSpecText = row.ReplaceItem.SkuName;
                    if (!Utility.EnableSkuMode)
                    {
                        exSpecText = MyControl.ReplaceGoodsRow.ToShortSpecText(DlgSelectProps.ParsePropFromString(row.ReplaceItem.SkuName));
                    }
                    // Seven variants of the goods text are built in the same loop, one line per
                    // replacement row, each ending with the exchanged count. exp2 and exp7 come
                    // out identical.
                    exp1.AppendLine(string.Format("{0} {1}(换{2}件)", exStyleCode, exSpecText, row.ReplaceItem.Num));
                    exp2.AppendLine(string.Format("{0} {1}(换{2}件)", exStyleCode1, exSpecText, row.ReplaceItem.Num));

                    exp3.AppendLine(string.Format("{0} {1}(换{2}件)", row.ReplaceItem.Name, exSpecText, row.ReplaceItem.Num));
                    exp4.AppendLine(string.Format("{0}(换{1}件)", exStyleCode1, row.ReplaceItem.Num));

                    exp5.AppendLine(string.Format("{0}(换{1}件)", exSpecText, row.ReplaceItem.Num));

                    exp6.AppendLine(string.Format("{0}(换{1}件)", row.ReplaceItem.Name, row.ReplaceItem.Num));
                    exp7.AppendLine(string.Format("{0} {1}(换{2}件)", exStyleCode1, exSpecText, row.ReplaceItem.Num));
                }
            }

            // The trade type is fixed, and the embedded trade object gets a fixed status and the
            // seller nickname.
            message.TradeType = "hh";
            message.OrderNum = totalNum.ToString();
            // OrderMoney carries the refund freight text, not a goods amount.
            message.OrderMoney = txtRefundFreight.Text;
            message.OrderWareExplain = exp1.ToString();
            message.OrderWareExplain1 = exp2.ToString();
            message.OrderWareExplain2 = exp3.ToString();
            message.OrderWareExplain3 = exp4.ToString();
            message.OrderWareExplain4 = exp5.ToString();
            message.OrderWareExplain5 = exp6.ToString();
            message.OrderWareExplain6 = exp7.ToString();

            message.Trade = new Top.Api.Domain.Trade();
            message.Trade.Status = "WAIT_BUYER_CONFIRM_GOODS";
            message.Trade.SellerNick = sellerNick;

            #endregion
            return message;
        }

        /// <summary>
        /// Builds a receipt for the replacement rows only, after DlgPrintReceipt has returned a
        /// title and printer.
        /// </summary>
        private void btnReceipt_Click(object sender, EventArgs e)
        {
            DlgPrintReceipt dpt = new DlgPrintReceipt();
            dpt.Shop = sellerNick;
            dpt.TotalCount = 1;
            DialogResult dr = dpt.ShowDialog(this);

            string strTitle = string.Empty;
            // Both OK and Yes lead to a receipt. OK prints straight to the chosen printer, and Yes
            // opens a preview, as passed to PrintReceipt.
            if (dr.Equals(DialogResult.OK) || dr.Equals(DialogResult.Yes))
            {
                strTitle = dpt.Title;

                ReceiptForm receiptForm = new ReceiptForm();
                receiptForm.Type = "换货";
                receiptForm.Title = strTitle;
                receiptForm.TradeId = string.Empty;
                // The creation, print and send times all share one formatted system time.
                receiptForm.CreateTime = AppCache.SystemTime.ToString("yyyy年M月d日 H:mm");
                receiptForm.PrintTime = receiptForm.CreateTime;
                receiptForm.SendedTime = receiptForm.CreateTime;
                receiptForm.PostFee = 0;
                // The payment shown is the refund freight, and the postage is zero.
                receiptForm.Payment = Utility.ParseDouble(txtRefundFreight.Text);

                receiptForm.BuyerRealName = txtReceiverName.Text;
                receiptForm.BuyerNickName = cmbCompany.Text;
                receiptForm.BuyerMobile = txtReceiverMobile.Text;
                receiptForm.BuyerPhone = txtReceiverTel.Text;
                receiptForm.BuyerAddress = txtReceiverProvince.Text + txtReceiverCity.Text + txtReceiverTown.Text + txtReceiverAddress.Text;
                receiptForm.BuyerZipcode = txtReceiverZipcode.Text;
                receiptForm.BuyerMessage = string.Empty;
                receiptForm.InvoiceName = txtReceiverOrgan.Text;
                receiptForm.SellerNickName = SellerNick;

                if (cmbShopMail.SelectedItem != null)
                {
                    ShopMail mail = AppCache.GetShopMail(cmbShopMail.SelectedItem.ToString());
                    if (mail != null)
                    {
                        receiptForm.SellerRealName = mail.ContactMan;
                        receiptForm.SellerMobile = mail.ContactTel;
                        receiptForm.SellerPhone = mail.Tel;
                        // The '|' separators are dropped, so the address parts run together.
                        receiptForm.SellerAddress = mail.Address.Replace("|", "");
                        receiptForm.SellerZipcode = mail.Postcode;
                        receiptForm.SellerOrgan = mail.Name;
                        // A QR code is added only when the shop has a non-blank website.
                        if (mail.Website.Trim().Length > 0)
                        {
                            receiptForm.QRCode = Utility.GetQrCodeBytes(mail.Website.Trim());
                        }
                    }
                }

                receiptForm.SellerShop = receiptForm.SellerOrgan;
                receiptForm.SellerNote = txtNode.Text;

                // The operator comes from the current ticket, not from the txtMaster box.
                receiptForm.Master = string.IsNullOrEmpty(Utility.Ticket.NickName) ? Utility.Ticket.UserName : Utility.Ticket.NickName;

                double totalNum = 0;
                double totalMoney = 0;
                double totalDiscountMoney = 0;

                foreach (Control ctl in pnlRows.Controls)
                {
                    MyControl.ReplaceGoodsRow row = ctl as MyControl.ReplaceGoodsRow;
                    // Same row test as Sum, so the receipt lists exactly the replacements counted
                    // in the total label.
                    if ((row.Action == 1 || row.Action == 2) && row.ReplaceItem != null)
                    {
                        ReceiptFormDetail detail = new ReceiptFormDetail();
                        detail.Code = row.ReplaceItem.ItemId.ToString();
                        detail.Name = "[换货]" + row.ReplaceItem.Name;
                        detail.LocalName = "[换货]" + row.ReplaceItem.Name;
                        detail.Num = row.ReplaceItem.Num;
                        detail.Price = row.ReplaceItem.Price;
                        detail.Money = detail.Price * detail.Num;
                        detail.DiscountFee = row.ReplaceItem.DiscountMoney;
                        detail.OutCode = row.ReplaceItem.Code;
                        detail.SkuOutCode = row.ReplaceItem.SkuCode;

                        string exSpecText = row.ReplaceItem.SkuName;
                        if (!Utility.EnableSkuMode)
                        {
                            exSpecText = MyControl.ReplaceGoodsRow.ToShortSpecText(DlgSelectProps.ParsePropFromString(row.ReplaceItem.SkuName));
                        }
                        detail.SpecProps = exSpecText;
                        detail.SkuName = exSpecText;
                        detail.Shelf = row.ReplaceItem.Shelf;

                        totalNum += detail.Num;
                        totalMoney += detail.Money;
                        // Adds list amount minus charged amount per line. For example, price 30
                        // times 2 pieces gives Money 60, and with DiscountFee 50 this adds 10 to
                        // Discount.
                        totalDiscountMoney += (detail.Money - detail.DiscountFee);

                        receiptForm.Items.Add(detail);
                    }
                }

                receiptForm.TotalNum = totalNum;
                receiptForm.TotalMoney = totalMoney;
                receiptForm.Discount = totalDiscountMoney;

                // The dialog's choice is only acted on here, once items exist; with no replacement
                // rows, a notice is shown instead.
                if (receiptForm.Items.Count > 0)
                {
                    PrintReceipt(strTitle, receiptForm, dpt.PrinterName, dr.Equals(DialogResult.OK));
                }
                else
                {
                    MessageBox.Show("没有换货商品，无需打印发货单");
                }
            }
        }

        /// <summary>
        /// Loads a report template and either prints it to the named printer or shows a preview.
        /// The report is disposed in every case.
        /// </summary>
        private void PrintReceipt(string title, ReceiptForm receiptForm, string printerName, bool printNow)
        {
            List<ReceiptForm> list = new List<ReceiptForm>();
            list.Add(receiptForm);

            FastReport.Report rpt = new FastReport.Report();
            // An organization-specific template is tried first, with the shared template as
            // fallback. If neither exists, a message is shown and nothing is printed.
            string fileName = System.Windows.Forms.Application.StartupPath + "/Reports/rptReceipt_" + Utility.Ticket.OrganId.ToString() + ".frx";
            if (!System.IO.File.Exists(fileName))
                fileName = System.Windows.Forms.Application.StartupPath + "/Reports/rptReceipt.frx";
            if (!System.IO.File.Exists(fileName))
            {
                MessageBox.Show("无法加载报表文件");
                return;
            }

            // The single receipt is registered under the name "ReceiptForm", which the template
            // binds to.
            rpt.Load(fileName);
            rpt.RegisterData(list, "ReceiptForm");
            try
            {
                // Printing needs Prepare first and PrintPrepared with explicit printer settings,
                // while Show handles preparing itself.
                if (printNow)
                {
                    rpt.Prepare();
                    System.Drawing.Printing.PrinterSettings settings = new System.Drawing.Printing.PrinterSettings();
                    settings.PrinterName = printerName;
                    rpt.PrintPrepared(settings);
                }
                else
                {
                    rpt.Show();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("显示报表时错误：" + ex.Message);
            }
            finally
            {
                rpt.Dispose();
            }
        }



        #endregion

        #region 往来单位操作

        /// <summary>
        /// Starts a background load of logistics companies. A call made while a load is running
        /// only writes a log line and returns, so requests never overlap.
        /// </summary>
        public void LoadCompanyData()
        {
            if ((requestCompanyWorker != null) && requestCompanyWorker.IsBusy)
            {
                Utility.WriteLine("正在加载，请等待...");
                return;
            }
            if (requestCompanyWorker == null)
            {
                requestCompanyWorker = new BackgroundWorker();
                requestCompanyWorker.DoWork += new DoWorkEventHandler(requestCompanyWorker_DoWork);
                requestCompanyWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(requestCompanyWorker_RunWorkerCompleted);
            }
            requestCompanyWorker.RunWorkerAsync();
        }

        private void requestCompanyWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // FrmImportTaobaoOrder.LoadLogisticsCompanys runs on the worker thread, and its list
            // becomes the result.
            e.Result = FrmImportTaobaoOrder.LoadLogisticsCompanys();
        }

        private void requestCompanyWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The cache and the combo are updated only when the dialog is still open and the load
            // succeeded with a result. A failed load leaves the cache empty, so the next dialog
            // tries again.
            if (!this.IsDisposed)
            {
                if (e.Error == null && e.Result != null)
                {
                    // Storing the list in the shared cache lets later dialogs bind at construction
                    // without a request.
                    AppCache.LogisticsCompanyList = e.Result as List<LogisticsCompany>;
                    BindLogisticsCompany();
                }
            }
        }

        /// <summary>
        /// Lists only the enabled companies from the cache, by name. Clearing the text afterwards
        /// means no company is preselected.
        /// </summary>
        private void BindLogisticsCompany()
        {
            cmbLogisticsCompany.Items.Clear();
            foreach (LogisticsCompany company in AppCache.EnableLogisticsCompanyList)
            {
                cmbLogisticsCompany.Items.Add(company.Name);
            }
            cmbLogisticsCompany.Text = string.Empty;
        }

        #endregion
    }
}
