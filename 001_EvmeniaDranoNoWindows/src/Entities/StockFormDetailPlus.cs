namespace Evmenia.DranoNo.Windows.Entities
{
    public class StockFormDetailPlus: Evmenia.DranoNo.DataProviders.Entities.StockFormDetail
    {
        /// <summary>
        /// Defaults to empty, so it reads as "" until set.
        /// </summary>
        private string productCode = string.Empty;
        public string ProductCode
        {
            get
            {
                return this.productCode;
            }
            set
            {
                this.productCode = value;
            }
        }

        /// <summary>
        /// Defaults to empty, so it reads as "" until set.
        /// </summary>
        private string model = string.Empty;
        public string Model
        {
            get
            {
                return this.model;
            }
            set
            {
                this.model = value;
            }
        }

        /// <summary>
        /// Defaults to empty, so it reads as "" until set.
        /// </summary>
        private string unit = string.Empty;
        public string Unit
        {
            get
            {
                return this.unit;
            }
            set
            {
                this.unit= value;
            }
        }
    }
}
