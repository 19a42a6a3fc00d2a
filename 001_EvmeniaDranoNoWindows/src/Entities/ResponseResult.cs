/*
 * Holds the outcome of a request: its text, raw bytes, HTTP status and an extra object, each with
 * a default and no checks on assignment.
 */
using System;

namespace Evmenia.DranoNo.Windows.Entities
{
    /// <summary>
    /// Binary serialization succeeds only if whatever Bundle holds is serializable too.
    /// </summary>
    [Serializable]
    public class ResponseResult
    {
        private string text = string.Empty;
        public string Text
        {
            get
            {
                return text;
            }
            set
            {
                text = value;
            }
        }

        private byte[] data = null;
        public byte[] Data
        {
            get
            {
                return data;
            }
            set
            {
                data = value;
            }
        }

        /// <summary>
        /// Defaults to OK, so a result that is never given a status reads as success.
        /// </summary>
        private System.Net.HttpStatusCode status = System.Net.HttpStatusCode.OK;
        public System.Net.HttpStatusCode Status
        {
            get
            {
                return status;
            }
            set
            {
                status = value;
            }
        }

        private object bundle = null;
        public object Bundle
        {
            get
            {
                return bundle;
            }
            set
            {
                bundle = value;
            }
        }
    }
}
