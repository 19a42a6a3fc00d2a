/*
 * Carries upload progress data (byte totals, progress and speed) to handlers matching the
 * WebClientUploadEvent delegate.
 */
namespace HttpProc
{
    public struct UploadEventArgs
    {
        public long totalBytes;
        public long bytesSent;
        public double sendProgress;
        public double sendSpeed;
    }

    public delegate void WebClientUploadEvent(object sender, UploadEventArgs e);
}
