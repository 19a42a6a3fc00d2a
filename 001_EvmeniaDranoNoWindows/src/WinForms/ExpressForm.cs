using System;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Evmenia.DranoNo.Windows.Entities;
using Top.Api.Domain;

namespace Evmenia.DranoNo.Windows.WinForms
{
    /// <summary>
    /// 填写快递单中的一页：一张快递单的寄件人、收件人、商品描述、物流公司和单号
    /// </summary>
    public partial class ExpressForm : UserControl
    {
        public delegate void OnSetShopMail(object sender, ExpressMessage message);
        public delegate void LogisticsCompanyChanged(object sender, LogisticsCompany company);

        /// <summary>
        /// 要修改发件人（店铺的发货地址）
        /// </summary>
        public event OnSetShopMail SetShopMail;
        public event LogisticsCompanyChanged OnLogisticsCompanyChanged;

        private readonly ExpressMessage message;
        /// <summary>
        /// 商品描述框显示的字段（随模板上的商品描述标签而定）
        /// </summary>
        private string wareExplainName = "OrderWareExplain";
        /// <summary>
        /// 已存入本地交易状态的物流公司和单号
        /// </summary>
        private string savedCompany;
        private string savedExpressCode;

        public ExpressForm(ExpressMessage message)
        {
            this.message = message;
            savedCompany = message.LogisticsCompany;
            savedExpressCode = message.ExpressCode;
            InitializeComponent();
            cmbCompany.DisplayMember = "Name";
            cmbCompany.ValueMember = "Code";
            cmbCompany.DataSource = AppCache.EnableLogisticsCompanyList;
            cmbCompany.SelectedIndex = -1;
            BindSenderData(message);
            txtReceiverName.Text = message.ReceiverName;
            txtReceiverTel.Text = message.ReceiverTel;
            txtReceiverMobile.Text = message.ReceiverMobile;
            txtReceiverZipcode.Text = message.ReceiverZipcode;
            txtReceiverAddress.Text = message.ReceiverFullAddress;
            labOrder.Text = string.Format("订单 {0}  买家 {1}", message.OrderId, message.OrderNick);
            txtWareExplain.Text = message.OrderWareExplain;
            txtOrderNote.Text = message.OrderNote;
            txtWeight.Text = message.Weight;
            SetExpressNoAndCompany(message.LogisticsCompany, message.ExpressCode);
            cmbCompany.SelectedIndexChanged += cmbCompany_SelectedIndexChanged;
        }

        /// <summary>
        /// 这一页的快递单（输入未存入时为打开时的内容）
        /// </summary>
        public ExpressMessage Message
        {
            get { return message; }
        }

        public LogisticsCompany LogisticsCompany
        {
            get { return cmbCompany.SelectedItem as LogisticsCompany; }
        }

        public void BindSenderData(ExpressMessage m)
        {
            txtSenderName.Text = m.SenderName;
            txtSenderTel.Text = string.IsNullOrEmpty(m.SenderTel) ? m.SenderMobile : m.SenderTel;
            txtSenderAddress.Text = m.SenderFullAddress;
        }

        public void SetExpressNoAndCompany(string companyCode, string expressNo)
        {
            if (!string.IsNullOrEmpty(companyCode))
            {
                cmbCompany.SelectedValue = companyCode;
            }
            txtExpressCode.Text = expressNo;
        }

        /// <summary>
        /// 把输入存入 m
        /// </summary>
        public void SaveTo(ExpressMessage m)
        {
            m.SenderName = txtSenderName.Text;
            m.SenderTel = txtSenderTel.Text;
            m.SenderFullAddress = txtSenderAddress.Text;
            m.ReceiverName = txtReceiverName.Text;
            m.ReceiverTel = txtReceiverTel.Text;
            m.ReceiverMobile = txtReceiverMobile.Text;
            m.ReceiverZipcode = txtReceiverZipcode.Text;
            m.ReceiverFullAddress = txtReceiverAddress.Text;
            typeof(ExpressMessage).GetProperty(wareExplainName).SetValue(m, txtWareExplain.Text, null);
            m.OrderNote = txtOrderNote.Text;
            m.Weight = txtWeight.Text.Trim();
            m.LogisticsCompany = LogisticsCompany != null ? LogisticsCompany.Code : m.LogisticsCompany;
            m.ExpressCode = txtExpressCode.Text.Trim();
        }

