/*
 * Holds the values of one stock form for printing: header text, an inbound/outbound type code,
 * totals, charges and a list of detail lines. Every property just reads or writes its own private
 * field, with no checks and no calculation. An instance therefore carries only what callers
 * assign.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Evmenia.DranoNo.Windows.Entities
{
    public class StockFormForPrint
    {
        /// <summary>
        /// A new instance reports IOType as 1, not 0, until a caller assigns another value.
        /// </summary>
        private int ioType = 1;
        private int formType = 0;
        private string title;
        private string createDate;
        private string targetHouseWare;
        private string oldHouseWare;
        private string company;
        private string master;
        /// <summary>
        /// Num and Money are stored as assigned; nothing here totals them from Items.
        /// </summary>
        private double num;
        private double money;
        /// <summary>
        /// The trailing underscore is needed because operator is a C# keyword and cannot be a plain
        /// identifier.
        /// </summary>
        private string operator_;
        private string code;
        private string note;
        /// <summary>
        /// These explicit zeros equal the default for double. TaxMoney is not derived from TaxRate
        /// and Money; each value is kept separately.
        /// </summary>
        private double taxRate = 0;
        private double taxMoney = 0;
        private double freight = 0;
        private double discount = 0;
        private string logisticsCompany;
        private string orderSource;
        /// <summary>
        /// Starts as null, not an empty list, so code reading Items from a fresh instance must
        /// handle null.
        /// </summary>
        List<StockFormDetailPlus> items = null;

        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        public string CreateDate
        {
            get { return createDate; }
            set { createDate = value; }
        }

        public string TargetHouseWare
        {
            get { return targetHouseWare; }
            set { targetHouseWare = value; }
        }

        public string OldHouseWare
        {
            get { return oldHouseWare; }
            set { oldHouseWare = value; }
        }

        public string Company
        {
            get { return company; }
            set { company = value; }
        }

        public string Master
        {
            get { return master; }
            set { master = value; }
        }

        public double Num
        {
            get { return num; }
            set { num = value; }
        }

        public double Money
        {
            get { return money; }
            set { money = value; }
        }

        public string Operator
        {
            get { return operator_; }
            set { operator_ = value; }
        }

        public string Code
        {
            get { return code; }
            set { code = value; }
        }

        public string Note
        {
            get { return note; }
            set { note = value; }
        }

        public int IOType
        {
            get { return ioType; }
            set { ioType = value; }
        }

        public int FormType
        {
            get { return formType; }
            set { formType = value; }
        }

        public double TaxRate
        {
            get { return taxRate; }
            set { taxRate = value; }
        }

        public double TaxMoney
        {
            get { return taxMoney; }
            set { taxMoney = value; }
        }

        public double Freight
        {
            get { return freight; }
            set { freight = value; }
        }

        public double Discount
        {
            get { return discount; }
            set { discount = value; }
        }

        public string LogisticsCompany
        {
            get { return logisticsCompany; }
            set { logisticsCompany = value; }
        }

        public string OrderSource
        {
            get { return orderSource; }
            set { orderSource = value; }
        }

        /// <summary>
        /// The setter keeps the caller's list reference, so later changes made through that
        /// reference also appear here.
        /// </summary>
        public List<StockFormDetailPlus> Items
        {
            get { return items; }
            set { items = value; }
        }
    }
}
