// Stand-in for the HTKY (百世汇通) e-bill SDK's client (EbillSdk.Client, EbillSdk.Request, EbillSdk.Response): posts a
// request's business data as JSON, signed with the partner's password, to the server URL the caller gives, and reads
// the JSON answer into the request's response type.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using EbillSdk.Request;
using EbillSdk.Response;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace EbillSdk.Client
{
    public interface IEbillClient
    {
        IEbillResponse DoExecute(IEbillRequest request);
    }

    public class DefaultEbillClient : IEbillClient
    {
        private readonly string serverUrl;
        private readonly string partnerId;
        private readonly string password;

        public DefaultEbillClient(string serverUrl, string partnerId, string password)
        {
            this.serverUrl = serverUrl;
            this.partnerId = partnerId;
            this.password = password;
        }

        /// <summary>Form fields serviceType, partnerID, bizData, sign (Base64 of MD5 of bizData + password) and the
        /// request's Params. A failed connection answers as error S01.</summary>
        public IEbillResponse DoExecute(IEbillRequest request)
        {
            string bizData = JsonConvert.SerializeObject(request.BizDataObject);
            NameValueCollection form = new NameValueCollection
            {
                { "serviceType", request.ServiceType },
                { "partnerID", partnerId },
                { "bizData", bizData },
                { "sign", Sign(bizData, password) },
            };
            foreach (KeyValuePair<string, string> param in request.Params)
            {
                form[param.Key] = param.Value;
            }
            EbillResponse response = new EbillResponse();
            try
            {
                using (WebClient client = new WebClient())
                {
                    response.ResponseContent = Encoding.UTF8.GetString(client.UploadValues(serverUrl, form));
                }
            }
            catch (WebException ex)
            {
                response.ErrorCode = "S01";
                response.ErrorDesc = ex.Message;
                return response;
            }
            JObject answer = JObject.Parse(response.ResponseContent);
            response.IsSuccess = (string)answer["result"] == "SUCCESS";
            response.ErrorCode = (string)answer["errorCode"];
            response.ErrorDesc = (string)answer["errorDescription"];
            response.ResponseObject = request.ResponseType == null ? null : answer.ToObject(request.ResponseType);
            return response;
        }

        private static string Sign(string bizData, string password)
        {
            using (MD5 md5 = MD5.Create())
            {
                return Convert.ToBase64String(md5.ComputeHash(Encoding.UTF8.GetBytes(bizData + password)));
            }
        }
    }
}

namespace EbillSdk.Request
{
    public interface IEbillRequest
    {
        /// <summary>Extra form fields sent with the request, e.g. msgId.</summary>
        IDictionary<string, string> Params { get; }

        string ServiceType { get; }

        object BizDataObject { get; }

        /// <summary>The type the answer is read into; null when the caller needs no more than success or error.</summary>
        Type ResponseType { get; }

        void SetBizDataObject(object bizData);
    }

    public abstract class EbillRequest : IEbillRequest
    {
        protected EbillRequest()
        {
            Params = new Dictionary<string, string>();
        }

        public IDictionary<string, string> Params { get; private set; }

        public abstract string ServiceType { get; }

        public object BizDataObject { get; private set; }

        public virtual Type ResponseType
        {
            get { return null; }
        }

        public void SetBizDataObject(object bizData)
        {
            BizDataObject = bizData;
        }
    }

    /// <summary>Creates waybills: business data BizData.Request.PrintRequest, answer BizData.Response.PrintResponse.</summary>
    public class EbillPrintRequest : EbillRequest
    {
        public override string ServiceType
        {
            get { return "EbillPrint"; }
        }

        public override Type ResponseType
        {
            get { return typeof(BizData.Response.PrintResponse); }
        }
    }

    /// <summary>Cancels waybills: business data BizData.Request.BillCodeFeedbackRequest.</summary>
    public class PrintDeliveryCancelRequest : EbillRequest
    {
        public override string ServiceType
        {
            get { return "PrintDeliveryCancel"; }
        }
    }
}

namespace EbillSdk.Response
{
    public interface IEbillResponse
    {
        bool IsSuccess { get; }

        string ErrorCode { get; }

        string ErrorDesc { get; }

        object ResponseObject { get; }

        string ResponseContent { get; }
    }

    internal class EbillResponse : IEbillResponse
    {
        public bool IsSuccess { get; set; }

        public string ErrorCode { get; set; }

        public string ErrorDesc { get; set; }

        public object ResponseObject { get; set; }

        public string ResponseContent { get; set; }
    }
}
