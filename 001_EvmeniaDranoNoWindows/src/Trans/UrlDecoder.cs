using System.Text;
using System.Web;

namespace Evmenia.DranoNo.Windows.Trans
{
    /// <summary>
    /// URL 解码（"+" 解为空格）
    /// </summary>
    public static class UrlDecoder
    {
        public static string UrlDecode(string text, Encoding encoding)
        {
            return HttpUtility.UrlDecode(text, encoding);
        }
    }
}
