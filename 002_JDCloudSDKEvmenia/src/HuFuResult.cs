/*
 * Holds the outcome of one remote API call: a request id, the raw response body, or an error
 * object. HuFuError.Parse builds that error from a response body. A body shaped like a JSON object
 * gives the code, status and message of its "error" member, and any other body gives code "405"
 * with the body text in the message.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace JDCloudSDK.Evmenia
{
    /// <summary>
    /// 定义实体类，反序列化
    /// </summary>
    public class HuFuResult
    {
        public string RequestId;
        public HuFuError Error;
        /// <summary>
        /// Holds the response body exactly as read, only for a 200 reply; callers parse it
        /// themselves.
        /// </summary>
        public string Result;
    }

    /// <summary>
    /// 服务器返回错误信息
    /// </summary>
    public class HuFuError
    {
        public string Code;
        public string Status;
        public string Message;

        public static HuFuError Parse(string responseContent)
        {
            HuFuError t = new HuFuError();
            // Only the first and last characters are checked. A JSON body with no "error" member
            // returns an error whose three fields stay null.
            if (responseContent.StartsWith("{") && responseContent.EndsWith("}"))
            {
                JObject json = JsonConvert.DeserializeObject(responseContent) as JObject;
                if (json.ContainsKey("error"))
                {
                    JObject err = json.GetValue("error") as JObject;
                    if (err.ContainsKey("code"))
                    {
                        t.Code = err.GetValue("code").ToString();
                    }
                    if (err.ContainsKey("status"))
                    {
                        t.Status = err.GetValue("status").ToString();
                    }
                    if (err.ContainsKey("message"))
                    {
                        t.Message = err.GetValue("message").ToString();
                    }

                }
            }
            else
            {
                t.Code = "405";
                t.Message = "解析数据异常:" + responseContent;
            }
            return t;
        }
    }
}
