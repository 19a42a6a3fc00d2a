/*
 * Turns a ComboBox into a picker whose drop-down is a TreeView hosted in a ToolStripDropDown.
 * SetTreeView must be called first to wire the tree and build the pop-up. After that, WndProc
 * intercepts left clicks and opens the pop-up in place of the native list. Selecting a node puts
 * its text into the combo's single item and copies the node's Tag into this control's Tag.
 */
using System.Windows.Forms;

namespace Evmenia.DranoNo.Windows.WinForms.MyControl
{
    /// <summary>
    /// 树形结构下拉框
    /// </summary>
    public class ComboBoxTreeView : ComboBox
    {
        //左键按下 
        private const int WM_LBUTTONDOWN = 513;

        //左键双击 
        private const int WM_LBUTTONDBLCLK = 515;

        private ToolStripControlHost treeViewHost;
        private ToolStripDropDown dropDown;

        public ComboBoxTreeView()
        {
            // DropDownHeight also sets the hosted tree's height in ShowDropDown, so this value is
            // the pop-up height.
            this.DropDownHeight = 150;
        }

        /// <summary>
        /// 设置树形控件
        /// </summary>
        /// <param name="treeView"></param>
        public void SetTreeView(TreeView treeView)
        {
            treeView.AfterSelect += treeView_AfterSelect;
            treeView.BorderStyle = BorderStyle.None;
            treeView.HideSelection = false;
            treeViewHost = new ToolStripControlHost(treeView);
            dropDown = new ToolStripDropDown();
            dropDown.Width = this.Width;
            dropDown.Items.Add(treeViewHost);
            // DropDownList stops the user from typing, so the displayed text always comes from the
            // single item that the handlers insert.
            this.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        public void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // 改变树节点
            Items.Clear();
            // Items is cut down to one entry holding the node text, because a DropDownList combo
            // can only display text from its items.
            Items.Add(this.TreeView.SelectedNode.Text);
            this.Tag = TreeView.SelectedNode.Tag;
            Text = TreeView.SelectedNode.Text;
            dropDown.Close();
        }
        /// <summary>
        /// 设置当前选中项
        /// </summary>
        /// <param name="node"></param>
        public void SetCurSelected(TreeNode node)
        {
            //更改状态
            this.TreeView.SelectedNode = node;
            Items.Clear();
            Items.Add(this.TreeView.SelectedNode.Text);
            //设置内容
            this.SelectedIndex = 0;
            // Besides the Tag, this copies the node's Name into the combo's own Name.
            this.Name = TreeView.SelectedNode.Name;
            this.Tag = TreeView.SelectedNode.Tag;
        }


        /// <summary>
        /// 获取树形控件
        /// </summary>
        public TreeView TreeView
        {
            get
            {
                //获取树形控件
                if (treeViewHost == null) return null;
                return treeViewHost.Control as TreeView;
            }
        }
        private void MyKeyPress(object sender, KeyPressEventArgs e)
        {
            e.KeyChar = '\0';
        }

        private void ShowDropDown()
        {
            if (dropDown != null) 
            {
                // Width follows DropDownWidth minus 2 and height follows DropDownHeight,
                // recomputed on every open, so a change to either takes effect the next time the
                // pop-up opens.
                treeViewHost.Size = new System.Drawing.Size(DropDownWidth - 2, DropDownHeight);
                dropDown.Show(this, 0, this.Height);
            }
        }        

        /// <summary>
        /// 重载WndProc方法
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            // Both left-button messages return without reaching base, so the native list never
            // opens.
            if (m.Msg == WM_LBUTTONDBLCLK || m.Msg == WM_LBUTTONDOWN)
            {
                ShowDropDown();
                return;
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// 资源释放
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (dropDown != null)
                {
                    dropDown.Dispose();
                    dropDown = null;
                }
            }
            base.Dispose(disposing);
        }
    }
}
