// Stand-in for XPTable's table model (XPTable.Models): TableModel with its Rows, row height and selection
// (raising SelectionChanged), Row and Cell. A change to a cell, row or the rows repaints the table showing it.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using XPTable.Events;

namespace XPTable.Models
{
    public class TableModel : Component
    {
        private int rowHeight = 15;

        public TableModel()
        {
            Rows = new RowCollection(this);
            Selections = new Selection(this);
        }

        public event SelectionEventHandler SelectionChanged;

        public RowCollection Rows { get; private set; }

        public Selection Selections { get; private set; }

        public int RowHeight
        {
            get { return rowHeight; }
            set
            {
                rowHeight = value;
                Changed();
            }
        }

        internal Table Table { get; set; }

        internal void Changed()
        {
            if (Table != null)
            {
                Table.ModelChanged();
            }
        }

        internal void CellChanged()
        {
            if (Table != null)
            {
                Table.OnCellChanged();
            }
        }

        internal void OnSelectionChanged()
        {
            if (Table != null)
            {
                Table.Invalidate();
            }
            if (SelectionChanged != null)
            {
                SelectionChanged(this, new SelectionEventArgs(this, Selections.Rows));
            }
        }
    }

    public class RowCollection : IEnumerable
    {
        private readonly TableModel owner;
        internal readonly List<Row> List = new List<Row>();

        internal RowCollection(TableModel owner)
        {
            this.owner = owner;
        }

        public int Count
        {
            get { return List.Count; }
        }

        public Row this[int index]
        {
            get { return List[index]; }
        }

        public int Add(Row row)
        {
            row.Owner = owner;
            List.Add(row);
            owner.Changed();
            return List.Count - 1;
        }

        public void Remove(Row row)
        {
            int index = List.IndexOf(row);
            if (index >= 0)
            {
                List.RemoveAt(index);
                row.Owner = null;
                owner.Selections.RowRemoved(index);
                owner.Changed();
            }
        }

        public void Clear()
        {
            foreach (Row row in List)
            {
                row.Owner = null;
            }
            List.Clear();
            owner.Selections.Clear();
            owner.Changed();
        }

        public IEnumerator GetEnumerator()
        {
            return List.GetEnumerator();
        }
    }

    public class Row
    {
        private Color backColor = Color.Empty;

        public Row(Cell[] cells)
        {
            Cells = cells;
            foreach (Cell cell in cells)
            {
                cell.Row = this;
            }
        }

        public Cell[] Cells { get; private set; }

        public object Tag { get; set; }

        public Color BackColor
        {
            get { return backColor; }
            set
            {
                backColor = value;
                if (Owner != null)
                {
                    Owner.Changed();
                }
            }
        }

        /// <summary>
        /// Position in the table model's rows, or -1 while the row belongs to none.
        /// </summary>
        public int Index
        {
            get { return Owner == null ? -1 : Owner.Rows.List.IndexOf(this); }
        }

        internal TableModel Owner { get; set; }
    }

    /// <summary>
    /// A cell: the Text it shows, the Data a column may draw (a progress bar's percentage) or the program
    /// keeps, an image for image columns, and its colours.
    /// </summary>
    public class Cell
    {
        private string text;
        private object data;
        private Color foreColor = Color.Empty;
        private Color backColor = Color.Empty;

        public Cell(string text)
        {
            this.text = text;
        }

        public Cell(object data)
        {
            this.data = data;
        }

        public Cell(string text, Image image)
        {
            this.text = text;
            Image = image;
        }

        public Cell(string text, object data)
        {
            this.text = text;
            this.data = data;
        }

        public string Text
        {
            get { return text; }
            set
            {
                text = value;
                Changed();
            }
        }

        public object Data
        {
            get { return data; }
            set
            {
                data = value;
                Changed();
            }
        }

        public Color ForeColor
        {
            get { return foreColor; }
            set
            {
                foreColor = value;
                Changed();
            }
        }

        public Color BackColor
        {
            get { return backColor; }
            set
            {
                backColor = value;
                Changed();
            }
        }

        public Row Row { get; internal set; }

        internal Image Image { get; private set; }

        private void Changed()
        {
            if (Row != null && Row.Owner != null)
            {
                Row.Owner.CellChanged();
            }
        }
    }

    /// <summary>
    /// The selected rows of a table model (and, without full-row select, the column of the selected cells).
    /// </summary>
    public class Selection
    {
        private readonly TableModel owner;
        private readonly List<int> rows = new List<int>();

        internal Selection(TableModel owner)
        {
            this.owner = owner;
        }

        internal int Column { get; set; }

        internal int[] Rows
        {
            get { return rows.ToArray(); }
        }

        public void Clear()
        {
            Set(new int[0], Column);
        }

        public void AddCell(int row, int column)
        {
            List<int> selected = new List<int>(rows);
            if (!selected.Contains(row))
            {
                selected.Add(row);
            }
            Set(selected, column);
        }

        internal bool Contains(int row)
        {
            return rows.Contains(row);
        }

        /// <summary>
        /// Replaces the selection; raises SelectionChanged when the selected rows differ.
        /// </summary>
        internal void Set(IEnumerable<int> selected, int column)
        {
            List<int> list = new List<int>(selected);
            list.Sort();
            bool changed = list.Count != rows.Count || !list.TrueForAll(rows.Contains);
            bool repaint = Column != column;
            Column = column;
            rows.Clear();
            rows.AddRange(list);
            if (changed)
            {
                owner.OnSelectionChanged();
            }
            else if (repaint && owner.Table != null)
            {
                owner.Table.Invalidate();
            }
        }

        internal void RowRemoved(int index)
        {
            List<int> selected = new List<int>();
            foreach (int row in rows)
            {
                if (row != index)
                {
                    selected.Add(row > index ? row - 1 : row);
                }
            }
            if (selected.Count != rows.Count)
            {
                Set(selected, Column);
            }
            else
            {
                rows.Clear();
                rows.AddRange(selected);
            }
        }
    }
}
