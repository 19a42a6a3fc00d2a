// Stand-in for the vendor's RDS download server (Utility.RdsServerAddress): RdsTradeZipV4.aspx and RdsTbRefundZip.aspx
// take the DES-encrypted seller nick and the last sync times, write the shop's trades (or refunds) from the shared
// store into a gzip file in the layout DlgLoadTrades/DlgLoadRefunds read, and answer the file's name; /rds/<name>
// hands the file out. Personal fields of the trades travel DES-encrypted, as the program's TBTradeManager expects.
using System;
using System.Collections.Concurrent;
using System.Collections.Specialized;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Server
{
    public static class Rds
    {
        public const string Path = "/rds";

        /// <summary>Trades per TradesSoldGetResponse line of the file.</summary>
        private const int TradesPerLine = 20;

        /// <summary>The program's own DES key and IV (Utility.DESEncrypt/DESDecrypt).</summary>
        private static readonly byte[] DesKey = Encoding.ASCII.GetBytes("Wn7#Dr2k");
        private static readonly byte[] DesIV = Encoding.ASCII.GetBytes("q4Ev!m9x");

        private static readonly string[] PersonalTradeFields = { "buyer_nick", "receiver_name", "receiver_address", "receiver_mobile", "receiver_phone" };
        private static readonly string[] PersonalReceiverFields = { "name", "address", "mobile_phone", "phone" };

        private static readonly ConcurrentDictionary<string, byte[]> Files = new ConcurrentDictionary<string, byte[]>();

        public static object Handle(Request request)
        {
            string name = request.Path.Substring(Path.Length).TrimStart('/');
            if (name == "RdsTradeZipV4.aspx" || name == "RdsTbRefundZip.aspx")
            {
                string nick = Decrypt(request.Form["SellerNick"]);
                if (nick == null)
                {
                    return string.Empty;
                }
                string content;
                lock (Store.Current.Sync)
                {
                    content = name == "RdsTbRefundZip.aspx" ? RefundFile(nick, request.Form) : TradeFile(nick, request.Form);
                }
                string file = Guid.NewGuid().ToString("N") + ".txt";
                Files[file] = Zip(content);
                return file;
            }
            byte[] data;
            return Files.TryGetValue(name, out data) ? data : null;
        }

        /// <summary>
        /// Lines of trades_sold_get_response JSON (trades modified since TradeModified), an empty line, the latest
        /// status time, the TopTradeStatus rows changed since StatusModify as a JSON array, then the fenxiao orders
        /// modified since FenxiaoModify ("no": none) as one fenxiao_orders_get_response.
        /// </summary>
        private static string TradeFile(string nick, NameValueCollection form)
        {
            StringBuilder file = new StringBuilder();
            JObject[] trades = TaobaoGateway.Mine("taobaoTrades", "seller_nick", nick)
                .Where(t => TaobaoGateway.Within(t["modified"], form["TradeModified"], null))
                .OrderBy(t => TaobaoGateway.Time(t["modified"])).ToArray();
            for (int i = 0; i < trades.Length; i += TradesPerLine)
            {
                JObject[] chunk = trades.Skip(i).Take(TradesPerLine).Select(t => Encrypt((JObject)t.DeepClone(), PersonalTradeFields)).ToArray();
                file.AppendLine(Response("trades_sold_get_response", "trades", chunk, trades.Length));
            }
            file.AppendLine();

            JObject[] statuses = Store.Current.List("TopTradeStatus").OfType<JObject>()
                .Where(s => (string)s["SellerNick"] == nick && TaobaoGateway.Within(s["LastUpdate"], form["StatusModify"], null)).ToArray();
            file.AppendLine(statuses.Length == 0 ? string.Empty : statuses.Max(s => TaobaoGateway.Time(s["LastUpdate"])).Value.ToString(TaobaoGateway.TimeFormat));
            file.AppendLine(new JArray(statuses).ToString(Formatting.None));

            if (form["FenxiaoModify"] != "no")
            {
                JObject[] orders = TaobaoGateway.Mine("taobaoFenxiaoOrders", "supplier_username", nick)
                    .Where(o => TaobaoGateway.Within(o["modified"], form["FenxiaoModify"], null))
                    .Select(o => Encrypt((JObject)o.DeepClone(), "distributor_username"))
                    .ToArray();
                foreach (JObject order in orders.Where(o => o["receiver"] is JObject))
                {
                    Encrypt((JObject)order["receiver"], PersonalReceiverFields);
                }
                file.Append(Response("fenxiao_orders_get_response", "purchase_orders", orders, orders.Length));
            }
            return file.ToString();
        }

        /// <summary>One refunds_receive_get_response with the refunds modified since Modified.</summary>
        private static string RefundFile(string nick, NameValueCollection form)
        {
            JObject[] refunds = TaobaoGateway.Mine("taobaoRefunds", "seller_nick", nick)
                .Where(r => TaobaoGateway.Within(r["modified"], form["Modified"], null)).ToArray();
            return Response("refunds_receive_get_response", "refunds", refunds, refunds.Length);
        }

        private static string Response(string name, string list, JObject[] rows, int total)
        {
            JObject body = new JObject(new JProperty("total_results", total), new JProperty(list, new JArray(rows)));
            return new JObject(new JProperty(name, TaobaoGateway.Wire(body))).ToString(Formatting.None);
        }

        private static JObject Encrypt(JObject row, params string[] fields)
        {
            foreach (string field in fields.Where(f => row[f] != null && row[f].Type == JTokenType.String))
            {
                using (DES des = DES.Create())
                using (ICryptoTransform transform = des.CreateEncryptor(DesKey, DesIV))
                {
                    byte[] data = Encoding.UTF8.GetBytes((string)row[field]);
                    row[field] = Convert.ToBase64String(transform.TransformFinalBlock(data, 0, data.Length));
                }
            }
            return row;
        }

        private static string Decrypt(string cipher)
        {
            try
            {
                byte[] data = Convert.FromBase64String(cipher ?? string.Empty);
                using (DES des = DES.Create())
                using (ICryptoTransform transform = des.CreateDecryptor(DesKey, DesIV))
                {
                    return Encoding.UTF8.GetString(transform.TransformFinalBlock(data, 0, data.Length));
                }
            }
            catch (FormatException)
            {
                return null;
            }
            catch (CryptographicException)
            {
                return null;
            }
        }

        private static byte[] Zip(string content)
        {
            using (MemoryStream output = new MemoryStream())
            {
                using (GZipStream zip = new GZipStream(output, CompressionMode.Compress))
                {
                    byte[] data = Encoding.UTF8.GetBytes(content);
                    zip.Write(data, 0, data.Length);
                }
                return output.ToArray();
            }
        }
    }
}
