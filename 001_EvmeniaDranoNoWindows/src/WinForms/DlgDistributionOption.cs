using System;
using System.Windows.Forms;

namespace Evmenia.DranoNo.Windows.WinForms
{
    /// <summary>
    /// 分组配货表的选项：每组单数、是否列出留言备注、货品排序、货品名称格式和列宽
    /// </summary>
    public partial class DlgDistributionOption : Form
    {
        public DlgDistributionOption()
        {
            InitializeComponent();
            cmbTitleFormat.SelectedIndex = 0;
        }

        public int GroupSize
        {
            get { return (int)numGroupSize.Value; }
        }

        public bool ShowMemo
        {
            get { return chkShowMemo.Checked; }
        }

        /// <summary>
        /// "name" 按货品名称排序，"shelf" 按货架排序
        /// </summary>
        public string SortBy
        {
            get { return rdoSortByName.Checked ? "name" : "shelf"; }
        }

        /// <summary>
        /// 货品名称格式，可用 {OuterId}{SkuOuterId}{ItemName}{SpecProp}{OuterIdOrSkuOuterId}
        /// </summary>
        public string TitleFormat
        {
            get { return cmbTitleFormat.Text; }
        }

        public int TitleWidth
        {
            get { return (int)numTitleWidth.Value; }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (TitleFormat.Trim().Length == 0)
            {
                MessageBox.Show("请填写货品名称格式");
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
