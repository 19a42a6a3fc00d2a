using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Evmenia.DranoNo.Components.Enumerations;
using Evmenia.DranoNo.DataProviders.Entities;
using Evmenia.DranoNo.Windows.WinForms.PropertyControl;

namespace Evmenia.DranoNo.Windows.WinForms
{
    /// <summary>
    /// 用户资料窗口的基类（新增、编辑）：资料输入框与按模块分组的操作权限
    /// </summary>
    public partial class FrmUserBasic : Form
    {
        /// <summary>
        /// 编辑中的用户，新增时在保存成功后才有
        /// </summary>
        public Users user;

        public FrmUserBasic()
        {
            InitializeComponent();
            BindProps();
        }

        public FrmUserBasic(Users user)
        {
            this.user = user;
            InitializeComponent();
            // 编辑时用户名与密码不可改，密码由“重置密码”修改
            txtName.ReadOnly = true;
            txtPassword.ReadOnly = true;
            btnRePWD.Visible = true;
            BindProps();
        }

        /// <summary>
        /// 每个模块一行：Controls[0] 为模块名，Controls[1] 为该模块操作权限的复选组（选项值为操作代码）
        /// </summary>
        private void BindProps()
        {
            if (AppCache.ModuleList == null)
            {
                return;
            }
            int top = 0;
            foreach (Module module in AppCache.ModuleList)
            {
                Panel pnl = new Panel();
                pnl.Top = top;
                pnl.Width = pnlProps.ClientSize.Width - SystemInformation.VerticalScrollBarWidth;
                Label lab = new Label();
                lab.Text = module.Name + "：";
                lab.Width = 80;
                lab.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                pnl.Controls.Add(lab);

                List<Option> options = new List<Option>();
                foreach (Option o in module.Operations ?? new List<Option>())
                {
                    Option option = new Option(o.Value, o.Text);
                    option.Selected = user != null && user.OperationIds != null && user.OperationIds.Contains(int.Parse(o.Value));
                    options.Add(option);
                }
                CustomProperty property = new CustomProperty();
                property.Name = module.Name;
                property.InputMode = InputMode.CHECKBOX_GROUP;
                property.Options = options;
                PropertyHolder ph = new PropertyHolder();
                ph.Left = lab.Width;
                ph.Width = pnl.Width - lab.Width;
                ph.ReadOnly = true;
                pnl.Controls.Add(ph);
                ph.BindData = property;

                pnl.Height = Math.Max(ph.Height, lab.Height) + 6;
                pnlProps.Controls.Add(pnl);
                top += pnl.Height;
            }
        }

        protected virtual void btnOK_Click(object sender, EventArgs e)
        {
        }

        protected virtual void btnRePWD_Click(object sender, EventArgs e)
        {
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
