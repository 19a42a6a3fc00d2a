// Stand-in for the vendor back end's StockService: stock per (item, SKU or spec, warehouse) in "Stock", stock forms
// in "StockForm". An audited form moves stock: IOType 1 adds, IOType 2 takes away, a stocktake (code "StockItemSum...")
// sets the counted number; a bundle (IsComponent 1) moves its components. An outgoing form that would leave a line
// below its minimum stock is kept unaudited and answered with a StockError. Sales reports count audited outgoing forms.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Newtonsoft.Json.Linq;

namespace Server
{
    public static class BackEndStock
    {
        [Action("StockService", "GetProductStocksList")]
        public static string GetProductStocksList(Request r)
        {
            return BackEnd.Json(BackEnd.Mine(r, "Stock"));
        }

        /// <summary>param1 = warehouse (0 = all), param2 = ItemId.</summary>
        [Action("StockService", "GetStockDetail")]
        public static string GetStockDetail(Request r)
        {
            return BackEnd.Json(BackEnd.Mine(r, "Stock").Where(s => (string)s["ItemId"] == BackEnd.Param(r, 2)
                && (BackEnd.Param(r, 1) == "0" || (string)s["WareHouseId"] == BackEnd.Param(r, 1))));
        }

        [Action("StockService", "GetStockWarningList")]
        public static string GetStockWarningList(Request r)
        {
            return BackEnd.Json(Warnings(r, false));
        }

        [Action("StockService", "GetStockWarningListWithSkuMode")]
        public static string GetStockWarningListWithSkuMode(Request r)
        {
            return BackEnd.Json(Warnings(r, true));
        }

        /// <summary>"itemId,time;" for every item, with the time of its latest stocktake.</summary>
        [Action("StockService", "GetLastCheckedTimes")]
        public static string GetLastCheckedTimes(Request r)
        {
            StringBuilder text = new StringBuilder();
            foreach (var item in Forms(r).Where(IsStocktake).SelectMany(f => f["Items"].Select(i => new { ItemId = (string)i["ItemId"], Date = (DateTime)f["CreateDate"] }))
                .GroupBy(x => x.ItemId).OrderBy(g => g.Key))
            {
                text.Append(item.Key).Append(',').Append(item.Max(x => x.Date).ToString("yyyy-MM-dd HH:mm:ss")).Append(';');
            }
            return text.ToString();
        }

        /// <summary>param1 = gzip of a Stock list (EndNum = the new number), param2 "1" = empty those warehouses first.</summary>
        [Action("StockService", "ImportStocksGZip")]
        public static string ImportStocksGZip(Request r)
        {
            JArray stocks = JArray.Parse(BackEnd.Unzip(BackEnd.Param(r, 1)));
            if (BackEnd.Param(r, 2) == "1")
            {
                HashSet<string> wareHouses = new HashSet<string>(stocks.Select(s => (string)s["WareHouseId"]));
                foreach (JObject row in BackEnd.Mine(r, "Stock").Where(s => wareHouses.Contains((string)s["WareHouseId"])))
                {
                    row["EndNum"] = 0.0;
                }
            }
            foreach (JToken s in stocks)
            {
                Row(r, (int)s["ItemId"], (string)s["SkuCode"], (string)s["SpecProps"], (int)s["WareHouseId"])["EndNum"] = (double)s["EndNum"];
            }
            return stocks.Count.ToString();
        }

        /// <summary>Saves one form: answers its SBID, or a StockError when it stays unaudited for want of stock.</summary>
        [Action("StockService", "CreateStockFormWithGzip")]
        public static string CreateStockFormWithGzip(Request r)
        {
            JObject form = JObject.Parse(BackEnd.Unzip(BackEnd.Param(r, 1)));
            JObject error = Shortage(r, form);
            Save(r, form, error == null);
            if (error == null)
            {
                return (string)form["SBID"];
            }
            error["StockFormCode"] = form["Code"];
            return BackEnd.Json(error);
        }

        /// <summary>Saves a return (+ defective intake + replacement) together; short of stock they all wait for approval ("28").</summary>
        [Action("StockService", "CreateRefundAndReplaceFormWithGzip")]
        public static string CreateRefundAndReplaceFormWithGzip(Request r)
        {
            List<JObject> forms = JArray.Parse(BackEnd.Unzip(BackEnd.Param(r, 1))).Children<JObject>().ToList();
            JObject error = forms.Select(f => Shortage(r, f)).FirstOrDefault(e => e != null);
            foreach (JObject form in forms)
            {
                Save(r, form, error == null);
            }
            if (error != null)
            {
                return BackEnd.Error("28", "单据已提交，但" + error["ProductName"] + "库存不足，需审核后生效");
            }
            return string.Join(",", forms.Select(f => (string)f["SBID"]));
        }

