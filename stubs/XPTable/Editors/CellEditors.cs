// Stand-in for XPTable's cell editors (XPTable.Editors): how an edit starts (EditStartAction), the editor a
// text column and a combo-box column show over the cell, and the combo box's item list the program fills.
using System.Drawing;
using System.Windows.Forms;
using XPTable.Models;

namespace XPTable.Editors
{
    /// <summary>
    /// What starts editing an editable cell: a double click (the default), a single click, or the custom
    /// key F5. A combo-box cell also starts editing when its drop-down button is clicked.
    /// </summary>
    public enum EditStartAction
    {
        DoubleClick,
        SingleClick,
        CustomKey
    }

    /// <summary>
    /// A control shown over a cell while it is edited; Enter or leaving it writes the value back to the
    /// cell's Text, Escape drops it.
    /// </summary>
    public abstract class CellEditor
    {
        private Table table;

        internal abstract Control Control { get; }

        internal abstract string Value { get; set; }

        internal void Start(Table owner, Cell cell, Rectangle bounds)
        {
            table = owner;
            Value = cell.Text ?? string.Empty;
            Control.Bounds = bounds;
            owner.Controls.Add(Control);
            Control.Visible = true;
            Control.Focus();
            Opened();
        }

        internal virtual void Opened()
        {
        }

        internal void Stop()
        {
            table.Controls.Remove(Control);
            table = null;
        }

        protected void Attach()
        {
            Control.KeyDown += delegate(object sender, KeyEventArgs e)
            {
                if (table != null && (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape))
                {
                    e.Handled = true;
                    table.StopEditing(e.KeyCode == Keys.Enter);
                }
            };
            Control.Leave += delegate
            {
                if (table != null)
                {
                    table.StopEditing(true);
                }
            };
        }

        protected void Commit()
        {
            if (table != null)
            {
                table.StopEditing(true);
            }
        }
    }

    internal sealed class TextCellEditor : CellEditor
    {
        private readonly TextBox textBox = new TextBox { BorderStyle = BorderStyle.FixedSingle };

        public TextCellEditor()
        {
            Attach();
        }

        internal override Control Control
        {
            get { return textBox; }
        }

        internal override string Value
        {
            get { return textBox.Text; }
            set
            {
                textBox.Text = value;
                textBox.SelectAll();
            }
        }
    }

    /// <summary>
    /// A drop-down list of Items; picking an item writes it to the cell. A value not in the list is kept
    /// until another item is picked.
    /// </summary>
    public class ComboBoxCellEditor : CellEditor
    {
        private readonly ComboBox comboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private string startValue;

        public ComboBoxCellEditor()
        {
            Attach();
            comboBox.SelectionChangeCommitted += delegate { Commit(); };
        }

        public ComboBox.ObjectCollection Items
        {
            get { return comboBox.Items; }
        }

        internal override Control Control
        {
            get { return comboBox; }
        }

        internal override void Opened()
        {
            comboBox.DroppedDown = true;
        }

        internal override string Value
        {
            get { return comboBox.SelectedItem != null ? comboBox.SelectedItem.ToString() : startValue; }
            set
            {
                startValue = value;
                comboBox.SelectedIndex = comboBox.Items.IndexOf(value);
            }
        }
    }
}
