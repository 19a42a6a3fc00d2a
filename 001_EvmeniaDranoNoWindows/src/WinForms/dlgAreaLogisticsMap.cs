/*
 * Lets the user give each area a first-choice logistics company, a backup company and an
 * auto-select condition, and saves them to the server. On load the grid gets one row per
 * qualifying area from AppCache.AreaMap, with the Area kept in the row's Tag. The saved mappings
 * then come either from AppCache.AreaLogisticsMap or from a background POST whose parsed result is
 * cached there. Editing a cell marks the row, OK posts only marked rows as JSON, and a successful
 * save rebuilds the cache from every row and closes the dialog. The three combo boxes under the
 * grid copy their choice into all selected rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Top.Api.Domain;
using Evmenia.DranoNo.Windows.Entities;
using System.Collections.Specialized;
using Evmenia.DranoNo.DataProviders.Entities;
using Newtonsoft.Json;
using Evmenia.DranoNo.Windows.Trans;

namespace Evmenia.DranoNo.Windows.WinForms
{
    public partial class dlgAreaLogisticsMap : Form
    {
        public dlgAreaLogisticsMap()
        {
            InitializeComponent();

            // A placeholder company with an empty Code goes first, so a cell can mean "no
            // company"; its empty value matches the string.Empty each row starts with in Load.
            List<LogisticsCompany> list = new List<LogisticsCompany>();
            LogisticsCompany lc = new LogisticsCompany();
            lc.Code = string.Empty;
            lc.Name = "<未指定>";
            list.Add(lc);
            list.AddRange(AppCache.EnableLogisticsCompanyList);
            // Every column and combo box gets its own array from ToArray.
            colFirstCompany.DataSource = list.ToArray();
            colFirstCompany.ValueMember = "code";
            colFirstCompany.DisplayMember = "name";
            colSecondCompany.DataSource = list.ToArray();
            colSecondCompany.ValueMember = "code";
            colSecondCompany.DisplayMember = "name";

            // Option values are the strings "0" and "1", matching the "0" default set in Load and
            // AutoFillOption.ToString() in BindData; btnOK_Click and the save handler turn them
            // back into numbers with int.Parse.
            List<Option> ol = new List<Option>();
            ol.Add(new Option("0", "使用首选物流公司"));
            ol.Add(new Option("1", "首选物流公司不到达时，使用备用物流公司"));
            colAutoFillOption.DataSource = ol.ToArray();
            colAutoFillOption.ValueMember = "Value";
            colAutoFillOption.DisplayMember = "Text";
            // The combo boxes are bound to separate arrays because controls bound to the same list
            // share a CurrencyManager in the form's BindingContext and would select in step.
            // Setting DataSource here can raise SelectedIndexChanged, but the grid has no rows
            // yet, so those handlers do nothing.
            cmbFirstCompany.DataSource = list.ToArray();
            cmbFirstCompany.ValueMember = "code";
            cmbFirstCompany.DisplayMember = "name";
            cmbSecondCompany.DataSource = list.ToArray();
            cmbSecondCompany.ValueMember = "code";
            cmbSecondCompany.DisplayMember = "name";
            cmbAutoFillOption.DataSource = ol.ToArray();
            cmbAutoFillOption.ValueMember = "Value";
            cmbAutoFillOption.DisplayMember = "Text";
        }

        private void dlgAreaLogisticsMap_Load(object sender, EventArgs e)
        {
            if (AppCache.AreaMap != null)
            {
                foreach (Area a in AppCache.AreaMap)
                {
                    // Only areas with Type 2 and ParentId 1 get a row.
                    if (a.Type == 2 && a.ParentId == 1)
                    {
                        // Rows start with no company and option "0". CellValueChanged is not
                        // attached until BindData, so adding rows does not mark them as edited.
                        int rowIndex = grdAreas.Rows.Add(a.Name, string.Empty, string.Empty, "0");
                        grdAreas.Rows[rowIndex].Tag = a;
                    }
                }
            }

            // Without a cached map the data is fetched asynchronously and bound when it arrives;
            // otherwise it is bound at once.
            if (AppCache.AreaLogisticsMap == null)
                LoadAreaLogistics();
            else
                BindData();
        }

        public void LoadAreaLogistics()
        {
            // The wait indicator shown here is cleared in the completion handler.
            Utility.ShowWait(this, null);

            BackgroundWorker bg = new BackgroundWorker();
            bg.DoWork += new DoWorkEventHandler(requestLoadAreaLogisticsWorker_DoWork);
            bg.RunWorkerCompleted += new RunWorkerCompletedEventHandler(requestLoadAreaLogisticsWorker_RunWorkerCompleted);
            bg.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on a worker thread, so it touches no controls; it only packs the raw response text
        /// and HTTP status into a ResponseResult for the completion handler.
        /// </summary>
        private void requestLoadAreaLogisticsWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            MyWebClient webClient = new MyWebClient();
            webClient.Encoding = Encoding.UTF8;
            NameValueCollection data = new NameValueCollection();
            data.Add("service", "ExpressService");
            data.Add("action", "GetAreaLogisticsList");
            ResponseResult myResult = new ResponseResult();
            myResult.Text = webClient.Post(Utility.GetHttpServerAddress(), data);
            myResult.Status = webClient.StatusCode;
            webClient = null;

            e.Result = myResult;
        }

        private void requestLoadAreaLogisticsWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The dialog may have been closed while the request ran; returning here avoids
            // touching disposed controls.
            if (this.IsDisposed)
                return;
            Utility.CancelWait(this);

            ResponseResult myResult = e.Result as ResponseResult;
            ResponseError myError = null;

            // A failed status and an OK response whose body parses as an error both show the error
            // and close the dialog with Cancel.
            if (myResult.Status.Equals(System.Net.HttpStatusCode.OK))
            {
                myError = Utility.ParseError(myResult.Text);
                if (myError == null)
                {
                    // Caching the parsed list means later openings of the dialog skip this
                    // request.
                    AppCache.AreaLogisticsMap = AreaLogistics.ParseJSONArray(myResult.Text);
                    BindData();
                }
                else
                {
                    Utility.ShowError(myError);
                    this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                }
            }
            else
            {
                Utility.ShowError(Utility.ParseError(myResult.Status));
                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            }
        }

        private void BindData()
        {
            // The handler is detached so these programmatic writes do not mark rows as edited;
            // removing a handler that is not attached has no effect, and the handler is attached
            // again at the end.
            grdAreas.CellValueChanged -= new DataGridViewCellEventHandler(grdAreas_CellValueChanged);
            foreach (AreaLogistics areaLogistics in AppCache.AreaLogisticsMap)
            {
                // AreaId is held as a string and is parsed to compare with Area.Id; entries with
                // no matching row are skipped.
                DataGridViewRow r = FindRow(long.Parse(areaLogistics.AreaId));
                if (r != null)
                {
                    r.Cells["colFirstCompany"].Value = areaLogistics.FirstCompanyCode;
                    r.Cells["colSecondCompany"].Value = areaLogistics.SecondCompanyCode;
                    r.Cells["colAutoFillOption"].Value = areaLogistics.AutoFillOption.ToString();
                }

            }
            grdAreas.CellValueChanged += new DataGridViewCellEventHandler(grdAreas_CellValueChanged);
        }

        private DataGridViewRow FindRow(long areaId)
        {
            // Linear scan over the rows; every row's Tag was set to its Area in Load. Returns null
            // when no row has the id.
            for (int i = 0; i < grdAreas.Rows.Count; i++)
            {
                Area a = grdAreas.Rows[i].Tag as Area;
                if (a.Id == areaId)
                    return grdAreas.Rows[i];
            }
            return null;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            List<AreaLogistics> areaLogisticsList = new List<AreaLogistics>();
            for (int rowIndex = 0; rowIndex < grdAreas.Rows.Count; rowIndex++)
            {
                // Only rows whose first cell was tagged by grdAreas_CellValueChanged are sent. For
                // example, if two of thirty rows were edited, the list holds two entries.
                if (grdAreas.Rows[rowIndex].Cells[0].Tag != null)
                {
                    Area a = grdAreas.Rows[rowIndex].Tag as Area;
                    AreaLogistics areaLogistics = new AreaLogistics();
                    areaLogistics.AreaId = a.Id.ToString();
                    areaLogistics.AreaName = a.Name;
                    areaLogistics.FirstCompanyCode = (string)grdAreas.Rows[rowIndex].Cells["colFirstCompany"].Value;
                    areaLogistics.SecondCompanyCode = (string)grdAreas.Rows[rowIndex].Cells["colSecondCompany"].Value;
                    areaLogistics.AutoFillOption = int.Parse((string)grdAreas.Rows[rowIndex].Cells["colAutoFillOption"].Value);
                    areaLogisticsList.Add(areaLogistics);
                }
            }

            // With nothing edited, the dialog closes with Cancel and no request is made.
            if (areaLogisticsList.Count > 0)
            {
                SubmitAreaLogistics(areaLogisticsList);
            }
            else
            {
                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            }
        }

        public void SubmitAreaLogistics(List<AreaLogistics> areaLogisticsList)
        {
            Utility.ShowWait(this, null);

            BackgroundWorker bg = new BackgroundWorker();
            bg.DoWork += new DoWorkEventHandler(requestSaveAreaLogisticsWorker_DoWork);
            bg.RunWorkerCompleted += new RunWorkerCompletedEventHandler(requestSaveAreaLogisticsWorker_RunWorkerCompleted);
            // The list reaches the worker through e.Argument.
            bg.RunWorkerAsync(areaLogisticsList);
        }

        private void requestSaveAreaLogisticsWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            List<AreaLogistics> areaLogisticsList = e.Argument as List<AreaLogistics>;
            // The list is serialized with Json.NET and posted as param1.
            string text = JsonConvert.SerializeObject(areaLogisticsList);

            MyWebClient webClient = new MyWebClient();
            webClient.Encoding = Encoding.UTF8;
            NameValueCollection data = new NameValueCollection();
            data.Add("service", "ExpressService");
            data.Add("action", "CreateOrModifyAreaLogistics");
            data.Add("param1", text);
            ResponseResult myResult = new ResponseResult();
            myResult.Text = webClient.Post(Utility.GetHttpServerAddress(), data);
            myResult.Status = webClient.StatusCode;
            webClient = null;

            e.Result = myResult;
        }

        private void requestSaveAreaLogisticsWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.IsDisposed)
                return;
            Utility.CancelWait(this);

            ResponseResult myResult = e.Result as ResponseResult;
            ResponseError myError = null;

            if (myResult.Status.Equals(System.Net.HttpStatusCode.OK))
            {
                myError = Utility.ParseError(myResult.Text);
                if (myError == null)
                {
                    // On success the cache is rebuilt from every grid row, not only the edited
                    // ones, so it mirrors the whole grid.
                    AppCache.AreaLogisticsMap.Clear();
                    for (int rowIndex = 0; rowIndex < grdAreas.Rows.Count; rowIndex++)
                    {
                        Area a = grdAreas.Rows[rowIndex].Tag as Area;
                        AreaLogistics areaLogistics = new AreaLogistics();
                        areaLogistics.AreaId = a.Id.ToString();
                        areaLogistics.AreaName = a.Name;
                        areaLogistics.FirstCompanyCode = (string)grdAreas.Rows[rowIndex].Cells["colFirstCompany"].Value;
                        areaLogistics.SecondCompanyCode = (string)grdAreas.Rows[rowIndex].Cells["colSecondCompany"].Value;
                        areaLogistics.AutoFillOption = int.Parse((string)grdAreas.Rows[rowIndex].Cells["colAutoFillOption"].Value);
                        AppCache.AreaLogisticsMap.Add(areaLogistics);
                    }
                    // Setting DialogResult closes the modal dialog; on either error branch below
                    // it stays open so the user can try again.
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                }
                else
                {
                    Utility.ShowError(myError);
                }
            }
            else
            {
                Utility.ShowError(Utility.ParseError(myResult.Status));
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        /// <summary>
        /// Handling DataError stops the grid from showing its default error dialog; the offending
        /// cell value is only written out.
        /// </summary>
        private void grdAreas_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            DataGridView view = sender as DataGridView;
            Utility.WriteLine(view.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
        }

        /// <summary>
        /// Marks an edited row by setting Tag on its read-only name cell, which btnOK_Click checks.
        /// </summary>
        private void grdAreas_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.RowIndex < grdAreas.Rows.Count)
            {
                grdAreas.Rows[e.RowIndex].Cells[0].Tag = true;
                DataGridViewComboBoxCell cell = grdAreas.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewComboBoxCell;
                if (cell != null)
                {
                    // Utility.ComboCellValue gives the value the combo cell should hold. Assigning
                    // it raises this event once more, but then the values are equal and the
                    // recursion stops.
                    object value = Utility.ComboCellValue(cell, cell.Value);
                    if (!Equals(value, cell.Value))
                    {
                        cell.Value = value;
                    }
                }
            }
        }

        /// <summary>
        /// Each of these three handlers writes the chosen value into every selected row. Once
        /// BindData has attached CellValueChanged, those writes also mark the rows for submission.
        /// </summary>
        private void cmbFirstCompany_SelectedIndexChanged(object sender, EventArgs e)
        {
            foreach (DataGridViewRow r in grdAreas.SelectedRows)
            {
                r.Cells["colFirstCompany"].Value = cmbFirstCompany.SelectedValue;
            }
        }

        private void cmbSecondCompany_SelectedIndexChanged(object sender, EventArgs e)
        {
            foreach (DataGridViewRow r in grdAreas.SelectedRows)
            {
                r.Cells["colSecondCompany"].Value = cmbSecondCompany.SelectedValue;
            }
        }

        private void cmbAutoFillOption_SelectedIndexChanged(object sender, EventArgs e)
        {
            foreach (DataGridViewRow r in grdAreas.SelectedRows)
            {
                r.Cells["colAutoFillOption"].Value = cmbAutoFillOption.SelectedValue;
            }
        }
    }
}
