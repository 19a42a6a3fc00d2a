/*
 * Holds one shipment recipient record: a platform id, company code and name, contact details,
 * address parts and carrier. Each value lives in a private field behind a plain property, and a
 * string indexer reaches the same properties by name, so callers can read or fill a record from
 * name-keyed data without naming each property. Clone copies every field into a new instance, so a
 * filled record can serve as a template.
 */
#region 命名空间引用
using System;
#endregion
namespace Evmenia.DranoNo.DataProviders.Entities
{
    /// <summary>
    /// 物流的收件人对象
    /// </summary>
    public class Receiver
    {
        /// <summary>
        /// 交易平台ID
        /// </summary>
        public int SBID
        {
            // SBID is the only non-string value; it starts at 0 and is the one field the indexer
            // setter converts to an integer.
            get { return sBID; }
            set { sBID = value; }
        }

        /// <summary>
        /// 公司编码
        /// </summary>
        public string CompanyId
        {
            get { return companyId; }
            set { companyId = value; }
        }

        /// <summary>
        /// 收件人
        /// </summary>
        public string Name
        {
            // Name is a separate field from ReceiverName, and the indexer keys them apart as
            // "name" and "receivername".
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// 收件人Email
        /// </summary>
        public string Email
        {
            get { return email; }
            set { email = value; }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string Message
        {
            get { return message; }
            set { message = value; }
        }

        /// <summary>
        /// 公司名称
        /// </summary>
        public string CompanyName
        {
            get { return companyName; }
            set { companyName = value; }
        }

        /// <summary>
        /// 收件人姓名
        /// </summary>
        public string ReceiverName
        {
            get { return receiverName; }
            set { receiverName = value; }
        }

        /// <summary>
        /// 收件人移动电话
        /// </summary>
        public string ReceiverMobile
        {
            get { return receiverMobile; }
            set { receiverMobile = value; }
        }

        /// <summary>
        /// 收件人固定电话
        /// </summary>
        public string ReceiverPhone
        {
            get { return receiverPhone; }
            set { receiverPhone = value; }
        }

        /// <summary>
        /// 省份
        /// </summary>
        public string ReceiverState
        {
            get { return receiverState; }
            set { receiverState = value; }
        }

        /// <summary>
        /// 城市
        /// </summary>
        public string ReceiverCity
        {
            get { return receiverCity; }
            set { receiverCity = value; }
        }

        /// <summary>
        /// 区县
        /// </summary>
        public string ReceiverDistrict
        {
            get { return receiverDistrict; }
            set { receiverDistrict = value; }
        }

        /// <summary>
        /// 地址
        /// </summary>
        public string ReceiverAddress
        {
            get { return receiverAddress; }
            set { receiverAddress = value; }
        }

        /// <summary>
        /// 站点
        /// </summary>
        public string ReceiverSite
        {
            get { return receiverSite; }
            set { receiverSite = value; }
        }

        /// <summary>
        /// 邮编
        /// </summary>
        public string ReceiverZip
        {
            get { return receiverZip; }
            set { receiverZip = value; }
        }

        /// <summary>
        /// 承运商
        /// </summary>
        public string ExpressCompany
        {
            get { return expressCompany; }
            set { expressCompany = value; }
        }

        /// <summary>
        /// 承运商编码
        /// </summary>
        public string ExpressCode
        {
            get { return expressCode; }
            set { expressCode = value; }
        }

        /// <summary>
        /// 获取 或 设置 属性值
        /// </summary>
        /// <param name="propertyName">属性名称</param>
        /// <returns>属性值</returns>
        public object this[string propertyName]
        {
            get
            {
                // Matching is case-insensitive because the key is lowercased before the switch, so
                // "ReceiverCity", "RECEIVERCITY" and "receivercity" all reach ReceiverCity. A null
                // key throws on the ToLower call rather than reaching the default branch.
                switch (propertyName.ToLower())
                {
                    // SBID comes back boxed as an int, while every other key returns a string, so
                    // callers must cast by key.
                    case "sbid": return this.SBID;
                    case "companyid": return this.CompanyId;
                    case "name": return this.Name;
                    case "email": return this.Email;
                    case "message": return this.Message;
                    case "companyname": return this.CompanyName;
                    case "receivername": return this.ReceiverName;
                    case "receivermobile": return this.ReceiverMobile;
                    case "receiverphone": return this.ReceiverPhone;
                    case "receiverstate": return this.ReceiverState;
                    case "receivercity": return this.ReceiverCity;
                    case "receiverdistrict": return this.ReceiverDistrict;
                    case "receiveraddress": return this.ReceiverAddress;
                    case "receiversite": return this.ReceiverSite;
                    case "receiverzip": return this.ReceiverZip;
                    case "expresscompany": return this.ExpressCompany;
                    case "expresscode": return this.ExpressCode;
                    // An unknown key yields null, which a caller cannot tell apart from a known
                    // string property whose value was set to null directly.
                    default: return null;
                }
            }

            set
            {
                // The setter uses the same lowercased-key matching as the getter, so any name
                // readable there is writable here and vice versa.
                switch (propertyName.ToLower())
                {
                    // Convert.ToInt32 accepts numbers and numeric strings, so "42" stores 42 and
                    // null stores 0, but a non-numeric string such as "abc" throws FormatException
                    // and leaves SBID unchanged.
                    case "sbid": this.SBID = Convert.ToInt32(value); break;
                    // Convert.ToString turns a null object into an empty string, so clearing a
                    // field through the indexer stores "" rather than null; non-string values such
                    // as 123 are stored as their text form "123".
                    case "companyid": this.CompanyId = Convert.ToString(value); break;
                    case "name": this.Name = Convert.ToString(value); break;
                    case "email": this.Email = Convert.ToString(value); break;
                    case "message": this.Message = Convert.ToString(value); break;
                    case "companyname": this.CompanyName = Convert.ToString(value); break;
                    case "receivername": this.ReceiverName = Convert.ToString(value); break;
                    case "receivermobile": this.ReceiverMobile = Convert.ToString(value); break;
                    case "receiverphone": this.ReceiverPhone = Convert.ToString(value); break;
                    case "receiverstate": this.ReceiverState = Convert.ToString(value); break;
                    case "receivercity": this.ReceiverCity = Convert.ToString(value); break;
                    case "receiverdistrict": this.ReceiverDistrict = Convert.ToString(value); break;
                    case "receiveraddress": this.ReceiverAddress = Convert.ToString(value); break;
                    case "receiversite": this.ReceiverSite = Convert.ToString(value); break;
                    case "receiverzip": this.ReceiverZip = Convert.ToString(value); break;
                    case "expresscompany": this.ExpressCompany = Convert.ToString(value); break;
                    case "expresscode": this.ExpressCode = Convert.ToString(value); break;
                    // An unknown key is ignored without error, so a misspelled name silently
                    // changes nothing.
                    default: break;
                }
            }
        }

        /// <summary>
        /// 克隆物流的收件人对象
        /// </summary>
        /// <returns>克隆后的对象</returns>
        public Receiver Clone()
        {
            // MemberwiseClone makes a shallow copy, which is enough here because every field is an
            // int or an immutable string; changing a property on the copy never affects the
            // source. It keeps the runtime type, so the cast does not fail for this class.
            return this.MemberwiseClone() as Receiver;
        }

        // 变量
        int sBID = 0;                                                   // 交易平台ID
        /// <summary>
        /// String fields start as empty strings, so a fresh Receiver returns "" rather than null
        /// from every string property until a caller assigns null directly through a property.
        /// </summary>
        string companyId = string.Empty;                                // 公司编码
        string name = string.Empty;                                     // 收件人
        string email = string.Empty;                                    // 收件人Email
        string message = string.Empty;                                  // 备注
        string companyName = string.Empty;                              // 公司名称
        string receiverName = string.Empty;                             // 收件人姓名
        string receiverMobile = string.Empty;                           // 收件人移动电话
        string receiverPhone = string.Empty;                            // 收件人固定电话
        string receiverState = string.Empty;                            // 省份
        string receiverCity = string.Empty;                             // 城市
        string receiverDistrict = string.Empty;                         // 区县
        string receiverAddress = string.Empty;                          // 地址
        string receiverSite = string.Empty;                             // 站点
        string receiverZip = string.Empty;                              // 邮编
        string expressCompany = string.Empty;                           // 承运商
        /// <summary>
        /// ExpressCode is stored apart from ExpressCompany; nothing here keeps the two consistent,
        /// so callers must set both together when the carrier changes.
        /// </summary>
        string expressCode = string.Empty;                              // 承运商编码
    }
}
