/*
 * StockError carries the details of a failed outbound stock request: a numeric error type, a
 * message, the form code and product involved, its stock limits, and the requested and current
 * quantities. ParseJSON builds an instance from an exception message with Newtonsoft.Json, but
 * only when the text looks like a serialized StockError; otherwise it returns null.
 */
using System;
using Newtonsoft.Json;

namespace Evmenia.DranoNo.Windows.Entities
{
    class StockError
    {
        int stockErrorType = 0;

        public int StockErrorType
        {
            get { return stockErrorType; }
            set { stockErrorType = value; }
        }

        string message = string.Empty;
        /// <summary>
        /// 消息
        /// </summary>
        public string Message
        {
            get { return message; }
            set { message = value; }
        }

        string stockFormCode = string.Empty;
        /// <summary>
        /// 当前单据编码
        /// </summary>
        public string StockFormCode
        {
            get { return stockFormCode; }
            set { stockFormCode = value; }
        }

        string productName = string.Empty;
        /// <summary>
        /// 商品名称
        /// </summary>
        public string ProductName
        {
            get { return productName; }
            set { productName = value; }
        }

        double minStock = 0;
        /// <summary>
        /// 最小库存
        /// </summary>
        public double MinStock
        {
            get { return minStock; }
            set { minStock = value; }
        }

        double maxStock = 0;
        /// <summary>
        /// 最大库存
        /// </summary>
        public double MaxStock
        {
            get { return maxStock; }
            set { maxStock = value; }
        }

        double request = 0;
        /// <summary>
        /// 请求量
        /// </summary>
        public double Request
        {
            get { return request; }
            set { request = value; }
        }

        /// <summary>
        /// Deserialization fills this through the CurrSock property, so the JSON key must carry
        /// that exact spelling or the value stays 0.
        /// </summary>
        double currSock = 0;
        /// <summary>
        /// 当前库存量
        /// </summary>
        public double CurrSock
        {
            get {
                return currSock;
            }
            set {
                currSock = value;
            }
        }

        /// <summary>
        /// Unlike the other strings, which default to empty, this starts null and stays null when
        /// the JSON omits it.
        /// </summary>
        string boundData = null;
        /// <summary>
        /// 数据绑定
        /// </summary>
        public string BoundData
        {
            get { return boundData; }
            set { boundData = value; }
        }
        /// <summary>
        /// 从请求出库后的异常Message中将产品库存信息解析出来。
        /// </summary>
        public static StockError ParseJSON(string json)
        {
            // The prefix test is literal: "{\"StockErrorType\":2,...}" deserializes, while "{
            // \"StockErrorType\":2}" with a space, or JSON listing another property first, returns
            // null.
            if (json.StartsWith("{\"StockErrorType\":"))
                return JsonConvert.DeserializeObject(json, typeof(StockError)) as StockError;
            else
                return null;
        }
    }
}
