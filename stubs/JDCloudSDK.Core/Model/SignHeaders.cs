// Stand-in for JDCloudSDK.Core (JD Cloud SDK): names of the headers a signed request carries.
using System;

namespace JDCloudSDK.Core.Model
{
    /// <summary>
    /// Headers written by DoSign and read by the gateway that checks the signature.
    /// </summary>
    public static class SignHeaders
    {
        public const string Date = "x-jdcloud-date";
        public const string Nonce = "x-jdcloud-nonce";
        public const string Authorization = "Authorization";
        public const string Algorithm = "JDCLOUD2-HMAC-SHA256";
    }
}
