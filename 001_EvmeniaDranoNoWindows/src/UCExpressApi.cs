using System;
using System.Collections.Generic;
using Jayrock.Json;
using Jayrock.Json.Conversion;
using Evmenia.DranoNo.Windows.UCExpressService;

namespace Evmenia.DranoNo.Windows
{
    /// <summary>
    /// 优速快递API
    /// </summary>
    public class UCExpressApi
    {
        #region public 基本请求和应答类
        /// <summary>
        /// Base for outgoing payloads. Jayrock exports the public fields of the concrete subclass,
        /// so a field's name is its JSON key.
        /// </summary>
        public abstract class UCExpressBaseRequest
        {
            /// <summary>
            /// Returns null if export throws. Callers that wrap this in "[...]" then send "[]".
            /// </summary>
            public string ToJson()
            {
                try
                {

                    JsonTextWriter writer = new JsonTextWriter();
                    JsonConvert.Export(this, writer);
                    string text = writer.ToString();
                    writer.Close();
                    return text;
                }
                catch (Exception e)
                {
                    Utility.WriteLine(e.ToString());
                    return null;
                }
            }

            /// <summary>
            /// Overridden so string concatenation in the service calls yields the JSON body.
            /// </summary>
            public override string ToString()
            {
                return ToJson();
            }
        }

        /// <summary>
        /// Base for parsed replies. A reply counts as successful unless the server sends isSuccess
        /// "F" or the reply can't be read.
        /// </summary>
        public abstract class UCExpressResponse
        {
            public bool IsError = false;
            public string ErrorCode;

            private string errorMessage;
            public string ErrorMessage
            {
                // For a known server code, the mapped text replaces any message set earlier and is
                // stored back. Unknown codes, such as the local "T14" and "404", keep the message
                // that was set. Returns null whenever IsError is false, even if a message was set.
                get
                {
                    if (!IsError || string.IsNullOrEmpty(ErrorCode)) return null;

                    switch (ErrorCode)
                    {
                        case "S0001":
                            errorMessage =
                                "非法的商户ID";
                            break;
                        case "S0002":
                            errorMessage =
                                "身份识别码不正确";
                            break;
                        case "S0003":
                            errorMessage =
                                "转换请求参数对象失败";
                            break;
                        case "S0004":
                            errorMessage =
                                "非法的数据类型";
                            break;
                        case "S0005":
                            errorMessage =
                                "没有足够的单号";
                            break;
                        case "S0006":
                            errorMessage =
                                "推送记录不能大于1000";
                            break;
                        case "S0008":
                            errorMessage =
                                "订单编号已录单,不允许重复录入";
                            break;
                        case "S0010":
                            errorMessage =
                                "请填写需要推送过来的数据";
                            break;
                        case "S0011":
                            errorMessage =
                                "撤销订单数量大于100";
                            break;
                        case "S0012":
                            errorMessage =
                                "参数有误";
                            break;
                        case "S0013":
                            errorMessage =
                                "订单撤销失败";
                            break;
                        case "S0014":
                            errorMessage =
                                "含有无法解析字符";
                            break;
                        case "S0015":
                            errorMessage =
                                "推送数据中必须要有订单编号";
                            break;
                        case "S0018":
                            errorMessage =
                                "客户ID必须要填写";
                            break;
                        case "S0019":
                            errorMessage =
                                "寄件人必须要填写";
                            break;
                        case "S0020":
                            errorMessage =
                                "寄件人手机必须要填写";
                            break;
                        case "S0021":
                            errorMessage =
                                "收件人必须要填写";
                            break;
                        case "S0022":
                            errorMessage =
                                "收件人手机必须要填写";
                            break;
                        case "S0026":
                            errorMessage =
                                "收件省份必须要填写";
                            break;
                        case "S0027":
                            errorMessage =
                                "收件城市必须要填写";
                            break;
                        case "S0028":
                            errorMessage =
                                "收件地区必须要填写";
                            break;
                        case "S0029":
                            errorMessage =
                                "收件地址必须要填写";
                            break;
                        case "S0030":
                            errorMessage =
                                "寄件省份必须要填写";
                            break;
                        case "S0031":
                            errorMessage =
                                "寄件城市必须要填写";
                            break;
                        case "S0032":
                            errorMessage =
                                "寄件地区必须要填写";
                            break;
                        case "S0033":
                            errorMessage =
                                "寄件地址必须要填写";
                            break;
                        case "S9999":
                            errorMessage =
                                "其他异常";
                            break;
                    }
                    return errorMessage;
                }
                set
                {
                    errorMessage = value;
                }
            }
            public UCExpressResponse()
            {
            }

