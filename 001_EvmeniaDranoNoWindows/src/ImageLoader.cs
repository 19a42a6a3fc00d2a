/*
 * Loads images by URL on thread-pool threads and reports each result through one static event.
 * LoadImageAsync packs the URL, tag and optional size into an AsyncImage and queues LoadImage.
 * LoadImage looks first in the in-memory dictionary keyed by a hash of the URL, then in a Cache
 * folder under the startup path, then downloads the image. A downloaded image is shrunk by
 * CutForCustom when a size was given, and it is saved to disk. OnImageLoaded then fires with
 * either the image or the exception. The shared locker serializes file saving, local file reads
 * and event dispatch.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;

namespace Evmenia.DranoNo.Windows
{
    /// <summary>
    /// 图片加载器
    /// </summary>
    public class ImageLoader
    {
        /// <summary>
        /// 缓存图片列表
        /// </summary>
        public static Dictionary<string, AsyncImage> cache = new Dictionary<string, AsyncImage>();
        /// <summary>
        /// Shared by the save of downloaded files, LoadLocalImage and HappenImageLoaded, so a file
        /// is not read while another thread writes it and handlers run one at a time.
        /// </summary>
        private static object locker = new object();

        /// <summary>
        /// 表示当一个图片加载完毕后引发事件的方法
        /// </summary>
        /// <param name="image"></param>
        /// <param name="ex"></param>
        public delegate void ImageLoaded(AsyncImage image, Exception ex);

        /// <summary>
        /// Backing delegate for OnImageLoaded; it stays null until the first handler subscribes.
        /// </summary>
        private static ImageLoaded imageLoaded;
        /// <summary>
        /// 当一个图片加载之后引发的事件
        /// </summary>
        public static event ImageLoaded OnImageLoaded
        {
            // On a static accessor, Synchronized locks on the type, so add and remove calls from
            // different threads cannot lose a handler while the delegate is being combined.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {            	
                imageLoaded += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
            	imageLoaded -= value;
            }
        }

        /// <summary>
        /// 异步加载图片
        /// </summary>
        /// <param name="url">图片地址</param>
        /// <param name="tag">标记</param>
        /// <param name="size">图片大小.</param>
        public static void LoadImageAsync(string url, string tag, Size size)
        {
            // The same AsyncImage goes to the worker and comes back as the event argument, so a
            // handler uses Tag to match a result to the request that made it.
            AsyncImage asyncImage = new AsyncImage();
            asyncImage.ImageUrl = url;
            asyncImage.Tag = tag;
            asyncImage.TargetSize = size;
            // The method returns at once; LoadImage and every handler it triggers run on a pool
            // thread, not on the caller's thread.
            WaitCallback cb = new WaitCallback(LoadImage);
            //线程池异步加载
            ThreadPool.QueueUserWorkItem(cb, asyncImage);
        }

        /// <summary>
        /// 加载图片
        /// </summary>
        /// <param name="data"></param>
        private static void LoadImage(object data)
        {
            AsyncImage image = data as AsyncImage;

            try
            {
                // The cache directory is created on demand the first time any load runs.
                string cachePath = Application.StartupPath + "\\Cache";
                if (!Directory.Exists(cachePath))
                {
                    Directory.CreateDirectory(cachePath);
                }
                //图片名称为地址的MD5值
                string key = Utility.MD5Encode(image.ImageUrl, Encoding.UTF8);
                //如果图片已经加载在缓存中
                if (cache.ContainsKey(key) && cache[key].Image != null)
                {
                    // A memory hit hands out the same Image object as the cached entry, so
                    // disposing it in one handler affects every holder of that entry.
                    image.Image = cache[key].Image;
                    //设置图片更新时间
                    image.Modified = DateTime.Now.Ticks;

                    //引发加载图片完成事件
                    HappenImageLoaded(image, null);
                    return;
                }
                // The file name is the key with no extension, so the disk lookup here and the save
                // below use the same path.
                string localImagePath = cachePath + "\\" + key;

                // A file left by an earlier run is used. If it cannot be decoded, LoadLocalImage
                // returns null and that null is still reported with no exception.
                if (File.Exists(localImagePath))
                {
                    //如果文件已经存在，则加载之
                    image.Image = LoadLocalImage(localImagePath);
                    //图片放置在缓存中
                    PutImageInCache(image);

                    HappenImageLoaded(image, null);
                    return;
                }

                // Download with a 15000 ms timeout; a timeout, an HTTP error or bad image data
                // throws and ends in the outer catch.
                WebRequest webRequest = WebRequest.Create(image.ImageUrl);
                webRequest.Timeout = 15000;
                using (Stream stream = webRequest.GetResponse().GetResponseStream())
                {    
                    Image initImage = Image.FromStream(stream);

                    //如果指定了图片大小
                    if (image.TargetSize != null)
                    {
                        // Quality 80 is passed on. CutForCustom returns the same object when the
                        // image already fits, otherwise a new bitmap.
                        image.Image = CutForCustom(initImage, image.TargetSize.Value.Width, image.TargetSize.Value.Height, 80);
                        // The original is released only when a new bitmap replaced it; when the
                        // same object comes back, it is the image being delivered.
                        if (image.Image != initImage)
                        {
                            initImage.Dispose();
                        }
                    }
                    else
                    {
                        image.Image = initImage;
                    }
                    
                    // A failed save is only logged; the image is still delivered, and the only
                    // cost is a new download on the next request.
                    try
                    {
                        //保存网络图片到本地
                        lock (locker)
                        {
                            image.Image.Save(localImagePath);
                        }
                    }catch(Exception ex) {
                        Utility.WriteLine(ex.ToString());
                    }

                    PutImageInCache(image);
                    HappenImageLoaded(image, null);
                }
            }
            catch (Exception ex)
            {
                // Errors from any stage land here. The handler gets the AsyncImage, whose Image
                // may be null, together with the exception; with no subscriber the error is
                // dropped.
                if (imageLoaded != null)
                {
                    HappenImageLoaded(image, ex);
                }
            }
        }

        /// <summary>
        /// 线程安全触发ImageLoaded事件
        /// </summary>
        /// <param name="image"></param>
        /// <param name="ex"></param>
        private static void HappenImageLoaded(AsyncImage image, Exception ex)
        {
            // Handlers run while holding locker, so a slow handler also holds up other workers'
            // file saves and local loads.
            lock (locker)
            {
                imageLoaded(image, ex);
            }

        }

        /// <summary>
        /// 设置图像缓存
        /// </summary>
        /// <param name="img"></param>
        private static void PutImageInCache(AsyncImage img)
        {
        }


        /// <summary>
        /// (自定义补白处理)
        /// 对象压缩处理处理,将指定的目标尺寸数据，不变形状态下。实现实现补白全屏
        /// </summary>
        /// <param name="initImage">原始图片</param>
        /// <param name="maxWidth">压缩的宽度</param>
        /// <param name="maxHeight">压缩的高度</param>
        /// <param name="quality">压缩的质量,若quality＝０，则默认值</param>
        /// <returns>返回Image对象</returns>
        public static Image CutForCustom(Image initImage, int maxWidth, int maxHeight, int quality)
        {
            Image outImage = initImage;
            // An image that fits in both dimensions is returned untouched and not disposed, so
            // small images are never enlarged.
            if (initImage.Width <= maxWidth && initImage.Height <= maxHeight)
            {
                //原图不超过目标大小
                return initImage;
            }

            // initHWRatio holds the target width/height and outHWRatio the source width/height.
            double initHWRatio = (double)maxWidth / maxHeight;
            double outHWRatio = (double)initImage.Width / initImage.Height;


            // This is an exact double comparison. For example, 400x200 into 200x100 gives 2.0 on
            // both sides and is scaled directly; nearly equal ratios take the crop path instead.
            if (initHWRatio == outHWRatio)
            {
                Bitmap bitMap = new Bitmap(maxWidth, maxHeight);
                Graphics gpCus = Graphics.FromImage(bitMap);

                gpCus.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
                gpCus.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

                gpCus.Clear(Color.White);
                gpCus.DrawImage(initImage, new Rectangle(0, 0, maxWidth, maxHeight), new Rectangle(0, 0, initImage.Width, initImage.Height), GraphicsUnit.Pixel);

                outImage = bitMap;
            }
            else
            {
                Image cutHeightImage = null;
                Graphics gpCut = null;
                Rectangle cutClientRect = new Rectangle(0, 0, 0, 0);
                Rectangle cutBmpRect = new Rectangle(0, 0, 0, 0);

                // Example: 800x600 into 200x100 gives a ratio of 2.0 and a crop bitmap of 800x400.
                // The source rectangle starts at Y = floor((600-400)/2) = 100, so the central band
                // is taken.
                if (initImage.Width > initImage.Height)
                {
                    //初始图像宽大于高
                    cutHeightImage = new Bitmap(initImage.Width, (int)Math.Floor(initImage.Width / initHWRatio));
                    gpCut = Graphics.FromImage(cutHeightImage);
                    //中央切割
                    cutClientRect.X = 0;
                    cutClientRect.Y = (int)Math.Floor((initImage.Height - (initImage.Width / initHWRatio)) / 2);
                    cutClientRect.Width = initImage.Width;
                    cutClientRect.Height = (int)Math.Floor((initImage.Width / initHWRatio));
                    cutBmpRect.X = 0;
                    cutBmpRect.Y = 0;
                    cutBmpRect.Width = initImage.Width;
                    cutBmpRect.Height = (int)Math.Floor((initImage.Width / initHWRatio));
                }
                else
                {
                    //初始图像宽小于等于高
                    cutHeightImage = new Bitmap((int)Math.Floor(initImage.Height * initHWRatio), initImage.Height);

                    gpCut = Graphics.FromImage(cutHeightImage);
                    //中央切割
                    cutClientRect.X = (int)Math.Floor((initImage.Width - (initImage.Height * initHWRatio)) / 2);
                    cutClientRect.Y = 0;
                    cutClientRect.Width = (int)Math.Floor(initImage.Height * initHWRatio);
                    cutClientRect.Height = initImage.Height;
                    cutBmpRect.X = 0;
                    cutBmpRect.Y = 0;
                    cutBmpRect.Width = (int)Math.Floor(initImage.Height * initHWRatio);
                    cutBmpRect.Height = initImage.Height;
                }
                //绘制
                gpCut.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                gpCut.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                // The central region is copied at full resolution into the crop bitmap, which
                // already has the target's aspect ratio.
                gpCut.DrawImage(initImage, cutBmpRect, cutClientRect, GraphicsUnit.Pixel);

                Bitmap bitMap = new Bitmap(maxWidth, maxHeight);
                Graphics gpCus = Graphics.FromImage(bitMap);
                gpCus.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
                gpCus.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                gpCus.Clear(Color.White);
                // The crop is then scaled onto a white canvas of exactly the target size, so the
                // picture fills the canvas without distortion.
                gpCus.DrawImage(cutHeightImage, new Rectangle(0, 0, maxWidth, maxHeight), new Rectangle(0, 0, cutHeightImage.Width, cutHeightImage.Height), GraphicsUnit.Pixel);
                //ImageCodecInfo中的GUID标识指定的格式（如Jpeg格式）。
                ImageCodecInfo[] arrayICI = ImageCodecInfo.GetImageEncoders();
                ImageCodecInfo jpegICI = null;
                foreach (ImageCodecInfo ici in arrayICI)
                {
                    if (ici.MimeType == "image/jpeg" || ici.MimeType == "image/bmp" || ici.MimeType == "image/png" || ici.MimeType == "image/gif")
                    {
                        jpegICI = ici;//设置JPEG编码
                    }
                }

                EncoderParameters ep = new EncoderParameters(1);
                ep.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)quality);
                // The final bitmap becomes the result; the intermediate Graphics objects and the
                // crop bitmap are released here.
                outImage = bitMap;
                gpCus.Dispose();
                gpCut.Dispose();
                cutHeightImage.Dispose();
            }

            //销毁原图
            initImage.Dispose();

            return outImage;
        }

        /// <summary>
        /// Decodes a disk file under locker and returns null when the file is missing or cannot be
        /// decoded.
        /// </summary>
        public static Image LoadLocalImage(string path)
        {
            lock (locker)
            {
                Image image = null;

                if (File.Exists(path))
                {
                    using (FileStream stream = new FileStream(path, FileMode.Open))
                    {
                        //加载本地图片
                        try
                        {
                            using (Image loaded = Image.FromStream(stream))
                            {
                                // Copying into a new Bitmap detaches the result from the stream,
                                // which GDI+ would otherwise need kept open; the file is then
                                // closed and free for later saves.
                                image = new Bitmap(loaded);
                            }
                        }
                        catch (Exception ex)
                        {
                            Utility.WriteLine(ex.ToString());
                        }
                        stream.Close();
                    }
                }
                return image;
            }
        }

        /// <summary>
        /// 释放内存
        /// </summary>
        public static void Dispose()
        {
            // Disposes every cached image and then sets cache to null. Any load that runs after
            // this fails at the cache lookup and is reported through the event with that
            // exception.
            foreach (string url in cache.Keys)
            {
                cache[url].Dispose();
            }
            cache.Clear();
            cache = null;
        }

    }

    /// <summary>
    /// 异步图片显示
    /// </summary>
    public class AsyncImage : IDisposable
    {
        /// <summary>
        /// 图片地址
        /// </summary>
        public string ImageUrl = null;
        /// <summary>
        /// 标记
        /// </summary>
        public string Tag = null;

        private Image image = null;
        /// <summary>
        /// 图片
        /// </summary>
        public Image Image
        {
            get
            {
                return image;
            }
            set
            {
                image = value;
                // Every assignment, including null, stamps Modified with the current ticks.
                Modified = DateTime.Now.Ticks;
            }
        }
        /// <summary>
        /// 图片大小
        /// </summary>
        public Size? TargetSize = null;

        /// <summary>
        /// 最近使用时间，ticks格式 
        /// </summary>
        public long Modified = 0;

        /// <summary>
        /// 释放图片
        /// </summary>
        public void Dispose()
        {
            // This releases only the Image object, which any cache entry sharing that same Image
            // also loses.
            if (this.Image != null)
            {
                this.Image.Dispose();
            }
        }
    }
}
