using System;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Evmenia.DranoNo.Windows.WinForms
{
    /// <summary>
    /// 锁定打印机：选定的打印机存为 UserSetting.DefaultPrinter，未指定打印机的打印都用它
    /// </summary>
    public partial class DlgLockPrinter : Form
    {
        public DlgLockPrinter()
        {
            InitializeComponent();
            foreach (string printer in PrinterSettings.InstalledPrinters)
            {
                cmbPrinter.Items.Add(printer);
            }
            cmbPrinter.SelectedItem = UserSetting.DefaultPrinter.Length > 0 ? UserSetting.DefaultPrinter : new PrinterSettings().PrinterName;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (cmbPrinter.SelectedItem == null)
            {
                MessageBox.Show("请选择打印机");
                return;
            }
            UserSetting.DefaultPrinter = cmbPrinter.SelectedItem.ToString();
            UserSetting.SaveSettingValue("DefaultPrinter", UserSetting.DefaultPrinter);
            DialogResult = DialogResult.OK;
        }
    }
}
