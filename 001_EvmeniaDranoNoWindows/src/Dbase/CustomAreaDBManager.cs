/*
 * Keeps user-defined areas in a local SQLite table named CustomArea. CreateDBWhenNotExist builds
 * the table and its Nick index once, and the other static methods insert, update, read, delete or
 * wipe rows through SqliteHelper with positional ? parameters. Callers should create the table
 * before any other call, since every other statement assumes it exists. Rows map one to one onto
 * CustomArea entities, with CreateTime stored as an integer timestamp and turned back into a
 * DateTime on read.
 */
using Evmenia.DranoNo.Windows.Entities;
using System;
using System.Collections.Generic;

namespace Evmenia.DranoNo.Windows.Dbase
{
    /// <summary>
    /// 自定义区域数据库管理
    /// </summary>
    public class CustomAreaDBManager
    {
        /// <summary>
        /// 创建CustomArea表
        ///</summary>
        public static void CreateDBWhenNotExist()
        {
            // The table and index are created only when the table is missing, so repeated startups
            // leave existing rows untouched.
            bool isExist = SqliteHelper.ExistTable("CustomArea");
            if (!isExist)
            {
                string sql = @"
CREATE TABLE CustomArea (
   RecordId             INTEGER PRIMARY KEY AUTOINCREMENT,
   Nick                 varchar(64)          null,
   AreaTitle           varchar(128)          null,
   AreaIdSet           varchar(1024)              null,
   AreaNameSet         varchar(1024)          null,
   CreateTime           integer            null
);
CREATE INDEX CustomArea_Nick ON CustomArea(Nick ASC);";
                SqliteHelper.ExecuteNonQuery(sql, null);
                Utility.WriteLine("Create db table CustomArea ");
            }
            else { Utility.WriteLine("db table CustomArea is exist"); }
        }

        /// <summary>
        /// 新增CustomArea
        ///</summary>
        public static bool Create(CustomArea customArea)
        {
            // The stored CreateTime comes from AppCache.SystemTime, not from
            // customArea.CreateTime, and RecordId is left to AUTOINCREMENT.
            string sqlstr = "INSERT INTO CustomArea(Nick, AreaTitle, AreaIdSet, AreaNameSet, CreateTime) VALUES(?,?,?,?,?)";
            int count = SqliteHelper.ExecuteNonQuery(sqlstr, new object[] {customArea.Nick, customArea.AreaTitle, customArea.AreaIdSet, 
                customArea.AreaNameSet, SqliteHelper.ParseTimeStamp(AppCache.SystemTime) });
            if (count > 0) { return true; }
            else { return false; }
        }

        /// <summary>
        /// 更新CustomArea
        ///</summary>
        public static bool Update(CustomArea customArea)
        {
            // Nick and CreateTime are never changed here. A RecordId with no matching row affects
            // zero rows, and the method then returns false.
            string sqlstr = "UPDATE CustomArea SET AreaTitle=?, AreaIdSet=?, AreaNameSet=? WHERE RecordId=?";
            int count = SqliteHelper.ExecuteNonQuery(sqlstr, new object[] { customArea.AreaTitle, customArea.AreaIdSet, customArea.AreaNameSet, customArea.RecordId });
            if (count > 0) { return true; }
            else { return false; }
        }

        /// <summary>
        /// 获取CustomArea列表
        ///</summary>
        public static List<CustomArea> GetList()
        {
            string query = "SELECT RecordId, Nick, AreaTitle, AreaIdSet, AreaNameSet, CreateTime FROM CustomArea";
            System.Data.SQLite.SQLiteCommand cmd = new System.Data.SQLite.SQLiteCommand();
            // Reading happens under SqliteHelper.locker, so it does not interleave with other
            // database work that takes that lock. CommandBehavior.CloseConnection also closes the
            // connection when the reader is closed.
            lock (SqliteHelper.locker)
                using (System.Data.SQLite.SQLiteConnection sQLiteConnection = SqliteHelper.GetSQLiteConnection())
                {
                    SqliteHelper.PrepareCommand(cmd, sQLiteConnection, query, null);
                    System.Data.SQLite.SQLiteDataReader reader = cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection);
                    var modelList = new List<CustomArea>();
                    while (reader.Read())
                    {
                        var model = new CustomArea();
                        model.RecordId = Convert.ToInt32(reader["RecordId"]);
                        // Convert.ToString turns a NULL column into an empty string, so nullable
                        // text columns come back as empty rather than null.
                        model.Nick = Convert.ToString(reader["Nick"]);
                        model.AreaTitle = Convert.ToString(reader["AreaTitle"]);
                        model.AreaIdSet = Convert.ToString(reader["AreaIdSet"]);
                        model.AreaNameSet = Convert.ToString(reader["AreaNameSet"]);
                        model.CreateTime = SqliteHelper.ParseDateTime(Convert.ToInt64(reader["CreateTime"]));

                        modelList.Add(model);
                    }
                    reader.Close();
                    sQLiteConnection.Close();
                    return modelList;
                }
        }

        public static int Delete(int recordId)
        {
            string sqlstr = "DELETE FROM CustomArea WHERE RecordId=?";
            // Returns the number of rows removed, which is 0 when no row has that id.
            return SqliteHelper.ExecuteNonQuery(sqlstr, new object[] { recordId });
        }

        public static int Clear()
        {
            string sqlstr = "DELETE FROM CustomArea";
            return SqliteHelper.ExecuteNonQuery(sqlstr, null);
        }
    }
}
