// Stand-in for MyXls (org.in2bits.MyXls), the .xls reader and writer: the members ExcelManager and FrmExpressInput call,
// handing on to NPOI's HSSF workbook. Rows, columns and cells are numbered from 1 as in MyXls.
using System;
using System.Collections.Generic;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;

namespace org.in2bits.MyXls
{
    public class XlsDocument
    {
        private readonly HSSFWorkbook book;

        public XlsDocument()
        {
            book = new HSSFWorkbook();
            Workbook = new Workbook(book);
        }

        public XlsDocument(string fileName)
        {
            using (FileStream stream = File.OpenRead(fileName))
            {
                book = new HSSFWorkbook(stream);
            }
            Workbook = new Workbook(book);
        }

        public Workbook Workbook { get; private set; }

        /// <summary>NPOI always writes a standard OLE2 stream.</summary>
        public bool ForceStandardOle2Stream { get; set; }

        public string FileName { get; set; }

        public XF NewXF()
        {
            return new XF();
        }

        /// <summary>Writes the workbook as FileName in the folder path; an existing file is replaced only with overwrite.</summary>
        public void Save(string path, bool overwrite)
        {
            Dictionary<XF, ICellStyle> styles = new Dictionary<XF, ICellStyle>();
            foreach (Worksheet sheet in Workbook.Worksheets)
            {
                foreach (KeyValuePair<ICell, XF> cell in sheet.Cells.Styled)
                {
                    ICellStyle style;
                    if (!styles.TryGetValue(cell.Value, out style))
                    {
                        style = styles[cell.Value] = cell.Value.CreateStyle(book);
                    }
                    cell.Key.CellStyle = style;
                }
            }
            using (FileStream stream = new FileStream(Path.Combine(path, FileName), overwrite ? FileMode.Create : FileMode.CreateNew))
            {
                book.Write(stream);
            }
        }
    }

    public class Workbook
    {
        internal Workbook(HSSFWorkbook book)
        {
            Worksheets = new Worksheets(book);
        }

        public Worksheets Worksheets { get; private set; }
    }

    public class Worksheets : List<Worksheet>
    {
        private readonly HSSFWorkbook book;

        internal Worksheets(HSSFWorkbook book)
        {
            this.book = book;
            for (int i = 0; i < book.NumberOfSheets; i++)
            {
                base.Add(new Worksheet(book.GetSheetAt(i)));
            }
        }

        public Worksheet Add(string name)
        {
            Worksheet sheet = new Worksheet(book.CreateSheet(name));
            base.Add(sheet);
            return sheet;
        }
    }

    public class Worksheet
    {
        private readonly ISheet sheet;

        internal Worksheet(ISheet sheet)
        {
            this.sheet = sheet;
            Rows = new Rows(sheet);
            Cells = new Cells(sheet);
        }

        public Rows Rows { get; private set; }

        public Cells Cells { get; private set; }

        public void AddColumnInfo(ColumnInfo columnInfo)
        {
            for (int col = columnInfo.ColumnIndexStart; col <= columnInfo.ColumnIndexEnd; col++)
            {
                sheet.SetColumnWidth(col, columnInfo.Width);
            }
        }
    }

    /// <summary>Width of columns ColumnIndexStart to ColumnIndexEnd (0-based), in 1/256 of a character.</summary>
    public class ColumnInfo
    {
        public ColumnInfo(XlsDocument doc, Worksheet sheet)
        {
        }

        public ushort ColumnIndexStart { get; set; }

        public ushort ColumnIndexEnd { get; set; }

        public ushort Width { get; set; }
    }

    public class Rows
    {
        private readonly ISheet sheet;

        internal Rows(ISheet sheet)
        {
            this.sheet = sheet;
        }

        /// <summary>The number of the last row that holds anything.</summary>
        public int Count
        {
            get { return sheet.PhysicalNumberOfRows == 0 ? 0 : sheet.LastRowNum + 1; }
        }

        public Row this[ushort index]
        {
            get { return new Row(sheet.GetRow(index - 1)); }
        }
    }

    public class Row
    {
        private readonly IRow row;

        internal Row(IRow row)
        {
            this.row = row;
        }

        /// <summary>The number of the last cell that holds anything.</summary>
        public ushort CellCount
        {
            get { return row == null || row.LastCellNum < 0 ? (ushort)0 : (ushort)row.LastCellNum; }
        }

