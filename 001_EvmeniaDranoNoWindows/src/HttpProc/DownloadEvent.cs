/*
 * Carries download progress data (byte totals, progress, speed and received buffer) to handlers
 * matching the WebClientDownloadEvent delegate.
 */
namespace HttpProc
{
    public struct DownloadEventArgs
    {
        public long totalBytes;
        public long bytesReceived;
        public double ReceiveProgress;
        public byte[] receivedBuffer;
        public double receiveSpeed;
    }

    public delegate void WebClientDownloadEvent(object sender, DownloadEventArgs e);
}
