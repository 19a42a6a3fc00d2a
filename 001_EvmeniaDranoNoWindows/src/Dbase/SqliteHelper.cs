using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;

namespace Evmenia.DranoNo.Windows.Dbase
{
    /// <summary>
    /// 本地数据库（程序目录 Data\DranoNo.db）：建表与执行 SQL，参数按 ? 的顺序绑定
    /// </summary>
    public class SqliteHelper
    {
        /// <summary>
        /// 访问数据库文件时持有的锁（可重入）
        /// </summary>
        public static readonly object locker = new object();

        private static readonly string DatabaseFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "DranoNo.db");

        // 交易状态、同步时间、淘宝交易/子订单/优惠/退款、电子面单号；BOOLEAN 列读出为 bool，时间戳列为 INTEGER
        private const string CreateTables = @"
CREATE TABLE IF NOT EXISTS TopTrade (RecordId INTEGER PRIMARY KEY AUTOINCREMENT, SellerNick TEXT, TradeId INTEGER, BuyerNick TEXT,
  CreateTime INTEGER, ModifyTime INTEGER, IsExpress INTEGER, ExpressTime INTEGER, IsReceipt INTEGER, ReceiptTime INTEGER,
  IsSendWare INTEGER, ExpressCompany TEXT, ExpressCode TEXT, SendWareTime INTEGER, IsTakeOut INTEGER, StockFormId INTEGER,
  TakeOutTime INTEGER, LastUpdate INTEGER, Changed INTEGER);
CREATE INDEX IF NOT EXISTS TopTrade_TradeId ON TopTrade(TradeId);
CREATE TABLE IF NOT EXISTS TopTradeLastTime (Nick TEXT PRIMARY KEY, LastTradeCreated INTEGER, LastTradeModified INTEGER,
  TopTradeStatusLastUpdated INTEGER);
CREATE TABLE IF NOT EXISTS TbTrade (tid INTEGER, seller_nick TEXT, buyer_nick TEXT, num INTEGER, num_iid INTEGER, status TEXT,
  type TEXT, price TEXT, seller_cod_fee TEXT, discount_fee TEXT, point_fee INTEGER, has_post_fee BOOLEAN, total_fee TEXT,
  is_lgtype BOOLEAN, is_brand_sale BOOLEAN, is_force_wlb BOOLEAN, lg_aging TEXT, lg_aging_type TEXT, created TEXT, pay_time TEXT,
  modified TEXT, end_time TEXT, buyer_message TEXT, alipay_id INTEGER, alipay_no TEXT, seller_memo TEXT, seller_flag INTEGER,
  invoice_name TEXT, invoice_type TEXT, buyer_area TEXT, buyer_email TEXT, has_yfx BOOLEAN, yfx_fee TEXT, yfx_type TEXT,
  has_buyer_message BOOLEAN, area_id TEXT, credit_card_fee TEXT, step_trade_status TEXT, step_paid_fee TEXT, send_time TEXT,
  shipping_type TEXT, buyer_cod_fee TEXT, express_agency_fee TEXT, adjust_fee TEXT, buyer_obtain_point_fee INTEGER, cod_fee TEXT,
  trade_from TEXT, cod_status TEXT, can_rate BOOLEAN, commission_fee TEXT, trade_memo TEXT, buyer_rate BOOLEAN, trade_source TEXT,
  seller_can_rate BOOLEAN, is_part_consign BOOLEAN, is_daixiao BOOLEAN, real_point_fee INTEGER, payment TEXT, seller_rate BOOLEAN,
  post_fee TEXT, buyer_alipay_no TEXT, receiver_city TEXT, receiver_district TEXT, receiver_name TEXT, receiver_state TEXT,
  receiver_address TEXT, receiver_zip TEXT, receiver_mobile TEXT, receiver_phone TEXT, consign_time TEXT, received_payment TEXT,
  is_3D BOOLEAN, service_tags TEXT, available_confirm_fee TEXT);
CREATE INDEX IF NOT EXISTS TbTrade_tid ON TbTrade(tid);
CREATE INDEX IF NOT EXISTS TbTrade_seller_nick ON TbTrade(seller_nick, created);
CREATE TABLE IF NOT EXISTS TbOrder (oid INTEGER PRIMARY KEY, tid INTEGER, seller_nick TEXT, status TEXT, title TEXT, price TEXT,
  num_iid INTEGER, item_meal_id TEXT, sku_id TEXT, num INTEGER, outer_sku_id TEXT, total_fee TEXT, payment TEXT, discount_fee TEXT,
  adjust_fee TEXT, sku_properties_name TEXT, refund_id INTEGER, is_oversold BOOLEAN, end_time TEXT, consign_time TEXT,
  shipping_type TEXT, bind_oid INTEGER, logistics_company TEXT, invoice_no TEXT, is_daixiao BOOLEAN, divide_order_fee TEXT,
  part_mjz_discount TEXT, store_code TEXT, item_meal_name TEXT, pic_path TEXT, refund_status TEXT, outer_iid TEXT,
  buyer_rate BOOLEAN, seller_rate BOOLEAN, seller_type TEXT, cid INTEGER, manual BOOLEAN);
CREATE INDEX IF NOT EXISTS TbOrder_tid ON TbOrder(tid);
CREATE TABLE IF NOT EXISTS TbPromotion (tid INTEGER, promotion_name TEXT, discount_fee TEXT, gift_item_name TEXT,
  gift_item_id TEXT, gift_item_num TEXT, promotion_id TEXT);
CREATE INDEX IF NOT EXISTS TbPromotion_tid ON TbPromotion(tid);
CREATE TABLE IF NOT EXISTS TbRefund (refund_id INTEGER PRIMARY KEY, tid INTEGER, oid INTEGER, seller_nick TEXT, buyer_nick TEXT,
  status TEXT, order_status TEXT, good_status TEXT, title TEXT, num INTEGER, price TEXT, total_fee TEXT, refund_fee TEXT,
  reason TEXT, ""desc"" TEXT, sid TEXT, company_name TEXT, created TEXT, modified TEXT, good_return_time TEXT);
CREATE INDEX IF NOT EXISTS TbRefund_seller_nick ON TbRefund(seller_nick, created);
CREATE TABLE IF NOT EXISTS WlbWaybillCodeV2 (RecordId INTEGER PRIMARY KEY AUTOINCREMENT, CP TEXT, WaybillCode TEXT,
  SellerNick TEXT, OrderId TEXT, PackageId TEXT, Branch TEXT, ProductType TEXT, ShippingCode TEXT, ShippingName TEXT,
  ConsigneeCode TEXT, ConsigneeName TEXT, ShortAddress TEXT, Province TEXT, City TEXT, Town TEXT, Address TEXT, Status INTEGER,
  Created INTEGER, Printed INTEGER, Weight DECIMAL, Freight DECIMAL, PackageCenterCode TEXT, PackageCenterName TEXT);
CREATE INDEX IF NOT EXISTS WlbWaybillCodeV2_Code ON WlbWaybillCodeV2(CP, WaybillCode);";

