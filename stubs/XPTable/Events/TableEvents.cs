// Stand-in for XPTable's event types (XPTable.Events): the handlers and event arguments of the Table and
// TableModel events the program handles, with the members its handlers read.
using System;
using XPTable.Editors;
using XPTable.Models;

namespace XPTable.Events
{
    public delegate void CellEditEventHandler(object sender, CellEditEventArgs e);

    public delegate void CellFocusEventHandler(object sender, CellFocusEventArgs e);

    public delegate void CellEventHandler(object sender, CellEventArgs e);

    public delegate void CellButtonEventHandler(object sender, CellButtonEventArgs e);

    public delegate void SelectionEventHandler(object sender, SelectionEventArgs e);

    /// <summary>
    /// Raised before a cell's editor is shown; the handler may fill the editor (e.g. a combo box's items).
    /// </summary>
    public class CellEditEventArgs : EventArgs
    {
        internal CellEditEventArgs(CellEditor editor, int row, int column)
        {
            Editor = editor;
            Row = row;
            Column = column;
        }

        public CellEditor Editor { get; private set; }

        public int Row { get; private set; }

        public int Column { get; private set; }
    }

    public class CellFocusEventArgs : EventArgs
    {
        internal CellFocusEventArgs(Cell cell)
        {
            Cell = cell;
        }

        public Cell Cell { get; private set; }
    }

    /// <summary>
    /// Raised when a property of a cell (text, data, colours) changes.
    /// </summary>
    public class CellEventArgs : EventArgs
    {
    }

    public class CellButtonEventArgs : EventArgs
    {
        internal CellButtonEventArgs(Cell cell)
        {
            Cell = cell;
        }

        public Cell Cell { get; private set; }
    }

    public class SelectionEventArgs : EventArgs
    {
        internal SelectionEventArgs(TableModel tableModel, int[] newSelectedIndicies)
        {
            TableModel = tableModel;
            NewSelectedIndicies = newSelectedIndicies;
        }

        public TableModel TableModel { get; private set; }

        /// <summary>
        /// Indexes of the rows selected after the change (the original library's spelling).
        /// </summary>
        public int[] NewSelectedIndicies { get; private set; }
    }
}