        /// <summary>
        /// 打印用的快递单：输入的内容，地址每 17 个字换行，重量带单位
        /// </summary>
        public ExpressMessage GetResult()
        {
            ExpressMessage result = message.Clone();
            SaveTo(result);
            result.SenderFullAddress = AutoReLine(result.SenderFullAddress, 17);
            result.ReceiverFullAddress = AutoReLine(result.ReceiverFullAddress, 17);
            result.Weight += "KG";
            return result;
        }

        /// <summary>
        /// 换模板前保留商品描述框里修改过的内容
        /// </summary>
        public void SaveWareExplain()
        {
            typeof(ExpressMessage).GetProperty(wareExplainName).SetValue(message, txtWareExplain.Text, null);
        }

        /// <summary>
        /// 商品描述框改为显示模板所用的商品描述字段（OrderWareExplain、OrderWareExplain1..7）
        /// </summary>
        public void SetWareExplain(string name)
        {
            wareExplainName = name;
            txtWareExplain.Text = message[name] as string;
        }

        /// <summary>
        /// 物流公司或单号有变化时存入本地交易状态；keepInput 为 true 时输入也存入 Message
        /// </summary>
        public void SaveSendWareInfo(bool keepInput)
        {
            ExpressMessage m = keepInput ? message : message.Clone();
            SaveTo(m);
            if (m.ExpressCode.Length > 0 && (m.ExpressCode != savedExpressCode || m.LogisticsCompany != savedCompany))
            {
                FrmExpressInput.SaveSendWareInfo(m);
                savedCompany = m.LogisticsCompany;
                savedExpressCode = m.ExpressCode;
            }
        }

        /// <summary>
        /// 在后台查询所选物流公司能否送达收件地址
        /// </summary>
        public void CheckOnlineLogistic()
        {
            LogisticsCompany company = LogisticsCompany;
            if (message.Trade == null || company == null)
            {
                labOnline.Text = string.Empty;
                return;
            }
            labOnline.Text = "正在查询能否送达...";
            ThreadPool.QueueUserWorkItem(delegate
            {
                string text;
                try
                {
                    text = FrmImportTaobaoOrder.CheckOnlineLogistics(message.Trade, company.Code) ? "√" + company.Name + "可送达" : "×" + company.Name + "不能送达";
                }
                catch (Exception ex)
                {
                    Utility.WriteLine(ex);
                    text = "无法查询能否送达";
                }
                if (!IsDisposed && IsHandleCreated)
                {
                    BeginInvoke(new MethodInvoker(delegate { labOnline.Text = text; }));
                }
            });
        }

        public void SetWangWangStatus(bool online)
        {
            labWangWang.Text = online ? "旺旺在线" : "旺旺离线";
        }

        /// <summary>
        /// 每 length 个字插入一个换行（原有的换行重新计数）
        /// </summary>
        public static string AutoReLine(string text, int length)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }
            StringBuilder sb = new StringBuilder();
            int count = 0;
            foreach (char c in text)
            {
                if (c == '\n')
                {
                    count = 0;
                }
                else if (c != '\r' && count++ == length)
                {
                    sb.Append('\n');
                    count = 1;
                }
                sb.Append(c);
            }
            return sb.ToString();
        }

        private void cmbCompany_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (OnLogisticsCompanyChanged != null)
            {
                OnLogisticsCompanyChanged(this, LogisticsCompany);
            }
            CheckOnlineLogistic();
        }

        private void btnShopMail_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (SetShopMail != null)
            {
                SetShopMail(this, message);
            }
        }
    }
}
