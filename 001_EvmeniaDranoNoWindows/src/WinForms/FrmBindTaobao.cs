/*
 * Lets the user pick one of the seller's Taobao items to bind to a local Product, with the chosen
 * item's id returned through TaobaoId. On load it fills the category drop-down and starts a
 * background search. The search fetches on-sale items and then inventory items page by page on one
 * BackgroundWorker, and each page is handed to the UI thread as progress. Each row shown starts
 * its own worker to download a 90x90 thumbnail. Confirming a row fetches the item's detail on
 * another worker and compares its sale-property names with the local product's spec. Only when
 * they match does the form set TaobaoId and close with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Web;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Net;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

using Evmenia.DranoNo.DataProviders.Entities;
using Evmenia.DranoNo.Windows.Trans;

using Top.Api;
using Top.Api.Request;
using Top.Api.Response;
using Top.Api.Domain;
using Evmenia.DranoNo.Windows.Properties;
using Evmenia.DranoNo.Windows.WinForms.MyControl;

namespace Evmenia.DranoNo.Windows.WinForms
{
    public partial class FrmBindTaobao : Form
    {
        /// <summary>
        /// Number of items asked for per API page; both paging loops use it.
        /// </summary>
        private static int PAGE_SIZE = 100;
        /// <summary>
        /// The product being bound; its SpecProps is compared against the chosen item's sale
        /// properties before binding is allowed.
        /// </summary>
        private Product localProduct;
        /// <summary>
        /// Result of the dialog: set to the chosen item's NumIid only when the spec check passes
        /// and DialogResult becomes OK; otherwise it keeps its initial value.
        /// </summary>
        private long taobaoId = 0;
        public long TaobaoId
        {
            set { taobaoId = value; }
            get { return taobaoId; }
        }
        /// <summary>
        /// Filled from the confirmed row's OuterId when that is non-null, before the spec check
        /// runs, so it can be set even when binding then fails.
        /// </summary>
        private string outerId = string.Empty;
        public string OuterId
        {
            set { outerId = value; }
            get { return outerId; }
        }
        /// <summary>
        /// Input only: copied into the keyword box on Load, before the first search runs.
        /// </summary>
        private string keyword = string.Empty;
        public string Keyword
        {
            set { keyword = value; }
            get { return keyword; }
        }
        /// <summary>
        /// Index 0 holds the placeholder product icon that every new row starts with, and
        /// downloaded thumbnails are added under their item id as key.
        /// </summary>
        private ImageList imageList = new ImageList();
        /// <summary>
        /// Total reported by the most recent page response; the paging loops stop once their own
        /// running count reaches it. It is written on the worker thread and reset to 0 by a new
        /// search.
        /// </summary>
        private int totalCount = 0;
        /// <summary>
        /// Every item received in the current search, before any filtering, so toggling the filter
        /// can rebuild the list without calling the API again.
        /// </summary>
        private List<Item> allItems = new List<Item>();
        /// <summary>
        /// Index of the selected row, or -1 when none; btnOK is enabled exactly when this is not
        /// -1.
        /// </summary>
        private int selectedIndex = -1;

        /// <summary>
        /// The placeholder image is added before the list is shown, so the ImageIndex 0 that
        /// BuildListItem gives each row always resolves, and a 90x90 SmallImageList makes each row
        /// tall enough for a thumbnail.
        /// </summary>
        public FrmBindTaobao(Product product)
        {
            localProduct = product;

            InitializeComponent();

            imageList.Images.Add(Resources.icon_product);
            imageList.ImageSize = new Size(90, 90);
            listview1.SmallImageList = imageList;
        }

        /// <summary>
        /// Category loading and the item search start together on separate workers; the first
        /// search runs with whatever category node is selected at that moment.
        /// </summary>
        private void FrmBindTaobao_Load(object sender, EventArgs e)
        {
            txtKeyword.Text = Keyword;
            LoadCategoryData();
            LoadData();
        }

        /// <summary>
        /// Rebuilds the whole list from allItems, so nothing is shown until at least one page has
        /// arrived. Each rebuild calls LoadImage again for the rows it shows, which starts new
        /// downloads.
        /// </summary>
        private void chkFilter_CheckedChanged(object sender, EventArgs e)
        {
            listview1.Items.Clear();
            if (allItems.Count > 0)
            {
                if (chkFilter.Checked)
                {
                    pushToList(filterExisted(allItems));
                }
                else
                {
                    pushToList(allItems);
                }
            }
        }

        /// <summary>
        /// totalCount is reset so the first page of the new search sets it afresh, and both the
        /// rows and allItems are cleared because LoadData only appends.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            totalCount = 0;
            listview1.Items.Clear();
            allItems.Clear();
            LoadData();
        }

        /// <summary>
        /// The worker of the latest search. ProgressChanged compares its sender with this field, so
        /// pages still reported by a superseded worker are dropped.
        /// </summary>
        BackgroundWorker requestListWorker = null;
        /// <summary>
        /// Set inside DoWork on the worker's own thread, so the paging methods running on that
        /// thread can report progress and check for cancellation without taking the worker as a
        /// parameter.
        /// </summary>
        [ThreadStatic]
        private static BackgroundWorker currentListWorker;
        /// <summary>
        /// Image workers started for the current search. They are kept so that CancelLoadImage can
        /// flag them when a new search starts or the form closes.
        /// </summary>
        List<BackgroundWorker> loadImageThreadList = null;
        /// <summary>
        /// When there is no valid session key, it shows a message, sets DialogResult to Cancel and
        /// returns without searching.
        /// </summary>
        public void LoadData()
        {
            //判断是否有SessionKey
            if (!Utility.CheckTopAppSessionKey(this))
            {
                MessageBox.Show("授权失败，拒绝访问");
                this.DialogResult = DialogResult.Cancel;
                return;
            }

            if (requestListWorker != null)
            {
                // CancelAsync only sets a flag. The old worker stops at its next page check, and
                // anything it reports before then is discarded because this field is about to
                // point to a new worker.
                requestListWorker.CancelAsync();
            }

            Utility.ShowWait(this, null);
            // Thumbnails from the previous search are flagged for cancellation before a new list
            // of image workers replaces the old one.
            CancelLoadImage();
            loadImageThreadList = new List<BackgroundWorker>();
            requestListWorker = new BackgroundWorker();
            requestListWorker.DoWork += new DoWorkEventHandler(requestListWorker_DoWork);
            requestListWorker.WorkerSupportsCancellation = true;
            requestListWorker.WorkerReportsProgress = true;
            requestListWorker.ProgressChanged += new ProgressChangedEventHandler(requestListWorker_ProgressChanged);
            requestListWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(requestListWorker_RunWorkerCompleted);

            // args[0] is the selected category node's Tag as text: "0" for the root node, a
            // category id for other nodes, and null when nothing is selected or a placeholder node
            // (which has no Tag) is selected. args[1] is the trimmed keyword.
            string[] args = new string[]{
                cmbCatetory.TreeView.SelectedNode != null && cmbCatetory.TreeView.SelectedNode.Tag != null ? cmbCatetory.TreeView.SelectedNode.Tag.ToString() : null,//类别
                txtKeyword.Text.Trim()//outerid or keyword
            };

            requestListWorker.RunWorkerAsync(args);
        }

        /// <summary>
        /// The on-sale pages are fetched first and the inventory pages after them, on the same
        /// thread. e.Result is set to true even when both stop at an error.
        /// </summary>
        private void requestListWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            string[] args = e.Argument as string[];
            currentListWorker = sender as BackgroundWorker;

            requestOnsaleItems(args);
            requestInventoryItems(args);

            e.Result = true;
        }

        private void requestOnsaleItems(string[] args)
        {
            ItemsOnsaleGetRequest req = new ItemsOnsaleGetRequest();
            req.Fields =
                "num_iid,nick,title,cid,outer_id,pic_url,price,delist_time,approve_status";
            // Null (no node) and "0" (the root node) both mean no category filter.
            if (args[0] != null && !args[0].Equals("0"))
            {
                req.SellerCids = args[0];
            }
            req.Q = args[1];
            req.PageSize = PAGE_SIZE;

            // Unlike the category request, this client is given the session key, since the item
            // listing is made on behalf of the signed-in seller.
            TopClient client = new TopClient(Utility.TaoBaoMainAppkey, Utility.TaoBaoMainAppSecret, Utility.GetSessionKey());

            int pageIndex = 1;
            int importedCount = 0;
            // A do-while, so the first page is always requested while totalCount is still 0; that
            // response sets it. With 250 results, the pages bring the count to 100, 200 and then
            // 250, and the loop ends after three requests.
            do
            {
                List<Item> pageItems = requestOnsaleListWithPage(client, req, pageIndex++);
                if (pageItems != null)
                {
                    importedCount += pageItems.Count;
                    // The running count goes into the percentProgress slot, where the handler
                    // ignores it; only the page list passed as UserState is used.
                    currentListWorker.ReportProgress(importedCount, pageItems);
                }
                else
                {
                    break;
                }
            } while (importedCount < totalCount);
        }

        /// <summary>
        /// Returns null on an API error, when Items is null or once the worker is cancelled, and
        /// the caller's loop ends on that null.
        /// </summary>
        private List<Item> requestOnsaleListWithPage(TopClient client, ItemsOnsaleGetRequest req, int pageIndex)
        {
            req.PageNo = pageIndex;

            ItemsOnsaleGetResponse response = client.Request<ItemsOnsaleGetResponse>(req);
            // A cancelled worker gets null here even for a good response, so its loop breaks and
            // the page is never reported.
            if (!response.IsError && response.Items != null && !currentListWorker.CancellationPending)
            {
                totalCount = (int)response.TotalResults;
                return response.Items;
            }
            return null;
        }

        /// <summary>
        /// Same paging as requestOnsaleItems, but against the inventory listing. importedCount
        /// starts again at 0, while totalCount keeps the on-sale total until the first inventory
        /// response overwrites it.
        /// </summary>
        private void requestInventoryItems(string[] args)
        {
            ItemsInventoryGetRequest req = new ItemsInventoryGetRequest();
            req.Fields =
                "num_iid,nick,title,cid,outer_id,pic_url,price,delist_time,approve_status";
            // The same category rule as for on-sale items: null and "0" both leave the filter
            // unset.
            if (args[0] != null && !args[0].Equals("0"))
            {
                req.SellerCids = args[0];
            }
            req.Q = args[1];
            req.PageSize = PAGE_SIZE;

            TopClient client = new TopClient(Utility.TaoBaoMainAppkey, Utility.TaoBaoMainAppSecret, Utility.GetSessionKey());

            int pageIndex = 1;
            int importedCount = 0;
            // As before, the first page is always requested, and the loop stops when a page comes
            // back null or the running count reaches this listing's own total.
            do
            {
                List<Item> pageItems = requestInventoryListWithPage(client, req, pageIndex++);
                if (pageItems != null)
                {
                    importedCount += pageItems.Count;
                    currentListWorker.ReportProgress(importedCount, pageItems);
                }
                else
                {
                    break;
                }
            } while (importedCount < totalCount);
        }

        /// <summary>
        /// Mirrors requestOnsaleListWithPage: it returns null on an API error, when Items is null,
        /// or once the worker is cancelled.
        /// </summary>
        private List<Item> requestInventoryListWithPage(TopClient client, ItemsInventoryGetRequest req, int pageIndex)
        {
            req.PageNo = pageIndex;

            ItemsInventoryGetResponse response = client.Request<ItemsInventoryGetResponse>(req);
            if (!response.IsError && response.Items != null && !currentListWorker.CancellationPending)
            {
                totalCount = (int)response.TotalResults;
                return response.Items;
            }
            return null;
        }

        /// <summary>
        /// Runs on the UI thread, because the worker was started from it. Every page is stored
        /// unfiltered, but only the rows that pass the filter are shown.
        /// </summary>
        private void requestListWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (sender != requestListWorker) return;
            List<Item> items = e.UserState as List<Item>;
            allItems.AddRange(items);
            if (chkFilter.Checked)
            {
                pushToList(filterExisted(items));
            }
            else
            {
                pushToList(items);
            }
        }

        /// <summary>
        /// 去除已有关联的列表项
        /// </summary>
        private static List<Item> filterExisted(List<Item> items)
        {
            List<Item> flist = new List<Item>();
            foreach (Item i in items)
            {
                if (GetProduct(i.NumIid, i.OuterId) != null) continue;
                flist.Add(i);
            }
            return flist;
        }

        /// <summary>
        /// The IsDisposed check is needed because the worker can finish after the form has closed;
        /// calling CancelWait on a disposed form is avoided.
        /// </summary>
        private void requestListWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.IsDisposed) return;
            Utility.CancelWait(this);
        }

        /// <summary>
        /// Each row is added before its thumbnail request starts, so a finished download always has
        /// a row it can find by its Tag.
        /// </summary>
        private void pushToList(List<Item> list)
        {
            foreach (Item product in list)
            {
                listview1.Items.Add(BuildListItem(product));
                LoadImage(product);
            }
        }

        /// <summary>
        /// Items without a picture URL keep the placeholder image. The worker is added to
        /// loadImageThreadList before it starts, so it can be cancelled right away.
        /// </summary>
        private void LoadImage(Item product)
        {
            if (product.PicUrl != null)
            {
                BackgroundWorker requestImgWorker = new BackgroundWorker();
                loadImageThreadList.Add(requestImgWorker);
                requestImgWorker.DoWork += new DoWorkEventHandler(requestImgWorker_DoWork);
                requestImgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(requestImgWorker_RunWorkerCompleted);
                requestImgWorker.WorkerSupportsCancellation = true;

                ItemAsyncImage asyncImage = new ItemAsyncImage();
                asyncImage.ImgUrl = product.PicUrl;
                asyncImage.ItemId = product.NumIid;
                asyncImage.Thread = requestImgWorker;
                Utility.WriteLine("begin download img:" + asyncImage.ImgUrl);
                requestImgWorker.RunWorkerAsync(asyncImage);
            }
        }

        /// <summary>
        /// Runs on a pool thread. A download that fails or times out only logs the error and leaves
        /// the row's placeholder image, because the Result is null.
        /// </summary>
        private void requestImgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            ItemAsyncImage asyncImage = e.Argument as ItemAsyncImage;

            try
            {
                if (asyncImage.Thread.CancellationPending)
                {
                    e.Result = null;
                    return;
                }

                // The 15000 ms timeout applies to GetResponse. The body is copied into memory in 8
                // KB chunks.
                WebRequest request = WebRequest.Create(asyncImage.ImgUrl);
                request.Timeout = 15000;
                MemoryStream buffer = new MemoryStream();
                using (WebResponse response = request.GetResponse())
                using (Stream reader = response.GetResponseStream())
                {
                    byte[] chunk = new byte[8192];
                    int read;
                    while ((read = reader.Read(chunk, 0, chunk.Length)) > 0)
                    {
                        buffer.Write(chunk, 0, read);
                    }
                }
                // Rewinds the buffer after writing, because Image.FromStream reads from the
                // current position.
                buffer.Position = 0;
                asyncImage.Image = CutForCustom(Image.FromStream(buffer), 90, 90, 80);
                Utility.WriteLine("download img:" + asyncImage.ImgUrl + " success");
                e.Result = asyncImage;
            }
            catch (Exception ex)
            {
                Utility.WriteLine("download img:" + asyncImage.ImgUrl + " faild:" + ex.Message);
                e.Result = null;
            }
        }

        /// <summary>
        /// A result that finished after cancellation is thrown away here, since CancelAsync does
        /// not stop a download that is already running.
        /// </summary>
        private void requestImgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.IsDisposed) return;
            if (e.Result != null)
            {
                ItemAsyncImage asyncImage = e.Result as ItemAsyncImage;

                if (asyncImage.Thread.CancellationPending)
                {
                    return;
                }

                if (asyncImage.Image != null)
                {
                    // The image is keyed by the item id, and only the first row whose item has
                    // that id gets the new ImageKey.
                    imageList.Images.Add(asyncImage.ItemId.ToString(), asyncImage.Image);
                    for (int i = 0; i < listview1.Items.Count; i++)
                    {
                        if (((Item)listview1.Items[i].Tag).NumIid == asyncImage.ItemId)
                        {
                            listview1.Items[i].ImageKey = asyncImage.ItemId.ToString();
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only busy workers are flagged. Workers that have already finished have delivered their
        /// image.
        /// </summary>
        private void CancelLoadImage()
        {
            if (loadImageThreadList != null)
            {
                foreach (BackgroundWorker worker in loadImageThreadList)
                {
                    if (worker.IsBusy)
                    {
                        worker.CancelAsync();
                    }
                }
            }
        }

        /// <summary>   
        /// 自定义截取图片   
        /// </summary>   
        /// <returns>图片</returns>   
        public static Image CutForCustom(Image initImage, int maxWidth, int maxHeight, int quality)
        {
            Image imgPhoto = initImage;
            if (initImage.Width <= maxWidth && initImage.Height <= maxHeight)
            {
                return initImage;
            }
            // With 90 and 90 this ratio is 1. A 300x200 image has wHrate 1.5, so it takes the
            // padding branch.
            double hwRate = (double)maxWidth / maxHeight;
            double wHrate = (double)initImage.Width / initImage.Height;
            if (hwRate == wHrate)
            {
                Image canvas = new Bitmap(maxWidth, maxHeight);
                Graphics gb = Graphics.FromImage(canvas);
                gb.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
                gb.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                gb.Clear(Color.White);
                gb.DrawImage(initImage, new Rectangle(0, 0, maxWidth, maxHeight), new Rectangle(0, 0, initImage.Width, initImage.Height), GraphicsUnit.Pixel);
                imgPhoto = canvas;
            }
            else
            {
                Image thisSource = null;
                Graphics gb = null;
                Rectangle destR = new Rectangle(0, 0, 0, 0);
                Rectangle srcR = new Rectangle(0, 0, 0, 0);
                if (initImage.Width > initImage.Height)
                {
                    // Landscape: for 300x200, thisSource is 300x300, destR is (0,-50,300,300) and
                    // srcR is (0,0,300,300). DrawImage takes the destination rectangle first, so
                    // srcR is where the pixels land and destR is the region read from initImage.
                    // The 200-pixel-high image therefore sits centred, with 50 empty rows above
                    // and below.
                    thisSource = new Bitmap(initImage.Width, (int)Math.Floor(initImage.Width / hwRate));
                    gb = Graphics.FromImage(thisSource);
                    destR.X = 0;
                    destR.Y = (int)Math.Floor((initImage.Height - initImage.Width / hwRate) / 2);
                    destR.Width = initImage.Width;
                    destR.Height = (int)Math.Floor(initImage.Width / hwRate);
                    srcR.X = 0;
                    srcR.Y = 0;
                    srcR.Width = initImage.Width;
                    srcR.Height = (int)Math.Floor(initImage.Width / hwRate);
                }
                else
                {
                    // Portrait: for 200x300, thisSource is 300x300, and reading from
                    // (-50,0,300,300) centres the image with 50 empty columns on each side.
                    thisSource = new Bitmap((int)Math.Floor(initImage.Height * hwRate), initImage.Height);
                    gb = Graphics.FromImage(thisSource);
                    destR.X = (int)Math.Floor((initImage.Width - initImage.Height * hwRate) / 2);
                    destR.Y = 0;
                    destR.Width = (int)Math.Floor(initImage.Height * hwRate);
                    destR.Height = initImage.Height;
                    srcR.X = 0;
                    srcR.Y = 0;
                    srcR.Width = (int)Math.Floor(initImage.Height * hwRate);
                    srcR.Height = initImage.Height;
                }
                gb.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                gb.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                gb.DrawImage(initImage, srcR, destR, GraphicsUnit.Pixel);
                Image img = new Bitmap(maxWidth, maxHeight);
                Graphics gbImg = Graphics.FromImage(img);
                gbImg.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
                gbImg.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                // The empty bands of thisSource were never painted, so they come out white when it
                // is drawn onto this cleared canvas.
                gbImg.Clear(Color.White);
                gbImg.DrawImage(thisSource, new Rectangle(0, 0, maxWidth, maxHeight), new Rectangle(0, 0, thisSource.Width, thisSource.Height), GraphicsUnit.Pixel);
                ImageCodecInfo[] CodecInfo = ImageCodecInfo.GetImageEncoders();
                ImageCodecInfo ici = null;
                foreach (ImageCodecInfo i in CodecInfo)
                {
                    if (i.MimeType == "image/jpeg" || i.MimeType == "image/bmp" || i.MimeType == "image/png" || i.MimeType == "image/gif")
                          ici = i;
                }
                EncoderParameters ep = new EncoderParameters(1);
                ep.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)quality);
                imgPhoto = img;
                gbImg.Dispose();
                gb.Dispose();
                thisSource.Dispose();
            }
            initImage.Dispose();
            return imgPhoto;
        }

        /// <summary>
        /// Linear scan of AppCache.ProductList that returns the first product matching either the
        /// Taobao id or the outer id against its Code. It returns null when nothing matches or the
        /// cache is null.
        /// </summary>
        public static Product GetProduct(long numIid, string outerId)
        {
            if (AppCache.ProductList != null)
            {
                foreach (Product p in AppCache.ProductList)
                {
                    if (p.TaobaoId == numIid || p.Code.Equals(outerId))
                    {
                        return p;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Flat list of seller categories from the last successful load; BindCategorys builds the
        /// tree from it using ParentId.
        /// </summary>
        List<ProductCategory> categoryList = new List<ProductCategory>();

        BackgroundWorker requestCategoryWorker = null;
        /// <summary>
        /// A second call while the load is still running only logs and returns. Otherwise the combo
        /// gets a fresh TreeView with a placeholder node, and the worker is created once and
        /// reused.
        /// </summary>
        private void LoadCategoryData()
        {
            if (requestCategoryWorker != null && requestCategoryWorker.IsBusy)
            {
                Utility.WriteLine("正在加载，请等待...");
                return;
            }

            InitCategorys();
            AddTempNode("正在加载...");
            if (requestCategoryWorker == null)
            {
                requestCategoryWorker = new BackgroundWorker();
                requestCategoryWorker.DoWork += new DoWorkEventHandler(requestCategoryWorker_DoWork);
                requestCategoryWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(requestCategoryWorker_RunWorkerCompleted);
            }
            requestCategoryWorker.RunWorkerAsync();
        }

        /// <summary>
        /// The seller-category request uses the main nick and a client built without a session key.
        /// The whole response is passed on, and all checks happen on the UI thread.
        /// </summary>
        private void requestCategoryWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            SellercatsListGetRequest req = new SellercatsListGetRequest();
            req.Nick = Utility.TaobaoMainNick;

            TopClient client = new TopClient(Utility.TaoBaoMainAppkey, Utility.TaoBaoMainAppSecret); 
            SellercatsListGetResponse response = client.Request<SellercatsListGetResponse>(req);

            e.Result = response;
        }

        /// <summary>
        /// Each outcome leaves one message node without a Tag: a null result or an API error shows
        /// a failure message, and a null category list shows a no-categories message. Only a real
        /// list replaces categoryList and rebuilds the tree.
        /// </summary>
        private void requestCategoryWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.IsDisposed) return;
            if (e.Result == null)
            {
                AddTempNode("加载商家类别失败");
                return;
            }

            SellercatsListGetResponse response = e.Result as SellercatsListGetResponse;
            if (response.IsError)
            {
                AddTempNode("加载商家类别失败");
            }
            else
            {
                if (response.SellerCats == null)
                {
                    AddTempNode("没有自定义分类");
                    return;
                }
                categoryList.Clear();
                foreach (SellerCat c in response.SellerCats)
                {
                    ProductCategory cat = new ProductCategory();
                    // Category and parent ids are narrowed to int, because the tree nodes store
                    // ints and addChildNode unboxes Tag as int.
                    cat.CategoryId = (int)c.Cid;
                    cat.ParentId = (int)c.ParentCid;
                    cat.CategoryName = c.Name;
                    categoryList.Add(cat);
                }
                BindCategorys();
            }
        }

        /// <summary>
        /// A new TreeView is set on each load, so an earlier load's nodes and selection are
        /// dropped.
        /// </summary>
        private void InitCategorys()
        {
            TreeView treeView = new TreeView();
            treeView.Dock = DockStyle.Fill;
            cmbCatetory.SetTreeView(treeView);
        }

        private void AddTempNode(string msg)
        {
            TreeView tv = cmbCatetory.TreeView;
            tv.Nodes.Clear();
            TreeNode node = new TreeNode(msg);
            tv.Nodes.Add(node);
        }

        /// <summary>
        /// The root node has Tag 0, so categories whose ParentId is 0 become its children, and
        /// choosing the root searches without a category filter.
        /// </summary>
        private void BindCategorys()
        {
            TreeView tv = cmbCatetory.TreeView;
            tv.Nodes.Clear();
            TreeNode root = new TreeNode("商品类别");
            root.Tag = 0;
            tv.Nodes.Add(root);
            addChildNode(root);
            tv.ExpandAll();
        }

        /// <summary>
        /// Builds the tree depth-first. Each call rescans all of categoryList through findChilds,
        /// so the work grows with the square of the number of categories.
        /// </summary>
        private void addChildNode(TreeNode parent)
        {
            List<ProductCategory> childs = findChilds((int)parent.Tag);
            TreeNode node;
            foreach (ProductCategory cat in childs)
            {
                node = new TreeNode(cat.CategoryName);
                node.Tag = cat.CategoryId;

                parent.Nodes.Add(node);

                addChildNode(node);
            }
        }

        private List<ProductCategory> findChilds(int pid)
        {
            List<ProductCategory> childs = new List<ProductCategory>();
            foreach (ProductCategory cat in categoryList)
            {
                if (cat.ParentId == pid)
                {
                    childs.Add(cat);
                }
            }
            return childs;
        }

        /// <summary>
        /// The columns are filled in the order the Designer defines them: title, outer id, price,
        /// delist time and status. Any ApproveStatus other than "onsale" is shown as the off-shelf
        /// text.
        /// </summary>
        private ListViewItem BuildListItem(Item product)
        {
            ListViewItem item = new ListViewItem(product.Title);
            item.SubItems.Add(product.OuterId);
            item.SubItems.Add(product.Price);
            item.SubItems.Add(product.DelistTime);
            item.SubItems.Add("onsale".Equals(product.ApproveStatus) ? "在售中" : "已下架");
            item.ImageIndex = 0;
            item.Tag = product;

            item.ToolTipText = "点击名称可以重命名";

            return item;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// selectedIndex is valid here because btnOK is only enabled while a row is selected. The
        /// binding itself finishes in requestImportWorker_RunWorkerCompleted.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            Item i = listview1.Items[selectedIndex].Tag as Item;
            if (i.OuterId != null)
            {
                OuterId = i.OuterId;
            }
            CheckProduct(i.NumIid, Utility.TaobaoMainNick);
        }

        private void listview1_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            Utility.WriteLine("listview1_ItemSelectionChanged"); 
            // When the selection moves to another row, the old row's deselect event and the new
            // row's select event both arrive, and the last one decides selectedIndex and the state
            // of btnOK.
            if (e.IsSelected)
            {
                this.selectedIndex = e.ItemIndex;
                btnOK.Enabled = true;
            }
            else
            {
                this.selectedIndex = -1;
                btnOK.Enabled = false;
            }
        }

        /// <summary>
        /// Opens the item's public Taobao page by its NumIid through Utility.ProcessStart.
        /// </summary>
        private void listview1_DoubleClick(object sender, EventArgs e)
        {
            if (listview1.SelectedItems.Count > 0)
            {
                Utility.ProcessStart("http://item.taobao.com/item.htm?id=" + ((Item)listview1.SelectedItems[0].Tag).NumIid);
            }
        }

        /// <summary>
        /// Shows the wait indicator, then creates the import worker once and reuses it. The item id
        /// and nick are packed into an object array that DoWork unpacks by position.
        /// </summary>
        private void CheckProduct(long numIid, string nick)
        {
            Utility.ShowWait(this, null);
            if (requestImportWorker == null)
            {
                requestImportWorker = new BackgroundWorker();
                requestImportWorker.DoWork += new DoWorkEventHandler(requestImportWorker_DoWork);
                requestImportWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(requestImportWorker_RunWorkerCompleted);
            }
            requestImportWorker.RunWorkerAsync(new object[] { numIid, nick });
        }

        BackgroundWorker requestImportWorker = null;

        /// <summary>
        /// 具体查询宝贝详情
        /// 主要为了获取SKU信息
        /// </summary>
        private void requestImportWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            List<Object> result = new List<Object>();

            object[] arg = e.Argument as object[];
            Item item = FrmImportTaobao.GetItemDetail((long)arg[0], (string)arg[1]);
            if (item != null)
            {
                result.Add(item.NumIid);
                if (item.Skus != null)
                {
                    string localSpecProps = ParseSalePropsName(localProduct.SpecProps);
                    string remoteSpecProps = ParseSalePropsName(item.PropsName, item.Skus);
                    if (!localSpecProps.Equals(remoteSpecProps))
                    {
                        result.Add(localSpecProps);
                        result.Add(remoteSpecProps);
                    }
                }
            }

            e.Result = result;
        }

        /// <summary>
        /// 检出宝贝完，开始进行保存处理
        /// </summary>
        private void requestImportWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Result != null)
            {
                Utility.CancelWait(this);

                List<Object> result = e.Result as List<Object>;
                if (result.Count > 1)
                {
                    MessageBox.Show(
                        string.Format("绑定失败，本地产品与淘宝宝贝规格不匹配：\n本地产品：{0}\n淘宝宝贝：{1}\n\n请通过修改其类别的商品规格来匹配\n",
                        result[1].Equals("") ? "[无]" : result[1], result[2]));
                }
                else if (result.Count > 0)
                {
                    TaobaoId = (long)result[0];
                    this.DialogResult = DialogResult.OK;
                }
            }
        }

        /// <summary>
        /// Takes the property ids from the first SKU's Properties ("pid:vid;pid:vid") and, for each
        /// one, finds "pid:digits:name:value" in propsname and appends the name and a comma. The
        /// names come out in the first SKU's order, and an id with no match adds nothing.
        /// </summary>
        private string ParseSalePropsName(string propsname, List<Sku> skus)
        {
            StringBuilder salePropsName = new StringBuilder();

            // 颜色分类:1627207:28320:桔色;尺码:20518:4408:175;1627207:3232478:童装T恤:110;20518:3239132:2008春尺码:100
            string[] items;
            string item, pidStr;
            Regex regex;
            Match match;

            //2种颜色 3种尺码的衣服为例, SKU数组中应该会有6个元素(2*3=6)

            string firstItem = skus[0].Properties;
            items = firstItem.Split(';');

            foreach (string s in items)
            {
                item = s;
                pidStr = item.Split(':')[0];

                // For pid 20518, text containing "20518:4408:Size:175" matches, and group 2 gives
                // "Size".
                regex = new Regex(@"\W?" + pidStr + @":(\d+):([^:;]+):([^:;]+)\W?");
                match = regex.Match(propsname);
                if (match.Success)
                {
                    salePropsName.Append(match.Groups[2].Value + ",");
                }
            }

            return salePropsName.ToString();
        }

        /// <summary>
        /// Collects every Name="..." attribute value from localProduct.SpecProps, each followed by
        /// a comma, so it builds the same string shape as the overload above. A null argument gives
        /// an empty string.
        /// </summary>
        private string ParseSalePropsName(string propsxml)
        {
            if (propsxml == null)
            {
                return string.Empty;
            }
            StringBuilder salePropsName = new StringBuilder();
            Regex regex = new Regex("Name=\"([^\"]+)\"");
            for (Match match = regex.Match(localProduct.SpecProps); match.Success; match = match.NextMatch())
            {
                salePropsName.Append(match.Groups[1].Value + ",");
            }
            return salePropsName.ToString();
        }

        private void btnNextPage_Click(object sender, EventArgs e)
        {
            // As in btnSearch_Click, the list is cleared first, since each load already fetches
            // every page.
            totalCount = 0;
            listview1.Items.Clear();
            allItems.Clear();
            LoadData();
        }

        /// <summary>
        /// Only the image workers are cancelled here. The list, category and import workers can
        /// still finish afterwards; the list and category handlers return early once the form is
        /// disposed.
        /// </summary>
        private void FrmImportTaobao_FormClosing(object sender, FormClosingEventArgs e)
        {
            CancelLoadImage();
        }
    }
}
