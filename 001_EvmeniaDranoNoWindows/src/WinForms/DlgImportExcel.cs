/*
 * Runs a three-step wizard that reads an Excel workbook, lets the user bind its columns to the
 * caller's DestFields, previews and validates the rows, and then passes each row to the caller's
 * OnImport handler on a background worker. Step 1 (btnNext1_Click) loads the first worksheet wide
 * enough into dtSource and fills grdColumns. Step 2 (btnNext2_Click) builds fieldBoundMap and
 * binds grdPreview to dtSource. Step 3 (btnNext3_Click) copies the preview into a string DataTable
 * for requestImportWorker. The step field and OnStepChanged decide which pnlStep group box is
 * visible, and results come back through SuccessRows and OnImportCompleted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Evmenia.DranoNo.Windows.Properties;
using Evmenia.DranoNo.Windows.Trans;

namespace Evmenia.DranoNo.Windows.WinForms
{
    /// <summary>
    /// 从Excel导入向导对话框
    /// </summary>
    public partial class DlgImportExcel : Form
    {
        /// <summary>
        /// Only ERROR_GROSS_ROW is compared in this class: in btnNext3_Click a row whose ErrorText
        /// equals it exactly gets "1" in the Error column, and any other text, ERROR_ROW included,
        /// gets "0".
        /// </summary>
        public const string ERROR_EMPTY = "数据不能为空";
        public const string ERROR_ROW = "本行数据有错误";
        public const string ERROR_GROSS_ROW = "本行数据有严重错误，将不会被导入";
        public const string ERROR_FORMAT = "格式错误";
        /// <summary>
        /// Public so validation handlers can colour faulty cells; PreRowValidate resets each row's
        /// background to white before every validation.
        /// </summary>
        public static readonly Color ERROR_BGCOLOR = Color.FromArgb(255, 229, 229);

        /// <summary>
        /// 验证数据行时触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public delegate void OnRowValidateEventHandler(DataGridView sender, DataGridViewRowEventArgs e);
        /// <summary>
        /// 上传数据行时触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public delegate void OnImportEventHandler(BackgroundWorker sender, ImportEventArgs e);
        /// <summary>
        /// 导入完成后触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public delegate void OnImportCompletedEventHandler(object sender, ImportCompletedEventArgs e);

        /// <summary>
        /// 数据验证事件
        /// </summary>
        public event OnRowValidateEventHandler OnRowValidate
        {
            // The events are backed by private delegate fields so the dialog can test them for
            // null; with no OnRowValidate handler, preview validation is skipped entirely.
            add { rowValidateHandler += value; }
            remove { rowValidateHandler -= value; }
        }
        /// <summary>
        /// 导入数据事件
        /// </summary>
        public event OnImportEventHandler OnImport
        {
            add { importHandler += value; }
            remove { importHandler -= value; }
        }
        /// <summary>
        /// 导入完成事件
        /// </summary>
        public event OnImportCompletedEventHandler OnImportCompleted
        {
            add { importCompletedHandler += value; }
            remove { importCompletedHandler -= value; }
        }

        /// <summary>
        /// Excel表格的最小列数
        /// </summary>
        public int MinColumnCount
        {
            // btnNext1_Click picks the first worksheet with at least this many columns; with the
            // default 3, a workbook whose sheets have 2 columns each is rejected.
            get { return minColumnCount; }
            set { minColumnCount = value; }
        }
        /// <summary>
        /// 目标列名称集合
        /// </summary>
        public List<ImportField> DestFields
        {
            // Must be set before step 1 completes: row i of grdColumns is built from
            // DestFields[i], and that index becomes the key in fieldBoundMap.
            get { return destinationFields; }
            set { destinationFields = value; }
        }
        /// <summary>
        /// 成功导入的行数
        /// </summary>
        public int SuccessRows
        {
            // Set from the worker's result in requestImportWorker_RunWorkerCompleted; it stays 0
            // if the import threw.
            get { return successRows; }
            set { successRows = value; }
        }

        // 
        // 初始化状态属性
        // 

        /// <summary>
        /// 自定义模板下载路径
        /// </summary>
        public string TemplateUrl
        {
            get { return templateUrl; }
            set { templateUrl = value; }
        }
        // 最小列数
        private int minColumnCount = 3;

        // 要录入的目标字段名称
        private List<ImportField> destinationFields;

        // 成功导入的行数
        private int successRows = 0;

        // 模板下载路径
        private string templateUrl = null;

        // 
        // 导入相关变量
        //
        private int step = 1;
        /// <summary>
        /// The chosen worksheet; grdPreview binds directly to it, so edits in the preview write
        /// into it. It is disposed when step 1 loads a new file and when the form closes.
        /// </summary>
        private DataTable dtSource = null;
        /// <summary>
        /// Key is the grdColumns row index, which is also the DestFields index; value is the bound
        /// source column name. Rows left unbound get no entry.
        /// </summary>
        private Dictionary<int, string> fieldBoundMap = null;

        // 验证数据的事件
        private OnRowValidateEventHandler rowValidateHandler;

        // 导入数据的事件
        private OnImportEventHandler importHandler;

        // 导入结束的事件
        private OnImportCompletedEventHandler importCompletedHandler;

        // 使用后台异步的方式执行导入
        private BackgroundWorker requestImportWorker = null;
        // 后台下载模板
        private BackgroundWorker requestTemplateWorker = null;

        /// <summary>
        /// AutoGenerateColumns is off so the preview shows only the columns built in
        /// btnNext2_Click; OnStepChanged with step 1 hides the other panels and sizes the form to
        /// panel 1.
        /// </summary>
        public DlgImportExcel()
        {
            InitializeComponent();
            grdPreview.AutoGenerateColumns = false;
            OnStepChanged();
        }

        // 加载后
        private void DlgImportExcel_Load(object sender, EventArgs e)
        {
            // Runs on Load, so TemplateUrl must be set before the dialog is shown for the link to
            // appear.
            if (TemplateUrl != null && TemplateUrl.Trim().ToLower().StartsWith("http://"))
            {
                btnTemplate.Visible = true;
            }
            else
            {
                btnTemplate.Visible = false;
            }
        }

        // 步骤1，选择文件
        private void btnOpen_Click(object sender, EventArgs e)
        {
            // Only records the chosen path; the file is read when Next is pressed.
            OpenFileDialog fd = new OpenFileDialog();
            fd.Filter = "Excel文件|*.xls;*.xlsx;";
            fd.CheckPathExists = true;
            fd.CheckFileExists = true;
            fd.Multiselect = false;
            if (fd.ShowDialog(this).Equals(DialogResult.OK))
            {
                txtFile.Text = fd.FileName;
            }
        }

        // 选择好文件后，步骤1
        private void btnNext1_Click(object sender, EventArgs e)
        {
            // The text box is disabled in the designer, so its text can only come from the file
            // dialog.
            if (txtFile.Text.Length <= 0)
            {
                MessageBox.Show("请先选择要导入的数据文件");
                return;
            }
            if (!File.Exists(txtFile.Text))
            {
                MessageBox.Show(string.Format("文件“{0}”不存在", txtFile.Text));
                return;
            }
            try
            {
                // Tables are scanned in order. For example, with tables of 2, 4 and 5 columns and
                // MinColumnCount 3, index 1 is chosen.
                DataSet ds = ExcelManager.ImportExcel(txtFile.Text);
                int tableIndex = -1;
                for (int i = 0; i < ds.Tables.Count; i++)
                {
                    if (ds.Tables[i].Columns.Count >= MinColumnCount)
                    {
                        tableIndex = i;
                        break;
                    }
                }
                // 找不到工作表
                if (tableIndex < 0)
                {
                    MessageBox.Show("该Excel文件为空，或者数据不符合要求");
                    return;
                }
                // 源数据
                if (dtSource != null) dtSource.Dispose();
                // Switching to a new file replaces the previous bindings because grdColumns is
                // cleared and rebuilt below.
                dtSource = ds.Tables[tableIndex];
                // 初始化步骤2
                grdColumns.Rows.Clear();
                // Columns with empty names are skipped. The final entry has an empty Name, so
                // choosing it stores "" in the cell, which CheckFieldBind and btnNext2_Click treat
                // as unbound.
                List<ImportField> sourceFields = new List<ImportField>();
                for (int i = 0; i < dtSource.Columns.Count; i++)
                {
                    if (dtSource.Columns[i].ColumnName.Length <= 0) continue;
                    sourceFields.Add(new ImportField(dtSource.Columns[i].ColumnName, false));
                }
                sourceFields.Add(new ImportField(string.Empty, "[不导入此列]"));
                // ValueMember is Name, so each combo cell's value is a source column name or "".
                colSourceFields.DataSource = sourceFields;
                colSourceFields.DisplayMember = "Caption";
                colSourceFields.ValueMember = "Name";
                for (int i = 0; i < DestFields.Count; i++)
                {
                    // Cells are: "*" for MustRequest fields, the destination caption, and a
                    // preselected source from MatchColumn, or "" when none matches.
                    string[] row = new string[3]{
                        DestFields[i].MustRequest ? "*" : null,
                        DestFields[i].Caption,
                        MatchColumn(sourceFields, DestFields[i].Caption)};
                    int rowIndex = grdColumns.Rows.Add(row);
                    // Tag keeps the ImportField on the caption cell of its row.
                    grdColumns.Rows[rowIndex].Cells[1].Tag = DestFields[i];
                }
                // The step advances only after the grid is filled; any exception above leaves the
                // wizard on step 1.
                step += 1;
                OnStepChanged();
            }
            catch (Exception ex)
            {
                // Exceptions from reading the workbook or filling the grid are logged and shown,
                // without closing the dialog.
                Utility.WriteLine(ex.ToString());
                MessageBox.Show("导入失败:" + ex.Message);
            }
        }

        // 查找和目标列相同的源列
        private string MatchColumn(List<ImportField> sourceFields, string destField)
        {
            // Returns the first source name equal to destField with an ordinal, case-sensitive
            // match. The empty-name entry never matches, so no match yields "".
            foreach (ImportField field in sourceFields)
            {
                if (field.Name.Length > 0 && field.Name.Equals(destField))
                {
                    return field.Name;
                }
            }
            return string.Empty;
        }

        // 改变步骤
        private void OnStepChanged()
        {
            // 隐藏所有
            for (int i = 1; i < 5; i++)
            {
                // Hides pnlStep1, pnlStep2 and so on by name until a name is not found (i at most
                // 4), then shows pnlStep{step}.
                Control p = this.Controls["pnlStep" + i];
                if (p != null)
                {
                    p.Visible = false;
                    continue;
                }
                break;
            }
            // 显示步骤
            Control ctl = this.Controls["pnlStep" + step];
            if (ctl != null)
            {
                ctl.Visible = true;
                // Every shown panel is moved to pnlStep1's position, and the form is sized to it.
                // For example, step 3's 665x343 panel gives a 725x423 form.
                ctl.Location = pnlStep1.Location;
                this.Width = ctl.Width + 60;
                this.Height = ctl.Height + 80;
            }
        }

        // 取消
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult ends the modal dialog.
            DialogResult = DialogResult.Cancel;
        }

        // 选择字段映射
        private void btnNext2_Click(object sender, EventArgs e)
        {
            // Returns the captions of required but unbound rows, each followed by a comma, or ""
            // when all required rows are bound.
            string dataError = CheckFieldBind();
            if (dataError.Length > 0)
            {
                MessageBox.Show("以下数据列必需绑定数据源：\n" + dataError);
                return;
            }
            // 创建源列=>目标列映射表
            fieldBoundMap = new Dictionary<int, string>();
            // Only rows with a non-empty source choice enter the map, keyed by row index.
            for (int i = 0; i < grdColumns.Rows.Count; i++)
            {
                string sourceField = grdColumns.Rows[i].Cells[2].Value.ToString();
                if (sourceField.Length <= 0) continue;
                fieldBoundMap.Add(i, sourceField);
            }
            // Catches the case where no required fields exist and nothing was bound.
            if (fieldBoundMap.Count <= 0)
            {
                MessageBox.Show("没有选定源数据列");
                return;
            }
            // 显示步骤
            step += 1;
            OnStepChanged();
            // Restores the state btnNext3_Click changes after an import, so going back and forward
            // allows a fresh import.
            btnNext3.Enabled = true;
            grdPreview.ReadOnly = false;
            btnOK.Visible = false;
            // Clearing also removes the status column inserted by an earlier import.
            grdPreview.Columns.Clear();
            // DataPropertyName binds each column to its source column in dtSource; Tag carries the
            // destination Name, which becomes the column name of the import table.
            foreach (int destFieldIndex in fieldBoundMap.Keys)
            {
                DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
                col.HeaderText = DestFields[destFieldIndex].Caption;
                col.DataPropertyName = fieldBoundMap[destFieldIndex];
                col.Tag = DestFields[destFieldIndex].Name;
                grdPreview.Columns.Add(col);
            }
            // Binding raises DataBindingComplete, which validates every row.
            grdPreview.DataSource = dtSource;
        }

        // 检查目标列是否绑定(验证必要字段是否录入)
        private string CheckFieldBind()
        {
            // Also sets or clears each row's ErrorText so the grid shows which rows are missing a
            // binding.
            StringBuilder errFields = new StringBuilder();
            for (int i = 0; i < grdColumns.Rows.Count; i++)
            {
                // Relies on grdColumns row i matching DestFields[i], as built in btnNext1_Click.
                if (DestFields[i].MustRequest && grdColumns.Rows[i].Cells[2].Value.ToString().Length <= 0)
                {
                    grdColumns.Rows[i].ErrorText = "该数据列必需绑定";
                    errFields.Append(grdColumns.Rows[i].Cells[1].Value + ",");
                }
                else
                {
                    grdColumns.Rows[i].ErrorText = null;
                }
            }
            return errFields.ToString();
        }

        // 查找指定名称的列(返回源DataTable的列序号)
        private int FindSourceField(string name)
        {
            // Returns the index of the first column whose name matches exactly, or -1.
            for (int i = 0; i < dtSource.Columns.Count; i++)
            {
                if (dtSource.Columns[i].ColumnName.Equals(name))
                {
                    return i;
                }
            }
            return -1;
        }

        // 步骤2
        // 上一步按钮事件
        private void btnPrev1_Click(object sender, EventArgs e)
        {
            // The designer wires both btnPrev1 and btnPrev2 here, so step 3 goes back to 2 and
            // step 2 goes back to 1.
            step -= 1;
            OnStepChanged();
        }

        // 绘制步骤2行数
        private void grdColumns_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // *** Set the row count

            using (SolidBrush b = new SolidBrush(Color.Black))
            {
                // RowIndex is 0-based and is drawn 1-based, 20 px right and 5 px down in the row:
                // RowIndex 4 draws "5". grdPreview also uses this handler.
                string strRowNumber = e.RowIndex.ToString();
                int rowNumber = 0;
                rowNumber = Convert.ToInt32(strRowNumber) + 1;
                strRowNumber = rowNumber.ToString();

                e.Graphics.DrawString(strRowNumber, e.InheritedRowStyle.Font ?? ((Control)sender).Font, b,
                        e.RowBounds.Location.X + 20, e.RowBounds.Location.Y + 5);
            }
        }

        private void grdColumns_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Only edits to column 2, the source choice, recheck bindings; RowIndex -1 (header) is
            // ignored.
            if (e.RowIndex >= 0 && e.ColumnIndex == 2)
            {
                CheckFieldBind();
            }
        }

        private void grdPreview_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;

            if (rowValidateHandler != null)
            {
                // Clears the edited cell's error first, because PreRowValidate only resets
                // row-level error text and colour before the handler runs again.
                grdPreview.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = null;
                PreRowValidate(grdPreview.Rows[e.RowIndex]);
            }
        }

        private void grdPreview_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // Validates every bound row once after binding, but only when a validation handler is
            // attached.
            for (int i = 0; i < grdPreview.Rows.Count; i++)
            {
                if (rowValidateHandler != null)
                {
                    PreRowValidate(grdPreview.Rows[i]);
                }
            }
        }

        private void PreRowValidate(DataGridViewRow row)
        {
            // Resetting before raising the event lets the handler start from a clean row; the
            // ErrorText it sets is what btnNext3_Click counts.
            row.ErrorText = null;
            row.DefaultCellStyle.BackColor = Color.White;
            rowValidateHandler(grdPreview, new DataGridViewRowEventArgs(row));
        }

        // 步骤3
        // 开始导入
        private void btnNext3_Click(object sender, EventArgs e)
        {
            if (grdPreview.Rows.Count <= 0)
            {
                MessageBox.Show("没有可导入的数据行");
                return;
            }

            // Counts rows with non-empty ErrorText and asks for confirmation before importing any
            // of them.
            int errRowCount = 0;
            for (int i = 0; i < grdPreview.Rows.Count; i++)
            {
                if (grdPreview.Rows[i].ErrorText != null
                    && grdPreview.Rows[i].ErrorText.Length > 0)
                {
                    errRowCount += 1;
                }
            }
            if (errRowCount > 0)
            {
                if (!Utility.ShowConfirmDialog(
                    string.Format("有 {0} 行数据有异常，可能在导入时被忽略，是否继续？", errRowCount)))
                {
                    return;
                }
            }

            // Column 0 is the "Error" flag; after it comes one string column per preview column
            // with a Tag, named by its destination Name.
            DataTable importList = new DataTable();
            importList.Columns.Add("Error", typeof(string));
            for (int i = 0; i < grdPreview.Columns.Count; i++)
            {
                if (grdPreview.Columns[i].Tag != null)
                {
                    importList.Columns.Add(
                        grdPreview.Columns[i].Tag.ToString(), typeof(string));
                    Utility.WriteLine("Column:" + grdPreview.Columns[i].Tag.ToString());
                }
            }
            for (int i = 0; i < grdPreview.Rows.Count; i++)
            {
                // Index 0 holds the flag and index j+1 the trimmed value of preview column j; with
                // three preview columns a clean row looks like ["0", a, b, c].
                string[] rowData = new string[grdPreview.Columns.Count + 1];
                if (ERROR_GROSS_ROW.Equals(grdPreview.Rows[i].ErrorText))
                {
                    rowData[0] = "1";
                }
                else
                {
                    rowData[0] = "0";
                }
                for (int j = 0; j < grdPreview.Columns.Count; j++)
                {
                    rowData[j + 1] = grdPreview.Rows[i].Cells[j].Value.ToString().Trim();
                }
                importList.Rows.Add(rowData);
            }
            // 插入列状态列
            DataGridViewTextBoxColumn statusColumn = new DataGridViewTextBoxColumn();
            // Inserted at position 0 only after the copy loop, so the cell indexes read above are
            // not shifted; ProgressChanged writes to Cells[0] of this column.
            statusColumn.HeaderText = "导入状态";
            statusColumn.Name = "grdPreview_Column_Status";
            statusColumn.Width = 76;
            statusColumn.ReadOnly = true;
            statusColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            statusColumn.DefaultCellStyle.ForeColor = Color.SlateGray;
            grdPreview.Columns.Insert(0, statusColumn);

            // Starts the worker and returns at once; the lines below run while the import
            // proceeds.
            ImportData(importList);

            // Locks the preview during and after the import; btnNext2_Click unlocks it.
            btnNext3.Enabled = false;
            grdPreview.ReadOnly = true;
        }

        // 导入数据
        private void ImportData(DataTable dt)
        {
            // The worker is created, and the progress bar shown, on the first call only; later
            // calls reuse the worker and are refused while it is busy.
            if (requestImportWorker == null)
            {
                Utility.ShowProgressBar(this, dt.Rows.Count, "准备导入...");

                requestImportWorker = new BackgroundWorker();
                requestImportWorker.DoWork += new DoWorkEventHandler(requestImportWorker_DoWork);
                requestImportWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(requestImportWorker_RunWorkerCompleted);
                requestImportWorker.WorkerReportsProgress = true;
                requestImportWorker.ProgressChanged += new ProgressChangedEventHandler(requestImportWorker_ProgressChanged);
            }
            else if (requestImportWorker.IsBusy)
            {
                MessageBox.Show("系统正忙，请不要重复提交请求");
                return;
            }
            // dt arrives in requestImportWorker_DoWork as e.Argument.
            requestImportWorker.RunWorkerAsync(dt);
        }

        private void requestImportWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a worker thread, so importHandler is invoked off the UI thread; grid updates
            // go through ReportProgress.
            int i = 0;
            int successImportRow = 0;
            DataTable importList = e.Argument as DataTable;
            for (int rowIndex = 0; rowIndex < importList.Rows.Count; rowIndex++)
            {
                i++;
                // Each row reports twice: first with a null status, which marks the row as in
                // progress, then with its result. The progress value i is the 1-based row count,
                // not a percentage (the third row reports 3), matching the row count passed to
                // ShowProgressBar.
                requestImportWorker.ReportProgress(i, new object[] { 
                    successImportRow,
                    rowIndex,
                    null
                });
                // With no OnImport handler, every row counts as failed.
                bool isError = true;
                if (importHandler != null)
                {
                    ImportEventArgs ee = new ImportEventArgs();
                    ee.DataRow = importList.Rows[rowIndex];
                    importHandler(requestImportWorker, ee);
                    isError = ee.IsError;
                }
                if (!isError)
                {
                    successImportRow++;
                }
                requestImportWorker.ReportProgress(i, new object[] { 
                    successImportRow,
                    rowIndex,
                    isError
                });
            }
            importList.Dispose();
            // Result is {total rows, successful rows}.
            e.Result = new int[] { importList.Rows.Count, successImportRow };
        }
        private void requestImportWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // args holds [success count, row index, null or bool result]; the row index addresses
            // grdPreview directly because importList was built row by row in the same order.
            object[] args = e.UserState as object[];
            int rowIndex = (int)args[1];
            if (args[2] == null)
            {
                grdPreview.Rows[rowIndex].Cells[0].Value = "导入中...";
                return;
            }
            // The progress bar text is updated only on the second report for each row.
            bool isError = (bool)args[2];
            if (!isError)
            {
                grdPreview.Rows[rowIndex].Cells[0].Value = "成功";
                grdPreview.Rows[rowIndex].Cells[0].Style.ForeColor = Color.Blue;
            }
            else
            {
                grdPreview.Rows[rowIndex].Cells[0].Value = "失败";
                grdPreview.Rows[rowIndex].Cells[0].Style.ForeColor = Color.Red;
            }
            Utility.SetProgressBar(this, e.ProgressPercentage, "正在导入，已成功 " + args[0] + " 行...");
        }

        private void requestImportWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The progress bar is closed and OK shown whether the import succeeded, failed or
            // threw.
            Utility.CancelProgressBar(this);
            btnOK.Visible = true;
            // e.Error is set when DoWork or an OnImport handler threw; SuccessRows is then left
            // unchanged.
            if (e.Error != null)
            {
                MessageBox.Show("导入失败:" + e.Error.Message);
                return;
            }
            if (e.Result != null)
            {
                int[] totals = e.Result as int[];
                SuccessRows = totals[1];
                int totalRow = totals[0];

                // Without a completion handler, a summary is shown: for 10 rows with 7 successes
                // the message reports 7 imported and 3 failed.
                if (importCompletedHandler == null)
                {
                    // 导入完成
                    if (SuccessRows == totalRow)
                    {
                        MessageBox.Show("成功导入 " + SuccessRows + " 行数据！");
                    }
                    else
                        if (SuccessRows > 0)
                    {
                        MessageBox.Show("成功导入 " + SuccessRows + " 行数据，有 "
                            + (totalRow - SuccessRows) + " 行失败了！");
                    }
                    else
                    {
                        MessageBox.Show("导入失败，请重新选择导入的数据文件！");
                    }
                }
                else
                {
                    // 导入完成
                    ImportCompletedEventArgs ie = new ImportCompletedEventArgs();
                    // DialogResult is set to OK before the event is raised, so the modal dialog
                    // ends after this handler returns.
                    ie.Total = totalRow;
                    ie.Success = SuccessRows;
                    // 关闭窗体
                    DialogResult = DialogResult.OK;
                    // 触发事件
                    importCompletedHandler(this, ie);
                }
            }
        }

        /// <summary>
        /// Closes the dialog after an import; btnOK is only visible once the worker has completed.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// dtSource is also what grdPreview was bound to.
        /// </summary>
        private void DlgImportExcel_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (dtSource != null)
            {
                dtSource.Dispose();
            }
        }

        /// <summary>
        /// Helper for OnImport handlers: reads a value by destination Name from an import row, or
        /// returns "" when that field was not bound; every import column is a string column.
        /// </summary>
        public static string GetCellData(DataRow row, string columnName)
        {
            if (row.Table.Columns.Contains(columnName))
            {
                return (string)row[columnName];
            }
            return string.Empty;
        }
        /// <summary>
        /// Tells a handler whether a destination field was bound, and so exists in the import row.
        /// </summary>
        public static bool ContainColumn(DataRow row, string columnName)
        {
            return row.Table.Columns.Contains(columnName);
        }

        // 下载模板文件
        private void btnTemplate_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Requests cancellation of any earlier download, then starts a new worker with a wait
            // indicator shown.
            if (requestTemplateWorker != null)
            {
                requestTemplateWorker.CancelAsync();
            }
            Utility.ShowWait(this, null);
            requestTemplateWorker = new BackgroundWorker();
            requestTemplateWorker.WorkerSupportsCancellation = true;
            requestTemplateWorker.DoWork += new DoWorkEventHandler(requestTemplateWorker_DoWork);
            requestTemplateWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(requestTemplateWorker_RunWorkerCompleted);
            requestTemplateWorker.RunWorkerAsync();
        }
        private void requestTemplateWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread; the downloaded bytes become e.Result.
            MyWebClient client = new MyWebClient();
            byte[] result = client.GetData(TemplateUrl);
            e.Result = result;
        }
        private void requestTemplateWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The dialog may have closed while the download ran.
            if (IsDisposed) return;
            Utility.CancelWait(this);
            // A null buffer is reported as a failed download.
            byte[] buffer = e.Result as byte[];
            if (buffer != null)
            {
                // Defaults to the .xls extension when the user types a name without one.
                SaveFileDialog saveDialog = new SaveFileDialog();
                saveDialog.Filter = "Excel文件|*.xls;*.xlsx";
                saveDialog.AddExtension = true;
                saveDialog.DefaultExt = ".xls";
                saveDialog.CheckPathExists = true;
                saveDialog.FileName = "模板文件";
                if (saveDialog.ShowDialog(this).Equals(DialogResult.OK))
                {
                    string filename = saveDialog.FileName;
                    try
                    {
                        // Writes the whole buffer, then offers to open the saved file with its
                        // associated program.
                        FileStream stream = new FileStream(filename, FileMode.Create, FileAccess.Write);
                        stream.Write(buffer, 0, buffer.Length);
                        stream.Close();
                        if (Utility.ShowQuestionDialog("下载成功，已将模板存至:" + filename + "\n\n"
                            + "是否现在开始填写数据？")) {
                            Utility.ProcessStart(filename);
                        }
                    }
                    catch (Exception ex)
                    {
                        // File creation or write errors are shown, and the dialog stays open.
                        MessageBox.Show("保存文件失败：" + ex.Message);
                    }
                }
            }
            else
            {
                MessageBox.Show("下载失败");
            }
        }
    }
}
