// Stand-in for System.Windows.Forms.TreeListView (the tree-list control: a details ListView whose items hold
// child items): TreeListView, TreeListViewItem, TreeListViewItemCollection with its comparer, and the expand
// method. The control shows the root items and the children of expanded items, indented, with a +/- box that
// expands or collapses an item on a click; it keeps items sorted by the comparer's column when the comparer
// has a sort order (a header click then sorts by that column), and draws sub-item colours.
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace System.Windows.Forms
{
    public enum TreeListViewExpandMethod
    {
        None
    }

    public class TreeListView : ListView
    {
        private const int Indent = 16;
        private readonly TreeListViewItemCollection items;
        private TreeListViewItemCollection.TreeListViewItemCollectionComparer comparer = new TreeListViewItemCollection.TreeListViewItemCollectionComparer();
        private bool rebuildPending;

        public TreeListView()
        {
            items = new TreeListViewItemCollection(this, null);
            View = View.Details;
            FullRowSelect = true;
            OwnerDraw = true;
        }

        /// <summary>
        /// The root items.
        /// </summary>
        public new TreeListViewItemCollection Items
        {
            get { return items; }
        }

        public new List<TreeListViewItem> SelectedItems
        {
            get
            {
                Rebuild();
                List<TreeListViewItem> selected = new List<TreeListViewItem>();
                foreach (ListViewItem item in base.SelectedItems)
                {
                    selected.Add((TreeListViewItem)item);
                }
                return selected;
            }
        }

        public TreeListViewItemCollection.TreeListViewItemCollectionComparer Comparer
        {
            get { return comparer; }
            set
            {
                comparer = value;
                Resort();
            }
        }

        /// <summary>
        /// The comparer's sort order; the ListView's own sorting stays off so children stay under their parent.
        /// </summary>
        public new SortOrder Sorting
        {
            get { return comparer.SortOrder; }
            set
            {
                comparer.SortOrder = value;
                Resort();
            }
        }

        /// <summary>
        /// Double clicks do not expand items; the +/- box does.
        /// </summary>
        public TreeListViewExpandMethod ExpandMethod { get; set; }

        internal void Changed()
        {
            if (!rebuildPending)
            {
                rebuildPending = true;
                if (IsHandleCreated)
                {
                    BeginInvoke(new MethodInvoker(Rebuild));
                }
            }
        }

        private void Resort()
        {
            items.Sort(comparer);
            Changed();
        }

        /// <summary>
        /// Puts the visible items (roots and the children of expanded items) into the ListView, keeping the
        /// selection.
        /// </summary>
        private void Rebuild()
        {
            if (!rebuildPending || IsDisposed)
            {
                return;
            }
            rebuildPending = false;
            List<ListViewItem> selected = new List<ListViewItem>();
            foreach (ListViewItem item in base.SelectedItems)
            {
                selected.Add(item);
            }
            List<ListViewItem> visible = new List<ListViewItem>();
            AddVisible(items, visible);
            BeginUpdate();
            base.Items.Clear();
            base.Items.AddRange(visible.ToArray());
            foreach (ListViewItem item in selected)
            {
                if (item.ListView == this)
                {
                    item.Selected = true;
                }
            }
            EndUpdate();
        }

        private static void AddVisible(TreeListViewItemCollection collection, List<ListViewItem> visible)
        {
            foreach (TreeListViewItem item in collection)
            {
                visible.Add(item);
                if (item.Expanded)
                {
                    AddVisible(item.Items, visible);
                }
            }
        }

        private Rectangle GlyphBounds(TreeListViewItem item, Rectangle itemBounds)
        {
            return new Rectangle(itemBounds.X + item.Level * Indent + 3, itemBounds.Y + (itemBounds.Height - 9) / 2, 9, 9);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (rebuildPending)
            {
                BeginInvoke(new MethodInvoker(Rebuild));
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Rebuild();
            ListViewHitTestInfo hit = HitTest(e.Location);
            TreeListViewItem item = hit.Item as TreeListViewItem;
            if (item != null && item.Items.Count > 0 && Rectangle.Inflate(GlyphBounds(item, item.Bounds), 3, 3).Contains(e.Location))
            {
                item.Expanded = !item.Expanded;
                rebuildPending = true;
                Rebuild();
            }
            base.OnMouseDown(e);
        }

        protected override void OnColumnClick(ColumnClickEventArgs e)
        {
            base.OnColumnClick(e);
            if (comparer.SortOrder != SortOrder.None)
            {
                comparer.SortOrder = comparer.Column == e.Column && comparer.SortOrder == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending;
                comparer.Column = e.Column;
                Resort();
            }
        }

        protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
            base.OnDrawColumnHeader(e);
        }

        protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e)
        {
            base.OnDrawSubItem(e);
            TreeListViewItem item = (TreeListViewItem)e.Item;
            Rectangle bounds = e.Bounds;
            if (e.ColumnIndex == 0)
            {
                bounds.Width = Columns[0].Width;
            }
            bool highlight = item.Selected && (Focused || !HideSelection);
            using (Brush back = new SolidBrush(highlight ? SystemColors.Highlight : e.SubItem.BackColor))
            {
                e.Graphics.FillRectangle(back, bounds);
            }
            Rectangle text = bounds;
            if (e.ColumnIndex == 0)
            {
                Rectangle glyph = GlyphBounds(item, bounds);
                if (item.Items.Count > 0)
                {
                    e.Graphics.FillRectangle(SystemBrushes.Window, glyph);
                    e.Graphics.DrawRectangle(SystemPens.ControlDark, glyph.X, glyph.Y, glyph.Width - 1, glyph.Height - 1);
                    int mid = glyph.Y + glyph.Height / 2;
                    e.Graphics.DrawLine(SystemPens.ControlText, glyph.X + 2, mid, glyph.Right - 3, mid);
                    if (!item.Expanded)
                    {
                        int center = glyph.X + glyph.Width / 2;
                        e.Graphics.DrawLine(SystemPens.ControlText, center, glyph.Y + 2, center, glyph.Bottom - 3);
                    }
                }
                int x = glyph.Right + 3;
                if (SmallImageList != null && item.ImageIndex >= 0 && item.ImageIndex < SmallImageList.Images.Count)
                {
                    Size size = SmallImageList.ImageSize;
                    e.Graphics.DrawImage(SmallImageList.Images[item.ImageIndex], x, bounds.Y + (bounds.Height - size.Height) / 2, size.Width, size.Height);
                    x += size.Width + 2;
                }
                text = new Rectangle(x, bounds.Y, Math.Max(0, bounds.Right - x), bounds.Height);
            }
            TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix;
            HorizontalAlignment align = Columns[e.ColumnIndex].TextAlign;
            flags |= align == HorizontalAlignment.Right ? TextFormatFlags.Right : align == HorizontalAlignment.Center ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Left;
            TextRenderer.DrawText(e.Graphics, e.SubItem.Text, Font, text, highlight ? SystemColors.HighlightText : e.SubItem.ForeColor, flags);
        }
    }

    public class TreeListViewItem : ListViewItem
    {
        public TreeListViewItem(string text)
            : base(text)
        {
            Init();
        }

        public TreeListViewItem(string text, int imageIndex)
            : base(text, imageIndex)
        {
            Init();
        }

        /// <summary>
        /// The child items.
        /// </summary>
        public TreeListViewItemCollection Items { get; private set; }

        public TreeListViewItem Parent
        {
            get { return Container == null ? null : Container.Parent; }
        }

        internal TreeListViewItemCollection Container { get; set; }

        internal bool Expanded { get; set; }

        internal int Level
        {
            get { return Parent == null ? 0 : Parent.Level + 1; }
        }

        internal TreeListView TreeListView
        {
            get { return Container == null ? null : Container.TreeListView; }
        }

        /// <summary>
        /// Takes the item (with its children) out of its parent or out of the tree.
        /// </summary>
        public new void Remove()
        {
            if (Container != null)
            {
                Container.Remove(this);
            }
        }

        private void Init()
        {
            Items = new TreeListViewItemCollection(null, this);
            UseItemStyleForSubItems = false;
        }
    }

    public class TreeListViewItemCollection : IEnumerable
    {
        private readonly List<TreeListViewItem> list = new List<TreeListViewItem>();
        private readonly TreeListView owner;

        internal TreeListViewItemCollection(TreeListView owner, TreeListViewItem parent)
        {
            this.owner = owner;
            Parent = parent;
        }

        public int Count
        {
            get { return list.Count; }
        }

        public TreeListViewItem this[int index]
        {
            get { return list[index]; }
        }

        internal TreeListViewItem Parent { get; private set; }

        internal TreeListView TreeListView
        {
            get { return owner ?? (Parent == null ? null : Parent.TreeListView); }
        }

        /// <summary>
        /// Adds the item (at its sorted place when the tree sorts).
        /// </summary>
        public void Add(TreeListViewItem item)
        {
            item.Remove();
            item.Container = this;
            TreeListView tree = TreeListView;
            if (tree != null && tree.Comparer.SortOrder != SortOrder.None)
            {
                item.Items.Sort(tree.Comparer);
                int low = 0;
                int high = list.Count;
                while (low < high)
                {
                    int middle = (low + high) / 2;
                    if (tree.Comparer.Compare(list[middle], item) > 0)
                    {
                        high = middle;
                    }
                    else
                    {
                        low = middle + 1;
                    }
                }
                list.Insert(low, item);
            }
            else
            {
                list.Add(item);
            }
            if (tree != null)
            {
                tree.Changed();
            }
        }

        public void Clear()
        {
            foreach (TreeListViewItem item in list)
            {
                item.Container = null;
            }
            list.Clear();
            if (TreeListView != null)
            {
                TreeListView.Changed();
            }
        }

        public IEnumerator GetEnumerator()
        {
            return list.GetEnumerator();
        }

        internal void Remove(TreeListViewItem item)
        {
            TreeListView tree = TreeListView;
            list.Remove(item);
            item.Container = null;
            if (tree != null)
            {
                tree.Changed();
            }
        }

        internal void Sort(TreeListViewItemCollectionComparer comparer)
        {
            if (comparer.SortOrder == SortOrder.None)
            {
                return;
            }
            List<TreeListViewItem> sorted = list.OrderBy(item => item, Comparer<TreeListViewItem>.Create(comparer.Compare)).ToList();
            list.Clear();
            list.AddRange(sorted);
            foreach (TreeListViewItem item in list)
            {
                item.Items.Sort(comparer);
            }
        }

        /// <summary>
        /// Orders items by the text in one column (numbers by value), ascending or descending.
        /// </summary>
        public class TreeListViewItemCollectionComparer
        {
            public int Column { get; set; }

            public SortOrder SortOrder { get; set; }

            internal int Compare(TreeListViewItem x, TreeListViewItem y)
            {
                string textX = Column < x.SubItems.Count ? x.SubItems[Column].Text : string.Empty;
                string textY = Column < y.SubItems.Count ? y.SubItems[Column].Text : string.Empty;
                double numberX, numberY;
                int result = double.TryParse(textX, out numberX) && double.TryParse(textY, out numberY)
                    ? numberX.CompareTo(numberY)
                    : string.Compare(textX, textY, StringComparison.CurrentCulture);
                return SortOrder == SortOrder.Descending ? -result : result;
            }
        }
    }
}
