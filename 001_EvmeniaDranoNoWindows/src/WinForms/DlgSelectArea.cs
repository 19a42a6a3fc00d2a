/*
 * Dialog that lets the user tick regions in a checked list and returns them in AreaNames as a
 * comma-terminated string. On load it may add an "all regions" entry and saved custom groups from
 * CustomAreaDBManager, then the listed areas from AppCache.AreaMap. That shared cache is filled
 * from a binary file or, failing that, by a background Taobao areas request whose result is saved
 * to the file and bound when it arrives. OK and the save-as-custom link build the same string from
 * the ticked items. A ticked group contributes its stored name set, and a plain name contributes
 * itself plus a comma.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Evmenia.DranoNo.Windows.WinForms;
using Evmenia.DranoNo.Windows.Dbase;
using Top.Api.Request;
using Top.Api.Response;
using System.IO;
using Evmenia.DranoNo.Windows.Trans;
using Evmenia.DranoNo.Windows.Entities;
using System.Runtime.Serialization.Formatters.Binary;
using Area = Top.Api.Domain.Area;

namespace Evmenia.DranoNo.Windows.WinForms
{
    /// <summary>
    /// 地区选择对话框
    /// </summary>
    public class DlgSelectArea : System.Windows.Forms.Form
    {
        protected System.Windows.Forms.TableLayoutPanel pnlButtonBar;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        protected System.Windows.Forms.Button btnOK;
        protected System.Windows.Forms.Button btnCancel;
        private CheckedListBox chkList;
        private LinkLabel btnCheckAll;
        private LinkLabel chkInversion;
        private LinkLabel btnUncheck;
        private System.Windows.Forms.LinkLabel btnCustom;
        private System.ComponentModel.IContainer components = null;

        private string areaNames = string.Empty;
        private bool allowCustomArea = true;
        /// <summary>
        /// Concatenated name sets of the groups pre-ticked on load; BindAreas uses it so a region
        /// already covered by a ticked group is not ticked again on its own.
        /// </summary>
        StringBuilder selectedCustomAreas = new StringBuilder();

        /// <summary>
        /// 当前选择的地区名称，以逗号分隔，【注意：末尾带有逗号】
        /// </summary>
        public string AreaNames
        {
            get { return areaNames; }
            set { areaNames = value; }
        }

        /// <summary>
        /// 是否允许用户保存自定义地区。默认为true。
        /// </summary>
        public bool AllowCustomArea
        {
            get { return allowCustomArea; }
            set { allowCustomArea = value; }
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public DlgSelectArea()
        {
            InitializeComponent();
            // Makes sure the custom-area store exists before Load calls GetList on it.
            CustomAreaDBManager.CreateDBWhenNotExist();
        }

        /// <summary>
        /// Wired to Load in InitializeComponent. Item order matters: "all regions" goes at index 0
        /// and groups follow, which btnCustom_LinkClicked relies on when it inserts at index 1.
        /// </summary>
        private void DlgAutoFillNum_Load(object sender, EventArgs e)
        {
            if (allowCustomArea)
            {
                //region "全部地区"
                Area all = new Area();
                all.Name = "全部地区";
                all.Id = 0;
                // Added as a plain string; OK and save-as-custom recognise it by comparing the
                // item text.
                chkList.Items.Add("全部地区");

                //region 添加自定义地区
                List<CustomArea> list = CustomAreaDBManager.GetList();
                foreach (CustomArea item in list)
                {
                    // Substring match on the whole name set. For example, a group "A,B," is ticked
                    // when AreaNames is "C,A,B,", but not when it is "B,A,".
                    bool isSelected = this.AreaNames.IndexOf(item.AreaNameSet) >= 0;
                    chkList.Items.Add(item, isSelected);
                    if (isSelected)
                    {
                        selectedCustomAreas.Append(item.AreaNameSet);
                    }
                }
            }

            // The cache is shared by every instance of the dialog, so the file or network is only
            // touched while it is still null.
            if (AppCache.AreaMap == null)
            {               
                if (File.Exists(FrmImportTaobaoOrder.AreaMapDatPath))
                {
                    try
                    {
                        using (FileStream fs = new FileStream(FrmImportTaobaoOrder.AreaMapDatPath, FileMode.Open, FileAccess.Read, FileShare.Read))
                        {
                            // With `as`, a file holding some other type leaves AreaMap null
                            // without throwing. No request is started then, and BindAreas adds
                            // nothing.
                            AppCache.AreaMap = new BinaryFormatter().Deserialize(fs) as List<Area>;
                        }
                        Utility.WriteLine("loaded AreaMap from File.");
                    }
                    catch (Exception ex)
                    {
                        Utility.WriteLine(ex.ToString());
                        // An unreadable or corrupt file falls back to the network request.
                        LoadAreaMapData();
                    }
                }
                else
                { 
                    LoadAreaMapData(); 
                }
            }

            // If a request was just started, AreaMap is still null and nothing is bound here; the
            // completion handler calls BindAreas later.
            BindAreas();

            btnCustom.Visible = this.AllowCustomArea;
        }

        private void BindAreas()
        {
            if (AppCache.AreaMap != null)
            {
                foreach (Area item in AppCache.AreaMap)
                {
                    if (item.Type == 2 && item.ParentId == 1)
                    {
                        // Matching on name plus comma keeps a name that is a prefix of another
                        // from matching. For example, with AreaNames "A,B,C," and a ticked group
                        // "A,B,", only C is ticked here.
                        bool isSelected = this.AreaNames.IndexOf(item.Name + ",") >= 0 && selectedCustomAreas.ToString().IndexOf(item.Name + ",") < 0;
                        chkList.Items.Add(item.Name, isSelected);
                    }
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < chkList.CheckedItems.Count; i++)
            {
                // A ticked "all regions" wins over everything else ticked: AreaNames becomes empty
                // and the dialog closes at once.
                if (chkList.CheckedItems[i].ToString().Equals("全部地区"))
                {
                    this.AreaNames = string.Empty;
                    this.DialogResult = DialogResult.OK;
                    return;
                }
                else if (chkList.CheckedItems[i] is CustomArea)
                {
                    CustomArea item = chkList.CheckedItems[i] as CustomArea;
                    sb.Append(item.AreaNameSet);
                }
                else
                {
                    // Duplicates are not removed, so a region ticked both alone and inside a group
                    // appears twice.
                    sb.Append(chkList.CheckedItems[i].ToString());
                    sb.Append(",");
                }

            }

            if (sb.Length > 0)
            {
                this.AreaNames = sb.ToString();
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                // DialogResult is left unset, so the dialog stays open for another choice.
                MessageBox.Show("请选择地区");
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// This also ticks "all regions", so pressing OK afterwards returns an empty AreaNames.
        /// </summary>
        private void btnCheckAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            for (int i = 0; i < chkList.Items.Count; i++)
            {
                chkList.SetItemChecked(i, true);
            }
        }

        /// <summary>
        /// Flips every item one by one, "all regions" and custom groups included.
        /// </summary>
        private void chkInversion_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            for (int i = 0; i < chkList.Items.Count; i++)
            {
                chkList.SetItemChecked(i, !chkList.GetItemChecked(i));
            }
        }

        private void btnUncheck_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            for (int i = 0; i < chkList.Items.Count; i++)
            {
                chkList.SetItemChecked(i, false);
            }
        }

        private void btnCustom_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Builds the same string as OK, but "all regions" is rejected instead of meaning
            // everything.
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < chkList.CheckedItems.Count; i++)
            {
                if (chkList.CheckedItems[i].ToString().Equals("全部地区"))
                {
                    MessageBox.Show("“全部地区”不能保存为自定义地区");
                    return;
                }
                else if (chkList.CheckedItems[i] is CustomArea)
                {
                    CustomArea item = chkList.CheckedItems[i] as CustomArea;
                    sb.Append(item.AreaNameSet);
                }
                else
                {
                    sb.Append(chkList.CheckedItems[i].ToString());
                    sb.Append(",");
                }
            }

            if (sb.Length <= 0)
            {
                MessageBox.Show("请选择地区");
                return;
            }
            else
            {
                CustomArea item = new CustomArea();
                item.AreaNameSet = sb.ToString();
                // The new group is shown in the list only if the custom-area dialog returns OK. It
                // goes to index 1, right after "all regions", and is left unticked.
                DlgCustomArea dialog = new DlgCustomArea();
                dialog.CustomArea = item;

                if (dialog.ShowDialog(this).Equals(DialogResult.OK))
                {
                    chkList.Items.Insert(1, dialog.CustomArea);
                }
            }
        }

        #region Code Area
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer layout; it also wires the OK, Cancel, link and Load handlers, so renaming a
        /// handler must be mirrored here.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlButtonBar = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.chkList = new System.Windows.Forms.CheckedListBox();
            this.btnCheckAll = new System.Windows.Forms.LinkLabel();
            this.chkInversion = new System.Windows.Forms.LinkLabel();
            this.btnUncheck = new System.Windows.Forms.LinkLabel();
            this.btnCustom = new System.Windows.Forms.LinkLabel();
            this.pnlButtonBar.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.ColumnCount = 1;
            this.pnlButtonBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlButtonBar.Controls.Add(this.flowLayoutPanel1, 0, 0);
            this.pnlButtonBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtonBar.Location = new System.Drawing.Point(0, 222);
            this.pnlButtonBar.Name = "pnlButtonBar";
            this.pnlButtonBar.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.pnlButtonBar.RowCount = 1;
            this.pnlButtonBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlButtonBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.pnlButtonBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.pnlButtonBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.pnlButtonBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.pnlButtonBar.Size = new System.Drawing.Size(399, 70);
            this.pnlButtonBar.TabIndex = 1;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.Controls.Add(this.btnOK);
            this.flowLayoutPanel1.Controls.Add(this.btnCancel);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(90, 6);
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
            // chkList
            // 
            this.chkList.CheckOnClick = true;
            this.chkList.FormattingEnabled = true;
            this.chkList.Location = new System.Drawing.Point(12, 12);
            this.chkList.MultiColumn = true;
            this.chkList.Name = "chkList";
            this.chkList.Size = new System.Drawing.Size(373, 196);
            this.chkList.TabIndex = 0;
            // 
            // btnCheckAll
            // 
            this.btnCheckAll.AutoSize = true;
            this.btnCheckAll.Font = new System.Drawing.Font("宋体", 10F);
            this.btnCheckAll.Location = new System.Drawing.Point(248, 214);
            this.btnCheckAll.Name = "btnCheckAll";
            this.btnCheckAll.Size = new System.Drawing.Size(35, 14);
            this.btnCheckAll.TabIndex = 2;
            this.btnCheckAll.TabStop = true;
            this.btnCheckAll.Text = "全选";
            this.btnCheckAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.btnCheckAll_LinkClicked);
            // 
            // chkInversion
            // 
            this.chkInversion.AutoSize = true;
            this.chkInversion.Font = new System.Drawing.Font("宋体", 10F);
            this.chkInversion.Location = new System.Drawing.Point(292, 214);
            this.chkInversion.Name = "chkInversion";
            this.chkInversion.Size = new System.Drawing.Size(35, 14);
            this.chkInversion.TabIndex = 3;
            this.chkInversion.TabStop = true;
            this.chkInversion.Text = "反选";
            this.chkInversion.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.chkInversion_LinkClicked);
            // 
            // btnUncheck
            // 
            this.btnUncheck.AutoSize = true;
            this.btnUncheck.Font = new System.Drawing.Font("宋体", 10F);
            this.btnUncheck.Location = new System.Drawing.Point(336, 214);
            this.btnUncheck.Name = "btnUncheck";
            this.btnUncheck.Size = new System.Drawing.Size(49, 14);
            this.btnUncheck.TabIndex = 4;
            this.btnUncheck.TabStop = true;
            this.btnUncheck.Text = "全取消";
            this.btnUncheck.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.btnUncheck_LinkClicked);
            // 
            // btnCustom
            // 
            this.btnCustom.AutoSize = true;
            this.btnCustom.Font = new System.Drawing.Font("宋体", 10F);
            this.btnCustom.Location = new System.Drawing.Point(9, 214);
            this.btnCustom.Name = "btnCustom";
            this.btnCustom.Size = new System.Drawing.Size(119, 14);
            this.btnCustom.TabIndex = 5;
            this.btnCustom.TabStop = true;
            this.btnCustom.Text = "保存为自定义地区";
            this.btnCustom.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.btnCustom_LinkClicked);
            // 
            // DlgSelectArea
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(399, 292);
            this.Controls.Add(this.btnCustom);
            this.Controls.Add(this.btnUncheck);
            this.Controls.Add(this.chkInversion);
            this.Controls.Add(this.btnCheckAll);
            this.Controls.Add(this.chkList);
            this.Controls.Add(this.pnlButtonBar);
            this.Icon = global::Evmenia.DranoNo.Windows.Properties.Resources.app;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgSelectArea";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "选择地区";
            this.Load += new System.EventHandler(this.DlgAutoFillNum_Load);
            this.pnlButtonBar.ResumeLayout(false);
            this.pnlButtonBar.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        /// <summary>
        /// Created lazily on first use and then reused, keeping one set of handlers attached.
        /// </summary>
        BackgroundWorker requestAreasWorker = null;
        /// <summary>
        /// 加载地区缓存
        /// </summary>
        public void LoadAreaMapData()
        {
            // A call while a request is still running is only logged and ignored.
            if (requestAreasWorker != null && requestAreasWorker.IsBusy)
            {
                Utility.WriteLine("正在加载，请等待...");
                return;
            }

            if (requestAreasWorker == null)
            {
                requestAreasWorker = new BackgroundWorker();
                requestAreasWorker.DoWork += new DoWorkEventHandler(requestAreasWorker_DoWork);
                requestAreasWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(requestAreasWorker_RunWorkerCompleted);
            }

            requestAreasWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Runs off the UI thread and touches no controls; an exception thrown here reaches the
        /// completion handler as e.Error.
        /// </summary>
        void requestAreasWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            AreasGetRequest areaReq = new AreasGetRequest();
            areaReq.Fields = "id,type,name,parent_id,zip";
            TopClient client = new TopClient(Utility.TaoBaoMainAppkey, Utility.TaoBaoMainAppSecret);
            var response = client.Request<AreasGetResponse>(areaReq);

            e.Result = response;
        }

        void requestAreasWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The dialog may have been closed before the request finished, and binding would then
            // touch disposed controls.
            if (this.IsDisposed)
            {
                return;
            }

            // An exception or a result of another type is treated as no response.
            AreasGetResponse response = e.Error == null ? e.Result as AreasGetResponse : null;
            if (response != null)
            {
                if (!response.IsError && response.Areas != null)
                {
                    AppCache.AreaMap = response.Areas;

                    Utility.CheckDataDir();
                    // FileMode.Create overwrites any older cache file, so later dialogs load from
                    // disk instead of the network.
                    using (FileStream fs = new FileStream(FrmImportTaobaoOrder.AreaMapDatPath, FileMode.Create, FileAccess.Write))
                    {
                        new BinaryFormatter().Serialize(fs, AppCache.AreaMap);
                    }

                    Utility.WriteLine("AreaMap request success:" + response.Areas);
                    // Appends the areas after the items already in the list, keeping "all regions"
                    // and the groups first.
                    BindAreas();
                }
                else
                {
                    Utility.WriteLine("AreaMap request Error:" + response.ErrCode + "," + response.SubErrCode);
                }
            }
            else
            {
                Utility.WriteLine("AreaMap request exception.");
            }
        }

    }
}