        [Action("StockService", "GetStockForm")]
        public static string GetStockForm(Request r)
        {
            JObject form = Form(r);
            return form == null ? BackEnd.Error("50", "单据不存在") : BackEnd.Json(form);
        }

        [Action("StockService", "GetStockFormDetail")]
        public static string GetStockFormDetail(Request r)
        {
            JObject form = Form(r);
            return form == null ? BackEnd.Error("50", "单据不存在") : BackEnd.Json(form["Items"]);
        }

        /// <summary>param1/param2 = dates: per product, sales totals, cost, taxes, freight share and profits.</summary>
        [Action("StockService", "SaleProfitReport")]
        public static string SaleProfitReport(Request r)
        {
            return BackEnd.Json(Profits(r, SaleLines(r, BackEnd.Param(r, 1), BackEnd.Param(r, 2)), l => null, true));
        }

        /// <summary>param1 = SkuMode, param2 = category (0 = all), param3/param4 = dates: per product and SKU (or spec).</summary>
        [Action("StockService", "SaleProfitToSkuReport")]
        public static string SaleProfitToSkuReport(Request r)
        {
            string field = BackEnd.Param(r, 1) == "1" ? "SkuCode" : "SpecProps";
            string category = BackEnd.Param(r, 2);
            HashSet<string> items = new HashSet<string>(BackEnd.Mine(r, "Product").Where(p => category == "0" || category == ""
                || BackEnd.Mine(r, "ProductCategory").Any(c => (string)c["CategoryId"] == (string)p["CategoryId"] && ((string)c["Path"] + "-").Contains("-" + category + "-")))
                .Select(p => (string)p["ItemId"]));
            return BackEnd.Json(Profits(r, SaleLines(r, BackEnd.Param(r, 3), BackEnd.Param(r, 4)).Where(l => items.Contains((string)l.Item["ItemId"])),
                l => string.IsNullOrEmpty((string)l.Item[field]) ? null : (string)l.Item[field], false));
        }

        /// <summary>Sales forms (with the lines of param3's item) after the SBID cursor param8, 100 a page.</summary>
        [Action("StockService", "SaleStatsDetailPage")]
        public static string SaleStatsDetailPage(Request r)
        {
            int cursor = int.Parse(BackEnd.Param(r, 8) == "" ? "0" : BackEnd.Param(r, 8));
            return BackEnd.Json(Select(r, Sales(r), BackEnd.Param(r, 3), BackEnd.Param(r, 4), BackEnd.Param(r, 5), BackEnd.Param(r, 6))
                .Where(f => (string)f["OrderSource"] == BackEnd.Param(r, 7) || BackEnd.Param(r, 7) == "")
                .Where(f => (int)f["SBID"] > cursor).Take(100));
        }

        /// <summary>Sales forms that carry freight, by warehouse, handler, source and logistics company.</summary>
        [Action("StockService", "FreightStatsDetail")]
        public static string FreightStatsDetail(Request r)
        {
            return BackEnd.Json(Select(r, Sales(r), "0", BackEnd.Param(r, 3), BackEnd.Param(r, 4), "")
                .Where(f => Number(f["Freight"]) != 0 || Number(f["FreightCost"]) != 0)
                .Where(f => (string)f["OrderSource"] == BackEnd.Param(r, 5) || BackEnd.Param(r, 5) == "")
                .Where(f => (string)f["LogisticsCompany"] == BackEnd.Param(r, 6) || BackEnd.Param(r, 6) == ""));
        }

        /// <summary>Incoming forms that are not stocktakes or trade returns (no OrderSourceId): purchases.</summary>
        [Action("StockService", "PurchaseStatsDetail")]
        public static string PurchaseStatsDetail(Request r)
        {
            return BackEnd.Json(Select(r, Forms(r).Where(f => (bool)f["Audited"] && (int)f["IOType"] == 1 && !IsStocktake(f) && string.IsNullOrEmpty((string)f["OrderSourceId"])),
                BackEnd.Param(r, 3), BackEnd.Param(r, 4), BackEnd.Param(r, 5), BackEnd.Param(r, 6)));
        }