            /// <summary>
            /// An empty reply is treated as an error with code "T14".
            /// </summary>
            public UCExpressResponse(String response)
            {
                if (string.IsNullOrEmpty(response))
                {
                    IsError = true;
                    ErrorCode = "T14";
                    ErrorMessage = "返回数据为空";
                }
                else
                {
                    // The service may reply with a one-element array. One leading '[' and the last
                    // character are stripped so the object parses. An array with several objects
                    // still fails and lands in the catch.
                    if (response.Trim().StartsWith("["))
                    {
                        response = response.Trim().Remove(0, 1);
                        response = response.Remove(response.Length - 1, 1);
                    }

                    JsonObject json = new JsonObject();
                    try
                    {
                        json.Import(new JsonTextReader(new System.IO.StringReader(response)));
                        // A missing isSuccess leaves IsError false, so the reply is parsed as a
                        // success.
                        if (json.Contains("isSuccess"))
                        {
                            IsError = json["isSuccess"].ToString().Equals("F");
                        }

                        if (IsError)
                        {
                            if (json.Contains("errorCode"))
                            {
                                ErrorCode = json["errorCode"].ToString();
                            }
                        }
                        else
                        {
                            // Result fields are filled only on success, so they stay null on any
                            // error.
                            ParseResult(json);
                        }
                    }
                    catch (Exception)
                    {
                        // A parse failure keeps the raw reply in the message to help diagnose it.
                        IsError = true;
                        ErrorCode = "T14";
                        ErrorMessage = "返回数据异常:" + response;
                        return;
                    }
                }
            }
            /// <summary>
            /// Subclasses copy whatever keys are present, leaving absent ones null.
            /// </summary>
            public abstract void ParseResult(JsonObject result);
        }
        #endregion

        #region 发单 private
        /// <summary>
        /// Order payload for push and edit. Each field name must match the service's key.
        /// </summary>
        public class UCExpressOrderInfoPushRequest : UCExpressBaseRequest
        {
            public String orderCode;
            public String billCode;
            public String customerId;
            public String senderName;
            public String senderPostcode;
            public String senderPhone;
            public String senderMobile;
            public String senderProvince;
            public String senderCity;
            public String senderCounty;
            public String senderAddress;
            public String receiverName;
            public String receiverPostcode;
            public String receiverPhone;
            public String receiverMobile;
            public String receiverProvince;
            public String receiverCity;
            public String receiverCounty;
            public String receiverAddress;
            public String gotBeginTime;
            public String gotEndTime;
            public int goodsValue;
            public int itemsValue;
            public String goodsName;
            public String goodsRemark;
            public double goodsWeight;
            /// <summary>
            /// Sent as "1" unless the caller changes it.
            /// </summary>
            public String bindFlag = "1";
            public String orderFlag;
            public bool gpFlag = false;
            public int insuranceValue;
            /// <summary>
            /// Serialised as a single object, not an array.
            /// </summary>
            public UCExpressOrderItem items;
        }

        public class UCExpressOrderItem
        {
            public int itemNo;
            public String itemName;
            public int qty;
            public String remark;
            public int itemValue;
            public int serviceValue;
            public int totalValue;
        }

        public class UCExpressOrderInfoPushResponse : UCExpressResponse
        {
            public String orderCode;
            public String billCode;
            public String destination;
            public UCExpressOrderInfoPushResponse()
            {
            }

            public UCExpressOrderInfoPushResponse(String response)
                : base(response)
            {
            }

