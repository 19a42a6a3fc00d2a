/*
 * Keeps process-wide reference data for the client in static members: a sorted key/object store,
 * plus typed lists (products, SKUs, settings, categories, warehouses, users, shops, logistics
 * companies, areas, delivery templates) that callers assign and that lookup helpers then search
 * one item at a time. Assign ProductList before SkuItems, because the SkuItems setter is what
 * hangs each SKU on its product. Logistics lookups combine the cached company list with
 * UserSetting's enabled and local company names. Per-trade logistics and reachability maps are
 * written under one shared lock. Per-shop API clients, shop titles and a server clock offset are
 * kept here too.
 */
using System;
using System.Collections.Generic;
using Evmenia.DranoNo.DataProviders.Entities;
using Evmenia.DranoNo.Windows.WinForms;

namespace Evmenia.DranoNo.Windows
{
    /// <summary>
    /// 基础参数表缓存
    /// </summary>
    class AppCache
    {
        /// <summary>
        /// General key/object store, kept ordered by key. Add throws ArgumentException on a
        /// duplicate key, so callers that may re-add a key must Remove it or check Exist first.
        /// </summary>
        private static SortedDictionary<string, Object> dic = new SortedDictionary<string, object>();

        /// <summary>
        /// 添加缓存
        /// </summary>
        public static void Add(String key, Object value)
        {
            dic.Add(key, value);
        }

        /// <summary>
        /// 删除缓存
        /// </summary>
        public static void Remove(String key)
        {
            dic.Remove(key);
        }


        /// <summary>
        /// 删除缓存
        /// </summary>
        public static void RemoveWithPrefix(String prefix)
        {
            // Copies the keys into a new list first, because removing entries from the dictionary
            // while enumerating its own Keys would throw InvalidOperationException.
            foreach (String key in new List<String>(dic.Keys))
            {
                if (key.StartsWith(prefix))
                {
                    Remove(key);
                }
            }
        }

        /// <summary>
        /// 获取缓存
        /// </summary>
        public static Object Get(String key)
        {
            // A missing key returns null, so a stored null value and an absent key look the same
            // here; use Exist to tell them apart.
            if (dic.ContainsKey(key))
                return dic[key];
            else
                return null;
        }

        /// <summary>
        /// 判断是否存在缓存
        /// </summary>
        public static bool Exist(String key)
        {
            return dic.ContainsKey(key);
        }

        /// <summary>
        /// 清空缓存
        /// </summary>
        public static void Clear()
        {
            // Empties the key store and several lists in place rather than setting them to null,
            // so anyone holding those list references sees them empty. Taobao status, express
            // templates, shop mail, SKU, logistics, area, trade maps, API clients and shop titles
            // are not reset here.
            dic.Clear();
            productTemplateList.Clear();
            productList.Clear();
            systemSettingList.Clear();
            productBrandList.Clear();
            productCategoryList.Clear();
            wareHouseList.Clear();
            if (companyList != null)
            {
                companyList.Clear();
            }
            userList.Clear();
            moduleList.Clear();
        }

        /// <summary>
        /// 商品模版
        /// </summary>
        private static List<ProductTemplate> productTemplateList = null;
        public static List<ProductTemplate> ProductTemplateList
        {
            get
            {
                return productTemplateList;
            }
            set
            {
                productTemplateList = value;
            }

        }

        /// <summary>
        /// 所有商品
        /// </summary>
        private static List<Product> productList = null;
        /// <summary>
        /// Main product list scanned by every product lookup below; assigning it does not attach
        /// SKUs, which only the SkuItems setter does.
        /// </summary>
        public static List<Product> ProductList
        {
            get
            {
                return productList;
            }
            set
            {
                productList = value;
            }
        }

        /// <summary>
        /// 所有可用的商品
        /// </summary>
        public static List<Product> EnableProducts
        {
            get
            {
                // Builds a new list on each read, keeping only products whose Enable is exactly
                // the string "1"; any other value, including "0", is left out.
                List<Product> ps = new List<Product>();
                foreach (Product p in ProductList)
                {
                    if (p.Enable.Equals("1"))
                    {
                        ps.Add(p);
                    }
                }
                return ps;
            }
        }


