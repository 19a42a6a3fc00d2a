using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Evmenia.DranoNo.DataProviders.Entities
{
    /// <summary>
    /// 店铺的发件信息
    /// </summary>
    public class ShopMail
    {
        /// <summary>
        /// 卖家昵称
        /// </summary>
        public string Shop { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// "省|市|区|详细地址"
        /// </summary>
        public string Address { get; set; }
        public string ContactMan { get; set; }
        public string Tel { get; set; }
        public string ContactTel { get; set; }
        public string Fax { get; set; }
        public string Postcode { get; set; }
        public string Email { get; set; }
        public string Website { get; set; }

        public ShopMail Clone()
        {
            return (ShopMail)MemberwiseClone();
        }

        public string ToJSONString()
        {
            return JsonConvert.SerializeObject(this);
        }
    }
}
