/*
 * Wraps responses from the e-bill SDK for an express-sheet service. HTKYResponse copies the
 * success flag, error code and error description out of an IEbillResponse, and turns known error
 * codes into readable messages when the server sent none. HTKYOrderResponse also pulls the first
 * print detail and its mail number out of a print response. HTKYFeedbackResponse only carries the
 * order id and an optional mail number. GetClient builds the SDK client that executes requests,
 * and Test runs one print request through it.
 */
using System;
using System.Collections.Generic;
using EbillSdk.Response;
using EbillSdk;

namespace Evmenia.DranoNo.Windows
{
    public class HTKYApi
    {
        public const string DEV_SERVER_URL = "http://183.129.172.49/ems/api/process";
        public const string SERVER_URL = "http://ebill.ns.800best.com/ems/api/process";

        /// <summary>
        /// Both derived responses call this base constructor first, so the error fields are filled
        /// before they add their own data.
        /// </summary>
        public abstract class HTKYResponse
        {
            public string ErrorCode;
            private string errorMessage;
            public string ErrorMessage
            {
                get
                {
                    // Success responses, and errors without a code, always yield null here, even
                    // if a message was set.
                    if (!IsError || string.IsNullOrEmpty(ErrorCode)) return null;
                    // A description from the server or from the setter wins over the table below,
                    // because the table is only used while the field is still null.
                    if (errorMessage == null)
                    {
                        // The mapped text is cached in the field, so the switch runs at most once
                        // per instance. For example, code "B01" with no server description gives
                        // the text for B01, and an unlisted code "X" gives the unknown-error
                        // prefix followed by "X".
                        switch (ErrorCode)
                        {
                            case "S01": errorMessage = "系统错误"; break;
                            case "S02": errorMessage = "商家密码错误"; break;
                            case "S03": errorMessage = "无法识别的ServiceType"; break;
                            case "B01": errorMessage = "可用单号不足"; break;
                            case "B02": errorMessage = "用户不存在"; break;
                            case "B10": errorMessage = "获取电子面单超过个数限制"; break;
                            case "B99": errorMessage = "msgId为空"; break;
                            default: errorMessage = "未知错误:" + ErrorCode; break;
                        }
                        return errorMessage;
                    }
                    else
                        return errorMessage;
                }
                set
                {
                    errorMessage = value;
                }
            }
            public bool IsError = false;

            public HTKYResponse(IEbillResponse response)
            {
                IsError = !response.IsSuccess;
                ErrorCode = response.ErrorCode;
                // May be null, which is what lets the getter fall back to the code table.
                errorMessage = response.ErrorDesc;
            }
        }

        public class HTKYOrderResponse : HTKYResponse
        {
            public EbillSdk.BizData.Response.PrintDetail Data;
            public string OrderId;
            public string MailNo;

            public HTKYOrderResponse(IEbillResponse response, string orderId)
                : base(response)
            {
                OrderId = orderId;
                if (response.ResponseObject != null)
                {
                    // A direct cast, so a response object of any other type throws
                    // InvalidCastException.
                    var data = (EbillSdk.BizData.Response.PrintResponse)response.ResponseObject;
                    // Only the first detail is kept; with a null or empty list, Data and MailNo
                    // stay null.
                    if (data.EDIPrintDetailList != null && data.EDIPrintDetailList.Count > 0)
                    {
                        this.Data = data.EDIPrintDetailList[0];
                        this.MailNo = this.Data.mailNo;
                    }
                }
            }
        }

        public class HTKYFeedbackResponse : HTKYResponse
        {
            public string OrderId;
            public string MailNo;

            public HTKYFeedbackResponse(IEbillResponse response, string orderId)
                : base(response)
            {
                OrderId = orderId;
            }

            /// <summary>
            /// With the other constructor MailNo stays null, so callers that need it must use this
            /// one.
            /// </summary>
            public HTKYFeedbackResponse(IEbillResponse response, string orderId, string mailNo)
                : base(response)
            {
                OrderId = orderId;
                MailNo = mailNo;
            }
        }

        /// <summary>
        /// Sends one fixed print request with the "TESTXML" partner and writes the raw response to the
        /// console.
        /// </summary>
        public static void Test()
        {
            EbillSdk.BizData.Request.PrintRequest request = new EbillSdk.BizData.Request.PrintRequest();
            request.deliveryConfirm = "FALSE";
            request.EDIPrintDetailList = new System.Collections.Generic.List<EbillSdk.BizData.Request.PrintDetail>();
            EbillSdk.BizData.Request.PrintDetail printDetail = new EbillSdk.BizData.Request.PrintDetail();
            printDetail.txLogisticID = "TP00000115216";
            printDetail.sendMan = "张三";
            printDetail.sendProvince = "广东省";
            printDetail.sendCity = "东莞市";
            printDetail.sendManAddress = "双榆树北路榆苑公寓1号楼";
            printDetail.sendManPhone = "1388888000";
            printDetail.receiveMan = "王二";
            printDetail.receiveProvince = "浙江";
            printDetail.receiveCity = "杭州";
            printDetail.receiveCounty = "西湖区";
            printDetail.receiveManAddress = "教工路1号";
            printDetail.receiveManPhone = "1399999000";
            printDetail.itemName = "书";
            printDetail.itemWeight = 10.1;
            printDetail.itemCount = 1;
            printDetail.remark = "remark";
            request.EDIPrintDetailList.Add(printDetail);

            EbillSdk.Request.IEbillRequest ebillRequest = new EbillSdk.Request.EbillPrintRequest();
            ebillRequest.SetBizDataObject(request);

            EbillSdk.Response.IEbillResponse response = GetClient("TESTXML", "12345").DoExecute(ebillRequest);
            // The raw content is printed before IsSuccess is checked, so failed calls are shown
            // too.
            Console.WriteLine(response.ResponseContent);
            if (response.IsSuccess)
            {
                // The cast is only tried on success, when a print response object is expected.
                var responseData = (EbillSdk.BizData.Response.PrintResponse)response.ResponseObject;
                string result = responseData.result;
                List<EbillSdk.BizData.Response.PrintDetail> detailList = responseData.EDIPrintDetailList;
            }
            else
            {
                string errorCode = response.ErrorCode;
            }
        }

        /// <summary>
        /// 获取汇通客户端
        /// </summary>
        /// <param name="parternId">商家ID</param>
        /// <param name="password">商家密码</param>
        /// <returns></returns>
        public static EbillSdk.Client.IEbillClient GetClient(string parternId, string password)
        {
            // Every partner, "TESTXML" too, goes to the e-bill server named in the settings.
            string serverUrl = Properties.Settings.Default.HtkyServerAddress;
            // A new client is created on every call, and the partner id and password go straight
            // to it.
            return new EbillSdk.Client.DefaultEbillClient(serverUrl, parternId, password);
        }
    }
}