        /// <summary>Stock log of an item: param1/param2 = dates ("" = any), param3 = ItemId; newest form first.</summary>
        [Action("StockService", "GetStockLog")]
        public static string GetStockLog(Request r)
        {
            return BackEnd.Json(Select(r, Forms(r).Reverse(), BackEnd.Param(r, 3), "0", "", ""));
        }

        private class Line
        {
            public JObject Form;
            public JToken Item;
        }

        private static IEnumerable<JObject> Forms(Request r)
        {
            return BackEnd.Mine(r, "StockForm").OrderBy(f => (int)f["SBID"]);
        }

        private static JObject Form(Request r)
        {
            return BackEnd.Find(r, "StockForm", "SBID", BackEnd.Param(r, 1));
        }

        private static bool IsStocktake(JObject form)
        {
            return ((string)form["Code"] ?? "").StartsWith("StockItemSum");
        }

        private static IEnumerable<JObject> Sales(Request r)
        {
            return Forms(r).Where(f => (bool)f["Audited"] && (int)f["IOType"] == 2 && !IsStocktake(f));
        }

        /// <summary>
        /// Forms in the date range param1..param2 of an item (0 = any; only its lines kept), a warehouse (0 = any), a
        /// handler ("" or "[null]" = any) and a company ("" = any), each with Num = the sum of its kept lines.
        /// </summary>
        private static IEnumerable<JObject> Select(Request r, IEnumerable<JObject> forms, string itemId, string wareHouseId, string master, string company)
        {
            DateTime from = BackEnd.Date(BackEnd.Param(r, 1), DateTime.MinValue), to = BackEnd.Date(BackEnd.Param(r, 2), DateTime.MaxValue);
            foreach (JObject form in forms.Where(f => (DateTime)f["CreateDate"] >= from && (DateTime)f["CreateDate"] <= to)
                .Where(f => wareHouseId == "0" || wareHouseId == "" || (string)f["TargetWAID"] == wareHouseId)
                .Where(f => master == "" || master == "[null]" || (string)f["Master"] == master)
                .Where(f => company == "" || (string)f["Company"] == company))
            {
                JObject copy = (JObject)form.DeepClone();
                copy["Items"] = new JArray(form["Items"].Where(i => itemId == "0" || itemId == "" || (string)i["ItemId"] == itemId).Select(i => i.DeepClone()));
                copy["Num"] = copy["Items"].Sum(i => Number(i["Num"]));
                if (((JArray)copy["Items"]).Count > 0)
                {
                    yield return copy;
                }
            }
        }

        /// <summary>The lines of audited sales forms from the day of `from` to the end of the day of `to`.</summary>
        private static IEnumerable<Line> SaleLines(Request r, string from, string to)
        {
            DateTime begin = BackEnd.Date(from, DateTime.MinValue).Date, end = BackEnd.Date(to, DateTime.MaxValue.AddDays(-1)).Date.AddDays(1);
            return Sales(r).Where(f => (DateTime)f["CreateDate"] >= begin && (DateTime)f["CreateDate"] < end)
                .SelectMany(f => f["Items"].Select(i => new Line { Form = f, Item = i })).ToList();
        }

        /// <summary>Sums per product and key: number, money (after discount), cost, taxes (money × TaxRate), freight
        /// (the form's, shared by money), gross profit and its rate (a fraction, as FrmSaleProfit's total), profit.
        /// Product is the key, or where that is null the product's name when named, else null.</summary>
        private static IEnumerable<JObject> Profits(Request r, IEnumerable<Line> lines, Func<Line, string> key, bool named)
        {
            foreach (var group in lines.GroupBy(l => new { ItemId = (int)l.Item["ItemId"], Key = key(l) }).OrderBy(g => g.Key.ItemId))
            {
                double num = 0, money = 0, cost = 0, taxes = 0, freight = 0;
                foreach (Line l in group)
                {
                    double lineMoney = Money(l.Item);
                    double formMoney = l.Form["Items"].Sum(i => Money(i));
                    num += Number(l.Item["Num"]);
                    money += lineMoney;
                    cost += Cost(r, l.Item);
                    taxes += lineMoney * Number(l.Form["TaxRate"]);
                    freight += formMoney == 0 ? 0 : Number(l.Form["Freight"]) * lineMoney / formMoney;
                }
                JObject product = BackEnd.Find(r, "Product", "ItemId", group.Key.ItemId.ToString());
                yield return new JObject
                {
                    ["ProductId"] = group.Key.ItemId,
                    ["Product"] = group.Key.Key ?? (!named ? null : product == null ? (string)group.First().Item["ItemName"] : (string)product["Name"]),
                    ["TotalNum"] = num,
                    ["TotalMoney"] = money,
                    ["TotalCost"] = cost,
                    ["Taxes"] = taxes,
                    ["Freight"] = freight,
                    ["GrossProfit"] = money - cost,
                    ["GrossProfitRate"] = money == 0 ? 0 : Math.Round((money - cost) / money, 3),
                    ["Profit"] = money - cost - taxes - freight
                };
            }
        }

