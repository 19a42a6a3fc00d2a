// Stand-in for XPTable's grid control (XPTable.Models.Table): a scrolling Windows Forms control that draws the
// header of its ColumnModel and the rows of its TableModel (grid lines, row and cell colours, "no items" text),
// selects rows by mouse and arrow keys (Ctrl/Shift with MultiSelect), sorts by a click on a sortable header,
// edits editable cells in place and raises BeginEditing, CellGotFocus/CellLostFocus, CellPropertyChanged and
// CellButtonClicked.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using XPTable.Editors;
using XPTable.Events;

namespace XPTable.Models
{
    public enum GridLines
    {
        None,
        Rows,
        Both
    }

    public class Table : ScrollableControl, ISupportInitialize
    {
        private ColumnModel columnModel;
        private TableModel tableModel;
        private GridLines gridLines;
        private bool fullRowSelect;
        private string noItemsText = string.Empty;
        private int focusRow = -1;
        private int focusColumn = -1;
        private int anchorRow = -1;
        private Column sortColumn;
        private bool sortDescending;
        private Point pressedCell = new Point(-1, -1);
        private CellEditor editor;
        private Cell editingCell;
        private bool extentChanged;

        public Table()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint
                | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            BackColor = SystemColors.Window;
            TabStop = true;
            AutoScroll = true;
        }

        public event CellEditEventHandler BeginEditing;

        public event CellFocusEventHandler CellGotFocus;

        public event CellFocusEventHandler CellLostFocus;

        public event CellEventHandler CellPropertyChanged;

        public event CellButtonEventHandler CellButtonClicked;

        public ColumnModel ColumnModel
        {
            get { return columnModel; }
            set
            {
                if (columnModel != null)
                {
                    columnModel.Table = null;
                }
                columnModel = value;
                if (value != null)
                {
                    value.Table = this;
                }
                ModelChanged();
            }
        }

        public TableModel TableModel
        {
            get { return tableModel; }
            set
            {
                StopEditing(false);
                if (tableModel != null)
                {
                    tableModel.Table = null;
                }
                tableModel = value;
                if (value != null)
                {
                    value.Table = this;
                }
                focusRow = focusColumn = anchorRow = -1;
                ModelChanged();
            }
        }

        public EditStartAction EditStartAction { get; set; }

        public GridLines GridLines
        {
            get { return gridLines; }
            set
            {
                gridLines = value;
                Invalidate();
            }
        }

        public bool FullRowSelect
        {
            get { return fullRowSelect; }
            set
            {
                fullRowSelect = value;
                Invalidate();
            }
        }

        public bool MultiSelect { get; set; }

        public string NoItemsText
        {
            get { return noItemsText; }
            set
            {
                noItemsText = value;
                Invalidate();
            }
        }

        /// <summary>
        /// The selected rows in row order.
        /// </summary>
        public Row[] SelectedItems
        {
            get { return tableModel == null ? new Row[0] : tableModel.Selections.Rows.Select(i => tableModel.Rows[i]).ToArray(); }
        }

        private List<Column> Columns
        {
            get { return columnModel == null ? new List<Column>() : columnModel.Columns.List; }
        }

        private int HeaderHeight
        {
            get { return columnModel == null ? 0 : columnModel.HeaderHeight; }
        }

        private int RowCount
        {
            get { return tableModel == null ? 0 : tableModel.Rows.Count; }
        }

        /// <summary>
        /// Scrolls the cell into view; false when there is no such row.
        /// </summary>
        public bool EnsureVisible(int row, int column)
        {
            if (row < 0 || row >= RowCount)
            {
                return false;
            }
            UpdateExtent();
            Rectangle cell = CellBounds(row, Math.Max(0, Math.Min(column, Columns.Count - 1)));
            int x = -AutoScrollPosition.X;
            int y = -AutoScrollPosition.Y;
            if (cell.Top < HeaderHeight)
            {
                y -= HeaderHeight - cell.Top;
            }
            else if (cell.Bottom > ClientSize.Height)
            {
                y += cell.Bottom - ClientSize.Height;
            }
            if (cell.Left < 0)
            {
                x += cell.Left;
            }
            else if (cell.Right > ClientSize.Width && cell.Width <= ClientSize.Width)
            {
                x += cell.Right - ClientSize.Width;
            }
            AutoScrollPosition = new Point(x, y);
            Invalidate();
            return true;
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
            ModelChanged();
        }

