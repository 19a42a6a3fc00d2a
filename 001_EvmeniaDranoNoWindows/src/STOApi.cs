/*
 * Talks to the express service's PreviewInterfaceAction endpoint by HTTP form posts. CreateToken
 * picks a server address and digest from the customer name. RequestExpnos asks for a batch of
 * waybill numbers with code vip0009, and PostOrders submits one order, serialized to JSON, with
 * code vip0007. Each call posts a NameValueCollection through MyWebClient and hands the reply text
 * to a StoResponse subclass, whose base constructor parses the JSON envelope, sets IsError,
 * ErrorCode and ErrorMessage, and on success passes the data payload to the subclass's ParseData.
 * A non-OK HTTP status gives error code T15 without parsing, and unparseable text gives T14.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Jayrock.Json;
using Jayrock.Json.Conversion;
using Evmenia.DranoNo.Windows.Trans;
using Evmenia.DranoNo.Windows.Entities;
using System.Net;

namespace Evmenia.DranoNo.Windows
{
    public class STOApi
    {
        /// <summary>
		/// 申通E物流开发服务器地址
		/// </summary>
		public static string DEV_SERVER_URL
		{
			// Read from settings on every access, so tokens created after a settings change use
			// the new address. Callers append "PreviewInterfaceAction.action" directly to this
			// value, so the setting must carry its own trailing slash.
			get { return Properties.Settings.Default.STOServerAddress; }
		}

        /// <summary>
        /// 申通E物流正式服务器地址
        /// </summary>
        public static string SERVER_URL
        {
            get { return Properties.Settings.Default.STOServerAddress; }
        }

        #region 申通

        #region stoToken
        /// <summary>
        /// Holds the address and credentials that each request copies into its form fields.
        /// CreateToken fills it, and RequestExpnos and PostOrders only read it.
        /// </summary>
        public class STOToken
        {
            public string ServerUrl;
            public string DataDigest;
            public string CusName;
            public string CusPwd;
            public string SiteName;
        }

        /// <summary>
        /// Chooses between two address and digest pairs by customer name. Password and site name
        /// are stored unchanged in both branches, so only ServerUrl and DataDigest depend on the
        /// name.
        /// </summary>
        public static STOToken CreateToken(string cusName, string cusPwd, string siteName)
        {
            STOToken token = new STOToken();
            // The comparison is ordinal and exact, so only the literal "东商" takes the development
            // branch. A null cusName is safe here because Equals is called on the literal, and it
            // falls through to the production branch.
            if ("东商".Equals(cusName))
            {
                token.ServerUrl = DEV_SERVER_URL;
                token.CusName = cusName;
                token.CusPwd = cusPwd;
                token.SiteName = siteName;
                token.DataDigest = "STO_TEST_DATA_DIGEST_PLACEHOLDER";
            }
            else
            {
                token.ServerUrl = SERVER_URL;
                token.CusName = cusName;
                token.CusPwd = cusPwd;
                token.SiteName = siteName;
                token.DataDigest = "STO_DATA_DIGEST_PLACEHOLDER";
            }
            return token;
        }
        #endregion

        #region 快递单号池

        /// <summary>
        /// 快递单号池
        /// </summary>
        public static ThreadSafeQueue<string> ExpnosQueue = new ThreadSafeQueue<string>();

        #endregion

        #region 请求快递单号

        /// <summary>
        /// Requests count waybill numbers from the server. The reply is parsed into
        /// StoExpnosResponse, whose Expnos array holds the numbers on success; on failure IsError
        /// is set and Expnos stays null.
        /// </summary>
        public static StoExpnosResponse RequestExpnos(STOToken token, int count)
        {
            var url = token.ServerUrl + "PreviewInterfaceAction.action";

            // A new client is made for each call, so StatusCode below always belongs to this
            // request's Post.
            var client = new MyWebClient {Encoding = Encoding.UTF8};
            var nvc = new NameValueCollection();
		    nvc.Add("code", "vip0009"); //3.1.快递单申请固定为vip0009
		    nvc.Add("data_digest", token.DataDigest);
		    nvc.Add("cuspwd", token.CusPwd);
		    nvc.Add("cusname", token.CusName);
		    nvc.Add("cusite", token.SiteName);
		    // count is sent as a decimal string without any range check, so 0 or a negative value
		    // reaches the server as is.
		    nvc.Add("len", count.ToString());

            var response = new ResponseResult();
            response.Text = client.Post(url, nvc);
            // The status must be read after Post returns, because the branch below decides from it
            // whether the text is parsed at all.
            response.Status = client.StatusCode;
            client = null;

            StoExpnosResponse ret;
            if (response.Status == HttpStatusCode.OK)
            {
                // Parsing happens inside the base StoResponse constructor. Malformed text does not
                // throw here; it comes back as error T14.
                ret = new StoExpnosResponse(response.Text);
            }
            else
            {
                ret = new StoExpnosResponse();
                ret.IsError = true;
                // T15 marks a transport-level failure, kept apart from T14 (unreadable reply) and
                // from the numeric codes the server itself returns.
                ret.ErrorCode = "T15";
                ret.ErrorMessage = "无法访问申通服务";
            }
            return ret;
        }

        /// <summary>
        /// Uses the "东商" customer so the call goes to the development branch; the response is
        /// discarded.
        /// </summary>
        public static void TestRequestExpnos()
        {
            STOToken token = CreateToken("东商", "test", "上海陈行公司");
            RequestExpnos(token, 1);
        }
        #endregion

        #region 申单申请
        /// <summary>
        /// Submits a single order and returns the server's assignment for it. On success orderno,
        /// bigchar and expno come from the first element of the reply's data array.
        /// </summary>
        public static StoPostOrderResponse PostOrders(STOToken token, StoOrderPostData data)
        {
            MyWebClient client = new MyWebClient();
            client.Encoding = Encoding.UTF8;
            string url = token.ServerUrl + "PreviewInterfaceAction.action";

            NameValueCollection nvc = new NameValueCollection();
            nvc.Add("code", "vip0007"); //3.3.送货单申请生成打印固定为vip0007
            nvc.Add("data_digest", token.DataDigest);
            nvc.Add("cuspwd", token.CusPwd);
            // Unlike RequestExpnos, this form carries no cusname field; the customer name travels
            // inside the order JSON as sendcus.
            nvc.Add("cusite", token.SiteName);
            // The order is wrapped as a one-element JSON array. If ToJson fails it returns null,
            // and "[" + null + "]" yields "[]", so an empty array is posted.
            nvc.Add("data", "[" + data.ToString() + "]");

            var response = new ResponseResult();
            response.Text = client.Post(url, nvc);
            response.Status = client.StatusCode;
            client = null;

            StoPostOrderResponse ret;
            // Same status handling as RequestExpnos, so callers check IsError the same way for
            // both calls.
            if (response.Status == HttpStatusCode.OK)
            {
                ret = new StoPostOrderResponse(response.Text);
            }
            else
            {
                ret = new StoPostOrderResponse();
                ret.IsError = true;
                ret.ErrorCode = "T15";
                ret.ErrorMessage = "无法访问申通服务";
            }
            return ret;
        }

        /// <summary>
        /// Builds one sample order on the development token and posts it; the response is not
        /// inspected.
        /// </summary>
        public static void TestPostOrders()
        {
            STOToken token = CreateToken("东商", "test", "上海陈行公司");

            List<StoOrderPostData> datas = new List<StoOrderPostData>();
            StoOrderPostData data = new StoOrderPostData();
            data.billno = "220000000084";
            data.senddate = "2015-03-31";
            data.sendsite = token.SiteName;
            data.sendcus = token.CusName;
            data.sendperson = "李小姐";
            data.sendprovince = "广西省";
            data.sendcity = "南宁市";
            data.sendarea = "兴宁区";
            data.sendaddress = "示例街1号";
            data.sendtel = "13800000001";
            data.receivecus = "示例贸易";
            data.receiveperson = "张明";
            data.receivetel = "13800000002";
            data.receiveprovince = "广西壮族自治区";
            data.receivecity = "柳州市";
            data.receivearea = "鱼峰区";
            data.receiveaddress = "示例路2号";
            data.weight = "1.5";
            data.orderno = "909510621184479";
            data.goodsname = "鞋子";
            datas.Add(data);
            // Only the single data object is sent, since PostOrders takes one StoOrderPostData.
            PostOrders(token, data);
        }
        #endregion

        #endregion

        #region stoRequest

        /// <summary>
        /// Pairs a request code with its payload object.
        /// </summary>
        public abstract class StoRequest
        {
            public string code = null;
            public StoBaseRequestData data = null;
        }

        #endregion
    }

    #region stoRequest

    /// <summary>
    /// Base for request payloads whose public fields become the JSON sent in the data form field.
    /// </summary>
    public abstract class StoBaseRequestData
    {
        public string ToJson()
        {
            try
            {
                JsonTextWriter writer = new JsonTextWriter();
                object obj = this;
                // this is passed as object, so the export is driven by the runtime type, such as
                // StoOrderPostData, and picks up the derived class's fields.
                JsonConvert.Export(obj, writer);
                string text = writer.ToString();
                writer.Close();
                return text;
            }
            catch (Exception ex)
            {
                // Errors are logged and turned into a null return instead of propagating, so
                // callers must expect null.
                Utility.WriteLine(ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// This hides Object.ToString instead of overriding it. It is only used when the static
        /// type is StoBaseRequestData or a subclass, as with data.ToString() in PostOrders; through
        /// an object reference the default ToString runs.
        /// </summary>
        public new string ToString()
        {
            return ToJson();
        }
    }

    public class StoOrderPostData : StoBaseRequestData
    {
        /// <summary>
        /// 运单编号
        /// </summary>
        public string billno;

        /// <summary>
        /// 寄件日期
        /// </summary>
        public string senddate;

        /// <summary>
        /// 发件网点名称
        /// </summary>
        public string sendsite;

        /// <summary>
        /// 发件客户名称
        /// </summary>
        public string sendcus;

        /// <summary>
        /// 寄件人
        /// </summary>
        public string sendperson;

        /// <summary>
        /// 寄件人电话
        /// </summary>
        public string sendtel;

        /// <summary>
        /// 收件客户名称
        /// </summary>
        public string receivecus;

        /// <summary>
        /// 收件人
        /// </summary>
        public string receiveperson;

        /// <summary>
        /// 收件人电话
        /// </summary>
        public string receivetel;

        /// <summary>
        /// 商品名称
        /// </summary>
        public string goodsname;

        /// <summary>
        /// 商家录入时间
        /// </summary>
        public string inputdate;

        /// <summary>
        /// 录入人
        /// </summary>
        public string inputperson;

        /// <summary>
        /// 录入网点
        /// </summary>
        public string inputsite;

        /// <summary>
        /// 最后编辑时间
        /// </summary>
        public string lasteditdate;

        /// <summary>
        /// 最后编辑人
        /// </summary>
        public string lasteditperson;

        /// <summary>
        /// 最后编辑网点
        /// </summary>
        public string lasteditsite;

        /// <summary>
        /// 备注
        /// </summary>
        public string remark;

        /// <summary>
        /// 收件省份
        /// </summary>
        public string receiveprovince;

        /// <summary>
        /// 收件城市
        /// </summary>
        public string receivecity;

        /// <summary>
        /// 收件地区
        /// </summary>
        public string receivearea;

        /// <summary>
        /// 收件地址
        /// </summary>
        public string receiveaddress;

        /// <summary>
        /// 发件省份
        /// </summary>
        public string sendprovince;

        /// <summary>
        /// 发件城市
        /// </summary>
        public string sendcity;

        /// <summary>
        /// 发件地区
        /// </summary>
        public string sendarea;

        /// <summary>
        /// 发件地址
        /// </summary>
        public string sendaddress;

        /// <summary>
        /// 货物重量（公斤）
        /// </summary>
        public string weight;

        /// <summary>
        /// 电商编码\经营许可证号
        /// </summary>
        public string productcode;

        /// <summary>
        /// C网订单号/T网物流订单号
        /// </summary>
        public string orderno;
    }

    /// <summary>
    /// Shared envelope parser. Subclasses supply ParseData for the success payload, and the
    /// parameterless constructor leaves IsError false for callers that fill the error fields
    /// themselves.
    /// </summary>
    public abstract class StoResponse
    {
        public bool IsError = false;
        public string ErrorCode;
        public string ErrorMessage;

        public StoResponse()
        {
 
        }

        /// <summary>
        /// Expects a JSON object with optional success, message and data keys. The whole parse sits
        /// in one try block, so any exception, including one from ParseData, becomes error T14 with
        /// the raw text appended.
        /// </summary>
        public StoResponse(string response)
        {
            var jsonObj = new JsonObject();
            try
            {
                jsonObj.Import(new JsonTextReader(new StringReader(response)));
                // Without a success key IsError stays false and the reply is treated as
                // successful.
                if (jsonObj.Contains("success"))
                {
                    // bool.Parse accepts "true" or "false" in any letter case. Any other value
                    // throws and ends in T14.
                    IsError = !bool.Parse(jsonObj["success"].ToString());
                }
                if (IsError)
                {
                    if (jsonObj.Contains("message"))
                    {
                        // On failure the server's message field carries the numeric code, and data
                        // may carry readable text.
                        ErrorCode = jsonObj["message"].ToString();
                    }
                    if (jsonObj.Contains("data"))
                    {
                        ErrorMessage = jsonObj["data"].ToString();
                    }

                    // The fixed table is used only when the reply gave no text. For example,
                    // success "false" with message "104" and no data gives ErrorMessage "没有足够的单号".
                    if (string.IsNullOrEmpty(ErrorMessage))
                    {
                        switch (ErrorCode)
                        {
                            case "100":
                                ErrorMessage = "转换请求参数对象失败";
                                break;
                            case "101":
                                ErrorMessage = "签名不正确";
                                break;
                            case "102":
                                ErrorMessage = "请求参数异常";
                                break;
                            case "104":
                                ErrorMessage = "没有足够的单号";
                                break;
                            case "105":
                                ErrorMessage = "推送记录不能大于1000";
                                break;
                            case "106":
                                ErrorMessage = "运单编号未发放,不允许录单";
                                break;
                            case "107":
                                ErrorMessage = "运单编号已录单,不允许重复录入";
                                break;
                            case "108":
                                ErrorMessage = "发放客户或者发放网点必须要填写";
                                break;
                            case "109":
                                ErrorMessage = "请填写需要推送过来的数据";
                                break;
                            case "110":
                                ErrorMessage = "撤销运单数量大于100";
                                break;
                            case "111":
                                ErrorMessage = "参数有误";
                                break;
                            case "112":
                                ErrorMessage = "运单撤销失败";
                                break;
                            case "113":
                                ErrorMessage = "含有无法解析字符";
                                break;
                            case "114":
                                ErrorMessage = "推送数据中必须要有运单号";
                                break;
                            case "115":
                                ErrorMessage = "寄件日期必须要填写";
                                break;
                            case "116":
                                ErrorMessage = "网点名称必须要填写";
                                break;
                            case "117":
                                ErrorMessage = "客户名称必须要填写";
                                break;
                            case "118":
                                ErrorMessage = "寄件人必须要填写";
                                break;
                            case "119":
                                ErrorMessage = "寄件人电话必须要填写";
                                break;
                            case "120":
                                ErrorMessage = "收件人必须要填写";
                                break;
                            case "121":
                                ErrorMessage = "收件人电话必须要填写";
                                break;
                            case "122":
                                ErrorMessage = "录入时间必须要填写";
                                break;
                            case "123":
                                ErrorMessage = "录入人必须要填写";
                                break;
                            case "124":
                                ErrorMessage = "录入网点必须要填写";
                                break;
                            case "125":
                                ErrorMessage = "收件省份必须要填写";
                                break;
                            case "126":
                                ErrorMessage = "收件城市必须要填写";
                                break;
                            case "127":
                                ErrorMessage = "收件地区必须要填写";
                                break;
                            case "128":
                                ErrorMessage = "收件地址必须要填写";
                                break;
                            case "129":
                                ErrorMessage = "寄件省份必须要填写";
                                break;
                            case "130":
                                ErrorMessage = "寄件城市必须要填写";
                                break;
                            case "131":
                                ErrorMessage = "寄件地区必须要填写";
                                break;
                            case "132":
                                ErrorMessage = "寄件地址必须要填写";
                                break;
                            case "133":
                                ErrorMessage = "客户密码不正确";
                                break;
                            // Unlisted codes keep the code in the message. For example, message
                            // "140" gives "未知错误:140", and a missing message gives just the prefix.
                            default:
                                ErrorMessage = "未知错误:" + ErrorCode;
                                break;
                        }
                    }
                }
                else
                {
                    if (jsonObj.Contains("data"))
                    {
                        // Reached only when IsError is false and data is present. The virtual call
                        // runs before the subclass constructor body, but subclass field
                        // initializers have already run, so values set here are kept.
                        ParseData(jsonObj["data"]);

                    }
                }
            }
            catch (Exception)
            {
                // Any fields already set before the exception keep their values; IsError,
                // ErrorCode and ErrorMessage are overwritten.
                IsError = true;
                ErrorCode = "T14";
                ErrorMessage = "返回数据异常:" + response;
            }
        }

        /// <summary>
        /// Called from the base constructor, so overrides must not rely on anything their own
        /// constructor body sets.
        /// </summary>
        public abstract void ParseData(object data);
    }

    /// <summary>
    /// Reply to the waybill-number request; Expnos is filled only on a successful parse.
    /// </summary>
    public class StoExpnosResponse : StoResponse
    {
        /// <summary>
        /// 快递单号列表
        /// </summary>
        public string[] Expnos = null;

        public StoExpnosResponse()
        {
        }

        public StoExpnosResponse(string response) : base(response)
        {
        }

        public override void ParseData(object data)
        {
            // The payload's string form is split on commas, so "a,b,c" yields three numbers. Empty
            // text yields one empty entry, and no whitespace is trimmed.
            Expnos = data.ToString().Split(',');
        }
    }

    public class StoPostOrderResponse : StoResponse
    {
        public string orderno;
        public string bigchar;
        public string expno;

        public StoPostOrderResponse()
        {
        }
        public StoPostOrderResponse(string response) : base(response)
        {
        }
        /// <summary>
        /// Only a JsonArray payload is read. Any other shape, or an empty array, leaves all three
        /// fields null even though IsError stays false.
        /// </summary>
        public override void ParseData(object data)
        {
            if (data is JsonArray)
            {
                JsonArray array = data as JsonArray;
                for (int i = 0; i < array.Count; i++)
                {
                    var obj = array.GetObject(i);
                    if (obj.Contains("orderno"))
                    {
                        orderno = obj["orderno"].ToString();
                    }
                    if (obj.Contains("bigchar"))
                    {
                        bigchar = obj["bigchar"].ToString();
                    }
                    if (obj.Contains("expno"))
                    {
                        expno = obj["expno"].ToString();
                    }
                    // The loop stops after the first element, so with several results only the
                    // first one's values are kept.
                    break;
                }
            }
        }
    }
    #endregion
}
