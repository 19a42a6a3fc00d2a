/*
 * Lets the user choose how a logistics company is picked by default (a fixed company, a per-area
 * template, or none), plus two priority checkboxes for seller memo and buyer message. The choice
 * is stored as JSON text in UserSetting.DefaultLogisticsOption. On load the form fetches the
 * area-to-logistics map into AppCache in the background when none is cached, binds the company
 * list, and restores the saved JSON into the controls. OK validates with CheckData, writes the
 * JSON back, persists it with SaveSettingValue and exposes it through Options, while a failed map
 * download closes the dialog with Cancel.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Evmenia.DranoNo.DataProviders.Entities;
using Evmenia.DranoNo.Windows.Entities;
using Evmenia.DranoNo.Windows.Trans;
using Evmenia.DranoNo.Windows.Dbase;
using Evmenia.DranoNo.Windows.Properties;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Net;
using Jayrock.Json;

namespace Evmenia.DranoNo.Windows.WinForms
{
    public partial class dlgDefaultLogistics : Form
    {
        protected System.Windows.Forms.TableLayoutPanel pnlButtonBar;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        protected System.Windows.Forms.Button btnOK;
        protected System.Windows.Forms.Button btnCancel;
        private LinkLabel btnSetting;
        private ComboBox cmbLogistics;

        /// <summary>
        /// 自动选择方式选项
        /// </summary>
        public JsonObject Options
        {
            get
            {
                return this.options;
            }
            set
            {
                this.options = value;
            }
        }

        /// <summary>
        /// Null until OK succeeds; btnOK_Click then stores the option object, or null when the "no"
        /// strategy was chosen.
        /// </summary>
        private JsonObject options=null;

        private GroupBox grpOptions;
        private RadioButton rdoFixed;
        private CheckBox chkMemo;
        private CheckBox chkBuyer;
        private RadioButton rdoMap;
        private RadioButton rdoNo;
        private Label label1;

        public dlgDefaultLogistics()
        {
            InitializeComponent();
        }

        public dlgDefaultLogistics(List<DataGridViewRow> waitFillRows)
        {
            InitializeComponent();
        }

        private void dlgDefaultLogistics_Load(object sender, EventArgs e)
        {
            // The map is cached app-wide, so the server is asked again only while the cache is
            // still null, for example after an earlier failed download.
            if (AppCache.AreaLogisticsMap == null)
            {
                this.LoadAreaLogistics();
            }            

            // The combo is bound with "code" as its value, so a saved Value can be selected again
            // through SelectedValue.
            this.cmbLogistics.DataSource = AppCache.EnableLogisticsCompanyList;
            this.cmbLogistics.DisplayMember = "name";
            this.cmbLogistics.ValueMember = "code";

            // A missing or empty setting keeps the designer defaults: rdoNo checked and both
            // checkboxes checked.
            if (!String.IsNullOrEmpty(UserSetting.DefaultLogisticsOption))
            {
                JsonObject jsonOption = new JsonObject();
                try
                {
                    jsonOption.Import(new JsonTextReader(new System.IO.StringReader(UserSetting.DefaultLogisticsOption)));

                    // Buyer and Memo are read only when Type is present; an unknown Type leaves
                    // the radio choice unchanged but still restores the two checkboxes.
                    if (jsonOption.Contains("Type"))
                    {
                        string val= jsonOption["Type"].ToString();
                        if ("fixed".Equals(val))
                        {
                            this.rdoFixed.Checked = true;
                            // Value holds the company code that btnOK_Click writes for the "fixed"
                            // strategy.
                            this.cmbLogistics.SelectedValue = jsonOption["Value"].ToString();  
                        }
                        else if ("map".Equals(val))
                        {
                            this.rdoMap.Checked = true;
                        }
                        else if ("no".Equals(val))
                        {
                            this.rdoNo.Checked = true;
                        }

                        if (jsonOption.Contains("Buyer"))
                        {
                            this.chkBuyer.Checked = (Boolean)jsonOption["Buyer"];
                        }
                        if (jsonOption.Contains("Memo"))
                        {
                            this.chkMemo.Checked = (Boolean)jsonOption["Memo"];
                        }

                    }
                }
                catch(Exception ex)
                {
                    // Malformed JSON, or a Buyer or Memo entry that fails the Boolean cast, ends
                    // up here; controls set before the failure keep their new state.
                    Utility.WriteLine(ex.ToString());
                }

            }     

        }

        #region 下载字典数据

        /// <summary>
        /// Shows the wait indicator and runs the request on a worker; the completion handler
        /// removes the indicator again.
        /// </summary>
        public void LoadAreaLogistics()
        {
           
            Utility.ShowWait(this, null);
            
            BackgroundWorker requestLoadAreaLogisticsWorker = new BackgroundWorker();
            requestLoadAreaLogisticsWorker.DoWork += new DoWorkEventHandler(requestLoadAreaLogisticsWorker_DoWork);
            requestLoadAreaLogisticsWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(requestLoadAreaLogisticsWorker_RunWorkerCompleted);
            requestLoadAreaLogisticsWorker.RunWorkerAsync();
        }

        private void requestLoadAreaLogisticsWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            MyWebClient wc = new MyWebClient();
            wc.Encoding = Encoding.UTF8;
            NameValueCollection nvc = new NameValueCollection();
            // The request is routed by its service and action fields to the general HTTP server
            // address.
            nvc.Add("service", "ExpressService");
            nvc.Add("action", "GetAreaLogisticsList");
            ResponseResult response = new ResponseResult();
            response.Text = wc.Post(Utility.GetHttpServerAddress(), nvc);
            response.Status = wc.StatusCode;
            wc = null;
            // Result carries the body and status to RunWorkerCompleted on the UI thread; if this
            // method throws, reading e.Result there throws as well.
            e.Result = response;
        }

        private void requestLoadAreaLogisticsWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.IsDisposed)
            {
                return;
            }
            Utility.CancelWait(this);

            ResponseResult response = e.Result as ResponseResult;
            ResponseError error = null;
            // A 200 status can still carry an error body, so the text goes through ParseError
            // before it is parsed as the area array.
            if (response.Status.Equals(HttpStatusCode.OK))
            {
                error = Utility.ParseError(response.Text);
                if (error == null)
                {
                    AppCache.AreaLogisticsMap = AreaLogistics.ParseJSONArray(response.Text);
                }
                else
                {
                    Utility.ShowError(error);
                    // Both failure paths show the error and close the dialog with Cancel, leaving
                    // AppCache.AreaLogisticsMap unchanged.
                    this.DialogResult = DialogResult.Cancel;
                }
            }
            else
            {
                Utility.ShowError(Utility.ParseError(response.Status));
                this.DialogResult = DialogResult.Cancel;
            }
        }
        #endregion

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (CheckData())
            {
                JsonObject option = new JsonObject();

                // For example, rdoFixed with a company selected gives Type "fixed", Value set to
                // that company's code, and Buyer and Memo taken from the checkboxes; "map" and
                // "no" carry no Value.
                string defaultType=GetDefaultType();

                option.Put("Type", GetDefaultType());
                if ("fixed".Equals(defaultType))
                {
                    option.Put("Value",this.cmbLogistics.SelectedValue);
                }
                option.Put("Buyer", this.chkBuyer.Checked);
                option.Put("Memo", this.chkMemo.Checked);
                // The JSON text is kept in memory and then written to storage under a key with the
                // same name.
                UserSetting.DefaultLogisticsOption = option.ToString();

                UserSetting.SaveSettingValue("DefaultLogisticsOption", UserSetting.DefaultLogisticsOption);
                // The setting is saved for every strategy, but for "no" the Options property is
                // left null.
                if ("no".Equals(defaultType))
                {
                    this.Options = null;
                }
                else
                {
                    this.Options = option;
                }

                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// "fixed" needs a selected company. "map" needs a non-empty cached area map, or else the
        /// user agrees to open the map editor and closes it with OK. Any other case passes.
        /// </summary>
        private Boolean CheckData()
        {
            if (this.rdoFixed.Checked)
            {
                if (this.cmbLogistics.SelectedItem == null)
                {
                    MessageBox.Show("请选择默认物流公司");
                    return false;
                }
            }
            if (this.rdoMap.Checked)
            {
                if (AppCache.AreaLogisticsMap == null || AppCache.AreaLogisticsMap.Count <= 0)
                {
                    if (Utility.ShowQuestionDialog("尚未设置地区物流关系，请前往设置？"))
                    {
                        dlgAreaLogisticsMap dlg = new dlgAreaLogisticsMap();

                        // An OK result from the editor is accepted as enough; the cached map is
                        // not checked again afterwards.
                        if (!dlg.ShowDialog(this).Equals(DialogResult.OK))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Falls back to "no" when neither rdoFixed nor rdoMap is checked.
        /// </summary>
        private String GetDefaultType()
        {
            if(this.rdoFixed.Checked)
            {
                return "fixed";
            }
            else if (this.rdoMap.Checked)
            {
                return "map";
            }
            else
            {
                return "no";
            }
        }

        /// <summary>
        /// Also closes the dialog without saving anything or changing Options.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void btnSetting_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the area map editor; its result is ignored and the cached map is not reloaded
            // here.
            dlgAreaLogisticsMap dlg = new dlgAreaLogisticsMap();
            dlg.ShowDialog(this);
        }


    }
}