        internal void ModelChanged()
        {
            extentChanged = true;
            if (editingCell != null && (editingCell.Row == null || editingCell.Row.Owner != tableModel))
            {
                StopEditing(false);
            }
            if (focusRow >= RowCount)
            {
                focusRow = anchorRow = -1;
            }
            Invalidate();
        }

        internal void OnCellChanged()
        {
            Invalidate();
            if (CellPropertyChanged != null)
            {
                CellPropertyChanged(this, new CellEventArgs());
            }
        }

        /// <summary>
        /// Ends an edit: the editor's value goes into the cell's Text when committed.
        /// </summary>
        internal void StopEditing(bool commit)
        {
            if (editor == null)
            {
                return;
            }
            CellEditor stopped = editor;
            Cell cell = editingCell;
            editor = null;
            editingCell = null;
            string value = stopped.Value;
            bool hadFocus = stopped.Control.ContainsFocus;
            stopped.Stop();
            if (commit && cell.Text != value)
            {
                cell.Text = value;
            }
            if (hadFocus)
            {
                Focus();
            }
        }

        private void StartEditing(int row, int column)
        {
            Cell cell = GetCell(row, column);
            if (cell == null || !Columns[column].Editable || Columns[column].Editor == null)
            {
                return;
            }
            StopEditing(true);
            EnsureVisible(row, column);
            CellEditor cellEditor = Columns[column].Editor;
            if (BeginEditing != null)
            {
                BeginEditing(this, new CellEditEventArgs(cellEditor, row, column));
            }
            editor = cellEditor;
            editingCell = cell;
            cellEditor.Start(this, cell, CellBounds(row, column));
        }

        private Cell GetCell(int row, int column)
        {
            if (row < 0 || row >= RowCount || column < 0 || column >= Columns.Count)
            {
                return null;
            }
            Cell[] cells = tableModel.Rows[row].Cells;
            return column < cells.Length ? cells[column] : null;
        }

        private Rectangle CellBounds(int row, int column)
        {
            int x = AutoScrollPosition.X;
            for (int i = 0; i < column; i++)
            {
                x += Columns[i].Width;
            }
            return new Rectangle(x, HeaderHeight + AutoScrollPosition.Y + row * tableModel.RowHeight, Columns[column].Width, tableModel.RowHeight);
        }

        private int ColumnAt(int x)
        {
            int left = AutoScrollPosition.X;
            for (int i = 0; i < Columns.Count; i++)
            {
                left += Columns[i].Width;
                if (x < left)
                {
                    return i;
                }
            }
            return -1;
        }

        private bool CellAt(Point point, out int row, out int column)
        {
            column = ColumnAt(point.X);
            row = -1;
            if (tableModel == null || point.Y < HeaderHeight || column < 0)
            {
                return false;
            }
            row = (point.Y - HeaderHeight - AutoScrollPosition.Y) / tableModel.RowHeight;
            return row < RowCount;
        }

        private void UpdateExtent()
        {
            if (!extentChanged)
            {
                return;
            }
            extentChanged = false;
            Size size = new Size(Columns.Sum(c => c.Width), HeaderHeight + (tableModel == null ? 0 : RowCount * tableModel.RowHeight));
            if (AutoScrollMinSize != size)
            {
                AutoScrollMinSize = size;
            }
        }

        private void SelectRow(int row, int column, Keys modifiers)
        {
            List<int> rows = new List<int>();
            if (MultiSelect && (modifiers & Keys.Control) != 0)
            {
                rows.AddRange(tableModel.Selections.Rows);
                if (!rows.Remove(row))
                {
                    rows.Add(row);
                }
                anchorRow = row;
            }
            else if (MultiSelect && (modifiers & Keys.Shift) != 0 && anchorRow >= 0)
            {
                for (int i = Math.Min(anchorRow, row); i <= Math.Max(anchorRow, row); i++)
                {
                    rows.Add(i);
                }
            }
            else
            {
                rows.Add(row);
                anchorRow = row;
            }
            tableModel.Selections.Set(rows, column);
            SetFocusCell(row, column);
        }

        private void SetFocusCell(int row, int column)
        {
            if (row == focusRow && column == focusColumn)
            {
                return;
            }
            Cell lost = GetCell(focusRow, focusColumn);
            focusRow = row;
            focusColumn = column;
            Invalidate();
            if (lost != null && CellLostFocus != null)
            {
                CellLostFocus(this, new CellFocusEventArgs(lost));
            }
            Cell got = GetCell(row, column);
            if (got != null && CellGotFocus != null)
            {
                CellGotFocus(this, new CellFocusEventArgs(got));
            }
        }

