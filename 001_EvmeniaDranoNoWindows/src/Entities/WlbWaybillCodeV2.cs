/*
 * Holds one waybill record as a set of independent read-write properties, each backed by a private
 * field with no validation or side effects. Callers fill the object by assigning properties in any
 * order and read them back unchanged. Some fields start with explicit defaults, so a new instance
 * has known values before anything is assigned.
 */
using System;
using System.Web;
using Newtonsoft.Json;

namespace Evmenia.DranoNo.Windows.Entities
{
    /// <summary>
    /// Has no constructor beyond the default, so every property is set after creation, and nothing
    /// ties one field to another; for example, WaybillCode and OrderId are not checked against each
    /// other.
    /// </summary>
    public class WlbWaybillCodeV2
    {
        private int recordId;

        public int RecordId
        {
            get { return recordId; }
            set { recordId = value; }
        }
        /// <summary>
        /// Stored and returned exactly as given; the code attaches no format or meaning to this
        /// value.
        /// </summary>
        private string cp;

        public string CP
        {
            get { return cp; }
            set { cp = value; }
        }
        private string waybillCode;

        public string WaybillCode
        {
            get { return waybillCode; }
            set { waybillCode = value; }
        }
        private string sellerNick;

        public string SellerNick
        {
            get { return sellerNick; }
            set { sellerNick = value; }
        }
        private string orderId;

        public string OrderId
        {
            get { return orderId; }
            set { orderId = value; }
        }
        private string branch;

        public string Branch
        {
            get { return branch; }
            set { branch = value; }
        }
        private string productType;

        public string ProductType
        {
            get { return productType; }
            set { productType = value; }
        }
        private string shippingCode;

        public string ShippingCode
        {
            get { return shippingCode; }
            set { shippingCode = value; }
        }
        private string shippingName;

        public string ShippingName
        {
            get { return shippingName; }
            set { shippingName = value; }
        }
        private string consigneeCode;

        public string ConsigneeCode
        {
            get { return consigneeCode; }
            set { consigneeCode = value; }
        }
        private string consigneeName;

        public string ConsigneeName
        {
            get { return consigneeName; }
            set { consigneeName = value; }
        }
        private string shortAddress;

        public string ShortAddress
        {
            get { return shortAddress; }
            set { shortAddress = value; }
        }
        /// <summary>
        /// The four address parts start as empty strings rather than null, so reading Province,
        /// City, Town or Address on a new instance gives "" until assigned. Other text fields, such
        /// as ShortAddress, start as null.
        /// </summary>
        private string province = string.Empty;

        public string Province
        {
            get { return province; }
            set { province = value; }
        }
        private string city = string.Empty;

        public string City
        {
            get { return city; }
            set { city = value; }
        }
        private string town = string.Empty;

        public string Town
        {
            get { return town; }
            set { town = value; }
        }
        private string address = string.Empty;

        public string Address
        {
            get { return address; }
            set { address = value; }
        }
        /// <summary>
        /// Starts at zero; the class defines no other status values and accepts any int.
        /// </summary>
        private int status = 0;

        public int Status
        {
            get { return status; }
            set { status = value; }
        }
        /// <summary>
        /// DateTime cannot be null, so Created and Printed both start at DateTime.MinValue until a
        /// real time is assigned.
        /// </summary>
        private DateTime created = DateTime.MinValue;

        public DateTime Created
        {
            get { return created; }
            set { created = value; }
        }
        private DateTime printed = DateTime.MinValue;

        public DateTime Printed
        {
            get { return printed; }
            set { printed = value; }
        }
        /// <summary>
        /// Weight and Freight start at zero and accept any decimal, including negatives.
        /// </summary>
        private decimal weight = 0;

        public decimal Weight
        {
            get { return weight; }
            set { weight = value; }
        }
        private decimal freight = 0;

        public decimal Freight
        {
            get { return freight; }
            set { freight = value; }
        }
        /// <summary>
        /// PackageId starts as an empty string, while the two package center fields below start as
        /// null, so a check for "no value" must treat them differently.
        /// </summary>
        private string package_id = string.Empty;

        public string PackageId
        {
            get { return package_id; }
            set { package_id = value; }
        }
        private string package_center_code = null;

        public string PackageCenterCode
        {
            get { return package_center_code; }
            set { package_center_code = value; }
        }
        private string package_center_name = null;

        public string PackageCenterName
        {
            get { return package_center_name; }
            set { package_center_name = value; }
        }
    }
}