            /// <summary>
            /// Reads the same keys for push, search and edit replies.
            /// </summary>
            public override void ParseResult(JsonObject json)
            {
                if (json.Contains("orderCode"))
                {
                    orderCode = json["orderCode"].ToString();
                }

                if (json.Contains("billCode"))
                {
                    billCode = json["billCode"].ToString();
                }

                if (json.Contains("destination"))
                {
                    destination = json["destination"].ToString();
                }
            }
        }

        /// <summary>
        /// 向优速发送订单请求
        /// </summary>
        /// <param name="customerId">客户id</param>
        /// <param name="validateCode">身份识别码(线下提供)</param>
        /// <param name="request">要发送的请求</param>
        /// <returns>优速返回的请求</returns>
        public static UCExpressOrderInfoPushResponse OrderInfoPush(
            string customerId,
            string validateCode,
            UCExpressOrderInfoPushRequest request)
        {
            // Overwrites any customerId on the request so the payload matches the credential
            // argument.
            request.customerId = customerId;
            OrderInfService service = new OrderInfService();
            try
            {
                // 参数一共5.客户id,身份识别码,由客户大小写字母(验证码),类型2/1:2:json格式,字符串UTF-8/GB2312
                String result = service.OrderInfoPush(
                    customerId,
                    validateCode,
                    "[" + request.ToString() + "]", //传入时，传一个数组，转换成string类型。
                    "2",
                    "UTF-8");
                // Transport succeeded. Service-level errors are still reported through IsError.
                return new UCExpressOrderInfoPushResponse(result);
            }
            catch (Exception e)
            {
                // Transport or service-proxy failures never throw to the caller. They return code
                // "404", which has no mapping, so this message is kept.
                UCExpressOrderInfoPushResponse response =
                    new UCExpressOrderInfoPushResponse();
                response.IsError = true;
                response.ErrorCode = "404";
                response.ErrorMessage = "无法访问优速服务:" + e.ToString();
                return response;
            }
        }

        /// <summary>
        /// 优速创建订单示例
        /// </summary>
        public static void TestOrderInfoPush()
        {
            // Shows the minimum set of fields filled in for a push.
            UCExpressOrderInfoPushRequest request = new UCExpressOrderInfoPushRequest();
            request.customerId = "YOUR_CUSTOMER_ID";
            request.orderCode = "5962000102";
            request.senderName = "张三";
            request.senderPostcode = "632510";
            request.senderPhone = "010-00000000";
            request.senderMobile = "13800000000";
            request.senderProvince = "广东省";
            request.senderCity = "深圳市";
            request.senderCounty = "宝安区";
            request.senderAddress = "示例路示例小区";
            request.receiverName = "李四";
            request.receiverPostcode = "632511";
            request.receiverPhone = "020-00000000";
            request.receiverMobile = "13800000000";
            request.receiverProvince = "广东省";
            request.receiverCity = "广州市";
            request.receiverCounty = "天河区";
            request.receiverAddress = "示例大道2号";
            request.goodsWeight = 3.5;

            UCExpressOrderInfoPushResponse response = OrderInfoPush("YOUR_CUSTOMER_ID", "YOUR_VALIDATE_CODE", request);
        }
        #endregion

        #region 撤单 private
        /// <summary>
        /// 优速撤销订单请求
        /// </summary>
        public class UCExpressOrderCancelRequest : UCExpressBaseRequest
        {
            /// <summary>
            /// 订单编号
            /// </summary>
            public String orderCode;
            /// <summary>
            /// 运单号
            /// </summary>
            public String billCode;
            /// <summary>
            /// 客户 ID
            /// </summary>
            public String customerId;
        }

        /// <summary>
        /// Cancel reply. Only orderCode and billCode are read.
        /// </summary>
        public class UCExpressOrderCancelResponse : UCExpressResponse
        {
            /// <summary>
            /// 订单编号
            /// </summary>
            public String orderCode;
            /// <summary>
            /// 运单号
            /// </summary>
            public String billCode;

            public UCExpressOrderCancelResponse()
            {
            }

            public UCExpressOrderCancelResponse(String response)
                : base(response)
            {
            }

