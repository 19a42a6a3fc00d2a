using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Evmenia.DranoNo.DataProviders.Entities;
using Evmenia.DranoNo.Windows.Entities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Evmenia.DranoNo.Windows.WinForms
{
    /// <summary>
    /// 登录窗口：在后台登录，取得凭证，加载各界面共用的基础数据
    /// </summary>
    public partial class FrmLogin : Form
    {
        /// <summary>
        /// 最近一次请求的错误
        /// </summary>
        private ResponseError error;

        public FrmLogin()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 默认用户名（来自 dranono:// 链接）
        /// </summary>
        public string DefaultUserName
        {
            set { txtUserName.Text = value; }
        }

        /// <summary>
        /// 默认密码（来自 dranono:// 链接）
        /// </summary>
        public string DefaultPassword
        {
            set { txtPassword.Text = value; }
        }

        private void FrmLogin_Load(object sender, EventArgs e)
        {
            using (Graphics g = CreateGraphics())
            {
                DPIUtil.Dpi = new Size((int)g.DpiX, (int)g.DpiY);
            }
            //链接带来了账号和密码时自动登录
            if (txtUserName.Text.Length > 0 && txtPassword.Text.Length > 0)
            {
                BeginInvoke(new MethodInvoker(btnLogin.PerformClick));
            }
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            if (txtUserName.Text.Trim().Length == 0)
            {
                labMessage.Text = "请输入用户名";
                txtUserName.Focus();
                return;
            }
            labMessage.Text = "正在登录...";
            labMessage.Refresh();
            btnLogin.Enabled = false;
            Cursor = Cursors.WaitCursor;
            bool success = Login(txtUserName.Text.Trim(), txtPassword.Text) && LoadCache();
            Cursor = Cursors.Default;
            btnLogin.Enabled = true;
            if (success)
            {
                UserSetting.Load();
                DialogResult = DialogResult.OK;
            }
            else
            {
                Utility.Ticket = null;
                labMessage.Text = error.Message;
                txtPassword.Focus();
                txtPassword.SelectAll();
            }
        }

        /// <summary>
        /// 登录后台，保存凭证、服务器时差与本机IP
        /// </summary>
        private bool Login(string userName, string password)
        {
            string text = Main.PostAction(out error, "SecurityService", "Login", userName, password);
            if (error != null)
            {
                return false;
            }
            JObject info = JObject.Parse(text);
            Utility.Ticket = info.ToObject<Ticket>();
            DateTime serverTime = (DateTime)info["ServerTime"];
            if (serverTime.Kind == DateTimeKind.Utc)
            {
                serverTime = serverTime.ToLocalTime();
            }
            //本地时间＝服务器时间＋TimeEquationMs
            AppCache.TimeEquationMs = (long)(DateTime.Now - serverTime).TotalMilliseconds;
            AppCache.IpAddress = (string)info["IpAddress"];
            return true;
        }

        /// <summary>
        /// 加载各界面读取的缓存：商品（含SKU）、类别、品牌、仓库、用户、模块、店铺、寄件地址、系统配置、机构、物流公司
        /// </summary>
        private bool LoadCache()
        {
            string organId = Utility.Ticket.OrganId;
            ProductListResult products;
            List<ProductCategory> categories, brands;
            List<WareHouse> wareHouses;
            List<Users> users;
            List<Module> modules;
            List<TaobaoStatus> shops;
            List<ShopMail> shopMails;
            List<SystemSetting> settings;
            Organ organ;
            List<Top.Api.Domain.LogisticsCompany> companies;
            if (!(Request(out products, "ProductService", "GetProductListIncludeSku", organId, "0", "2")
                && Request(out categories, "CategoryService", "GetProductCategoryList", organId)
                && Request(out brands, "CategoryService", "GetProductBrandList", organId)
                && Request(out wareHouses, "WareHouseService", "GetWareHouseList", organId)
                && Request(out users, "SecurityService", "GetUserList", organId)
                && Request(out modules, "SecurityService", "GetModuleList", Utility.Ticket.UserId)
                && Request(out shops, "SecurityService", "GetTaobaoStatusList", organId)
                && Request(out shopMails, "ExpressService", "GetShopMailList", organId)
                && Request(out settings, "SecurityService", "GetSystemSettingList", organId)
                && Request(out organ, "SecurityService", "GetOrgan", organId)
                && Request(out companies, "ExpressService", "GetLogisticsCompanyList")))
            {
                return false;
            }
            AppCache.ProductList = products.Data;
            AppCache.ProductCategoryList = categories;
            AppCache.ProductBrandList = brands;
            AppCache.WareHouseList = wareHouses;
            AppCache.UserList = users;
            AppCache.ModuleList = modules;
            AppCache.TaobaoStatusList = shops;
            AppCache.ShopMailList = shopMails;
            AppCache.SystemSettingList = settings;
            AppCache.Organ = organ;
            AppCache.LogisticsCompanyList = companies;
            return true;
        }

        /// <summary>
        /// 请求后台并把应答的JSON读成指定类型
        /// </summary>
        private bool Request<T>(out T value, string service, string action, params string[] args)
        {
            string text = Main.PostAction(out error, service, action, args);
            value = error == null ? JsonConvert.DeserializeObject<T>(text) : default(T);
            return error == null;
        }
    }
}
