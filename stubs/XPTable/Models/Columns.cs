// Stand-in for XPTable's column model (XPTable.Models): ColumnModel with its Columns and header height, and
// the column kinds the program uses (text, combo box, image, button, progress bar), each drawing its cells
// and naming the editor its editable cells get.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using XPTable.Editors;

namespace XPTable.Models
{
    public enum ColumnAlignment
    {
        Left,
        Center
    }

    public class ColumnModel : Component
    {
        private int headerHeight = 20;

        public ColumnModel()
        {
            Columns = new ColumnCollection(this);
        }

        public ColumnCollection Columns { get; private set; }

        public int HeaderHeight
        {
            get { return headerHeight; }
            set
            {
                headerHeight = value;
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
    }

    public class ColumnCollection
    {
        private readonly ColumnModel owner;
        internal readonly List<Column> List = new List<Column>();

        internal ColumnCollection(ColumnModel owner)
        {
            this.owner = owner;
        }

        public void Add(Column column)
        {
            column.Owner = owner;
            List.Add(column);
            owner.Changed();
        }

        public void AddRange(Column[] columns)
        {
            foreach (Column column in columns)
            {
                Add(column);
            }
        }
    }

    /// <summary>
    /// A column: header text, width, alignment, whether its cells can be edited and whether a click on its
    /// header sorts the rows.
    /// </summary>
    public abstract class Column
    {
        private string text;
        private int width = 75;
        private ColumnAlignment alignment;
        private CellEditor editor;

        protected Column()
        {
            Editable = true;
            Sortable = true;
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

        public int Width
        {
            get { return width; }
            set
            {
                width = value;
                Changed();
            }
        }

        public ColumnAlignment Alignment
        {
            get { return alignment; }
            set
            {
                alignment = value;
                Changed();
            }
        }

        public bool Editable { get; set; }

        public bool Sortable { get; set; }

        internal ColumnModel Owner { get; set; }

        internal CellEditor Editor
        {
            get { return editor ?? (editor = CreateEditor()); }
        }

        internal TextFormatFlags TextFlags
        {
            get
            {
                return TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis
                    | TextFormatFlags.NoPrefix | (alignment == ColumnAlignment.Center ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Left);
            }
        }

        internal virtual CellEditor CreateEditor()
        {
            return null;
        }

        internal virtual void PaintCell(Graphics g, Cell cell, Rectangle bounds, Font font, Color foreColor, bool pressed)
        {
            TextRenderer.DrawText(g, cell.Text, font, bounds, foreColor, TextFlags);
        }

        private void Changed()
        {
            if (Owner != null)
            {
                Owner.Changed();
            }
        }
    }

    public class TextColumn : Column
    {
        internal override CellEditor CreateEditor()
        {
            return new TextCellEditor();
        }
    }

    /// <summary>
    /// Cells show their text and a drop-down button; editing shows a ComboBoxCellEditor.
    /// </summary>
    public class ComboBoxColumn : Column
    {
        internal static Rectangle ButtonBounds(Rectangle cell)
        {
            int size = Math.Min(16, cell.Height - 2);
            return new Rectangle(cell.Right - size - 1, cell.Top + (cell.Height - size) / 2, size, size);
        }

        internal override CellEditor CreateEditor()
        {
            return new ComboBoxCellEditor();
        }

        internal override void PaintCell(Graphics g, Cell cell, Rectangle bounds, Font font, Color foreColor, bool pressed)
        {
            Rectangle button = ButtonBounds(bounds);
            base.PaintCell(g, cell, new Rectangle(bounds.X, bounds.Y, bounds.Width - button.Width - 2, bounds.Height), font, foreColor, pressed);
            ControlPaint.DrawComboButton(g, button, Editable ? ButtonState.Normal : ButtonState.Inactive);
        }
    }

    /// <summary>
    /// Cells show their image (scaled to the row height) followed by their text.
    /// </summary>
    public class ImageColumn : Column
    {
        internal override void PaintCell(Graphics g, Cell cell, Rectangle bounds, Font font, Color foreColor, bool pressed)
        {
            if (cell.Image != null)
            {
                int size = Math.Min(Math.Min(cell.Image.Height, bounds.Height - 2), bounds.Width - 2);
                int width = cell.Image.Height > 0 ? cell.Image.Width * size / cell.Image.Height : 0;
                g.DrawImage(cell.Image, new Rectangle(bounds.X + 2, bounds.Y + (bounds.Height - size) / 2, width, size));
                bounds = new Rectangle(bounds.X + width + 4, bounds.Y, Math.Max(0, bounds.Width - width - 4), bounds.Height);
            }
            base.PaintCell(g, cell, bounds, font, foreColor, pressed);
        }
    }

    /// <summary>
    /// Cells are buttons showing their text; a click raises the table's CellButtonClicked.
    /// </summary>
    public class ButtonColumn : Column
    {
        internal override void PaintCell(Graphics g, Cell cell, Rectangle bounds, Font font, Color foreColor, bool pressed)
        {
            Rectangle button = Rectangle.Inflate(bounds, -3, -3);
            ControlPaint.DrawButton(g, button, pressed ? ButtonState.Pushed : (Editable ? ButtonState.Normal : ButtonState.Inactive));
            TextRenderer.DrawText(g, cell.Text, font, button, SystemColors.ControlText, TextFlags | TextFormatFlags.HorizontalCenter);
        }
    }

    /// <summary>
    /// Cells show their Data (0 to 100) as a bar with the percentage.
    /// </summary>
    public class ProgressBarColumn : Column
    {
        internal override void PaintCell(Graphics g, Cell cell, Rectangle bounds, Font font, Color foreColor, bool pressed)
        {
            int percent = cell.Data is IConvertible ? Math.Max(0, Math.Min(100, Convert.ToInt32(cell.Data))) : 0;
            Rectangle bar = Rectangle.Inflate(bounds, -3, -3);
            g.FillRectangle(SystemBrushes.Window, bar);
            using (Brush brush = new SolidBrush(Color.FromArgb(6, 176, 37)))
            {
                g.FillRectangle(brush, bar.X, bar.Y, bar.Width * percent / 100, bar.Height);
            }
            g.DrawRectangle(SystemPens.ControlDark, bar.X, bar.Y, bar.Width - 1, bar.Height - 1);
            TextRenderer.DrawText(g, percent + "%", font, bar, SystemColors.ControlText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
        }
    }
}
