// Stand-in for the vendor back end's basic data: ProductService (products with their SkuItems and ComponentList),
// CategoryService (product categories under root 1, brands under root 2, Path "0-1-3-17"; product templates),
// CompanyService (customers and suppliers) and WareHouseService.
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace Server
{
    public static class BackEndProducts
    {
        [Action("ProductService", "GetProductListIncludeSku")]
        public static string GetProductListIncludeSku(Request r)
        {
            return ProductList(r, true);
        }

        [Action("ProductService", "GetProductsNoStock")]
        public static string GetProductsNoStock(Request r)
        {
            return ProductList(r, false);
        }

        [Action("ProductService", "Create")]
        public static string CreateProduct(Request r)
        {
            JObject product = JObject.Parse(BackEnd.Param(r, 1));
            string error = CheckCode(r, product, null);
            if (error != null)
            {
                return error;
            }
            product["ItemId"] = Store.Current.NextId("ItemId");
            product["OrganId"] = BackEnd.OrganId(r);
            product.Remove("StockDetail");
            product.Remove("CurrStock");
            foreach (JObject sku in (product["SkuItems"] as JArray ?? new JArray()).Children<JObject>())
            {
                sku["ItemId"] = product["ItemId"];
            }
            Store.Current.List("Product").Add(product);
            return (string)product["ItemId"];
        }

        /// <summary>Saves the posted product (SkuItems or ComponentList null = unchanged) and answers it as saved.</summary>
        [Action("ProductService", "Modify")]
        public static string ModifyProduct(Request r)
        {
            JObject posted = JObject.Parse(BackEnd.Param(r, 1));
            JObject product = BackEnd.Find(r, "Product", "ItemId", (string)posted["ItemId"]);
            if (product == null)
            {
                return BackEnd.Error("41", "商品不存在或已被删除");
            }
            string error = CheckCode(r, posted, product);
            if (error != null)
            {
                return error;
            }
            foreach (string list in new[] { "SkuItems", "ComponentList" })
            {
                if (posted[list] == null || posted[list].Type == JTokenType.Null)
                {
                    posted.Remove(list);
                }
            }
            BackEnd.Merge(product, posted, "ItemId", "OrganId", "StockDetail", "CurrStock");
            return BackEnd.Json(WithStock(r, product, true));
        }

        [Action("CategoryService", "GetProductCategoryList")]
        public static string GetProductCategoryList(Request r)
        {
            return BackEnd.Json(BackEnd.Mine(r, "ProductCategory").Where(c => ((string)c["Path"]).StartsWith("0-1-")));
        }

        [Action("CategoryService", "GetProductBrandList")]
        public static string GetProductBrandList(Request r)
        {
            return BackEnd.Json(BackEnd.Mine(r, "ProductCategory").Where(c => ((string)c["Path"]).StartsWith("0-2-")));
        }

        [Action("CategoryService", "GetProductTemplateList")]
        public static string GetProductTemplateList(Request r)
        {
            return BackEnd.Json(BackEnd.Mine(r, "ProductTemplate"));
        }

        /// <summary>A new category under ParentId (1 = product categories, 2 = brands); answers its id.</summary>
        [Action("CategoryService", "Create")]
        public static string CreateCategory(Request r)
        {
            JObject category = JObject.Parse(BackEnd.Param(r, 1));
            JObject parent = BackEnd.Find(r, "ProductCategory", "CategoryId", (string)category["ParentId"]);
            if (parent == null)
            {
                return BackEnd.Error("42", "上级类别不存在");
            }
            if (Children(r, parent).Any(c => (string)c["CategoryName"] == (string)category["CategoryName"]))
            {
                return BackEnd.Error("43", "同级下已有名为“" + category["CategoryName"] + "”的类别");
            }
            category["CategoryId"] = Store.Current.NextId("CategoryId");
            category["OrganId"] = BackEnd.OrganId(r);
            category["ParentName"] = parent["CategoryName"];
            category["Path"] = parent["Path"] + "-" + category["CategoryId"];
            Store.Current.List("ProductCategory").Add(category);
            return (string)category["CategoryId"];
        }

        [Action("CategoryService", "Modify")]
        public static string ModifyCategory(Request r)
        {
            JObject posted = JObject.Parse(BackEnd.Param(r, 1));
            JObject category = BackEnd.Find(r, "ProductCategory", "CategoryId", (string)posted["CategoryId"]);
            if (category == null)
            {
                return BackEnd.Error("44", "类别不存在或已被删除");
            }
            BackEnd.Merge(category, posted, "CategoryId", "ParentId", "ParentName", "Path", "OrganId");
            foreach (JObject child in Children(r, category))
            {
                child["ParentName"] = category["CategoryName"];
            }
            return (string)category["CategoryId"];
        }

        /// <summary>Deletes a category that has no sub-categories and no products.</summary>
        [Action("CategoryService", "Delete")]
        public static string DeleteCategory(Request r)
        {
            JObject category = BackEnd.Find(r, "ProductCategory", "CategoryId", BackEnd.Param(r, 1));
            if (category == null || (int)category["CategoryId"] <= 2)
            {
                return BackEnd.Error("44", "类别不存在或不能删除");
            }
            if (Children(r, category).Any())
            {
                return BackEnd.Error("45", "请先删除下级类别");
            }
            if (BackEnd.Mine(r, "Product").Any(p => (string)p["CategoryId"] == (string)category["CategoryId"]))
            {
                return BackEnd.Error("46", "该类别下还有商品，不能删除");
            }
            category.Remove();
            return (string)category["CategoryId"];
        }

        [Action("CompanyService", "Create")]
        public static string CreateCompany(Request r)
        {
            JObject company = JObject.Parse(BackEnd.Param(r, 1));
            if (BackEnd.Mine(r, "Company").Any(c => (string)c["FullName"] == (string)company["FullName"] && (string)c["Type"] == (string)company["Type"]))
            {
                return BackEnd.Error("47", "已有名为“" + company["FullName"] + "”的单位");
            }
            company["CompanyId"] = Store.Current.NextId("CompanyId").ToString();
            company["OrganId"] = BackEnd.OrganId(r);
            Store.Current.List("Company").Add(company);
            return (string)company["CompanyId"];
        }

        [Action("CompanyService", "Modify")]
        public static string ModifyCompany(Request r)
        {
            JObject posted = JObject.Parse(BackEnd.Param(r, 1));
            JObject company = BackEnd.Find(r, "Company", "CompanyId", (string)posted["CompanyId"]);
            if (company == null)
            {
                return BackEnd.Error("48", "单位不存在或已被删除");
            }
            BackEnd.Merge(company, posted, "CompanyId", "OrganId");
            return (string)company["CompanyId"];
        }

        [Action("WareHouseService", "GetWareHouseList")]
        public static string GetWareHouseList(Request r)
        {
            return BackEnd.Json(BackEnd.Mine(r, "WareHouse"));
        }

        [Action("WareHouseService", "Create")]
        public static string CreateWareHouse(Request r)
        {
            JObject wareHouse = JObject.Parse(BackEnd.Param(r, 1));
            if (BackEnd.Mine(r, "WareHouse").Any(w => (string)w["Name"] == (string)wareHouse["Name"]))
            {
                return BackEnd.Error("49", "已有名为“" + wareHouse["Name"] + "”的仓库");
            }
            wareHouse["WareHouseId"] = Store.Current.NextId("WareHouseId");
            wareHouse["OrganId"] = BackEnd.OrganId(r);
            Store.Current.List("WareHouse").Add(wareHouse);
            return (string)wareHouse["WareHouseId"];
        }

        /// <summary>A product as answered: with its SKUs and its stock summed over the warehouses, or with neither.</summary>
        private static JObject WithStock(Request r, JObject product, bool full)
        {
            JObject copy = (JObject)product.DeepClone();
            if (full)
            {
                copy["CurrStock"] = BackEnd.Mine(r, "Stock").Where(s => (string)s["ItemId"] == (string)product["ItemId"]).Sum(s => (double)s["EndNum"]);
            }
            else
            {
                copy.Remove("SkuItems");
            }
            return copy;
        }

        /// <summary>param2 = category (0 or 1 = all, else it and its sub-categories), param3 = 0 plain, 1 bundles, 2 both.</summary>
        private static string ProductList(Request r, bool full)
        {
            string categoryId = BackEnd.Param(r, 2);
            HashSet<string> categories = new HashSet<string>(BackEnd.Mine(r, "ProductCategory")
                .Where(c => ((string)c["Path"] + "-").Contains("-" + categoryId + "-")).Select(c => (string)c["CategoryId"]));
            string type = BackEnd.Param(r, 3);
            List<JObject> products = BackEnd.Mine(r, "Product")
                .Where(p => categoryId == "" || categoryId == "0" || categoryId == "1" || categories.Contains((string)p["CategoryId"]))
                .Where(p => (type != "0" && type != "1") || (string)p["IsComponent"] == type)
                .Select(p => WithStock(r, p, full)).ToList();
            return BackEnd.Json(new JObject { ["Records"] = products.Count, ["Data"] = new JArray(products) });
        }

        private static IEnumerable<JObject> Children(Request r, JObject category)
        {
            return BackEnd.Mine(r, "ProductCategory").Where(c => (string)c["ParentId"] == (string)category["CategoryId"]);
        }

        /// <summary>A product code must be unique among the other products.</summary>
        private static string CheckCode(Request r, JObject posted, JObject self)
        {
            string code = (string)posted["Code"];
            if (!string.IsNullOrEmpty(code) && BackEnd.Mine(r, "Product").Any(p => p != self && (string)p["Code"] == code))
            {
                return BackEnd.Error("40", "商品编码“" + code + "”已存在");
            }
            return null;
        }
    }
}
