/*
 * Holds one product line of a stock-out form: a quantity to deduct, the quantity actually
 * deducted, name, code and a list of detail items, each behind a plain get/set property with no
 * checks.
 */
using System.Collections.Generic;

namespace Evmenia.DranoNo.Windows.Entities
{
    /// <summary>
    /// 出库单商品信息
    /// </summary>
    public class TakeProduct
    {
        /// <summary>
        /// 构造商品信息
        /// </summary>
        public TakeProduct() { }

        /// <summary>
        /// 扣除数量
        /// </summary>
        private double num = 0;
        /// <summary>
        /// Num and Stock both start at 0 and are set independently, so nothing here keeps Stock in
        /// line with Num or with Items.
        /// </summary>
        public double Num
        {
            get { return num; }
            set { num = value; }
        }

        /// <summary>
        /// 实际扣除数量
        /// </summary>
        private double stock = 0;
        public double Stock
        {
            get { return stock; }
            set { stock = value; }
        }

        /// <summary>
        /// 商品名称
        /// </summary>
        private string name;
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// 商品编号
        /// </summary>
        private string code;
        public string Code
        {
            get { return code; }
            set { code = value; }
        }

        /// <summary>
        /// 出库单商品项
        /// </summary>
        private List<TakeProductDetail> items = null;
        /// <summary>
        /// Items starts as null rather than an empty list, so a caller must assign a list before
        /// adding to or iterating it.
        /// </summary>
        public List<TakeProductDetail> Items
        {
            get { return items; }
            set { items = value; }
        }
    }
}
