using System;
using System.Windows.Forms;
using Evmenia.DranoNo.Windows.Entities;

namespace Evmenia.DranoNo.Windows.WinForms
{
    /// <summary>
    /// 错误报告：显示未处理的异常，并可发送给后台
    /// </summary>
    public partial class FrmErrorReport : Form
    {
        public FrmErrorReport()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 要报告的异常
        /// </summary>
        public Exception Exp { get; set; }

        private void FrmErrorReport_Load(object sender, EventArgs e)
        {
            txtError.Text = Exp == null ? string.Empty : Exp.ToString();
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            SendErrorReport(txtError.Text);
            Close();
        }

        /// <summary>
        /// 把错误信息发送到后台；发送失败只记日志
        /// </summary>
        public static void SendErrorReport(string message)
        {
            Utility.WriteLine(message);
            ResponseError error;
            Main.PostAction(out error, "SecurityService", "SendErrorReport", message);
            if (error != null)
            {
                Utility.WriteLine("SendErrorReport: " + error.Message);
            }
        }
    }
}