        /// <summary>
        /// 找到符合条件的商品
        /// </summary>
        public static Product GetProduct(int itemId)
        {
            // Linear scan that returns the first product with a matching ItemId, or null when none
            // matches or the list is not loaded.
            if (ProductList != null)
            {
                foreach (Product p in ProductList)
                {
                    if (p.ItemId == itemId)
                    {
                        return p;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 根据 商品编码获取商品
        /// </summary>
        public static Product GetProductByCode(String code)
        {
            // Exact, case-sensitive match on Code, returning the first hit; a product whose Code
            // is the placeholder "暂缺" is never returned, even when that text is the code searched
            // for.
            if (ProductList != null && !String.IsNullOrEmpty(code))
            {
                foreach (Product p in ProductList)
                {
                    if (p.Code.Equals(code) && !p.Code.Equals("暂缺"))
                    {
                        return p;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 查找实物商品
        /// </summary>
        public static Product GetSolidProductByCode(String code)
        {
            if (ProductList != null && !String.IsNullOrEmpty(code))
            {
                foreach (Product p in ProductList)
                {
                    // Same as GetProductByCode but also requires IsComponent == 0, so products
                    // flagged as components (IsComponent 1) are passed over.
                    if (p.Code.Equals(code) && !p.Code.Equals("暂缺") && p.IsComponent == 0)
                    {
                        return p;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 根据 商品编码获取商品
        /// </summary>
        public static Product GetProductByCode(String outerId, String skuOuterId)
        {
            // Tries four lookups in order and stops at the first hit: SKU code by skuOuterId,
            // product code by outerId, product code by skuOuterId, then SKU code by outerId. For
            // example, with outerId "A1" and skuOuterId "A1-RED", a product with a SKU coded
            // "A1-RED" wins over a product coded "A1". Empty arguments skip their steps, and null
            // comes back if all steps miss.
            Product p = null;
            if (!String.IsNullOrEmpty(skuOuterId))
            {
                p = GetProductBySkuCode(skuOuterId);
            }
            if (p == null && !String.IsNullOrEmpty(outerId))
            {
                p = GetProductByCode(outerId);
            }
            if (p == null && !String.IsNullOrEmpty(skuOuterId))
            {
                p = GetProductByCode(skuOuterId);
            }
            if (p == null && !String.IsNullOrEmpty(outerId))
            {
                p = GetProductBySkuCode(outerId);
            }
            return p;
        }
        /// <summary>
        /// 查找商品
        /// </summary>
        public static List<Product> FindProducts(String keyword, int type)
        {
            // The keyword is trimmed and lower-cased once, so every text field is compared
            // case-insensitively.
            keyword = keyword.Trim().ToLower();
            List<Product> ps = new List<Product>();
            foreach (Product p in ProductList)
            {
                try
                {
                    // Products whose Enable is "0" are skipped. A type of 0 or 1 keeps only
                    // products whose IsComponent equals it, and any type above 1 keeps both, e.g.
                    // type 2 lists components and ordinary products together.
                    if (p.Enable.Equals("0"))
                        continue;
                    if (type <= 1 && p.IsComponent != type)
                        continue;
                    // Name, short name, code, model and brand match on any substring, while the
                    // barcode must equal the whole keyword; e.g. keyword "69" finds a code "A690"
                    // but not barcode "6901234".
                    if (p.Name.ToLower().IndexOf(keyword) >= 0
                        || p.ShortName.ToLower().IndexOf(keyword) >= 0
                        || p.Code.ToLower().IndexOf(keyword) >= 0
                        || p.Model.ToLower().IndexOf(keyword) >= 0
                        || p.Brand.ToLower().IndexOf(keyword) >= 0
                        || p.Barcode.ToLower().Equals(keyword)
                        )
                    {
                        ps.Add(p);
                    }
                    else if (p.SkuItems != null)
                    {
                        // Only reached when no product field matched. The first SKU whose code or
                        // name contains the keyword, or whose barcode equals it, adds the product,
                        // and break keeps it from being added once per matching SKU.
                        foreach (SkuItem skuItem in p.SkuItems)
                        {
                            if (skuItem.SkuCode.ToLower().IndexOf(keyword) >= 0
                                || (skuItem.Barcode != null && skuItem.Barcode.ToLower().Equals(keyword))
                                || skuItem.SkuName.ToLower().IndexOf(keyword) >= 0)
                            {
                                ps.Add(p);
                                break;
                            }
                        }
                    }
                }
                catch (NullReferenceException)
                {
                    // A null field on any product sends an error report with that product's JSON
                    // and then stops the whole scan, so products after it are not searched and
                    // only earlier matches come back.
                    FrmErrorReport.SendErrorReport("AppCache.FindProducts NullReferenceException:" + p.ToJSONString());
                    break;
                }
            }
            // Returns null rather than an empty list when nothing matched, so callers must check
            // for null before using the result.
            if (ps.Count > 0)
            {
                return ps;
            }
            return null;
        }

        /// <summary>
        /// 根据 SKU商品编码获取商品
        /// </summary>
        public static Product GetProductBySkuCode(String skuCode)
        {
            // Products that have SKUs match only on their SKU codes, never on their own Code.
            // Products without SKUs match on Code only when IsComponent is 1.
            if (ProductList != null && !String.IsNullOrEmpty(skuCode))
            {
                foreach (Product p in ProductList)
                {
                    if (p.SkuItems != null)
                    {
                        foreach (SkuItem sku in p.SkuItems)
                        {
                            if (sku.SkuCode.Equals(skuCode))
                            {
                                return p;
                            }
                        }
                    }
                    else if (p.IsComponent == 1 && p.Code.Equals(skuCode))
                    {
                        return p;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 根据 商品编码获取组合商品
        /// </summary>
        public static Product GetCompProductBySkuCode(String skuCode)
        {
            // Matches only products with IsComponent == 1 whose Code equals skuCode exactly; SKU
            // codes are not searched.
            if (ProductList != null && !String.IsNullOrEmpty(skuCode))
            {
                foreach (Product p in ProductList)
                {
                    if (p.IsComponent == 1 && p.Code.Equals(skuCode))
                    {
                        return p;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 根据条码查找SKU
        /// </summary>
        public static SkuItem FindSkuByBarcode(List<SkuItem> skuItems, String barcode)
        {
            // Barcodes are compared case-insensitively and whole, and SKUs with no barcode are
            // skipped. The first match is returned, null if none.
            foreach (SkuItem skuItem in skuItems)
            {
                if (skuItem.Barcode != null && skuItem.Barcode.ToLower().Equals(barcode.ToLower()))
                {
                    return skuItem;
                }
            }
            return null;
        }

        /// <summary>
        /// 配置
        /// </summary>
        private static List<SystemSetting> systemSettingList = null;
        public static List<SystemSetting> SystemSettingList
        {
            get
            {
                return systemSettingList;
            }
            set
            {
                systemSettingList = value;
            }
        }

        /// <summary>
        /// 获取系统配置
        /// </summary>
        public static String GetSystemSettingValue(String key, String defaultValue)
        {
            // Returns the value of the first setting whose key matches exactly (case-sensitive).
            // The default comes back only when the list is not loaded or no key matches, so a
            // stored null value is returned as null.
            if (SystemSettingList != null)
            {
                foreach (SystemSetting ss in SystemSettingList)
                {
                    if (ss.SettingKey.Equals(key))
                    {
                        return ss.SettingValue;
                    }
                }
            }
            return defaultValue;
        }

        /// <summary>
        /// 删除系统配置
        /// </summary>
        public static void RemoveSystemSetting(String key)
        {
            if (SystemSettingList != null)
            {
                // Removes only the first matching entry and stops, so any later duplicates of the
                // same key stay in the list.
                for (int i = 0; i < SystemSettingList.Count; i++)
                {
                    if (SystemSettingList[i].SettingKey.Equals(key))
                    {
                        SystemSettingList.RemoveAt(i);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 商品品牌
        /// </summary>
        private static List<ProductCategory> productBrandList = null;
        public static List<ProductCategory> ProductBrandList
        {
            get
            {
                return productBrandList;
            }
            set
            {
                productBrandList = value;
            }
        }

        /// <summary>
        /// 商品类别
        /// </summary>
        private static List<ProductCategory> productCategoryList = null;
        public static List<ProductCategory> ProductCategoryList
        {
            get
            {
                return productCategoryList;
            }
            set
            {
                productCategoryList = value;
            }
        }

        /// <summary>
        /// 根据 类别 查找
        /// </summary>
        public static ProductCategory GetProductCategory(int categoryId)
        {
            // Linear scan by CategoryId that returns null when nothing matches.
            foreach (ProductCategory pc in ProductCategoryList)
            {
                if (pc.CategoryId == categoryId)
                {
                    return pc;
                }
            }
            return null;
        }

        /// <summary>
        /// 是否指定类别的子类别
        /// </summary>
        public static bool IsChildCategory(int categoryId, int parentId)
        {
            ProductCategory pc = GetProductCategory(categoryId);
            // True only when the category exists and its Path contains "-" followed by parentId at
            // some position after the first character; e.g. a Path of "1-5-12" with parentId 5
            // finds "-5" at index 1, so the result is true.
            return pc != null && pc.Path.IndexOf("-" + parentId.ToString()) > 0;
        }

        /// <summary>
        /// 仓库
        /// </summary>
        private static List<WareHouse> wareHouseList = null;
        public static List<WareHouse> WareHouseList
        {
            get
            {
                return wareHouseList;
            }
            set
            {
                wareHouseList = value;
            }
        }

        public static String GetWareHouseName(int whId)
        {
            // An id of zero or less, an unloaded list or an unknown id all return an empty string,
            // never null.
            if (WareHouseList != null && whId > 0)
            {
                foreach (WareHouse wh in WareHouseList)
                {
                    if (wh.WareHouseId == whId)
                    {
                        return wh.Name;
                    }
                }
            }
            return "";
        }


        /// <summary>
        /// 供应商
        /// </summary>
        private static List<Company> companyList = null;
        public static List<Company> CompanyList
        {
            get
            {
                return companyList;
            }
            set
            {
                companyList = value;
            }
        }

        /// <summary>
        /// 所有主管
        /// </summary>
        private static List<Users> userList = null;
        public static List<Users> UserList
        {
            get
            {
                return userList;
            }
            set
            {
                userList = value;
            }
        }


        /// <summary>
        /// 根据ID获取用户名
        /// </summary>
        public static String GetUserName(String userId)
        {
            // User ids are compared with Equals on the stored id, so the match is exact and
            // case-sensitive; an unknown id or an unloaded list returns the text "[用户不存在]" instead
            // of null.
            if (UserList != null)
            {
                foreach (Users u in UserList)
                {
                    if (u.UserId.Equals(userId))
                    {
                        return u.UserName;
                    }
                }
            }
            return "[用户不存在]";
        }

        /// <summary>
        /// 主管列表
        /// </summary>
        public static List<String> MasterList
        {
            get
            {
                // One display name per user, using NickName when it is non-empty and UserName
                // otherwise; a new list is built on every read, and it is empty when users are not
                // loaded.
                List<String> ms = new List<String>();
                if (UserList != null)
                {
                    foreach (Users user in UserList)
                    {
                        if (!String.IsNullOrEmpty(user.NickName))
                        {
                            ms.Add(user.NickName);
                        }
                        else
                        {
                            ms.Add(user.UserName);
                        }
                    }
                }
                return ms;
            }
        }


        /// <summary>
        /// 模块列表
        /// </summary>
        private static List<Module> moduleList = null;
        public static List<Module> ModuleList
        {
            get
            {
                return moduleList;
            }
            set
            {
                moduleList = value;
            }
        }

        private static List<TaobaoStatus> taobaoStatusList = null;
        public static List<TaobaoStatus> TaobaoStatusList
        {
            get
            {
                return taobaoStatusList;
            }
            set
            {
                taobaoStatusList = value;
            }
        }

        /// <summary>
        ///  淘宝店铺
        /// </summary>
        public static TaobaoStatus FindTaobaoStatus(String nick)
        {
            // Matches the shop nick case-insensitively and returns the first hit, or null when the
            // list is not loaded or nothing matches.
            if (taobaoStatusList == null)
            {
                return null;
            }
            else
            {
                foreach (TaobaoStatus ts in taobaoStatusList)
                {
                    if (ts.Nick.ToLower().Equals(nick.ToLower()))
                    {
                        return ts;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// 速递模版
        /// </summary>
        private static List<ExpressTemplate> expressTemplateList = null;
        public static List<ExpressTemplate> ExpressTemplateList
        {
            get
            {
                return expressTemplateList;
            }
            set
            {
                expressTemplateList = value;
            }
        }

        /// <summary>
        /// 机构信息
        /// </summary>
        private static Organ organ = null;
        public static Organ Organ
        {
            get
            {
                return organ;
            }
            set
            {
                organ = value;
            }
        }

        /// <summary>
        /// 邮寄地址列表
        /// </summary>
        private static List<ShopMail> shopMailList = null;
        public static List<ShopMail> ShopMailList
        {
            get
            {
                return shopMailList;
            }
            set
            {
                shopMailList = value;
            }
        }

        /// <summary>
        /// 通过店铺昵称找对应的邮寄地址
        /// </summary>
        public static ShopMail GetShopMail(String shop)
        {
            // Exact, case-sensitive match on Shop, first hit wins, and null when the list is not
            // loaded or nothing matches.
            if (ShopMailList != null)
            {
                foreach (ShopMail s in ShopMailList)
                {
                    if (s.Shop.Equals(shop))
                    {
                        return s;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// SKU项，会自动关联到product对象
        /// </summary>
        private static List<SkuItem> skuItems = null;
        public static List<SkuItem> SkuItems
        {
            get
            {
                return skuItems;
            }
            set
            {
                skuItems = value;
                // Attaching only happens when both lists are set; if ProductList is still null,
                // SKUs are stored but no product gets them.
                if (skuItems != null && ProductList != null)
                {
                    foreach (Product p in ProductList)
                    {
                        if (p.SkuItems != null)
                        {
                            // Each product's old SKU list is emptied and dropped, so a product
                            // with no SKU in the new list ends with SkuItems null rather than an
                            // empty list.
                            p.SkuItems.Clear();
                            p.SkuItems = null;
                        }
                        // Scans the full SKU list for every product, grouping by ItemId; e.g. SKUs
                        // with ItemId 7 all go, in list order, to the product whose ItemId is 7.
                        foreach (SkuItem sku in skuItems)
                        {
                            if (sku.ItemId == p.ItemId)
                            {
                                if (p.SkuItems == null)
                                {
                                    p.SkuItems = new List<SkuItem>();
                                }
                                p.SkuItems.Add(sku);
                            }
                        }
                    }
                }
            }
        }

        
        /// <summary>
        /// SKU项，自动找到对象
        /// </summary>
        public static SkuItem FindSkuItem(List<SkuItem> items, String skuCode)
        {
            // An empty or null code, a null list or no exact match all return null, and items with
            // a null SkuCode are skipped.
            if (String.IsNullOrEmpty(skuCode))
            {
                return null;
            }
            else
            {
                if (items != null)
                {
                    foreach (SkuItem item in items)
                    {
                        if (item.SkuCode != null && item.SkuCode.Equals(skuCode))
                        {
                            return item;
                        }
                    }
                }
                return null;
            }
        }


        /// <summary>
        /// 物流公司列表
        /// </summary>
        private static List<Top.Api.Domain.LogisticsCompany> logisticsCompanyList = null;
        public static List<Top.Api.Domain.LogisticsCompany> LogisticsCompanyList
        {
            get
            {
                return logisticsCompanyList;
            }
            set
            {
                logisticsCompanyList = value;
            }
        }

        /// <summary>
        /// 启用的物流公司列表（含本地物流）
        /// </summary>
        public static List<Top.Api.Domain.LogisticsCompany> EnableLogisticsCompanyList
        {
            get
            {
                // Built fresh on each read. It holds the cached companies whose names UserSetting
                // enables, then the enabled local names, and local names are only added when the
                // cached list is loaded.
                List<Top.Api.Domain.LogisticsCompany> companies = new List<Top.Api.Domain.LogisticsCompany>();
                if (LogisticsCompanyList != null)
                {
                    foreach (Top.Api.Domain.LogisticsCompany lc in LogisticsCompanyList)
                    {
                        if (UserSetting.EnableLogisticeCompany(lc.Name))
                        {
                            companies.Add(lc);
                        }
                    }
                    // The local setting is a comma-separated list of names. Each enabled,
                    // non-empty name becomes a company whose Code and Name are both that name, so
                    // "A,,B" adds A and B and skips the empty segment.
                    String localLogistics = UserSetting.LocalLogistics;
                    foreach (String name in localLogistics.Split(new char[] { ',' }))
                    {
                        if (name.Length > 0 && UserSetting.EnableLogisticeCompany(name))
                        {
                            Top.Api.Domain.LogisticsCompany local = new Top.Api.Domain.LogisticsCompany();
                            local.Code = name;
                            local.Name = name;
                            companies.Add(local);
                        }
                    }
                }
                return companies;
            }
        }

        /// <summary>
        /// 根据编码获取启用的物流公司名称
        /// </summary>
        public static String GetLogisticsCompanyName(String code)
        {
            // Searches only enabled companies, including local ones, by exact code; an empty code
            // or no match returns an empty string.
            List<Top.Api.Domain.LogisticsCompany> companies = EnableLogisticsCompanyList;
            if (companies == null || String.IsNullOrEmpty(code))
            {
                return String.Empty;
            }
            foreach (Top.Api.Domain.LogisticsCompany lc in companies)
            {
                if (lc.Code.Equals(code))
                {
                    return lc.Name;
                }
            }
            return String.Empty;
        }

        /// <summary>
        /// 根据编码获取物流公司名称
        /// </summary>
        public static String GetLogisticsCompanyName(String code, bool onlyEnables)
        {
            List<Top.Api.Domain.LogisticsCompany> companies = LogisticsCompanyList;
            // With onlyEnables false the raw cached list is searched, so local names from
            // UserSetting are not found there. With true it behaves like the one-argument
            // overload.
            if (onlyEnables)
            {
                companies = EnableLogisticsCompanyList;
            }
            if (companies == null || String.IsNullOrEmpty(code))
            {
                return String.Empty;
            }
            foreach (Top.Api.Domain.LogisticsCompany lc in companies)
            {
                if (lc.Code.Equals(code))
                {
                    return lc.Name;
                }
            }
            return String.Empty;
        }

        /// <summary>
        /// 根据名称获取物流公司编码，找不到则返回名称
        /// </summary>
        public static String GetLogisticsCompanyCode(String companyName)
        {
            List<Top.Api.Domain.LogisticsCompany> companies = EnableLogisticsCompanyList;
            if (companies != null)
            {
                foreach (Top.Api.Domain.LogisticsCompany lc in companies)
                {
                    if (companyName.Equals(lc.Name))
                    {
                        return lc.Code;
                    }
                }
            }
            // When no enabled company has this exact name, the name itself is returned as the
            // code; local companies get the same result either way, since their code is their
            // name.
            return companyName;
        }

        /// <summary>
        /// 根据ID获取物流公司编码
        /// </summary>
        public static String GetLogisticsCompanyCode(long id)
        {
            List<Top.Api.Domain.LogisticsCompany> companies = EnableLogisticsCompanyList;
            if (companies != null)
            {
                foreach (Top.Api.Domain.LogisticsCompany lc in companies)
                {
                    if (lc.Id == id)
                    {
                        return lc.Code;
                    }
                }
            }
            // Unlike the name-based lookup, an id with no enabled match returns null.
            return null;
        }

        /// <summary>
        /// 获取物流公司运单号规则
        /// </summary>
        public static String GetLogisticsRegMailNo(String code)
        {
            // Reads the raw cached list, so local companies are not searched, and returns an empty
            // string when the list is not loaded or the code is unknown.
            if (LogisticsCompanyList == null)
            {
                return String.Empty;
            }
            foreach (Top.Api.Domain.LogisticsCompany lc in LogisticsCompanyList)
            {
                if (lc.Code.Equals(code))
                {
                    return lc.RegMailNo;
                }
            }
            return String.Empty;
        }

        /// <summary>
        /// 根据编码获取物流公司ID
        /// </summary>
        public static long GetLogisticsCompanyId(String code)
        {
            List<Top.Api.Domain.LogisticsCompany> companies = LogisticsCompanyList;
            if (companies == null || String.IsNullOrEmpty(code))
            {
                // Zero stands for not found: an unloaded list, an empty code or an unknown code
                // all return 0.
                return 0;
            }
            foreach (Top.Api.Domain.LogisticsCompany lc in companies)
            {
                if (lc.Code.Equals(code))
                {
                    return lc.Id;
                }
            }
            return 0;
        }

        /// <summary>
        /// 地区映射表；到市或区一级
        /// </summary>
        private static List<Top.Api.Domain.Area> areaMap = null;
        public static List<Top.Api.Domain.Area> AreaMap
        {
            get
            {
                return areaMap;
            }
            set
            {
                areaMap = value;
            }
        }

        /// <summary>
        /// 根据名称知道ID
        /// </summary>
        /// <param name="zipcode">编码</param>
        /// <param name="province">省</param>
        /// <param name="city">市</param>
        /// <param name="district">区</param>
        /// <param name="vague">是否模糊匹配[由于淘宝物流公司接口只认市一级为有效参数，所以如果是府谷市不匹配，并模糊匹配则返回。]</param>
        public static String GetAreaId(String zipcode, String province, String city, String district, bool vague)
        {
            // Returns null when the area table is not loaded, when province or city is missing, or
            // when no chain of areas matches.
            if (AreaMap == null)
            {
                return null;
            }

            if (String.IsNullOrEmpty(province) || String.IsNullOrEmpty(city))
            {
                return null;
            }

            // With a district, an area of Type 4 must match it, its parent must be Type 3 and
            // match the city, and that parent's parent must be Type 2 and match the province. The
            // district's Id is returned as a string.
            if (district != null && district.Length > 0)
            {
                foreach (Top.Api.Domain.Area ar in AreaMap)
                {
                    Top.Api.Domain.Area a = ar;
                    if (a.Type == 4 && EqualsAreaByName(a.Name, district, vague))
                    {
                        // Each parent lookup scans the whole table again, so a lookup can cost a
                        // full scan per candidate area.
                        Top.Api.Domain.Area areaCity = GetParentArea(a.ParentId);
                        if (areaCity != null && areaCity.Type == 3 && EqualsAreaByName(areaCity.Name, city, vague))
                        {
                            Top.Api.Domain.Area areaProvince = GetParentArea(areaCity.ParentId);
                            if (areaProvince != null && areaProvince.Type == 2 && EqualsAreaByName(areaProvince.Name, province, vague))
                            {
                                return a.Id.ToString();
                            }
                        }
                    }
                }
            }
            else
            {
                // Without a district, the city name is tried against areas of Type 3 or 4 whose
                // direct parent is a Type 2 area matching the province, and the Id of the first
                // match is returned.
                foreach (Top.Api.Domain.Area ar in AreaMap)
                {
                    Top.Api.Domain.Area a = ar;
                    if ((a.Type == 3 || a.Type == 4) && EqualsAreaByName(a.Name, city, vague))
                    {
                        Top.Api.Domain.Area areaProvince = GetParentArea(a.ParentId);
                        if (areaProvince != null && areaProvince.Type == 2 && EqualsAreaByName(areaProvince.Name, province, vague))
                        {
                            return a.Id.ToString();
                        }
                    }
                }
            }

            return null;
        }

        private static bool EqualsAreaByName(String nameA, String nameB, bool vague)
        {
            // Vague matching is a case-insensitive prefix test of the stored name against the
            // given name, e.g. "Hangzhou City" matches "hangzhou". An empty given name never
            // matches. Exact mode is a case-sensitive Equals.
            if (vague)
            {
                return nameB.Length > 0 && nameA.ToLower().StartsWith(nameB.ToLower());
            }
            else
            {
                return nameA.Equals(nameB);
            }
        }

        /// <summary>
        /// 获取父地区
        /// </summary>
        public static Top.Api.Domain.Area GetParentArea(long parentId)
        {
            if (AreaMap == null)
            {
                return null;
            }
            else
            {
                // Returns the first area with this Id, or null when the table is not loaded or no
                // Id matches.
                foreach (Top.Api.Domain.Area area in AreaMap)
                {
                    if (area.Id == parentId)
                    {
                        return area;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 交易对应的物流公司<tradeId,logistics>
        /// </summary>
        public static Dictionary<long, List<Top.Api.Domain.LogisticsPartner>> tradeOnlineLogisticsMap = null;
        /// <summary>
        /// One lock guards writes to both tradeOnlineLogisticsMap and tradeReachableMap.
        /// </summary>
        private static object onlineLogisticsLocker = new object();

        /// <summary>
        /// 获取交易对应的物流公司
        /// </summary>
        public static List<Top.Api.Domain.LogisticsPartner> GetOnlineLogistics(long tradeId)
        {
            // Reads under the same lock as SetOnlineLogistics and returns the stored list
            // reference itself, or null when the map is missing or has no entry for the trade.
            lock (onlineLogisticsLocker)
            {
                if (tradeOnlineLogisticsMap == null)
                {
                    return null;
                }
                if (tradeOnlineLogisticsMap.ContainsKey(tradeId))
                {
                    return tradeOnlineLogisticsMap[tradeId];
                }
                return null;
            }
        }

        /// <summary>
        /// 设置交易对应的物流公司
        /// </summary>
        public static void SetOnlineLogistics(long tradeId, List<Top.Api.Domain.LogisticsPartner> logistics)
        {
            lock (onlineLogisticsLocker)
            {
                if (tradeOnlineLogisticsMap == null)
                {
                    tradeOnlineLogisticsMap = new Dictionary<long, List<Top.Api.Domain.LogisticsPartner>>();
                }
                // For a trade already present, a non-null list replaces the old one and null
                // removes the entry.
                if (tradeOnlineLogisticsMap.ContainsKey(tradeId))
                {
                    if (logistics != null)
                    {
                        tradeOnlineLogisticsMap[tradeId] = logistics;
                    }
                    else
                    {
                        tradeOnlineLogisticsMap.Remove(tradeId);
                    }
                }
                else
                {
                    // A first call for a trade stores the list even when it is null.
                    // ExistTradeOnlineLogistics then reports true while GetOnlineLogistics returns
                    // null.
                    tradeOnlineLogisticsMap.Add(tradeId, logistics);
                }
            }
        }

        /// <summary>
        /// 是否存在交易对应的物流公司
        /// </summary>
        public static bool ExistTradeOnlineLogistics(long tradeId)
        {
            // Checks the key only, so it can be true for a trade whose stored list is null.
            return tradeOnlineLogisticsMap != null && tradeOnlineLogisticsMap.ContainsKey(tradeId);
        }

        /// <summary>
        /// 是否支持指定物流公司，指定交易
        /// </summary>
        public static Dictionary<string, bool> tradeReachableMap = null;

        /// <summary>
        /// 设置指定物流公司，指定交易
        /// </summary>
        public static void SetTradeReachable(long tradeId, String company, bool reachable)
        {
            lock (onlineLogisticsLocker)
            {
                if (tradeReachableMap == null)
                {
                    tradeReachableMap = new Dictionary<string, bool>();
                }
                // The key is the trade id followed directly by the company text, e.g. trade 123
                // with company "SF" is stored under "123SF". A later call for the same pair
                // overwrites the earlier value.
                tradeReachableMap[tradeId + company] = reachable;
            }
        }

        /// <summary>
        /// 是否存在指定物流公司，指定交易
        /// </summary>
        public static bool ExistTradeReachable(long tradeId, String company)
        {
            return tradeReachableMap != null && tradeReachableMap.ContainsKey(tradeId + company);
        }

        /// <summary>
        /// 是否支持指定物流公司，指定交易
        /// </summary>
        public static bool IsReachable(long tradeId, String company)
        {
            // A pair that was never set reads as false, the same as one set to false;
            // ExistTradeReachable tells the two apart.
            if (tradeReachableMap != null && tradeReachableMap.ContainsKey(tradeId + company))
            {
                return tradeReachableMap[tradeId + company];
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Utility.TileSaleProps 的格式：V 为选项文字（以空格连接），N 为“属性名:选项文字”
        /// </summary>
        public static class Plat
        {
            public const int V = 1;
            public const int N = 3;
        }

        /// <summary>
        /// 本地时间与服务器时间的差值（本地时间＝服务器时间＋TimeEquationMs）
        /// </summary>
        private static long timeEquationMs = 0;
        public static long TimeEquationMs
        {
            get
            {
                return timeEquationMs;
            }
            set
            {
                timeEquationMs = value;
            }
        }

        /// <summary>
        /// 服务器的当前时间
        /// </summary>
        public static DateTime SystemTime
        {
            get
            {
                // Because local time equals server time plus the offset, subtracting it gives
                // server time. For example, with TimeEquationMs 5000 the result is DateTime.Now
                // minus five seconds.
                return DateTime.Now.AddMilliseconds(-TimeEquationMs);
            }
        }

        /// <summary>
        /// 地区物流配送对应表
        /// </summary>
        private static List<AreaLogistics> areaLogisticsMap = null;
        public static List<AreaLogistics> AreaLogisticsMap
        {
            get
            {
                return areaLogisticsMap;
            }
            set
            {
                areaLogisticsMap = value;
            }
        }

        /// <summary>
        /// 配送对应的模板
        /// </summary>
        private static List<DeliveryTemplate> deliveryTemplates = null;
        public static List<DeliveryTemplate> DeliveryTemplates
        {
            get
            {
                return deliveryTemplates;
            }
            set
            {
                deliveryTemplates = value;
            }
        }

        /// <summary>
        /// 匹配物流公司及地区
        /// </summary>
        public static DeliveryTemplate MatchDeliveryTemplate(String logisticsCompany, String area)
        {
            if (DeliveryTemplates != null)
            {
                foreach (DeliveryTemplate dt in DeliveryTemplates)
                {
                    // A template matches when its Companies text contains the company followed by
                    // ":" and its DestAreas text contains the area as a substring. The first
                    // matching template in list order wins, and null comes back otherwise.
                    if (dt.Companies.IndexOf(logisticsCompany + ":") >= 0)
                    {
                        if (dt.DestAreas.IndexOf(area) >= 0)
                        {
                            return dt;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 各店铺的TopClient
        /// </summary>
        private static Dictionary<String, Trans.TopClient> topClients = new Dictionary<String, Trans.TopClient>();

        /// <summary>
        /// 获取指定店铺的TopClient,AppKey优先从会话信息中获取
        /// </summary>
        public static Trans.TopClient GetTopClient(String nick)
        {
            // Creates one client per shop nick and caches it here. Clear does not empty this
            // dictionary, so the first client made for a nick is reused for the rest of the
            // process.
            if (topClients.ContainsKey(nick))
            {
                return topClients[nick];
            }
            else
            {
                TaobaoStatus ts = FindTaobaoStatus(nick);
                String usedAppKey;
                String usedAppSecret;
                String sessionKey = null;
                if (ts != null)
                {
                    // A shop status with a blank AppKey uses the default key and secret with the
                    // shop's own session key. A non-blank one supplies its own key and secret.
                    // With no status at all the client gets the defaults and a null session key.
                    if (ts.AppKey.Trim().Length <= 0)
                    {
                        usedAppKey = Properties.Settings.Default.TopAppkey;
                        usedAppSecret = Utility.TOP_APPSECRET;
                        sessionKey = ts.SessionKey;
                    }
                    else
                    {
                        usedAppKey = ts.AppKey;
                        usedAppSecret = ts.AppSecret;
                        sessionKey = ts.SessionKey;
                    }
                }
                else
                {
                    usedAppKey = Properties.Settings.Default.TopAppkey;
                    usedAppSecret = Utility.TOP_APPSECRET;
                }
                Trans.TopClient c = new Trans.TopClient(usedAppKey, usedAppSecret, sessionKey);
                topClients[nick] = c;
                return c;
            }
        }

        /// <summary>
        /// 某店铺的店铺名
        /// </summary>
        private static Dictionary<String, String> shopTitleMap = new Dictionary<string, string>();
        /// <summary>
        /// Returns null for a nick with no title set; ExistShopTitle tells that apart from a stored
        /// null title.
        /// </summary>
        public static String GetShopTitle(String nick)
        {
            if (shopTitleMap.ContainsKey(nick))
            {
                return shopTitleMap[nick];
            }
            else
            {
                return null;
            }
        }
        public static void SetShopTitle(String nick, String title)
        {
            // Adds or overwrites the title for this nick.
            shopTitleMap[nick] = title;
        }
        public static bool ExistShopTitle(String nick)
        {
            return shopTitleMap.ContainsKey(nick);
        }

        /// <summary>
        ///客户端用来记省份是否IP地址
        /// </summary>
        private static String ipAddress="";

        public static string IpAddress
        {
            get { return AppCache.ipAddress; }
            set { AppCache.ipAddress = value; }
        }
    }


}