        private static double Number(JToken value)
        {
            return value == null || value.Type == JTokenType.Null ? 0 : (double)value;
        }

        private static double Money(JToken item)
        {
            return Number(item["DiscountMoney"]) != 0 ? Number(item["DiscountMoney"]) : Number(item["Money"]);
        }

        /// <summary>A line's cost: its own, else its number × the product's cost price.</summary>
        private static double Cost(Request r, JToken item)
        {
            if (Number(item["Cost"]) != 0)
            {
                return Number(item["Cost"]);
            }
            JObject product = BackEnd.Find(r, "Product", "ItemId", (string)item["ItemId"]);
            return product == null ? 0 : Number(item["Num"]) * Number(product["Cost"]);
        }

        /// <summary>Gives the form its SBID and numbered code, stores it and, when audited, moves the stock.</summary>
        private static void Save(Request r, JObject form, bool audited)
        {
            form["SBID"] = Store.Current.NextId("SBID");
            string prefix = (string)form["Code"] ?? "";
            form["Code"] = prefix + (BackEnd.Mine(r, "StockForm").Count(f => ((string)f["Code"] ?? "").StartsWith(prefix)) + 1).ToString("0000");
            form["OrganId"] = BackEnd.OrganId(r);
            form["Audited"] = audited;
            if (form["CreateDate"] == null || form["CreateDate"].Type != JTokenType.Date || (DateTime)form["CreateDate"] == DateTime.MinValue)
            {
                form["CreateDate"] = DateTime.Now;
            }
            if (Number(form["Num"]) == 0)
            {
                form["Num"] = form["Items"].Sum(i => Number(i["Num"]));
            }
            Store.Current.List("StockForm").Add(form);
            if (!audited)
            {
                return;
            }
            foreach (var move in Moves(r, form))
            {
                JObject row = Row(r, move.ItemId, move.SkuCode, move.SpecProps, move.WareHouseId);
                if (IsStocktake(form))
                {
                    row["EndNum"] = move.Num;
                }
                else
                {
                    row["EndNum"] = (double)row["EndNum"] + ((int)form["IOType"] == 2 ? -move.Num : move.Num);
                }
            }
        }

        /// <summary>For an outgoing form: the first line that would fall below its minimum stock (0 when none is set), as a StockError.</summary>
        private static JObject Shortage(Request r, JObject form)
        {
            if ((int)form["IOType"] != 2 || IsStocktake(form))
            {
                return null;
            }
            foreach (var need in Moves(r, form).GroupBy(m => new { m.ItemId, m.SkuCode, m.SpecProps, m.WareHouseId }))
            {
                double request = need.Sum(m => m.Num);
                double current = (double)Row(r, need.Key.ItemId, need.Key.SkuCode, need.Key.SpecProps, need.Key.WareHouseId)["EndNum"];
                JObject product = BackEnd.Find(r, "Product", "ItemId", need.Key.ItemId.ToString());
                JToken limits = (product?["SkuItems"] as JArray)?.FirstOrDefault(s => (string)s["SkuCode"] == need.Key.SkuCode && need.Key.SkuCode != "") ?? product;
                double min = limits == null ? 0 : Number(limits["MinStock"]);
                if (current - request < min)
                {
                    return new JObject
                    {
                        ["StockErrorType"] = 1,
                        ["Message"] = "库存不足",
                        ["StockFormCode"] = "",
                        ["ProductName"] = product == null ? "" : (string)product["Name"] + (need.Key.SkuCode == "" ? "" : "(" + need.Key.SkuCode + ")"),
                        ["MinStock"] = min,
                        ["MaxStock"] = limits == null ? 0 : Number(limits["MaxStock"]),
                        ["Request"] = request,
                        ["CurrSock"] = current,
                        ["BoundData"] = null
                    };
                }
            }
            return null;
        }