        /// <summary>
        /// 打开（不存在时新建）本地数据库并建好缺少的表
        /// </summary>
        public SqliteHelper()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(DatabaseFile));
            ExecuteNonQuery(CreateTables, null);
        }

        /// <summary>
        /// 返回未打开的连接
        /// </summary>
        public static SQLiteConnection GetSQLiteConnection()
        {
            return new SQLiteConnection("Data Source=" + DatabaseFile + ";Version=3;");
        }

        /// <summary>
        /// 设置命令并按顺序添加参数；连接未打开时打开
        /// </summary>
        public static void PrepareCommand(SQLiteCommand cmd, SQLiteConnection connection, string sql, params object[] args)
        {
            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
            }
            cmd.Connection = connection;
            cmd.CommandText = sql;
            cmd.CommandType = CommandType.Text;
            cmd.Parameters.Clear();
            if (args != null)
            {
                foreach (object arg in args)
                {
                    cmd.Parameters.AddWithValue(string.Empty, arg);
                }
            }
        }

        public static int ExecuteNonQuery(string sql, params object[] args)
        {
            lock (locker)
            {
                using (SQLiteConnection connection = GetSQLiteConnection())
                using (SQLiteCommand cmd = new SQLiteCommand())
                {
                    PrepareCommand(cmd, connection, sql, args);
                    return cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// 无结果行时返回 null
        /// </summary>
        public static object ExecuteScalar(string sql, params object[] args)
        {
            lock (locker)
            {
                using (SQLiteConnection connection = GetSQLiteConnection())
                using (SQLiteCommand cmd = new SQLiteCommand())
                {
                    PrepareCommand(cmd, connection, sql, args);
                    return cmd.ExecuteScalar();
                }
            }
        }

        public static int ExecuteNonQueryBatch(List<string> sqls, List<object[]> args)
        {
            lock (locker)
            {
                using (SQLiteConnection connection = GetSQLiteConnection())
                {
                    connection.Open();
                    return ExecuteNonQueryBatch(connection, sqls, args);
                }
            }
        }

        /// <summary>
        /// 在一个事务中依次执行，返回受影响的总行数
        /// </summary>
        public static int ExecuteNonQueryBatch(SQLiteConnection connection, List<string> sqls, List<object[]> args)
        {
            int total = 0;
            using (SQLiteTransaction transaction = connection.BeginTransaction())
            using (SQLiteCommand cmd = new SQLiteCommand())
            {
                for (int i = 0; i < sqls.Count; i++)
                {
                    PrepareCommand(cmd, connection, sqls[i], args[i]);
                    cmd.Transaction = transaction;
                    total += cmd.ExecuteNonQuery();
                }
                transaction.Commit();
            }
            return total;
        }

        public static bool ExistTable(string tableName)
        {
            return ExecuteScalar("SELECT name FROM sqlite_master WHERE type='table' AND name=?", tableName) != null;
        }

        private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).ToLocalTime();

        /// <summary>
        /// 本地时间转为自 1970-01-01（本地）起的毫秒数
        /// </summary>
        public static long ParseTimeStamp(DateTime time)
        {
            return (long)(time - Epoch).TotalMilliseconds;
        }

        public static DateTime ParseDateTime(long timeStamp)
        {
            return Epoch.AddMilliseconds(timeStamp);
        }
    }
}
