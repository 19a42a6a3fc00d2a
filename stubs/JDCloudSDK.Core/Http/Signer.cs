// Stand-in for JDCloudSDK.Core (JD Cloud SDK): the request signature, shared by DoSign and the
// stand-in server that checks it.
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace JDCloudSDK.Core.Http
{
    /// <summary>
    /// HMAC-SHA256 over method, path, sorted query, date, nonce and the SHA-256 of the body; the
    /// key is HMAC-SHA256(secret, sign password).
    /// </summary>
    public static class Signer
    {
        public static string Sign(string secret, string signPwd, string method, string path, NameValueCollection query, string date, string nonce, string body)
        {
            string canonicalQuery = string.Join("&", query.AllKeys.Where(k => !string.IsNullOrEmpty(k)).OrderBy(k => k, StringComparer.Ordinal)
                .Select(k => k + "=" + query[k]));
            string text = string.Join("\n", method.ToUpperInvariant(), path, canonicalQuery, date, nonce, Hex(SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(body ?? string.Empty))));
            byte[] key = new HMACSHA256(Encoding.UTF8.GetBytes(secret ?? string.Empty)).ComputeHash(Encoding.UTF8.GetBytes(signPwd ?? string.Empty));
            return Hex(new HMACSHA256(key).ComputeHash(Encoding.UTF8.GetBytes(text)));
        }

        private static string Hex(byte[] bytes)
        {
            return string.Concat(bytes.Select(b => b.ToString("x2")));
        }
    }
}
