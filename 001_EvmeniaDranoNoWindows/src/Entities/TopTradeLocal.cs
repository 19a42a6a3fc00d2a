/*
 * Holds one trade's shipping, receipt and stock-out status as a local record that can be filled
 * from a database row or from and to a TopTradeStatus. PopulateTopTradeFromIDataReader reads each
 * non-null column of the reader's current row and routes it by column name through the string
 * indexer, which converts the raw value and sets the matching property. The two Parse overloads
 * copy all eighteen properties across, one per direction, and Clone makes an independent copy.
 */
using System;
using System.Data;
using Evmenia.DranoNo.DataProviders.Entities;

namespace Evmenia.DranoNo.Windows.Entities
{
    public class TopTradeLocal
    {
        private int recordId = 0;
        private string sellerNick = string.Empty;
        private long tradeId = 0;
        private string buyerNick = string.Empty;
        /// <summary>
        /// CreateTime, ModifyTime and LastUpdate start at the local clock reading taken when the
        /// object is built, so a row that lacks these columns keeps that construction time.
        /// </summary>
        private DateTime createTime = DateTime.Now;
        private DateTime modifyTime = DateTime.Now;
        private int isExpress = 0;
        /// <summary>
        /// The 1970-01-01 literal has unspecified kind, so ToLocalTime treats it as UTC and shifts
        /// it by the local offset. At UTC+8, for example, the default becomes 1970-01-01 08:00, not
        /// midnight.
        /// </summary>
        private DateTime expressTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
        private int isReceipt = 0;
        private DateTime receiptTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
        private int isSendWare = 0;
        private string expressCompany = string.Empty;
        private string expressCode = string.Empty;
        private DateTime sendWareTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
        private int isTakeOut = 0;
        private int stockFormId = 0;
        private DateTime takeOutTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
        private DateTime lastUpdate = DateTime.Now;


        public DateTime LastUpdate { get { return lastUpdate; } set { lastUpdate = value; } }

        public int RecordId { get { return recordId; } set { recordId = value; } }
        

        public string SellerNick { get { return sellerNick; } set { sellerNick = value; } }

        public long TradeId { get { return tradeId; } set { tradeId = value; } }

        public string BuyerNick { get { return buyerNick; } set { buyerNick = value; } }

        public DateTime CreateTime { get { return createTime; } set { createTime = value; } }

        public DateTime ModifyTime { get { return modifyTime; } set { modifyTime = value; } }

        public int IsExpress { get { return isExpress; } set { isExpress = value; } }


        public DateTime ExpressTime { get { return expressTime; } set { expressTime = value; } }

        public int IsReceipt { get { return isReceipt; } set { isReceipt = value; } }

        public DateTime ReceiptTime { get { return receiptTime; } set { receiptTime = value; } }

        public int IsSendWare { get { return isSendWare; } set { isSendWare = value; } }

        public string ExpressCompany { get { return expressCompany; } set { expressCompany = value; } }

        public string ExpressCode { get { return expressCode; } set { expressCode = value; } }

        public DateTime SendWareTime { get { return sendWareTime; } set { sendWareTime = value; } }

        public int IsTakeOut { get { return isTakeOut; } set { isTakeOut = value; } }

        public int StockFormId { get { return stockFormId; } set { stockFormId = value; } }

        public DateTime TakeOutTime { get { return takeOutTime; } set { takeOutTime = value; } }

        public TopTradeLocal()
        {}

        /// <summary>
        /// Name-based access used for column mapping; the name is lower-cased, so "TradeId",
        /// "tradeid" and "TRADEID" all reach the same property, and a null name throws before any
        /// case is tested.
        /// </summary>
        public object this[string propertyName]
        {
            get
            {
                switch (propertyName.ToLower())
                {
                    case "recordid": return RecordId;
                    case "sellernick": return SellerNick;
                    case "tradeid": return TradeId;
                    case "buyernick": return BuyerNick;
                    case "createtime": return CreateTime;
                    case "modifytime": return ModifyTime;
                    case "isexpress": return IsExpress;
                    case "expresstime": return ExpressTime;
                    case "isreceipt": return IsReceipt;
                    case "receipttime": return ReceiptTime;
                    case "issendware": return IsSendWare;
                    case "expresscompany": return ExpressCompany;
                    case "expresscode": return ExpressCode;
                    case "sendwaretime": return SendWareTime;
                    case "istakeout": return IsTakeOut;
                    case "stockformid": return StockFormId;
                    case "takeouttime": return TakeOutTime;
                    case "lastupdate": return LastUpdate;
                    // Unknown names read as null rather than throwing, so a caller cannot tell an
                    // unmatched name from a property whose value is null.
                    default: return null;
                }
            }
            set
            {
                // Names that match no case fall through the switch, so the assignment is silently
                // ignored and the object is left unchanged.
                switch (propertyName.ToLower())
                {
                    // Integer and string properties go through Convert, which accepts any
                    // convertible value, such as a boxed long 5 or the string "5", and gives 5.
                    case "recordid": RecordId = Convert.ToInt32(value);
                        break;
                    case "sellernick": SellerNick = Convert.ToString(value);
                        break;
                    case "tradeid": TradeId = Convert.ToInt64(value);
                        break;
                    case "buyernick": BuyerNick = Convert.ToString(value);
                        break;
                    // Every date property is set with an unboxing cast, so the value must be a
                    // boxed long exactly. A boxed int, a string or the DateTime the getter returns
                    // throws InvalidCastException, and SqliteHelper.ParseDateTime turns the long
                    // into the stored DateTime.
                    case "createtime": CreateTime = Evmenia.DranoNo.Windows.Dbase.SqliteHelper.ParseDateTime((long)value);
                        break;
                    case "modifytime": ModifyTime = Evmenia.DranoNo.Windows.Dbase.SqliteHelper.ParseDateTime((long)value);
                        break;
                    case "isexpress": IsExpress = Convert.ToInt32(value);
                        break;
                    case "expresstime": ExpressTime = Evmenia.DranoNo.Windows.Dbase.SqliteHelper.ParseDateTime((long)value);
                        break;
                    case "isreceipt": IsReceipt = Convert.ToInt32(value);
                        break;
                    case "receipttime": ReceiptTime = Evmenia.DranoNo.Windows.Dbase.SqliteHelper.ParseDateTime((long)value);
                        break;
                    case "issendware": IsSendWare = Convert.ToInt32(value);
                        break;
                    case "expresscompany": ExpressCompany = Convert.ToString(value);
                        break;
                    case "expresscode": ExpressCode = Convert.ToString(value);
                        break;
                    case "sendwaretime": SendWareTime = Evmenia.DranoNo.Windows.Dbase.SqliteHelper.ParseDateTime((long)value);
                        break;
                    case "istakeout": IsTakeOut = Convert.ToInt32(value);
                        break;
                    case "stockformid": StockFormId = Convert.ToInt32(value);
                        break;
                    case "takeouttime": TakeOutTime = Evmenia.DranoNo.Windows.Dbase.SqliteHelper.ParseDateTime((long)value);
                        break;
                    case "lastupdate": LastUpdate = Evmenia.DranoNo.Windows.Dbase.SqliteHelper.ParseDateTime((long)value);
                        break;
                }
            }
        }

