using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Evmenia.DranoNo.Components.Enumerations;

namespace Evmenia.DranoNo.DataProviders.Entities
{
    /// <summary>
    /// 操作员
    /// </summary>
    public class Users
    {
        public string UserId { get; set; }
        public string UserName { get; set; }
        public string NickName { get; set; }
        public string RegEmail { get; set; }
        public string Note { get; set; }
        public UserStatus Status { get; set; }
        public UserType UserType { get; set; }
        public DateTime RegDate { get; set; }
        /// <summary>
        /// 拥有的操作权限，见 OperationCode
        /// </summary>
        public List<int> OperationIds { get; set; }

        public string ToJSONString()
        {
            return JsonConvert.SerializeObject(this);
        }

        public static List<Users> ParseJSONArray(string json)
        {
            return EntityJson.Parse<List<Users>>(json);
        }
    }
}
