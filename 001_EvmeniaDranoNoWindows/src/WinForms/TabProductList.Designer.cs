namespace Evmenia.DranoNo.Windows.WinForms
{
    partial class TabProductList
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.grdProducts = new System.Windows.Forms.DataGridView();
            this.colCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBrand = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colModel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCost = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPrice1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPrice2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSkuCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStock = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colEnable = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.treeCategory = new System.Windows.Forms.TreeView();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnAdd = new System.Windows.Forms.ToolStripButton();
            this.btnCopy = new System.Windows.Forms.ToolStripButton();
            this.btnEdit = new System.Windows.Forms.ToolStripButton();
            this.btnView = new System.Windows.Forms.ToolStripButton();
            this.btnBindTaobao = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnBack = new System.Windows.Forms.ToolStripButton();
            this.btnRefresh = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // grdProducts
            // 
            this.grdProducts.AllowUserToAddRows = false;
            this.grdProducts.AllowUserToDeleteRows = false;
            this.grdProducts.BackgroundColor = System.Drawing.Color.White;
            this.grdProducts.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdProducts.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCode,
            this.colName,
            this.colBrand,
            this.colModel,
            this.colUnit,
            this.colCost,
            this.colPrice1,
            this.colPrice2,
            this.colSkuCount,
            this.colStock,
            this.colEnable});
            this.grdProducts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdProducts.MultiSelect = false;
            this.grdProducts.ReadOnly = true;
            this.grdProducts.RowHeadersVisible = false;
            this.grdProducts.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdProducts.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdProducts_CellDoubleClick);
            this.grdProducts.Name = "grdProducts";
            // 
            // colCode
            // 
            this.colCode.HeaderText = "编码";
            this.colCode.Width = 90;
            this.colCode.Name = "colCode";
            // 
            // colName
            // 
            this.colName.HeaderText = "名称";
            this.colName.Width = 180;
            this.colName.Name = "colName";
            // 
            // colBrand
            // 
            this.colBrand.HeaderText = "品牌";
            this.colBrand.Width = 80;
            this.colBrand.Name = "colBrand";
            // 
            // colModel
            // 
            this.colModel.HeaderText = "型号";
            this.colModel.Width = 80;
            this.colModel.Name = "colModel";
            // 
            // colUnit
            // 
            this.colUnit.HeaderText = "单位";
            this.colUnit.Width = 50;
            this.colUnit.Name = "colUnit";
            // 
            // colCost
            // 
            this.colCost.HeaderText = "成本价";
            this.colCost.Width = 70;
            this.colCost.Name = "colCost";
            // 
            // colPrice1
            // 
            this.colPrice1.HeaderText = "售价1";
            this.colPrice1.Width = 70;
            this.colPrice1.Name = "colPrice1";
            // 
            // colPrice2
            // 
            this.colPrice2.HeaderText = "售价2";
            this.colPrice2.Width = 70;
            this.colPrice2.Name = "colPrice2";
            // 
            // colSkuCount
            // 
            this.colSkuCount.HeaderText = "SKU数";
            this.colSkuCount.Width = 55;
            this.colSkuCount.Name = "colSkuCount";
            // 
            // colStock
            // 
            this.colStock.HeaderText = "库存";
            this.colStock.Width = 60;
            this.colStock.Name = "colStock";
            // 
            // colEnable
            // 
            this.colEnable.HeaderText = "状态";
            this.colEnable.Width = 50;
            this.colEnable.Name = "colEnable";
            // 
            // treeCategory
            // 
            this.treeCategory.Dock = System.Windows.Forms.DockStyle.Left;
            this.treeCategory.HideSelection = false;
            this.treeCategory.Width = 180;
            this.treeCategory.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeCategory_AfterSelect);
            this.treeCategory.Name = "treeCategory";
            // 
            // toolStrip1
            // 
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnAdd,
            this.btnCopy,
            this.btnEdit,
            this.btnView,
            this.btnBindTaobao,
            this.toolStripSeparator1,
            this.btnBack,
            this.btnRefresh});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Text = "工具栏";
            this.toolStrip1.Name = "toolStrip1";
            // 
            // btnAdd
            // 
            this.btnAdd.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.icon_Add;
            this.btnAdd.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAdd.Margin = new System.Windows.Forms.Padding(5, 1, 5, 2);
            this.btnAdd.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.btnAdd.Text = "新增(&A)";
            this.btnAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnAdd.ToolTipText = "新增产品";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            this.btnAdd.Name = "btnAdd";
            // 
            // btnCopy
            // 
            this.btnCopy.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.btn_add16;
            this.btnCopy.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCopy.Margin = new System.Windows.Forms.Padding(5, 1, 5, 2);
            this.btnCopy.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.btnCopy.Text = "复制(&C)";
            this.btnCopy.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnCopy.ToolTipText = "以选中产品为底稿新增";
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            this.btnCopy.Name = "btnCopy";
            // 
            // btnEdit
            // 
            this.btnEdit.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.icon_edit_notes;
            this.btnEdit.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnEdit.Margin = new System.Windows.Forms.Padding(5, 1, 5, 2);
            this.btnEdit.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.btnEdit.Text = "编辑(&E)";
            this.btnEdit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnEdit.ToolTipText = "编辑选中产品";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            this.btnEdit.Name = "btnEdit";
            // 
            // btnView
            // 
            this.btnView.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.icon_detail;
            this.btnView.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnView.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnView.Margin = new System.Windows.Forms.Padding(5, 1, 5, 2);
            this.btnView.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.btnView.Text = "查看(&V)";
            this.btnView.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnView.ToolTipText = "查看选中产品";
            this.btnView.Click += new System.EventHandler(this.btnView_Click);
            this.btnView.Name = "btnView";
            // 
            // btnBindTaobao
            // 
            this.btnBindTaobao.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.icon_taobao;
            this.btnBindTaobao.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnBindTaobao.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnBindTaobao.Margin = new System.Windows.Forms.Padding(5, 1, 5, 2);
            this.btnBindTaobao.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.btnBindTaobao.Text = "绑定淘宝宝贝";
            this.btnBindTaobao.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnBindTaobao.ToolTipText = "把选中产品绑定到淘宝宝贝";
            this.btnBindTaobao.Click += new System.EventHandler(this.btnBindTaobao_Click);
            this.btnBindTaobao.Name = "btnBindTaobao";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // btnBack
            // 
            this.btnBack.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.icon_Previous;
            this.btnBack.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnBack.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnBack.Margin = new System.Windows.Forms.Padding(5, 1, 5, 2);
            this.btnBack.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.btnBack.Text = "返回(&B)";
            this.btnBack.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnBack.ToolTipText = "返回主界面";
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            this.btnBack.Name = "btnBack";
            // 
            // btnRefresh
            // 
            this.btnRefresh.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.icon_Refresh_32;
            this.btnRefresh.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRefresh.Margin = new System.Windows.Forms.Padding(5, 1, 5, 2);
            this.btnRefresh.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.btnRefresh.Text = "刷新(&R)";
            this.btnRefresh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnRefresh.ToolTipText = "刷新数据";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            this.btnRefresh.Name = "btnRefresh";
            // 
            // TabProductList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grdProducts);
            this.Controls.Add(this.treeCategory);
            this.Controls.Add(this.toolStrip1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Size = new System.Drawing.Size(765, 488);
            this.Name = "TabProductList";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.DataGridView grdProducts;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBrand;
        private System.Windows.Forms.DataGridViewTextBoxColumn colModel;
        private System.Windows.Forms.DataGridViewTextBoxColumn colUnit;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCost;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPrice1;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPrice2;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSkuCount;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStock;
        private System.Windows.Forms.DataGridViewTextBoxColumn colEnable;
        private System.Windows.Forms.TreeView treeCategory;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnAdd;
        private System.Windows.Forms.ToolStripButton btnCopy;
        private System.Windows.Forms.ToolStripButton btnEdit;
        private System.Windows.Forms.ToolStripButton btnView;
        private System.Windows.Forms.ToolStripButton btnBindTaobao;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton btnBack;
        private System.Windows.Forms.ToolStripButton btnRefresh;
    }
}
