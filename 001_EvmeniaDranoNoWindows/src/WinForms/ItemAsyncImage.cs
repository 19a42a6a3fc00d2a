using System.ComponentModel;
using System.Drawing;

namespace Evmenia.DranoNo.Windows.WinForms
{
    /// <summary>
    /// 异步下载的一张商品图片：地址、所属商品（或模板）和下载它的后台任务
    /// </summary>
    public class ItemAsyncImage
    {
        private string imgUrl = string.Empty;
        private long index = 0;
        private Image image = null;
        private BackgroundWorker thread = null;

        public string ImgUrl
        {
            get { return imgUrl; }
            set { imgUrl = value; }
        }


        public long ItemId
        {
            get { return index; }
            set { index = value; }
        }


        public Image Image
        {
            get { return image; }
            set { image = value; }
        }

        public BackgroundWorker Thread
        {
            get { return thread; }
            set { thread = value; }
        }
    }
}
