/*
 * Lets the user pick a receipt title, an order-merge mode and a printer, and hands these back to
 * the caller through public properties and the dialog result. The constructor fills the printer
 * list, and the Load handler fills the title box and formats the count label, so TotalCount must
 * be set before the form is shown. Print closes with DialogResult.OK and Preview with
 * DialogResult.Yes. Both save the title to UserSetting and copy the checked radio button's Tag
 * into MergeOption, but only Print sets PrinterName.
 */
using System;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Evmenia.DranoNo.Windows.WinForms {
    public partial class DlgPrintReceipt : Form {
        public DlgPrintReceipt() {
            InitializeComponent();
            bindPrinterList();
        }

        /// <summary>
        /// Selects the saved default receipt printer or, when none is saved, the system default
        /// that a new PrintDocument reports. If no installed name matches, nothing is selected and
        /// PrinterName is left unchanged on Print.
        /// </summary>
        private void bindPrinterList() {
            string defaultPrinterName = UserSetting.DefaultReceiptPrinter;
            if (defaultPrinterName.Length <= 0) {
                PrintDocument pTemp = new PrintDocument();
                defaultPrinterName = pTemp.PrinterSettings.PrinterName; 
            }
            lstPrinter.Items.Clear();
            try {
                for (int i = 0; i < PrinterSettings.InstalledPrinters.Count; i++) {
                    string printerName = PrinterSettings.InstalledPrinters[i];
                    lstPrinter.Items.Add(printerName);
                    if (printerName.Equals(defaultPrinterName)) {
                        lstPrinter.SelectedIndex = i;
                    }
                }
            }
            catch (System.ComponentModel.Win32Exception ex) {
                Utility.WriteLine(ex.ToString());
                MessageBox.Show("没有可用打印机：" + ex.Message);
            }
        }

        private void DlgPrintReceipt_Load(object sender, EventArgs e) {
            #region 页面初始化
            if (UserSetting.ReceiptFormTitle.Length <= 0) {
                txtTitle.Text = "发货单";
            }
            else {
                txtTitle.Text = UserSetting.ReceiptFormTitle;
            }
            // The designer text holds a {0} placeholder that is filled once here; for example, a
            // TotalCount of 5 gives 本次共选择了 5 个订单。
            labTotalCount.Text = string.Format(labTotalCount.Text, TotalCount);
            #endregion
        }

        #region Properties
        private string title = string.Empty;
        public string Title {
            get { return title; }
            set { title = value; }
        }

        private string shop = null;
        public string Shop {
            get { return shop; }
            set { shop = value; }
        }
        
        /// <summary>
        /// Matches the Tag of radioButton2, which the designer checks by default.
        /// </summary>
        private string mergeOption = "SameBuyerAndReceiver";
        public string MergeOption {
            get { return mergeOption; }
            set { mergeOption = value; }
        }

        private int totalCount = 0;
        public int TotalCount {
            get { return totalCount; }
            set { totalCount = value; }
        }

        private string printerName = string.Empty;
        public string PrinterName {
            get { return printerName; }
            set { printerName = value; }
        }

        #endregion
        private void btnPrint_Click(object sender, EventArgs e) {
            if (txtTitle.Validate()) {
                Title = txtTitle.Text;
                UserSetting.ReceiptFormTitle = Title;
                UserSetting.SaveSettingValue("ReceiptFormTitle", Title);
                // Every control in grpOption is cast to RadioButton. The Tag of the first checked
                // one (SameBuyer, SameBuyerAndReceiver, All or None) becomes MergeOption.
                foreach (RadioButton rb in grpOption.Controls) {
                    if (rb.Checked) {
                        MergeOption = (string)rb.Tag;
                        break;
                    }
                }
                if(lstPrinter.SelectedItem != null){
                    PrinterName = lstPrinter.SelectedItem.ToString();
                }
                DialogResult = DialogResult.OK;
            }
        }

        private void btnPreview_Click(object sender, EventArgs e) {
            if (txtTitle.Validate()) {
                Title = txtTitle.Text;
                UserSetting.ReceiptFormTitle = Title;
                UserSetting.SaveSettingValue("ReceiptFormTitle", Title);
                foreach (RadioButton rb in grpOption.Controls) {
                    if (rb.Checked) {
                        MergeOption = (string)rb.Tag;
                        break;
                    }
                }
                // Yes rather than OK tells the caller to preview instead of print; PrinterName is
                // not updated on this path.
                DialogResult = DialogResult.Yes; 
            }
        }

        private void btnDesign_Click(object sender, EventArgs e) {
            Main.ShowReceiptDesigner(this);
        }

        private void btnRecover_Click(object sender, EventArgs e) {
            if (Utility.ShowConfirmDialog("确定要恢复默认模板吗？")) {
                // Deleting the organization's own template file under Reports is what restores the
                // default; the success message appears even when no such file existed.
                string ffile = Application.StartupPath + "/Reports/rptReceipt_" + Utility.Ticket.OrganId + ".frx";
                if (System.IO.File.Exists(ffile)) {
                    System.IO.File.Delete(ffile);
                }
                MessageBox.Show("恢复成功！");
            }
        }

        private void btnOrganInfo_Click(object sender, EventArgs e) {
            DlgOrganInfo dlg = new DlgOrganInfo();
            // A null Shop falls back to a value taken from Utility.
            if (Shop != null) {
                dlg.Shop = Shop;
            }
            else {
                dlg.Shop = Utility.TaobaoMainNick;
            }
            dlg.ShowDialog(this);
        }

        private void btnSetting_Click(object sender, EventArgs e) {
            // With nothing selected, nothing is saved and no message appears.
            if (lstPrinter.SelectedItem != null) {
                UserSetting.DefaultReceiptPrinter = lstPrinter.SelectedItem.ToString();
                UserSetting.SaveSettingValue("DefaultReceiptPrinter", UserSetting.DefaultReceiptPrinter);
                MessageBox.Show("设置成功");
            }
        }
    }
}
