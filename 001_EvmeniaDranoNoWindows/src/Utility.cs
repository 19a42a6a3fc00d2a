using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Media;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Windows.Forms;
using System.Xml;
using Evmenia.DranoNo.Components.Enumerations;
using Evmenia.DranoNo.DataProviders.Entities;
using Evmenia.DranoNo.Windows.Entities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Evmenia.DranoNo.Windows
{
    /// <summary>
    /// 公用方法：日志、提示框、等待与进度、数值解析、加解密、服务器地址、登录凭证
    /// </summary>
    public static class Utility
    {
        private static readonly byte[] DesKey = Encoding.ASCII.GetBytes("Wn7#Dr2k");
        private static readonly byte[] DesIV = Encoding.ASCII.GetBytes("q4Ev!m9x");

        private static readonly Dictionary<Control, Control> waits = new Dictionary<Control, Control>();
        private static readonly Dictionary<Control, Panel> progressBars = new Dictionary<Control, Panel>();

        /// <summary>
        /// 登录凭证，登录前为 null
        /// </summary>
        public static Ticket Ticket { get; set; }

        /// <summary>
        /// 主窗口
        /// </summary>
        public static Form MainWindow { get; set; }

        #region 日志

        public static void WriteLine(string message)
        {
            Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff ") + message);
        }

        public static void WriteLine(object value)
        {
            WriteLine(Convert.ToString(value));
        }

        public static void WriteLine(string format, params object[] args)
        {
            WriteLine(string.Format(format, args));
        }

        public static void Log(string message)
        {
            WriteLine(message);
        }

        #endregion

        #region 服务器地址

        public static string GetHttpServerAddress()
        {
            return Properties.Settings.Default.HttpServerAddress;
        }

        public static string RdsServerAddress
        {
            get { return Properties.Settings.Default.RdsServerAddress; }
        }

        public static string ApiServerAddress
        {
            get { return Properties.Settings.Default.ApiServerAddress; }
        }

        public static string HelpPortal
        {
            get { return Properties.Settings.Default.HelpURL; }
        }

        #endregion

        #region 店铺与系统设置

        /// <summary>
        /// 默认的淘宝应用密钥（与 Settings.Default.TopAppkey 配对）
        /// </summary>
        public const string TOP_APPSECRET = "YOUR_TOP_APP_SECRET";

        /// <summary>
        /// 主店铺：绑定的第一个淘宝店铺（京东店铺 Platform 为 2）
        /// </summary>
        public static string TaobaoMainNick
        {
            get
            {
                TaobaoStatus shop = AppCache.TaobaoStatusList == null ? null : AppCache.TaobaoStatusList.Find(s => s.Platform != 2);
                return shop == null ? null : shop.Nick;
            }
        }

        public static string TaoBaoMainAppkey
        {
            get { return GetTaobaoAppKey(TaobaoMainNick); }
        }

        public static string TaoBaoMainAppSecret
        {
            get { return GetTaoBaoAppSecret(TaobaoMainNick); }
        }

        /// <summary>
        /// 店铺有自己的 AppKey 时用它，否则用默认的
        /// </summary>
        public static string GetTaobaoAppKey(string nick)
        {
            TaobaoStatus shop = FindShop(nick);
            return shop == null || string.IsNullOrWhiteSpace(shop.AppKey) ? Properties.Settings.Default.TopAppkey : shop.AppKey;
        }

        public static string GetTaoBaoAppSecret(string nick)
        {
            TaobaoStatus shop = FindShop(nick);
            return shop == null || string.IsNullOrWhiteSpace(shop.AppKey) ? TOP_APPSECRET : shop.AppSecret;
        }

        public static string GetSessionKey(string nick)
        {
            TaobaoStatus shop = FindShop(nick);
            return shop == null ? null : shop.SessionKey;
        }

        public static string GetSessionKey()
        {
            return GetSessionKey(TaobaoMainNick);
        }

        /// <summary>
        /// 主店铺已授权（有会话）时为 true，否则提示
        /// </summary>
        public static bool CheckTopAppSessionKey(Form owner)
        {
            return CheckTopAppSessionKey(TaobaoMainNick, owner);
        }

        public static bool CheckTopAppSessionKey(string nick, Form owner)
        {
            if (!string.IsNullOrEmpty(GetSessionKey(nick)))
            {
                return true;
            }
            MessageBox.Show(owner, "店铺“" + nick + "”尚未授权，请先在多店铺管理中授权", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
        }

        /// <summary>
        /// 是否已绑定淘宝店铺，未绑定时提示
        /// </summary>
        public static bool IsJoinInTop()
        {
            if (TaobaoMainNick != null)
            {
                return true;
            }
            MessageBox.Show("尚未绑定淘宝店铺，请先在多店铺管理中添加", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
        }

        public static ProductTemplate findTemplate(int templateId)
        {
            return AppCache.ProductTemplateList == null ? null : AppCache.ProductTemplateList.Find(t => t.TemplateId == templateId);
        }

        private static TaobaoStatus FindShop(string nick)
        {
            return nick == null ? null : AppCache.FindTaobaoStatus(nick);
        }

        public static bool EnableSkuMode
        {
            get { return IsSettingOn("SkuMode"); }
        }

        public static bool EnableFenXiao
        {
            get { return IsSettingOn("EnableFenXiao"); }
        }

        public static bool ApplyTBOfflineSend
        {
            get { return IsSettingOn("TBOfflineSend"); }
        }

        public static bool AutoAudit
        {
            get { return IsSettingOn("AutoAudit"); }
        }

        public static bool WeightedAverageCost
        {
            get { return IsSettingOn("WeightedAverageCost"); }
        }

        /// <summary>
        /// 淘宝全链路：系统设置 TBTradeTrace 为逗号分隔的节点
        /// </summary>
        public static bool EnableTBTradeTrace(string action)
        {
            return Array.IndexOf(AppCache.GetSystemSettingValue("TBTradeTrace", string.Empty).Split(','), action) >= 0;
        }

        /// <summary>
        /// 登录用户是否有该操作权限（用户的 OperationIds）
        /// </summary>
        public static bool CheckOperation(int operationId)
        {
            Users user = Ticket == null || AppCache.UserList == null ? null : AppCache.UserList.Find(u => u.UserId == Ticket.UserId);
            return user != null && user.OperationIds != null && user.OperationIds.Contains(operationId);
        }

        private static bool IsSettingOn(string key)
        {
            return AppCache.GetSystemSettingValue(key, "0") == "1";
        }

        #endregion

        #region 解析

        public static double ParseDouble(string value)
        {
            double result;
            return double.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out result) ? result : 0;
        }

        public static decimal ParseDecimal(string value)
        {
            decimal result;
            return decimal.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out result) ? result : 0;
        }

        public static long ParseLong(string value)
        {
            long result;
            return long.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out result) ? result : 0;
        }

        public static int ParseInt(string value)
        {
            int result;
            return int.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out result) ? result : 0;
        }

        /// <summary>
        /// 金额统一为两位小数
        /// </summary>
        public static string FormatMoney(string money)
        {
            return ParseDouble(money).ToString("0.00", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 后台的错误内容为 {"Error":"代码","Message":"说明"}，其它内容都不是错误，返回 null
        /// </summary>
        public static ResponseError ParseError(string responseText)
        {
            if (responseText == null || !responseText.TrimStart().StartsWith("{"))
            {
                return null;
            }
            try
            {
                JObject body = JObject.Parse(responseText);
                if (body.Count == 2 && body["Error"] is JValue && body["Message"] is JValue)
                {
                    return new ResponseError { Error = (string)body["Error"], Message = (string)body["Message"] };
                }
            }
            catch (JsonException)
            {
            }
            return null;
        }

        /// <summary>
        /// 请求未成功时按状态码给出错误
        /// </summary>
        public static ResponseError ParseError(HttpStatusCode status)
        {
            string message = status == 0 ? "无法连接服务器，请检查网络" : "服务器错误：" + (int)status + " " + status;
            return new ResponseError { Error = ((int)status).ToString(), Message = message };
        }

        #endregion

        #region 销售属性

        /// <summary>
        /// 读模板内容或产品 SpecProps 中的销售属性：
        /// &lt;SaleProps&gt;&lt;Prop Name="颜色" InputMode="CHECKBOX_GROUP" MustInput="true"&gt;&lt;Option Value="1" Text="红色" Selected="true" /&gt;…&lt;/Prop&gt;…&lt;/SaleProps&gt;，
        /// Prop 另可有 Control、Match、ErrorMsg
        /// </summary>
        public static List<CustomProperty> ParseSalePropsXml(XmlDocument doc)
        {
            List<CustomProperty> props = new List<CustomProperty>();
            foreach (XmlElement node in doc.SelectNodes("/SaleProps/Prop"))
            {
                InputMode mode;
                CustomProperty prop = new CustomProperty
                {
                    Name = node.GetAttribute("Name"),
                    Control = node.HasAttribute("Control") ? node.GetAttribute("Control") : null,
                    InputMode = Enum.TryParse(node.GetAttribute("InputMode"), out mode) ? mode : InputMode.CHECKBOX_GROUP,
                    MustInput = "true".Equals(node.GetAttribute("MustInput"), StringComparison.OrdinalIgnoreCase),
                    Match = node.HasAttribute("Match") ? node.GetAttribute("Match") : null,
                    ErrorMsg = node.HasAttribute("ErrorMsg") ? node.GetAttribute("ErrorMsg") : null,
                    Options = new List<Option>()
                };
                foreach (XmlElement option in node.SelectNodes("Option"))
                {
                    prop.Options.Add(new Option(option.GetAttribute("Value"), option.GetAttribute("Text"))
                    {
                        Selected = "true".Equals(option.GetAttribute("Selected"), StringComparison.OrdinalIgnoreCase)
                    });
                }
                props.Add(prop);
            }
            return props;
        }

        public static List<CustomProperty> ParseSalePropsXml(string xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            return ParseSalePropsXml(doc);
        }

        /// <summary>
        /// 按产品 SpecProps 填 SalePropsValidOptions：每个属性选中的选项（没有选中项的属性不计）
        /// </summary>
        public static void ParseSaleProps(Product product)
        {
            Dictionary<string, List<Option>> validOptions = new Dictionary<string, List<Option>>();
            if (!string.IsNullOrEmpty(product.SpecProps))
            {
                foreach (CustomProperty prop in ParseSalePropsXml(product.SpecProps))
                {
                    List<Option> selected = prop.Options.FindAll(o => o.Selected);
                    if (selected.Count > 0)
                    {
                        validOptions[prop.Name] = selected;
                    }
                }
            }
            product.SalePropsValidOptions = validOptions;
        }

        public static List<string> TileSaleProps(Product product, int format)
        {
            if (product.SalePropsValidOptions == null)
            {
                ParseSaleProps(product);
            }
            return TileSaleProps(product.SalePropsValidOptions, format);
        }

        /// <summary>
        /// 销售属性的全部组合（按属性顺序），没有属性时为 null。format：AppCache.Plat.V (1) 选项文字以空格连接，
        /// 同 BuildSpecPropsText；2 为 JSON 对象 {"属性名":"选项文字",…}；AppCache.Plat.N (3) 为 "属性名:选项文字" 以空格连接
        /// </summary>
        public static List<string> TileSaleProps(Dictionary<string, List<Option>> validOptions, int format)
        {
            if (validOptions == null || validOptions.Count == 0)
            {
                return null;
            }
            List<JObject> combinations = new List<JObject> { new JObject() };
            foreach (KeyValuePair<string, List<Option>> prop in validOptions)
            {
                List<JObject> next = new List<JObject>();
                foreach (JObject combination in combinations)
                {
                    foreach (Option option in prop.Value)
                    {
                        JObject extended = new JObject(combination);
                        extended[prop.Key] = option.Text;
                        next.Add(extended);
                    }
                }
                combinations = next;
            }
            return combinations.ConvertAll(c => format == 2 ? c.ToString(Newtonsoft.Json.Formatting.None)
                : string.Join(" ", c.Properties().Select(p => format == AppCache.Plat.N ? p.Name + ":" + p.Value : (string)p.Value)));
        }

        /// <summary>
        /// 在类别树中按类别编号（节点 Tag）查找节点
        /// </summary>
        public static TreeNode FindTreeNode(TreeNode root, int categoryId)
        {
            if (root.Tag is int && (int)root.Tag == categoryId)
            {
                return root;
            }
            foreach (TreeNode child in root.Nodes)
            {
                TreeNode found = FindTreeNode(child, categoryId);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        #endregion

        #region 加解密

        public static string DESEncrypt(string text)
        {
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            using (ICryptoTransform transform = des.CreateEncryptor(DesKey, DesIV))
            {
                byte[] data = Encoding.UTF8.GetBytes(text ?? string.Empty);
                return Convert.ToBase64String(transform.TransformFinalBlock(data, 0, data.Length));
            }
        }

        /// <summary>
        /// 非 Base64 或不是本程序的密文时抛出 FormatException
        /// </summary>
        public static string DESDecrypt(string cipher)
        {
            if (string.IsNullOrEmpty(cipher))
            {
                return string.Empty;
            }
            byte[] data = Convert.FromBase64String(cipher);
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            using (ICryptoTransform transform = des.CreateDecryptor(DesKey, DesIV))
            {
                try
                {
                    return Encoding.UTF8.GetString(transform.TransformFinalBlock(data, 0, data.Length));
                }
                catch (Exception ex) when (ex is CryptographicException || ex is ArgumentException)
                {
                    throw new FormatException("不是有效的密文", ex);
                }
            }
        }

        /// <summary>
        /// 十六进制大写摘要
        /// </summary>
        public static string MD5Encode(string text, Encoding encoding)
        {
            return Hash("MD5", encoding.GetBytes(text ?? string.Empty));
        }

        /// <summary>
        /// format 为摘要算法名，如 "MD5"
        /// </summary>
        public static string EncryptString(string text, string format)
        {
            return Hash(format, Encoding.UTF8.GetBytes(text ?? string.Empty));
        }

        private static string Hash(string algorithm, byte[] data)
        {
            using (HashAlgorithm hash = HashAlgorithm.Create(algorithm))
            {
                return BitConverter.ToString(hash.ComputeHash(data)).Replace("-", string.Empty);
            }
        }

        public static string UrlEncode(string text)
        {
            return HttpUtility.UrlEncode(text, Encoding.UTF8);
        }

        #endregion

        #region 对话框与提示

        public static void ShowError(ResponseError error)
        {
            if (error != null)
            {
                MessageBox.Show(error.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public static bool ShowConfirmDialog(string message)
        {
            return MessageBox.Show(message, "确认", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK;
        }

        public static bool ShowQuestionDialog(string message)
        {
            return MessageBox.Show(message, "询问", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        /// <summary>
        /// Under Mono a combo box cell commits the text it shows, not its value: a shown text is turned back into the
        /// value of the item that shows it; any other value is returned as it is.
        /// </summary>
        public static object ComboCellValue(DataGridViewComboBoxCell cell, object value)
        {
            foreach (object item in (System.Collections.IEnumerable)cell.DataSource)
            {
                System.ComponentModel.PropertyDescriptorCollection properties = System.ComponentModel.TypeDescriptor.GetProperties(item);
                if (Equals(properties.Find(cell.DisplayMember, true).GetValue(item), value))
                {
                    return properties.Find(cell.ValueMember, true).GetValue(item);
                }
            }
            return value;
        }

        public static void ShowToolTip(Control control, string text, ToolTipIcon icon)
        {
            ToolTip tip = new ToolTip { IsBalloon = true, ToolTipIcon = icon, ToolTipTitle = "提示" };
            tip.Show(text, control, control.Width / 2, control.Height, 3000);
        }

        /// <summary>
        /// focus 为 true 时同时把焦点移到该控件
        /// </summary>
        public static void ShowToolTip(Control control, string text, bool focus)
        {
            if (focus)
            {
                control.Focus();
            }
            ShowToolTip(control, text, ToolTipIcon.Warning);
        }

        /// <summary>
        /// 在 owner 中间显示等待提示，直到 CancelWait
        /// </summary>
        public static void ShowWait(Control owner, string message = null)
        {
            if (owner.InvokeRequired)
            {
                owner.Invoke(new Action(() => ShowWait(owner, message)));
                return;
            }
            if (waits.ContainsKey(owner))
            {
                return;
            }
            Label label = new Label
            {
                Text = message ?? "正在处理，请稍候...",
                AutoSize = true,
                Padding = new Padding(10),
                BorderStyle = BorderStyle.FixedSingle,
                BackColor = SystemColors.Info
            };
            owner.Controls.Add(label);
            label.Location = new Point(Math.Max(0, (owner.ClientSize.Width - label.Width) / 2), Math.Max(0, (owner.ClientSize.Height - label.Height) / 2));
            label.BringToFront();
            owner.Cursor = Cursors.WaitCursor;
            waits[owner] = label;
        }

        public static void CancelWait(Control owner)
        {
            if (owner.InvokeRequired)
            {
                owner.Invoke(new Action(() => CancelWait(owner)));
                return;
            }
            Control label;
            if (waits.TryGetValue(owner, out label))
            {
                waits.Remove(owner);
                owner.Controls.Remove(label);
                label.Dispose();
                owner.Cursor = Cursors.Default;
            }
        }

        public static void ShowProgressBar(Control owner, int max, string text)
        {
            CancelProgressBar(owner);
            Panel panel = new Panel { Size = new Size(320, 52), BorderStyle = BorderStyle.FixedSingle, BackColor = SystemColors.Info };
            panel.Controls.Add(new ProgressBar { Maximum = Math.Max(max, 1), Bounds = new Rectangle(8, 6, 302, 18) });
            panel.Controls.Add(new Label { Text = text, Bounds = new Rectangle(8, 28, 302, 18) });
            owner.Controls.Add(panel);
            panel.Location = new Point(Math.Max(0, (owner.ClientSize.Width - panel.Width) / 2), Math.Max(0, (owner.ClientSize.Height - panel.Height) / 2));
            panel.BringToFront();
            progressBars[owner] = panel;
        }

        public static void SetProgressBar(Control owner, int value, string text)
        {
            Panel panel;
            if (progressBars.TryGetValue(owner, out panel))
            {
                ProgressBar bar = (ProgressBar)panel.Controls[0];
                bar.Value = Math.Max(bar.Minimum, Math.Min(bar.Maximum, value));
                panel.Controls[1].Text = text;
            }
        }

        public static void CancelProgressBar(Control owner)
        {
            Panel panel;
            if (progressBars.TryGetValue(owner, out panel))
            {
                progressBars.Remove(owner);
                owner.Controls.Remove(panel);
                panel.Dispose();
            }
        }

        /// <summary>
        /// 设置“回车作为 Tab”时，回车移到下一个控件（窗体须 KeyPreview）
        /// </summary>
        public static void Form_KeyPress(object sender, KeyPressEventArgs e)
        {
            Form form = sender as Form;
            if (e.KeyChar == (char)Keys.Enter && UserSetting.UseEnterForTab && form != null && form.ActiveControl != null && !(form.ActiveControl is Button))
            {
                form.SelectNextControl(form.ActiveControl, true, true, true, true);
                e.Handled = true;
            }
        }

        public static void PlayWarningSound()
        {
            SystemSounds.Exclamation.Play();
        }

        public static void PlayNotifySound()
        {
            SystemSounds.Asterisk.Play();
        }

        #endregion

        #region 文本与文件

        public static string FormatXmlCDATA(string text)
        {
            return "<![CDATA[" + text + "]]>";
        }

        public static string EscapeXmlContent(string text)
        {
            return System.Security.SecurityElement.Escape(text);
        }

        /// <summary>
        /// 字节长度：非 ASCII 字符按 2 个字节计
        /// </summary>
        public static int GetStringLenInByte(string text)
        {
            int length = 0;
            foreach (char c in text)
            {
                length += c > 127 ? 2 : 1;
            }
            return length;
        }

        public static byte[] Bitmap2Byte(Image image)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                image.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// 文件被占用等无法写入时提示并返回 false
        /// </summary>
        public static bool SaveResourceToFile(byte[] data, string path)
        {
            try
            {
                File.WriteAllBytes(path, data);
                return true;
            }
            catch (IOException ex)
            {
                MessageBox.Show("无法写入文件：" + ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        public static byte[] GetQrCodeBytes(string content)
        {
            using (Bitmap image = new ThoughtWorks.QRCode.Codec.QRCodeEncoder().Encode(content, Encoding.UTF8))
            {
                return Bitmap2Byte(image);
            }
        }

        /// <summary>
        /// 距截止时间的剩余时间，如 "剩余1天3小时20分"；已过则为 "已超时"
        /// </summary>
        public static string GetTimeOutText(DateTime deadline, DateTime now)
        {
            TimeSpan left = deadline - now;
            if (left <= TimeSpan.Zero)
            {
                return "已超时";
            }
            return "剩余" + (left.Days > 0 ? left.Days + "天" : string.Empty) + left.Hours + "小时" + left.Minutes + "分";
        }

        /// <summary>
        /// 程序目录下的数据文件夹，不存在时创建
        /// </summary>
        public static void CheckDataDir()
        {
            Directory.CreateDirectory(Path.Combine(Application.StartupPath, "Data"));
        }

        /// <summary>
        /// 网址在本地数据文件夹中的缓存文件
        /// </summary>
        public static string GenerateLocalCachePath(string url)
        {
            CheckDataDir();
            return Path.Combine(Application.StartupPath, "Data", "cache_" + MD5Encode(url, Encoding.UTF8));
        }

        /// <summary>
        /// 网址中的文件名，带前导 "/"
        /// </summary>
        public static string GetFileName(string url)
        {
            return "/" + Path.GetFileName(new Uri(url).LocalPath);
        }

        /// <summary>
        /// 文件不存在时返回 null
        /// </summary>
        public static string ReadTextFile(string path)
        {
            return File.Exists(path) ? File.ReadAllText(path, Encoding.UTF8) : null;
        }

        #endregion

        #region 进程

        public static void ProcessStart(string path)
        {
            Start(new ProcessStartInfo(path) { UseShellExecute = true });
        }

        /// <summary>
        /// 以管理员身份启动；Mono 下管理员即 root，经 sudo 用 mono 启动
        /// </summary>
        public static void ProcessStartWithAdmin(string path, string args = null)
        {
            string quotedArgs = args == null ? string.Empty : "\"" + args + "\"";
            if (Type.GetType("Mono.Runtime") != null)
            {
                Start(new ProcessStartInfo("sudo", "-E mono \"" + path + "\" " + quotedArgs) { UseShellExecute = false });
            }
            else
            {
                Start(new ProcessStartInfo(path, quotedArgs) { UseShellExecute = true, Verb = "runas" });
            }
        }

        private static void Start(ProcessStartInfo info)
        {
            try
            {
                Process.Start(info);
            }
            catch (Exception ex)
            {
                WriteLine(ex);
            }
        }

        #endregion
    }
}