        private struct Move
        {
            public int ItemId;
            public string SkuCode;
            public string SpecProps;
            public int WareHouseId;
            public double Num;
        }

        /// <summary>Each line's stock movement (line warehouse, else the form's); a bundle moves Count × Num of each component.</summary>
        private static IEnumerable<Move> Moves(Request r, JObject form)
        {
            foreach (JToken item in form["Items"] ?? new JArray())
            {
                int wareHouseId = Number(item["WareHouseId"]) > 0 ? (int)item["WareHouseId"] : (int)form["TargetWAID"];
                JObject product = BackEnd.Find(r, "Product", "ItemId", (string)item["ItemId"]);
                JArray components = product?["ComponentList"] as JArray;
                if (product != null && (int)product["IsComponent"] == 1 && components != null && !IsStocktake(form))
                {
                    foreach (JToken c in components)
                    {
                        yield return new Move { ItemId = (int)c["CompItemId"], SkuCode = (string)c["SkuCode"] ?? "", SpecProps = (string)c["SpecProps"] ?? "", WareHouseId = wareHouseId, Num = Number(item["Num"]) * Number(c["Count"]) };
                    }
                }
                else
                {
                    yield return new Move { ItemId = (int)item["ItemId"], SkuCode = (string)item["SkuCode"] ?? "", SpecProps = (string)item["SpecProps"] ?? "", WareHouseId = wareHouseId, Num = Number(item["Num"]) };
                }
            }
        }

        /// <summary>The stock row of an item, SKU or spec and warehouse, created at 0 when missing.</summary>
        private static JObject Row(Request r, int itemId, string skuCode, string specProps, int wareHouseId)
        {
            skuCode = skuCode ?? "";
            specProps = specProps ?? "";
            JObject row = BackEnd.Mine(r, "Stock").FirstOrDefault(s => (int)s["ItemId"] == itemId && ((string)s["SkuCode"] ?? "") == skuCode
                && ((string)s["SpecProps"] ?? "") == specProps && (int)s["WareHouseId"] == wareHouseId);
            if (row == null)
            {
                row = new JObject
                {
                    ["OrganId"] = BackEnd.OrganId(r),
                    ["ItemId"] = itemId,
                    ["SkuCode"] = skuCode == "" ? null : skuCode,
                    ["SpecProps"] = specProps == "" ? null : specProps,
                    ["WareHouseId"] = wareHouseId,
                    ["EndNum"] = 0.0
                };
                Store.Current.List("Stock").Add(row);
            }
            return row;
        }

        /// <summary>
        /// Products (and, in SKU mode, SKUs, named in SpecProps as the list shows them) whose stock over all warehouses
        /// is at or below their MinStock or at or above a MaxStock over 0, the bounds DlgStockNotifyForm uses.
        /// </summary>
        private static IEnumerable<JObject> Warnings(Request r, bool skuMode)
        {
            List<JObject> stock = BackEnd.Mine(r, "Stock");
            foreach (JObject product in BackEnd.Mine(r, "Product").Where(p => (int)p["IsComponent"] == 0 && (string)p["Enable"] != "0"))
            {
                List<JObject> rows = stock.Where(s => (string)s["ItemId"] == (string)product["ItemId"]).ToList();
                JArray skus = product["SkuItems"] as JArray;
                IEnumerable<JToken> limits = skuMode && skus != null && skus.Count > 0 ? (IEnumerable<JToken>)skus.Children() : new JToken[] { product };
                foreach (JToken limit in limits)
                {
                    string skuCode = limit == product ? null : (string)limit["SkuCode"];
                    double current = rows.Where(s => skuCode == null || (string)s["SkuCode"] == skuCode).Sum(s => (double)s["EndNum"]);
                    JToken min = limit["MinStock"], max = limit["MaxStock"];
                    bool low = min != null && min.Type != JTokenType.Null && current <= (double)min;
                    bool high = max != null && max.Type != JTokenType.Null && (double)max > 0 && current >= (double)max;
                    if (low || high)
                    {
                        yield return new JObject
                        {
                            ["ItemId"] = product["ItemId"],
                            ["Code"] = product["Code"],
                            ["Name"] = product["Name"],
                            ["SkuCode"] = skuCode,
                            ["SpecProps"] = skuCode == null ? null : limit["SkuName"],
                            ["CurrStock"] = current,
                            ["MinStock"] = min,
                            ["MaxStock"] = max
                        };
                    }
                }
            }
        }
    }
}
