/*
 * Carries upload progress as two ints, the bytes already sent and the total bytes, both set
 * through properties after the parameterless constructor.
 */
using System;


namespace Evmenia.DranoNo.Windows.Trans
{
    public class UploadEventArgs : EventArgs
    {
        private int bytesSent;

        /// <summary>
        /// 已传输字节数
        /// </summary>
        public int BytesSent
        {
            get { return bytesSent; }
            set { bytesSent = value; }
        }

        private int  totalBytes;
        /// <summary>
        /// 总字节数
        /// </summary>
        public int  TotalBytes
        {
            get { return totalBytes; }
            set { totalBytes = value; }
        }

        public UploadEventArgs()
        { 
        
        }
    }
}
