/*
 * Holds the state for one image load: the source URL, an item id that lets the caller match a
 * result back to its row, the resulting Image, and the BackgroundWorker that carries out the load.
 * The class itself neither loads images nor raises events; other code sets and reads these
 * properties.
 */
namespace Evmenia.DranoNo.Windows.WinForms
{
    /// <summary>
    /// 该类可以异步地加载网络图片
    /// 加载完成会发送完成事件
    /// </summary>
    public class AsyncImage
    {
        /// <summary>
        /// 图片URL
        /// </summary>
        public string ImgUrl
        {
            get
            {
                return imgUrl;
            }

            set
            {
                imgUrl = value;
            }
        }

        /// <summary>
        /// Starts as an empty string, not null.
        /// </summary>
        private string imgUrl = string.Empty;
        /// <summary>
        /// 加载图片的顺序ID，一般取行index
        /// </summary>
        public long ItemId
        {
            get
            {
                return index;
            }

            set
            {
                index = value;
            }
        }

        private long index = 0;
        /// <summary>
        /// 加载完成产生的图片对象
        /// </summary>
        public System.Drawing.Image Image
        {
            get
            {
                return image;
            }

            set
            {
                image = value;
            }
        }

        /// <summary>
        /// Stays null until some other code assigns the loaded image.
        /// </summary>
        private System.Drawing.Image image=null;

        /// <summary>
        /// 控制图片异步加载的线程
        /// </summary>
        public System.ComponentModel.BackgroundWorker Thread
        {
            get
            {
                return thread;
            }

            set
            {
                thread = value;
            }
        }

        private System.ComponentModel.BackgroundWorker thread=null;
    }
}