        /// <summary>
        /// Sorts the rows by the column (again: the other way), numbers by value, text by the current culture.
        /// </summary>
        private void Sort(int column)
        {
            StopEditing(true);
            sortDescending = sortColumn == Columns[column] && !sortDescending;
            sortColumn = Columns[column];
            List<Row> rows = tableModel.Rows.List;
            Row[] selected = SelectedItems;
            Row focused = focusRow >= 0 ? rows[focusRow] : null;
            Comparer<Row> comparer = Comparer<Row>.Create((a, b) => CompareCells(a, b, column));
            List<Row> sorted = (sortDescending ? rows.OrderByDescending(r => r, comparer) : rows.OrderBy(r => r, comparer)).ToList();
            rows.Clear();
            rows.AddRange(sorted);
            focusRow = anchorRow = focused == null ? -1 : rows.IndexOf(focused);
            tableModel.Selections.Set(selected.Select(r => rows.IndexOf(r)), tableModel.Selections.Column);
            Invalidate();
        }

        private static int CompareCells(Row a, Row b, int column)
        {
            Cell x = column < a.Cells.Length ? a.Cells[column] : null;
            Cell y = column < b.Cells.Length ? b.Cells[column] : null;
            object dataX = x == null ? null : x.Data;
            object dataY = y == null ? null : y.Data;
            if (dataX is IComparable && dataY != null && dataX.GetType() == dataY.GetType())
            {
                return ((IComparable)dataX).CompareTo(dataY);
            }
            string textX = x == null ? string.Empty : x.Text ?? string.Empty;
            string textY = y == null ? string.Empty : y.Text ?? string.Empty;
            double numberX, numberY;
            if (double.TryParse(textX, out numberX) && double.TryParse(textY, out numberY))
            {
                return numberX.CompareTo(numberY);
            }
            return string.Compare(textX, textY, StringComparison.CurrentCulture);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            StopEditing(true);
            int row, column;
            if (e.Y < HeaderHeight)
            {
                column = ColumnAt(e.X);
                if (e.Button == MouseButtons.Left && column >= 0 && Columns[column].Sortable && RowCount > 0)
                {
                    Sort(column);
                }
                return;
            }
            if (!CellAt(e.Location, out row, out column))
            {
                return;
            }
            if (e.Button == MouseButtons.Left || !tableModel.Selections.Contains(row))
            {
                SelectRow(row, column, ModifierKeys);
            }
            Column col = Columns[column];
            if (e.Button != MouseButtons.Left || !col.Editable || GetCell(row, column) == null)
            {
                return;
            }
            if (col is ButtonColumn)
            {
                pressedCell = new Point(column, row);
                Invalidate();
            }
            else if (EditStartAction == EditStartAction.SingleClick
                || (col is ComboBoxColumn && ComboBoxColumn.ButtonBounds(CellBounds(row, column)).Contains(e.Location)))
            {
                StartEditing(row, column);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (pressedCell.X < 0)
            {
                return;
            }
            Point pressed = pressedCell;
            pressedCell = new Point(-1, -1);
            Invalidate();
            int row, column;
            if (CellAt(e.Location, out row, out column) && row == pressed.Y && column == pressed.X && CellButtonClicked != null)
            {
                CellButtonClicked(this, new CellButtonEventArgs(GetCell(row, column)));
            }
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            if (EditStartAction == EditStartAction.DoubleClick && focusRow >= 0)
            {
                StartEditing(focusRow, focusColumn);
            }
        }

        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.Left:
                case Keys.Right:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (RowCount == 0 || Columns.Count == 0)
            {
                return;
            }
            int row = Math.Max(0, focusRow);
            int column = Math.Max(0, focusColumn);
            switch (e.KeyCode)
            {
                case Keys.Up:
                    row = Math.Max(0, focusRow - 1);
                    break;
                case Keys.Down:
                    row = Math.Min(RowCount - 1, focusRow + 1);
                    break;
                case Keys.Left:
                    column = Math.Max(0, column - 1);
                    break;
                case Keys.Right:
                    column = Math.Min(Columns.Count - 1, column + 1);
                    break;
                case Keys.F5:
                    if (EditStartAction == EditStartAction.CustomKey && focusRow >= 0)
                    {
                        StartEditing(focusRow, focusColumn);
                    }
                    return;
                default:
                    return;
            }
            e.Handled = true;
            SelectRow(row, column, e.Modifiers & Keys.Shift);
            EnsureVisible(row, column);
        }