            public override void ParseResult(JsonObject json)
            {
                if (json.Contains("orderCode"))
                {
                    orderCode = json["orderCode"].ToString();
                }

                if (json.Contains("billCode"))
                {
                    billCode = json["billCode"].ToString();
                }
            }
        }

        /// <summary>
        /// 优速取消订单
        /// </summary>
        /// <param name="customerId">客户id</param>
        /// <param name="validateCode">客户大小写字母</param>
        /// <param name="request">要取消的订单的请求</param>
        /// <returns>优速服务器返回响应</returns>
        public static UCExpressOrderCancelResponse OrderCancel(
            string customerId,
            string validateCode,
            UCExpressOrderCancelRequest request)
        {
            // Same credential override and "[...]" wrapping as OrderInfoPush.
            request.customerId = customerId;
            OrderInfService service = new OrderInfService();
            try
            {
                // 参数一共5.客户id,身份识别码,由客户大小写字母(验证码),类型2/1:2:json格式,字符串UTF-8/GB2312
                String result = service.OrderInfoCancel(
                    customerId,
                    validateCode,
                    "[" + request.ToString() + "]", //传入时，传一个数组，转换成string类型。
                    "2",
                    "UTF-8");
                return new UCExpressOrderCancelResponse(result);
            }
            catch (Exception e)
            {
                UCExpressOrderCancelResponse response =
                    new UCExpressOrderCancelResponse();
                response.IsError = true;
                response.ErrorCode = "404";
                response.ErrorMessage = "无法访问优速服务:" + e.ToString();
                return response;
            }
        }

        /// <summary>
        /// 优速取消订单
        /// </summary>
        /// <param name="customerId">客户id</param>
        /// <param name="validateCode">客户大小写字母</param>
        /// <param name="orderCode">要取消的订单号</param>
        /// <returns>优速服务器返回响应</returns>
        public static UCExpressOrderCancelResponse OrderCancel(
            string customerId,
            string validateCode,
            string orderCode)
        {
            // Cancels by order code alone. billCode is sent as null.
            UCExpressOrderCancelRequest request = new UCExpressOrderCancelRequest();
            request.customerId = customerId;
            request.orderCode = orderCode;
            return OrderCancel(customerId, validateCode, request);
        }

        /// <summary>
        /// 优速取消订单示例
        /// </summary>
        public static void TestOrderCancel()
        {
            UCExpressOrderCancelRequest request = new UCExpressOrderCancelRequest();
            request.customerId = "YOUR_CUSTOMER_ID";
            request.orderCode = "5962000102";

            UCExpressOrderCancelResponse response = OrderCancel("YOUR_CUSTOMER_ID", "YOUR_VALIDATE_CODE", request);
        }
        #endregion

        #region 查询订单 private
        /// <summary>
        /// 优速查询订单请求结构
        /// </summary>
        public class UCExpressOrderSearchRequest : UCExpressBaseRequest
        {
            public String orderCode;
            public String customerId;
        }

        /// <summary>
        /// 查询订单
        /// </summary>
        /// <param name="customerId">客户id</param>
        /// <param name="validateCode">客户大小写字母</param>
        /// <param name="orderCode">优速订单号</param>
        /// <returns>优速返回响应、同下单</returns>
        public static UCExpressOrderInfoPushResponse OrderSearch(
            string customerId,
            string validateCode,
            string orderCode)
        {
            // Builds the search request from the order code alone.
            UCExpressOrderSearchRequest request = new UCExpressOrderSearchRequest();
            request.customerId = customerId;
            request.orderCode = orderCode;
            return OrderSearch(customerId, validateCode, request);
        }

