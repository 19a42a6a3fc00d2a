// Stand-in for the vendor back end's actions that the basic-data screens call beside BackEndProducts.cs:
// the company list (FrmCompany.LoadCompanyList) and setting a product's cost (DlgSetCost).
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace Server
{
    public static class BackEndBasicData
    {
        /// <summary>param2 = 1 customers, 2 suppliers, 3 (or empty) all.</summary>
        [Action("CompanyService", "GetCompanyList")]
        public static string GetCompanyList(Request r)
        {
            string type = BackEnd.Param(r, 2);
            return BackEnd.Json(BackEnd.Mine(r, "Company").Where(c => type == "" || type == "3" || (string)c["Type"] == type));
        }

        /// <summary>param1 = ItemId, param2 = the new cost of the product.</summary>
        [Action("ProductService", "SetCost")]
        public static string SetCost(Request r)
        {
            JObject product = BackEnd.Find(r, "Product", "ItemId", BackEnd.Param(r, 1));
            double cost;
            if (product == null)
            {
                return BackEnd.Error("41", "商品不存在或已被删除");
            }
            if (!double.TryParse(BackEnd.Param(r, 2), NumberStyles.Float, CultureInfo.InvariantCulture, out cost) || cost < 0)
            {
                return BackEnd.Error("50", "成本价格式错误");
            }
            product["Cost"] = cost;
            return (string)product["ItemId"];
        }
    }
}
