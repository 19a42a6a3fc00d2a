/*
 * Lets the user pick an installed printer and edit that printer's left and top print offset, kept
 * in UserSetting.ExpressExcursionSet. The constructors build the controls and then call BindData,
 * which fills the printer list and selects a default. Selecting a printer makes
 * lstPrinter_SelectedIndexChanged load that printer's stored offset into the two spin boxes. On OK
 * the spin values are divided by 10, stored under the printer name and saved, and the dialog
 * closes with DialogResult.OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Evmenia.DranoNo.Windows.WinForms
{
    public class DlgPrinterOffset : Form
    {
        public DlgPrinterOffset()
        {
            InitializeComponent();
            BindData(null);
        }
        /// <summary>
        /// defName names the printer to preselect; null or empty falls back as described in
        /// BindData.
        /// </summary>
        public DlgPrinterOffset(string defName)
        {
            InitializeComponent();
            BindData(defName);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected TableLayoutPanel pnlButtonBar;
        private FlowLayoutPanel flowLayoutPanel1;
        protected Button btnOK;
        protected Button btnCancel;
        private GroupBox groupBox1;
        private Label label4;
        private Label label3;
        private Label label1;
        private Label label2;
        private GroupBox groupBox2;
        private ComboBox lstPrinter;
        private Label label5;
        /// <summary>
        /// Both spin boxes hold ten times the stored offset; the designer bounds txtLeft to
        /// -100..100 and txtTop to -50..50.
        /// </summary>
        private NumericUpDown txtLeft;
        private NumericUpDown txtTop;
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            pnlButtonBar = new System.Windows.Forms.TableLayoutPanel();
            flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            btnOK = new System.Windows.Forms.Button();
            btnCancel = new System.Windows.Forms.Button();
            groupBox1 = new System.Windows.Forms.GroupBox();
            txtLeft = new System.Windows.Forms.NumericUpDown();
            txtTop = new System.Windows.Forms.NumericUpDown();
            label4 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            groupBox2 = new System.Windows.Forms.GroupBox();
            lstPrinter = new System.Windows.Forms.ComboBox();
            label5 = new System.Windows.Forms.Label();
            pnlButtonBar.SuspendLayout();
            flowLayoutPanel1.SuspendLayout();
            groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(txtLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtTop)).BeginInit();
            groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlButtonBar
            // 
            pnlButtonBar.ColumnCount = 1;
            pnlButtonBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            pnlButtonBar.Controls.Add(flowLayoutPanel1, 0, 0);
            pnlButtonBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            pnlButtonBar.Location = new System.Drawing.Point(0, 141);
            pnlButtonBar.Name = "pnlButtonBar";
            pnlButtonBar.RightToLeft = System.Windows.Forms.RightToLeft.No;
            pnlButtonBar.RowCount = 1;
            pnlButtonBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            pnlButtonBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            pnlButtonBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            pnlButtonBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            pnlButtonBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            pnlButtonBar.Size = new System.Drawing.Size(287, 70);
            pnlButtonBar.TabIndex = 2;
            // 
            // flowLayoutPanel1
            // 
            flowLayoutPanel1.Anchor = System.Windows.Forms.AnchorStyles.None;
            flowLayoutPanel1.AutoSize = true;
            flowLayoutPanel1.Controls.Add(btnOK);
            flowLayoutPanel1.Controls.Add(btnCancel);
            flowLayoutPanel1.Location = new System.Drawing.Point(34, 6);
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            flowLayoutPanel1.Size = new System.Drawing.Size(218, 58);
            flowLayoutPanel1.TabIndex = 0;
            // 
            // btnOK
            // 
            btnOK.Anchor = System.Windows.Forms.AnchorStyles.None;
            btnOK.AutoSize = true;
            btnOK.Image = Evmenia.DranoNo.Windows.Properties.Resources.icon_Check;
            btnOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnOK.Location = new System.Drawing.Point(10, 10);
            btnOK.Margin = new System.Windows.Forms.Padding(10);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(89, 38);
            btnOK.TabIndex = 11;
            btnOK.Text = "确定(&A)";
            btnOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new EventHandler(btnOK_Click);
            // 
            // btnCancel
            // 
            btnCancel.Anchor = System.Windows.Forms.AnchorStyles.None;
            btnCancel.AutoSize = true;
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.Image = Evmenia.DranoNo.Windows.Properties.Resources.icon_undo;
            btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnCancel.Location = new System.Drawing.Point(119, 10);
            btnCancel.Margin = new System.Windows.Forms.Padding(10);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(89, 38);
            btnCancel.TabIndex = 12;
            btnCancel.TabStop = false;
            btnCancel.Text = "取消(&C)";
            btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new EventHandler(btnCancel_Click);
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(txtLeft);
            groupBox1.Controls.Add(txtTop);
            groupBox1.Controls.Add(label4);
            groupBox1.Controls.Add(label3);
            groupBox1.Controls.Add(label1);
            groupBox1.Controls.Add(label2);
            groupBox1.Location = new System.Drawing.Point(15, 78);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(260, 62);
            groupBox1.TabIndex = 1;
            groupBox1.TabStop = false;
            groupBox1.Text = "偏移量校准";
            // 
            // txtLeft
            // 
            txtLeft.Location = new System.Drawing.Point(174, 25);
            txtLeft.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            txtLeft.Name = "txtLeft";
            txtLeft.Size = new System.Drawing.Size(45, 21);
            txtLeft.TabIndex = 9;
            // 
            // txtTop
            // 
            txtTop.Location = new System.Drawing.Point(46, 26);
            txtTop.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            txtTop.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            -2147483648});
            txtTop.Name = "txtTop";
            txtTop.Size = new System.Drawing.Size(45, 21);
            txtTop.TabIndex = 9;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(221, 29);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(29, 12);
            label4.TabIndex = 5;
            label4.Text = "毫米";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(96, 29);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(29, 12);
            label3.TabIndex = 7;
            label3.Text = "毫米";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            label1.Location = new System.Drawing.Point(136, 29);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(35, 12);
            label1.TabIndex = 3;
            label1.Text = "左 移";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            label2.Location = new System.Drawing.Point(9, 29);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(35, 12);
            label2.TabIndex = 4;
            label2.Text = "上 移";
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(lstPrinter);
            groupBox2.Controls.Add(label5);
            groupBox2.Location = new System.Drawing.Point(15, 13);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(260, 55);
            groupBox2.TabIndex = 0;
            groupBox2.TabStop = false;
            groupBox2.Text = "快递单打印机";
            // 
            // lstPrinter
            // 
            lstPrinter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            lstPrinter.FormattingEnabled = true;
            lstPrinter.Location = new System.Drawing.Point(54, 21);
            lstPrinter.Name = "lstPrinter";
            lstPrinter.Size = new System.Drawing.Size(195, 20);
            lstPrinter.TabIndex = 0;
            lstPrinter.SelectedIndexChanged += new EventHandler(lstPrinter_SelectedIndexChanged);
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            label5.Location = new System.Drawing.Point(10, 25);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(41, 12);
            label5.TabIndex = 4;
            label5.Text = "请选择";
            // 
            // DlgPrinterOffset
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(287, 211);
            this.Controls.Add(groupBox2);
            this.Controls.Add(groupBox1);
            this.Controls.Add(pnlButtonBar);
            Icon = Evmenia.DranoNo.Windows.Properties.Resources.app;
            MaximizeBox = false;
            MinimizeBox = false;
            this.Name = "DlgPrinterOffset";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "打印机偏移校准";
            Load += new EventHandler(DlgPrinterOffset_Load);
            pnlButtonBar.ResumeLayout(false);
            pnlButtonBar.PerformLayout();
            flowLayoutPanel1.ResumeLayout(false);
            flowLayoutPanel1.PerformLayout();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(txtLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtTop)).EndInit();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }

        private void BindData(string defName)
        {
            // Fallback order is the caller's name, then UserSetting.DefaultPrinter, then the
            // system default printer read from a new PrintDocument.
            if (defName == null || defName.Length <= 0)
            {
                defName = UserSetting.DefaultPrinter;
                if (defName.Length <= 0)
                {
                    System.Drawing.Printing.PrintDocument pd = new System.Drawing.Printing.PrintDocument();
                    defName = pd.PrinterSettings.PrinterName;
                }
            }
            lstPrinter.Items.Clear();
            try
            {
                for (int i = 0; i < System.Drawing.Printing.PrinterSettings.InstalledPrinters.Count; ++i)
                {
                    string strItem = System.Drawing.Printing.PrinterSettings.InstalledPrinters[i];
                    lstPrinter.Items.Add(strItem);
                    // Setting SelectedIndex raises SelectedIndexChanged, so the spin boxes receive
                    // the matching printer's offset during construction. If no name matches,
                    // nothing is selected and OK refuses to save.
                    if (strItem.Equals(defName))
                    {
                        lstPrinter.SelectedIndex = i;
                    }
                }
            }
            catch (System.ComponentModel.Win32Exception err)
            {
                Utility.WriteLine(err.ToString());
                MessageBox.Show("没有可用打印机：" + err.Message);
            }
        }

        private void DlgPrinterOffset_Load(object sender, EventArgs e)
        {
           
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (lstPrinter.SelectedItem == null)
            {
                MessageBox.Show("操作失败，无可用打印机");
                return;
            }
            if (txtTop.Text.Length <= 0)
            {
                txtTop.Focus();
                MessageBox.Show("请填写上偏移量");
                return;
            }
            if (txtLeft.Text.Length <= 0)
            {
                txtLeft.Focus();
                MessageBox.Show("请填写左偏移量");
                return;
            }
            string defName = lstPrinter.SelectedItem.ToString();
            // Example: txtLeft 25 and txtTop -5 store X = 2.5 and Y = -0.5.
            System.Drawing.PointF ptPrinter = new System.Drawing.PointF()
            {
                X = ((float)txtLeft.Value) / 10.0f,
                Y = ((float)txtTop.Value) / 10.0f
            };
            // Overwrites an existing entry or adds a new one, so each printer name keeps a single
            // offset.
            if (UserSetting.ExpressExcursionSet.ContainsKey(defName))
            {
                UserSetting.ExpressExcursionSet[defName] = ptPrinter;
            }
            else
            {
                UserSetting.ExpressExcursionSet.Add(defName, ptPrinter);
            }
            UserSetting.Save();
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        private void lstPrinter_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reverses the division in btnOK_Click: a stored 2.5 shows as 25.
            txtLeft.Value = ((decimal)UserSetting.ExpressExcursionLeft(lstPrinter.SelectedItem.ToString()) * 10);
            txtTop.Value = ((decimal)UserSetting.ExpressExcursionTop(lstPrinter.SelectedItem.ToString()) * 10);
        }
    }
}