        /// <summary>
        /// MemberwiseClone copies every field, and each field is a value type or an immutable
        /// string, so later changes to the copy never reach the original.
        /// </summary>
        public TopTradeLocal Clone()
        {
            return this.MemberwiseClone() as TopTradeLocal;
        }

        /// <summary>
        /// The reader must already be positioned on a row. Each column is matched to a property by
        /// its name through the indexer, with case ignored.
        /// </summary>
        public static TopTradeLocal PopulateTopTradeFromIDataReader(IDataReader dr)
        {
            TopTradeLocal item = new TopTradeLocal();
            // Columns are visited by ordinal; a column whose name matches no property is skipped
            // by the indexer, and a repeated name lets the later column win.
            for (int i = 0; i < dr.FieldCount; i++)
            {
                // DBNull columns are never passed to the setter, so those properties keep their
                // constructor defaults: zero, empty string, construction time or the 1970 local
                // default.
                if (dr[i] != DBNull.Value) item[dr.GetName(i)] = dr[i];
            }

            return item;
        }

        /// <summary>
        /// Builds a fresh local record from a TopTradeStatus by direct assignment; the dates are
        /// copied as DateTime values with no ParseDateTime step, and a null argument throws
        /// NullReferenceException.
        /// </summary>
        public static TopTradeLocal Parse(TopTradeStatus remote)
        {
            TopTradeLocal local = new TopTradeLocal();

            local.RecordId = remote.RecordId;
            local.SellerNick = remote.SellerNick;
            local.TradeId = remote.TradeId;
            local.BuyerNick = remote.BuyerNick;
            local.CreateTime = remote.CreateTime;
            local.ModifyTime = remote.ModifyTime;
            local.IsExpress = remote.IsExpress;
            local.ExpressTime = remote.ExpressTime;
            local.IsReceipt = remote.IsReceipt;
            local.ReceiptTime = remote.ReceiptTime;
            local.IsSendWare = remote.IsSendWare;
            local.ExpressCompany = remote.ExpressCompany;
            local.ExpressCode = remote.ExpressCode;
            local.SendWareTime = remote.SendWareTime;
            local.IsTakeOut = remote.IsTakeOut;
            local.StockFormId = remote.StockFormId;
            local.TakeOutTime = remote.TakeOutTime;
            local.LastUpdate = remote.LastUpdate;
            return local;
        }

        /// <summary>
        /// Copies the same eighteen properties in the opposite direction, so a record sent through
        /// both overloads comes back with equal values.
        /// </summary>
        public static TopTradeStatus Parse(TopTradeLocal local)
        {
            TopTradeStatus remote = new TopTradeStatus();

            remote.RecordId = local.RecordId;
            remote.SellerNick = local.SellerNick;
            remote.TradeId = local.TradeId;
            remote.BuyerNick = local.BuyerNick;
            remote.CreateTime = local.CreateTime;
            remote.ModifyTime = local.ModifyTime;
            remote.IsExpress = local.IsExpress;
            remote.ExpressTime = local.ExpressTime;
            remote.IsReceipt = local.IsReceipt;
            remote.ReceiptTime = local.ReceiptTime;
            remote.IsSendWare = local.IsSendWare;
            remote.ExpressCompany = local.ExpressCompany;
            remote.ExpressCode = local.ExpressCode;
            remote.SendWareTime = local.SendWareTime;
            remote.IsTakeOut = local.IsTakeOut;
            remote.StockFormId = local.StockFormId;
            remote.TakeOutTime = local.TakeOutTime;
            remote.LastUpdate = local.LastUpdate;

            return remote;
        }
    }
}
