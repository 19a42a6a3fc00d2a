// Stand-in for JDCloudSDK.Core (JD Cloud SDK): the access key pair HuFuTools signs its requests with.
using System;

namespace JDCloudSDK.Core.Auth
{
    /// <summary>
    /// Access key and secret of a JD Cloud application.
    /// </summary>
    public class Credentials
    {
        public Credentials(string accessKeyId, string secretAccessKey)
        {
            AccessKeyId = accessKeyId;
            SecretAccessKey = secretAccessKey;
        }

        public string AccessKeyId { get; private set; }

        public string SecretAccessKey { get; private set; }
    }
}
