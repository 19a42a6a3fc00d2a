/*
 * Holds one record that pairs a trade id with a company code, an express code, and seller and
 * buyer nicks. Each property only reads or writes its backing field, with no checks, so null or
 * any text passes straight through.
 */
namespace Evmenia.DranoNo.Windows.Entities
{
    public class TBTradeExpressInfo
    {
        #region Model

        /// <summary>
        /// Tid is the only numeric field; it is 0 until it is set.
        /// </summary>
        private long _tid;
        private string _companycode;
        private string _expresscode;
        private string _sellernick;
        private string _buyernick;
        private string _created;
        private string _modified;

        public long Tid
        {
            set { _tid = value; }
            get { return _tid; }
        }

        public string CompanyCode
        {
            set { _companycode = value; }
            get { return _companycode; }
        }

        public string ExpressCode
        {
            set { _expresscode = value; }
            get { return _expresscode; }
        }

        public string SellerNick
        {
            set { _sellernick = value; }
            get { return _sellernick; }
        }

        public string BuyerNick
        {
            set { _buyernick = value; }
            get { return _buyernick; }
        }

        /// <summary>
        /// Created and Modified are kept as text, not DateTime, so no parsing or format check
        /// happens here and callers decide the format.
        /// </summary>
        public string Created
        {
            set { _created = value; }
            get { return _created; }
        }

        public string Modified
        {
            set { _modified = value; }
            get { return _modified; }
        }
        #endregion Model
    }
}
