using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Evmenia.DranoNo.DataProviders.Entities
{
    /// <summary>
    /// 仓库
    /// </summary>
    public class WareHouse
    {
        public int WareHouseId { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
        public string Address { get; set; }
        public string Telphone { get; set; }
        public string OrganId { get; set; }

        public WareHouse Clone()
        {
            return (WareHouse)MemberwiseClone();
        }

        public string ToJSONString()
        {
            return JsonConvert.SerializeObject(this);
        }
    }
}