        protected override void OnScroll(ScrollEventArgs se)
        {
            StopEditing(true);
            base.OnScroll(se);
            Invalidate();
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            StopEditing(true);
            base.OnMouseWheel(e);
            Invalidate();
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            Invalidate();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            UpdateExtent();
            Graphics g = e.Graphics;
            if (RowCount == 0)
            {
                Rectangle empty = new Rectangle(0, HeaderHeight, ClientSize.Width, ClientSize.Height - HeaderHeight);
                TextRenderer.DrawText(g, noItemsText, Font, empty, SystemColors.GrayText,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
            }
            else
            {
                int first = Math.Max(0, -AutoScrollPosition.Y / tableModel.RowHeight);
                for (int row = first; row < RowCount && CellTop(row) < ClientSize.Height; row++)
                {
                    PaintRow(g, row);
                }
            }
            PaintHeader(g);
        }

        private int CellTop(int row)
        {
            return HeaderHeight + AutoScrollPosition.Y + row * tableModel.RowHeight;
        }

        private void PaintRow(Graphics g, int row)
        {
            Row item = tableModel.Rows[row];
            bool selected = tableModel.Selections.Contains(row);
            for (int column = 0; column < Columns.Count; column++)
            {
                Rectangle bounds = CellBounds(row, column);
                if (bounds.Right < 0 || bounds.Left > ClientSize.Width)
                {
                    continue;
                }
                Cell cell = GetCell(row, column);
                bool highlight = selected && (fullRowSelect || column == tableModel.Selections.Column);
                Color back = highlight ? SystemColors.Highlight
                    : cell != null && !cell.BackColor.IsEmpty ? cell.BackColor
                    : !item.BackColor.IsEmpty ? item.BackColor : BackColor;
                using (Brush brush = new SolidBrush(back))
                {
                    g.FillRectangle(brush, bounds);
                }
                if (cell != null)
                {
                    Color fore = highlight ? SystemColors.HighlightText : cell.ForeColor.IsEmpty ? ForeColor : cell.ForeColor;
                    Rectangle inner = new Rectangle(bounds.X + 2, bounds.Y, bounds.Width - 4, bounds.Height);
                    Columns[column].PaintCell(g, cell, inner, Font, fore, pressedCell == new Point(column, row));
                }
                if (gridLines == GridLines.Both)
                {
                    g.DrawLine(SystemPens.ControlDark, bounds.Right - 1, bounds.Top, bounds.Right - 1, bounds.Bottom - 1);
                }
                if (gridLines != GridLines.None)
                {
                    g.DrawLine(SystemPens.ControlDark, bounds.Left, bounds.Bottom - 1, bounds.Right - 1, bounds.Bottom - 1);
                }
                if (Focused && row == focusRow && (fullRowSelect ? column == 0 : column == focusColumn))
                {
                    Rectangle focus = fullRowSelect ? new Rectangle(bounds.X, bounds.Y, Columns.Sum(c => c.Width), bounds.Height) : bounds;
                    ControlPaint.DrawFocusRectangle(g, focus);
                }
            }
        }

        private void PaintHeader(Graphics g)
        {
            if (HeaderHeight <= 0)
            {
                return;
            }
            g.FillRectangle(SystemBrushes.Control, 0, 0, ClientSize.Width, HeaderHeight);
            int x = AutoScrollPosition.X;
            foreach (Column column in Columns)
            {
                Rectangle bounds = new Rectangle(x, 0, column.Width, HeaderHeight);
                x += column.Width;
                ControlPaint.DrawButton(g, bounds, ButtonState.Normal);
                Rectangle text = new Rectangle(bounds.X + 4, 0, bounds.Width - 8, HeaderHeight);
                if (column == sortColumn)
                {
                    int mid = HeaderHeight / 2;
                    int tip = sortDescending ? mid + 3 : mid - 3;
                    int foot = sortDescending ? mid - 2 : mid + 2;
                    g.FillPolygon(SystemBrushes.ControlDark, new[] { new Point(bounds.Right - 14, foot), new Point(bounds.Right - 6, foot), new Point(bounds.Right - 10, tip) });
                    text.Width -= 12;
                }
                TextRenderer.DrawText(g, column.Text, Font, text, SystemColors.ControlText, column.TextFlags);
            }
        }
    }
}