        public bool CellExists(ushort col)
        {
            return row != null && row.GetCell(col - 1) != null;
        }

        public Cell GetCell(ushort col)
        {
            return new Cell(row == null ? null : row.GetCell(col - 1));
        }

        public Cell CellAtCol(ushort col)
        {
            return GetCell(col);
        }
    }

    public class Cell
    {
        internal Cell(ICell cell)
        {
            CellType type = cell == null ? CellType.Blank : cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType;
            switch (type)
            {
                case CellType.Numeric:
                    Value = cell.NumericCellValue;
                    break;
                case CellType.String:
                    Value = cell.StringCellValue;
                    break;
                case CellType.Boolean:
                    Value = cell.BooleanCellValue;
                    break;
            }
        }

        /// <summary>A double, string or bool; null for a blank or error cell.</summary>
        public object Value { get; private set; }
    }

    public class Cells
    {
        private readonly ISheet sheet;

        internal Cells(ISheet sheet)
        {
            this.sheet = sheet;
            Styled = new List<KeyValuePair<ICell, XF>>();
        }

        /// <summary>Cells written so far with their formats; Save gives each format one cell style.</summary>
        internal List<KeyValuePair<ICell, XF>> Styled { get; private set; }

        /// <summary>Numbers are written as numbers, bools as bools, anything else as its text.</summary>
        public void Add(int row, int col, object value, XF xf)
        {
            IRow line = sheet.GetRow(row - 1) ?? sheet.CreateRow(row - 1);
            ICell cell = line.CreateCell(col - 1);
            TypeCode code = Convert.GetTypeCode(value);
            if (code >= TypeCode.SByte && code <= TypeCode.Decimal)
            {
                cell.SetCellValue(Convert.ToDouble(value));
            }
            else if (code == TypeCode.Boolean)
            {
                cell.SetCellValue((bool)value);
            }
            else
            {
                cell.SetCellValue(Convert.ToString(value));
            }
            Styled.Add(new KeyValuePair<ICell, XF>(cell, xf));
        }
    }

    public enum VerticalAlignments { Top, Centered, Bottom }

    public class Color
    {
        internal Color(short index)
        {
            Index = index;
        }

        internal short Index { get; private set; }
    }

    public static class Colors
    {
        public static readonly Color Black = new Color(HSSFColor.Black.Index);
    }

    public class Font
    {
        /// <summary>In twentieths of a point.</summary>
        public ushort Height { get; set; }
    }

    /// <summary>A cell format: font, wrapping, vertical alignment and borders.</summary>
    public class XF
    {
        internal XF()
        {
            Font = new Font { Height = 200 };
            VerticalAlignment = VerticalAlignments.Bottom;
            LeftLineColor = RightLineColor = TopLineColor = BottomLineColor = Colors.Black;
        }

        public Font Font { get; private set; }

        public bool TextWrapRight { get; set; }

        public VerticalAlignments VerticalAlignment { get; set; }

        public bool UseBorder { get; set; }

        public ushort LeftLineStyle { get; set; }

        public ushort RightLineStyle { get; set; }

        public ushort TopLineStyle { get; set; }

        public ushort BottomLineStyle { get; set; }

        public Color LeftLineColor { get; set; }

        public Color RightLineColor { get; set; }

        public Color TopLineColor { get; set; }

        public Color BottomLineColor { get; set; }

        internal ICellStyle CreateStyle(IWorkbook book)
        {
            ICellStyle style = book.CreateCellStyle();
            IFont font = book.CreateFont();
            font.FontHeight = Font.Height;
            style.SetFont(font);
            style.WrapText = TextWrapRight;
            // Top, Centered and Bottom stand in the same order as NPOI's Top, Center and Bottom.
            style.VerticalAlignment = (VerticalAlignment)(int)VerticalAlignment;
            if (UseBorder)
            {
                // Line style numbers are BIFF's, which NPOI's BorderStyle keeps (1 = thin).
                style.BorderLeft = (BorderStyle)LeftLineStyle;
                style.BorderRight = (BorderStyle)RightLineStyle;
                style.BorderTop = (BorderStyle)TopLineStyle;
                style.BorderBottom = (BorderStyle)BottomLineStyle;
                style.LeftBorderColor = LeftLineColor.Index;
                style.RightBorderColor = RightLineColor.Index;
                style.TopBorderColor = TopLineColor.Index;
                style.BottomBorderColor = BottomLineColor.Index;
            }
            return style;
        }
    }
}
