/*
 * Extends TextBox with a check that its text is present when required and, if present, matches a
 * regular expression. The static constructor fills one shared table of named patterns, and
 * Validate looks up the Match property in that table, falling back to Match itself as the pattern.
 * A failure returns false and can show a warning tooltip with NoInputMessage or MatchMessage. The
 * control never validates on its own, so the owning form must call Validate.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.ComponentModel;

namespace Evmenia.DranoNo.Windows.WinForms
{
    /// <summary>
    /// 格式正确性验证的文本框控件
    /// </summary>
    public class FormatTextBox : TextBox
    {
        /// <summary>
        /// 匹配式集合
        /// </summary>
        public static Dictionary<string, string> matchExpSet = new Dictionary<string,string>();

        /// <summary>
        /// 必需的设计器变量
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// 是否必填项
        /// </summary>
        private bool mustInput = false;

        /// <summary>
        /// 未输入内容时提示的消息
        /// </summary>
        private string noInputMessage = "请输入";

        /// <summary>
        /// 格式类型或正则表达式，内置的格式：int,int+,int-,num，num+,float,float+,float-,double,money,email,color,url,chinese,ascii,zipcode,ip4,mobile,date
        /// </summary>
        private string match = "";
        
        /// <summary>
        /// 格式不对时提示的消息
        /// </summary>
        private string matchMessage = "格式错误，请重输";
        
        /// <summary>
        /// 静态构造函数
        /// </summary>
        static FormatTextBox()
        {
            // Runs once, before the first instance or static member is used, so the shared pattern
            // table is filled before any Validate call; every instance reads the same table.
            loadMatchExp();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public FormatTextBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 资源释放
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }

        #region 属性
        /// <summary>
        /// 是必填项
        /// </summary>
        [Description("是否必填项")]
        [Browsable(true)]
        [DefaultValue("false")]
        [Category("Data")]
        public bool MustInput
        {
            get { return this.mustInput; }
            set { this.mustInput = value; }
        }

        /// <summary>
        /// 未输入内容时提示的消息
        /// </summary>
        [Category("Data")]        
        [Description("未输入内容时提示的消息")]        
        [Browsable(true)]
        [DefaultValue("false")]
        public string NoInputMessage
        {
            get { return this.noInputMessage; }
            set { this.noInputMessage = value; }
        }

        /// <summary>
        /// 格式类型或正则表达式，内置的格式：int,int+,int-,num，num+,float,float+,float-,double,money,email,color,url,chinese,ascii,zipcode,ip4,mobile,date
        /// </summary>
        [Category("Data")]        
        [DefaultValue("false")]
        [Browsable(true)]        
        [Description("格式类型或正则表达式，内置的格式：int,int+,int-,num，num+,float,float+,float-,double,money,email,color,url,chinese,ascii,zipcode,ip4,mobile,date")]
        public string Match
        {
            get { return this.match; }
            set { this.match = value; }
        }

        /// <summary>
        /// 格式不对时提示的消息
        /// </summary>
        [Category("Data")]
        [Browsable(true)]                
        [Description("格式不对时提示的消息")]        
        [DefaultValue("false")]
        public string MatchMessage
        {
            get { return this.matchMessage; }
            set { this.matchMessage = value; }
        }
        #endregion

        /// <summary>
        /// 验证输入的数据是否符合要求
        /// </summary>
        /// <param name="showTooltip">是否显示错误的ToolTip</param>
        /// <returns></returns>
        public bool Validate(bool showTooltip)
        {
            // Empty text skips the format check entirely: it passes unless MustInput is set, so an
            // optional field may stay blank even when Match names a pattern.
            if (this.Text.Length > 0)
            {
                if(this.Match != null){
                    string exp = null;
                    // Match is first tried as a key into the shared table; for example "int"
                    // resolves to the signed-integer pattern, so "-42" passes and "4.2" fails.
                    if (matchExpSet.ContainsKey(this.Match)){
                        exp = matchExpSet[this.Match];
                    }
                    else
                    {
                        // Any other value is used as a raw regular expression, which lets callers
                        // supply custom formats; a value that is not a valid pattern makes the
                        // Regex constructor throw ArgumentException.
                        exp = this.Match;
                    }
                    Regex regex = new Regex(exp);
                    if (!regex.IsMatch(this.Text))
                    {
                        if (showTooltip)
                        {
                            Utility.ShowToolTip(this, this.MatchMessage, ToolTipIcon.Warning);
                        }
                        return false;
                    }
                }
            }
            else if (MustInput)
            {
                // Reached only when the text is empty and the field is required, so this tooltip
                // shows NoInputMessage rather than MatchMessage.
                if (showTooltip)
                {
                    Utility.ShowToolTip(this, this.noInputMessage, ToolTipIcon.Warning);
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// 验证输入的数据是否符合要求
        /// </summary>
        /// <returns></returns>
        public bool Validate()
        {
            return this.Validate(true);
        }
           
        /// <summary>
        /// 当控件重绘时触发
        /// </summary>
        /// <param name="pe"></param>
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        /// <summary>
        /// 加载匹配模式
        /// </summary>
        private static void loadMatchExp()
        {
            // The Dictionary uses its default case-sensitive comparer, so Match must spell a key
            // exactly as written here, such as "int+" rather than "Int+".
            matchExpSet["int"] = @"^([+-]?)[0-9]+$";
            matchExpSet["int+"] =  @"^([+]?)[0-9]+$";
            matchExpSet["int-"] = @"^-[0-9]+$";
            // In the num patterns the decimal point is optional, but digits must follow it: ".5"
            // and "12" match, while "5." does not.
            matchExpSet["num"] = @"^([+-]?)[0-9]*\.?[0-9]+$";
            matchExpSet["num+"] = @"^([+]?)[0-9]*\.?[0-9]+$";
            matchExpSet["num-"] = @"^-[0-9]*\.?[0-9]+$";
            // The float patterns require a decimal point, so "3" fails while "3.0" and ".5" pass.
            matchExpSet["float"] = @"^([+-]?)[0-9]*\.[0-9]+$";
            matchExpSet["float+"] = @"^([+]?)[0-9]*\.[0-9]+$";
            matchExpSet["float-"] = @"^-[0-9]*\.[0-9]+$";
            // Accepts either plain digits or thousands groups of exactly three, followed by up to
            // 16 decimals: "1,234.5" matches and "12,34" does not.
            matchExpSet["double"] = @"^[+-]?(([0-9]{1,3}(\,[0-9]{3})*)|([0-9]+))(\.[0-9]{0,16})?$";
            matchExpSet["email"] = @"^\w+((-\w+)|(\.\w+))*\@[A-Za-z0-9]+((\.|-)[A-Za-z0-9]+)*\.[A-Za-z0-9]+$";
            matchExpSet["color"] = @"^#[a-fA-F0-9]{6}";
            matchExpSet["url"] = @"^http[s]?:\/\/([\w-]+\.)+[\w-]+([\w-./?%&=]*)?$";
            matchExpSet["chinese"] = @"^[\u4E00-\u9FA5\uF900-\uFA2D]+$";
            matchExpSet["ascii"] = @"^[\x00-\xFF]+$";
            matchExpSet["zipcode"] = @"^[0-9]{6}$";
            matchExpSet["mobile"] = @"^0{0,1}1[0-9]{10}$";
            // Each octet alternative caps the value at 255: "256" fails because the "25" it
            // matches is followed by "6" instead of a dot.
            matchExpSet["ip4"] = @"^((25[0-5])|(2[0-4][0-9])|([0-1]?[0-9]{1,2}))\.((25[0-5])|(2[0-4][0-9])|([0-1]?[0-9]{1,2}))\.((25[0-5])|(2[0-4][0-9])|([0-1]?[0-9]{1,2}))\.((25[0-5])|(2[0-4][0-9])|([0-1]?[0-9]{1,2}))$";
            matchExpSet["notempty"] = @"^[^ ]+$";
            matchExpSet["picture"] = @"^(.*)\.(jpg|bmp|gif|ico|pcx|jpeg|tif|png|raw|tga)$";
            matchExpSet["rar"] = @"^(.*)\.(rar|zip|7zip|tgz)$";
            // The \1 back-reference requires the second separator to equal the first, so a dash
            // followed by a slash is rejected.
            matchExpSet["date"] = @"^[0-9]{4}(\-|\/|\.)[0-9]{1,2}\1[0-9]{1,2}$";
            matchExpSet["money"] = @"^[0-9]{1,12}(?:\.?[0-9]{1,6})?$";
        }
    }
}
