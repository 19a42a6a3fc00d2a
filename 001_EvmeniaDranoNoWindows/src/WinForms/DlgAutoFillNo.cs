/*
 * A dialog that collects a starting waybill number, an increment and a logistics company, and
 * previews the next number while the user types. On load it fills the company combo from
 * AppCache.EnableLogisticsCompanyList, preselects the caller's Company by code, and only
 * afterwards subscribes to selection changes. The static BuildNextNo routes by company code to
 * carrier-specific generators for EMS/EYB/GDEMS, SF and ZJS, or otherwise increments the first
 * long digit run. Pressing OK copies the validated text and spinner value into BeginNo and
 * Increment, then closes with DialogResult.OK.
 */
using System;
using System.Windows.Forms;
using Evmenia.DranoNo.Windows.Properties;
using System.Text.RegularExpressions;
using Top.Api.Domain;
using System.ComponentModel;

namespace Evmenia.DranoNo.Windows.WinForms
{
    /// <summary>
    /// 自动填写运单号窗体
    /// 提供了“确认”和“取消”按钮的操作逻辑
    /// </summary>
    public class DlgAutoFillNo : System.Windows.Forms.Form
    {
        private IContainer components = null;
        protected TableLayoutPanel pnlButtonBar;
        private FlowLayoutPanel flowLayoutPanel1;
        protected Button btnOK;
        protected Button btnCancel;
        private Label label1;
        private Label label2;
        private FormatTextBox txtCode;
        private Label label3;
        private NumericUpDown txtIncrement;
        private Label label4;
        private Label labNextCode;
        private Label labCompany;
        private ComboBox cmbCheckExpress;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The increment spinner ranges from -10 (the sign bit in the decimal's last int) to 10000
        /// and defaults to 1; txtCode is required, and its Match pattern is filled in later from
        /// the selected company.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlButtonBar = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtIncrement = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.labNextCode = new System.Windows.Forms.Label();
            this.txtCode = new Evmenia.DranoNo.Windows.WinForms.FormatTextBox();
            this.labCompany = new System.Windows.Forms.Label();
            this.cmbCheckExpress = new System.Windows.Forms.ComboBox();
            this.pnlButtonBar.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtIncrement)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.ColumnCount = 1;
            this.pnlButtonBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlButtonBar.Controls.Add(this.flowLayoutPanel1, 0, 0);
            this.pnlButtonBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtonBar.Location = new System.Drawing.Point(0, 108);
            this.pnlButtonBar.Name = "pnlButtonBar";
            this.pnlButtonBar.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.pnlButtonBar.RowCount = 1;
            this.pnlButtonBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlButtonBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.pnlButtonBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.pnlButtonBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.pnlButtonBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.pnlButtonBar.Size = new System.Drawing.Size(312, 70);
            this.pnlButtonBar.TabIndex = 2;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.Controls.Add(this.btnOK);
            this.flowLayoutPanel1.Controls.Add(this.btnCancel);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(47, 6);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(218, 58);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnOK.AutoSize = true;
            this.btnOK.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.icon_Check;
            this.btnOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOK.Location = new System.Drawing.Point(10, 10);
            this.btnOK.Margin = new System.Windows.Forms.Padding(10);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(89, 38);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "确定(&A)";
            this.btnOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnCancel.AutoSize = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.icon_undo;
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new System.Drawing.Point(119, 10);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(10);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(89, 38);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "取消(&C)";
            this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 49);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 6;
            this.label1.Text = "起始运单号：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(24, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 7;
            this.label2.Text = "物流公司：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(24, 81);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 6;
            this.label3.Text = "自动增量：";
            // 
            // txtIncrement
            // 
            this.txtIncrement.Location = new System.Drawing.Point(93, 77);
            this.txtIncrement.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.txtIncrement.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            -2147483648});
            this.txtIncrement.Name = "txtIncrement";
            this.txtIncrement.Size = new System.Drawing.Size(35, 21);
            this.txtIncrement.TabIndex = 1;
            this.txtIncrement.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtIncrement.ValueChanged += new System.EventHandler(this.txtIncrement_ValueChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(142, 81);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 11;
            this.label4.Text = "下一个：";
            // 
            // labNextCode
            // 
            this.labNextCode.AutoSize = true;
            this.labNextCode.Font = new System.Drawing.Font("宋体", 11F);
            this.labNextCode.ForeColor = System.Drawing.Color.Navy;
            this.labNextCode.Location = new System.Drawing.Point(185, 79);
            this.labNextCode.Name = "labNextCode";
            this.labNextCode.Size = new System.Drawing.Size(31, 15);
            this.labNextCode.TabIndex = 12;
            this.labNextCode.Text = "...";
            // 
            // txtCode
            // 
            this.txtCode.Location = new System.Drawing.Point(93, 45);
            this.txtCode.Match = "";
            this.txtCode.MatchMessage = "格式错误，请重输";
            this.txtCode.MustInput = true;
            this.txtCode.Name = "txtCode";
            this.txtCode.NoInputMessage = "请输入";
            this.txtCode.Size = new System.Drawing.Size(194, 21);
            this.txtCode.TabIndex = 0;
            this.txtCode.TextChanged += new System.EventHandler(this.txtCode_TextChanged);
            // 
            // labCompany
            // 
            this.labCompany.AutoSize = true;
            this.labCompany.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
            this.labCompany.Location = new System.Drawing.Point(93, 20);
            this.labCompany.Name = "labCompany";
            this.labCompany.Size = new System.Drawing.Size(55, 14);
            this.labCompany.TabIndex = 8;
            this.labCompany.Text = "label3";
            // 
            // cmbCheckExpress
            // 
            this.cmbCheckExpress.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCheckExpress.FormattingEnabled = true;
            this.cmbCheckExpress.Location = new System.Drawing.Point(93, 17);
            this.cmbCheckExpress.Name = "cmbCheckExpress";
            this.cmbCheckExpress.Size = new System.Drawing.Size(194, 20);
            this.cmbCheckExpress.TabIndex = 13;
            // 
            // DlgAutoFillNo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(312, 178);
            this.Controls.Add(this.cmbCheckExpress);
            this.Controls.Add(this.labNextCode);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtIncrement);
            this.Controls.Add(this.txtCode);
            this.Controls.Add(this.labCompany);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pnlButtonBar);
            this.Icon = global::Evmenia.DranoNo.Windows.Properties.Resources.app;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgAutoFillNo";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "自动填写运单号";
            this.Load += new System.EventHandler(this.DlgAutoFillNum_Load);
            this.pnlButtonBar.ResumeLayout(false);
            this.pnlButtonBar.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtIncrement)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Result fields that the caller reads after the dialog closes; only btnOK_Click writes
        /// them.
        /// </summary>
        private string beginNo = string.Empty;
        private int increment = 0;
        /// <summary>
        /// A caller may set this before showing the dialog to preselect a company; if it is left
        /// null, bindCompany falls back to the first combo item.
        /// </summary>
        private LogisticsCompany company;

        public string BeginNo
        {
            get { return beginNo; }
            set { beginNo = value; }
        }

        public int Increment
        {
            get { return increment; }
            set { increment = value; }
        }

        public LogisticsCompany Company
        {
            get { return company; }
            set { company = value; }
        }

        /// <summary>
        /// 初始化一个新的DlgAutoFillNo实例
        /// </summary>
        public DlgAutoFillNo()
        {
            InitializeComponent();

            //是否回车等于Tab
            if (UserSetting.UseEnterForTab)
            {
                // KeyPreview lets the form see KeyPress before the focused control, so the shared
                // handler can treat Enter like Tab.
                this.KeyPreview = true;

                // Register KeyPressEventHandler Delegate
                this.KeyPress += new KeyPressEventHandler(Utility.Form_KeyPress);
            }

        }

        private void DlgAutoFillNum_Load(object sender, EventArgs e)
        {
            cmbCheckExpress.Visible=true;
            bindCompany();

            if (Company != null)
            {
                // Items are matched by Code rather than by reference, so a Company object from
                // elsewhere still selects its cached counterpart.
                for (int i = 0; i < cmbCheckExpress.Items.Count; i++)
                {
                    LogisticsCompany lc = cmbCheckExpress.Items[i] as LogisticsCompany;
                    if (lc.Code.Equals(this.Company.Code))
                    {
                        cmbCheckExpress.SelectedIndex = i;
                        break;
                    }
                }
                // These carriers use fixed-step generators that ignore the increment, so the
                // spinner is disabled for them.
                if ("EMS".Equals(Company.Code) || "EYB".Equals(Company.Code) || "GDEMS".Equals(Company.Code)
                    || "SF".Equals(Company.Code) || "ZJS".Equals(Company.Code))
                {
                    this.txtIncrement.Enabled = false;
                }
            }
            // Subscribing only now keeps the SelectedIndex assignments above and in bindCompany
            // from firing the handler during setup.
            cmbCheckExpress.SelectedIndexChanged += new EventHandler(cmbCheckExpress_SelectedIndexChanged);
        }

        private void bindCompany()
        {
            //绑定物流公司
            cmbCheckExpress.DisplayMember = "Name";
            cmbCheckExpress.ValueMember = "Code";
            foreach (LogisticsCompany lc in AppCache.EnableLogisticsCompanyList)
            {
                cmbCheckExpress.Items.Add(lc);
            }
            if (cmbCheckExpress.Items.Count > 0)
            {
                cmbCheckExpress.SelectedIndex = 0;
            }
            if (this.Company == null)
            {
                this.Company = cmbCheckExpress.SelectedItem as LogisticsCompany;
            }
            // The company's RegMailNo pattern becomes the format that txtCode.Validate enforces.
            txtCode.Match = Company.RegMailNo;
        }

        /// <summary>
        /// In the generic branch, beginNo "AB00123XY" with inc 5 matches "00123" and adds 5 to get
        /// 128; the "D5" format keeps the width, giving "AB00128XY". Replace swaps every occurrence
        /// of the matched run. Input with no run of at least four digits is returned unchanged.
        /// </summary>
        public static string BuildNextNo(string companyCode,string companyName, string beginNo, int inc)
        {
            if ("EMS".Equals(companyCode) || "EYB".Equals(companyCode) || "GDEMS".Equals(companyCode))
            {
                return BuildNextNoForEMS(beginNo);
            }
            else if ("SF".Equals(companyCode))
            {
                return BuildNextNoForSF(beginNo);
            }
            else if ("ZJS".Equals(companyCode))
            {
                return BuildNextNoForZJS(beginNo);
            }
            else
            {
                //通用算法
                Regex reg = new Regex("[0-9]{4,19}");
                Match m = reg.Match(beginNo);
                if (m.Success)
                {
                    string no = m.Value;
                    long num = long.Parse(no);
                    num = num + inc;
                    return beginNo.Replace(no, num.ToString("D" + no.Length));
                }
                else
                {
                    return beginNo;
                }
            }
        }

        /// <summary>
        /// Expects 13 characters: two kept prefix characters, an 8-digit serial at index 2, a check
        /// digit at index 10, and two kept suffix characters. The serial is incremented, then
        /// weighted 8,6,4,2,3,5,9,7 and taken mod 11. For example, serial 12345677 becomes
        /// 12345678, s=204, y=6, t=5, so the check digit is 5. The method returns null on a wrong
        /// length or a parse failure, and logs the failure.
        /// </summary>
        public static string BuildNextNoForEMS(string beginNo)
        {
            if (beginNo != null && beginNo.Length == 13)
            {
                try
                {
                    long num = long.Parse(beginNo.Substring(2, 8)) + 1;
                    string numStr = num.ToString("D8");
                    int n1 = int.Parse(numStr.Substring(0, 1));
                    int n2 = int.Parse(numStr.Substring(1, 1));
                    int n3 = int.Parse(numStr.Substring(2, 1));
                    int n4 = int.Parse(numStr.Substring(3, 1));
                    int n5 = int.Parse(numStr.Substring(4, 1));
                    int n6 = int.Parse(numStr.Substring(5, 1));
                    int n7 = int.Parse(numStr.Substring(6, 1));
                    int n8 = int.Parse(numStr.Substring(7, 1));
                    int s = n1 * 8 + n2 * 6 + n3 * 4 + n4 * 2 + n5 * 3 + n6 * 5 + n7 * 9 + n8 * 7;
                    // t is 11 minus the remainder, so it lies in 1..11; 10 maps to 0 and 11 maps
                    // to 5, keeping the check a single digit.
                    int y = s % 11;
                    int t = 11 - y;
                    int c = 0;
                    if (t == 10)
                    {
                        c = 0;
                    }
                    else if (t == 11)
                    {
                        c = 5;
                    }
                    else
                    {
                        c = t;
                    }
                    return beginNo.Substring(0, 2) + numStr + c + beginNo.Substring(11, 2);
                }
                catch (Exception ce)
                {
                    Utility.WriteLine(ce);
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Takes exactly 12 digits, increments the first 11, and derives the new last digit from
        /// the old one by subtracting a carry-dependent amount mod 10. Any other input is returned
        /// unchanged.
        /// </summary>
        public static string BuildNextNoForSF(string beginNo)
        {
            System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(@"^[0-9]{12}$");
            Match m = reg.Match(beginNo);
            if (m.Success)
            {
                string str = m.Value;
                long oldNo = long.Parse(beginNo.Substring(0, 11));
                oldNo++;
                string temp = oldNo.ToString("D11");
                int old6 = System.Convert.ToInt32(beginNo.Substring(8, 1));
                int old7 = System.Convert.ToInt32(beginNo.Substring(9, 1));
                int old8 = System.Convert.ToInt32(beginNo.Substring(10, 1));
                int old9 = System.Convert.ToInt32(beginNo.Substring(11, 1));
                int new6 = System.Convert.ToInt32(temp.Substring(8, 1));
                int new7 = System.Convert.ToInt32(temp.Substring(9, 1));
                int new8 = System.Convert.ToInt32(temp.Substring(10, 1));
                int last;
                // If the digit at index 8 rose by one, subtract 8 when the old digit was odd and 7
                // when it was even.
                if ((new6 - old6) == 1 && old6 % 2 == 1)
                {
                    last =  (old9 - 8) < 0 ? (old9 - 8 + 10) : (old9 - 8);
                }
                else if ((new6 - old6) == 1 && old6 % 2 == 0)
                {
                    last =  (old9 - 7) < 0 ? (old9 - 7 + 10) : (old9 - 7);
                }
                else
                {
                    // With no change at index 8, a 9 at index 10 means a carry into index 9. In
                    // that case subtract 5 when index 9 is 3 or 6, otherwise 4; with no carry,
                    // subtract 1. For example, "123456789012" gives "12345678902" plus last digit
                    // 2-1=1, so "123456789021".
                    if ((old7 == 3 || old7 == 6) && old8 == 9)
                    {
                        last =  (old9 - 5) < 0 ? (old9 - 5 + 10) : (old9 - 5);
                    }
                    else if (old8 == 9)
                    {
                        last =  (old9 - 4) < 0 ? (old9 - 4 + 10) : (old9 - 4);
                    }
                    else
                    {
                        last =  (old9 - 1) < 0 ? (old9 - 1 + 10) : (old9 - 1);
                    }
                }
                return temp + System.Convert.ToInt32(last);
            }
            else
            {
                return beginNo;
            }
        }

        /// <summary>
        /// Takes exactly 10 digits, increments the first 9 with zero padding, and steps the last
        /// digit, wrapping 6 to 0. For example, "1234567896" gives "1234567900".
        /// </summary>
        public static string BuildNextNoForZJS(string beginNo)
        {
            Regex reg = new Regex(@"^[0-9]{10}$");
            Match m = reg.Match(beginNo);
            if (m.Success)
            {
                string str = m.Value;
                long oldNo = long.Parse(beginNo.Substring(0, 9));
                oldNo++;
                string temp = oldNo.ToString("D9");
                int old6 = System.Convert.ToInt32(beginNo.Substring(9, 1));
                old6++;
                if (old6 == 7)
                {
                    old6 = 0;
                }
                return temp + old6;
            }
            else
            {
                return beginNo;
            }
        }

        /// <summary>
        /// Position is 1-based over the decimal digits, so 4071 at position 2 gives 0; an
        /// out-of-range position also gives 0.
        /// </summary>
        private static int GetDigitAtPosition(long num, int position)
        {
            string numStr = num.ToString();
            if (position < 1 || position > numStr.Length)
            {
                return 0;
            }
            return int.Parse( numStr.Substring(position-1,1));
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Validate applies the required-input and Match checks; on failure the dialog stays
            // open. Setting DialogResult closes a modal form.
            if (txtCode.Validate())
            {
                this.BeginNo = txtCode.Text;
                this.Increment = (int)txtIncrement.Value;
                this.DialogResult = DialogResult.OK;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The button also carries DialogResult.Cancel and is the form's CancelButton, so Esc
            // takes the same path.
            this.DialogResult = DialogResult.Cancel;
        }

        private void txtCode_TextChanged(object sender, EventArgs e)
        {
            // The guard skips the preview while no company is set.
            if (Company != null)
            {
                labNextCode.Text = BuildNextNo(Company.Code,Company.Name,txtCode.Text, (int)txtIncrement.Value);
            }
        }

        private void txtIncrement_ValueChanged(object sender, EventArgs e)
        {
            labNextCode.Text = BuildNextNo(Company.Code,Company.Name,txtCode.Text, (int)txtIncrement.Value);
        }

        private void cmbCheckExpress_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A new company changes both the accepted format and whether the increment applies, so
            // the pattern and spinner state are refreshed together.
            this.Company = cmbCheckExpress.SelectedItem as LogisticsCompany;
            txtCode.Match = Company.RegMailNo;
            if ("EMS".Equals(Company.Code) || "EYB".Equals(Company.Code) || "GDEMS".Equals(Company.Code)
                || "SF".Equals(Company.Code) || "ZJS".Equals(Company.Code))
            {
                this.txtIncrement.Enabled = false;
            }
            else
            {
                this.txtIncrement.Enabled = true;
            }
        }
    }
}
