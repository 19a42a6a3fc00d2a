using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Evmenia.DranoNo.DataProviders.Entities
{
    /// <summary>
    /// 往来单位（供应商、客户）
    /// </summary>
    public class Company
    {
        public string CompanyId { get; set; }
        public string OrganId { get; set; }
        public string FullName { get; set; }
        public string Address { get; set; }
        public string Telphone { get; set; }
        public string FAX { get; set; }
        public string Contact { get; set; }
        public string ZipCode { get; set; }
        public string Email { get; set; }
        public string Bank { get; set; }
        public string BankAccount { get; set; }
        public string Note { get; set; }
        public int Type { get; set; }

        public string ToJSONString()
        {
            return JsonConvert.SerializeObject(this);
        }

        public static List<Company> ParseJSONArray(string json)
        {
            return EntityJson.Parse<List<Company>>(json);
        }
    }
}
