using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Evmenia.DranoNo.DataProviders.Entities;

namespace Evmenia.DranoNo.Windows.WinForms
{
    /// <summary>
    /// 新快递单模板的名称、尺寸（厘米）、适用物流公司和背景图（已有模板的背景网址或本地图片）
    /// </summary>
    public partial class DlgEMSAttr : Form
    {
        public DlgEMSAttr()
        {
            InitializeComponent();
            cmbBackground.DisplayMember = "Text";
            cmbBackground.ValueMember = "Value";
            cmbBackground.Items.Add(new Option(string.Empty, "（无背景）"));
            if (AppCache.ExpressTemplateList != null)
            {
                foreach (ExpressTemplate t in AppCache.ExpressTemplateList)
                {
                    if (t.Background.Length > 0)
                    {
                        cmbBackground.Items.Add(new Option(t.Background, t.Name));
                    }
                }
            }
            cmbBackground.SelectedIndex = 0;
        }

        public string TemplateName
        {
            get { return txtName.Text.Trim(); }
            set { txtName.Text = value; }
        }

        public float TemplateWidth
        {
            get { return (float)numWidth.Value; }
            set { numWidth.Value = (decimal)value; }
        }

        public float TemplateHeight
        {
            get { return (float)numHeight.Value; }
            set { numHeight.Value = (decimal)value; }
        }

        /// <summary>
        /// 适用的物流公司名称，逗号分隔
        /// </summary>
        public string ApplyTo
        {
            get { return txtApplyTo.Text; }
            set { txtApplyTo.Text = value; }
        }

        /// <summary>
        /// 背景图：以 http:// 开头为已上传的背景，否则为本地文件，空为无背景
        /// </summary>
        public string PicPath
        {
            get { return ((Option)cmbBackground.SelectedItem).Value; }
        }

        private void btnApplyTo_Click(object sender, EventArgs e)
        {
            DlgApplyToLogistics dlg = new DlgApplyToLogistics();
            dlg.AllowEmpty = true;
            if (ApplyTo.Length > 0)
            {
                dlg.LogisticsCompanyList = new List<string>(ApplyTo.Split(','));
            }
            if (dlg.ShowDialog(this).Equals(DialogResult.OK))
            {
                ApplyTo = string.Join(",", dlg.LogisticsCompanyList);
            }
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog(this).Equals(DialogResult.OK))
            {
                if (new FileInfo(openFileDialog1.FileName).Length > 1024 * 1024)
                {
                    MessageBox.Show("图片文件须小于1MB，请选择经过压缩处理的图片");
                    return;
                }
                cmbBackground.SelectedIndex = cmbBackground.Items.Add(new Option(openFileDialog1.FileName, Path.GetFileName(openFileDialog1.FileName)));
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (TemplateName.Length == 0)
            {
                MessageBox.Show("请填写模板名称");
                txtName.Focus();
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
