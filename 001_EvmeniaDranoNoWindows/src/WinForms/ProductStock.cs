using System;

using Evmenia.DranoNo.DataProviders.Entities;

namespace Evmenia.DranoNo.Windows.WinForms
{
    /// <summary>
    /// 商品、商品出库、商品入库，商品库存盘点
    /// </summary>
    public class ProductStock : Evmenia.DranoNo.DataProviders.Entities.Product
    {
        /// <summary>
        /// 仓库1库存
        /// </summary>
        public double Stock1
        {
            // Plain field access with no validation: negative or fractional quantities are kept as
            // given.
            get { return stock1; }
            set { stock1 = value; }
        }

        /// <summary>
        /// 仓库2库存
        /// </summary>
        public double Stock2
        {
            get { return stock2; }
            set { stock2 = value; }
        }

        /// <summary>
        /// 仓库3库存
        /// </summary>
        public double Stock3
        {
            get { return stock3; }
            set { stock3 = value; }
        }

        /// <summary>
        /// 仓库4库存
        /// </summary>
        public double Stock4
        {
            get { return stock4; }
            set { stock4 = value; }
        }

        /// <summary>
        /// 仓库5库存
        /// </summary>
        public double Stock5
        {
            get { return stock5; }
            set { stock5 = value; }
        }

        /// <summary>
        /// 仓库6库存
        /// </summary>
        public double Stock6
        {
            get { return stock6; }
            set { stock6 = value; }
        }

        /// <summary>
        /// 仓库7库存
        /// </summary>
        public double Stock7
        {
            get { return stock7; }
            set { stock7 = value; }
        }

        /// <summary>
        /// 仓库8库存
        /// </summary>
        public double Stock8
        {
            get { return stock8; }
            set { stock8 = value; }
        }

        /// <summary>
        /// 仓库9库存
        /// </summary>
        public double Stock9
        {
            get { return stock9; }
            set { stock9 = value; }
        }

        /// <summary>
        /// 仓库10库存
        /// </summary>
        public double Stock10
        {
            get { return stock10; }
            set { stock10 = value; }
        }

        /// <summary>
        /// All ten quantities start at 0 for a newly constructed instance.
        /// </summary>
        private double stock1 = 0;
        private double stock2 = 0;
        private double stock3 = 0;
        private double stock4 = 0;
        private double stock5 = 0;
        private double stock6 = 0;
        private double stock7 = 0;
        private double stock8 = 0;
        private double stock9 = 0;
        private double stock10 = 0;

        /// <summary>
        /// 商品库存初始化构造函数
        /// </summary>
        public ProductStock()
        {
        }

        /// <summary>
        /// 动态访问属性
        /// </summary>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        public object this[string propertyName]
        {
            get
            {
                // A null name throws NullReferenceException at ToLower. Only "stock1" to "stock10"
                // are recognised, and properties inherited from Product are not reachable through
                // this indexer.
                switch (propertyName.ToLower())
                {
                    case "stock1":
                        // Returns the double boxed as object, so callers must unbox or convert it.
                        return this.Stock1;
                    case "stock2":
                        return this.Stock2;
                    case "stock3":
                        return this.Stock3;
                    case "stock4":
                        return this.Stock4;
                    case "stock5":
                        return this.Stock5;
                    case "stock6":
                        return this.Stock6;
                    case "stock7":
                        return this.Stock7;
                    case "stock8":
                        return this.Stock8;
                    case "stock9":
                        return this.Stock9;
                    case "stock10":
                        return this.Stock10;
                    default:
                        // Unknown names such as "stock11" yield null rather than 0, which lets
                        // callers tell a missing column from an empty stock.
                        return null;
                }
            }
            set
            {
                switch (propertyName.ToLower())
                {
                    case "stock1":
                        this.Stock1 = Convert.ToDouble(value);
                        break;
                    case "stock2":
                        this.Stock2 = Convert.ToDouble(value);
                        break;
                    case "stock3":
                        this.Stock3 = Convert.ToDouble(value);
                        break;
                    case "stock4":
                        this.Stock4 = Convert.ToDouble(value);
                        break;
                    case "stock5":
                        this.Stock5 = Convert.ToDouble(value);
                        break;
                    case "stock6":
                        this.Stock6 = Convert.ToDouble(value);
                        break;
                    case "stock7":
                        this.Stock7 = Convert.ToDouble(value);
                        break;
                    case "stock8":
                        this.Stock8 = Convert.ToDouble(value);
                        break;
                    case "stock9":
                        this.Stock9 = Convert.ToDouble(value);
                        break;
                    case "stock10":
                        this.Stock10 = Convert.ToDouble(value);
                        break;
                    default:
                        // A write to an unknown name changes nothing and raises no error.
                        break;
                }
            }
        }
    }
}
