/*
 * Builds a batch address request, signs it and posts it as form fields to a configured server,
 * then turns the JSON reply into per-order mark items or an error response. RequestBigMark drives
 * the flow. TTKDBigMarkRequest and TTKDAddress produce the params JSON. Sign derives the digest
 * from that same JSON and timestamp. TTKDBigMarkResponse and TTKDBigMarkItem parse the reply.
 * Parsing failures do not escape as exceptions; they come back as IsError with an ErrorCode and
 * ErrorMessage on the response object.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web.Services.Protocols;
using Evmenia.DranoNo.Windows.Entities;
using System.Xml.Serialization;
using System.IO;
using System.IO.Compression;
using System.Net;
using Evmenia.DranoNo.Windows.Trans;
using System.Net.Cache;
using System.Collections.Specialized;
using System.Security.Cryptography;
using Jayrock.Json;
using Evmenia.DranoNo.Windows.Dbase;

namespace Evmenia.DranoNo.Windows
{
    public class TTKDApi
    {
        /// <summary>
        /// APPKEY and APPSECRET are both joined into the digest string by Sign, and APPKEY is also
        /// sent as the appKey field, so the server side must hold the same pair.
        /// </summary>
        public const string APPKEY = "YOUR_APP_KEY";
        public const string APPSECRET = "YOUR_APP_SECRET";
        /// <summary>
        /// Read from application settings on every access, so a changed setting takes effect on the
        /// next request.
        /// </summary>
        public static string SERVER_URL
        {
            get { return Properties.Settings.Default.TTKDServerAddress; }
        }

        /// <summary>
        /// 大头笔接口
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public static TTKDBigMarkResponse RequestBigMark(TTKDBigMarkRequest request)
        {
            string service = "Waybill_GetBigMark";
            string data = request.ToJson();
            // The timestamp is read once because the same value is both posted in the timestamp
            // field and fed into the digest; two separate reads could differ and the signature
            // would not match.
            long timestamp = SqliteHelper.ParseTimeStamp(DateTime.Now);            
            MyWebClient wc = new MyWebClient();
            wc.Encoding = Encoding.UTF8;
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("appKey", APPKEY);
            parameters.Add("serviceCode", service);
            parameters.Add("params", data);
            parameters.Add("timestamp",timestamp.ToString());
            // The digest covers service, data and timestamp exactly as they are posted, so any
            // change to those fields after this line would need signing again.
            parameters.Add("digest", Sign(service, data, timestamp));

            ResponseResult rs = new ResponseResult();
            rs.Text = wc.Post(SERVER_URL, parameters);
            rs.Status = wc.StatusCode;

            wc = null;

            TTKDBigMarkResponse r = null;
            // Only HTTP 200 leads to parsing the body; any other status becomes an error response
            // whose ErrorCode is the status name, for example "NotFound", without the body being
            // read.
            if (rs.Status == HttpStatusCode.OK)
            {
                r = TTKDBigMarkResponse.ParseResponse(rs.Text);
            }
            else
            {
                r = new TTKDBigMarkResponse();
                r.IsError = true;
                r.ErrorCode = rs.Status.ToString();
                r.ErrorMessage = "无法访问天天快递服务";
            }
            return r;
        }

        /// <summary>
        /// Sends five sample addresses, the last with a null area, and discards the result.
        /// </summary>
        public static void Test()
        {
            TTKDBigMarkRequest request = new TTKDBigMarkRequest();
            TTKDAddress address = new TTKDAddress();
            address.OrderId = "0000001";
            address.Province = "广东省";
            address.City = "广州市";
            address.Area = "天河区";
            request.Address.Add(address);

            TTKDAddress address2 = new TTKDAddress();
            address2.OrderId = "0000002";
            address2.Province = "广西";
            address2.City = "王林市";
            address2.Area = "玉州区";
            request.Address.Add(address2);

            TTKDAddress address3 = new TTKDAddress();
            address3.OrderId = "0000003";
            address3.Province = "北京";
            address3.City = "北京市";
            address3.Area = "海淀区";
            request.Address.Add(address3);

            TTKDAddress address4 = new TTKDAddress();
            address4.OrderId = "0000004";
            address4.Province = "海南省";
            address4.City = "海口市";
            address4.Area = "其他区";
            request.Address.Add(address4);

            TTKDAddress address5 = new TTKDAddress();
            address5.OrderId = "0000005";
            address5.Province = "海南省";
            address5.City = "海口市";
            address5.Area = null;
            request.Address.Add(address5);


            RequestBigMark(request);
        }

        /// <summary>
        /// The MD5 of the UTF-8 key is written as 32 lowercase hex characters, and those
        /// characters, not the raw 16 hash bytes, are Base64-encoded, giving a 44-character digest.
        /// If hashing throws, the empty catch leaves ret null and null is returned.
        /// </summary>
        public static string Sign(string service,string data,long timestamp)
        {
            string key = APPKEY + service + data + timestamp + APPSECRET;
            string ret = null;
            try
            {
                MD5 md5Hash = new MD5CryptoServiceProvider();
                string md5Ret = BitConverter.ToString(md5Hash.ComputeHash(Encoding.UTF8.GetBytes(key))).Replace("-", "").ToLower();
                ret = Convert.ToBase64String(Encoding.UTF8.GetBytes(md5Ret));
            }
            catch
            {
            }
            return ret;
        }
    }

    public class TTKDBigMarkRequest
    {
        public List<TTKDAddress> Address = new List<TTKDAddress>();

        /// <summary>
        /// Produces {"data":[...]} with one object per address in list order; an empty list gives
        /// an empty array, and a null list returns null rather than JSON.
        /// </summary>
        public string ToJson()
        {
            if (this.Address != null)
            {
                JsonArray adds = new JsonArray();
                foreach (TTKDAddress add in this.Address)
                {
                    adds.Add(add.ToJsonObject());
                }
                JsonObject jsonObj = new JsonObject();
                jsonObj.Put("data", adds);
                return jsonObj.ToString();
            }
            else
            {
                return null;
            }
        }
    }

    public class TTKDAddress
    {
        public string OrderId;
        public string Province;
        public string City;
        public string Area;

        /// <summary>
        /// Maps the fields to the wire names key, prov, city and area; a null field is still put
        /// under its name.
        /// </summary>
        public JsonObject ToJsonObject()
        {
            JsonObject jo = new JsonObject();
            jo.Put("key", this.OrderId);
            jo.Put("prov", this.Province);
            jo.Put("city", this.City);
            jo.Put("area", this.Area);
            return jo;
        }
    }

    public abstract class TTKDBaseResponse
    {
        public string ErrorCode;
        public string ErrorMessage;
        public bool IsError = false;
    }

    public class TTKDBigMarkResponse : TTKDBaseResponse
    {
        public List<TTKDBigMarkItem> Data = null;

        /// <summary>
        /// Success means a code equal to the string "1000", and then each element of the data array
        /// becomes an item. With code "1000" but no data key, Data stays null and IsError stays
        /// false, so callers must check Data for null as well as IsError.
        /// </summary>
        public static TTKDBigMarkResponse ParseResponse(string result)
        {
            TTKDBigMarkResponse response = new TTKDBigMarkResponse();
            if (!string.IsNullOrEmpty(result))
            {
                JsonObject jo = new JsonObject();
                try
                {
                    jo.Import(new JsonTextReader(new StringReader(result)));
                    if (jo.Contains("code"))
                    {
                        string code = jo["code"].ToString();
                        if ("1000".Equals(code))
                        {
                            if (jo.Contains("data"))
                            {
                                response.Data = new List<TTKDBigMarkItem>();
                                // If data is not an array, the as cast yields null and reading
                                // Count throws, which the catch below turns into error code 16.
                                JsonArray bigMarks = jo["data"] as JsonArray;
                                for (int i = 0; i < bigMarks.Count; i++)
                                {
                                    response.Data.Add(TTKDBigMarkItem.ParseJson(bigMarks.GetObject(i)));
                                }
                            }
                        }
                        else
                        {                            
                            response.IsError = true;
                            response.ErrorCode = "24";
                            // The server's message text is passed through unchanged as
                            // ErrorMessage.
                            response.ErrorMessage = jo["message"].ToString();
                        }
                    }
                    else
                    {
                        response.IsError = true;
                        response.ErrorCode = "17";
                        response.ErrorMessage = "响应异常:缺少code";
                    }
                }
                catch (Exception ex)
                {
                    // Any failure while importing or walking the JSON is logged and reported as
                    // code 16 with the exception message, so a malformed reply still yields a
                    // response object.
                    Utility.WriteLine(ex.ToString());
                    response.IsError = true;
                    response.ErrorCode = "16";
                    response.ErrorMessage = "响应异常:" + ex.Message;
                }
            }
            else
            {
                response.IsError = true;
                response.ErrorCode = "15";
                response.ErrorMessage = "缺少响应数据";
            }
            return response;
        }
    }

    public class TTKDBigMarkItem
    {
        public string OrderId;
        public string BigMark;
        public string PackageArea;

        /// <summary>
        /// Each field is filled only when its key is present, so missing keys leave that field
        /// null, and a null object yields an item with all three fields null. The reply's key is
        /// read into OrderId, the same name ToJsonObject sends OrderId under, which lets callers
        /// pair items with the addresses sent.
        /// </summary>
        public static TTKDBigMarkItem ParseJson(JsonObject json)
        {
            TTKDBigMarkItem ret = new TTKDBigMarkItem();
            if (json != null)
            {
                if (json.Contains("key"))
                {
                    ret.OrderId = json["key"].ToString();
                }
                if (json.Contains("result"))
                {
                    ret.BigMark = json["result"].ToString();
                }
                if (json.Contains("packageArea"))
                {
                    ret.PackageArea = json["packageArea"].ToString();
                }
            }
            return ret;
        }
    }
}
