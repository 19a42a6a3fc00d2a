/*
 * Holds the per-user settings of the Windows client as static properties and keeps them in an XML
 * file under the startup folder's Data directory, with one file per ticket user name. The static
 * constructor runs Load, which finds each setting element by its name attribute, passes its text
 * through Utility.DESDecrypt and parses the result into the matching field. Save goes the other
 * way: it passes every value through Utility.DESEncrypt and rewrites the whole file, while
 * SaveSettingValue changes one element in place. All three do nothing while Utility.Ticket is
 * null, because the file path is built from the ticket's user name. Collection settings such as
 * printer offsets, hidden templates and template printers are turned into delimited strings by
 * paired helper methods before they are written.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using System.Drawing;

namespace Evmenia.DranoNo.Windows {
    /// <summary>
    /// 本程序用户自定义设置 User自定义设置、用户登录的状态信息等
    /// </summary>
    internal sealed class UserSetting {

        /// <summary>
        /// Reads the file the first time any member of the class is used. If Utility.Ticket is
        /// still null at that moment, Load returns at once and every field keeps its initializer
        /// value, so Load has to be called again once a ticket exists for the stored values to
        /// appear.
        /// </summary>
        static UserSetting() {
            Load();
        }

        #region 属性定义

        /// <summary>
        /// 用户设置信息文件，XML格式存储，文件名：bin/Data/Xxx.user.confing
        /// </summary>
        static string UserSettingFile {
            get {

                // Joins Application.StartupPath, a Data subfolder and the ticket user name, so
                // each user name gets its own file; for user name U the result is
                // StartupPath\Data\U.user.confing. Reading this property dereferences
                // Utility.Ticket, which is why Save, Load and SaveSettingValue check the ticket
                // for null before they use it.
                return Application.StartupPath + @"\Data\" + Utility.Ticket.UserName + ".user.confing";
            }
        }

        //********* UserPWD
        static string userPWD = string.Empty;
        /// <summary>
        /// 当前用户登录密码，便于下次快捷登录
        /// </summary>
        public static string UserPWD {
            // Kept in memory as given; only the copy in the file passes through
            // Utility.DESEncrypt. Load resets it to an empty string when the settings file is
            // missing.
            get { return userPWD; }
            set { userPWD = value; }
        }

        //********* UserTicket
        static string userTicket = string.Empty;
        /// <summary>
        /// 当前用户票据，这个票据有记录了用户信息（User对象）通过DES加密产生
        /// </summary>
        public static string UserTicket {
            // Stored and restored the same way as UserPWD, as a string this class never looks
            // inside. Load resets it to empty when no file exists.
            get { return userTicket; }
            set { userTicket = value; }
        }

        //********* AutoRoot
        static bool autoRoot = false;
        /// <summary>
        /// 是否具有自动查询父文件夹下单据的权限
        /// </summary>
        public static bool AutoRoot {
            // Written as bool.ToString(), that is True or False, and read back with bool.Parse;
            // any other stored text makes Load fail and delete the file.
            get { return autoRoot; }
            set { autoRoot = value; }
        }

        //********* UseEnterForTab
        static bool useEnterForTab = false;
        /// <summary>
        /// 回车键是否做为TAB键
        /// </summary>
        public static bool UseEnterForTab {
            // One of the eleven settings that Load resets when the file is missing, here back to
            // false.
            get { return useEnterForTab; }
            set { useEnterForTab = value; }
        }

        //********* DefaultExpress
        static int defaultExpress = 0;
        /// <summary>
        /// 默认的快递单
        /// </summary>
        public static int DefaultExpress {
            // Saved as its decimal digits and read back with int.Parse; a missing file resets it
            // to 0, which is also the initializer value.
            get { return defaultExpress; }
            set { defaultExpress = value; }
        }

        //********* DefaultPrinter
        static string defaultPrinter = string.Empty;
        /// <summary>
        /// 默认打印机
        /// </summary>
        public static string DefaultPrinter {
            // Load also uses this printer when ExpressExcursionSet ends up empty: the separate
            // left/top offset elements are attached to this name. For that step to work, this
            // value must be restored before it.
            get { return defaultPrinter; }
            set { defaultPrinter = value; }
        }

        /// <summary>
        /// Maps a printer name to its print offset, with X as the left shift and Y as the top
        /// shift. Printer names must not contain a comma or a semicolon, because
        /// FormatExpressExcursion uses both as separators and ParseExpressExcursion splits on them.
        /// </summary>
        static Dictionary<string, PointF> expressExcursionSet = new Dictionary<string, PointF>();
        /// <summary>
        /// 打印快递单的偏移量（按打印机）
        /// </summary>
        public static Dictionary<string, PointF> ExpressExcursionSet {
            // The setter replaces the whole dictionary, and Load does the same, so code that keeps
            // a reference to the old instance will not see reloaded values.
            get { return expressExcursionSet; }
            set { expressExcursionSet = value; }
        }

        public static float ExpressExcursionLeft(string printer)
        {
            // Returns the stored X offset for the printer, or 0 when the printer has no entry, so
            // an unknown printer prints with no left shift. A null printer name makes ContainsKey
            // throw ArgumentNullException.
            if (ExpressExcursionSet.ContainsKey(printer))
                return ExpressExcursionSet[printer].X;
            else
                return 0;
        }

        public static float ExpressExcursionTop(string printer)
        {
            // Same lookup as ExpressExcursionLeft but returns Y, the top offset. For an entry of
            // (2.5, 4) it returns 4, and for an unknown printer it returns 0.
            if (ExpressExcursionSet.ContainsKey(printer))
                return ExpressExcursionSet[printer].Y;
            else
                return 0;
        }

        //********* AutoSendWareWhenPrinted
        static bool autoSendWareWhenPrinted = false;
        /// <summary>
        /// 打印快递单是否自动发货
        /// </summary>
        public static bool AutoSendWareWhenPrinted {
            // Persisted as True/False text. Load resets it to false when the settings file is
            // missing.
            get { return autoSendWareWhenPrinted; }
            set { autoSendWareWhenPrinted = value; }
        }

        //********* LastClearTradeStatusTime
        static DateTime lastClearTradeStatusTime = DateTime.MinValue;
        /// <summary>
        /// 最后一次清除交易状态的时间
        /// </summary>
        public static DateTime LastClearTradeStatusTime {
            // Starts at DateTime.MinValue. Save keeps only the date part in yyyy-MM-dd form, so
            // after a save and reload the time of day becomes midnight. Load parses it back with
            // DateTime.Parse.
            get { return lastClearTradeStatusTime; }
            set { lastClearTradeStatusTime = value; }
        }

        //********* ShowInitWizard
        static bool showInitWizard = true;
        /// <summary>
        /// 快捷菜单设置向导
        /// </summary>
        public static bool ShowInitWizard {
            // Defaults to true, and Load sets it back to true when the file is missing, so a user
            // without a settings file always starts with it on.
            get { return showInitWizard; }
            set { showInitWizard = value; }
        }

        //********* ReceiptFormTitle
        static string receiptFormTitle = string.Empty;
        /// <summary>
        /// 打印收据主标题
        /// </summary>
        public static string ReceiptFormTitle {
            // Reset to empty by Load when the file is missing. It is written as one string, with
            // no splitting.
            get { return receiptFormTitle; }
            set { receiptFormTitle = value; }
        }

        //********* DefaultReceiptPrinter
        static string defaultReceiptPrinter = string.Empty;
        /// <summary>
        /// 打印收据的打印机
        /// </summary>
        public static string DefaultReceiptPrinter {
            // This is not among the values Load resets when the file is missing, so it keeps
            // whatever it already held; on the first load that is the empty initializer.
            get { return defaultReceiptPrinter; }
            set { defaultReceiptPrinter = value; }
        }

        //********* HideExpressTemplates
        static List<string> hideExpressTemplates = new List<string>();
        /// <summary>
        /// 隐藏的快递单模板
        /// </summary>
        public static List<string> HideExpressTemplates {
            // HideExpressTemplatesFromString clears and refills the current instance rather than
            // assigning a new list, so a list reference taken from this getter still shows the
            // values after Load.
            get { return hideExpressTemplates; }
            set { hideExpressTemplates = value; }
        }

        public static string HideExpressTemplatesToString()
        {
            // Joins the template names with commas and no trailing separator: [A, B, C] gives
            // A,B,C, and an empty list gives an empty string. A name that contains a comma comes
            // back as two names after HideExpressTemplatesFromString.
            StringBuilder sb = new StringBuilder();
            foreach (var key in HideExpressTemplates)
            {
                // The separator is skipped while the builder is still empty, so an empty first
                // name makes [ , B] come out as just B.
                if (sb.Length > 0)
                    sb.Append(",");
                sb.Append(key);
            }

            return sb.ToString();
        }

        private static void HideExpressTemplatesFromString(string text)
        {
            // Clears the current list and rebuilds it from a comma-separated string, dropping
            // empty pieces. So A,,B, yields [A, B] and an empty string yields an empty list;
            // duplicate names are kept in the order they appear.
            HideExpressTemplates.Clear();
            var array = text.Split(',');
            foreach (var key in array)
            {
                if (key.Length > 0)
                    HideExpressTemplates.Add(key);
            }
        }

        //********* ExpressTemplatePrinter
        static Dictionary<string, string> expressTemplatePrinter = new Dictionary<string, string>();
        /// <summary>
        /// 单据指定打印机
        /// </summary> 
        public static Dictionary<string, string> ExpressTemplatePrinter {
            // Maps a template key to a printer name. ExpressTemplatePrinterFromString rebuilds it
            // in place from the file.
            get { return expressTemplatePrinter; }
            set { expressTemplatePrinter = value; }
        }

        public static string ExpressTemplatePrinterToString()
        {
            // Writes one key TAB printer pair per entry and joins the pairs with newlines: {T1:
            // P1, T2: P2} gives T1\tP1\nT2\tP2, with no trailing newline. Keys and printer names
            // must not contain a tab or a newline, or they will not split back into exactly two
            // fields.
            StringBuilder sb = new StringBuilder();
            foreach (var key in ExpressTemplatePrinter.Keys)
            {
                if (sb.Length > 0)
                    sb.Append("\n");
                sb.AppendFormat("{0}\t{1}",key,ExpressTemplatePrinter[key]);
            }

            return sb.ToString();
        }

        private static void ExpressTemplatePrinterFromString(string text)
        {
            // Clears the dictionary and refills it from newline-separated lines. A line is used
            // only if it splits into exactly two tab-separated fields, so a\tb\tc, or a line
            // without a tab, is skipped. A repeated key overwrites the earlier one through the
            // indexer instead of throwing.
            ExpressTemplatePrinter.Clear();
            var array = text.Split('\n');
            foreach (var lines in array)
            {
                if (lines.Length > 0)
                {
                    var line = lines.Split('\t');
                    if (line.Length == 2)
                        ExpressTemplatePrinter[line[0]] = line[1];
                }
            }
        }

        //******** GrdWaitSendedColsSort
        static string grdWaitSendedColsSort = string.Empty;
        /// <summary>
        /// 待发订单一览的列顺序设定
        /// index0,index1:visible0;index2,index3:visible1
        /// index0:显示索引;index1:实际索引;以此类推
        /// </summary>
        public static string GrdWaitSendedColsSort {
            // Kept as one string and written back as is. GetColDisplayIndex reads single columns
            // out of strings of this kind.
            get { return grdWaitSendedColsSort; }
            set { grdWaitSendedColsSort = value; }
        }

        //******** GrdSendedColsSort
        static string grdSendedColsSort = string.Empty;
        /// <summary>
        /// 已发订单一览的列顺序设定
        /// 同GrdWaitSendedColsSort
        /// </summary>
        public static string GrdSendedColsSort {
            // Stored and restored verbatim, like the other grid column strings.
            get { return grdSendedColsSort; }
            set { grdSendedColsSort = value; }
        }
        
        //******** GrdWaitOutColsSort
        static string grdWaitOutColsSort = string.Empty;
        /// <summary>
        /// 待出库订单一览的列顺序设定
        /// index0,index1:visible0;index2,index3:visible1
        /// index0:显示索引;index1:实际索引;以此类推
        /// </summary>
        public static string GrdWaitOutColsSort
        {
            // Stored and restored verbatim under its own element name.
            get { return grdWaitOutColsSort; }
            set { grdWaitOutColsSort = value; }
        }

        //******** GrdTakeOutColsSort
        static string grdTakeOutColsSort = string.Empty;
        /// <summary>
        /// 已提货订单一览的列顺序设定
        /// </summary>
        public static string GrdTakeOutColsSort {
            // Stored and restored verbatim under its own element name.
            get { return grdTakeOutColsSort; }
            set { grdTakeOutColsSort = value; }
        }
        
        //******** GrdRefundColsSort
        static string grdRefundColsSort = string.Empty;
        /// <summary>
        /// 维权订单一览的列顺序设定
        /// </summary>
        public static string GrdRefundColsSort {
            // Stored and restored verbatim under its own element name.
            get { return grdRefundColsSort; }
            set { grdRefundColsSort = value; }
        }

        /// <summary>
        /// Finds one column's entry in a settings string made of name=number or name=number:number
        /// items separated by commas, and returns a two-element array. A leading comma is added to
        /// both the pattern and the input, so the first item matches the same way as the rest and a
        /// column name cannot match the tail of a longer name. With setting Id=3:1,Name=0, colName
        /// Name returns [0, 0], Id returns [3, 1], and Code returns null.
        /// </summary>
        public static int[] GetColDisplayIndex(string setting, string colName)
        {
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("," + colName + "=([0-9:]+)");
            var m = regex.Match("," + setting);
            if (m.Success)
            {
                // The captured group holds only digits and colons and stops at the next comma or
                // any other character, so the match ends at the item boundary.
                var text = m.Groups[1].Value;
                var arr = text.Split(':');
                // A single number gives [number, 0]. With two or more colon parts only the first
                // two are parsed, so 5:1:9 gives [5, 1]. An empty part, as in 5:, makes int.Parse
                // throw FormatException, and a number too big for int throws OverflowException;
                // either exception reaches the caller.
                if (arr.Length == 1)
                {
                    return new int[] { int.Parse(arr[0]), 0 };
                }
                else
                {
                    return new int[] { int.Parse(arr[0]), int.Parse(arr[1]) };
                }
            }
            else
                return null;
        }

        //********* TaobaoOrderSplitContainerDistance
        static int taobaoOrderSplitContainerDistance = 0;
        /// <summary>
        /// 交易列表详情分隔线距离
        /// </summary>
        public static int TaobaoOrderSplitContainerDistance {
            // Saved as digits and restored with int.Parse; the initializer value is 0.
            get { return taobaoOrderSplitContainerDistance; }
            set { taobaoOrderSplitContainerDistance = value; }
        }

        //********* AutoLoadTrade
        static bool autoLoadTrade = true;
        /// <summary>
        /// 自动加载交易到数据库中
        /// </summary>
        public static bool AutoLoadTrade {
            // Defaults to true and is only changed by Load when a stored element exists.
            get { return autoLoadTrade; }
            set { autoLoadTrade = value; }
        }

        //********* TradeIncludeGift
        static bool tradeIncludeGift = true;
        /// <summary> 
        /// 搜索订单是否包含赠品
        /// </summary> 
        public static bool TradeIncludeGift {
            // Defaults to true and is persisted as True/False text.
            get { return tradeIncludeGift; }
            set { tradeIncludeGift = value; }
        }
        
        //********* AlwayOnlineLogistics
        static bool alwayOnlineLogistics = true;
        /// <summary>
        /// 打印快递单是否总是在线获取物流公司
        /// </summary>
        public static bool AlwayOnlineLogistics {
            // Defaults to true and is persisted as True/False text.
            get { return alwayOnlineLogistics; }
            set { alwayOnlineLogistics = value; }
        }

        /// <summary>
        /// 打印本地快递单，可用的物流公司列表，多个公司名称间用逗号'，'分隔
        /// 例如：申通物流,全峰物流,圆通物流,顺丰物流,邮政EMS,韵达物流
        /// </summary>
        public static string EnableLogisticeCompanyList = string.Empty;

        /// <summary>
        /// 打印本地快递单，可用的物流公司过滤
        /// </summary>
        /// <param name="name">物流公司名</param>
        /// <returns></returns>
        public static bool EnableLogisticeCompany(string name)
        {
            // An empty or null list means no filter, so every company is allowed.
            if (string.IsNullOrEmpty(EnableLogisticeCompanyList))
                return true;
            // Searches for the name anywhere in the whole list text rather than comparing
            // comma-separated items. With the list AB,CD, both B and CD return true and X returns
            // false. An empty name also returns true, because IndexOf of an empty string is 0, and
            // a null name throws ArgumentNullException.
            return EnableLogisticeCompanyList.IndexOf(name) >= 0;
        }

        //********* UnfenxiaoNicks
        static string unfenxiaoNicks = string.Empty;
        /// <summary>
        /// 排除的分销商列表，逗号间隔
        /// </summary>
        public static string UnfenxiaoNicks {
            // A comma-separated list kept as a single string; this class does not split it.
            get { return unfenxiaoNicks; }
            set { unfenxiaoNicks = value; }
        }

        //********* FenxiaoNicks
        static string fenxiaoNicks = string.Empty;
        /// <summary>
        /// 分销商列表，逗号间隔，正在下载的分销订单的昵称
        /// </summary>
        public static string FenxiaoNicks {
            // A comma-separated list kept as a single string and stored verbatim.
            get { return fenxiaoNicks; }
            set { fenxiaoNicks = value; }
        }
        
        //********* TradeSearchUIFilter
        static string tradeSearchUIFilter = "pnlProduct,pnlAutoFill,pnlLogisticsCompany,";
        /// <summary>
        /// 搜索条件选择界面过滤条件：pnlBuyer 买家昵称搜索,pnlTradeId 订单号搜索,pnlLogisticsCompany 快递公司搜索,pnlProduct 商品过滤器,pnlAreaFilter 区域过滤器,pnlMailNum 邮单号搜索,pnlCreateDate 日期过滤器,pnlMobile 手机,pnlAutoFill 自动搜索筛选,pnlDeliveryType 配送方式,pnlMinge 订单备忘,pnlName 客服备忘
        /// </summary>
        public static string TradeSearchUIFilter {
            // The initializer lists three panel names, each followed by a comma. The
            // TradeSearchUIFilter1 getter compares against the same literal, so changing one
            // literal without the other changes which branch that getter takes.
            get { return tradeSearchUIFilter; }
            set { tradeSearchUIFilter = value; }
        }

        //********* TradeSearchUIFilter1
        static string tradeSearchUIFilter1 = string.Empty;
        /// <summary>
        /// 收缩形式2的搜索条件选择界面过滤条件：pnlBuyer 买家昵称搜索,pnlTradeId 订单号搜索,pnlLogisticsCompany 快递公司搜索,pnlProduct 商品过滤器,pnlAreaFilter 区域过滤器,pnlMailNum 邮单号搜索,pnlCreateDate 日期过滤器,pnlMobile 手机,pnlAutoFill 自动搜索筛选,pnlDeliveryType 配送方式,pnlMinge 订单备忘,pnlName 客服备忘
        /// </summary>
        public static string TradeSearchUIFilter1 {
            get {
                // Derived lazily: a non-empty stored value is returned as is, and only an empty
                // one is rebuilt below.
                if (string.IsNullOrEmpty(tradeSearchUIFilter1))
                {
                    // While the first filter still equals its initializer text, a fixed second
                    // list of six panel names is used.
                    if ("pnlProduct,pnlAutoFill,pnlLogisticsCompany,".Equals(tradeSearchUIFilter))
                    {
                        tradeSearchUIFilter1 = "pnlBuyer,pnlTradeId,pnlMailNum,pnlCreateDate,pnlAreaFilter,pnlAutoFill,";
                    }
                    else
                    {
                        // Otherwise the second list is every one of these nine panels that does
                        // not appear in TradeSearchUIFilter. For example, with TradeSearchUIFilter
                        // pnlBuyer,pnlProduct, the result is
                        // pnlTradeId,pnlMailNum,pnlMobile,pnlCreateDate,pnlAreaFilter,pnlAutoFill,pnlLogisticsCompany,
                        // with a comma after every name, including the last.
                        string[] arr = { "pnlBuyer","pnlTradeId","pnlMailNum","pnlMobile","pnlProduct","pnlCreateDate","pnlAreaFilter","pnlAutoFill","pnlLogisticsCompany" };
                        StringBuilder sb = new StringBuilder();
                        foreach (var item in arr)
                        {
                            // A substring test, so any text in the first filter that contains the
                            // panel name counts as present.
                            if (TradeSearchUIFilter.IndexOf(item) < 0)
                            {
                                sb.Append(item);
                                sb.Append(",");
                            }
                        }
                        // Caches the result in the field. If all nine panels are present the
                        // result is empty, so it is derived again on the next read.
                        tradeSearchUIFilter1 = sb.ToString();
                    }
                }
                return tradeSearchUIFilter1; }
            set { tradeSearchUIFilter1 = value; }
        }

        //********* TradeColumnUIFilter
        static string tradeColumnUIFilter = string.Empty;

        public static string TradeColumnUIFilter {
            // A plain string setting, stored and restored verbatim under the name
            // TradeColumnUIFilter.
            get { return tradeColumnUIFilter; }
            set { tradeColumnUIFilter = value; }
        }

        //********* ScanExamineGoodsAutoNext
        static bool scanExamineGoodsAutoNext = true;
        /// <summary>
        /// 订单验货后, 显示下一个订单的包含区域
        /// </summary>
        public static bool ScanExamineGoodsAutoNext {
            // Defaults to true and is persisted as True/False text.
            get { return scanExamineGoodsAutoNext; }
            set { scanExamineGoodsAutoNext = value; }
        }

        //********* ScanExamineGoodsAutoSend
        static bool scanExamineGoodsAutoSend = false;
        /// <summary>
        /// 订单验货后, 自动发货
        /// </summary>
        public static bool ScanExamineGoodsAutoSend {
            // Defaults to false and is persisted as True/False text.
            get { return scanExamineGoodsAutoSend; }
            set { scanExamineGoodsAutoSend = value; }
        }
        
        //********* MinimizeToNotifyIcon
        static bool minimizeToNotifyIcon = true;
        /// <summary>
        /// 最小化时转到托盘
        /// </summary>
        public static bool MinimizeToNotifyIcon {
            // Defaults to true and is persisted as True/False text.
            get { return minimizeToNotifyIcon; }
            set { minimizeToNotifyIcon = value; }
        }

        //********* ShowWangWangStatus
        static bool showWangWangStatus = true;
        /// <summary>
        /// 提示买家在线状态
        /// </summary>
        public static bool ShowWangWangStatus {
            // Defaults to true and is persisted as True/False text.
            get { return showWangWangStatus; }
            set { showWangWangStatus = value; }
        }

        //********* LocalLogistics
        static string localLogistics = string.Empty;
        /// <summary>
        /// 本地快递单列表
        /// 格式：ID1,Name1;ID2,Name2;...IDn,Namen;
        /// </summary>
        public static string LocalLogistics {
            // Stored as one string in the ID,Name; form given in the summary; this class does not
            // parse it.
            get { return localLogistics; }
            set { localLogistics = value; }
        }

        //********* AutoMasterFromMemo
        static bool autoMasterFromMemo = false;
        /// <summary>
        /// 从订单备注中自动抽取方正编码
        /// 从订单备忘中提取方正编码，备忘第4位开始的4字节数字为方正编码
        /// </summary>
        public static bool AutoMasterFromMemo {
            // Persisted as True/False text; its default is false.
            get { return autoMasterFromMemo; }
            set { autoMasterFromMemo = value; }
        }

        //********* UsePayTime
        static bool usePayTime = false;
        /// <summary>
        /// 订单时间是否采用支付时间
        /// </summary>
        public static bool UsePayTime {
            // A separate setting from UsePaytime further down. Each is saved under its own element
            // name, and XPath name comparison is case-sensitive, so the two never overwrite each
            // other in the file.
            get { return usePayTime; }
            set { usePayTime = value; }
        }

        //********* AlertNotpay
        static bool alertNotpay = false;
        /// <summary>
        /// 未付款订单创建后2小时后，显示标识提醒
        /// </summary>
        public static bool AlertNotpay {
            // Persisted as True/False text; its default is false.
            get { return alertNotpay; }
            set { alertNotpay = value; }
        }

        //********* DistributionOption
        static string distributionOption = string.Empty;
        /// <summary>
        /// 快递设置选项
        /// </summary>
        public static string DistributionOption {
            // An option string stored verbatim.
            get { return distributionOption; }
            set { distributionOption = value; }
        }

        //********* YundaELogistics
        static bool yundaELogistics = false;
        /// <summary>
        /// 使用韵达电子面单
        /// </summary>
        public static bool YundaELogistics {
            // Each carrier has a True/False switch and a matching option string. The switches go
            // through bool.ToString and bool.Parse, while the option strings are stored verbatim.
            get { return yundaELogistics; }
            set { yundaELogistics = value; }
        }

        //********* YundaELogisticsOption
        static string yundaELogisticsOption = string.Empty;
        /// <summary>
        /// 电子面单快递设置选项
        /// </summary>
        public static string YundaELogisticsOption {
            get { return yundaELogisticsOption; }
            set { yundaELogisticsOption = value; }
        }

        //********* SFELogistics
        static bool sfELogistics = false;
        /// <summary>
        /// 使用顺丰电子面单
        /// </summary>
        public static bool SFELogistics {
            // A carrier switch saved as True/False text.
            get { return sfELogistics; }
            set { sfELogistics = value; }
        }

        //********* SFELogisticsOption
        static string sfELogisticsOption = string.Empty;
        /// <summary>
        /// 电子面单快递设置选项
        /// </summary>
        public static string SFELogisticsOption {
            get { return sfELogisticsOption; }
            set { sfELogisticsOption = value; }
        }

        //********* YTOELogistics
        static bool ytoELogistics = false;
        /// <summary>
        /// 使用圆通电子面单
        /// </summary>
        public static bool YTOELogistics {
            // A carrier switch saved as True/False text.
            get { return ytoELogistics; }
            set { ytoELogistics = value; }
        }

        //********* YTOELogisticsOption
        static string ytoELogisticsOption = string.Empty;
        /// <summary>
        /// 电子面单快递设置选项
        /// </summary>
        public static string YTOELogisticsOption {
            get { return ytoELogisticsOption; }
            set { ytoELogisticsOption = value; }
        }

        //********* STOELogistics
        static bool stoELogistics = false;
        /// <summary>
        /// 使用申通电子面单
        /// </summary>
        public static bool STOELogistics {
            // A carrier switch saved as True/False text.
            get { return stoELogistics; }
            set { stoELogistics = value; }
        }

        //********* STOELogisticsOption
        static string stoELogisticsOption = string.Empty;
        /// <summary>
        /// 电子面单快递设置选项
        /// </summary>
        public static string STOELogisticsOption {
            get { return stoELogisticsOption; }
            set { stoELogisticsOption = value; }
        }

        //********* UCELogistics
        static bool ucELogistics = false;
        /// <summary>
        /// 使用优速电子面单
        /// </summary>
        public static bool UCELogistics {
            // A carrier switch saved as True/False text.
            get { return ucELogistics; }
            set { ucELogistics = value; }
        }

        //********* UCELogisticsOption
        static string ucELogisticsOption = string.Empty;
        /// <summary>
        /// 电子面单快递设置选项
        /// </summary>
        public static string UCELogisticsOption {
            get { return ucELogisticsOption; }
            set { ucELogisticsOption = value; }
        }

        //********* HTKYELogistics
        static bool htkyELogistics = false;
        /// <summary>
        /// 使用百世汇通快运（老申通）电子面单
        /// </summary>
        public static bool HTKYELogistics {
            // A carrier switch saved as True/False text.
            get { return htkyELogistics; }
            set { htkyELogistics = value; }
        }

        //********* HTKYELogisticsOption
        static string htkyELogisticsOption = string.Empty;
        /// <summary>
        /// 电子面单快递设置选项
        /// </summary>
        public static string HTKYELogisticsOption {
            get { return htkyELogisticsOption; }
            set { htkyELogisticsOption = value; }
        }

        //********* WlbELogistics
        static string wlbELogistics = string.Empty;
        /// <summary>
        /// 使用 第三方电子面单
        /// </summary>
        public static string WlbELogistics {
            // Unlike the other carrier switches this one is a string, so Save writes it without
            // ToString and Load assigns it without parsing.
            get { return wlbELogistics; }
            set { wlbELogistics = value; }
        }

        //********* WlbELogisticsOption
        static string wlbELogisticsOption = string.Empty;
        /// <summary>
        /// 电子面单快递设置选项
        /// </summary>
        public static string WlbELogisticsOption {
            get { return wlbELogisticsOption; }
            set { wlbELogisticsOption = value; }
        }

        //********* SearchOrderAutoDownload
        static bool searchOrderAutoDownload = true;
        /// <summary>
        /// 符合搜索条件的订单，如果数据库中不存在，自动下载到数据库
        /// </summary>
        public static bool SearchOrderAutoDownload {
            // Defaults to true and is persisted as True/False text.
            get { return searchOrderAutoDownload; }
            set { searchOrderAutoDownload = value; }
        }

        //********* DefaultLogisticsOption
        static string defaultLogisticsOption = string.Empty;
        /// <summary>
        /// 默认发货快递设置选项
        /// </summary>
        public static string DefaultLogisticsOption {
            // An option string stored verbatim.
            get { return defaultLogisticsOption; }
            set { defaultLogisticsOption = value; }
        }
        
        //********* DefaultOutWarehouse
        static int defaultOutWarehouse = 0;
        /// <summary>
        /// 默认出库仓库，出库窗口选择的仓库
        /// </summary>
        public static int DefaultOutWarehouse {
            // Saved as digits and restored with int.Parse; the default is 0.
            get { return defaultOutWarehouse; }
            set { defaultOutWarehouse = value; }
        }
        
        //********* UsePaytime
        static bool usePaytime = false;
        /// <summary>
        /// 采用支付时间创建时间
        /// </summary>
        public static bool UsePaytime
        {
            // Saved under the element name UsePaytime, which is distinct from UsePayTime above.
            get { return usePaytime; }
            set { usePaytime = value; }
        }

        //********* DefaultWLBBranchCode
        static string defaultWLBBranchCode = string.Empty;
        /// <summary>
        /// 默认网点编码
        /// </summary>
        public static string DefaultWLBBranchCode
        {
            // A string stored verbatim.
            get { return defaultWLBBranchCode; }
            set { defaultWLBBranchCode = value; }
        }

        //********* SID
        static string sid = string.Empty;
        /// <summary>
        /// 服务站id
        /// </summary>
        public static string SID
        {
            // A string stored verbatim under the name SID.
            get { return sid; }
            set { sid = value; }
        }
        #endregion

        /// <summary>
        /// 保存设置内容到文件
        /// </summary>
        private static void SaveAsFile(string content)
        {
            // Overwrites the whole file in UTF-8. Exceptions, such as one for a missing Data
            // folder, are not caught here or in Save and go to the caller.
            File.WriteAllText(UserSettingFile,content,Encoding.UTF8);
        }

        /// <summary>
        /// 保存设置
        /// </summary>
        public static void Save() {
            // Without a ticket there is no user name for the file path, so nothing is written.
            if (Utility.Ticket == null) return;

            StringBuilder sb = new StringBuilder();

            // The document is built as text rather than with XmlDocument. Each value from
            // Utility.DESEncrypt goes between the tags without escaping, so that text must be
            // valid XML element content for Load to read it back.
            sb.AppendLine(@"<?xml version=""1.0""?>");
            sb.AppendLine(@"<configuration>");
            sb.AppendLine(@"   <userSettings>");
            // The order of the elements does not matter, because Load and SaveSettingValue look
            // each one up by its name attribute. Every setting must use the same name here and in
            // Load, or its value is written but never read.
            sb.AppendLine(string.Format(@"       <setting name=""UserPWD"">{0}</setting>", Utility.DESEncrypt(UserPWD)));
            sb.AppendLine(string.Format(@"       <setting name=""UserTicket"">{0}</setting>", Utility.DESEncrypt(UserTicket)));
            // bool.ToString() writes True or False, which bool.Parse in Load accepts.
            sb.AppendLine(string.Format(@"       <setting name=""AutoRoot"">{0}</setting>", Utility.DESEncrypt(AutoRoot.ToString())));
            sb.AppendLine(string.Format(@"       <setting name=""UseEnterForTab"">{0}</setting>", Utility.DESEncrypt(UseEnterForTab.ToString())));
            sb.AppendLine(string.Format(@"       <setting name=""DefaultExpress"">{0}</setting>", Utility.DESEncrypt(DefaultExpress.ToString())));
            sb.AppendLine(string.Format(@"       <setting name=""DefaultPrinter"">{0}</setting>", Utility.DESEncrypt(DefaultPrinter)));
            // FormatExpressExcursion turns the offsets dictionary into a printer,X,Y;... string
            // before encoding.
            sb.AppendLine(string.Format(@"       <setting name=""ExpressExcursionSet"">{0}</setting>", Utility.DESEncrypt(FormatExpressExcursion(ExpressExcursionSet))));
            sb.AppendLine(string.Format(@"       <setting name=""AutoSendWareWhenPrinted"">{0}</setting>", Utility.DESEncrypt(AutoSendWareWhenPrinted.ToString())));
            // Only the date part is kept, so the time of day is lost on the next Load.
            sb.AppendLine(string.Format(@"       <setting name=""LastClearTradeStatusTime"">{0}</setting>", Utility.DESEncrypt(LastClearTradeStatusTime.ToString("yyyy-MM-dd"))));
            sb.AppendLine(string.Format(@"       <setting name=""ShowInitWizard"">{0}</setting>", Utility.DESEncrypt(ShowInitWizard.ToString())));
            sb.AppendLine(string.Format(@"       <setting name=""ReceiptFormTitle"">{0}</setting>", Utility.DESEncrypt(ReceiptFormTitle)));
            sb.AppendLine(string.Format(@"       <setting name=""DefaultReceiptPrinter"">{0}</setting>", Utility.DESEncrypt(DefaultReceiptPrinter)));
            // The list and the dictionary are turned into strings by their ToString helpers, which
            // their FromString counterparts in Load reverse.
            sb.AppendLine(string.Format(@"       <setting name=""HideExpressTemplates"">{0}</setting>", Utility.DESEncrypt(HideExpressTemplatesToString())));
            sb.AppendLine(string.Format(@"       <setting name=""ExpressTemplatePrinter"">{0}</setting>", Utility.DESEncrypt(ExpressTemplatePrinterToString())));
            sb.AppendLine(string.Format(@"       <setting name=""GrdWaitSendedColsSort"">{0}</setting>", Utility.DESEncrypt(GrdWaitSendedColsSort)));
            sb.AppendLine(string.Format(@"       <setting name=""GrdSendedColsSort"">{0}</setting>", Utility.DESEncrypt(GrdSendedColsSort)));
            sb.AppendLine(string.Format(@"       <setting name=""GrdWaitOutColsSort"">{0}</setting>", Utility.DESEncrypt(GrdWaitOutColsSort)));
            sb.AppendLine(string.Format(@"       <setting name=""GrdTakeOutColsSort"">{0}</setting>", Utility.DESEncrypt(GrdTakeOutColsSort)));
            sb.AppendLine(string.Format(@"       <setting name=""GrdRefundColsSort"">{0}</setting>", Utility.DESEncrypt(GrdRefundColsSort)));
            sb.AppendLine(string.Format(@"       <setting name=""TaobaoOrderSplitContainerDistance"">{0}</setting>", Utility.DESEncrypt(TaobaoOrderSplitContainerDistance.ToString())));
            sb.AppendLine(string.Format(@"       <setting name=""AutoLoadTrade"">{0}</setting>", Utility.DESEncrypt(AutoLoadTrade.ToString())));
            sb.AppendLine(string.Format(@"       <setting name=""TradeIncludeGift"">{0}</setting>", Utility.DESEncrypt(TradeIncludeGift.ToString())));
            sb.AppendLine(string.Format(@"       <setting name=""AlwayOnlineLogistics"">{0}</setting>", Utility.DESEncrypt(AlwayOnlineLogistics.ToString())));
            // Written under the name EnableLogisticeCompany, without the List suffix of the field;
            // Load reads the same name.
            sb.AppendLine(string.Format(@"       <setting name=""EnableLogisticeCompany"">{0}</setting>", Utility.DESEncrypt(EnableLogisticeCompanyList)));
            sb.AppendLine(string.Format(@"       <setting name=""ScanExamineGoodsAutoNext"">{0}</setting>", Utility.DESEncrypt(ScanExamineGoodsAutoNext.ToString())));
            sb.AppendLine(string.Format(@"       <setting name=""ScanExamineGoodsAutoSend"">{0}</setting>", Utility.DESEncrypt(ScanExamineGoodsAutoSend.ToString())));
            sb.AppendLine(string.Format(@"       <setting name=""UnfenxiaoNicks"">{0}</setting>", Utility.DESEncrypt(UnfenxiaoNicks)));
            sb.AppendLine(string.Format(@"       <setting name=""FenxiaoNicks"">{0}</setting>", Utility.DESEncrypt(FenxiaoNicks)));
            // Read through the property getter, so an empty TradeSearchUIFilter1 is derived at
            // this point and the derived list is what gets saved.
            sb.AppendLine(string.Format(@"       <setting name=""TradeSearchUIFilter1"">{0}</setting>", Utility.DESEncrypt(TradeSearchUIFilter1)));
            sb.AppendLine(string.Format(@"       <setting name=""TradeColumnUIFilter"">{0}</setting>", Utility.DESEncrypt(TradeColumnUIFilter)));
            sb.AppendLine(string.Format(@"       <setting name=""MinimizeToNotifyIcon"">{0}</setting>", Utility.DESEncrypt(MinimizeToNotifyIcon.ToString())));
            sb.AppendLine(string.Format(@"       <setting name=""LocalLogistics"">{0}</setting>", Utility.DESEncrypt(LocalLogistics)));
            sb.AppendLine(string.Format(@"       <setting name=""AutoMasterFromMemo"">{0}</setting>", Utility.DESEncrypt(AutoMasterFromMemo.ToString())));
            sb.AppendLine(string.Format(@"       <setting name=""UsePayTime"">{0}</setting>", Utility.DESEncrypt(UsePayTime.ToString())));
            sb.AppendLine(string.Format(@"       <setting name=""ShowWangWangStatus"">{0}</setting>", Utility.DESEncrypt(ShowWangWangStatus.ToString())));
            sb.AppendLine(string.Format(@"       <setting name=""AlertNotpay"">{0}</setting>", Utility.DESEncrypt(AlertNotpay.ToString())));
            sb.AppendLine(string.Format(@"       <setting name=""DistributionOption"">{0}</setting>", Utility.DESEncrypt(DistributionOption)));
            sb.AppendLine(string.Format(@"       <setting name=""YundaELogistics"">{0}</setting>", Utility.DESEncrypt(YundaELogistics.ToString())));
            sb.AppendLine(string.Format(@"       <setting name=""YundaELogisticsOption"">{0}</setting>", Utility.DESEncrypt(YundaELogisticsOption)));
            sb.AppendLine(string.Format(@"       <setting name=""SFELogistics"">{0}</setting>", Utility.DESEncrypt(SFELogistics.ToString())));
            sb.AppendLine(string.Format(@"       <setting name=""SFELogisticsOption"">{0}</setting>", Utility.DESEncrypt(SFELogisticsOption)));
            sb.AppendLine(string.Format(@"       <setting name=""YTOELogistics"">{0}</setting>", Utility.DESEncrypt(YTOELogistics.ToString())));
            sb.AppendLine(string.Format(@"       <setting name=""YTOELogisticsOption"">{0}</setting>", Utility.DESEncrypt(YTOELogisticsOption)));
            sb.AppendLine(string.Format(@"       <setting name=""STOELogistics"">{0}</setting>", Utility.DESEncrypt(STOELogistics.ToString())));
            sb.AppendLine(string.Format(@"       <setting name=""STOELogisticsOption"">{0}</setting>", Utility.DESEncrypt(STOELogisticsOption)));
            sb.AppendLine(string.Format(@"       <setting name=""UCELogistics"">{0}</setting>", Utility.DESEncrypt(UCELogistics.ToString())));
            sb.AppendLine(string.Format(@"       <setting name=""UCELogisticsOption"">{0}</setting>", Utility.DESEncrypt(UCELogisticsOption)));
            sb.AppendLine(string.Format(@"       <setting name=""HTKYELogistics"">{0}</setting>", Utility.DESEncrypt(HTKYELogistics.ToString())));
            sb.AppendLine(string.Format(@"       <setting name=""HTKYELogisticsOption"">{0}</setting>", Utility.DESEncrypt(HTKYELogisticsOption)));
            sb.AppendLine(string.Format(@"       <setting name=""WlbELogistics"">{0}</setting>", Utility.DESEncrypt(WlbELogistics)));
            sb.AppendLine(string.Format(@"       <setting name=""WlbELogisticsOption"">{0}</setting>", Utility.DESEncrypt(WlbELogisticsOption)));
            sb.AppendLine(string.Format(@"       <setting name=""SearchOrderAutoDownload"">{0}</setting>", Utility.DESEncrypt(SearchOrderAutoDownload.ToString())));
            sb.AppendLine(string.Format(@"       <setting name=""DefaultLogisticsOption"">{0}</setting>", Utility.DESEncrypt(DefaultLogisticsOption)));
            // Written as digits to match the int.Parse in Load.
            sb.AppendLine(string.Format(@"       <setting name=""DefaultOutWarehouse"">{0}</setting>", Utility.DESEncrypt(DefaultOutWarehouse.ToString())));
            // A separate element from the UsePayTime line above.
            sb.AppendLine(string.Format(@"       <setting name=""UsePaytime"">{0}</setting>", Utility.DESEncrypt(UsePaytime.ToString())));
            sb.AppendLine(string.Format(@"       <setting name=""DefaultWLBBranchCode"">{0}</setting>", Utility.DESEncrypt(DefaultWLBBranchCode)));
            sb.AppendLine(string.Format(@"       <setting name=""SID"">{0}</setting>", Utility.DESEncrypt(SID)));
            sb.AppendLine(@"   </userSettings>"); 
            sb.AppendLine(@"</configuration>"); 
            // Replaces the file in a single call with the full document.
            SaveAsFile(sb.ToString());
        }

        /// <summary>
        /// Writes each offset as a printer,X,Y entry and joins the entries with semicolons: {P1:
        /// (1.5, 2), P2: (0, 3)} gives P1,1.5,2;P2,0,3. AppendFormat formats the numbers with the
        /// current culture, and ParseExpressExcursion reads them back with float.Parse under the
        /// same culture.
        /// </summary>
        private static string FormatExpressExcursion(Dictionary<string, PointF> ees)
        {
            StringBuilder sb = new StringBuilder();
            foreach (var key in ees.Keys) 
            {
                if (sb.Length > 0)
                    sb.Append(";");
                PointF pf = ees[key];
                sb.AppendFormat("{0},{1},{2}",key,pf.X,pf.Y);
            }
            return sb.ToString();
        }

        private static Dictionary<string,PointF> ParseExpressExcursion(string txt)
        {
            // Rebuilds the dictionary from the text that FormatExpressExcursion produces; null or
            // empty text gives an empty dictionary.
            Dictionary<string,PointF> ees = new Dictionary<string,PointF>();
            if (txt != null && txt.Length>0)
            {
                var vlist = txt.Split(';');
                foreach(var pv in vlist)
                {
                    // Each entry must split into at least three comma parts: name, X and Y. Fewer
                    // parts throw IndexOutOfRangeException, a non-number throws FormatException,
                    // and a repeated printer name throws ArgumentException from Add. In Load, any
                    // of these ends the read and deletes the settings file.
                    var vs = pv.Split(',');
                    PointF pf = new PointF();
                    pf.X = float.Parse(vs[1]);
                    pf.Y = float.Parse(vs[2]);
                    ees.Add(vs[0], pf);
                }
            }
            return ees;
        }

        /// <summary>
        /// 从文件中读取设置
        /// </summary>
        public static void Load() {
            // Needs the ticket because the file path comes from its user name.
            if (Utility.Ticket == null) return;
            // When the file is missing, only these eleven settings are reset. All others keep the
            // values they currently hold, which are the initializer values on the first load but
            // whatever was assigned before if Load runs again.
            if (!File.Exists(UserSettingFile)) {
                UserPWD = string.Empty;
                UserTicket = string.Empty;
                AutoRoot = false;
                UseEnterForTab = false;
                DefaultExpress = 0;
                DefaultPrinter = string.Empty;
                // A new empty dictionary replaces the old one instead of clearing it.
                ExpressExcursionSet = new Dictionary<string, PointF>();
                AutoSendWareWhenPrinted = false;
                LastClearTradeStatusTime = DateTime.MinValue;
                ShowInitWizard = true;
                ReceiptFormTitle = string.Empty;
                return;
            }

            XmlDocument xmlDoc = new XmlDocument();
            try {
                // Opens the file read-only while letting other readers share it, and the using
                // block disposes the stream before any node is queried.
                using (FileStream fs = new FileStream(UserSettingFile, FileMode.Open, FileAccess.Read, FileShare.Read)) {
                    xmlDoc.Load(fs);
                    fs.Close();
                }

                XmlNode xNode;

                //------- UserPWD
                xNode = xmlDoc.SelectSingleNode(@"/configuration/userSettings/setting[@name=""" + "UserPWD" + @"""]");
                // Each setting follows the same pattern. Find the element by its name attribute,
                // and only if it exists, decode its text and assign the property; a missing
                // element leaves the current value untouched.
                if (xNode != null) {
                    UserPWD = Utility.DESDecrypt(xNode.InnerText);
                }

                //------- UserTicket
                xNode = xmlDoc.SelectSingleNode(@"/configuration/userSettings/setting[@name=""" + "UserTicket" + @"""]");
                if (xNode != null) {
                    UserTicket = Utility.DESDecrypt(xNode.InnerText);
                }

                //------- AutoRoot
                xNode = xmlDoc.SelectSingleNode(@"/configuration/userSettings/setting[@name=""" + "AutoRoot" + @"""]");
                if (xNode != null) {
                    // bool.Parse accepts only True or False, ignoring case and surrounding white
                    // space; anything else throws. Because the assignments happen one at a time,
                    // settings read before a failure keep their new values and the rest keep their
                    // old ones.
                    AutoRoot = bool.Parse(Utility.DESDecrypt(xNode.InnerText));
                }

                //------- UseEnterForTab
                xNode = xmlDoc.SelectSingleNode(@"/configuration/userSettings/setting[@name=""" + "UseEnterForTab" + @"""]");
                if (xNode != null) {
                    UseEnterForTab = bool.Parse(Utility.DESDecrypt(xNode.InnerText));
                }

                //------- DefaultExpress
                xNode = xmlDoc.SelectSingleNode(@"/configuration/userSettings/setting[@name=""" + "DefaultExpress" + @"""]");
                if (xNode != null) {
                    // int.Parse throws on empty or non-numeric text, which sends control to the
                    // catch below.
                    DefaultExpress = int.Parse(Utility.DESDecrypt(xNode.InnerText));
                }

                //------- DefaultPrinter
                xNode = xmlDoc.SelectSingleNode(@"/configuration/userSettings/setting[@name=""" + "DefaultPrinter" + @"""]");
                if (xNode != null) {
                    DefaultPrinter = Utility.DESDecrypt(xNode.InnerText);
                }

                //------- ExpressExcursionSet
                xNode = xmlDoc.SelectSingleNode(@"/configuration/userSettings/setting[@name=""" + "ExpressExcursionSet" + @"""]");
                if (xNode != null) {
                    // Replaces the whole dictionary. Empty stored text gives an empty dictionary,
                    // which lets the offset step at the end of Load run.
                    ExpressExcursionSet = ParseExpressExcursion(Utility.DESDecrypt(xNode.InnerText));
                }

                //------- AutoSendWareWhenPrinted
                xNode = xmlDoc.SelectSingleNode(@"/configuration/userSettings/setting[@name=""" + "AutoSendWareWhenPrinted" + @"""]");
                if (xNode != null) {
                    AutoSendWareWhenPrinted = bool.Parse(Utility.DESDecrypt(xNode.InnerText));
                }

                //------- LastClearTradeStatusTime
                xNode = xmlDoc.SelectSingleNode(@"/configuration/userSettings/setting[@name=""" + "LastClearTradeStatusTime" + @"""]");
                if (xNode != null) {
                    // DateTime.Parse reads the yyyy-MM-dd text that Save writes; unreadable text
                    // throws and goes to the catch below.
                    LastClearTradeStatusTime = DateTime.Parse(Utility.DESDecrypt(xNode.InnerText));
                }

                //------- ShowInitWizard
                xNode = xmlDoc.SelectSingleNode(@"/configuration/userSettings/setting[@name=""" + "ShowInitWizard" + @"""]");
                if (xNode != null) {
                    ShowInitWizard = bool.Parse(Utility.DESDecrypt(xNode.InnerText));
                }

                //------- ReceiptFormTitle
                xNode = xmlDoc.SelectSingleNode(@"/configuration/userSettings/setting[@name=""" + "ReceiptFormTitle" + @"""]");
                if (xNode != null) {
                    ReceiptFormTitle = Utility.DESDecrypt(xNode.InnerText);
                }

                //------- DefaultReceiptPrinter
                xNode = xmlDoc.SelectSingleNode(@"/configuration/userSettings/setting[@name=""" + "DefaultReceiptPrinter" + @"""]");
                if (xNode != null) {
                    DefaultReceiptPrinter = Utility.DESDecrypt(xNode.InnerText);
                }
                
                //------- HideExpressTemplates
                xNode = xmlDoc.SelectSingleNode(@"/configuration/userSettings/setting[@name=""" + "HideExpressTemplates" + @"""]");
                if (xNode != null)
                {
                    // Refills the existing list in place instead of assigning a new one.
                    HideExpressTemplatesFromString(Utility.DESDecrypt(xNode.InnerText));
                }

                //------- ExpressTemplatePrinter
                xNode = xmlDoc.SelectSingleNode(@"/configuration/userSettings/setting[@name=""" + "ExpressTemplatePrinter" + @"""]");
                if (xNode != null)
                {
                    // Refills the existing dictionary in place; lines that do not split into two
                    // fields are dropped without error.
                    ExpressTemplatePrinterFromString(Utility.DESDecrypt(xNode.InnerText));
                }
                
                //------- GrdWaitSendedColsSort
                xNode = xmlDoc.SelectSingleNode(@"/configuration/userSettings/setting[@name=""" + "GrdWaitSendedColsSort" + @"""]");
                if (xNode != null)
                {
                    GrdWaitSendedColsSort = Utility.DESDecrypt(xNode.InnerText);
                }

                //------- GrdSendedColsSort
                xNode = xmlDoc.SelectSingleNode(@"/configuration/userSettings/setting[@name=""" + "GrdSendedColsSort" + @"""]");
                if (xNode != null)
                {
                    GrdSendedColsSort = Utility.DESDecrypt(xNode.InnerText);
                }

                //------- GrdWaitOutColsSort
                xNode = xmlDoc.SelectSingleNode(@"/configuration/userSettings/setting[@name=""" + "GrdWaitOutColsSort" + @"""]");
                if (xNode != null)
                {
                    GrdWaitOutColsSort = Utility.DESDecrypt(xNode.InnerText);
                }

                //------- GrdTakeOutColsSort
                xNode = xmlDoc.SelectSingleNode(@"/configuration/userSettings/setting[@name=""" + "GrdTakeOutColsSort" + @"""]");
                if (xNode != null)
                {
                    GrdTakeOutColsSort = Utility.DESDecrypt(xNode.InnerText);
                }

                //------- GrdRefundColsSort
                xNode = xmlDoc.SelectSingleNode(@"/configuration/userSettings/setting[@name=""" + "GrdRefundColsSort" + @"""]");
                if (xNode != null)
                {
                    GrdRefundColsSort = Utility.DESDecrypt(xNode.InnerText);
                }

                //------- TaobaoOrderSplitContainerDistance
                xNode = xmlDoc.SelectSingleNode(@"/configuration/userSettings/setting[@name=""" + "TaobaoOrderSplitContainerDistance" + @"""]");
                if (xNode != null)
                {
                    // Parsed as an int; a failure here deletes the file like any other parse
                    // failure.
                    TaobaoOrderSplitContainerDistance = int.Parse(Utility.DESDecrypt(xNode.InnerText));
                }

                //------- AutoLoadTrade
                xNode = xmlDoc.SelectSingleNode(@"/configuration/userSettings/setting[@name=""" + "AutoLoadTrade" + @"""]");
                if (xNode != null)
                {
                    AutoLoadTrade = bool.Parse(Utility.DESDecrypt(xNode.InnerText));
                }

                //------- TradeIncludeGift
                xNode = xmlDoc.SelectSingleNode(@"/configuration/userSettings/setting[@name=""" + "TradeIncludeGift" + @"""]");
                if (xNode != null)
                {
                    TradeIncludeGift = bool.Parse(Utility.DESDecrypt(xNode.InnerText));
                }

                //------- AlwayOnlineLogistics
                xNode = xmlDoc.SelectSingleNode(@"/configuration/userSettings/setting[@name=""" + "AlwayOnlineLogistics" + @"""]");
                if (xNode != null)
                {
                    AlwayOnlineLogistics = bool.Parse(Utility.DESDecrypt(xNode.InnerText));
                }

                //------- EnableLogisticeCompany
                xNode = xmlDoc.SelectSingleNode(@"/configuration/userSettings/setting[@name=""" + "EnableLogisticeCompany" + @"""]");
                if (xNode != null)
                {
                    // Assigns the public field directly, because it has no property.
                    EnableLogisticeCompanyList = Utility.DESDecrypt(xNode.InnerText);
                }
                   
                
                //------- ScanExamineGoodsAutoNext  
                xNode = xmlDoc.SelectSingleNode(@"/configuration/userSettings/setting[@name=""" + "ScanExamineGoodsAutoNext" + @"""]");
                if (xNode != null)
                {
                    ScanExamineGoodsAutoNext = bool.Parse(Utility.DESDecrypt(xNode.InnerText));
                }

                //------- ScanExamineGoodsAutoSend  
                xNode = xmlDoc.SelectSingleNode(@"/configuration/userSettings/setting[@name=""" + "ScanExamineGoodsAutoSend" + @"""]");
                if (xNode != null)
                {
                    ScanExamineGoodsAutoSend = bool.Parse(Utility.DESDecrypt(xNode.InnerText));
                }

                //------- UnfenxiaoNicks
                xNode = xmlDoc.SelectSingleNode(@"/configuration/userSettings/setting[@name=""" + "UnfenxiaoNicks" + @"""]");
                if (xNode != null)
                {
                    UnfenxiaoNicks = Utility.DESDecrypt(xNode.InnerText);
                }
                
                //------- FenxiaoNicks
                xNode = xmlDoc.SelectSingleNode(@"/configuration/userSettings/setting[@name=""" + "FenxiaoNicks" + @"""]");
                if (xNode != null)
                {
                    FenxiaoNicks = Utility.DESDecrypt(xNode.InnerText);
                } 

                //------- TradeSearchUIFilter
                xNode = xmlDoc.SelectSingleNode(@"/configuration/userSettings/setting[@name=""" + "TradeSearchUIFilter" + @"""]");
                if (xNode != null)
                {
                    // TradeSearchUIFilter is read before TradeSearchUIFilter1. So when the second
                    // element is missing or empty, the TradeSearchUIFilter1 getter later derives
                    // its list from the loaded first filter rather than from the initializer.
                    TradeSearchUIFilter = Utility.DESDecrypt(xNode.InnerText);
                }

                //------- TradeSearchUIFilter1
                xNode = xmlDoc.SelectSingleNode(@"/configuration/userSettings/setting[@name=""" + "TradeSearchUIFilter1" + @"""]");
                if (xNode != null)
                {
                    // An empty stored value is accepted; the getter then derives the list the next
                    // time it is read.
                    TradeSearchUIFilter1 = Utility.DESDecrypt(xNode.InnerText);
                }

                //------- tradeColumnUIFilter
                xNode = xmlDoc.SelectSingleNode(@"/configuration/userSettings/setting[@name=""" + "TradeColumnUIFilter" + @"""]");
                if (xNode != null)
                {
                    TradeColumnUIFilter = Utility.DESDecrypt(xNode.InnerText);
                }
                
                //------- MinimizeToNotifyIcon
                xNode = xmlDoc.SelectSingleNode(@"/configuration/userSettings/setting[@name=""" + "MinimizeToNotifyIcon" + @"""]");
                if (xNode != null)
                {
                    MinimizeToNotifyIcon = bool.Parse(Utility.DESDecrypt(xNode.InnerText));
                }                

                //------- LocalLogistics
                xNode = xmlDoc.SelectSingleNode(@"/configuration/userSettings/setting[@name=""" + "LocalLogistics" + @"""]");
                if (xNode != null)
                {
                    LocalLogistics = Utility.DESDecrypt(xNode.InnerText);
                }

                //------- AutoMasterFromMemo
                xNode = xmlDoc.SelectSingleNode(@"/configuration/userSettings/setting[@name=""" + "AutoMasterFromMemo" + @"""]");
                if (xNode != null)
                {
                    AutoMasterFromMemo = bool.Parse(Utility.DESDecrypt(xNode.InnerText));
                }               

                //------- UsePayTime
                xNode = xmlDoc.SelectSingleNode(@"/configuration/userSettings/setting[@name=""" + "UsePayTime" + @"""]");
                if (xNode != null)
                {
                     UsePayTime = bool.Parse(Utility.DESDecrypt(xNode.InnerText));
                } 

                //------- ShowWangWangStatus  
                xNode = xmlDoc.SelectSingleNode(@"/configuration/userSettings/setting[@name=""" + "ShowWangWangStatus" + @"""]");
                if (xNode != null)
                {
                    ShowWangWangStatus = bool.Parse(Utility.DESDecrypt(xNode.InnerText));
                }
                
                //------- AlertNotpay 
                xNode = xmlDoc.SelectSingleNode(@"/configuration/userSettings/setting[@name=""" + "AlertNotpay" + @"""]");
                if (xNode != null)
                {
                    AlertNotpay = bool.Parse(Utility.DESDecrypt(xNode.InnerText));
                }

                //------- DistributionOption
                xNode = xmlDoc.SelectSingleNode(@"/configuration/userSettings/setting[@name=""" + "DistributionOption" + @"""]");
                if (xNode != null) {
                    DistributionOption = Utility.DESDecrypt(xNode.InnerText);
                }
                //------- YundaELogistics
                xNode = xmlDoc.SelectSingleNode(@"/configuration/userSettings/setting[@name=""" + "YundaELogistics" + @"""]");
                if (xNode != null)
                {
                    YundaELogistics = bool.Parse(Utility.DESDecrypt(xNode.InnerText));
                }
                //------- YundaELogisticsOption
                xNode = xmlDoc.SelectSingleNode(@"/configuration/userSettings/setting[@name=""" + "YundaELogisticsOption" + @"""]");
                if (xNode != null)
                {
                    YundaELogisticsOption = Utility.DESDecrypt(xNode.InnerText);
                }
                //------- SFELogistics
                xNode = xmlDoc.SelectSingleNode(@"/configuration/userSettings/setting[@name=""" + "SFELogistics" + @"""]");
                if (xNode != null)
                {
                    SFELogistics = bool.Parse(Utility.DESDecrypt(xNode.InnerText));
                }
                //------- SFELogisticsOption
                xNode = xmlDoc.SelectSingleNode(@"/configuration/userSettings/setting[@name=""" + "SFELogisticsOption" + @"""]");
                if (xNode != null)
                {
                    SFELogisticsOption = Utility.DESDecrypt(xNode.InnerText);
                }
                //------- YTOELogistics
                xNode = xmlDoc.SelectSingleNode(@"/configuration/userSettings/setting[@name=""" + "YTOELogistics" + @"""]");
                if (xNode != null)
                {
                    YTOELogistics = bool.Parse(Utility.DESDecrypt(xNode.InnerText));
                }
                //------- YTOELogisticsOption
                xNode = xmlDoc.SelectSingleNode(@"/configuration/userSettings/setting[@name=""" + "YTOELogisticsOption" + @"""]");
                if (xNode != null)
                {
                    YTOELogisticsOption = Utility.DESDecrypt(xNode.InnerText);
                }
                //------- STOELogistics
                xNode = xmlDoc.SelectSingleNode(@"/configuration/userSettings/setting[@name=""" + "STOELogistics" + @"""]");
                if (xNode != null)
                {
                    STOELogistics = bool.Parse(Utility.DESDecrypt(xNode.InnerText));
                }
                //------- STOELogisticsOption
                xNode = xmlDoc.SelectSingleNode(@"/configuration/userSettings/setting[@name=""" + "STOELogisticsOption" + @"""]");
                if (xNode != null)
                {
                    STOELogisticsOption = Utility.DESDecrypt(xNode.InnerText);
                }
                //------- UCELogistics
                xNode = xmlDoc.SelectSingleNode(@"/configuration/userSettings/setting[@name=""" + "UCELogistics" + @"""]");
                if (xNode != null)
                {
                    UCELogistics = bool.Parse(Utility.DESDecrypt(xNode.InnerText));
                }
                //------- UCELogisticsOption
                xNode = xmlDoc.SelectSingleNode(@"/configuration/userSettings/setting[@name=""" + "UCELogisticsOption" + @"""]");
                if (xNode != null)
                {
                    UCELogisticsOption = Utility.DESDecrypt(xNode.InnerText);
                }
                //------- HTKYELogistics
                xNode = xmlDoc.SelectSingleNode(@"/configuration/userSettings/setting[@name=""" + "HTKYELogistics" + @"""]");
                if (xNode != null)
                {
                    HTKYELogistics = bool.Parse(Utility.DESDecrypt(xNode.InnerText));
                }
                //------- HTKYELogisticsOption
                xNode = xmlDoc.SelectSingleNode(@"/configuration/userSettings/setting[@name=""" + "HTKYELogisticsOption" + @"""]");
                if (xNode != null)
                {
                    HTKYELogisticsOption = Utility.DESDecrypt(xNode.InnerText);
                }
                //------- WlbELogistics
                xNode = xmlDoc.SelectSingleNode(@"/configuration/userSettings/setting[@name=""" + "WlbELogistics" + @"""]");
                if (xNode != null)
                {
                    // Assigned as a string without parsing, matching how Save writes it.
                    WlbELogistics = Utility.DESDecrypt(xNode.InnerText);
                }
                //------- WlbELogisticsOption
                xNode = xmlDoc.SelectSingleNode(@"/configuration/userSettings/setting[@name=""" + "WlbELogisticsOption" + @"""]");
                if (xNode != null)
                {
                    WlbELogisticsOption = Utility.DESDecrypt(xNode.InnerText);
                }
                           
                //------- SearchOrderAutoDownload 
                xNode = xmlDoc.SelectSingleNode(@"/configuration/userSettings/setting[@name=""" + "SearchOrderAutoDownload" + @"""]");
                if (xNode != null)
                {
                    SearchOrderAutoDownload = bool.Parse(Utility.DESDecrypt(xNode.InnerText));
                }

                //------- DefaultLogisticsOption
                xNode = xmlDoc.SelectSingleNode(@"/configuration/userSettings/setting[@name=""" + "DefaultLogisticsOption" + @"""]");
                if (xNode != null) {
                    DefaultLogisticsOption = Utility.DESDecrypt(xNode.InnerText);
                }
                
                //------- DefaultOutWarehouse
                xNode = xmlDoc.SelectSingleNode(@"/configuration/userSettings/setting[@name=""" + "DefaultOutWarehouse" + @"""]");
                if (xNode != null) {
                    // int.Parse of the decoded text; the default of 0 stays when the element is
                    // absent.
                    DefaultOutWarehouse = int.Parse(Utility.DESDecrypt(xNode.InnerText));
                }
                
                //------- UsePaytime
                xNode = xmlDoc.SelectSingleNode(@"/configuration/userSettings/setting[@name=""" + "UsePaytime" + @"""]");
                if (xNode != null) {
                    UsePaytime = bool.Parse(Utility.DESDecrypt(xNode.InnerText));
                }

                //------- DefaultWLBBranchCode
                xNode = xmlDoc.SelectSingleNode(@"/configuration/userSettings/setting[@name=""" + "DefaultWLBBranchCode" + @"""]");
                if (xNode != null)
                {
                    DefaultWLBBranchCode = Utility.DESDecrypt(xNode.InnerText);
                }

                //------- SID
                xNode = xmlDoc.SelectSingleNode(@"/configuration/userSettings/setting[@name=""" + "SID" + @"""]");
                if (xNode != null)
                {
                    SID = Utility.DESDecrypt(xNode.InnerText);
                }
                            
                // When no per-printer offsets were loaded but a default printer is known, any
                // ExpressExcursionLeft and ExpressExcursionTop elements become an entry for
                // DefaultPrinter. Save never writes these two names, so after the next Save the
                // values live only inside ExpressExcursionSet. This step depends on
                // ExpressExcursionSet and DefaultPrinter having been read above.
                if (ExpressExcursionSet.Count<=0 && DefaultPrinter.Length > 0)
                {
		            float left=0,top=0;
		            xNode = xmlDoc.SelectSingleNode(@"/configuration/userSettings/setting[@name=""" + "ExpressExcursionLeft" + @"""]");
		            if (xNode != null) 
                    {
			            left = float.Parse(Utility.DESDecrypt(xNode.InnerText));
		            }

		            //------- ExpressExcursionTop
		            xNode = xmlDoc.SelectSingleNode(@"/configuration/userSettings/setting[@name=""" + "ExpressExcursionTop" + @"""]");
		            if (xNode != null) 
                    {
			            top = float.Parse(Utility.DESDecrypt(xNode.InnerText));
		            }
		            // An entry is added only when the two offsets sum to more than zero. Left 0
		            // and top 2 adds (0, 2), while left 3 with top -3, or both elements missing,
		            // adds nothing.
		            if (left+top>0)
		            {
			            PointF pf = new PointF();
			            pf.X = left;
			            pf.Y = top;
			            // Add cannot meet a duplicate key here, because the dictionary was checked
			            // to be empty.
			            ExpressExcursionSet.Add(DefaultPrinter, pf);
		            }
	            }
            } catch (TypeInitializationException eEx) {
                // A TypeInitializationException is shown to the user and the file is left in
                // place.
                MessageBox.Show(eEx.Message);
            } catch (Exception Ex) {
                // Any other failure, such as an unreadable XML file or a value that does not
                // parse, is logged and the settings file is deleted. The next Load then takes the
                // missing-file branch, and the next Save writes a fresh file from the current
                // values.
                Utility.WriteLine(Ex.ToString());
                if (File.Exists(UserSettingFile)) {
                    File.Delete(UserSettingFile);
                }
            } finally {
                xmlDoc = null;
            }
        }

        /// <summary>
        /// 设置指定的设置名称的value
        /// </summary>
        /// <param name="name">设置名称</param>
        /// <param name="value">设置值</param>
        public static void SaveSettingValue(string name, object value) {
            // Same ticket requirement as Save and Load, because the path depends on it.
            if (Utility.Ticket == null) return;
            // With no file yet, a full Save is written instead. The value argument is not used in
            // that case, so the caller must already have assigned the matching property for the
            // new value to reach the file.
            if (!File.Exists(UserSettingFile)) {
                Save();
                return;
            }
            
            XmlDocument xmlDoc = new XmlDocument();
            try {
                // XmlDocument.Load opens the file by path here, unlike the shared read-only stream
                // that Load uses.
                xmlDoc.Load(UserSettingFile);
                // name must match a name attribute that Save writes, including case, so UsePayTime
                // and UsePaytime select different elements.
                XmlNode xNode = xmlDoc.SelectSingleNode(@"/configuration/userSettings/setting[@name=""" + name + @"""]");
                if (xNode != null) {
                    // value.ToString() must give the same text Save writes for that setting, such
                    // as True or False for a bool or digits for an int, so that Load can parse it.
                    // A null value throws NullReferenceException, which the catch below handles.
                    // Assigning InnerXml parses the encoded text as markup.
                    xNode.InnerXml = Utility.DESEncrypt(value.ToString());
                    // Writes the whole document back with only this element changed; other
                    // in-memory settings that differ from the file are not written.
                    xmlDoc.Save(UserSettingFile);
                }else{
                    // When the element is missing, Save rewrites the whole file from the current
                    // property values, and value is again not used directly.
                    Save();
                }
            } catch (Exception Ex) {
                // Failures are logged and the file is deleted, the same recovery that Load uses.
                Utility.WriteLine(Ex.ToString());
                if (File.Exists(UserSettingFile)) {
                    File.Delete(UserSettingFile);
                }
            } finally {
                xmlDoc = null;
            }
   
        }
    }
}
