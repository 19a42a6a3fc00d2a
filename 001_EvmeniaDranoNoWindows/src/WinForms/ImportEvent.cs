using System;

using System.Data;

namespace Evmenia.DranoNo.Windows.WinForms
{
    /// <summary>
    /// 导入触发事件的参数
    /// 实例化指定导入成功与否
    /// </summary>
    public class ImportEventArgs : EventArgs
    {
        // 导入失败信息
        private string errorMsg;
        // 导入完成后的对象, 例如产品对象 Product, 供应商或客户对象 Partner 等
        private object result;
        //当前的数据行，可以向该行中写入状态信息，例如导入失败信息等
        private DataRow dataRow;

        /// <summary>
        /// 获取或设置操作是否出错，默认为 true
        /// </summary>
        public bool IsError
        {
            set { hadError = value; }
            get { return hadError; }
        }

        /// <summary>
        /// 获取或设置错误信息，默认为 null
        /// </summary>
        public string ErrorMsg
        {
            get { return errorMsg; }
            set { errorMsg = value; }
        }

        /// <summary>
        /// 获取或设置导入完成后的对象, 例如产品对象 Product, 供应商或客户对象 Partner 等。
        /// 默认为 null
        /// </summary>
        public object Result
        {
            get { return result; }
            set { result = value; }
        }

        public DataRow DataRow
        {
            set { dataRow = value; }
            get { return dataRow; }
        }

        // 指定初始值 hadError 为 true, 旨在激发监听方进行检测用
        private bool hadError = true;

        /// <summary>
        /// 初始化一个事件参数实例
        /// </summary>
        public ImportEventArgs()
        {
            result = null;
            ErrorMsg = null;
        }

    }

    /// <summary>
    /// Carries the totals for a whole import run. Success is expected to be no greater than Total,
    /// but nothing here enforces that.
    /// </summary>
    public  class ImportCompletedEventArgs : EventArgs
    {
        private int total = 0;
        private int success = 0;

        public int Total {
            get { return total; }
            set { total = value; }
        }

        public int Success
        {
            get { return success; }
            set { success = value; }
        }
    }

}
