/*
 * Stores per-trade status in a local SQLite table, TopTrade, and per-nick times in
 * TopTradeLastTime. TopTrade holds the express, receipt, ship and pick flags with their times, a
 * numeric LastUpdate stamp and a Changed flag. Local setters stamp LastUpdate and set Changed=1,
 * and GetChangedList reads those rows back as TopTradeStatus objects. CreateOrUpdate merges server
 * rows by comparing the stored LastUpdate with the incoming one, and SetChangedHadUploaded clears
 * Changed below a given stamp. The two batch methods take the class locker and then
 * SqliteHelper.locker, and run every statement on one shared connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SQLite;
using Evmenia.DranoNo.Windows.Entities;
using Evmenia.DranoNo.DataProviders.Entities;

namespace Evmenia.DranoNo.Windows.Dbase
{
    /// <summary>
    /// 按照操作员记录上次爬虫时间
    /// </summary>
    public class TradeStatusManager
    {
        /// <summary>
        /// 平台交易编号
        /// </summary>
        /// <param name="tradeId">交易编号</param>
        /// <returns>存在返回记录Id，不存在返回0</returns>
        public static int FindTrade(long tradeId)
        {
            // The trade id binds to the single '?' placeholder. With no ORDER BY, if several rows
            // share the TradeId, ExecuteScalar returns the RecordId of whichever row SQLite yields
            // first.
            string sqlstr = "SELECT RecordId FROM TopTrade WHERE TradeId=?";
            object val = SqliteHelper.ExecuteScalar(sqlstr, tradeId);
            // ExecuteScalar gives null when no row matches, and that case is mapped to 0, so
            // callers read 0 as "not found".
            if (val == null)
            {
                return 0;
            }

            // The boxed SQLite value goes through text into int. A RecordId above int.MaxValue
            // would make int.Parse throw OverflowException instead of returning.
            return int.Parse(val.ToString());
        }

        /// <summary>
        /// 获取订单最后一次更新时间戳
        /// </summary>
        /// <param name="tradeId">平台交易编号</param>
        /// <returns>成功返回最后一次更新时间戳，不存在返回0</returns>
        public static long FindTradeLastUpdate(SQLiteConnection connection, long tradeId)
        {
            // The query runs on the caller's open connection and takes no lock of its own.
            // CreateOrUpdate and SaveTakedOutStatus call it while they already hold
            // SqliteHelper.locker.
            SQLiteCommand cmd = new SQLiteCommand();
            SqliteHelper.PrepareCommand(cmd, connection, "SELECT LastUpdate FROM TopTrade WHERE TradeId=?", tradeId);
            object val = cmd.ExecuteScalar();
            // A missing row returns 0. Both callers treat any result of 0 or less as "insert a new
            // row", so a stored LastUpdate of 0 is handled the same as an absent trade.
            if (val == null)
            {
                return 0;
            }

            return long.Parse(val.ToString());
        }

        /// <summary>
        /// 获取淘宝订单状态信息
        /// </summary>
        /// <param name="tradeId">平台交易编号</param>
        /// <returns>TopTradeLocal实体类</returns>
        public static TopTradeLocal GetTrade(long tradeId)
        {
            // When several rows carry the same TradeId, ORDER BY RecordId DESC LIMIT 1 picks the
            // one with the highest RecordId.
            string sqlstr = "SELECT * FROM TopTrade WHERE TradeId=? ORDER BY RecordId DESC LIMIT 1";

            SQLiteCommand cmd = new SQLiteCommand();
            // Holding SqliteHelper.locker keeps this read from interleaving with the other methods
            // here that take the same lock.
            lock (SqliteHelper.locker)
            {
                using (SQLiteConnection SQLiteConnection = SqliteHelper.GetSQLiteConnection())
                {
                    SqliteHelper.PrepareCommand(cmd, SQLiteConnection, sqlstr, tradeId);
                    // CommandBehavior.CloseConnection closes the connection when the reader
                    // closes. The later Close call and the using block then find it already
                    // closed, which has no effect.
                    SQLiteDataReader dataReader = cmd.ExecuteReader(CommandBehavior.CloseConnection);

                    // When no row matches, the caller still gets an object with only TradeId set,
                    // never null. Its other fields keep their defaults from the parameterless
                    // constructor.
                    TopTradeLocal topTradeLocal = new TopTradeLocal();
                    topTradeLocal.TradeId = tradeId;
                    if (dataReader.Read())
                    {
                        // PopulateTopTradeFromIDataReader returns a new object built from the row,
                        // replacing the default one, including its TradeId.
                        topTradeLocal = TopTradeLocal.PopulateTopTradeFromIDataReader(dataReader);
                    }

                    dataReader.Close();
                    SQLiteConnection.Close();

                    return topTradeLocal;
                }
            }
        }

        /// <summary>
        /// 本地创建一个淘宝订单
        /// </summary>
        /// <param name="sellerNick">卖家会员名</param>
        /// <param name="tradeId">平台交易编号</param>
        /// <param name="buyerNick">买家会员名</param>
        /// <param name="createTime">订单创建时间</param>
        /// <param name="modifyTime">订单修改时间</param>
        /// <returns>成功返回本地自增长Id，失败返回0</returns>
        public static int CreateTrade(string sellerNick, long tradeId, string buyerNick, string createTime, string modifyTime)
        {
            // Each time defaults to AppCache.SystemTime only when its string is null. An empty or
            // malformed string reaches DateTime.Parse, which throws FormatException out of this
            // method.
            DateTime dtCreateTime = AppCache.SystemTime;
            DateTime dtModifyTime = AppCache.SystemTime;
            if (createTime != null)
            {
                dtCreateTime = DateTime.Parse(createTime);
            }
            if (modifyTime != null)
            {
                dtModifyTime = DateTime.Parse(modifyTime);
            }

            // New rows start with every status flag at 0, LastUpdate at the current time and Changed at 0, so
            // nothing is queued for upload until a setter touches the row.
            string sqlstr = "INSERT INTO TopTrade(SellerNick, TradeId, BuyerNick, CreateTime, ModifyTime, IsExpress, IsReceipt, IsSendWare, IsTakeOut, LastUpdate, Changed) VALUES(?,?,?,?,?,0,0,0,0,?,0)";
            // The six arguments bind in order to the placeholders: seller, trade id, buyer, create
            // time, modify time, and the LastUpdate stamp taken from AppCache.SystemTime.
            int result = SqliteHelper.ExecuteNonQuery(sqlstr, sellerNick, tradeId, buyerNick,
                SqliteHelper.ParseTimeStamp(dtCreateTime),
                SqliteHelper.ParseTimeStamp(dtModifyTime),
                SqliteHelper.ParseTimeStamp(AppCache.SystemTime));
            // The returned id comes from a second query keyed on TradeId, not from the insert
            // itself. It therefore follows FindTrade's rule for choosing a row.
            if (result > 0)
            {
                return FindTrade(tradeId);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// 将服务器端的TopTradeStatus插入数据库
        /// </summary>
        /// <param name="topTradeStatusList">TopTradeStatus列表</param>
        /// <returns>成功返回插入的条目数</returns>
        public static int CreateOrUpdate(List<TopTradeStatus> topTradeStatusList)
        {
            // The class locker serializes this method with SaveTakedOutStatus. Both methods take
            // locker first and SqliteHelper.locker second, and keeping that order in both places
            // means neither can hold one lock while waiting for the other.
            lock (locker)
            {
                // The two lists are parallel: parameters[i] binds the placeholders of
                // sqlStrList[i]. Every branch below adds exactly one entry to each, so they must
                // always be appended together.
                List<string> sqlStrList = new List<string>();
                List<object[]> parameters = new List<object[]>();

                lock(SqliteHelper.locker)
                {
                    using (SQLiteConnection connection = SqliteHelper.GetSQLiteConnection())
                    {
                        // The connection is opened here because each FindTradeLastUpdate call in
                        // the loop runs on it before the queued batch executes.
                        connection.Open();
                        foreach (TopTradeStatus topTradeStatus in topTradeStatusList)
                        {
                            // The lookup sees only rows already stored, not the statements queued
                            // earlier in this loop. If a new TradeId appears twice in the list,
                            // both entries find 0 and two INSERTs are queued.
                            long lastUpdate = FindTradeLastUpdate(connection, topTradeStatus.TradeId);
                            // 不存在，创新
                            if (lastUpdate <= 0)
                            {
                                // There are 17 placeholders, matching the 17 values below, plus a
                                // literal Changed=0. A row copied from the server starts out not
                                // marked for GetChangedList.
                                sqlStrList.Add("INSERT INTO TopTrade(SellerNick,TradeId,BuyerNick,CreateTime,ModifyTime,IsExpress,ExpressTime,IsReceipt,ReceiptTime,IsSendWare,ExpressCompany,ExpressCode,SendWareTime,IsTakeOut,StockFormId,TakeOutTime,LastUpdate,Changed) VALUES(?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,0)");
                                parameters.Add(new object[]{
                                    topTradeStatus.SellerNick,
                                    topTradeStatus.TradeId,
                                    topTradeStatus.BuyerNick,
                                    SqliteHelper.ParseTimeStamp(topTradeStatus.CreateTime),
                                    SqliteHelper.ParseTimeStamp(topTradeStatus.ModifyTime),
                                    topTradeStatus.IsExpress,
                                    SqliteHelper.ParseTimeStamp(topTradeStatus.ExpressTime),
                                    topTradeStatus.IsReceipt,
                                    SqliteHelper.ParseTimeStamp(topTradeStatus.ReceiptTime),
                                    topTradeStatus.IsSendWare,
                                    topTradeStatus.ExpressCompany,
                                    topTradeStatus.ExpressCode,
                                    SqliteHelper.ParseTimeStamp(topTradeStatus.SendWareTime),
                                    topTradeStatus.IsTakeOut,
                                    topTradeStatus.StockFormId,
                                    SqliteHelper.ParseTimeStamp(topTradeStatus.TakeOutTime),
                                    SqliteHelper.ParseTimeStamp(topTradeStatus.LastUpdate)
                                });
                            }
                            else
                            {
                                // Changed
                                long uploadLastUpdate = SqliteHelper.ParseTimeStamp(topTradeStatus.LastUpdate);
                                // The stored stamp is compared with the incoming one. For example,
                                // stored 200 with incoming 150 means the local edit is newer, so
                                // only Changed=1 is queued and the local values stay. Stored 150
                                // with incoming 200 overwrites the row with the server values.
                                // Equal stamps queue nothing.
                                if (lastUpdate > uploadLastUpdate)
                                {
                                    // Only the Changed flag is touched, so the local flags, times
                                    // and LastUpdate are kept as they are.
                                    sqlStrList.Add("UPDATE TopTrade SET Changed=1 WHERE TradeId=?");
                                    parameters.Add(new object[] { 
                                        topTradeStatus.TradeId
                                    });
                                }
                                else
                                {
                                    // lastUpdate <= uploadLastUpdate
                                    // Not Changed
                                    if (lastUpdate != uploadLastUpdate)
                                    {
                                        // The 13 placeholders take 11 status values, then the
                                        // incoming stamp as LastUpdate, then TradeId. SellerNick,
                                        // BuyerNick, CreateTime and ModifyTime are not touched,
                                        // and Changed is reset to 0.
                                        sqlStrList.Add("UPDATE TopTrade SET IsExpress=?,ExpressTime=?,IsReceipt=?,ReceiptTime=?,IsSendWare=?,ExpressCompany=?,ExpressCode=?,SendWareTime=?,IsTakeOut=?,StockFormId=?,TakeOutTime=?,LastUpdate=?,Changed=0 WHERE TradeId=?");
                                        parameters.Add(new object[]{
                                            topTradeStatus.IsExpress,
                                            SqliteHelper.ParseTimeStamp(topTradeStatus.ExpressTime),
                                            topTradeStatus.IsReceipt,
                                            SqliteHelper.ParseTimeStamp(topTradeStatus.ReceiptTime),
                                            topTradeStatus.IsSendWare,
                                            topTradeStatus.ExpressCompany,
                                            topTradeStatus.ExpressCode,
                                            SqliteHelper.ParseTimeStamp(topTradeStatus.SendWareTime),
                                            topTradeStatus.IsTakeOut,
                                            topTradeStatus.StockFormId,
                                            SqliteHelper.ParseTimeStamp(topTradeStatus.TakeOutTime),
                                            uploadLastUpdate,
                                            topTradeStatus.TradeId
                                        });
                                    }
                                }
                            }
                        }
                        // When nothing was queued, including an empty input list or a list where
                        // every stamp matched, the method returns 0 without calling the batch
                        // helper.
                        if (sqlStrList.Count > 0)
                        {
                            // The batch runs on the same open connection while both locks are
                            // still held. Its return value is passed straight to the caller.
                            return SqliteHelper.ExecuteNonQueryBatch(connection, sqlStrList, parameters);
                        }
                        
                        return 0;
                    }
                }
            }
        }

        /// <summary>
        /// 获取淘宝订单列表
        /// </summary>
        /// <param name="tradeIds">淘宝订单号列表</param>
        /// <returns>订单列表，不存在返回空列表</returns>
        public static List<TopTradeLocal> GetTrades(List<long> tradeIds)
        {
            // The ids are joined with commas directly into the SQL text. Because they are longs,
            // only digits and minus signs can appear there. An empty list produces "IN ()".
            StringBuilder sbuilder = new StringBuilder();
            foreach (long item in tradeIds)
            {
                if (sbuilder.Length > 0)
                {
                    sbuilder.Append(",");
                }
                sbuilder.Append(item);
            }
            // The rows come back in SQLite's order, not the order of tradeIds. Ids with no stored
            // row are simply absent, and if the table holds several rows for one TradeId, all of
            // them are returned.
            string sqlstr = "SELECT * FROM TopTrade WHERE TradeId in (" + sbuilder + ")";

            SQLiteCommand cmd = new SQLiteCommand();
            lock (SqliteHelper.locker)
            {
                using (SQLiteConnection SQLiteConnection = SqliteHelper.GetSQLiteConnection())
                {
                    // The parameter argument is null because the values are already written into
                    // the SQL text.
                    SqliteHelper.PrepareCommand(cmd, SQLiteConnection, sqlstr, null);
                    SQLiteDataReader dataReader = cmd.ExecuteReader(CommandBehavior.CloseConnection);

                    List<TopTradeLocal> topTradeLocalList = new List<TopTradeLocal>();
                    while (dataReader.Read())
                    {
                        topTradeLocalList.Add(TopTradeLocal.PopulateTopTradeFromIDataReader(dataReader));
                    }

                    dataReader.Close();
                    SQLiteConnection.Close();

                    return topTradeLocalList;
                }
            }
        }

        /// <summary>
        /// 设置淘宝订单是否已打印快递单
        /// </summary>
        /// <param name="tradeId">淘宝订单号</param>
        /// <param name="yes">布尔值</param>
        /// <returns>成功true，失败false</returns>
        public static bool SetPrintedExpress(long tradeId, bool yes)
        {
            // Passing false returns false without touching the row, so this overload can only set
            // the flag. Clearing it goes through SetUnPrintedExpress.
            if (!yes)
            {
                return false;
            }

            string sqlstr = "UPDATE TopTrade SET IsExpress=?, ExpressTime=?, LastUpdate=?,Changed=1 WHERE TradeId=?";
            // Past the early return, yes is always true, so the flag written is 1. ExpressTime and
            // LastUpdate are both read from AppCache.SystemTime, and Changed=1 puts the row into
            // GetChangedList.
            int result = SqliteHelper.ExecuteNonQuery(sqlstr, (yes ? 1 : 0), SqliteHelper.ParseTimeStamp(AppCache.SystemTime), SqliteHelper.ParseTimeStamp(AppCache.SystemTime), tradeId);
            // The result counts the rows that were updated. An unknown TradeId updates nothing and
            // yields false, and no row is created.
            if (result > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 批量设置淘宝订单是否已打印快递单
        /// </summary>
        /// <param name="tradeIds">淘宝订单号</param>
        /// <param name="yes">布尔值</param>
        /// <returns>成功true，失败false</returns>
        public static bool SetPrintedExpress(string tradeIds, bool yes)
        {
            if (!yes)
            {
                return false;
            }

            // ToTradeIdList keeps only the entries that parse as numbers. If none parse, the
            // clause becomes "IN ()", nothing is updated and the method returns false.
            string sqlstr = "UPDATE TopTrade SET IsExpress=?, ExpressTime=?, LastUpdate=?,Changed=1 WHERE TradeId IN (" + ToTradeIdList(tradeIds) + ")";
            // One timestamp value is applied to every listed trade. The result is true when at
            // least one row changed, even if some ids did not match.
            int result = SqliteHelper.ExecuteNonQuery(sqlstr, (yes ? 1 : 0), SqliteHelper.ParseTimeStamp(AppCache.SystemTime), SqliteHelper.ParseTimeStamp(AppCache.SystemTime));
            if (result > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 设置淘宝订单未打印快递单
        /// </summary>
        /// <param name="tradeId">淘宝订单号</param>
        /// <returns>成功true，失败false</returns>
        public static bool SetUnPrintedExpress(long tradeId)
        {
            // The flag is set to 0, but ExpressTime is restamped rather than cleared. Because
            // Changed=1, the unprinted state is still picked up by GetChangedList.
            string sqlstr = "UPDATE TopTrade SET IsExpress=?, ExpressTime=?, LastUpdate=?,Changed=1 WHERE TradeId=?";
            int result = SqliteHelper.ExecuteNonQuery(sqlstr, 0, SqliteHelper.ParseTimeStamp(AppCache.SystemTime), SqliteHelper.ParseTimeStamp(AppCache.SystemTime), tradeId);
            if (result > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 批量设置淘宝订单未打印快递单
        /// </summary>
        /// <param name="tradeIds">淘宝订单号</param>
        /// <returns>成功true，失败false</returns>
        public static bool SetUnPrintedExpress(string tradeIds)
        {
            // Same id filtering as the batch setter above. Every matched row gets IsExpress=0, a
            // fresh ExpressTime and LastUpdate, and Changed=1.
            string sqlstr = "UPDATE TopTrade SET IsExpress=?, ExpressTime=?, LastUpdate=?,Changed=1 WHERE TradeId IN (" + ToTradeIdList(tradeIds) + ")";
            int result = SqliteHelper.ExecuteNonQuery(sqlstr, 0, SqliteHelper.ParseTimeStamp(AppCache.SystemTime), SqliteHelper.ParseTimeStamp(AppCache.SystemTime));
            if (result > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 设置淘宝订单已打印发货单
        /// </summary>
        /// <param name="tradeId">淘宝订单号</param>
        /// <param name="yes">布尔值</param>
        /// <returns>成功true，失败false</returns>
        public static bool SetPrintedReceipt(long tradeId, bool yes)
        {
            // As with the express flag, false does nothing here, and clearing is left to
            // SetUnPrintedReceipt.
            if (!yes)
            {
                return false;
            }

            // The receipt flag is written as 1, and ReceiptTime and LastUpdate are both taken from
            // AppCache.SystemTime.
            string sqlstr = "UPDATE TopTrade SET IsReceipt=?, ReceiptTime=?, LastUpdate=?,Changed=1 WHERE TradeId=?";
            int result = SqliteHelper.ExecuteNonQuery(sqlstr, (yes ? 1 : 0), SqliteHelper.ParseTimeStamp(AppCache.SystemTime), SqliteHelper.ParseTimeStamp(AppCache.SystemTime), tradeId);
            if (result > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 批量设置淘宝订单已打印发货单
        /// </summary>
        /// <param name="tradeIds">淘宝订单号</param>
        /// <param name="yes">布尔值</param>
        /// <returns>成功true，失败false</returns>
        public static bool SetPrintedReceipt(string tradeIds, bool yes)
        {
            if (!yes)
            {
                return false;
            }

            // The receipt version of the batch setter. The id list is filtered through
            // ToTradeIdList before it reaches the SQL.
            string sqlstr = "UPDATE TopTrade SET IsReceipt=?, ReceiptTime=?, LastUpdate=?,Changed=1 WHERE TradeId IN (" + ToTradeIdList(tradeIds) + ")";
            int result = SqliteHelper.ExecuteNonQuery(sqlstr, (yes ? 1 : 0), SqliteHelper.ParseTimeStamp(AppCache.SystemTime), SqliteHelper.ParseTimeStamp(AppCache.SystemTime));
            if (result > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 设置淘宝订单未打印发货单
        /// </summary>
        /// <param name="tradeId">淘宝订单号</param>
        /// <returns>成功true，失败false</returns>
        public static bool SetUnPrintedReceipt(long tradeId)
        {
            // ReceiptTime is restamped rather than reset when the flag goes back to 0.
            string sqlstr = "UPDATE TopTrade SET IsReceipt=?, ReceiptTime=?, LastUpdate=?,Changed=1 WHERE TradeId=?";
            int result = SqliteHelper.ExecuteNonQuery(sqlstr, 0, SqliteHelper.ParseTimeStamp(AppCache.SystemTime), SqliteHelper.ParseTimeStamp(AppCache.SystemTime), tradeId);
            if (result > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 批量设置淘宝订单未打印发货单
        /// </summary>
        /// <param name="tradeIds">淘宝订单号</param>
        /// <returns>成功true，失败false</returns>
        public static bool SetUnPrintedReceipt(string tradeIds)
        {
            // This batch clear marks every matched row Changed=1.
            string sqlstr = "UPDATE TopTrade SET IsReceipt=?, ReceiptTime=?, LastUpdate=?,Changed=1 WHERE TradeId IN (" + ToTradeIdList(tradeIds) + ")";
            int result = SqliteHelper.ExecuteNonQuery(sqlstr, 0, SqliteHelper.ParseTimeStamp(AppCache.SystemTime), SqliteHelper.ParseTimeStamp(AppCache.SystemTime));
            if (result > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 设置淘宝订单发货
        /// </summary>
        /// <param name="tradeId">淘宝订单号</param>
        /// <param name="yes">布尔值</param>
        /// <returns>成功true，失败false</returns>
        public static bool SetSendedWare(long tradeId, bool yes)
        {
            // False returns false without writing. The only other writes to IsSendWare in this
            // class come from server values in CreateOrUpdate.
            if (!yes)
            {
                return false;
            }

            // SendWareTime and LastUpdate both take the AppCache.SystemTime value, and Changed=1
            // queues the row.
            string sqlstr = "UPDATE TopTrade SET IsSendWare=?, SendWareTime=?, LastUpdate=?,Changed=1 WHERE TradeId=?";
            int result = SqliteHelper.ExecuteNonQuery(sqlstr, (yes ? 1 : 0), SqliteHelper.ParseTimeStamp(AppCache.SystemTime), SqliteHelper.ParseTimeStamp(AppCache.SystemTime), tradeId);
            if (result > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 保存物流公司及物流号
        /// </summary>
        /// <param name="tradeId">淘宝订单号</param>
        /// <param name="companyCode">物流公司</param>
        /// <param name="expressCode">物流编号</param>
        /// <returns>成功true，失败false</returns>
        public static bool SaveExpressInfo(long tradeId, string companyCode, string expressCode)
        {
            // The call is logged before any check, so it is recorded even when both strings are
            // empty and nothing is written.
            Utility.WriteLine("SaveExpressInfo(tradeId={0}, companyCode={1}, expressCode={2})", tradeId, companyCode, expressCode);
            int result = 0;
            // Only the non-empty values are written. For example, ("A1", "") updates
            // ExpressCompany and leaves the stored ExpressCode as it was. When both are empty, no
            // query runs, result stays 0 and the method returns false.
            if (!string.IsNullOrEmpty(companyCode) && !string.IsNullOrEmpty(expressCode))
            {
                // ExpressTime is not touched here; only the two text columns, LastUpdate and
                // Changed change.
                string sqlstr = "UPDATE TopTrade SET ExpressCompany=?, ExpressCode=?, LastUpdate=?,Changed=1 WHERE TradeId=?";
                result = SqliteHelper.ExecuteNonQuery(sqlstr,
                    companyCode,
                    expressCode,
                    SqliteHelper.ParseTimeStamp(AppCache.SystemTime),
                    tradeId);
            }
            else if (!string.IsNullOrEmpty(companyCode))
            {
                string sqlstr = "UPDATE TopTrade SET ExpressCompany=?, LastUpdate=?,Changed=1 WHERE TradeId=?";
                result = SqliteHelper.ExecuteNonQuery(sqlstr,
                    companyCode,
                    SqliteHelper.ParseTimeStamp(AppCache.SystemTime),
                    tradeId);
            }
            else if (!string.IsNullOrEmpty(expressCode))
            {
                string sqlstr = "UPDATE TopTrade SET ExpressCode=?, LastUpdate=?,Changed=1 WHERE TradeId=?";
                result = SqliteHelper.ExecuteNonQuery(sqlstr,
                    expressCode,
                    SqliteHelper.ParseTimeStamp(AppCache.SystemTime),
                    tradeId);
            }

            if (result > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 保存物流公司
        /// </summary>
        /// <param name="tradeId">淘宝订单号</param>
        /// <param name="companyCode">物流公司</param>
        /// <returns>成功true，失败false</returns>
        public static bool SaveExpressCompany(long tradeId, string companyCode)
        {
            // An empty company returns false before logging, unlike SaveExpressInfo, which logs
            // first.
            if (string.IsNullOrEmpty(companyCode))
            {
                return false;
            }

            // The log text reuses the SaveExpressInfo label, so entries from all three express
            // methods share that prefix.
            Utility.WriteLine("SaveExpressInfo(tradeId={0}, companyCode={1})", tradeId, companyCode);
            string sqlstr = "UPDATE TopTrade SET ExpressCompany=?, LastUpdate=?,Changed=1 WHERE TradeId=?";
            int result = SqliteHelper.ExecuteNonQuery(sqlstr,
                companyCode,
                SqliteHelper.ParseTimeStamp(AppCache.SystemTime),
                tradeId);
            
            if (result > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 保存物流号
        /// </summary>
        /// <param name="tradeId">淘宝订单号</param>
        /// <param name="expressCode">物流编号</param>
        /// <returns>成功true，失败false</returns>
        public static bool SaveExpressCode(long tradeId, string expressCode)
        {
            // An empty code returns false with no log entry and no write.
            if(string.IsNullOrEmpty(expressCode))
            {
                return false;
            }

            Utility.WriteLine("SaveExpressInfo(tradeId={0}, expressCode={1})", tradeId, expressCode);
            // Only ExpressCode changes, so a company saved earlier on the row is kept.
            string sqlstr = "UPDATE TopTrade SET ExpressCode=?, LastUpdate=?,Changed=1 WHERE TradeId=?";
            int result = SqliteHelper.ExecuteNonQuery(sqlstr,
                expressCode,
                SqliteHelper.ParseTimeStamp(AppCache.SystemTime),
                tradeId);
            
            if (result > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 设置淘宝订单已拣货
        /// </summary>
        /// <param name="tradeId">淘宝订单号</param>
        /// <param name="yes">布尔值</param>
        /// <param name="stockformId">出库单Id</param>
        /// <returns>成功true，失败false</returns>
        public static bool SetTakedOut(long tradeId, bool yes, int stockformId)
        {
            // False returns false, and un-picking goes through SetUnTakedOut.
            if (!yes)
            {
                return false;
            }

            // The five placeholders take the flag (always 1 here), the stock form id, TakeOutTime,
            // LastUpdate and the trade id, in that order.
            string sqlstr = "UPDATE TopTrade SET IsTakeOut=?,StockFormId=?,TakeOutTime=?,LastUpdate=?,Changed=1 WHERE TradeId=?";
            int result = SqliteHelper.ExecuteNonQuery(sqlstr, (yes ? 1 : 0), stockformId, SqliteHelper.ParseTimeStamp(AppCache.SystemTime), SqliteHelper.ParseTimeStamp(AppCache.SystemTime), tradeId);
            if (result > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 批量设置淘宝订单已拣货
        /// </summary>
        /// <param name="tradeIds">淘宝订单号</param>
        /// <param name="yes">布尔值</param>
        /// <param name="stockformId">出库单Id</param>
        /// <returns>成功true，失败false</returns>
        public static bool SetTakedOut(string tradeIds, bool yes, int stockformId)
        {
            if (!yes)
            {
                return false;
            }

            // The same stockformId and timestamp are written to every listed trade that exists.
            // Ids with no row are skipped and not inserted.
            string sqlstr = "UPDATE TopTrade SET IsTakeOut=?,StockFormId=?,TakeOutTime=?,LastUpdate=?,Changed=1 WHERE TradeId IN (" + ToTradeIdList(tradeIds) + ")";
            int result = SqliteHelper.ExecuteNonQuery(sqlstr, (yes ? 1 : 0), stockformId, SqliteHelper.ParseTimeStamp(AppCache.SystemTime), SqliteHelper.ParseTimeStamp(AppCache.SystemTime));
            if (result > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 保存拣货
        /// </summary>
        /// <param name="topTradeStatusList">TopTradeLocal列表</param>
        /// <returns>操作条目数</returns>
        public static int SaveTakedOutStatus(List<TopTradeLocal> topTradeStatusList)
        {
            // This has the same lock order and parallel-list pattern as CreateOrUpdate. Unlike it,
            // the batch is executed even when the input list is empty.
            int result = 0;
            lock (locker)
            {
                List<string> sqlStrList = new List<string>();
                List<object[]> parameters = new List<object[]>();

                lock(SqliteHelper.locker)
                {
                    using (SQLiteConnection connection = SqliteHelper.GetSQLiteConnection())
                    {
                        connection.Open();
                        foreach (TopTradeLocal topTradeStatus in topTradeStatusList)
                        {
                            long lastUpdate = FindTradeLastUpdate(connection, topTradeStatus.TradeId);
                            // A trade not yet stored is inserted already picked: IsTakeOut=1, the
                            // other flags 0 and Changed=1, so it appears in GetChangedList. There
                            // are 8 placeholders, and TakeOutTime and LastUpdate come from
                            // AppCache.SystemTime rather than from the item.
                            if (lastUpdate <= 0)
                            {
                                sqlStrList.Add("INSERT INTO TopTrade(SellerNick,TradeId,BuyerNick,CreateTime,ModifyTime, IsExpress,IsReceipt,IsSendWare,IsTakeOut,StockFormId, TakeOutTime,LastUpdate,Changed) VALUES(?,?,?,?,?, 0,0,0,1,?, ?,?,1)");
                                parameters.Add(new object[]{
                                    topTradeStatus.SellerNick,
                                    topTradeStatus.TradeId,
                                    topTradeStatus.BuyerNick,
                                    SqliteHelper.ParseTimeStamp(topTradeStatus.CreateTime),
                                    SqliteHelper.ParseTimeStamp(topTradeStatus.ModifyTime),
                                    topTradeStatus.StockFormId,
                                    SqliteHelper.ParseTimeStamp(AppCache.SystemTime),
                                    SqliteHelper.ParseTimeStamp(AppCache.SystemTime)
                                });
                            }
                            else
                            {
                                // An existing row is overwritten whatever its stored LastUpdate.
                                // Unlike CreateOrUpdate, no stamps are compared here.
                                sqlStrList.Add("UPDATE TopTrade SET IsTakeOut=1,StockFormId=?,TakeOutTime=?,LastUpdate=?,Changed=1 WHERE TradeId=?");
                                parameters.Add(new object[]{
                                    topTradeStatus.StockFormId,
                                    SqliteHelper.ParseTimeStamp(AppCache.SystemTime),
                                    SqliteHelper.ParseTimeStamp(AppCache.SystemTime),
                                    topTradeStatus.TradeId
                                });
                            }
                        }

                        result = SqliteHelper.ExecuteNonQueryBatch(connection, sqlStrList, parameters);
                        // The count returned by the batch helper is logged before the locks are
                        // released.
                        Utility.WriteLine("SaveTakedOutStatus success:" + result);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 设置淘宝订单未拣货
        /// </summary>
        /// <param name="tradeId">淘宝订单号</param>
        /// <returns>成功true，失败false</returns>
        public static bool SetUnTakedOut(long tradeId)
        {
            // Both IsTakeOut and StockFormId go back to 0, while TakeOutTime is restamped rather
            // than cleared.
            string sqlstr = "UPDATE TopTrade SET IsTakeOut=?, StockFormId=?, TakeOutTime=?,LastUpdate=?,Changed=1 WHERE TradeId=?";
            int result = SqliteHelper.ExecuteNonQuery(sqlstr, 0, 0, SqliteHelper.ParseTimeStamp(AppCache.SystemTime), SqliteHelper.ParseTimeStamp(AppCache.SystemTime), tradeId);
            if (result > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 批量设置淘宝订单未拣货
        /// </summary>
        /// <param name="tradeIds">淘宝订单号</param>
        /// <returns>成功true，失败false</returns>
        public static bool SetUnTakedOut(string tradeIds)
        {
            // The batch version of the above. Every matched id gets StockFormId=0, and unmatched
            // ids are ignored.
            string sqlstr = "UPDATE TopTrade SET IsTakeOut=?, StockFormId=?, TakeOutTime=?,LastUpdate=?,Changed=1 WHERE TradeId IN (" + ToTradeIdList(tradeIds) + ")";
            int result = SqliteHelper.ExecuteNonQuery(sqlstr, 0, 0, SqliteHelper.ParseTimeStamp(AppCache.SystemTime), SqliteHelper.ParseTimeStamp(AppCache.SystemTime));
            if (result > 0)
            {
                return true;
            }

            return false;
        }

        #region WaitSubmitTradeStatusList 等待提交的订单列表 operation member
        /// <summary>
        /// A single list instance is created once, and the property below returns that same
        /// instance on every get.
        /// </summary>
        private static List<string> waitSubmitTradeStatusList = new List<string>();
        /// <summary>
        /// 等待提交的订单列表
        /// </summary>
        public static List<string> WaitSubmitTradeStatusList
        {
            get
            {
                // The lock covers only reading the field reference.
                lock (TradeStatusManager.waitSubmitTradeStatusLocker)
                {
                    return waitSubmitTradeStatusList;
                }
            }
        }
        #endregion

        #region waitSubmitTradeStatusLocker waitSubmitTradeStatusLocker member
        private static object waitSubmitTradeStatusLocker = new object();
        #endregion

        /// <summary>
        /// This lock serializes CreateOrUpdate and SaveTakedOutStatus, and is always taken before
        /// SqliteHelper.locker.
        /// </summary>
        private static object locker = new object();

        // 按帐户(昵称)记录收到最后一次成功提交的订单状态的时间
        #region GetTopTradeStatusLastUpdated
        /// <summary>
        /// 上次成功返回的时间
        /// </summary>
        /// <param name="nick">淘宝店铺会员名</param>
        /// <returns>时间</returns>
        public static DateTime GetTopTradeStatusLastUpdated(string nick)
        {
            // DateTime.MinValue is what the caller gets when the nick has no row yet, or when the
            // stored value is 0 or less.
            DateTime result = DateTime.MinValue;
            bool hasResult = false;

            string sqlstr = "SELECT TopTradeStatusLastUpdated FROM TopTradeLastTime WHERE Nick=?";
            SQLiteCommand cmd = new SQLiteCommand();

            lock (SqliteHelper.locker)
            {
                using (SQLiteConnection SQLiteConnection = SqliteHelper.GetSQLiteConnection())
                {
                    SqliteHelper.PrepareCommand(cmd, SQLiteConnection, sqlstr, nick);
                    SQLiteDataReader dataReader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                    if (dataReader != null)
                    {
                        if (dataReader.Read())
                        {
                            hasResult = true;
                            // The column is read as a 64-bit integer. Only positive values are
                            // converted by SqliteHelper.ParseDateTime; 0, which the insert below
                            // writes, keeps MinValue.
                            long ticks = dataReader.GetInt64(0);
                            if (ticks > 0)
                            {
                                result = SqliteHelper.ParseDateTime(ticks);
                            }
                        }
                        dataReader.Close();

                        // The first lookup for a nick inserts a row with all three times at 0. The
                        // Set* methods below only UPDATE, so they have a row to match only after
                        // this has run. An error from the insert is printed to the console and the
                        // method still returns MinValue.
                        if (!hasResult)
                        {
                            // The same command object is prepared again with the INSERT text and
                            // the nick on the same connection.
                            SqliteHelper.PrepareCommand(cmd, SQLiteConnection, "INSERT INTO TopTradeLastTime(Nick,LastTradeCreated,LastTradeModified,TopTradeStatusLastUpdated) VALUES(?,0,0,0)", nick);
                            try
                            {
                                cmd.ExecuteNonQuery();
                            }
                            catch (Exception e)
                            {
                                Console.WriteLine(e);
                            }
                        }
                    }

                    // The method returns inside both the lock and the using block, so the
                    // connection is disposed before the lock is released.
                    SQLiteConnection.Close();

                    return result;
                }
            }
        }
        #endregion

        #region SetLastTradeCreated
        /// <summary>
        /// 最后一次爬虫操作，获取到的淘宝订单的创建时间
        /// </summary>
        /// <param name="nick">淘宝店铺会员名</param>
        /// <param name="lastTradeCreated">时间</param>
        /// <returns>成功true，失败false</returns>
        public static bool SetLastTradeCreated(string nick, DateTime lastTradeCreated)
        {
            int result;

            // Taking SqliteHelper.locker here cannot deadlock even if ExecuteNonQuery takes it
            // again, because Monitor locks in C# are reentrant on the same thread.
            lock (SqliteHelper.locker)
            {
                // This is an UPDATE only, so it returns false for a nick whose row
                // GetTopTradeStatusLastUpdated has not yet created.
                string sqlstr = "UPDATE TopTradeLastTime SET LastTradeCreated=? WHERE Nick=?";
                result = SqliteHelper.ExecuteNonQuery(sqlstr, SqliteHelper.ParseTimeStamp(lastTradeCreated), nick);

                if (result > 0)
                {
                    return true;
                }
                return false;
            }
        }
        #endregion

        #region SetLastTradeModified
        /// <summary>
        /// 最后一次爬虫操作，获取到的淘宝订单的修改时间
        /// </summary>
        /// <param name="nick">淘宝店铺会员名</param>
        /// <param name="lastTradeModified">时间</param>
        /// <returns>成功true，失败false</returns>
        public static bool SetLastTradeModified(string nick, DateTime lastTradeModified)
        {
            int result;

            lock (SqliteHelper.locker)
            {
                // As with LastTradeCreated, a missing nick row makes this return false rather than
                // insert.
                string sqlstr = "UPDATE TopTradeLastTime SET LastTradeModified=? WHERE Nick=?";
                result = SqliteHelper.ExecuteNonQuery(sqlstr, SqliteHelper.ParseTimeStamp(lastTradeModified), nick);

                if (result > 0)
                {
                    return true;
                }
                return false;
            }
        }
        #endregion

        #region SetTopTradeStatusLastUpdated
        /// <summary>
        /// 上次成功发送淘宝订单状态更新的时间
        /// </summary>
        /// <param name="nick">淘宝店铺会员名</param>
        /// <param name="topTradeStatusLastUpdated">时间</param>
        /// <returns>成功true，失败false</returns>
        public static bool SetTopTradeStatusLastUpdated(string nick, DateTime topTradeStatusLastUpdated)
        {
            int result;

            lock (SqliteHelper.locker)
            {
                string sqlstr = "UPDATE TopTradeLastTime SET TopTradeStatusLastUpdated=? WHERE Nick=?";
                // The stored value is the ParseTimeStamp form of the time, so the reader above
                // gets it back through ParseDateTime only when it is positive.
                result = SqliteHelper.ExecuteNonQuery(sqlstr, SqliteHelper.ParseTimeStamp(topTradeStatusLastUpdated), nick);

                if (result > 0)
                {
                    return true;
                }
                return false;
            }
        }
        #endregion

        #region 设置订单状态及时间
        /// <summary>
        /// 设置订单最后一次更新时间
        /// </summary>
        /// <param name="tradeId">平台交易编号</param>
        /// <param name="lastUpdate">最后更新时间</param>
        /// <returns>成功true，失败false</returns>
        public static bool SetLastUpdate(long tradeId, DateTime lastUpdate)
        {
            // Any stamp can be written, not just the current time. A stamp below the server's
            // makes the next CreateOrUpdate for this trade overwrite the local values (stored less
            // than incoming), while a higher one keeps them and marks Changed.
            string sqlstr = "UPDATE TopTrade SET LastUpdate=?,Changed=1 WHERE TradeId=?";
            int result = SqliteHelper.ExecuteNonQuery(sqlstr, SqliteHelper.ParseTimeStamp(lastUpdate), tradeId);
            if (result > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 设置订单已去服务器端更新
        /// </summary>
        /// <param name="lastUpdate">服务端的更新时间</param>
        /// <returns>成功true，失败false</returns>
        public static bool SetChangedHadUploaded(DateTime lastUpdate)
        {
            // The comparison is strictly less-than. With a stamp of 500, a row at 499 is cleared
            // and a row at 500 stays Changed=1. Rows touched at or after that moment therefore
            // remain queued.
            string sqlstr = "UPDATE TopTrade SET Changed=0 WHERE LastUpdate<?";
            int result = SqliteHelper.ExecuteNonQuery(sqlstr, SqliteHelper.ParseTimeStamp(lastUpdate));
            if (result > 0)
            {
                return true;
            }

            return false;
        }
        #endregion

        /// <summary>
        /// 返回变化状态列表
        /// </summary>
        /// <returns>变化的订单状态列表</returns>
        public static List<TopTradeStatus> GetChangedList()
        {
            // Every row with Changed=1 is returned, whichever setter or merge marked it.
            string sqlstr = "SELECT * FROM TopTrade WHERE Changed=1";

            SQLiteCommand cmd = new SQLiteCommand();
            lock (SqliteHelper.locker)
            {
                using (SQLiteConnection SQLiteConnection = SqliteHelper.GetSQLiteConnection())
                {
                    List<TopTradeStatus> statusList = new List<TopTradeStatus>();
                    // Any exception while reading is logged, and the rows gathered up to that
                    // point are still returned.
                    try
                    {
                        SqliteHelper.PrepareCommand(cmd, SQLiteConnection, sqlstr, null);
                        SQLiteDataReader dataReader = cmd.ExecuteReader(CommandBehavior.CloseConnection);

                        while (dataReader.Read())
                        {
                            // Each row is first built as a TopTradeLocal and then converted with
                            // TopTradeLocal.Parse into the TopTradeStatus form.
                            statusList.Add(TopTradeLocal.Parse(TopTradeLocal.PopulateTopTradeFromIDataReader(dataReader)));
                        }

                        dataReader.Close();
                    }
                    catch (Exception e)
                    {
                        Utility.WriteLine(e.ToString());
                    }
                    SQLiteConnection.Close();

                    return statusList;
                }
            }
        }

        /// <summary>
        /// 获取淘宝订单表里使用最广的物流公司
        /// </summary>
        /// <returns>物流代码</returns>
        public static string GetTopExpressCompany(int dayago)
        {
            // Rows with an empty or NULL ExpressCompany are left out by the LENGTH test. The count
            // is taken per company over rows whose LastUpdate is at or after the cutoff, and a tie
            // in Total is resolved by SQLite's order.
            string sqlstr = "SELECT ExpressCompany,Count(RecordId) Total FROM TopTrade WHERE LENGTH(ExpressCompany) > 0 AND LastUpdate>=? GROUP BY ExpressCompany ORDER BY Total DESC LIMIT 1";
            SQLiteCommand cmd = new SQLiteCommand();

            lock (SqliteHelper.locker)
            {
                using (SQLiteConnection SQLiteConnection = SqliteHelper.GetSQLiteConnection())
                {
                    // The cutoff is AppCache.SystemTime minus dayago days. For example, dayago=7
                    // counts only rows updated within the last seven days.
                    SqliteHelper.PrepareCommand(cmd, SQLiteConnection, sqlstr, SqliteHelper.ParseTimeStamp(AppCache.SystemTime.AddDays(-dayago)));
                    SQLiteDataReader dataReader = cmd.ExecuteReader(CommandBehavior.CloseConnection);

                    string result = null;
                    // LIMIT 1 means this loop runs at most once, and null is returned when no row
                    // qualifies.
                    while (dataReader.Read())
                    {
                        result = dataReader.GetString(0);
                    }

                    dataReader.Close();
                    SQLiteConnection.Close();

                    return result;
                }
            }
        }

        /// <summary>
        /// 删除指定天数之前的记录
        /// </summary>
        /// <param name="dayago">天数</param>
        /// <returns>成功返回删除的条目数</returns>
        public static int Clear(int dayago)
        {
            // Rows with LastUpdate before AppCache.SystemTime minus dayago days are deleted,
            // including rows still marked Changed=1. With dayago=0, every row stamped before that
            // moment goes.
            return SqliteHelper.ExecuteNonQuery("DELETE FROM TopTrade WHERE LastUpdate<?", SqliteHelper.ParseTimeStamp(AppCache.SystemTime.AddDays(-dayago)));
        }

        /// <summary>
        /// 将逗号分隔的订单号转换为只含数字的列表
        /// </summary>
        /// <param name="tradeIds">订单号，逗号分隔</param>
        /// <returns>逗号分隔的订单号</returns>
        private static string ToTradeIdList(string tradeIds)
        {
            // Example: the input "'123', \"456\",abc" yields "123,456". Each piece has its spaces
            // and then its outer quotes trimmed, and a piece that does not parse as a long is
            // dropped.
            List<string> ids = new List<string>();
            if (!string.IsNullOrEmpty(tradeIds))
            {
                foreach (string item in tradeIds.Split(','))
                {
                    long id;
                    // The quote trim runs after the whitespace trim, so a space inside the quotes,
                    // as in "' 12'", is left and that piece fails to parse.
                    if (long.TryParse(item.Trim().Trim('\'', '"'), out id))
                    {
                        // The parsed value is written back through long.ToString, so only digits
                        // and an optional minus sign reach the SQL text.
                        ids.Add(id.ToString());
                    }
                }
            }
            // A null, empty or wholly invalid input returns an empty string, which the callers
            // place inside "IN ()".
            return string.Join(",", ids);
        }
    }
}
