/*
 * Edits electronic waybill settings for six carriers (Yunda, SF, YTO, STO, HTKY, UC), one tab page
 * each, and keeps each carrier as an enable flag plus a JSON option string in UserSetting. The
 * constructor fills the option combo boxes. The Load handler then reads each carrier's JSON back
 * into that tab's controls, so combo items must exist before Load runs. OK first validates only
 * the enabled carriers, then rebuilds every carrier's JSON from the controls and saves. A "Custom"
 * combo entry holds user text; it is stored as "Custom:" plus that text by GetSelectedValue and
 * restored by SelectedByValue through RefreshCustomItem.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Evmenia.DranoNo.DataProviders.Entities;
using Evmenia.DranoNo.Windows.Properties;

namespace Evmenia.DranoNo.Windows.WinForms
{
    /// <summary>
    /// 电子面单配置
    /// </summary>
    public class DlgELogistics : System.Windows.Forms.Form
    {
        /// <summary>
        /// 设计器变量
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        protected System.Windows.Forms.TableLayoutPanel pnlButtonBar;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        protected System.Windows.Forms.Button btnOK;
        protected System.Windows.Forms.Button btnCancel;
        /// <summary>
        /// Pages are added in the order Yunda, SF, YtO, STO, HTKY, UC, and checkData selects a page
        /// by that position.
        /// </summary>
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabYunda;
        private System.Windows.Forms.TabPage tabSF;
        private System.Windows.Forms.TabPage tabYtO;
        private System.Windows.Forms.Label label3;
        private FormatTextBox txtYDPwd;
        private System.Windows.Forms.Label label4;
        private FormatTextBox txtYDPartnerId;
        /// <summary>
        /// Configured with Match "int+" and a default text of 9090, which Load replaces only when
        /// the stored Yunda JSON has a Port key.
        /// </summary>
        private FormatTextBox txtYDPort;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        /// <summary>
        /// Saved under the JSON key Area1. Like cmbYDArea2 and cmbSFArea, it has a Custom entry
        /// that opens the text editor when selected.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbYDArea1;
        private System.Windows.Forms.ComboBox cmbYDArea2;
        private System.Windows.Forms.Label label7;
        /// <summary>
        /// Saved to UserSetting.YundaELogistics. checkData checks the Yunda text boxes only while
        /// this box is checked.
        /// </summary>
        private System.Windows.Forms.CheckBox chkYundaELogistics;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.CheckBox chkSFELogistics;
        private System.Windows.Forms.ComboBox cmbSFArea;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox cmbSFWareExplain;
        private FormatTextBox txtSFAccount;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private FormatTextBox txtSFPwd;
        private System.Windows.Forms.Label label12;
        private FormatTextBox txtSFPartnerId;
        private System.Windows.Forms.Label label13;
        /// <summary>
        /// The only combo here bound through DataSource, so Load selects it with SelectedValue
        /// instead of SelectedByValue.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbExpressType;
        private System.Windows.Forms.CheckBox chkYTOELogistics;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbYTOWareExplain;
        private System.Windows.Forms.Label label15;
        private FormatTextBox txtYTOPartnerId;
        private System.Windows.Forms.Label label17;
        private FormatTextBox txtYTOClientId;
        private System.Windows.Forms.Label label18;
        /// <summary>
        /// Mutually exclusive with chkYTOExtend180 through the two CheckedChanged handlers. Both
        /// may be unchecked.
        /// </summary>
        private System.Windows.Forms.CheckBox chkYTOExtend;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.CheckBox chkYTOPrintLogo;
        private System.Windows.Forms.CheckBox chkYTOBuyerMessage;
        private System.Windows.Forms.CheckBox chkYTOMemo;
        /// <summary>
        /// Persisted as the string "True" or "False" under Extend210 and read back with bool.Parse.
        /// </summary>
        private System.Windows.Forms.CheckBox chkSFExtend210;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.CheckBox chkYTOExtend180;
        private System.Windows.Forms.TabPage tabSTO;
        private System.Windows.Forms.CheckBox chkSTOELogistics;
        private System.Windows.Forms.Label label19;
        private FormatTextBox txtSTOCusPwd;
        private System.Windows.Forms.Label label22;
        private FormatTextBox txtSTOSiteName;
        private System.Windows.Forms.Label label23;
        private FormatTextBox txtSTOCusName;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TabPage tabUC;
        private System.Windows.Forms.CheckBox chkUCELogistics;
        private System.Windows.Forms.Label label20;
        private FormatTextBox txtUCPwd;
        private System.Windows.Forms.Label label24;
        private FormatTextBox txtUCCustomerId;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TabPage tabHTKY;
        private System.Windows.Forms.CheckBox chkHTKYELogistics;
        private System.Windows.Forms.Label label26;
        private FormatTextBox txtHTKYPassword;
        private System.Windows.Forms.Label label27;
        /// <summary>
        /// Its value is stored under the key "ParternId", and Load and BuildHTKYELogisticsOption
        /// must keep the same spelling.
        /// </summary>
        private FormatTextBox txtHTKYParternId;
        private System.Windows.Forms.Label label28;
        
        /// <summary>
        /// 构造函数
        /// </summary>
        public DlgELogistics()
        {
            // Must run first, because the combo boxes filled below are created here.
            InitializeComponent();

            // Value is the key written to the saved JSON and Text is what the list shows. Only the
            // Custom entry is later replaced with user-typed text.
            List<Option> customItems = new List<Option>();
            customItems.Add(new Option("Empty", "空白"));
            customItems.Add(new Option("BuyerMessage", "买家留言"));
            customItems.Add(new Option("OrderNote", "卖家备注"));
            customItems.Add(new Option("BuyerMessageOrderNote", "买家留言+卖家备注"));
            customItems.Add(new Option("OrderWareExplain", "物件说明(自动)"));
            customItems.Add(new Option("OrderWareExplain1", "物件说明(编码+规格+数量)"));
            customItems.Add(new Option("OrderWareExplain2", "物件说明(名称+规格+数量)"));
            customItems.Add(new Option("OrderWareExplain3", "物件说明(编码+数量)"));
            customItems.Add(new Option("OrderWareExplain4", "物件说明(规格+数量)"));
            customItems.Add(new Option("OrderWareExplain5", "物件说明(名称+数量)"));
                customItems.Add(new Option("OrderWareExplain6", "物件说明(编码+SKU本地名+数量)"));
            customItems.Add(new Option("Custom", "自定义内容"));

            // The items go into Items rather than a DataSource. RefreshCustomItem later has to
            // remove and add items, and WinForms forbids changing Items while DataSource is set.
            cmbYDArea1.DisplayMember = "Text";
            cmbYDArea1.ValueMember = "Value";
            foreach (Option option in customItems)
            {
                cmbYDArea1.Items.Add(option);
            }
            // Setting the index fires the shared SelectedIndexChanged handler wired in
            // InitializeComponent. Index 0 is "Empty", so the custom-text dialog does not open
            // here.
            cmbYDArea1.SelectedIndex = 0;

            // CopyTo copies references, so cmbYDArea2 gets the same Option instances.
            // RefreshCustomItem swaps in a new Option instead of altering the old one, so custom
            // text typed in one combo does not leak into the other.
            Option[] items = new Option[customItems.Count];
            customItems.CopyTo(items);

            cmbYDArea2.DisplayMember = "Text";
            cmbYDArea2.ValueMember = "Value";
            foreach (Option option in items)
            {
                cmbYDArea2.Items.Add(option);
            }
            cmbYDArea2.SelectedIndex = 0;



            List<Option> expressTypes = new List<Option>();
            expressTypes.Add(new Option("1", "标准快递"));
            expressTypes.Add(new Option("2", "顺丰特惠"));
            expressTypes.Add(new Option("3", "电商特惠"));
            expressTypes.Add(new Option("7", "电商速配"));
            // The Value strings "1", "2", "3" and "7" are what BuildSFELogisticsOption stores
            // under Type and what Load assigns back through SelectedValue.
            cmbExpressType.DataSource = expressTypes;
            cmbExpressType.DisplayMember = "Text";
            cmbExpressType.ValueMember = "Value";
            cmbExpressType.SelectedIndex = 0;

            // This list has no Custom entry, so the combos filled from it never open the
            // custom-text dialog even though they share the handler.
            List<Option> customItems2 = new List<Option>();
            customItems2.Add(new Option("Empty", "空白"));
            customItems2.Add(new Option("OrderWareExplain", "物件说明(自动)"));
            customItems2.Add(new Option("OrderWareExplain1", "物件说明(编码+规格+数量)"));
            customItems2.Add(new Option("OrderWareExplain2", "物件说明(名称+规格+数量)"));
            customItems2.Add(new Option("OrderWareExplain3", "物件说明(编码+数量)"));
            customItems2.Add(new Option("OrderWareExplain4", "物件说明(规格+数量)"));
            customItems2.Add(new Option("OrderWareExplain5", "物件说明(名称+数量)"));
            customItems2.Add(new Option("OrderWareExplain6", "物件说明(编码+SKU本地名+数量)"));

            cmbSFWareExplain.DisplayMember = "Text";
            cmbSFWareExplain.ValueMember = "Value";
            foreach (Option option in customItems2)
            {
                cmbSFWareExplain.Items.Add(option);
            }
            // Index 1 is OrderWareExplain, the automatic item description. Load keeps this default
            // when no WareExplain key is stored.
            cmbSFWareExplain.SelectedIndex = 1;

            // The SF area list has the note choices and Custom but no item-description entries.
            List<Option> customItems3 = new List<Option>();
            customItems3.Add(new Option("Empty", "空白"));
            customItems3.Add(new Option("BuyerMessage", "买家留言"));
            customItems3.Add(new Option("OrderNote", "卖家备注"));
            customItems3.Add(new Option("BuyerMessageOrderNote", "买家留言+卖家备注"));
            customItems3.Add(new Option("Custom", "自定义内容"));

            cmbSFArea.DisplayMember = "Text";
            cmbSFArea.ValueMember = "Value";
            foreach (Option option in customItems3)
            {
                cmbSFArea.Items.Add(option);
            }
            // Index 2 is OrderNote, the default for SF when nothing is stored.
            cmbSFArea.SelectedIndex = 2;


            // Another reference copy, so cmbYTOWareExplain shares Option instances with
            // cmbSFWareExplain. Neither list has a Custom entry, so the instances are never
            // replaced.
            Option[] items2 = new Option[customItems2.Count];
            customItems2.CopyTo(items2);

            cmbYTOWareExplain.DisplayMember = "Text";
            cmbYTOWareExplain.ValueMember = "Value";
            foreach (Option option in items2)
            {
                cmbYTOWareExplain.Items.Add(option);
            }
            cmbYTOWareExplain.SelectedIndex = 1;

            // Sets the «KeyPreview» property to «true», otherwise the form won't captures some keyboard events.
            if (UserSetting.UseEnterForTab)
            {
                this.KeyPreview = true;
                this.KeyPress += new KeyPressEventHandler(Utility.Form_KeyPress);
            }
        }

        /// <summary>
        /// Each carrier's block is independent: its checkbox comes straight from UserSetting, and
        /// its JSON is parsed only when the option string is non-empty. Missing keys leave the
        /// constructor defaults in place.
        /// </summary>
        private void DlgELogistics_Load(object sender, EventArgs e)
        {
            chkYundaELogistics.Checked=UserSetting.YundaELogistics;
            if(!string.IsNullOrEmpty(UserSetting.YundaELogisticsOption))
            {
                // Any exception (bad JSON, or a bool.Parse failure) is only logged. Keys applied
                // before the failure stay, keys after it in the same carrier are skipped, and the
                // other carriers still load.
                Jayrock.Json.JsonObject json=new Jayrock.Json.JsonObject();
                try
                {
                    json.Import(new Jayrock.Json.JsonTextReader(new System.IO.StringReader(UserSetting.YundaELogisticsOption)));
                    if (json.Contains("PartnerId"))
                    {
                        txtYDPartnerId.Text = json["PartnerId"].ToString();
                    }
                    if (json.Contains("Pwd"))
                    {
                        txtYDPwd.Text = json["Pwd"].ToString();
                    }
                    if (json.Contains("Port"))
                    {
                        txtYDPort.Text = json["Port"].ToString();
                    }
                    if (json.Contains("Area1"))
                    {
                        // These combos have no DataSource, so SelectedValue cannot be used on
                        // them. SelectedByValue scans the items and also restores a stored
                        // "Custom:" value.
                        SelectedByValue(cmbYDArea1, json["Area1"].ToString());
                    }
                    if (json.Contains("Area2"))
                    {
                        SelectedByValue(cmbYDArea2, json["Area2"].ToString());
                    }
                }
                catch(Exception ex)
                {
                    Utility.WriteLine(ex.ToString());
                }
            }


            chkSFELogistics.Checked=UserSetting.SFELogistics;

            if(!string.IsNullOrEmpty(UserSetting.SFELogisticsOption))
            {
                Jayrock.Json.JsonObject json=new Jayrock.Json.JsonObject();
                try
                {
                    json.Import(new Jayrock.Json.JsonTextReader(new System.IO.StringReader(UserSetting.SFELogisticsOption)));
                    if (json.Contains("PartnerId"))
                    {
                        txtSFPartnerId.Text = json["PartnerId"].ToString();
                    }
                    if (json.Contains("Pwd"))
                    {
                        txtSFPwd.Text = json["Pwd"].ToString();
                    }
                    if (json.Contains("Account"))
                    {
                        txtSFAccount.Text = json["Account"].ToString();
                    }
                    if (json.Contains("Type"))
                    {
                        // This works only because cmbExpressType is bound through DataSource with
                        // ValueMember "Value".
                        cmbExpressType.SelectedValue = json["Type"].ToString();
                    }
                    if (json.Contains("WareExplain"))
                    {
                        SelectedByValue(cmbSFWareExplain, json["WareExplain"].ToString());
                    }
                    if (json.Contains("Area"))
                    {
                        SelectedByValue(cmbSFArea, json["Area"].ToString());
                    }
                    if (json.Contains("Extend210"))
                    {
                        // Accepts the "True"/"False" strings written by Boolean.ToString in
                        // BuildSFELogisticsOption. Any other text throws and ends this carrier's
                        // load.
                        chkSFExtend210.Checked = bool.Parse(json["Extend210"].ToString());
                    }
                }
                catch(Exception ex)
                {
                    Utility.WriteLine(ex.ToString());
                }
            }



            chkYTOELogistics.Checked=UserSetting.YTOELogistics;
            if(!string.IsNullOrEmpty(UserSetting.YTOELogisticsOption))
            {
                Jayrock.Json.JsonObject json=new Jayrock.Json.JsonObject();
                try
                {
                    
                    json.Import(new Jayrock.Json.JsonTextReader(new System.IO.StringReader(UserSetting.YTOELogisticsOption)));
                    if (json.Contains("ClientId"))
                    {
                        txtYTOClientId.Text = json["ClientId"].ToString();
                    }
                    if (json.Contains("PartnerId"))
                    {
                        txtYTOPartnerId.Text = json["PartnerId"].ToString();
                    }
                    if (json.Contains("WareExplain"))
                    {
                        SelectedByValue(cmbYTOWareExplain,json["WareExplain"].ToString());
                    }
                    // Extend is applied before Extend180. If both were stored as true, checking
                    // Extend180 runs its handler, which unchecks Extend, so 180 wins.
                    if(json.Contains("Extend"))
                    {
                        chkYTOExtend.Checked= bool.Parse(json["Extend"].ToString());
                    }
                    if(json.Contains("Extend180"))
                    {
                        chkYTOExtend180.Checked= bool.Parse(json["Extend180"].ToString());
                    }
                    if(json.Contains("PrintLogo"))
                    {
                        chkYTOPrintLogo.Checked= bool.Parse(json["PrintLogo"].ToString());
                    }
                    if(json.Contains("BuyerMessage"))
                    {
                        chkYTOBuyerMessage.Checked = bool.Parse(json["BuyerMessage"].ToString());
                    }
                    if(json.Contains("Memo"))
                    {
                        chkYTOMemo.Checked= bool.Parse(json["Memo"].ToString());
                    }
                }
                catch(Exception ex)
                {
                    Utility.WriteLine(ex.ToString());
                }
            }


            chkSTOELogistics.Checked=UserSetting.STOELogistics;
            if(!string.IsNullOrEmpty(UserSetting.STOELogisticsOption))
            {
                Jayrock.Json.JsonObject json=new Jayrock.Json.JsonObject();
                try
                {
                    json.Import(new Jayrock.Json.JsonTextReader(new System.IO.StringReader(UserSetting.STOELogisticsOption)));
                    if (json.Contains("SiteName"))
                    {
                        txtSTOSiteName.Text = json["SiteName"].ToString();
                    }
                    if (json.Contains("CusName"))
                    {
                        txtSTOCusName.Text = json["CusName"].ToString();
                    }
                    if (json.Contains("CusPwd"))
                    {
                        txtSTOCusPwd.Text = json["CusPwd"].ToString();
                    }
                }
                catch(Exception ex)
                {
                    Utility.WriteLine(ex.ToString());
                }
            }


            chkHTKYELogistics.Checked = UserSetting.HTKYELogistics;
            if (!string.IsNullOrEmpty(UserSetting.HTKYELogisticsOption))
            {
                Jayrock.Json.JsonObject json=new Jayrock.Json.JsonObject();
                try
                {
                    json.Import(new Jayrock.Json.JsonTextReader(new System.IO.StringReader(UserSetting.HTKYELogisticsOption)));
                    // The key spelling "ParternId" matches what BuildHTKYELogisticsOption writes.
                    if (json.Contains("ParternId"))
                    {
                        txtHTKYParternId.Text = json["ParternId"].ToString();
                    }
                    if (json.Contains("Password"))
                    {
                        txtHTKYPassword.Text = json["Password"].ToString();
                    }
                }
                catch (Exception ex)
                {
                    Utility.WriteLine(ex.ToString());
                }
            }


            chkUCELogistics.Checked = UserSetting.UCELogistics;
            if (!string.IsNullOrEmpty(UserSetting.UCELogisticsOption))
            {
                Jayrock.Json.JsonObject json = new Jayrock.Json.JsonObject();
                try
                {
                    json.Import(new Jayrock.Json.JsonTextReader(new System.IO.StringReader(UserSetting.UCELogisticsOption)));
                    if (json.Contains("CustomerId"))
                    {
                        txtUCCustomerId.Text = json["CustomerId"].ToString();
                    }
                    if (json.Contains("Pwd"))
                    {
                        txtUCPwd.Text = json["Pwd"].ToString();
                    }
                }
                catch (Exception ex)
                {
                    Utility.WriteLine(ex.ToString());
                }
            }
            
        }

        /// <summary>
        /// btnOK has no DialogResult of its own, so the dialog stays open when checkData fails. On
        /// success all six carriers are written, including disabled ones, whose option strings are
        /// still rebuilt from the controls.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if(checkData())
            {
                UserSetting.YundaELogistics = chkYundaELogistics.Checked;
                UserSetting.YundaELogisticsOption = BuildYundaELogisticsOption();
                UserSetting.SFELogistics = chkSFELogistics.Checked;
                UserSetting.SFELogisticsOption = BuildSFELogisticsOption();
                UserSetting.YTOELogistics= chkYTOELogistics.Checked;
                UserSetting.YTOELogisticsOption = BuildYTOELogisticsOption();
                UserSetting.STOELogistics = chkSTOELogistics.Checked;
                UserSetting.STOELogisticsOption = BuildSTOELogisticsOption();
                UserSetting.HTKYELogistics = chkHTKYELogistics.Checked;
                UserSetting.HTKYELogisticsOption = BuildHTKYELogisticsOption();

                UserSetting.UCELogistics = chkUCELogistics.Checked;
                UserSetting.UCELogisticsOption = BuildUCELogisticsOption();

                // Runs once, after every flag and option string has been assigned.
                UserSetting.Save();

                // Setting DialogResult on a modal form closes it and returns OK to the caller.
                this.DialogResult = DialogResult.OK;
            }

        }

        /// <summary>
        /// Checks carriers in tab order and stops at the first field whose Validate call returns
        /// false. It then switches to that carrier's page, shows a message and puts focus on the
        /// field. Fields of unchecked carriers are never checked.
        /// </summary>
        private bool checkData()
        {
            if(chkYundaELogistics.Checked)
            {
                if(!txtYDPartnerId.Validate())
                {
                    // Index 0 is tabYunda by its position in tabControl1. Each block below uses
                    // the index of its own page.
                    tabControl1.SelectedIndex = 0;
                    MessageBox.Show("请输入韵达合作商ID");
                    this.ActiveControl = txtYDPartnerId;
                    return false;
                }
                if(!txtYDPwd.Validate())
                {
                    tabControl1.SelectedIndex = 0;
                    MessageBox.Show("请输入韵达密码");
                    this.ActiveControl = txtYDPwd;
                    return false;
                }
                if(!txtYDPort.Validate())
                {
                    tabControl1.SelectedIndex = 0;
                    MessageBox.Show("请输入韵达打印服务端口");
                    this.ActiveControl = txtYDPort;
                    return false;
                }
            }


            if(chkSFELogistics.Checked)
            {
                if(!txtSFPartnerId.Validate())
                {
                    tabControl1.SelectedIndex = 1;
                    MessageBox.Show("请输入顺丰顾客编码");
                    this.ActiveControl = txtSFPartnerId;
                    return false;
                }
                if(!txtSFPwd.Validate())
                {
                    tabControl1.SelectedIndex = 1;
                    MessageBox.Show("请输入顺丰校验码");
                    this.ActiveControl = txtSFPwd;
                    return false;
                }
                if(!txtSFAccount.Validate())
                {
                    tabControl1.SelectedIndex = 1;
                    MessageBox.Show("请输入顺丰月结账号");
                    this.ActiveControl = txtSFAccount;
                    return false;
                }
            }

            if(chkYTOELogistics.Checked)
            {
                if(!txtYTOClientId.Validate())
                {
                    tabControl1.SelectedIndex = 2;
                    MessageBox.Show("请输入圆通客户代码");
                    this.ActiveControl = txtYTOClientId;
                    return false;
                }
                if(!txtYTOPartnerId.Validate())
                {
                    tabControl1.SelectedIndex = 2;
                    MessageBox.Show("请输入圆通合作密码");
                    this.ActiveControl = txtYTOPartnerId;
                    return false;
                }
            }

            if(chkSTOELogistics.Checked)
            {
                if (!txtSTOSiteName.Validate())
                {
                    tabControl1.SelectedIndex = 3;
                    MessageBox.Show("请输入申通网点名称");
                    this.ActiveControl = txtSTOSiteName;
                    return false;
                }
                if (!txtSTOCusName.Validate())
                {
                    tabControl1.SelectedIndex = 3;
                    MessageBox.Show("请输入申通客户名称");
                    this.ActiveControl = txtSTOCusName;
                    return false;
                }
                if (!txtSTOCusPwd.Validate())
                {
                    tabControl1.SelectedIndex = 3;
                    MessageBox.Show("请输入申通客户密码");
                    this.ActiveControl = txtSTOCusPwd;
                    return false;
                }
            }

            if (chkHTKYELogistics.Checked)
            {
                if (!txtHTKYParternId.Validate())
                {
                    // Index 4 is tabHTKY by insertion order, even though that page's TabIndex
                    // property is 5; index 5 below is tabUC, whose TabIndex is 4.
                    tabControl1.SelectedIndex = 4;
                    MessageBox.Show("请输入汇通商家编号");
                    this.ActiveControl = txtHTKYParternId;
                    return false;
                }
                if (!txtHTKYPassword.Validate())
                {
                    tabControl1.SelectedIndex = 4;
                    MessageBox.Show("请输入汇通商家密码");
                    this.ActiveControl = txtHTKYPassword;
                    return false;
                }
            }

            if (chkUCELogistics.Checked)
            {
                if (!txtUCCustomerId.Validate())
                {
                    tabControl1.SelectedIndex = 5;
                    MessageBox.Show("请输入优速商家编号");
                    this.ActiveControl = txtUCCustomerId;
                    return false;
                }
                if (!txtUCPwd.Validate())
                {
                    tabControl1.SelectedIndex = 5;
                    MessageBox.Show("请输入优速商家密码");
                    this.ActiveControl = txtUCPwd;
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Produces the JSON that DlgELogistics_Load reads back. The key names here and there must
        /// stay identical, or the saved values are silently ignored on the next load.
        /// </summary>
        private string BuildYundaELogisticsOption()
        {
            Jayrock.Json.JsonObject json = new Jayrock.Json.JsonObject();
            json.Put("PartnerId", txtYDPartnerId.Text);
            json.Put("Pwd", txtYDPwd.Text);
            json.Put("Port", txtYDPort.Text);
            // Yields the plain Value, or "Custom:" plus the user's text for a Custom entry.
            json.Put("Area1",GetSelectedValue(cmbYDArea1));
            json.Put("Area2", GetSelectedValue(cmbYDArea2));

            return json.ToString();
        }

        private string BuildSFELogisticsOption()
        {
            Jayrock.Json.JsonObject json = new Jayrock.Json.JsonObject();
            json.Put("PartnerId", txtSFPartnerId.Text);
            json.Put("Pwd", txtSFPwd.Text);
            json.Put("Account", txtSFAccount.Text);
            // SelectedValue is the Option.Value string of the bound item. For example, choosing
            // 电商速配 stores "7".
            json.Put("Type", cmbExpressType.SelectedValue);
            json.Put("WareExplain", GetSelectedValue(cmbSFWareExplain));
            json.Put("Area", GetSelectedValue(cmbSFArea));
            // Boolean.ToString gives "True" or "False", the form bool.Parse accepts on load.
            json.Put("Extend210", chkSFExtend210.Checked.ToString());

            return json.ToString();
        }

        private string BuildYTOELogisticsOption()
        {
            Jayrock.Json.JsonObject json = new Jayrock.Json.JsonObject();
            json.Put("ClientId", txtYTOClientId.Text);
            json.Put("PartnerId", txtYTOPartnerId.Text);
            json.Put("WareExplain", GetSelectedValue(cmbYTOWareExplain));
            json.Put("Extend", chkYTOExtend.Checked.ToString());
            json.Put("Extend180", chkYTOExtend180.Checked.ToString());
            json.Put("PrintLogo", chkYTOPrintLogo.Checked.ToString());
            json.Put("BuyerMessage", chkYTOBuyerMessage.Checked.ToString());
            json.Put("Memo", chkYTOMemo.Checked.ToString());

            return json.ToString();
        }

        private string BuildSTOELogisticsOption()
        {
            Jayrock.Json.JsonObject json = new Jayrock.Json.JsonObject();
            json.Put("SiteName", txtSTOSiteName.Text);
            json.Put("CusName", txtSTOCusName.Text);
            json.Put("CusPwd", txtSTOCusPwd.Text);

            return json.ToString();
        }

        private string BuildHTKYELogisticsOption()
        {
            Jayrock.Json.JsonObject json = new Jayrock.Json.JsonObject();
            // Keeps the "ParternId" spelling that Load looks for.
            json.Put("ParternId", txtHTKYParternId.Text);
            json.Put("Password", txtHTKYPassword.Text);

            return json.ToString();
        }

        private string BuildUCELogisticsOption()
        {
            Jayrock.Json.JsonObject json = new Jayrock.Json.JsonObject();
            json.Put("CustomerId", txtUCCustomerId.Text);
            json.Put("Pwd", txtUCPwd.Text);

            return json.ToString();
        }


        /// <summary>
        /// btnCancel also has DialogResult.Cancel and is the form's CancelButton, so Esc closes the
        /// dialog the same way. UserSetting is left unchanged.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Shared by cmbYDArea1, cmbYDArea2, cmbSFArea, cmbSFWareExplain and cmbYTOWareExplain.
        /// Only the first three contain a Custom entry, so only they can open the editor.
        /// </summary>
        private void cmbYDArea1_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox cmb = sender as ComboBox;
            if (cmb.SelectedItem != null)
            {
                Option option = cmb.SelectedItem as Option;
                if ("Custom".Equals(option.Value))
                {
                    DlgEditText dlg = new DlgEditText();
                    dlg.Title = "自定义内容";
                    // The editor starts from the item's current text: on first use that is the
                    // placeholder label, and later it is the text typed last time.
                    dlg.Content = option.Text;
                    if (dlg.ShowDialog(this).Equals(DialogResult.OK))
                    {
                        // If the editor is cancelled, the Custom item stays selected with its
                        // previous text. GetSelectedValue then saves "Custom:" plus that text.
                        RefreshCustomItem(cmb, option, dlg.Content);
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the Custom entry with a new Option holding the given text, appends it to the
        /// end of the list and selects it.
        /// </summary>
        private void RefreshCustomItem(ComboBox cmb, Option option, string customText)
        {
            // If this clears the selection and raises SelectedIndexChanged, the handler's null
            // check turns that event into a no-op.
            cmb.Items.Remove(option);
            cmb.Items.Add(new Option("Custom", customText));
            // Without detaching, selecting the new Custom item would reopen the editor. A new
            // delegate with the same target and method compares equal, so -= removes the one wired
            // in InitializeComponent.
            cmb.SelectedIndexChanged -= new EventHandler(cmbYDArea1_SelectedIndexChanged);
            cmb.SelectedIndex = cmb.Items.Count - 1;
            cmb.SelectedIndexChanged += new EventHandler(cmbYDArea1_SelectedIndexChanged);
        }

        /// <summary>
        /// Scans the items in order. An exact Value match is selected; a stored custom value
        /// restores the Custom entry. If nothing matches, the current selection, normally the
        /// constructor default, is kept.
        /// </summary>
        private void SelectedByValue(ComboBox cmb, string value)
        {
            for(int i=0;i< cmb.Items.Count;i++)
            {
                Option option = cmb.Items[i] as Option;
                // Callers pass the ToString of a JSON value. GetSelectedValue never saves a bare
                // "Custom", so loading never selects the Custom item through this branch, which
                // would open the editor.
                if (value.Equals(option.Value))
                {
                    cmb.SelectedIndex = i;
                    break;
                }
                // Example: "Custom:Fragile" reaches the Custom entry and Substring(7) yields
                // "Fragile", since "Custom:" is 7 characters. A combo without a Custom entry
                // ignores such a value.
                if (value.StartsWith("Custom:"))
                {
                    if ("Custom".Equals(option.Value))
                    {
                        RefreshCustomItem(cmb, option,value.Substring(7));
                        // Break is needed because RefreshCustomItem has just changed the Items
                        // collection being indexed.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Examples: OrderNote selected gives "OrderNote"; a Custom entry showing "Fragile" gives
        /// "Custom:Fragile"; no selection gives null.
        /// </summary>
        private string GetSelectedValue(ComboBox cmb)
        {
            Option o = cmb.SelectedItem as Option;
            if(o!=null)
            {
                if("Custom".Equals(o.Value))
                {
                    return "Custom:" + o.Text;
                }
                else
                {
                    return o.Value;
                }
            }
            return null;
        }

        private void chkYTOExtend_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking the other box fires its handler, but that handler acts only when its own
            // box is checked, so there is no ping-pong.
            if(chkYTOExtend.Checked)
            {
                chkYTOExtend180.Checked = false;
            }
        }

        private void chkYTOExtend180_CheckedChanged(object sender, EventArgs e)
        {
            // Mirror of chkYTOExtend_CheckedChanged, so at most one paper-height option is on at a
            // time.
            if (chkYTOExtend180.Checked)
            {
                chkYTOExtend.Checked = false;
            }
        }

        private void chkSTOELogistics_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Releases the designer container when it exists, then lets the base Form dispose the
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the six tab pages and the button bar. It wires Load, the two button clicks, the
        /// shared combo handler on five combos and the two YTO paper-height handlers, and sets the
        /// FormatTextBox checks (MustInput and Match) used by checkData.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlButtonBar = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabYunda = new System.Windows.Forms.TabPage();
            this.chkYundaELogistics = new System.Windows.Forms.CheckBox();
            this.cmbYDArea2 = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.cmbYDArea1 = new System.Windows.Forms.ComboBox();
            this.txtYDPort = new FormatTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtYDPwd = new FormatTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtYDPartnerId = new FormatTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tabSF = new System.Windows.Forms.TabPage();
            this.chkSFExtend210 = new System.Windows.Forms.CheckBox();
            this.label16 = new System.Windows.Forms.Label();
            this.cmbExpressType = new System.Windows.Forms.ComboBox();
            this.chkSFELogistics = new System.Windows.Forms.CheckBox();
            this.cmbSFArea = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.cmbSFWareExplain = new System.Windows.Forms.ComboBox();
            this.txtSFAccount = new FormatTextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.txtSFPwd = new FormatTextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtSFPartnerId = new FormatTextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.tabYtO = new System.Windows.Forms.TabPage();
            this.chkYTOMemo = new System.Windows.Forms.CheckBox();
            this.chkYTOBuyerMessage = new System.Windows.Forms.CheckBox();
            this.chkYTOPrintLogo = new System.Windows.Forms.CheckBox();
            this.chkYTOExtend180 = new System.Windows.Forms.CheckBox();
            this.chkYTOExtend = new System.Windows.Forms.CheckBox();
            this.chkYTOELogistics = new System.Windows.Forms.CheckBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbYTOWareExplain = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txtYTOPartnerId = new FormatTextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.txtYTOClientId = new FormatTextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.tabSTO = new System.Windows.Forms.TabPage();
            this.chkSTOELogistics = new System.Windows.Forms.CheckBox();
            this.label19 = new System.Windows.Forms.Label();
            this.txtSTOCusPwd = new FormatTextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.txtSTOCusName = new FormatTextBox();
            this.txtSTOSiteName = new FormatTextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.tabHTKY = new System.Windows.Forms.TabPage();
            this.chkHTKYELogistics = new System.Windows.Forms.CheckBox();
            this.label26 = new System.Windows.Forms.Label();
            this.txtHTKYPassword = new FormatTextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.txtHTKYParternId = new FormatTextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.tabUC = new System.Windows.Forms.TabPage();
            this.chkUCELogistics = new System.Windows.Forms.CheckBox();
            this.label20 = new System.Windows.Forms.Label();
            this.txtUCPwd = new FormatTextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.txtUCCustomerId = new FormatTextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.pnlButtonBar.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabYunda.SuspendLayout();
            this.tabSF.SuspendLayout();
            this.tabYtO.SuspendLayout();
            this.tabSTO.SuspendLayout();
            this.tabHTKY.SuspendLayout();
            this.tabUC.SuspendLayout();
            this.SuspendLayout();

            this.pnlButtonBar.ColumnCount = 1;
            this.pnlButtonBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlButtonBar.Controls.Add(this.flowLayoutPanel1, 0, 0);
            this.pnlButtonBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtonBar.Location = new System.Drawing.Point(8, 234);
            this.pnlButtonBar.Name = "pnlButtonBar";
            this.pnlButtonBar.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.pnlButtonBar.RowCount = 1;
            this.pnlButtonBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlButtonBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.pnlButtonBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.pnlButtonBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.pnlButtonBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.pnlButtonBar.Size = new System.Drawing.Size(343, 70);
            this.pnlButtonBar.TabIndex = 5;

            this.flowLayoutPanel1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.Controls.Add(this.btnOK);
            this.flowLayoutPanel1.Controls.Add(this.btnCancel);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(62, 6);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(218, 58);
            this.flowLayoutPanel1.TabIndex = 0;

            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnOK.AutoSize = true;
            this.btnOK.Image = Resources.icon_Check;
            this.btnOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOK.Location = new System.Drawing.Point(10, 10);
            this.btnOK.Margin = new System.Windows.Forms.Padding(10);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(89, 38);
            this.btnOK.TabIndex = 11;
            this.btnOK.Text = "确定(&A)";
            this.btnOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);

            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnCancel.AutoSize = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Image = Resources.icon_undo;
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

            this.tabControl1.Controls.Add(this.tabYunda);
            this.tabControl1.Controls.Add(this.tabSF);
            this.tabControl1.Controls.Add(this.tabYtO);
            this.tabControl1.Controls.Add(this.tabSTO);
            this.tabControl1.Controls.Add(this.tabHTKY);
            this.tabControl1.Controls.Add(this.tabUC);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(8, 8);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(343, 226);
            this.tabControl1.TabIndex = 6;

            this.tabYunda.Controls.Add(this.chkYundaELogistics);
            this.tabYunda.Controls.Add(this.cmbYDArea2);
            this.tabYunda.Controls.Add(this.label8);
            this.tabYunda.Controls.Add(this.label7);
            this.tabYunda.Controls.Add(this.cmbYDArea1);
            this.tabYunda.Controls.Add(this.txtYDPort);
            this.tabYunda.Controls.Add(this.label6);
            this.tabYunda.Controls.Add(this.label5);
            this.tabYunda.Controls.Add(this.txtYDPwd);
            this.tabYunda.Controls.Add(this.label4);
            this.tabYunda.Controls.Add(this.txtYDPartnerId);
            this.tabYunda.Controls.Add(this.label3);
            this.tabYunda.Location = new System.Drawing.Point(4, 22);
            this.tabYunda.Name = "tabYunda";
            this.tabYunda.Padding = new System.Windows.Forms.Padding(3);
            this.tabYunda.Size = new System.Drawing.Size(335, 200);
            this.tabYunda.TabIndex = 0;
            this.tabYunda.Text = "韵达";
            this.tabYunda.UseVisualStyleBackColor = true;

            this.chkYundaELogistics.AutoSize = true;
            this.chkYundaELogistics.Location = new System.Drawing.Point(107, 160);
            this.chkYundaELogistics.Name = "chkYundaELogistics";
            this.chkYundaELogistics.Size = new System.Drawing.Size(144, 16);
            this.chkYundaELogistics.TabIndex = 9;
            this.chkYundaELogistics.Text = "启用电子面单打印系统";
            this.chkYundaELogistics.UseVisualStyleBackColor = true;

            this.cmbYDArea2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbYDArea2.FormattingEnabled = true;
            this.cmbYDArea2.Location = new System.Drawing.Point(107, 127);
            this.cmbYDArea2.Name = "cmbYDArea2";
            this.cmbYDArea2.Size = new System.Drawing.Size(179, 20);
            this.cmbYDArea2.TabIndex = 8;
            this.cmbYDArea2.SelectedIndexChanged += new System.EventHandler(this.cmbYDArea1_SelectedIndexChanged);

            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(48, 161);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(53, 12);
            this.label8.TabIndex = 7;
            this.label8.Text = "是否启用";

            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(25, 130);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(77, 12);
            this.label7.TabIndex = 7;
            this.label7.Text = "自定义区域二";

            this.cmbYDArea1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbYDArea1.FormattingEnabled = true;
            this.cmbYDArea1.Location = new System.Drawing.Point(107, 101);
            this.cmbYDArea1.Name = "cmbYDArea1";
            this.cmbYDArea1.Size = new System.Drawing.Size(179, 20);
            this.cmbYDArea1.TabIndex = 6;
            this.cmbYDArea1.SelectedIndexChanged += new System.EventHandler(this.cmbYDArea1_SelectedIndexChanged);

            this.txtYDPort.Location = new System.Drawing.Point(107, 73);
            this.txtYDPort.Match = "int+";
            this.txtYDPort.MatchMessage = "格式错误，请重输";
            this.txtYDPort.MustInput = true;
            this.txtYDPort.Name = "txtYDPort";
            this.txtYDPort.NoInputMessage = "请输入";
            this.txtYDPort.Size = new System.Drawing.Size(53, 21);
            this.txtYDPort.TabIndex = 5;
            this.txtYDPort.Text = "9090";

            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(25, 104);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(77, 12);
            this.label6.TabIndex = 4;
            this.label6.Text = "自定义区域一";

            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(26, 76);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(77, 12);
            this.label5.TabIndex = 4;
            this.label5.Text = "打印服务端口";

            this.txtYDPwd.Location = new System.Drawing.Point(107, 46);
            this.txtYDPwd.Match = "";
            this.txtYDPwd.MatchMessage = "格式错误，请重输";
            this.txtYDPwd.MustInput = true;
            this.txtYDPwd.Name = "txtYDPwd";
            this.txtYDPwd.NoInputMessage = "请输入";
            this.txtYDPwd.PasswordChar = '*';
            this.txtYDPwd.Size = new System.Drawing.Size(179, 21);
            this.txtYDPwd.TabIndex = 3;

            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(73, 50);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(29, 12);
            this.label4.TabIndex = 2;
            this.label4.Text = "密码";

            this.txtYDPartnerId.Location = new System.Drawing.Point(107, 19);
            this.txtYDPartnerId.Match = "";
            this.txtYDPartnerId.MatchMessage = "格式错误，请重输";
            this.txtYDPartnerId.MustInput = true;
            this.txtYDPartnerId.Name = "txtYDPartnerId";
            this.txtYDPartnerId.NoInputMessage = "请输入";
            this.txtYDPartnerId.Size = new System.Drawing.Size(179, 21);
            this.txtYDPartnerId.TabIndex = 1;

            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(50, 22);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "合作商ID";

            this.tabSF.Controls.Add(this.chkSFExtend210);
            this.tabSF.Controls.Add(this.label16);
            this.tabSF.Controls.Add(this.cmbExpressType);
            this.tabSF.Controls.Add(this.chkSFELogistics);
            this.tabSF.Controls.Add(this.cmbSFArea);
            this.tabSF.Controls.Add(this.label1);
            this.tabSF.Controls.Add(this.label9);
            this.tabSF.Controls.Add(this.cmbSFWareExplain);
            this.tabSF.Controls.Add(this.txtSFAccount);
            this.tabSF.Controls.Add(this.label10);
            this.tabSF.Controls.Add(this.label11);
            this.tabSF.Controls.Add(this.txtSFPwd);
            this.tabSF.Controls.Add(this.label12);
            this.tabSF.Controls.Add(this.txtSFPartnerId);
            this.tabSF.Controls.Add(this.label13);
            this.tabSF.Location = new System.Drawing.Point(4, 22);
            this.tabSF.Name = "tabSF";
            this.tabSF.Padding = new System.Windows.Forms.Padding(3);
            this.tabSF.Size = new System.Drawing.Size(335, 200);
            this.tabSF.TabIndex = 1;
            this.tabSF.Text = "顺丰";
            this.tabSF.UseVisualStyleBackColor = true;

            this.chkSFExtend210.AutoSize = true;
            this.chkSFExtend210.Location = new System.Drawing.Point(107, 156);
            this.chkSFExtend210.Name = "chkSFExtend210";
            this.chkSFExtend210.Size = new System.Drawing.Size(192, 16);
            this.chkSFExtend210.TabIndex = 37;
            this.chkSFExtend210.Text = "使用三联打印纸(高度=210毫米)";
            this.chkSFExtend210.UseVisualStyleBackColor = true;

            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(48, 158);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(53, 12);
            this.label16.TabIndex = 36;
            this.label16.Text = "加长纸张";

            this.cmbExpressType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbExpressType.FormattingEnabled = true;
            this.cmbExpressType.Location = new System.Drawing.Point(188, 74);
            this.cmbExpressType.Name = "cmbExpressType";
            this.cmbExpressType.Size = new System.Drawing.Size(98, 20);
            this.cmbExpressType.TabIndex = 22;

            this.chkSFELogistics.AutoSize = true;
            this.chkSFELogistics.Location = new System.Drawing.Point(107, 178);
            this.chkSFELogistics.Name = "chkSFELogistics";
            this.chkSFELogistics.Size = new System.Drawing.Size(144, 16);
            this.chkSFELogistics.TabIndex = 21;
            this.chkSFELogistics.Text = "启用电子面单打印系统";
            this.chkSFELogistics.UseVisualStyleBackColor = true;

            this.cmbSFArea.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSFArea.FormattingEnabled = true;
            this.cmbSFArea.Location = new System.Drawing.Point(107, 127);
            this.cmbSFArea.Name = "cmbSFArea";
            this.cmbSFArea.Size = new System.Drawing.Size(179, 20);
            this.cmbSFArea.TabIndex = 20;
            this.cmbSFArea.SelectedIndexChanged += new System.EventHandler(this.cmbYDArea1_SelectedIndexChanged);

            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(48, 179);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 18;
            this.label1.Text = "是否启用";

            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(36, 130);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(65, 12);
            this.label9.TabIndex = 19;
            this.label9.Text = "自定义区域";

            this.cmbSFWareExplain.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSFWareExplain.FormattingEnabled = true;
            this.cmbSFWareExplain.Location = new System.Drawing.Point(107, 101);
            this.cmbSFWareExplain.Name = "cmbSFWareExplain";
            this.cmbSFWareExplain.Size = new System.Drawing.Size(179, 20);
            this.cmbSFWareExplain.TabIndex = 17;
            this.cmbSFWareExplain.SelectedIndexChanged += new System.EventHandler(this.cmbYDArea1_SelectedIndexChanged);

            this.txtSFAccount.Location = new System.Drawing.Point(107, 73);
            this.txtSFAccount.Match = "int+";
            this.txtSFAccount.MatchMessage = "格式错误，请重输";
            this.txtSFAccount.MustInput = true;
            this.txtSFAccount.Name = "txtSFAccount";
            this.txtSFAccount.NoInputMessage = "请输入";
            this.txtSFAccount.Size = new System.Drawing.Size(75, 21);
            this.txtSFAccount.TabIndex = 16;

            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(25, 104);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(77, 12);
            this.label10.TabIndex = 14;
            this.label10.Text = "商品信息模板";

            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(48, 76);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(53, 12);
            this.label11.TabIndex = 15;
            this.label11.Text = "月结账号";

            this.txtSFPwd.Location = new System.Drawing.Point(107, 46);
            this.txtSFPwd.Match = "";
            this.txtSFPwd.MatchMessage = "格式错误，请重输";
            this.txtSFPwd.MustInput = true;
            this.txtSFPwd.Name = "txtSFPwd";
            this.txtSFPwd.NoInputMessage = "请输入";
            this.txtSFPwd.PasswordChar = '*';
            this.txtSFPwd.Size = new System.Drawing.Size(179, 21);
            this.txtSFPwd.TabIndex = 13;

            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(60, 49);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(41, 12);
            this.label12.TabIndex = 12;
            this.label12.Text = "校验码";

            this.txtSFPartnerId.Location = new System.Drawing.Point(107, 19);
            this.txtSFPartnerId.Match = "";
            this.txtSFPartnerId.MatchMessage = "格式错误，请重输";
            this.txtSFPartnerId.MustInput = true;
            this.txtSFPartnerId.Name = "txtSFPartnerId";
            this.txtSFPartnerId.NoInputMessage = "请输入";
            this.txtSFPartnerId.Size = new System.Drawing.Size(179, 21);
            this.txtSFPartnerId.TabIndex = 11;

            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(50, 22);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(53, 12);
            this.label13.TabIndex = 10;
            this.label13.Text = "顾客编码";

            this.tabYtO.Controls.Add(this.chkYTOMemo);
            this.tabYtO.Controls.Add(this.chkYTOBuyerMessage);
            this.tabYtO.Controls.Add(this.chkYTOPrintLogo);
            this.tabYtO.Controls.Add(this.chkYTOExtend180);
            this.tabYtO.Controls.Add(this.chkYTOExtend);
            this.tabYtO.Controls.Add(this.chkYTOELogistics);
            this.tabYtO.Controls.Add(this.label14);
            this.tabYtO.Controls.Add(this.label2);
            this.tabYtO.Controls.Add(this.cmbYTOWareExplain);
            this.tabYtO.Controls.Add(this.label15);
            this.tabYtO.Controls.Add(this.txtYTOPartnerId);
            this.tabYtO.Controls.Add(this.label17);
            this.tabYtO.Controls.Add(this.txtYTOClientId);
            this.tabYtO.Controls.Add(this.label18);
            this.tabYtO.Location = new System.Drawing.Point(4, 22);
            this.tabYtO.Name = "tabYtO";
            this.tabYtO.Size = new System.Drawing.Size(335, 200);
            this.tabYtO.TabIndex = 2;
            this.tabYtO.Text = "圆通";
            this.tabYtO.UseVisualStyleBackColor = true;

            this.chkYTOMemo.AutoSize = true;
            this.chkYTOMemo.Location = new System.Drawing.Point(256, 138);
            this.chkYTOMemo.Name = "chkYTOMemo";
            this.chkYTOMemo.Size = new System.Drawing.Size(72, 16);
            this.chkYTOMemo.TabIndex = 38;
            this.chkYTOMemo.Text = "卖家备注";
            this.chkYTOMemo.UseVisualStyleBackColor = true;

            this.chkYTOBuyerMessage.AutoSize = true;
            this.chkYTOBuyerMessage.Location = new System.Drawing.Point(183, 138);
            this.chkYTOBuyerMessage.Name = "chkYTOBuyerMessage";
            this.chkYTOBuyerMessage.Size = new System.Drawing.Size(72, 16);
            this.chkYTOBuyerMessage.TabIndex = 37;
            this.chkYTOBuyerMessage.Text = "买家留言";
            this.chkYTOBuyerMessage.UseVisualStyleBackColor = true;

            this.chkYTOPrintLogo.AutoSize = true;
            this.chkYTOPrintLogo.Location = new System.Drawing.Point(87, 138);
            this.chkYTOPrintLogo.Name = "chkYTOPrintLogo";
            this.chkYTOPrintLogo.Size = new System.Drawing.Size(96, 16);
            this.chkYTOPrintLogo.TabIndex = 36;
            this.chkYTOPrintLogo.Text = "打印圆通LOGO";
            this.chkYTOPrintLogo.UseVisualStyleBackColor = true;

            this.chkYTOExtend180.AutoSize = true;
            this.chkYTOExtend180.Location = new System.Drawing.Point(183, 114);
            this.chkYTOExtend180.Name = "chkYTOExtend180";
            this.chkYTOExtend180.Size = new System.Drawing.Size(96, 16);
            this.chkYTOExtend180.TabIndex = 35;
            this.chkYTOExtend180.Text = "高度=180毫米";
            this.chkYTOExtend180.UseVisualStyleBackColor = true;
            this.chkYTOExtend180.CheckedChanged += new System.EventHandler(this.chkYTOExtend180_CheckedChanged);

            this.chkYTOExtend.AutoSize = true;
            this.chkYTOExtend.Location = new System.Drawing.Point(87, 116);
            this.chkYTOExtend.Name = "chkYTOExtend";
            this.chkYTOExtend.Size = new System.Drawing.Size(96, 16);
            this.chkYTOExtend.TabIndex = 35;
            this.chkYTOExtend.Text = "高度=250毫米";
            this.chkYTOExtend.UseVisualStyleBackColor = true;
            this.chkYTOExtend.CheckedChanged += new System.EventHandler(this.chkYTOExtend_CheckedChanged);

            this.chkYTOELogistics.AutoSize = true;
            this.chkYTOELogistics.Location = new System.Drawing.Point(87, 161);
            this.chkYTOELogistics.Name = "chkYTOELogistics";
            this.chkYTOELogistics.Size = new System.Drawing.Size(144, 16);
            this.chkYTOELogistics.TabIndex = 34;
            this.chkYTOELogistics.Text = "启用电子面单打印系统";
            this.chkYTOELogistics.UseVisualStyleBackColor = true;

            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(31, 162);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(53, 12);
            this.label14.TabIndex = 31;
            this.label14.Text = "是否启用";

            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(28, 118);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 31;
            this.label2.Text = "加长纸张";

            this.cmbYTOWareExplain.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbYTOWareExplain.FormattingEnabled = true;
            this.cmbYTOWareExplain.Location = new System.Drawing.Point(88, 82);
            this.cmbYTOWareExplain.Name = "cmbYTOWareExplain";
            this.cmbYTOWareExplain.Size = new System.Drawing.Size(231, 20);
            this.cmbYTOWareExplain.TabIndex = 30;
            this.cmbYTOWareExplain.SelectedIndexChanged += new System.EventHandler(this.cmbYDArea1_SelectedIndexChanged);

            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(6, 85);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(77, 12);
            this.label15.TabIndex = 27;
            this.label15.Text = "商品信息模板";

            this.txtYTOPartnerId.Location = new System.Drawing.Point(88, 50);
            this.txtYTOPartnerId.Match = "";
            this.txtYTOPartnerId.MatchMessage = "格式错误，请重输";
            this.txtYTOPartnerId.MustInput = true;
            this.txtYTOPartnerId.Name = "txtYTOPartnerId";
            this.txtYTOPartnerId.NoInputMessage = "请输入";
            this.txtYTOPartnerId.PasswordChar = '*';
            this.txtYTOPartnerId.Size = new System.Drawing.Size(231, 21);
            this.txtYTOPartnerId.TabIndex = 26;

            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(31, 53);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(53, 12);
            this.label17.TabIndex = 25;
            this.label17.Text = "合作密码";

            this.txtYTOClientId.Location = new System.Drawing.Point(88, 20);
            this.txtYTOClientId.Match = "";
            this.txtYTOClientId.MatchMessage = "格式错误，请重输";
            this.txtYTOClientId.MustInput = true;
            this.txtYTOClientId.Name = "txtYTOClientId";
            this.txtYTOClientId.NoInputMessage = "请输入";
            this.txtYTOClientId.Size = new System.Drawing.Size(231, 21);
            this.txtYTOClientId.TabIndex = 24;

            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(31, 23);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(53, 12);
            this.label18.TabIndex = 23;
            this.label18.Text = "客户代码";

            this.tabSTO.Controls.Add(this.chkSTOELogistics);
            this.tabSTO.Controls.Add(this.label19);
            this.tabSTO.Controls.Add(this.txtSTOCusPwd);
            this.tabSTO.Controls.Add(this.label22);
            this.tabSTO.Controls.Add(this.txtSTOCusName);
            this.tabSTO.Controls.Add(this.txtSTOSiteName);
            this.tabSTO.Controls.Add(this.label21);
            this.tabSTO.Controls.Add(this.label23);
            this.tabSTO.Location = new System.Drawing.Point(4, 22);
            this.tabSTO.Name = "tabSTO";
            this.tabSTO.Padding = new System.Windows.Forms.Padding(3);
            this.tabSTO.Size = new System.Drawing.Size(335, 200);
            this.tabSTO.TabIndex = 3;
            this.tabSTO.Text = "申通";
            this.tabSTO.UseVisualStyleBackColor = true;

            this.chkSTOELogistics.AutoSize = true;
            this.chkSTOELogistics.Location = new System.Drawing.Point(88, 120);
            this.chkSTOELogistics.Name = "chkSTOELogistics";
            this.chkSTOELogistics.Size = new System.Drawing.Size(144, 16);
            this.chkSTOELogistics.TabIndex = 47;
            this.chkSTOELogistics.Text = "启用电子面单打印系统";
            this.chkSTOELogistics.UseVisualStyleBackColor = true;
            this.chkSTOELogistics.CheckedChanged += new System.EventHandler(this.chkSTOELogistics_CheckedChanged);

            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(32, 121);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(53, 12);
            this.label19.TabIndex = 46;
            this.label19.Text = "是否启用";

            this.txtSTOCusPwd.Location = new System.Drawing.Point(88, 84);
            this.txtSTOCusPwd.Match = "";
            this.txtSTOCusPwd.MatchMessage = "格式错误，请重输";
            this.txtSTOCusPwd.MustInput = true;
            this.txtSTOCusPwd.Name = "txtSTOCusPwd";
            this.txtSTOCusPwd.NoInputMessage = "请输入";
            this.txtSTOCusPwd.PasswordChar = '*';
            this.txtSTOCusPwd.Size = new System.Drawing.Size(216, 21);
            this.txtSTOCusPwd.TabIndex = 42;

            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(31, 87);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(53, 12);
            this.label22.TabIndex = 41;
            this.label22.Text = "客户密码";

            this.txtSTOCusName.Location = new System.Drawing.Point(88, 51);
            this.txtSTOCusName.Match = "";
            this.txtSTOCusName.MatchMessage = "格式错误，请重输";
            this.txtSTOCusName.MustInput = true;
            this.txtSTOCusName.Name = "txtSTOCusName";
            this.txtSTOCusName.NoInputMessage = "请输入";
            this.txtSTOCusName.Size = new System.Drawing.Size(216, 21);
            this.txtSTOCusName.TabIndex = 40;

            this.txtSTOSiteName.Location = new System.Drawing.Point(88, 20);
            this.txtSTOSiteName.Match = "";
            this.txtSTOSiteName.MatchMessage = "格式错误，请重输";
            this.txtSTOSiteName.MustInput = true;
            this.txtSTOSiteName.Name = "txtSTOSiteName";
            this.txtSTOSiteName.NoInputMessage = "请输入";
            this.txtSTOSiteName.Size = new System.Drawing.Size(216, 21);
            this.txtSTOSiteName.TabIndex = 40;

            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(31, 54);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(53, 12);
            this.label21.TabIndex = 39;
            this.label21.Text = "客户名称";

            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(31, 23);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(53, 12);
            this.label23.TabIndex = 39;
            this.label23.Text = "网点名称";

            this.tabHTKY.Controls.Add(this.chkHTKYELogistics);
            this.tabHTKY.Controls.Add(this.label26);
            this.tabHTKY.Controls.Add(this.txtHTKYPassword);
            this.tabHTKY.Controls.Add(this.label27);
            this.tabHTKY.Controls.Add(this.txtHTKYParternId);
            this.tabHTKY.Controls.Add(this.label28);
            this.tabHTKY.Location = new System.Drawing.Point(4, 22);
            this.tabHTKY.Name = "tabHTKY";
            this.tabHTKY.Size = new System.Drawing.Size(335, 200);
            this.tabHTKY.TabIndex = 5;
            this.tabHTKY.Text = "汇通";
            this.tabHTKY.UseVisualStyleBackColor = true;

            this.chkHTKYELogistics.AutoSize = true;
            this.chkHTKYELogistics.Location = new System.Drawing.Point(88, 89);
            this.chkHTKYELogistics.Name = "chkHTKYELogistics";
            this.chkHTKYELogistics.Size = new System.Drawing.Size(144, 16);
            this.chkHTKYELogistics.TabIndex = 61;
            this.chkHTKYELogistics.Text = "启用电子面单打印系统";
            this.chkHTKYELogistics.UseVisualStyleBackColor = true;

            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(32, 90);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(53, 12);
            this.label26.TabIndex = 60;
            this.label26.Text = "是否启用";

            this.txtHTKYPassword.Location = new System.Drawing.Point(88, 53);
            this.txtHTKYPassword.Match = "";
            this.txtHTKYPassword.MatchMessage = "格式错误，请重输";
            this.txtHTKYPassword.MustInput = true;
            this.txtHTKYPassword.Name = "txtHTKYPassword";
            this.txtHTKYPassword.NoInputMessage = "请输入";
            this.txtHTKYPassword.PasswordChar = '*';
            this.txtHTKYPassword.Size = new System.Drawing.Size(216, 21);
            this.txtHTKYPassword.TabIndex = 59;

            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(31, 56);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(53, 12);
            this.label27.TabIndex = 58;
            this.label27.Text = "商家密码";

            this.txtHTKYParternId.Location = new System.Drawing.Point(88, 20);
            this.txtHTKYParternId.Match = "";
            this.txtHTKYParternId.MatchMessage = "格式错误，请重输";
            this.txtHTKYParternId.MustInput = true;
            this.txtHTKYParternId.Name = "txtHTKYParternId";
            this.txtHTKYParternId.NoInputMessage = "请输入";
            this.txtHTKYParternId.Size = new System.Drawing.Size(216, 21);
            this.txtHTKYParternId.TabIndex = 57;

            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(31, 23);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(53, 12);
            this.label28.TabIndex = 56;
            this.label28.Text = "商家编号";

            this.tabUC.Controls.Add(this.chkUCELogistics);
            this.tabUC.Controls.Add(this.label20);
            this.tabUC.Controls.Add(this.txtUCPwd);
            this.tabUC.Controls.Add(this.label24);
            this.tabUC.Controls.Add(this.txtUCCustomerId);
            this.tabUC.Controls.Add(this.label25);
            this.tabUC.Location = new System.Drawing.Point(4, 22);
            this.tabUC.Name = "tabUC";
            this.tabUC.Size = new System.Drawing.Size(335, 200);
            this.tabUC.TabIndex = 4;
            this.tabUC.Text = "优速";
            this.tabUC.UseVisualStyleBackColor = true;

            this.chkUCELogistics.AutoSize = true;
            this.chkUCELogistics.Location = new System.Drawing.Point(88, 89);
            this.chkUCELogistics.Name = "chkUCELogistics";
            this.chkUCELogistics.Size = new System.Drawing.Size(144, 16);
            this.chkUCELogistics.TabIndex = 55;
            this.chkUCELogistics.Text = "启用电子面单打印系统";
            this.chkUCELogistics.UseVisualStyleBackColor = true;

            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(32, 90);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(53, 12);
            this.label20.TabIndex = 54;
            this.label20.Text = "是否启用";

            this.txtUCPwd.Location = new System.Drawing.Point(88, 53);
            this.txtUCPwd.Match = "";
            this.txtUCPwd.MatchMessage = "格式错误，请重输";
            this.txtUCPwd.MustInput = true;
            this.txtUCPwd.Name = "txtUCPwd";
            this.txtUCPwd.NoInputMessage = "请输入";
            this.txtUCPwd.PasswordChar = '*';
            this.txtUCPwd.Size = new System.Drawing.Size(216, 21);
            this.txtUCPwd.TabIndex = 53;

            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(31, 56);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(53, 12);
            this.label24.TabIndex = 52;
            this.label24.Text = "商家密码";

            this.txtUCCustomerId.Location = new System.Drawing.Point(88, 20);
            this.txtUCCustomerId.Match = "";
            this.txtUCCustomerId.MatchMessage = "格式错误，请重输";
            this.txtUCCustomerId.MustInput = true;
            this.txtUCCustomerId.Name = "txtUCCustomerId";
            this.txtUCCustomerId.NoInputMessage = "请输入";
            this.txtUCCustomerId.Size = new System.Drawing.Size(216, 21);
            this.txtUCCustomerId.TabIndex = 50;

            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(31, 23);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(53, 12);
            this.label25.TabIndex = 48;
            this.label25.Text = "商家编号";

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(359, 312);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.pnlButtonBar);
            this.Icon = Resources.app;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgELogistics";
            this.Padding = new System.Windows.Forms.Padding(8);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "电子面单配置";
            this.Load += new System.EventHandler(this.DlgELogistics_Load);
            this.pnlButtonBar.ResumeLayout(false);
            this.pnlButtonBar.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabYunda.ResumeLayout(false);
            this.tabYunda.PerformLayout();
            this.tabSF.ResumeLayout(false);
            this.tabSF.PerformLayout();
            this.tabYtO.ResumeLayout(false);
            this.tabYtO.PerformLayout();
            this.tabSTO.ResumeLayout(false);
            this.tabSTO.PerformLayout();
            this.tabHTKY.ResumeLayout(false);
            this.tabHTKY.PerformLayout();
            this.tabUC.ResumeLayout(false);
            this.tabUC.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
