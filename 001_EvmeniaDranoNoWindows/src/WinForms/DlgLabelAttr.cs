using System;
using System.Drawing;
using System.Windows.Forms;

namespace Evmenia.DranoNo.Windows.WinForms
{
    /// <summary>
    /// 快递单标签的属性：文字、字体、条码、单行显示和尺寸（毫米，宽为 0 时自动大小）
    /// </summary>
    public partial class DlgLabelAttr : Form
    {
        private Font labelFont = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
        private bool? isSingleLine = null;

        public DlgLabelAttr()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 标签的字体（不是本窗口的字体）
        /// </summary>
        public new Font Font
        {
            get { return labelFont; }
            set { labelFont = value; }
        }

        public string Value
        {
            get { return txtValue.Text; }
            set { txtValue.Text = value; }
        }

        public bool IsCodebar
        {
            get { return chkCodebar.Checked; }
            set { chkCodebar.Checked = value; }
        }

        /// <summary>
        /// 系统标签的文字不能修改
        /// </summary>
        public bool ReadOnly
        {
            get { return txtValue.ReadOnly; }
            set { txtValue.ReadOnly = value; }
        }

        /// <summary>
        /// 商品描述标签是否单行显示；为 null 时不提供此选项
        /// </summary>
        public bool? IsSingleLine
        {
            get { return isSingleLine.HasValue ? chkSingleLine.Checked : (bool?)null; }
            set { isSingleLine = value; }
        }

        public int LabelWidth
        {
            get { return (int)numWidth.Value; }
            set { numWidth.Value = Math.Max(0, Math.Min(value, (int)numWidth.Maximum)); }
        }

        public int LabelHeight
        {
            get { return (int)numHeight.Value; }
            set { numHeight.Value = Math.Max(0, Math.Min(value, (int)numHeight.Maximum)); }
        }

        private void DlgLabelAttr_Load(object sender, EventArgs e)
        {
            chkSingleLine.Visible = isSingleLine.HasValue;
            chkSingleLine.Checked = isSingleLine == true;
            ShowFont();
        }

        private void ShowFont()
        {
            labFont.Text = string.Format("{0} {1}磅{2}{3}", labelFont.Name, labelFont.Size, labelFont.Bold ? " 粗体" : "", labelFont.Italic ? " 斜体" : "");
        }

        private void btnFont_Click(object sender, EventArgs e)
        {
            fontDialog1.Font = labelFont;
            if (fontDialog1.ShowDialog(this).Equals(DialogResult.OK))
            {
                labelFont = fontDialog1.Font;
                ShowFont();
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (txtValue.Text.Trim().Length == 0)
            {
                MessageBox.Show("请填写标签内容");
                txtValue.Focus();
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
