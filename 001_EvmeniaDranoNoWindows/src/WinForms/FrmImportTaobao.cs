using System.Text.RegularExpressions;
using System.Web;
using Evmenia.DranoNo.Windows.Trans;
using Top.Api.Domain;
using Top.Api.Request;
using Top.Api.Response;

namespace Evmenia.DranoNo.Windows.WinForms
{
    /// <summary>
    /// 淘宝宝贝导入的公用方法：取宝贝详情（含SKU），整理SKU属性文本
    /// </summary>
    public partial class FrmImportTaobao
    {
        /// <summary>
        /// 宝贝详情（标题、商家编码、销售属性、属性别名、SKU），失败时为 null
        /// </summary>
        public static Item GetItemDetail(long numIid, string nick)
        {
            return GetItemDetailPlus(numIid, nick, "num_iid,title,outer_id,num,props_name,property_alias,sku");
        }

        /// <summary>
        /// 按指定字段取店铺 nick 的宝贝详情，失败时为 null
        /// </summary>
        public static Item GetItemDetailPlus(long numIid, string nick, string fields)
        {
            ItemGetRequest req = new ItemGetRequest();
            req.Fields = fields;
            req.NumIid = numIid;
            TopClient client = new TopClient(Utility.GetTaobaoAppKey(nick), Utility.GetTaoBaoAppSecret(nick), Utility.GetSessionKey(nick));
            ItemGetResponse response = client.Request<ItemGetResponse>(req);
            return response != null && !response.IsError ? response.Item : null;
        }

        /// <summary>
        /// 淘宝属性文本中的 HTML 转义字符（如 "&amp;amp;"、"&amp;quot;"）还原为原字符，以便与本地规格值比较和显示
        /// </summary>
        public static string escapeProps(string props)
        {
            return props == null ? null : HttpUtility.HtmlDecode(props);
        }

        /// <summary>
        /// 去掉淘宝订单SKU属性中方括号括起的说明，如 "颜色分类:黑色[现货]" 得 "颜色分类:黑色"
        /// </summary>
        public static string ClearTbOrderProps(string props)
        {
            return props == null ? null : Regex.Replace(props, @"\[[^\]]*\]", string.Empty);
        }
    }
}