        /// <summary>
        /// 查询订单
        /// </summary>
        /// <param name="customerId">客户id</param>
        /// <param name="validateCode">客户大小写字母</param>
        /// <param name="request">查询请求</param>
        /// <returns>优速返回响应、同下单</returns>
        public static UCExpressOrderInfoPushResponse OrderSearch(
            string customerId,
            string validateCode,
            UCExpressOrderSearchRequest request)
        {
            // Unlike push, cancel and edit, the search body is sent as a bare object, without
            // array brackets.
            request.customerId = customerId;
            OrderInfService service = new OrderInfService();
            try
            {
                // 参数一共5.客户id,身份识别码,由客户大小写字母(验证码),类型2/1:2:json格式,字符串UTF-8/GB2312
                String result = service.OrderInfoSearch(
                    customerId,
                    validateCode,
                    request.ToString(), //传入时，传一个string类型。
                    "2",
                    "UTF-8");
                // The search reply carries the same fields as a push reply, so it reuses that
                // type.
                return new UCExpressOrderInfoPushResponse(result);
            }
            catch (Exception e)
            {
                UCExpressOrderInfoPushResponse response =
                    new UCExpressOrderInfoPushResponse();
                response.IsError = true;
                response.ErrorCode = "404";
                response.ErrorMessage = "无法访问优速服务:" + e.ToString();
                return response;
            }
        }

        /// <summary>
        /// 优速查询订单示例
        /// </summary>
        public static void TestOrderSearch()
        {
            UCExpressOrderSearchRequest request = new UCExpressOrderSearchRequest();
            request.customerId = "YOUR_CUSTOMER_ID";
            request.orderCode = "5962000102";

            UCExpressOrderInfoPushResponse response = OrderSearch("YOUR_CUSTOMER_ID", "YOUR_VALIDATE_CODE", request);
        }
        #endregion

        #region 修改订单 private
        /// <summary>
        /// 优速修改订单API
        /// </summary>
        /// <param name="customerId">客户id</param>
        /// <param name="validateCode">客户大小写字母</param>
        /// <param name="request">修改订单请求</param>
        /// <returns>优速返回订单修改结果，同下单</returns>
        public static UCExpressOrderInfoPushResponse OrderInfoEdit(
          string customerId,
          string validateCode,
          UCExpressOrderInfoPushRequest request)
        {
            // Edit sends the full order payload, wrapped in an array like push.
            request.customerId = customerId;
            OrderInfService service = new OrderInfService();
            try
            {
                // 参数一共5.客户id,身份识别码,由客户大小写字母(验证码),类型2/1:2:json格式,字符串UTF-8/GB2312
                String result = service.OrderInfoEdit(
                    customerId,
                    validateCode,
                    "[" + request.ToString() + "]", //传入时，传一个数组，转换成string类型。
                    "2",
                    "UTF-8");
                return new UCExpressOrderInfoPushResponse(result);
            }
            catch (Exception e)
            {
                UCExpressOrderInfoPushResponse response =
                    new UCExpressOrderInfoPushResponse();
                response.IsError = true;
                response.ErrorCode = "404";
                response.ErrorMessage = "无法访问优速服务:" + e.ToString();
                return response;
            }
        }

        /// <summary>
        /// 优速修改订单写法
        /// </summary>
        public static void TestOrderInfoEdit()
        {
            // Edit example. It differs from the push example only in receiver phone and address.
            UCExpressOrderInfoPushRequest request = new UCExpressOrderInfoPushRequest();
            request.customerId = "YOUR_CUSTOMER_ID";
            request.orderCode = "5962000102";
            request.senderName = "张三";
            request.senderPostcode = "632510";
            request.senderPhone = "010-00000000";
            request.senderMobile = "13800000000";
            request.senderProvince = "广东省";
            request.senderCity = "深圳市";
            request.senderCounty = "宝安区";
            request.senderAddress = "示例路示例小区";
            request.receiverName = "李四";
            request.receiverPostcode = "632511";
            request.receiverPhone = "020-00000000";
            request.receiverMobile = "13999999999";
            request.receiverProvince = "广东省";
            request.receiverCity = "广州市";
            request.receiverCounty = "天河区";
            request.receiverAddress = "示例大道9号";
            request.goodsWeight = 3.5;

            UCExpressOrderInfoPushResponse response = OrderInfoEdit("YOUR_CUSTOMER_ID", "YOUR_VALIDATE_CODE", request);
        }
        #endregion
    }
}
