/*
 * Dialog that sets a seller remark and flag on many trades at once and sends each update on a
 * BackgroundWorker. The caller fills TradeIds first; OK reads the memo text and the chosen flag,
 * then UpdateMemo starts the worker. For each trade, DoWork picks one of three remote APIs by the
 * trade's kind and shop nick. Every successful update is also saved locally and marks the trade's
 * Success flag. The shared success count drives the progress text and the final summary, and the
 * completion handler decides whether the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Evmenia.DranoNo.Windows.Entities;
using Evmenia.DranoNo.Windows.Dbase;
using Top.Api.Util;
using Top.Api.Response;
using Top.Api.Request;
using Evmenia.DranoNo.Windows.Trans;
using Top.Api;
using Top.Api.Domain;
using System.ComponentModel;
using ThoughtWorks.QRCode.Codec;

namespace Evmenia.DranoNo.Windows.WinForms
{
    public class DlgBatchMemo : Form
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Replaced on every UpdateMemo call; before the new worker is created, cancellation is
        /// requested on the previous one.
        /// </summary>
        private System.ComponentModel.BackgroundWorker requestMemoWorker = null;

        private FormatTextBox txtMemo;

        /// <summary>
        /// The six radio buttons carry Tags "0" to "5", which GetChecked parses into the flag.
        /// labTotalCount.Text holds a {0} template that the Load handler fills.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlButtonBar = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rdoFlag0 = new System.Windows.Forms.RadioButton();
            this.rdoFlag5 = new System.Windows.Forms.RadioButton();
            this.rdoFlag4 = new System.Windows.Forms.RadioButton();
            this.rdoFlag3 = new System.Windows.Forms.RadioButton();
            this.rdoFlag2 = new System.Windows.Forms.RadioButton();
            this.rdoFlag1 = new System.Windows.Forms.RadioButton();
            this.txtMemo = new Evmenia.DranoNo.Windows.WinForms.FormatTextBox();
            this.labTotalCount = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlButtonBar.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.ColumnCount = 1;
            this.pnlButtonBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlButtonBar.Controls.Add(this.flowLayoutPanel1, 0, 0);
            this.pnlButtonBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtonBar.Location = new System.Drawing.Point(0, 137);
            this.pnlButtonBar.Name = "pnlButtonBar";
            this.pnlButtonBar.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.pnlButtonBar.RowCount = 1;
            this.pnlButtonBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlButtonBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.pnlButtonBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.pnlButtonBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.pnlButtonBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.pnlButtonBar.Size = new System.Drawing.Size(304, 70);
            this.pnlButtonBar.TabIndex = 5;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.Controls.Add(this.btnOK);
            this.flowLayoutPanel1.Controls.Add(this.btnCancel);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(43, 6);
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
            this.btnOK.TabIndex = 11;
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
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rdoFlag0);
            this.groupBox1.Controls.Add(this.rdoFlag5);
            this.groupBox1.Controls.Add(this.rdoFlag4);
            this.groupBox1.Controls.Add(this.rdoFlag3);
            this.groupBox1.Controls.Add(this.rdoFlag2);
            this.groupBox1.Controls.Add(this.rdoFlag1);
            this.groupBox1.Location = new System.Drawing.Point(12, 29);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(280, 33);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            // 
            // rdoFlag0
            // 
            this.rdoFlag0.AutoSize = true;
            this.rdoFlag0.BackgroundImage = global::Evmenia.DranoNo.Windows.Properties.Resources.op_memo_0;
            this.rdoFlag0.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.rdoFlag0.Location = new System.Drawing.Point(6, 12);
            this.rdoFlag0.Name = "rdoFlag0";
            this.rdoFlag0.Size = new System.Drawing.Size(41, 16);
            this.rdoFlag0.TabIndex = 12;
            this.rdoFlag0.TabStop = true;
            this.rdoFlag0.Tag = "0";
            this.rdoFlag0.Text = "   ";
            this.rdoFlag0.UseVisualStyleBackColor = true;
            // 
            // rdoFlag5
            // 
            this.rdoFlag5.AutoSize = true;
            this.rdoFlag5.BackgroundImage = global::Evmenia.DranoNo.Windows.Properties.Resources.op_memo_5;
            this.rdoFlag5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.rdoFlag5.Location = new System.Drawing.Point(236, 12);
            this.rdoFlag5.Name = "rdoFlag5";
            this.rdoFlag5.Size = new System.Drawing.Size(41, 16);
            this.rdoFlag5.TabIndex = 10;
            this.rdoFlag5.TabStop = true;
            this.rdoFlag5.Tag = "5";
            this.rdoFlag5.Text = "   ";
            this.rdoFlag5.UseVisualStyleBackColor = true;
            // 
            // rdoFlag4
            // 
            this.rdoFlag4.AutoSize = true;
            this.rdoFlag4.BackgroundImage = global::Evmenia.DranoNo.Windows.Properties.Resources.op_memo_4;
            this.rdoFlag4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.rdoFlag4.Location = new System.Drawing.Point(190, 12);
            this.rdoFlag4.Name = "rdoFlag4";
            this.rdoFlag4.Size = new System.Drawing.Size(41, 16);
            this.rdoFlag4.TabIndex = 11;
            this.rdoFlag4.TabStop = true;
            this.rdoFlag4.Tag = "4";
            this.rdoFlag4.Text = "   ";
            this.rdoFlag4.UseVisualStyleBackColor = true;
            // 
            // rdoFlag3
            // 
            this.rdoFlag3.AutoSize = true;
            this.rdoFlag3.BackgroundImage = global::Evmenia.DranoNo.Windows.Properties.Resources.op_memo_3;
            this.rdoFlag3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.rdoFlag3.Location = new System.Drawing.Point(144, 12);
            this.rdoFlag3.Name = "rdoFlag3";
            this.rdoFlag3.Size = new System.Drawing.Size(41, 16);
            this.rdoFlag3.TabIndex = 9;
            this.rdoFlag3.TabStop = true;
            this.rdoFlag3.Tag = "3";
            this.rdoFlag3.Text = "   ";
            this.rdoFlag3.UseVisualStyleBackColor = true;
            // 
            // rdoFlag2
            // 
            this.rdoFlag2.AutoSize = true;
            this.rdoFlag2.BackgroundImage = global::Evmenia.DranoNo.Windows.Properties.Resources.op_memo_2;
            this.rdoFlag2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.rdoFlag2.Location = new System.Drawing.Point(98, 12);
            this.rdoFlag2.Name = "rdoFlag2";
            this.rdoFlag2.Size = new System.Drawing.Size(41, 16);
            this.rdoFlag2.TabIndex = 7;
            this.rdoFlag2.TabStop = true;
            this.rdoFlag2.Tag = "2";
            this.rdoFlag2.Text = "   ";
            this.rdoFlag2.UseVisualStyleBackColor = true;
            // 
            // rdoFlag1
            // 
            this.rdoFlag1.AutoSize = true;
            this.rdoFlag1.BackgroundImage = global::Evmenia.DranoNo.Windows.Properties.Resources.op_memo_1;
            this.rdoFlag1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.rdoFlag1.Location = new System.Drawing.Point(52, 12);
            this.rdoFlag1.Name = "rdoFlag1";
            this.rdoFlag1.Size = new System.Drawing.Size(41, 16);
            this.rdoFlag1.TabIndex = 8;
            this.rdoFlag1.TabStop = true;
            this.rdoFlag1.Tag = "1";
            this.rdoFlag1.Text = "   ";
            this.rdoFlag1.UseVisualStyleBackColor = true;
            // 
            // txtMemo
            // 
            this.txtMemo.Location = new System.Drawing.Point(12, 89);
            this.txtMemo.Match = "";
            this.txtMemo.MatchMessage = "格式错误，请重输";
            this.txtMemo.MaxLength = 1000;
            this.txtMemo.Multiline = true;
            this.txtMemo.MustInput = false;
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.NoInputMessage = "请输入";
            this.txtMemo.Size = new System.Drawing.Size(277, 48);
            this.txtMemo.TabIndex = 0;
            // 
            // labTotalCount
            // 
            this.labTotalCount.Dock = System.Windows.Forms.DockStyle.Top;
            this.labTotalCount.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labTotalCount.ForeColor = System.Drawing.Color.Red;
            this.labTotalCount.Location = new System.Drawing.Point(0, 0);
            this.labTotalCount.Name = "labTotalCount";
            this.labTotalCount.Size = new System.Drawing.Size(304, 38);
            this.labTotalCount.TabIndex = 11;
            this.labTotalCount.Text = "本次共选择了 {0} 个交易";
            this.labTotalCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 71);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(221, 12);
            this.label1.TabIndex = 12;
            this.label1.Text = "备注内容(不填写表示不修改原备注内容)";
            // 
            // DlgBatchMemo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(304, 207);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.pnlButtonBar);
            this.Controls.Add(this.txtMemo);
            this.Controls.Add(this.labTotalCount);
            this.Icon = global::Evmenia.DranoNo.Windows.Properties.Resources.app;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgBatchMemo";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "批量添加卖家备注";
            this.Load += new System.EventHandler(this.DlgBatchMemo_Load);
            this.pnlButtonBar.ResumeLayout(false);
            this.pnlButtonBar.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Set by btnOK_Click: it stays null when the text box is blank, which the label describes
        /// as keeping the existing remark.
        /// </summary>
        string memo = string.Empty;
        public string Memo
        {
            get { return memo; }
            set { memo = value; }
        }

        /// <summary>
        /// Flag value from 0 to 5, taken from the checked radio button's Tag.
        /// </summary>
        int flag = 0;
        public int Flag
        {
            get { return flag; }
            set { flag = value; }
        }


        protected TableLayoutPanel pnlButtonBar;
        private FlowLayoutPanel flowLayoutPanel1;
        protected Button btnOK;
        protected Button btnCancel;
        private GroupBox groupBox1;
        private RadioButton rdoFlag5;
        private RadioButton rdoFlag4;
        private RadioButton rdoFlag3;
        private RadioButton rdoFlag2;
        private RadioButton rdoFlag1;
        private RadioButton rdoFlag0;
        private Label labTotalCount;
        private Label label1;

        /// <summary>
        /// Must be assigned before the dialog loads, because Load and every worker step read
        /// TradeIds.Count.
        /// </summary>
        private List<BatchMemoTrade> tradeIds;
        public List<BatchMemoTrade> TradeIds
        {
            get { return tradeIds; }
            set { tradeIds = value; }
        }

        /// <summary>
        /// Reset in UpdateMemo and incremented on the worker thread. The UI thread reads it for
        /// progress text and the summary.
        /// </summary>
        private int success;
        public int Success
        {
            get { return success; }
            set { success = value; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// When UserSetting.UseEnterForTab is on, KeyPreview makes the form see key presses before
        /// its controls, so Utility.Form_KeyPress handles them first.
        /// </summary>
        public DlgBatchMemo()
        {
            InitializeComponent();
            if (UserSetting.UseEnterForTab)
            {
                this.KeyPreview = true;
                KeyPress += new KeyPressEventHandler(Utility.Form_KeyPress);
            }
        }

        /// <summary>
        /// Replaces the {0} placeholder with the trade count, for example "本次共选择了 3 个交易" for three
        /// trades.
        /// </summary>
        private void DlgBatchMemo_Load(object sender, EventArgs e)
        {
            labTotalCount.Text = string.Format(labTotalCount.Text, TradeIds.Count);
        }

        /// <summary>
        /// Every child of groupBox1 is a RadioButton, so the cast in the loop holds. If no button
        /// is checked the method returns 0, the same value as rdoFlag0.
        /// </summary>
        private int GetChecked() {
            int result = 0;
            foreach (RadioButton item in groupBox1.Controls)
            {
                if (item.Checked)
                {
                    result = int.Parse(item.Tag.ToString());
                }
            }
            return result;
        }

        /// <summary>
        /// Whitespace-only input becomes a null memo. The dialog does not close here;
        /// RunWorkerCompleted sets DialogResult once all trades are processed.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (txtMemo.Text.Trim().Length > 0)
            {
                Memo = txtMemo.Text;
            }
            else
            {
                Memo = null;
            }
            Flag = GetChecked();
            UpdateMemo(Flag, Memo);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }


        /// <summary>
        /// Sets the progress bar maximum to the number of trades. flag and memo travel to DoWork as
        /// a two-element object array in that order.
        /// </summary>
        public void UpdateMemo(int flag, string memo) {

            if (requestMemoWorker != null)
            {
                requestMemoWorker.CancelAsync();
            }
            Utility.ShowProgressBar(this, TradeIds.Count, "正在准备...");
            requestMemoWorker = new BackgroundWorker();
            requestMemoWorker.WorkerSupportsCancellation = true;
            requestMemoWorker.DoWork += new DoWorkEventHandler(requestMemoWorker_DoWork);
            requestMemoWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(requestMemoWorker_RunWorkerCompleted);
            requestMemoWorker.WorkerReportsProgress = true;
            requestMemoWorker.ProgressChanged += new ProgressChangedEventHandler(requestMemoWorker_ProgressChanged);

            success = 0;
            requestMemoWorker.RunWorkerAsync(new Object[] { flag, memo });
        }

        /// <summary>
        /// Processes trades in list order. Duplicate error messages are stored once, so e.Result
        /// holds each distinct message a single time. The progress value is the count of trades
        /// handled so far, not a percentage.
        /// </summary>
        void requestMemoWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            object[] o = e.Argument as object[];
            int flag = (int)o[0];
            string memo = (string)o[1];

            List<string> errors=new List<string>();
            for (int i = 0; i < TradeIds.Count; i++)
            {
                if (TradeIds[i].IsFenxiao)
                {
                    FenxiaoOrderRemarkUpdateRequest request = new FenxiaoOrderRemarkUpdateRequest();
                    request.PurchaseOrderId = TradeIds[i].Tid;
                    // The distributor API is never sent a flag of 0 or below: 0 becomes 1, while 3
                    // stays 3. The same adjusted value is saved locally.
                    request.SupplierMemoFlag = flag<=0?1:flag;
                    request.SupplierMemo = memo;
                    // A new client is built for each trade from that trade's Nick, so trades from
                    // different shops use their own key, secret and session.
                    TopClient c = new TopClient(Utility.GetTaobaoAppKey(TradeIds[i].Nick), Utility.GetTaoBaoAppSecret(TradeIds[i].Nick), Utility.GetSessionKey(TradeIds[i].Nick));
                    FenxiaoOrderRemarkUpdateResponse response = c.Request<FenxiaoOrderRemarkUpdateResponse>(request);
                    string err = GetErrorMessage(response);
                    if (err == null)
                    {
                        success++;
                        TradeIds[i].Success = true;
                        TBTradeManager.SaveMemo(TradeIds[i].Tid, flag <= 0 ? 1 : flag, memo);
                        worker.ReportProgress(i + 1, true);
                    }
                    else
                    {
                        if (!errors.Contains(err))
                            errors.Add(err);
                        worker.ReportProgress(i + 1, false);
                    }
                }
                else if (TradeIds[i].Nick.StartsWith("JD:"))
                {
                    // The JD path sends the flag unchanged, including 0, as a string.
                    Telvovio.Api.Request.OrderVenderRemarkUpdateRequest request = new Telvovio.Api.Request.OrderVenderRemarkUpdateRequest();
                    request.orderId = TradeIds[i].Tid.ToString();
                    request.flag = ((int)flag).ToString();
                    request.remark = memo;
                    JdClient c = new JdClient(Utility.GetSessionKey(TradeIds[i].Nick));
                    Telvovio.Api.Response.OrderVenderRemarkUpdateResponse response = c.Request<Telvovio.Api.Response.OrderVenderRemarkUpdateResponse>(request);
                    // Derives the error the same way GetErrorMessage does, for a response type
                    // that is not a TopResponse.
                    string err=null;
                    if (response == null)
                    {
                        err = "淘宝服务正忙";
                    }
                    else if (response.IsError)
                    {
                        err=response.SubErrMsg;
                        if (string.IsNullOrEmpty(err))
                        {
                            err = response.ErrMsg + "," + response.SubErrCode;
                        }
                    }
                    if (err == null)
                    {
                        success++;
                        TradeIds[i].Success = true;
                        TBTradeManager.SaveMemo(TradeIds[i].Tid, flag, memo);
                        worker.ReportProgress(i + 1, true);
                    }
                    else
                    {
                        if (!errors.Contains(err))
                            errors.Add(err);
                        worker.ReportProgress(i + 1, false);
                    }
                }
                else
                {
                    TradeMemoUpdateRequest request = new TradeMemoUpdateRequest();
                    request.Tid = TradeIds[i].Tid;
                    request.Flag = flag;
                    // A null memo leaves Memo unset on the request; only the flag is sent.
                    if (memo != null)
                    {
                        request.Memo = memo;
                    }
                    request.Reset = false;

                    TopClient c = new TopClient(Utility.GetTaobaoAppKey(TradeIds[i].Nick), Utility.GetTaoBaoAppSecret(TradeIds[i].Nick), Utility.GetSessionKey(TradeIds[i].Nick));
                    TradeMemoUpdateResponse response = c.Request<TradeMemoUpdateResponse>(request);
                    string err = GetErrorMessage(response);
                    if (err == null)
                    {
                        success++;
                        TradeIds[i].Success = true;
                        TBTradeManager.SaveMemo(TradeIds[i].Tid, flag, memo);
                        worker.ReportProgress(i + 1, true);
                    }
                    else
                    {
                        if(!errors.Contains(err))
                        errors.Add(err);
                        worker.ReportProgress(i + 1, false);
                    }
                }
            } 
            e.Result = errors;
        }

        void requestMemoWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Worker events can arrive after the form is closed, so the handler returns at once if
            // the form is already disposed.
            if(this.IsDisposed)return;
            // Accepts only values from 0 to TradeIds.Count; with 5 trades, finishing the third
            // reports 3.
            if (e.ProgressPercentage < 0 || e.ProgressPercentage > TradeIds.Count)return;
            Utility.SetProgressBar(this, e.ProgressPercentage, "正在批量备注，已成功 " + success + " 个...");
        }

        /// <summary>
        /// An exception in DoWork becomes a one-item error list. With no errors the dialog closes
        /// with OK. If every trade failed, a message is shown and the dialog stays open so it can
        /// be retried. On partial success, for example 10 trades with 7 succeeding, it reports 7
        /// succeeded and 3 failed, then closes with OK.
        /// </summary>
        void requestMemoWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.IsDisposed) return;
            Utility.CancelProgressBar(this);
            List<string> errors = e.Error == null ? e.Result as List<string> : new List<string> { e.Error.Message };
            if (errors == null || errors.Count <= 0)
                this.DialogResult = DialogResult.OK;
            else if (success <= 0)
                MessageBox.Show("批量备注失败，错误信息：\n" + PrintErrorLines(errors));
            else
            {
                MessageBox.Show(string.Format("批量备注完成，已成功{0}个，失败{1}个：\n", success, (TradeIds.Count-success)) + PrintErrorLines(errors));
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Returns null on success. A null response gives a "service busy" message. An error
        /// response gives SubErrMsg, or "ErrMsg,SubErrCode" when SubErrMsg is empty.
        /// </summary>
        private string GetErrorMessage(Top.Api.TopResponse response)
        {
            if (response == null)
            {
                return "淘宝服务正忙";
            }
            else if (response.IsError)
            {
                string r=response.SubErrMsg;
                if (string.IsNullOrEmpty(r))
                {
                    r = response.ErrMsg + "," + response.SubErrCode;
                }
                return r;
            }
            return null;
        }

        /// <summary>
        /// Puts each message on its own line, with a trailing line break after the last.
        /// </summary>
        private string PrintErrorLines(List<string> errors) {
            StringBuilder builder = new StringBuilder();
            foreach (string err in errors)
            {
                builder.AppendLine(err);
            }
            return builder.ToString();
        }
    }

    /// <summary>
    /// One trade to update. DoWork sets Success to true after the remote and local saves, so the
    /// caller can tell afterwards which trades were changed.
    /// </summary>
    public class BatchMemoTrade
    {
        public long Tid;
        public bool IsFenxiao;
        public string Nick;
        public bool Success;
    }

}
