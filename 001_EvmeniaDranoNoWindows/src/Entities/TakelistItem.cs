using Evmenia.DranoNo.DataProviders.Entities;

namespace Evmenia.DranoNo.Windows.Entities
{
    /// <summary>
    /// 采购单项
    /// </summary>
    public class TakelistItem
    {
        /// <summary>
        /// 货品ID
        /// </summary>
        long itemId;

        /// <summary>
        /// 货品ID
        /// </summary>
        public long ItemId
        {
            get { return itemId; }
            set { itemId = value; }
        }
        /// <summary>
        /// 货品名称
        /// </summary>
        string name;

        /// <summary>
        /// 货品名称
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        /// <summary>
        /// 货品编码
        /// </summary>
        string code;

        /// <summary>
        /// 货品编码
        /// </summary>
        public string Code
        {
            get { return code; }
            set { code = value; }
        }
        /// <summary>
        /// Sku编码
        /// </summary>
        string skuId;

        /// <summary>
        /// Sku编码
        /// </summary>
        public string SkuId
        {
            get { return skuId; }
            set { skuId = value; }
        }
        /// <summary>
        /// Sku代码
        /// </summary>
        string skuCode;

        /// <summary>
        /// Sku代码
        /// </summary>
        public string SkuCode
        {
            get { return skuCode; }
            set { skuCode = value; }
        }
        /// <summary>
        /// Sku名称
        /// </summary>
        string skuName;

        /// <summary>
        /// Sku名称
        /// </summary>
        public string SkuName
        {
            get { return skuName; }
            set { skuName = value; }
        }
        /// <summary>
        /// 数量
        /// </summary>
        private double num = 0;

        /// <summary>
        /// 数量
        /// </summary>
        public double Num
        {
            // Quantity is a double, so fractional amounts are kept as they are and not rounded to
            // whole units.
            get { return num; }
            set { num = value; }
        }
        /// <summary>
        /// 库存
        /// </summary>
        private string stock = string.Empty;

        /// <summary>
        /// 库存
        /// </summary>
        public string Stock
        {
            // Stock is held as text and starts as an empty string, so callers that need a number
            // must parse it and deal with the empty case.
            get { return stock; }
            set { stock = value; }
        }
        /// <summary>
        /// 是否分销
        /// </summary>
        private bool isFenxiao = false;

        /// <summary>
        /// 是否分销
        /// </summary>
        public bool IsFenxiao
        {
            get { return isFenxiao; }
            set { isFenxiao = value; }
        }

        string shelf = string.Empty;
        /// <summary>
        /// 货架
        /// </summary>
        public string Shelf
        {
            get
            {
                return shelf;
            }
            set
            {
                shelf = value;
            }
        }

        /// <summary>
        /// Nullable with a default of 0, so a null here can only come from the setter and stays
        /// distinct from a minimum of zero.
        /// </summary>
        private double? minStock = 0.00;

        /// <summary>
        /// 最低库存量
        /// </summary>
        public double? MinStock
        {
            get
            {
                return minStock;
            }
            set
            {
                minStock = value;
            }
        }

        /// <summary>
        /// Stays null until assigned, so readers must check before using the linked product.
        /// </summary>
        Product product = null;

        /// <summary>
        /// 关联货品
        /// </summary>
        public Product Product
        {
            get
            {
                return product;
            }
            set
            {
                product = value;
            }
        }
    }
}
