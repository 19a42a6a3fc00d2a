/*
 * Stores waybill code records in the SQLite table WlbWaybillCodeV2 and reads them back.
 * SaveWlbWaybillCode inserts or updates rows keyed by CP plus WaybillCode, and later calls mark
 * rows printed (Status 1) or canceled (Status 2), delete them, or look them up. Every method that
 * opens its own connection does so inside SqliteHelper.locker. IsExists and FindCodeId use a
 * connection the caller passes in. Each row read goes through PopWlbWaybillCodeFromReader, whose
 * Get*Value helpers turn DBNull into a default value.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;

using Evmenia.DranoNo.Windows;
using Evmenia.DranoNo.Windows.Entities;

namespace Evmenia.DranoNo.Windows.Dbase
{
	/// <summary>
	/// Has only static methods and no fields, so all shared state lives in the database and in
	/// SqliteHelper.locker.
	/// </summary>
	public class WlbWaybillCodeV2Manager
	{
        /// <summary>
        /// Returns the number of rows that were inserted or updated. A code with no stored row for
        /// its CP and WaybillCode is inserted, and one with a stored row is updated in place. An
        /// empty list commits an empty transaction and returns 0.
        /// </summary>
        public static int SaveWlbWaybillCode(List<WlbWaybillCodeV2> codes)
        {
            // The ? placeholders are positional, so the AddWithValue calls below must follow this
            // column list exactly, and their empty names do not matter.
            string insertSql = @"INSERT INTO WlbWaybillCodeV2(CP,WaybillCode,SellerNick,OrderId,PackageId,Branch,ProductType,ShippingCode,ShippingName,ConsigneeCode,ConsigneeName,ShortAddress,Province,City,Town,Address,Status,Created,Printed,Weight,Freight,PackageCenterCode,PackageCenterName) 
Values(?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)";
            // The update rewrites only these eleven columns. CP, WaybillCode, PackageId, Province,
            // City, Town, Address, Status, Created, Printed, Weight and Freight keep their stored
            // values.
            string updateSql = @"UPDATE WlbWaybillCodeV2 SET SellerNick=?,OrderId=?,Branch=?,ProductType=?,ShippingCode=?,ShippingName=?,ConsigneeCode=?,ConsigneeName=?,ShortAddress=?,PackageCenterCode=?,PackageCenterName=? WHERE RecordId=?";
            int total = 0;
            lock (SqliteHelper.locker)
            {
                using (SQLiteConnection connection = SqliteHelper.GetSQLiteConnection())
                {
                    connection.Open();
                    SQLiteCommand command = new SQLiteCommand();
                    command.CommandType = System.Data.CommandType.Text;
                    command.Connection = connection;
                    // One transaction covers the whole list, so nothing is committed until the
                    // loop has run over every code.
                    command.Transaction = connection.BeginTransaction();
                    foreach (WlbWaybillCodeV2 code in codes)
                    {
                        // The lookup runs on this same open connection because the lock is already
                        // held. A RecordId of 0 or less is treated as "not stored".
                        int codeId = FindCodeId(connection, code.CP, code.WaybillCode);
                        if (codeId <= 0)
                        {
                            command.CommandText = insertSql;
                            command.Parameters.Clear();
                            command.Parameters.AddWithValue("", code.CP);
                            command.Parameters.AddWithValue("", code.WaybillCode);
                            command.Parameters.AddWithValue("", code.SellerNick);
                            command.Parameters.AddWithValue("", code.OrderId);
                            command.Parameters.AddWithValue("", code.PackageId);
                            command.Parameters.AddWithValue("", code.Branch);
                            command.Parameters.AddWithValue("", code.ProductType);
                            command.Parameters.AddWithValue("", code.ShippingCode);
                            command.Parameters.AddWithValue("", code.ShippingName);
                            command.Parameters.AddWithValue("", code.ConsigneeCode);
                            command.Parameters.AddWithValue("", code.ConsigneeName);
                            command.Parameters.AddWithValue("", code.ShortAddress);
                            command.Parameters.AddWithValue("", code.Province);
                            command.Parameters.AddWithValue("", code.City);
                            command.Parameters.AddWithValue("", code.Town);
                            command.Parameters.AddWithValue("", code.Address);
                            command.Parameters.AddWithValue("", code.Status);
                            // Created is stamped with the application's current time, not a value
                            // taken from the code object.
                            command.Parameters.AddWithValue("", SqliteHelper.ParseTimeStamp(AppCache.SystemTime));
                            // Printed starts at the timestamp for DateTime.MinValue. UpdatePrinted
                            // later sets it to the real print time.
                            command.Parameters.AddWithValue("", SqliteHelper.ParseTimeStamp(DateTime.MinValue));
                            command.Parameters.AddWithValue("", code.Weight);
                            command.Parameters.AddWithValue("", code.Freight);
                            command.Parameters.AddWithValue("", code.PackageCenterCode);
                            command.Parameters.AddWithValue("", code.PackageCenterName);
                            // Only a positive affected-row count adds to total, so a statement
                            // that changes nothing is not counted.
                            int rowCount = command.ExecuteNonQuery();
                            if (rowCount > 0)
                            {
                                Utility.WriteLine("create WlbWaybillCodeV2:" + code.WaybillCode);
                                total++;
                            }
                        }
                        else
                        {
                            command.CommandText = updateSql;
                            command.Parameters.Clear();
                            command.Parameters.AddWithValue("", code.SellerNick);
                            command.Parameters.AddWithValue("", code.OrderId);
                            command.Parameters.AddWithValue("", code.Branch);
                            command.Parameters.AddWithValue("", code.ProductType);
                            command.Parameters.AddWithValue("", code.ShippingCode);
                            command.Parameters.AddWithValue("", code.ShippingName);
                            command.Parameters.AddWithValue("", code.ConsigneeCode);
                            command.Parameters.AddWithValue("", code.ConsigneeName);
                            command.Parameters.AddWithValue("", code.ShortAddress);
                            command.Parameters.AddWithValue("", code.PackageCenterCode);
                            command.Parameters.AddWithValue("", code.PackageCenterName);
                            command.Parameters.AddWithValue("", codeId);
                            int rowCount = command.ExecuteNonQuery();
                            if (rowCount > 0)
                            {
                                total++;
                                Utility.WriteLine("modify WlbWaybillCodeV2:" + code.WaybillCode);
                            }
                        }
                    }
                    // Commit happens once, after the loop, so the rows become visible together.
                    command.Transaction.Commit();
                    connection.Close();
                }
            }
            return total;
        }
        /// <summary>
        /// Returns one page of up to count rows, newest RecordId first. To page further, pass the
        /// smallest RecordId from the previous page as startId. For example, a page holding ids 50
        /// to 41 leads to startId 41, and that call returns 40 and below. The first call needs a
        /// startId above every stored id.
        /// </summary>
        public static List<WlbWaybillCodeV2> GetWlbWaybillCodeList(string sellerNick, string cp, long startTime, long endTime, bool onlyCanceled, int startId, int count)
        {
            StringBuilder sb = new StringBuilder("SELECT * FROM WlbWaybillCodeV2 WHERE ");
            List<object> parameters = new List<object>();
            // A sellerNick that starts with "(" is read as a list, so "('a','b')" becomes
            // SellerNick in (?,?) with parameters a and b. With "()" no placeholders are added and
            // the parameter list stays empty.
            if (sellerNick.StartsWith("("))
            {
                StringBuilder holders = new StringBuilder();
                foreach (string nick in ParseNickList(sellerNick))
                {
                    if (holders.Length > 0)
                    {
                        holders.Append(",");
                    }
                    holders.Append("?");
                    parameters.Add(nick);
                }
                sb.AppendFormat(" SellerNick in ({0})", holders.ToString());
            }
            else
            {
                sb.Append(" SellerNick=?");
                parameters.Add(sellerNick);
            }
            // A null or empty cp leaves out the carrier filter.
            if (!string.IsNullOrEmpty(cp))
            {
                sb.Append(" and CP=?");
                parameters.Add(cp);
            }
            // onlyCanceled selects Status 2, the value UpdateCanceled writes. Otherwise Status 0
            // or 1 is selected, which covers unprinted and printed rows.
            if (onlyCanceled)
            {
                sb.Append(" and Status=2");
            }
            else
            {
                sb.Append(" and Status<=1");
            }
            // Both time bounds are inclusive and are compared against the stored Created value as
            // numbers.
            sb.AppendFormat(" and Created>={0} and Created<={1}", startTime, endTime);
            sb.AppendFormat(" and RecordId<{0}", startId);
            sb.Append(" order by RecordId DESC LIMIT " + count);
            SQLiteCommand command = new SQLiteCommand();
            lock (SqliteHelper.locker)
            {
                using (SQLiteConnection connection = SqliteHelper.GetSQLiteConnection())
                {
                    // When parameters is empty, which happens only for a "()" nick list, null is
                    // passed instead of an empty array.
                    SqliteHelper.PrepareCommand(command, connection, sb.ToString(), parameters.Count > 0 ? parameters.ToArray() : null);
                    SQLiteDataReader dr = command.ExecuteReader(CommandBehavior.CloseConnection);
                    List<WlbWaybillCodeV2> codes = new List<WlbWaybillCodeV2>();
                    while (dr.Read())
                    {
                        codes.Add(PopWlbWaybillCodeFromReader(dr));
                    }
                    dr.Close();
                    connection.Close();
                    return codes;
                }
            }
        }
        /// <summary>
        /// Sets Status 1 and stamps Printed for the given codes under one carrier. It returns true
        /// if at least one row matched, so for codes A and B with only A stored, the result is
        /// still true.
        /// </summary>
        public static bool UpdatePrinted(string cp, List<string> codes)
        {
            StringBuilder sb = new StringBuilder();
            List<object> parameters = new List<object>();
            // The parameter order (print time, then cp, then the codes) matches the order of the ?
            // marks in the SQL below.
            parameters.Add(SqliteHelper.ParseTimeStamp(AppCache.SystemTime));
            parameters.Add(cp);
            foreach (string code in codes)
            {
                if (sb.Length > 0)
                {
                    sb.Append(",");
                }
                sb.Append("?");
                parameters.Add(code);
            }
            // One placeholder is built per code, so all codes are updated in a single statement.
            string sql = "UPDATE WlbWaybillCodeV2 SET Status=1, Printed=? WHERE CP=? AND WaybillCode in (" + sb.ToString() + ")";
            int rowCount = SqliteHelper.ExecuteNonQuery(sql, parameters.ToArray());
            if (rowCount > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Sets Status 2 for the listed codes under one carrier and leaves Printed untouched. It
        /// returns true when any row matched.
        /// </summary>
        public static bool UpdateCanceled(string cp, List<string> codes)
        {
            StringBuilder sb = new StringBuilder();
            List<object> parameters = new List<object>();
            parameters.Add(cp);
            foreach (string code in codes)
            {
                if (sb.Length > 0)
                {
                    sb.Append(",");
                }
                sb.Append("?");
                parameters.Add(code);
            }
            // Status 2 is the value that GetWlbWaybillCodeList selects when onlyCanceled is true.
            string sql = "UPDATE WlbWaybillCodeV2 SET Status=2 WHERE CP=? AND WaybillCode in (" + sb.ToString() + ")";
            int rowCount = SqliteHelper.ExecuteNonQuery(sql, parameters.ToArray());
            if (rowCount > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Deletes the single CP and WaybillCode pair. It returns false when no row had that pair.
        /// </summary>
        public static bool Remove(string cp, string code)
        {
            string sql = "DELETE FROM WlbWaybillCodeV2 WHERE CP=? AND WaybillCode=?";
            int rowCount = SqliteHelper.ExecuteNonQuery(sql, cp, code);
            if (rowCount > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Deletes every row for the carrier whatever its status. It returns false when the carrier
        /// had no rows.
        /// </summary>
        public static bool Clear(string cp)
        {
            string sql = "DELETE FROM WlbWaybillCodeV2 WHERE CP=?";
            int rowCount = SqliteHelper.ExecuteNonQuery(sql, cp);
            if (rowCount > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Takes no lock of its own, so the caller must already hold SqliteHelper.locker and supply
        /// the connection. Any non-null scalar counts as existing.
        /// </summary>
        public static bool IsExists(SQLiteConnection connection, string cp, string code)
        {
            SQLiteCommand command = new SQLiteCommand();
            SqliteHelper.PrepareCommand(command, connection, "SELECT RecordId FROM WlbWaybillCodeV2 WHERE CP=? AND WaybillCode=?", cp, code);
            object retVal = command.ExecuteScalar();
            return retVal != null;
        }
        /// <summary>
        /// Returns the RecordId of the row matching cp and code, or 0 when there is none. Like
        /// IsExists, it relies on the caller for the lock and the connection.
        /// </summary>
        public static int FindCodeId(SQLiteConnection connection, string cp, string code)
        {
            SQLiteCommand command = new SQLiteCommand();
            string sql = "SELECT RecordId FROM WlbWaybillCodeV2 WHERE CP=? AND WaybillCode=?";
            SqliteHelper.PrepareCommand(command, connection, sql, cp, code);
            object retVal = command.ExecuteScalar();
            // Both a missing row (null) and a NULL RecordId (DBNull) give 0.
            if (retVal != null && retVal != DBNull.Value)
            {
                return int.Parse(retVal.ToString());
            }
            return 0;
        }
        /// <summary>
        /// Looks up one row by carrier and waybill code, narrowed by package.
        /// </summary>
        public static WlbWaybillCodeV2 FindCode(string cp, string code, string packageId)
        {
            SQLiteCommand command = new SQLiteCommand();
            lock (SqliteHelper.locker)
            {
                using (SQLiteConnection connection = SqliteHelper.GetSQLiteConnection())
                {
                    string sql = string.Format("SELECT * FROM WlbWaybillCodeV2 WHERE CP=? AND WaybillCode=?");
                    // A null or empty packageId, or "-1", means "no package". That case matches
                    // only rows whose PackageId is NULL or empty, so for packageId "-1" a row with
                    // PackageId "3" is not returned.
                    bool withPackage = !(string.IsNullOrEmpty(packageId) || "-1".Equals(packageId));
                    if (!withPackage)
                    {
                        sql += " AND (PackageId IS NULL OR PackageId='')";
                    }
                    else
                    {
                        sql += " AND PackageId=?";
                    }
                    // LIMIT 1 without ORDER BY takes whichever matching row the query yields
                    // first.
                    sql += " LIMIT 1";
                    if (withPackage)
                    {
                        // The third argument binds the extra PackageId=? that is added only when
                        // withPackage is true.
                        SqliteHelper.PrepareCommand(command, connection, sql.ToString(), cp, code, packageId);
                    }
                    else
                    {
                        SqliteHelper.PrepareCommand(command, connection, sql.ToString(), cp, code);
                    }
                    SQLiteDataReader dr = command.ExecuteReader(CommandBehavior.CloseConnection);
                    WlbWaybillCodeV2 code2 = null;
                    if (dr.Read())
                    {
                        code2 = PopWlbWaybillCodeFromReader(dr);
                    }
                    dr.Close();
                    connection.Close();
                    return code2;
                }
            }
        }
        /// <summary>
        /// Looks up a row by order id rather than waybill code, using the same package rules as the
        /// overload above.
        /// </summary>
        public static WlbWaybillCodeV2 FindCode(string orderId, string packageId)
        {
            SQLiteCommand command = new SQLiteCommand();
            lock (SqliteHelper.locker)
            {
                using (SQLiteConnection connection = SqliteHelper.GetSQLiteConnection())
                {
                    string sql = "SELECT * FROM WlbWaybillCodeV2 WHERE OrderId=?";
                    bool withPackage = !(string.IsNullOrEmpty(packageId) || "-1".Equals(packageId));
                    if (!withPackage)
                    {
                        sql += " AND (PackageId IS NULL OR PackageId='')";
                    }
                    else
                    {
                        sql += " AND PackageId=?";
                    }
                    // ORDER BY RecordId DESC makes this return the most recently inserted match.
                    sql += " ORDER BY RecordId DESC LIMIT 1";
                    if (withPackage)
                    {
                        SqliteHelper.PrepareCommand(command, connection, sql.ToString(), orderId, packageId);
                    }
                    else
                    {
                        SqliteHelper.PrepareCommand(command, connection, sql.ToString(), orderId);
                    }
                    SQLiteDataReader dr = command.ExecuteReader(CommandBehavior.CloseConnection);
                    WlbWaybillCodeV2 code2 = null;
                    if (dr.Read())
                    {
                        code2 = PopWlbWaybillCodeFromReader(dr);
                    }
                    dr.Close();
                    connection.Close();
                    return code2;
                }
            }
        }
        /// <summary>
        /// Maps the current reader row to a new object. The Get*Value helpers turn NULL columns
        /// into 0, null or false.
        /// </summary>
        private static WlbWaybillCodeV2 PopWlbWaybillCodeFromReader(SQLiteDataReader dr)
        {
            WlbWaybillCodeV2 code = new WlbWaybillCodeV2();
            code.RecordId = GetIntValue(dr["RecordId"]);
            code.CP = GetStringValue(dr["CP"]);
            code.WaybillCode = GetStringValue(dr["WaybillCode"]);
            code.SellerNick = GetStringValue(dr["SellerNick"]);
            code.OrderId = GetStringValue(dr["OrderId"]);
            code.PackageId = GetStringValue(dr["PackageId"]);
            code.Branch = GetStringValue(dr["Branch"]);
            code.ProductType = GetStringValue(dr["ProductType"]);
            code.ShippingCode = GetStringValue(dr["ShippingCode"]);
            code.ShippingName = GetStringValue(dr["ShippingName"]);
            code.ConsigneeCode = GetStringValue(dr["ConsigneeCode"]);
            code.ConsigneeName = GetStringValue(dr["ConsigneeName"]);
            code.ShortAddress = GetStringValue(dr["ShortAddress"]);
            code.Province = GetStringValue(dr["Province"]);
            code.City = GetStringValue(dr["City"]);
            code.Town = GetStringValue(dr["Town"]);
            // Address is written only on insert by SaveWlbWaybillCode; a NULL maps to null.
            code.Address = GetStringValue(dr["Address"]);
            code.PackageCenterCode = GetStringValue(dr["PackageCenterCode"]);
            code.PackageCenterName = GetStringValue(dr["PackageCenterName"]);
            code.Status = GetIntValue(dr["Status"]);
            // Created and Printed are read as integers and converted back with
            // SqliteHelper.ParseDateTime. A NULL column becomes 0 before that conversion.
            code.Created = SqliteHelper.ParseDateTime(GetLongValue(dr["Created"]));
            code.Printed = SqliteHelper.ParseDateTime(GetLongValue(dr["Printed"]));
            code.Weight = GetDecimalValue(dr["Weight"]);
            code.Freight = GetDecimalValue(dr["Freight"]);
            return code;
        }

        /// <summary>
        /// Splits a parenthesised, comma-separated nick list that may contain quoted items. For
        /// example, ('a','b''c', d) yields a, b'c and d.
        /// </summary>
        private static List<string> ParseNickList(string list)
        {
            List<string> nicks = new List<string>();
            // The input is trimmed, then one leading "(" and one trailing ")" are removed if
            // present.
            string body = list.Trim();
            if (body.StartsWith("(")) body = body.Substring(1);
            if (body.EndsWith(")")) body = body.Substring(0, body.Length - 1);
            int i = 0;
            while (i < body.Length)
            {
                char c = body[i];
                // Separators and whitespace between items are skipped, so leading spaces never
                // reach an item.
                if (char.IsWhiteSpace(c) || c == ',')
                {
                    i++;
                    continue;
                }
                StringBuilder item = new StringBuilder();
                // A quoted item ends at a matching quote of the same kind, single or double.
                if (c == '\'' || c == '"')
                {
                    i++;
                    while (i < body.Length)
                    {
                        if (body[i] == c)
                        {
                            // A doubled quote inside the item stands for one literal quote. So
                            // 'b''c' appends b, then ', then c, giving b'c.
                            if (i + 1 < body.Length && body[i + 1] == c)
                            {
                                item.Append(c);
                                i += 2;
                                continue;
                            }
                            i++;
                            break;
                        }
                        item.Append(body[i]);
                        i++;
                    }
                    while (i < body.Length && body[i] != ',') i++;
                    // Any text between the closing quote and the next comma was skipped just
                    // before this, and an empty pair '' adds an empty string.
                    nicks.Add(item.ToString());
                }
                else
                {
                    // An unquoted item runs up to the next comma and has its trailing spaces
                    // trimmed.
                    while (i < body.Length && body[i] != ',')
                    {
                        item.Append(body[i]);
                        i++;
                    }
                    nicks.Add(item.ToString().Trim());
                }
            }
            return nicks;
        }

        /// <summary>
        /// Parses the value's text. DBNull gives 0.
        /// </summary>
        private static long GetLongValue(object val)
        {
            if (val != DBNull.Value)
            {
                return long.Parse(val.ToString());
            }
            return 0;
        }

        private static int GetIntValue(object val)
        {
            if (val != DBNull.Value)
            {
                return int.Parse(val.ToString());
            }
            return 0;
        }

        private static decimal GetDecimalValue(object val)
        {
            if (val != DBNull.Value)
            {
                return decimal.Parse(val.ToString());
            }
            return 0;
        }

        /// <summary>
        /// Parses the value's text with bool.Parse, which accepts only true or false in any letter
        /// case. DBNull gives false.
        /// </summary>
        private static bool GetBooleanValue(object val)
        {
            if (val != DBNull.Value)
            {
                return bool.Parse(val.ToString());
            }
            return false;
        }

        /// <summary>
        /// Returns the value's text. DBNull gives null, not an empty string.
        /// </summary>
        private static string GetStringValue(object val)
        {
            if (val != DBNull.Value)
            {
                return val.ToString();
            }
            return null;
        }
	}
}
