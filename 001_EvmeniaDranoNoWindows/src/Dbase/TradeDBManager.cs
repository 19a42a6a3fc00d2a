/*
 * Keeps a local SQLite copy of order records in the TopTrade table, each with its express-slip,
 * receipt, shipped and stock-out flags, plus one TopTradeLastTime row per nick that holds sync
 * timestamps. All times go through SqliteHelper.ParseTimeStamp into long values, and
 * GetTopTradeStatusLastUpdated reads them back with ParseDateTime. Every local edit stamps
 * LastUpdate with AppCache.SystemTime and sets Changed=1. GetChangedList collects those flagged
 * rows for upload, and SetChangedHadUploaded clears the flag for rows older than a cutoff.
 * CreateOrUpdate merges incoming TopTradeStatus records by comparing LastUpdate values, so
 * whichever side is newer wins. Methods that use a data reader hold SqliteHelper.locker for as
 * long as the connection is open; the others go through SqliteHelper's Execute helpers.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SQLite;
using Evmenia.DranoNo.Windows.Entities;
using Evmenia.DranoNo.DataProviders.Entities;

namespace Evmenia.DranoNo.Windows.Dbase
{
    /* *
     * 淘宝订单本地数据库管理器
     * */
    public class TradeDBManager
    {
        //等待提交到淘宝的订单状态列表
        private static List<String> waitSubmitTradeStatusList = new List<String>();
        /// <summary>
        /// The lock covers only fetching the list reference in the getter; callers get back the
        /// shared list itself and then read or change it outside the lock.
        /// </summary>
        private static object waitSubmitTradeStatusLocker = new object();
        public static List<String> WaitSubmitTradeStatusList
        {
            get
            {
                lock (waitSubmitTradeStatusLocker)
                {
                    return TradeDBManager.waitSubmitTradeStatusList;
                }
            }

        }
        /* *
         * 查询交易是否存在，不存在就返回0
         * */
        public static int FindTrade(long tradeId)
        {
            // Returns the row's RecordId. A null scalar result is treated as "no such trade" and
            // mapped to 0, which is how CreateTrade reports a failed insert.
            String sql = "SELECT RecordId FROM TopTrade WHERE TradeId=?";
            Object obj = SqliteHelper.ExecuteScalar(sql, new Object[] { tradeId });
            if (obj == null)
            {
                return 0;
            }
            else
            {
                // The value is converted through its string form, so the stored RecordId must fit
                // in an int.
                return int.Parse(obj.ToString());
            }
        }
        /* *
         * 获取交易LastUpdate字段的值，不存在就返回0
         * */
        public static long FindTradeLastUpdate(long tradeId)
        {
            // CreateOrUpdate uses this 0 result to choose between inserting a new row and
            // comparing versions.
            String sql = "SELECT LastUpdate FROM TopTrade WHERE TradeId=?";
            Object obj = SqliteHelper.ExecuteScalar(sql, new Object[] { tradeId });
            if (obj == null)
            {
                return 0;
            }
            else
            {
                return long.Parse(obj.ToString());
            }
        }
        /* *
         * 获取指定的交易订单
         * */
        public static TopTradeLocal GetTrade(long tradeId)
        {
            String sql = "SELECT * FROM TopTrade WHERE TradeId=?";

            // The lock is held from opening the connection until the row has been copied into an
            // object, so no other locked database work can interleave with the read.
            SQLiteCommand cmd = new SQLiteCommand();
            lock (SqliteHelper.locker)
            {
                using (SQLiteConnection conn = SqliteHelper.GetSQLiteConnection())
                {
                    SqliteHelper.PrepareCommand(cmd, conn, sql, new object[] { tradeId });
                    IDataReader idr = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                    // A caller always gets an object back, never null. When no row matches, the
                    // result is a default TopTradeLocal that carries only the requested TradeId.
                    TopTradeLocal trade = new TopTradeLocal();
                    trade.TradeId = tradeId;
                    if (idr.Read())
                    {
                        trade = TopTradeLocal.PopulateTopTradeFromIDataReader(idr);
                    }

                    idr.Close();
                    conn.Close();

                    return trade;
                }
            }
        }

        /* *
         * 新建交易订单
         * */
        public static int CreateTrade(String sellerNick, long tradeId, String buyerNick, String createTime, String modifyTime)
        {
            //开始时间
            DateTime timeCreated = AppCache.SystemTime;
            DateTime timeModified = AppCache.SystemTime; ;

            // A null time string falls back to the current system time. A non-null string must be
            // parseable by DateTime.Parse, or the method throws before anything is inserted.
            if (createTime != null)
            {
                timeCreated = DateTime.Parse(createTime);
            }
            if (modifyTime != null)
            {
                timeModified = DateTime.Parse(modifyTime);
            }

            // A new row starts with all four status flags at 0 and Changed=0, so a freshly created
            // trade is not queued for upload until one of the Set methods marks it.
            String sql = "INSERT INTO TopTrade(SellerNick, TradeId, BuyerNick, CreateTime, ModifyTime, IsExpress, IsReceipt, IsSendWare, IsTakeOut, LastUpdate, Changed) VALUES(?,?,?,?,?,0,0,0,0,?,0)";
            int row = SqliteHelper.ExecuteNonQuery(sql, new Object[] { sellerNick, tradeId, buyerNick, SqliteHelper.ParseTimeStamp(timeCreated), SqliteHelper.ParseTimeStamp(timeModified), SqliteHelper.ParseTimeStamp(AppCache.SystemTime) });
           
            // The new RecordId is looked up again by TradeId. The method returns 0 when the insert
            // affected no rows.
            if (row > 0)
            {
                return FindTrade(tradeId);
            }
            return 0;
        }

        /* *
         * 批量创建或者更新交易的状态数据
         * */
        public static int CreateOrUpdate(List<TopTradeStatus> topTradeStatusList)
        {
            // The two lists are kept in step: the statement at index i of sqlList runs with the
            // parameters at index i of paramsList.
            List<String> sqlList = new List<String>();
            List<Object[]> paramsList = new List<object[]>();
            
            foreach (TopTradeStatus trade in topTradeStatusList)
            {
                //检查当前状态数据库中有没有这个订单
                long lastUpdate=FindTradeLastUpdate(trade.TradeId);
                // Every lookup sees the database as it was before this batch runs. If a TradeId
                // appears twice in the input list, both entries count as absent and both get
                // INSERT statements.
                if (lastUpdate <= 0)//没有就创建
                {
                    // Inserted rows copy every status field from the incoming record and get
                    // Changed=0, because the data already came from the remote side.
                    sqlList.Add("INSERT INTO TopTrade(SellerNick,TradeId,BuyerNick,CreateTime,ModifyTime,IsExpress,ExpressTime,IsReceipt,ReceiptTime,IsSendWare,ExpressCompany,ExpressCode,SendWareTime,IsTakeOut,StockFormId,TakeOutTime,LastUpdate,Changed) VALUES(?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,0)");
                    paramsList.Add(
                        new Object[] { trade.SellerNick , trade.TradeId , 
                            trade.BuyerNick , SqliteHelper.ParseTimeStamp(trade.CreateTime) , 
                            SqliteHelper.ParseTimeStamp(trade.ModifyTime) , trade.IsExpress , 
                            SqliteHelper.ParseTimeStamp(trade.ExpressTime) , trade.IsReceipt , 
                            SqliteHelper.ParseTimeStamp(trade.ReceiptTime) , trade.IsSendWare , 
                            trade.ExpressCompany , trade.ExpressCode , 
                            SqliteHelper.ParseTimeStamp(trade.SendWareTime) , trade.IsTakeOut , 
                            trade.StockFormId , SqliteHelper.ParseTimeStamp(trade.TakeOutTime) , 
                            SqliteHelper.ParseTimeStamp(trade.LastUpdate)});
                }//有就比较
                else
                {
                    // The incoming time is converted to the same long scale as the stored column
                    // before comparing. For example, with a stored value of 100: incoming 150
                    // overwrites the local fields, incoming 80 marks the row Changed=1 so the
                    // local state gets pushed, and incoming 100 queues nothing.
                    long topLastUpdate=SqliteHelper.ParseTimeStamp(trade.LastUpdate);
                    //待更新版本较新
                    if (lastUpdate < topLastUpdate)
                    {
                        // The remote record is newer, so all of its status fields replace the
                        // local ones, LastUpdate takes the remote value, and Changed is reset to
                        // 0.
                        sqlList.Add("UPDATE TopTrade SET IsExpress=?,ExpressTime=?,IsReceipt=?,ReceiptTime=?,IsSendWare=?,ExpressCompany=?,ExpressCode=?,SendWareTime=?,IsTakeOut=?,StockFormId=?,TakeOutTime=?,LastUpdate=?,Changed=0 WHERE TradeId=?");
                        paramsList.Add(
                            new Object[] { trade.IsExpress , 
                                SqliteHelper.ParseTimeStamp(trade.ExpressTime) , trade.IsReceipt , 
                                SqliteHelper.ParseTimeStamp(trade.ReceiptTime) , trade.IsSendWare , 
                                trade.ExpressCompany , trade.ExpressCode , 
                                SqliteHelper.ParseTimeStamp(trade.SendWareTime) , trade.IsTakeOut , 
                                trade.StockFormId , SqliteHelper.ParseTimeStamp(trade.TakeOutTime) , topLastUpdate,
                                trade.TradeId }
                            );
                    }
                    else if (lastUpdate > topLastUpdate)//本地数据较新
                    {
                        //则设置Changed=1
                        sqlList.Add("UPDATE TopTrade SET Changed=1 WHERE TradeId=?");
                        paramsList.Add(
                            new Object[] { trade.TradeId }
                            );
                    }
                }
            }
            // Returns 0 without touching the database when the input list is empty or no entry
            // needed a write.
            if (sqlList.Count > 0)
                return SqliteHelper.ExecuteNonQueryBatch(sqlList, paramsList);
            return 0;
        }
        /* *
         * 根据交易号列表批量获取交易订单
         * */
        public static List<TopTradeLocal> GetTrades(List<long> tradeIds)
        {
            // Builds the IN list from the ids, for example [5, 7] becomes "5,7". The ids are
            // longs, so the inlined text is only digits, signs and commas. Matching rows come back
            // in database order, and ids with no row are simply left out.
            StringBuilder sb = new StringBuilder();
            foreach (long tradeId in tradeIds)
            {
                if (sb.Length > 0)
                {
                    sb.Append(",");
                }
                sb.Append(tradeId);
            }
            String sql = "SELECT * FROM TopTrade WHERE TradeId in (" + sb + ")";
            SQLiteCommand cmd = new SQLiteCommand();
            lock (SqliteHelper.locker)
            {
                using (SQLiteConnection conn = SqliteHelper.GetSQLiteConnection())
                {
                    SqliteHelper.PrepareCommand(cmd, conn, sql, null);
                    IDataReader idr = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                    List<TopTradeLocal> tradeList = new List<TopTradeLocal>();

                    while (idr.Read())
                    {
                        tradeList.Add(TopTradeLocal.PopulateTopTradeFromIDataReader(idr));
                    }
                    
                    idr.Close();
                    conn.Close();
                    return tradeList;
                }
            }
        }
        /* *
         * 设置已打印快递单
         * */
        public static Boolean SetPrintedExpress(long tradeId, Boolean yes)
        {
            //只能从未打印状态变为已打印状态，不允许相反操作
            if (!yes)
                return false;
            // Sets the flag to 1, stamps ExpressTime and LastUpdate with the current time, and
            // sets Changed=1 so the trade is queued for upload. Returns true only if a row with
            // that TradeId exists.
            String sql = "UPDATE TopTrade SET IsExpress=?, ExpressTime=?, LastUpdate=?,Changed=1 WHERE TradeId=?";

            // The guard above means yes is always true here, so the flag written is always 1.
            int row = SqliteHelper.ExecuteNonQuery(sql, new Object[] { yes ? 1 : 0, SqliteHelper.ParseTimeStamp(AppCache.SystemTime), SqliteHelper.ParseTimeStamp(AppCache.SystemTime), tradeId });

            if (row > 0)
            {
                return true;
            }
            return false;            
        }
        //设置未打印快递单
        public static Boolean SetUnPrintedExpress(long tradeId)
        {
            // Clears IsExpress, but ExpressTime is set to the current time rather than emptied.
            // Changed=1 queues this reversal for upload as well.
            String sql = "UPDATE TopTrade SET IsExpress=?, ExpressTime=?, LastUpdate=?,Changed=1 WHERE TradeId=?";

            int row = SqliteHelper.ExecuteNonQuery(sql, new Object[] { 0, SqliteHelper.ParseTimeStamp(AppCache.SystemTime), SqliteHelper.ParseTimeStamp(AppCache.SystemTime), tradeId });

            if (row > 0)
            {
                return true;
            }
            return false;
        }

        /* *
         * 设置已打印小票
         * */
        public static Boolean SetPrintedReceipt(long tradeId, Boolean yes)
        {
            //只能从未打印状态变为已打印状态，不允许相反操作
            if (!yes)
                return false;
            // Same pattern as SetPrintedExpress, applied to the receipt flag and its time.
            String sql = "UPDATE TopTrade SET IsReceipt=?, ReceiptTime=?, LastUpdate=?,Changed=1 WHERE TradeId=?";

            int row = SqliteHelper.ExecuteNonQuery(sql, new Object[] { yes ? 1 : 0, SqliteHelper.ParseTimeStamp(AppCache.SystemTime), SqliteHelper.ParseTimeStamp(AppCache.SystemTime), tradeId });

            if (row > 0)
            {
                return true;
            }
            return false;
        }
        //设置未打印小票
        public static Boolean SetUnPrintedReceipt(long tradeId)
        {
            // Clears IsReceipt, but ReceiptTime is set to the current time, and the row is queued
            // for upload.
            String sql = "UPDATE TopTrade SET IsReceipt=?, ReceiptTime=?, LastUpdate=?,Changed=1 WHERE TradeId=?";

            int row = SqliteHelper.ExecuteNonQuery(sql, new Object[] { 0, SqliteHelper.ParseTimeStamp(AppCache.SystemTime), SqliteHelper.ParseTimeStamp(AppCache.SystemTime), tradeId });

            if (row > 0)
            {
                return true;
            }
            return false;
        }
        /* *
         * 设置已发货
         * */
        public static Boolean SetSendedWare(long tradeId, Boolean yes)
        {
            //只能从未发货状态变为已发货状态，不允许相反操作
            if (!yes)
                return false;
            // Same pattern as the other Set methods, for the shipped flag; this class offers no
            // method that clears IsSendWare.
            String sql = "UPDATE TopTrade SET IsSendWare=?, SendWareTime=?, LastUpdate=?,Changed=1 WHERE TradeId=?";

            int row = SqliteHelper.ExecuteNonQuery(sql, new Object[] { yes ? 1 : 0, SqliteHelper.ParseTimeStamp(AppCache.SystemTime), SqliteHelper.ParseTimeStamp(AppCache.SystemTime), tradeId });

            if (row > 0)
            {
                return true;
            }
            return false;
        }
        /* *
         * 保存快递信息
         * */
        public static Boolean SaveExpressInfo(long tradeId, String companyCode, String expressCode)
        {
            // The update is chosen by which arguments are non-empty. Both present updates both
            // columns; only one present updates just that column. When both are null or empty, no
            // SQL runs, row stays 0, and the method returns false.
            Utility.WriteLine("SaveExpressInfo(tradeId={0}, companyCode={1}, expressCode={2})", tradeId, companyCode, expressCode);
            int row = 0;
            if (!String.IsNullOrEmpty(companyCode) && !String.IsNullOrEmpty(expressCode))
            {
                String sql = "UPDATE TopTrade SET ExpressCompany=?, ExpressCode=?, LastUpdate=?,Changed=1 WHERE TradeId=?";
                row = SqliteHelper.ExecuteNonQuery(sql, new Object[] { companyCode, expressCode, SqliteHelper.ParseTimeStamp(AppCache.SystemTime), tradeId });

            }
            else if (!String.IsNullOrEmpty(companyCode))
            {
                String sql = "UPDATE TopTrade SET ExpressCompany=?, LastUpdate=?,Changed=1 WHERE TradeId=?";
                row = SqliteHelper.ExecuteNonQuery(sql, new Object[] { companyCode, SqliteHelper.ParseTimeStamp(AppCache.SystemTime), tradeId });
            }
            else if (!String.IsNullOrEmpty(expressCode))
            {
                String sql = "UPDATE TopTrade SET ExpressCode=?, LastUpdate=?,Changed=1 WHERE TradeId=?";
                row = SqliteHelper.ExecuteNonQuery(sql, new Object[] { expressCode, SqliteHelper.ParseTimeStamp(AppCache.SystemTime), tradeId });
            }
            if (row > 0)
            {
                return true;
            }
            return false;
        }
        /* *
         * 保存快递公司
         * */
        public static Boolean SaveExpressCompany(long tradeId, string companyCode)
        {
            // An empty or null company code returns false without logging or writing anything.
            if (String.IsNullOrEmpty(companyCode))
                return false;
            Utility.WriteLine("SaveExpressInfo(tradeId={0}, companyCode={1})", tradeId, companyCode);
            String sql = "UPDATE TopTrade SET ExpressCompany=?, LastUpdate=?,Changed=1 WHERE TradeId=?";
            int row = SqliteHelper.ExecuteNonQuery(sql, new Object[] { companyCode, SqliteHelper.ParseTimeStamp(AppCache.SystemTime), tradeId });
            if (row > 0)
                return true;
            return false;
        }
        /* *
         * 保存快递单号
         * */
        public static Boolean SaveExpressCode(long tradeId, string expressCode)
        {
            // An empty or null tracking number returns false without logging or writing anything.
            if (String.IsNullOrEmpty(expressCode))
                return false;
            Utility.WriteLine("SaveExpressInfo(tradeId={0}, expressCode={1})", tradeId, expressCode);
            String sql = "UPDATE TopTrade SET ExpressCode=?, LastUpdate=?,Changed=1 WHERE TradeId=?";
            int row = SqliteHelper.ExecuteNonQuery(sql, new Object[] { expressCode, SqliteHelper.ParseTimeStamp(AppCache.SystemTime), tradeId });
            if (row > 0)
                return true;
            return false;
        }
        /* *
         * 设置已出库状态
         * */
        public static Boolean SetTakedOut(long tradeId, Boolean yes, int stockformId)
        {
            //只能从未出库状态变为已出库状态，不允许相反操作
            if (!yes)
                return false;
            // Records the stock form id together with the flag, and stamps TakeOutTime and
            // LastUpdate with the current time.
            String sql = "UPDATE TopTrade SET IsTakeOut=?,StockFormId=?,TakeOutTime=?,LastUpdate=?,Changed=1 WHERE TradeId=?";

            int row = SqliteHelper.ExecuteNonQuery(sql, new Object[] { yes ? 1 : 0, stockformId, SqliteHelper.ParseTimeStamp(AppCache.SystemTime), SqliteHelper.ParseTimeStamp(AppCache.SystemTime), tradeId });

            if (row > 0)
            {
                return true;
            }
            return false;
        }
        /* *
         * 设置未出库状态
         * */
        public static Boolean SetUnTakedOut(long tradeId)
        {
            String sql = "UPDATE TopTrade SET IsTakeOut=?, StockFormId=?, TakeOutTime=?,LastUpdate=?,Changed=1 WHERE TradeId=?";

            // Resets IsTakeOut and StockFormId to 0, while TakeOutTime is set to the current time.
            int row = SqliteHelper.ExecuteNonQuery(sql, new Object[] { 0, 0, SqliteHelper.ParseTimeStamp(AppCache.SystemTime), SqliteHelper.ParseTimeStamp(AppCache.SystemTime), tradeId });

            if (row > 0)
            {
                return true;
            }
            return false;
        }
        /* *
         * 设置最后一次更新日期
         * */
        public static Boolean SetLastUpdate(long tradeId, DateTime lastUpdate)
        {
            // Writes the given time as LastUpdate and marks the row changed. In CreateOrUpdate,
            // this value decides whether the local or the remote side wins.
            String sql = "UPDATE TopTrade SET LastUpdate=?, Changed=1 WHERE TradeId=?";

            int row = SqliteHelper.ExecuteNonQuery(sql, new Object[] { SqliteHelper.ParseTimeStamp(lastUpdate), tradeId });

            if (row > 0)
            {
                return true;
            }
            return false;
        }
        /* *
         * 设置已上传到淘宝订单
         * */
        public static Boolean SetChangedHadUploaded(DateTime lastUpdate)
        {
            // Clears Changed on every row whose LastUpdate is strictly earlier than the cutoff,
            // for any seller. Rows edited at or after the cutoff stay queued. The row count also
            // includes rows that already had Changed=0, so true only means some row predates the
            // cutoff.
            String sql = "UPDATE TopTrade SET Changed=0 WHERE LastUpdate<?";

            int row = SqliteHelper.ExecuteNonQuery(sql, new Object[] { SqliteHelper.ParseTimeStamp(lastUpdate) });

            if (row > 0)
            {
                return true;
            }
            return false;
        }
        /* *
         * 获取待上传到淘宝的订单状态更新列表
         * 数据结构参考TopTradeStatus
         * */
        public static List<TopTradeStatus> GetChangedList()
        {
            String sql = "SELECT * FROM TopTrade WHERE Changed=1";

            SQLiteCommand cmd = new SQLiteCommand();
            lock (SqliteHelper.locker)
            {
                using (SQLiteConnection conn = SqliteHelper.GetSQLiteConnection())
                {
                    SqliteHelper.PrepareCommand(cmd, conn, sql, null);
                    IDataReader idr = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                    List<TopTradeStatus> tradeList = new List<TopTradeStatus>();

                    while (idr.Read())
                    {
                        // Each flagged row is read as a TopTradeLocal and then converted into the
                        // TopTradeStatus shape used for upload.
                        tradeList.Add(TopTradeLocal.Parse(TopTradeLocal.PopulateTopTradeFromIDataReader(idr)));
                    }

                    idr.Close();
                    conn.Close();
                    return tradeList;
                }
            }
        }
        /* *
         * 获取当前最常用快递公司
         * */
        public static string GetTopExpressCompany(int dayago)
        {
            // Counts non-empty ExpressCompany values over rows whose LastUpdate falls within the
            // last dayago days and keeps the single most frequent one. For example, with dayago=7
            // and rows A, A, B, the result is A. How ties are ordered is left to SQLite.
            String sql = "SELECT ExpressCompany,Count(RecordId) Total FROM TopTrade WHERE LENGTH(ExpressCompany) > 0 AND LastUpdate>=? GROUP BY ExpressCompany ORDER BY Total DESC LIMIT 1";

            SQLiteCommand cmd = new SQLiteCommand();
            lock (SqliteHelper.locker)
            {
                using (SQLiteConnection conn = SqliteHelper.GetSQLiteConnection())
                {
                    SqliteHelper.PrepareCommand(cmd, conn, sql, new Object[]{SqliteHelper.ParseTimeStamp(AppCache.SystemTime.AddDays(-dayago))});
                    IDataReader idr = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                    String company = null;

                    // LIMIT 1 means this loop reads at most one row. When no row qualifies,
                    // company stays null and null is returned.
                    while (idr.Read())
                    {
                        company = idr.GetString(0);
                    }

                    idr.Close();
                    conn.Close();
                    return company;
                }
            }
        }
        /* *
         * 清除过期的订单
         * */
        public static int Clear(int dayago)
        {
            // Deletes by CreateTime, not LastUpdate, so an old trade that was edited recently is
            // still removed. Returns the number of deleted rows; a dayago of 0 deletes every trade
            // created before now.
            String sql = "DELETE FROM TopTrade WHERE CreateTime<?";

            return SqliteHelper.ExecuteNonQuery(sql, new Object[] { SqliteHelper.ParseTimeStamp(AppCache.SystemTime.AddDays(-dayago)) });
        }
        /* *
         * 获取指定帐号的TopTradeStatus最后更新时间
         * */
        public static DateTime GetTopTradeStatusLastUpdated(String nick)
        {
            // MinValue means "never synced" and is returned both when the nick has no row and when
            // the stored timestamp is 0 or less.
            DateTime lastUpdated = DateTime.MinValue;

            String sql = "SELECT TopTradeStatusLastUpdated FROM TopTradeLastTime WHERE Nick=?";

            SQLiteCommand cmd = new SQLiteCommand();
            lock (SqliteHelper.locker)
            {
                using (SQLiteConnection conn = SqliteHelper.GetSQLiteConnection())
                {
                    SqliteHelper.PrepareCommand(cmd, conn, sql, new Object[]{nick});

                    IDataReader idr = cmd.ExecuteReader(CommandBehavior.CloseConnection);

                    if (idr != null)
                    {
                        if (idr.Read())
                        {
                            long ts = idr.GetInt64(0);
                            if (ts > 0)
                            {
                                lastUpdated = SqliteHelper.ParseDateTime(ts);
                            }
                        }
                        idr.Close();
                        // A TopTradeLastTime row for the nick is inserted here with all three
                        // times at 0. The SetLastTrade... and SetTopTradeStatusLastUpdated methods
                        // only UPDATE, so this call must happen for a nick before those methods
                        // can succeed. When a row exists but holds 0, the insert is still
                        // attempted, and any exception it throws is written to the console and
                        // swallowed.
                        if (lastUpdated.Equals(DateTime.MinValue))
                        {
                            SqliteHelper.PrepareCommand(cmd, conn, "INSERT INTO TopTradeLastTime(Nick,LastTradeCreated,LastTradeModified,TopTradeStatusLastUpdated) VALUES(?,0,0,0)", new Object[] { nick });
                            try
                            {
                                cmd.ExecuteNonQuery();
                            }
                            catch (Exception err)
                            {
                                Console.WriteLine(err);
                            }
                        }
                    }
                    conn.Close();
                    return lastUpdated;
                }
            }
        }
        /* *
         * 保存记录redTrade方法抓取到交易的时间
         * */
        public static Boolean SetLastTradeCreated(String nick, DateTime lastTradeCreated)
        {
            // C# locks are re-entrant, so taking the locker here still works if the Execute helper
            // locks the same object on this thread.
            lock (SqliteHelper.locker)
            {
                // Only updates an existing row. Returns false when the nick has no
                // TopTradeLastTime row yet.
                String sql = "UPDATE TopTradeLastTime SET LastTradeCreated=? WHERE Nick=?";
                int row = SqliteHelper.ExecuteNonQuery(sql, new Object[] { SqliteHelper.ParseTimeStamp(lastTradeCreated), nick });
                if (row > 0)
                {
                    return true;
                }
                return false;
            }
        }
        /* *
         * 保存记录redTrade方法抓取到变更的交易的时间
         * */
        public static Boolean SetLastTradeModified(String nick, DateTime lastTradeModified)
        {
            lock (SqliteHelper.locker)
            {
                // Same rule as SetLastTradeCreated: a nick with no row gets no update, and the
                // method returns false.
                String sql = "UPDATE TopTradeLastTime SET LastTradeModified=? WHERE Nick=?";
                int row = SqliteHelper.ExecuteNonQuery(sql, new Object[] { SqliteHelper.ParseTimeStamp(lastTradeModified), nick });
                if (row > 0)
                {
                    return true;
                }
                return false;
            }
        }
        /* *
         * 保存记录redTopTradeStatus方法抓取到变更的交易状态的时间
         * */
        public static Boolean SetTopTradeStatusLastUpdated(String nick, DateTime topTradeStatusLastUpdated)
        {
            lock (SqliteHelper.locker)
            {
                // Stores the value that GetTopTradeStatusLastUpdated reads back; it needs the row
                // that method creates.
                String sql = "UPDATE TopTradeLastTime SET TopTradeStatusLastUpdated=? WHERE Nick=?";
                int row = SqliteHelper.ExecuteNonQuery(sql, new Object[] { SqliteHelper.ParseTimeStamp(topTradeStatusLastUpdated), nick });
                if (row > 0)
                {
                    return true;
                }
                return false;
            }
        }
    }
}
