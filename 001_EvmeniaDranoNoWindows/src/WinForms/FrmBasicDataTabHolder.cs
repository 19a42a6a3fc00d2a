/*
 * Hosts the basic-data editors for categories, products, component products and brands as pages of
 * one tab control. Each page's editor control is created only when that page is first selected,
 * and only if the user passes a permission check. The form's title follows the selected tab's
 * text. The owning Main form is handed to every editor and is asked to show its previous form when
 * this one closes. After constructing the form, call BindData to open the requested tab.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Evmenia.DranoNo.Windows.WinForms
{
    public class FrmBasicDataTabHolder : Form
    {
        /// <summary>
        /// Owning main form; it is passed to each editor control and receives ShowLastForm when
        /// this form closes.
        /// </summary>
        private Main parent;

        private TabControl tabHolder;
        private TabPage tabCategory;
        private TabPage tabProduct;
        private TabPage tabBrand;
        private TabPage tabComponent;

        public string CurrentTabName
        {
            get { return currentTabName; }
            set { currentTabName = value; }
        }
        /// <summary>
        /// Name of the tab page that BindData selects. It must match one of the page Name values
        /// set in InitializeComponent.
        /// </summary>
        private string currentTabName = "tabProduct";

        private IContainer components = null;

        /// <summary>
        /// A null tab name falls back to the product page, so BindData never passes null to
        /// SelectTab.
        /// </summary>
        public FrmBasicDataTabHolder(Main parentForm,string defaultTabName)
        {
            parent = parentForm;
            CurrentTabName = defaultTabName;
            if (CurrentTabName == null)
            {
                CurrentTabName = "tabProduct";
            }
            InitializeComponent();
        }

        public FrmBasicDataTabHolder(Main parentForm)
        {
            parent = parentForm;
            CurrentTabName = "tabProduct";

            InitializeComponent();
        }

        /// <summary>
        /// Runs the selection handler directly as well as selecting the tab. This makes sure the
        /// page content is built even when SelectTab leaves the index unchanged, for example when
        /// the product page is already at index 0. The Controls.Count guards stop a repeated call
        /// from adding a second editor.
        /// </summary>
        public void BindData()
        {
            tabHolder.SelectTab(CurrentTabName);
            tabHolder_SelectedIndexChanged(null, null);
        }

        private void FrmBasicDataTabHolder_Load(object sender, EventArgs e)
        {
            Utility.WriteLine("FrmBasicDataTabHolder_Load:" + CurrentTabName);
        }

        private void FrmBasicDataTabHolder_FormClosed(object sender, FormClosedEventArgs e)
        {
            parent.ShowLastForm();
        }

        private void tabHolder_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The title is set before the permission check, so a denied page still shows its title
            // while its content stays empty.
            this.Text = tabHolder.SelectedTab.Text + "管理";
            switch (tabHolder.SelectedTab.Name)
            {
                case "tabCategory":
                    if (!Utility.CheckOperation(1102))
                    {
                        MessageBox.Show("缺乏操作权限");
                        return;
                    }
                    // Lazy creation happens only while the page has no child controls. Later
                    // selections reuse the existing editor.
                    if (tabCategory.Controls.Count <= 0)
                    {
                        // This local shadows the tabCategory field, so the next line needs "this."
                        // to reach the TabPage.
                        TabProductCategory tabCategory = new TabProductCategory(parent);
                        this.tabCategory.Controls.Add(tabCategory);
                        tabCategory.Dock = System.Windows.Forms.DockStyle.Fill;
                    }
                    break;
                case "tabBrand":
                    if (!Utility.CheckOperation(1103))
                    {
                        MessageBox.Show("缺乏操作权限");
                        return;
                    }
                    if (tabBrand.Controls.Count <= 0)
                    {
                        TabBrandCategory tabBrand = new TabBrandCategory(parent);
                        this.tabBrand.Controls.Add(tabBrand);
                        tabBrand.Dock = System.Windows.Forms.DockStyle.Fill;
                    }
                    break;
                case "tabProduct":
                    if (!Utility.CheckOperation(1104))
                    {
                        MessageBox.Show("缺乏操作权限");
                        return;
                    }
                    if (tabProduct.Controls.Count <= 0)
                    {
                        TabProductList tabProduct = new TabProductList(parent);
                        // Gives the product editor a fixed control name; the category and brand
                        // editors get none.
                        tabProduct.Name = "ctlProduct";
                        this.tabProduct.Controls.Add(tabProduct);
                        tabProduct.Dock = System.Windows.Forms.DockStyle.Fill;
                    }
                    break;
                // The component page is checked with the same operation code as the product page.
                case "tabComponent":
                    if (!Utility.CheckOperation(1104))
                    {
                        MessageBox.Show("缺乏操作权限");
                        return;
                    }
                    if (tabComponent.Controls.Count <= 0)
                    {
                        TabComponentList tabProduct = new TabComponentList(parent);
                        tabProduct.Name = "ctlComponent";
                        this.tabComponent.Controls.Add(tabProduct);
                        tabProduct.Dock = System.Windows.Forms.DockStyle.Fill;
                    }
                    break;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tabHolder = new System.Windows.Forms.TabControl();
            this.tabProduct = new System.Windows.Forms.TabPage();
            this.tabComponent = new System.Windows.Forms.TabPage();
            this.tabCategory = new System.Windows.Forms.TabPage();
            this.tabBrand = new System.Windows.Forms.TabPage();
            this.tabHolder.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabHolder
            // 
            this.tabHolder.Controls.Add(this.tabProduct);
            this.tabHolder.Controls.Add(this.tabComponent);
            this.tabHolder.Controls.Add(this.tabCategory);
            this.tabHolder.Controls.Add(this.tabBrand);
            this.tabHolder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabHolder.Location = new System.Drawing.Point(6, 6);
            this.tabHolder.Name = "tabHolder";
            this.tabHolder.SelectedIndex = 0;
            this.tabHolder.Size = new System.Drawing.Size(649, 397);
            this.tabHolder.TabIndex = 0;
            this.tabHolder.SelectedIndexChanged += new System.EventHandler(this.tabHolder_SelectedIndexChanged);
            // 
            // tabProduct
            // 
            this.tabProduct.Location = new System.Drawing.Point(4, 22);
            this.tabProduct.Name = "tabProduct";
            this.tabProduct.Size = new System.Drawing.Size(641, 371);
            this.tabProduct.TabIndex = 1;
            this.tabProduct.Text = "产品资料";
            this.tabProduct.UseVisualStyleBackColor = true;
            // 
            // tabComponent
            // 
            this.tabComponent.Location = new System.Drawing.Point(4, 22);
            this.tabComponent.Name = "tabComponent";
            this.tabComponent.Size = new System.Drawing.Size(641, 371);
            this.tabComponent.TabIndex = 3;
            this.tabComponent.Text = "组合产品";
            this.tabComponent.UseVisualStyleBackColor = true;
            // 
            // tabCategory
            // 
            this.tabCategory.Location = new System.Drawing.Point(4, 22);
            this.tabCategory.Name = "tabCategory";
            this.tabCategory.Size = new System.Drawing.Size(641, 371);
            this.tabCategory.TabIndex = 0;
            this.tabCategory.Text = "产品类别";
            this.tabCategory.UseVisualStyleBackColor = true;
            // 
            // tabBrand
            // 
            this.tabBrand.Location = new System.Drawing.Point(4, 22);
            this.tabBrand.Name = "tabBrand";
            this.tabBrand.Size = new System.Drawing.Size(641, 371);
            this.tabBrand.TabIndex = 2;
            this.tabBrand.Text = "品牌目录";
            this.tabBrand.UseVisualStyleBackColor = true;
            // 
            // FrmBasicDataTabHolder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(661, 409);
            this.Controls.Add(this.tabHolder);
            this.Icon = Evmenia.DranoNo.Windows.Properties.Resources.app;
            this.Name = "FrmBasicDataTabHolder";
            this.Padding = new System.Windows.Forms.Padding(6);
            this.Text = "FrmBasicDataTabHolder";
            this.Load += new System.EventHandler(this.FrmBasicDataTabHolder_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmBasicDataTabHolder_FormClosed);
            this.tabHolder.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
