using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Text;
using System.Text.RegularExpressions;
using Top.Api.Domain;

namespace Evmenia.DranoNo.Windows.Dbase
{
    /// <summary>
    /// 本地保存的淘宝退款单（TbRefund）
    /// </summary>
    public class TBRefundManager
    {
        private const string Columns = "refund_id,tid,oid,seller_nick,buyer_nick,status,order_status,good_status,title,num,price,"
            + "total_fee,refund_fee,reason,\"desc\",sid,company_name,created,modified,good_return_time";

        /// <summary>
        /// 保存退款单，已有的同号退款单被新下载的覆盖
        /// </summary>
        public static void SaveRefunds(List<Refund> refunds)
        {
            List<string> sqls = new List<string>();
            List<object[]> args = new List<object[]>();
            foreach (Refund r in refunds)
            {
                sqls.Add("INSERT OR REPLACE INTO TbRefund(" + Columns + ") VALUES(?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)");
                args.Add(new object[] { r.RefundId, r.Tid, r.Oid, r.SellerNick, r.BuyerNick, r.Status, r.OrderStatus, r.GoodStatus,
                    r.Title, r.Num, r.Price, r.TotalFee, r.RefundFee, r.Reason, r.Desc, r.Sid, r.CompanyName, r.Created, r.Modified,
                    r.GoodReturnTime });
            }
            SqliteHelper.ExecuteNonQueryBatch(sqls, args);
        }

        /// <summary>
        /// 店铺最近一次修改的退款单的修改时间，没有退款单时为 null
        /// </summary>
        public static string GetLastModified(string sellerNick)
        {
            object val = SqliteHelper.ExecuteScalar("SELECT modified FROM TbRefund WHERE seller_nick=? ORDER BY modified DESC LIMIT 1", sellerNick);
            return val == null ? null : val.ToString();
        }

        /// <summary>
        /// 按申请时间查询退款单，新的在前。sellerNick 为店铺昵称，或 ('a','b') 形式的多个店铺；
        /// buyer、status、sid（退货运单号）为空时不作条件，buyer 按包含匹配
        /// </summary>
        public static List<Refund> GetRefundList(string sellerNick, string startTime, string endTime, string buyer, string status, string sid)
        {
            List<object> args = new List<object>();
            StringBuilder sql = new StringBuilder("SELECT " + Columns + " FROM TbRefund WHERE created>=? AND created<=?");
            args.Add(startTime);
            args.Add(endTime);
            if (sellerNick.StartsWith("("))
            {
                List<string> marks = new List<string>();
                foreach (Match m in Regex.Matches(sellerNick, @"'((?:[^']|'')*)'"))
                {
                    marks.Add("?");
                    args.Add(m.Groups[1].Value.Replace("''", "'"));
                }
                sql.Append(" AND seller_nick IN (" + string.Join(",", marks) + ")");
            }
            else
            {
                sql.Append(" AND seller_nick=?");
                args.Add(sellerNick);
            }
            if (!string.IsNullOrEmpty(buyer))
            {
                sql.Append(" AND buyer_nick LIKE ?");
                args.Add("%" + buyer + "%");
            }
            if (!string.IsNullOrEmpty(status))
            {
                sql.Append(" AND status=?");
                args.Add(status);
            }
            if (!string.IsNullOrEmpty(sid))
            {
                sql.Append(" AND sid=?");
                args.Add(sid.Trim());
            }
            sql.Append(" ORDER BY created DESC");

            List<Refund> list = new List<Refund>();
            lock (SqliteHelper.locker)
            {
                using (SQLiteConnection connection = SqliteHelper.GetSQLiteConnection())
                using (SQLiteCommand cmd = new SQLiteCommand())
                {
                    SqliteHelper.PrepareCommand(cmd, connection, sql.ToString(), args.ToArray());
                    using (SQLiteDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            Refund r = new Refund();
                            r.RefundId = dr.GetInt64(0);
                            r.Tid = dr.IsDBNull(1) ? 0 : dr.GetInt64(1);
                            r.Oid = dr.IsDBNull(2) ? 0 : dr.GetInt64(2);
                            r.SellerNick = Text(dr, 3);
                            r.BuyerNick = Text(dr, 4);
                            r.Status = Text(dr, 5);
                            r.OrderStatus = Text(dr, 6);
                            r.GoodStatus = Text(dr, 7);
                            r.Title = Text(dr, 8);
                            r.Num = dr.IsDBNull(9) ? 0 : dr.GetInt64(9);
                            r.Price = Text(dr, 10);
                            r.TotalFee = Text(dr, 11);
                            r.RefundFee = Text(dr, 12);
                            r.Reason = Text(dr, 13);
                            r.Desc = Text(dr, 14);
                            r.Sid = Text(dr, 15);
                            r.CompanyName = Text(dr, 16);
                            r.Created = Text(dr, 17);
                            r.Modified = Text(dr, 18);
                            r.GoodReturnTime = Text(dr, 19);
                            list.Add(r);
                        }
                    }
                }
            }
            return list;
        }

        private static string Text(SQLiteDataReader dr, int i)
        {
            return dr.IsDBNull(i) ? null : dr.GetValue(i).ToString();
        }
    }
}
