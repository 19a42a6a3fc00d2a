using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace Evmenia.DranoNo.Windows.WinForms
{
    /// <summary>
    /// 报表模板（.frx）设计：编辑模板文件的内容，保存前检查其格式
    /// </summary>
    public partial class FrmCustomDesigner : Form
    {
        private readonly string reportFile;

        public FrmCustomDesigner(string reportFile)
        {
            this.reportFile = reportFile;
            InitializeComponent();
            Text += " - " + Path.GetFileName(reportFile);
            txtLayout.Text = File.ReadAllText(reportFile, Encoding.UTF8);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                new XmlDocument().LoadXml(txtLayout.Text);
            }
            catch (XmlException ex)
            {
                MessageBox.Show("模板格式错误：" + ex.Message);
                return;
            }
            File.WriteAllText(reportFile, txtLayout.Text, Encoding.UTF8);
            MessageBox.Show("保存成功");
        }
    }
}
