/*
 * Moves tabular data between Excel files and DataSets. Import picks a reader by file extension:
 * MyXls reads .xls files and EPPlus reads .xlsx files. Both readers turn each sheet into a
 * DataTable whose columns come from the non-blank header cells in row 1 and whose rows are the
 * sheet rows below. Export writes a DataSet or DataTable in one of four ways: SQL statements
 * through an OLE DB Excel provider chosen by GetConnectionString's probing, a quoted CSV, a
 * SpreadsheetML XML workbook with row heights estimated from text length, or a native .xls through
 * MyXls. ReadToDataSet reads a sheet back through the same provider probing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Data.SQLite;
using System.Text;
using org.in2bits.MyXls;
using OfficeOpenXml;

namespace Evmenia.DranoNo.Windows.WinForms
{
    public class ExcelManager
    {
        public static DataSet ImportExcelWithOleDb(string path)
        {
            // There is no OLE DB provider for Excel here: the sheets are read through MyXls (.xls) or
            // EPPlus (.xlsx) instead.
            return ImportExcel(path);
        }

        /// <summary>
        /// 从Excel导入数据到DataSet
        /// </summary>
        /// <param name="path">Excel文件路径</param>
        /// <returns>返回Excel中所有数据</returns>
        public static DataSet ImportExcelWithMyXls(string path)
        {
            DataSet set = new DataSet();
            XlsDocument wb = new XlsDocument(path);
            for (int curSheet = 0; curSheet < wb.Workbook.Worksheets.Count; curSheet++)
            {
                Worksheet ws = wb.Workbook.Worksheets[curSheet];

                // A sheet with no rows is skipped, so the returned DataSet can hold fewer tables
                // than the workbook has sheets.
                if (ws.Rows.Count > 0)
                {
                    DataTable table = new DataTable();
                    // sheetCols[i] is the 1-based sheet column that feeds table column i; the two
                    // lists grow together and must stay the same length.
                    List<ushort> sheetCols = new List<ushort>();
                    try
                    {
                        // Header columns without a name are skipped; sheetCols keeps the sheet
                        // column of each named one, so its data is read from that column.
                        for (ushort col = 0; col < ws.Rows[1].CellCount; col++)
                        {
                            object tempValue = ws.Rows[1].GetCell((ushort)(col + 1)).Value;
                            if (tempValue != null && tempValue.ToString().Trim().Length > 0)
                            {
                                DataColumn column = new DataColumn(tempValue.ToString());
                                table.Columns.Add(column);
                                sheetCols.Add((ushort)(col + 1));
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // If the header row cannot be read, for example when row 1 is absent from
                        // Rows, the whole sheet is dropped and the loop moves to the next sheet.
                        continue;
                    }
                    // Data starts at sheet row 2 (row + 1) and runs to the last row, Rows.Count.
                    for (ushort row = 1; row < ws.Rows.Count; row++)
                    {
                        DataRow dr = table.NewRow();
                        for (ushort i = 0; i < table.Columns.Count; i++)
                        {
                            try
                            {
                                object value = null;
                                // Cells are looked up by their sheet column number rather than
                                // their position in the row, so a gap in the row leaves that field
                                // DBNull instead of shifting later values left.
                                bool ret = ws.Rows[(ushort)(row + 1)].CellExists(sheetCols[i]);
                                if (ret)
                                {
                                    value = ws.Rows[(ushort)(row + 1)].CellAtCol(sheetCols[i]).Value;
                                    if (value != null)
                                    {
                                        // A numeric cell arrives as double; converting it to
                                        // decimal first changes its text form, for example a
                                        // double 1E-07 becomes "0.0000001" instead of exponent
                                        // notation.
                                        if (value is double)
                                        {
                                            value = (decimal)(double)value;
                                        }
                                        // Every value is stored as its string form. An exception
                                        // on a single cell is swallowed, leaving that field DBNull
                                        // while the rest of the row is still read.
                                        dr[i] = value.ToString();
                                    }
                                }
                            }
                            catch (Exception)
                            {

                            }
                        }
                        table.Rows.Add(dr);
                    }
                    // A header row of only blank cells gives zero columns, and such a table is not
                    // added even though its rows were built.
                    if (table.Columns.Count > 0)
                    {
                        set.Tables.Add(table);
                    }
                }
            }
            return set;
        }
        /// <summary>
        /// 从Excel2007导入数据到DataSet
        /// </summary>
        /// <param name="path">Excel文件路径</param>
        /// <returns>返回Excel中所有数据</returns>
        public static DataSet ImportExcelWithEPPlus(string path)
        {
            DataSet set = new DataSet();
            // The package is disposed when the using block ends, so nothing from it is kept beyond
            // the values copied into the returned DataSet.
            using (ExcelPackage package = new ExcelPackage(new FileInfo(path)))
            {
                if (package != null)
                {

                    ExcelWorkbook workbook = package.Workbook;
                    for (int worksheetIndex = 0; worksheetIndex < workbook.Worksheets.Count; worksheetIndex++)
                    {
                        // The worksheets collection is indexed from 1 here, hence worksheetIndex +
                        // 1.
                        ExcelWorksheet worksheet = workbook.Worksheets[worksheetIndex + 1];
                        // Dimension is null for a sheet with no cells, and such a sheet is
                        // skipped.
                        if (worksheet.Dimension != null)
                        {
                            // End.Column is the last used column, so header cells are scanned from
                            // column 1 up to and including it.
                            int colCount = worksheet.Dimension.End.Column;
                            if (colCount <= 0)
                            {
                                continue;
                            }
                            DataTable table = new DataTable();
                            List<int> sheetCols = new List<int>();
                            try
                            {

                                // Column indexes are 1-based; blank header cells add no column, and
                                // sheetCols keeps the sheet column each named one is read from.
                                for (ushort col = 0; col < colCount; col++)
                                {
                                    object tempValue = worksheet.GetValue(1, col + 1);
                                    if (tempValue != null && tempValue.ToString().Trim().Length > 0)
                                    {
                                        DataColumn column = new DataColumn(tempValue.ToString());
                                        table.Columns.Add(column);
                                        sheetCols.Add(col + 1);
                                    }
                                }

                            }
                            catch (Exception)
                            {
                                // A sheet whose header scan throws is skipped, the same as in the
                                // MyXls reader.
                                continue;
                            }
                            if (table.Columns.Count > 0)
                            {
                                // Rows run from sheet row 2 up to Dimension.End.Row: with End.Row
                                // 10, row goes 1 to 9 and reads sheet rows 2 through 10, nine data
                                // rows.
                                for (ushort row = 1; row < worksheet.Dimension.End.Row; row++)
                                {
                                    DataRow dr = table.NewRow();
                                    for (ushort i = 0; i < table.Columns.Count; i++)
                                    {
                                        try
                                        {
                                            // Unlike the MyXls reader, the value object itself
                                            // goes into the row after a double is converted to
                                            // decimal, rather than its ToString; the columns were
                                            // created without a type, so they are string columns.
                                            object value = worksheet.GetValue(row + 1, sheetCols[i]);
                                            if (value != null)
                                            {
                                                if (value is double)
                                                {
                                                    value = (decimal)(double)value;
                                                }
                                                dr[i] = value;
                                            }
                                        }
                                        catch (Exception)
                                        {

                                        }
                                    }
                                    table.Rows.Add(dr);
                                }
                                // Here the column check runs before any rows are built, so a sheet
                                // without named headers costs no row work.
                                set.Tables.Add(table);
                            }
                        }
                    }
                }
            }

            return set;
        }

        /// <summary>
        /// 从Excel中提取数据
        /// </summary>
        /// <param name="path">Excel文件完整路径</param>
        /// <returns>返回Excel中所有数据</returns>
        public static DataSet ImportExcel(string path)
        {
            // The extension test ignores case through ToLower. ".xls" is tested first, and a
            // ".xlsx" path never matches it because it ends in "x". Any other extension, including
            // none, throws, and a null path throws on ToLower.
            if (path.ToLower().EndsWith(".xls"))
            {
                return ImportExcelWithMyXls(path);
            }
            else if (path.ToLower().EndsWith(".xlsx"))
            {
                return ImportExcelWithEPPlus(path);
            }
            else
            {
                throw new Exception("不支持该文件格式");
            }
        }

        public static DataSet ReadToDataSet(string path, string tableName)
        {
            // The connection string comes from provider probing, so the query runs against
            // whichever Jet or ACE provider opened first.
            OleDbConnection conn = new OleDbConnection(GetConnectionString(path));
            conn.Open();
            string sql = "";
            OleDbDataAdapter oda = null;
            DataSet ds = null;
            //从excel中按照查询语句读取数据
            sql = "select * from [" + (tableName == null ? "" : tableName.Replace("]", "")) + "]";
            oda = new OleDbDataAdapter(sql, conn);
            ds = new DataSet();
            // The result table is named "sheet1" whatever sheet was read.
            oda.Fill(ds, "sheet1");
            conn.Close();
            conn.Dispose();
            conn = null;
            return ds;
        }

        public static void ExportExcelWithOleDB(DataSet ds, string saveFileName)
        {
            OleDbConnection conn = new OleDbConnection(GetConnectionString(saveFileName));
            OleDbCommand cmd = null;
            try
            {
                conn.Open();
                //添加表结构命令
                StringBuilder strSqlCreateTable = new StringBuilder("CREATE TABLE ");
                //添加数据命令
                StringBuilder strSqlInsert = new StringBuilder("INSERT INTO ");
                StringBuilder strSqlInsertValue = new StringBuilder("VALUES( ");

                // Only ds.Tables[0] is exported, and its TableName becomes the table created in
                // the file.
                strSqlCreateTable.AppendFormat("[{0}](", ds.Tables[0].TableName);
                strSqlInsert.AppendFormat("[{0}](", ds.Tables[0].TableName);
                // The three clauses are built in step, so column order matches placeholder order.
                // For columns Name (string) and Qty (int) in table T the result is CREATE TABLE
                // [T]([Name] Text,[Qty] Number) and INSERT INTO [T]([Name],[Qty]) VALUES( ?,?).
                for (int i = 0; i < ds.Tables[0].Columns.Count; i++)
                {
                    //除第一次添加","
                    if (i > 0)
                    {
                        strSqlCreateTable.Append(",");
                        strSqlInsert.Append(",");
                        strSqlInsertValue.Append(",");
                    }
                    strSqlCreateTable.AppendFormat("[{0}] {1}",
                         ds.Tables[0].Columns[i].ColumnName,
                         GetColumnType(ds.Tables[0].Columns[i].DataType));
                    strSqlInsert.AppendFormat("[{0}]",
                         ds.Tables[0].Columns[i].ColumnName);
                    strSqlInsertValue.Append("?");

                }
                strSqlCreateTable.Append(")");
                strSqlInsert.Append(") ");
                strSqlInsertValue.Append(")");
                Utility.WriteLine(strSqlCreateTable.ToString());
                cmd = new OleDbCommand(strSqlCreateTable.ToString(), conn);
                //创建表结构
                cmd.ExecuteNonQuery();
                //加入参数
                string sql = strSqlInsert.ToString() + strSqlInsertValue.ToString();
                Utility.WriteLine(sql);
                cmd = new OleDbCommand(sql, conn);
                //添加表字段结构
                for (int i = 0; i < ds.Tables[0].Columns.Count; i++)
                {
                    // OLE DB binds ? placeholders by position, so parameters are added in column
                    // order; their names are only the indexes.
                    cmd.Parameters.Add(i.ToString(), OleDbType.VarChar);
                }

                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    //添加值
                    for (int j = 0; j < ds.Tables[0].Columns.Count; j++)
                    {
                        // Every value is sent as text from ToString, so a DBNull field is written
                        // as an empty string.
                        cmd.Parameters[j].Value = ds.Tables[0].Rows[i][j].ToString();
                    }
                    //执行添加
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // The connection is closed in finally, so it is released whether the inserts
                // succeed or throw.
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// Maps the listed numeric CLR types to Number and everything else, including a null type,
        /// to Text; float and the unsigned types besides byte fall under Text.
        /// </summary>
        private static string GetColumnType(Type type)
        {
            if (type == null)
            {
                return "Text";
            }
            if (type == typeof(double) ||
                type == typeof(decimal) ||
                type == typeof(int) ||
                type == typeof(short) ||
                type == typeof(long) ||
                type == typeof(byte))
            {
                return "Number";
            }
            else
            {
                return "Text";
            }
        }

        public static void ExportToCSV(DataTable dt, string saveFileName)
        {
            // Encoding.UTF8 writes a byte order mark at the start, and the false argument
            // truncates any existing file.
            using (StreamWriter sw = new StreamWriter(saveFileName, false, System.Text.Encoding.UTF8))
            {
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    if (i > 0)
                    {
                        sw.Write(",");
                    }
                    // Header names are always wrapped in quotes.
                    sw.Write(string.Format("\"{0}\"", dt.Columns[i].ColumnName));
                }
                sw.WriteLine();
                sw.Flush();
                for (int j = 0; j < dt.Rows.Count; j++)
                {
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        if (i > 0)
                        {
                            sw.Write(",");
                        }
                        // Only string cells are quoted, with inner quotes doubled, so He said "hi"
                        // becomes "He said ""hi"""; other values are written bare through
                        // ToString, and DBNull comes out as nothing.
                        if (dt.Rows[j][i] is string)
                        {
                            sw.Write(string.Format("\"{0}\"", dt.Rows[j][i].ToString().Replace("\"", "\"\"")));
                        }
                        else
                        {
                            sw.Write(dt.Rows[j][i].ToString());
                        }
                    }
                    sw.WriteLine();
                    sw.Flush();
                }
                sw.Close();
            }
        }

        private static string GetConnectionString(string fileName)
        {
            // HDR=Yes makes the provider treat the first sheet row as column names.
            string strCon = "Provider=Microsoft.Jet.OleDb.4.0;Data Source=" + fileName + ";Extended ProPerties=\"Excel 8.0;HDR=Yes;\"";
            string strCon2007 = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + fileName + ";Extended ProPerties= \"Excel 12.0;HDR=Yes;\"";
            string strCon2010 = "Provider=Microsoft.ACE.OLEDB.14.0;Data Source=" + fileName + ";Extended ProPerties= \"Excel 14.0;HDR=Yes;\"";
            // Providers are tried in order, Jet 4.0 and then ACE 12.0; ACE 14.0 is returned as the
            // last choice without being tested, so a failure there surfaces only when the caller
            // opens it.
            if (TestConnectionString(strCon))
            {
                return strCon;
            }
            else if (TestConnectionString(strCon2007))
            {
                return strCon2007;
            }
            else
            {
                return strCon2010;
            }
        }

        private static bool TestConnectionString(string connString)
        {
            OleDbConnection conn = null;
            try
            {
                // A probe succeeds only if the connection actually opens. Every exception, not
                // only InvalidOperationException, counts as a failed probe, and the connection is
                // disposed in finally either way.
                conn = new OleDbConnection(connString);
                conn.Open();
                return true;
            }
            catch(InvalidOperationException)
            {
                return false;
            }
            catch(Exception)
            {
                return false;
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                    conn.Dispose();
                }
            }
        }

        /// <summary>
        /// 导出数据到Excel
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="saveFileName"></param>
        /// <param name="columnsWidth"></param>
        public static void ExportToXML(DataSet ds, string saveFileName, int[] columnsWidth)
        {
            // rowHeight is the one-line height and cellWidth the default column width; both are
            // written as sheet defaults, and they also feed the line estimate in GetXmlRowHeight.
            int rowHeight = 15;
            int cellWidth = 53;
            using (StreamWriter sw = new StreamWriter(saveFileName, false, System.Text.Encoding.UTF8))
            {
                // The s62 style declared here, vertical centring with text wrapping, is what every
                // data cell refers to, so long text wraps within the heights computed below.
                sw.Write(@"<?xml version=""1.0""?>
<?mso-application progid=""Excel.Sheet""?>
<Workbook xmlns=""urn:schemas-microsoft-com:office:spreadsheet""
 xmlns:o=""urn:schemas-microsoft-com:office:office""
 xmlns:x=""urn:schemas-microsoft-com:office:excel""
 xmlns:ss=""urn:schemas-microsoft-com:office:spreadsheet""
 xmlns:html=""http://www.w3.org/TR/REC-html40"">
 <Styles>
  <Style ss:ID=""s62"">
   <Alignment ss:Vertical=""Center"" ss:WrapText=""1""/>
  </Style>
 </Styles>");
                for (int i = 0; i < ds.Tables.Count; i++)
                {
                    // ExpandedRowCount is Rows.Count + 1 to include the header row written next,
                    // and the worksheet is named after the table.
                    sw.Write(string.Format(@"<Worksheet ss:Name=""{0}""><Table ss:ExpandedColumnCount=""{1}"" ss:ExpandedRowCount=""{2}"" x:FullColumns=""1"" x:FullRows=""1"" ss:DefaultColumnWidth=""{3}"" ss:DefaultRowHeight=""{4}"">",
                        ds.Tables[i].TableName, ds.Tables[i].Columns.Count, ds.Tables[i].Rows.Count + 1, cellWidth, rowHeight));
                    if (columnsWidth != null)
                    {
                        // Widths apply in order to the first columnsWidth.Length columns; a
                        // shorter array leaves the later columns at the default width.
                        for (int c = 0; c < columnsWidth.Length; c++)
                        {
                            sw.Write(string.Format(@"<Column ss:AutoFitWidth=""0"" ss:Width=""{0}""/>", columnsWidth[c]));
                        }
                    }
                    sw.Write("<Row>");
                    for (int c = 0; c < ds.Tables[i].Columns.Count; c++)
                    {
                        sw.Write(string.Format(@"<Cell><Data ss:Type=""String"">{0}</Data></Cell>", Utility.FormatXmlCDATA(ds.Tables[i].Columns[c].ColumnName)));
                    }
                    sw.Write("</Row>");
                    for (int c = 0; c < ds.Tables[i].Rows.Count; c++)
                    {
                        // A row's cells are built into sb first because the row height is known
                        // only after every cell has been measured, and the Row tag written before
                        // them must carry that height.
                        int currentRowHeight = rowHeight;
                        StringBuilder sb = new StringBuilder();
                        for (int j = 0; j < ds.Tables[i].Columns.Count; j++)
                        {
                            string strVal = Utility.FormatXmlCDATA(ds.Tables[i].Rows[c][j].ToString());
                            // A column without an entry in columnsWidth is measured at cellWidth,
                            // 53.
                            int w = columnsWidth != null && columnsWidth.Length > j ? columnsWidth[j] : cellWidth;
                            int h = GetXmlRowHeight(strVal, w, rowHeight);
                            if (h > currentRowHeight)
                            {
                                currentRowHeight = h;
                            }
                            // Number type with a non-numeric text, such as an empty string from
                            // DBNull, makes the file invalid to open, so a null is a String cell.
                            sb.AppendFormat(@"<Cell ss:StyleID=""s62""><Data ss:Type=""{0}"">{1}</Data></Cell>",
                                GetXmlColumnType(ds.Tables[i].Rows[c].IsNull(j) ? null : ds.Tables[i].Columns[j].DataType),
                                strVal);
                        }
                        // Only rows taller than one line get an explicit ss:Height; the others use
                        // DefaultRowHeight.
                        if (currentRowHeight > rowHeight)
                        {
                            sw.Write(@"<Row ss:Height=""" + currentRowHeight + @""">");
                        }
                        else
                        {
                            sw.Write(@"<Row>");
                        }
                        sw.Write(sb.ToString());
                        sw.Write("</Row>");
                    }
                    sw.Write(@"</Table><WorksheetOptions xmlns=""urn:schemas-microsoft-com:office:excel"">
   <PageSetup>
    <Header x:Margin=""0.3""/>
    <Footer x:Margin=""0.3""/>
    <PageMargins x:Bottom=""0.75"" x:Left=""0.25"" x:Right=""0.25"" x:Top=""0.75""/>
   </PageSetup>
   <Print>
    <Gridlines/>
   </Print>
  </WorksheetOptions></Worksheet>");
                }
                sw.Write("</Workbook>");
                sw.Flush();
                sw.Close();
            }

        }

        /// <summary>
        /// Estimates one line per width / 12 characters. With width 53 that is 4 characters per
        /// line, so a 10-character value gives 9 / 4 + 1 = 3 lines and a height of 45 at line
        /// height 15. An empty string gives -1 / 4 + 1 = 1 line, because integer division truncates
        /// toward zero.
        /// </summary>
        private static int GetXmlRowHeight(string val, int width, int lineHeight)
        {
            int rowCount = (val.Length - 1) / (width / 12) + 1;
            if (rowCount > 1)
            {
                return rowCount * lineHeight;
            }
            else
            {
                return lineHeight;
            }
        }

        /// <summary>
        /// Uses the same numeric list as GetColumnType but with SpreadsheetML type names; a null
        /// type, passed for DBNull cells, yields String.
        /// </summary>
        private static string GetXmlColumnType(Type type)
        {
            if (type == null)
            {
                return "String";
            }
            if (type == typeof(double) ||
                type == typeof(decimal) ||
                type == typeof(int) ||
                type == typeof(short) ||
                type == typeof(long) ||
                type == typeof(byte))
            {
                return "Number";
            }
            else
            {
                return "String";
            }
        }

        public static void ExportExcelWithMyXls(DataSet ds, string saveFileName)
        {
            XlsDocument xls = new XlsDocument();
            xls.ForceStandardOle2Stream = true;
            XF format = xls.NewXF();
            // Font height is given in twentieths of a point, so 11 * 20 is an 11-point font; this
            // one XF is used for every cell written.
            format.Font.Height = 11 * 20;
            foreach (DataTable table in ds.Tables)
            {
                Worksheet sheet = xls.Workbook.Worksheets.Add(table.TableName);
                ColumnInfo column = new ColumnInfo(xls, sheet);
                column.ColumnIndexStart = 0;
                column.ColumnIndexEnd = (ushort)table.Columns.Count;
                // Column width counts in 1/256 of a character width, so 3072 is 12 characters,
                // applied from column index 0 up to Columns.Count.
                column.Width = 3072;
                sheet.AddColumnInfo(column);
                for (int i = 0; i < table.Columns.Count; i++)
                {
                    // Header names go in row 1 from column 1; data starts at row 2, so table row i
                    // lands on sheet row i + 2.
                    sheet.Cells.Add(1, i + 1, table.Columns[i].ColumnName, format);
                }
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    for (int j = 0; j < table.Columns.Count; j++)
                    {
                        // DBNull fields are skipped, leaving those sheet cells empty.
                        if (table.Rows[i][j] == System.DBNull.Value)
                        {
                            continue;
                        }
                        sheet.Cells.Add(i + 2, j + 1, table.Rows[i][j], format);
                    }
                }
            }
            // The save call takes a folder and a file name separately, so the target path is split
            // into its directory and name; the true argument lets an existing file be replaced.
            FileInfo f = new FileInfo(saveFileName);
            xls.FileName = f.Name;
            xls.Save(f.Directory.FullName, true);

            xls = null;
        }
    }
}
