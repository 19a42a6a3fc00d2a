/*
 * Extends a SaleProfit record with a product code so both can be handled together; the copying
 * constructor fills it from an existing SaleProfit.
 */
using Evmenia.DranoNo.DataProviders.Entities;

namespace Evmenia.DranoNo.Windows.WinForms
{
    class SaleProfitPlus : SaleProfit
    {
        private string productCode;

        public string ProductCode
        {
            get { return productCode; }
            set { productCode = value; }
        }

        public SaleProfitPlus()
        {}

        /// <summary>
        /// Copies the ten listed values from sp one by one; ProductCode is left unset and stays
        /// null until assigned.
        /// </summary>
        public SaleProfitPlus(SaleProfit sp)
        {
            ProductId = sp.ProductId;
            Product = sp.Product;
            Freight = sp.Freight;
            GrossProfit = sp.GrossProfit;
            GrossProfitRate = sp.GrossProfitRate;
            Profit = sp.Profit;
            Taxes = sp.Taxes;
            TotalCost = sp.TotalCost;
            TotalMoney = sp.TotalMoney;
            TotalNum = sp.TotalNum;
        }
    }
}
