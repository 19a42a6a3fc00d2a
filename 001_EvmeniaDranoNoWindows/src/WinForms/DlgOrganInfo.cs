/*
 * Edits the sender details of one shop. On load the fields come from the shop's cached ShopMail,
 * or failing that the main nick's entry; when neither exists and the shop name has no "JD:"
 * prefix, a background worker fetches the default send address from the Taobao logistics API and
 * then saves it without prompting. Saving checks seven fields, builds a ShopMail whose address is
 * packed as four pipe-separated parts, posts its JSON to the HTTP server in a second worker, and
 * on success replaces the shop's entry in AppCache.ShopMailList. The website field drives a QR
 * picture: an http URL is turned into a locally cached image file by a third worker and shown in
 * picQRCode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;

using Top.Api.Domain;
using Top.Api.Request;
using Top.Api.Response;

using Evmenia.DranoNo.DataProviders.Entities;
using Evmenia.DranoNo.Windows.Entities;
using Evmenia.DranoNo.Windows.Trans;

using ThoughtWorks.QRCode.Codec;

namespace Evmenia.DranoNo.Windows.WinForms
{
    public partial class DlgOrganInfo : Form
    {
        /// <summary>
        /// Shop nickname used as the cache key, to pick API credentials and to find the entry to
        /// replace after a save; it must be set before the form loads, since Load calls StartsWith
        /// on it when no cached entry is found.
        /// </summary>
        private string shop = null;

        /// <summary>
        /// Kept so a later LoadData call can flag the previous lookup for cancellation.
        /// </summary>
        private BackgroundWorker requestGetWorker = null;

        /// <summary>
        /// True while a save was started by the API lookup rather than by the user; it suppresses
        /// the success message and the dialog result, and the save completion handler resets it.
        /// </summary>
        private bool autoSave = false;
        /// <summary>
        /// Built in btnOK_Click and read by the save completion handler, which adds it to the cache
        /// only after the server accepts it.
        /// </summary>
        private ShopMail shopMail = null;

        public DlgOrganInfo()
        {
            InitializeComponent();

            if (UserSetting.UseEnterForTab)
            {
                // KeyPreview lets the form see key presses before the focused control, so the
                // shared handler can treat Enter as Tab.
                this.KeyPreview = true;
                this.KeyPress += new KeyPressEventHandler(Utility.Form_KeyPress);
            }
        }

        /// <summary>
        /// 卖家店铺昵称
        /// </summary>
        public string Shop
        {
            get { return shop; }
            set { shop = value; }
        }

        private void DlgOrganInfo_Load(object sender, EventArgs e)
        {
            // The designer title holds a {0} placeholder that is filled with the shop name here.
            this.Text = string.Format(this.Text, this.Shop);
            ShopMail shopMailOfShop = AppCache.GetShopMail(this.Shop);
            if (null == shopMailOfShop)
            {
                // A shop with no entry of its own starts from the main Taobao account's data.
                shopMailOfShop = AppCache.GetShopMail(Utility.TaobaoMainNick);
            }
            if (null != shopMailOfShop)
            {
                txtName.Text = shopMailOfShop.Name.Trim();
                txtAddress.Text = shopMailOfShop.Address.Trim();
                txtContactMan.Text = shopMailOfShop.ContactMan.Trim();
                txtTel.Text = shopMailOfShop.Tel.Trim();
                txtMobile.Text = shopMailOfShop.ContactTel.Trim();
                txtPostCode.Text = shopMailOfShop.Postcode.Trim();
                txtFax.Text = shopMailOfShop.Fax.Trim();
                txtEmail.Text = shopMailOfShop.Email.Trim();
                txtWebsite.Text = shopMailOfShop.Website.Trim();
                // btnOK_Click stores the address as "province|city|town|street"; "A|B|C|D" splits
                // into four parts and fills four boxes, while any other part count leaves the
                // whole string in txtAddress.
                string address = shopMailOfShop.Address.Trim();
                string[] addresses = address.Split('|');
                if (addresses.Length == 4)
                {
                    txtProvince.Text = addresses[0];
                    txtCity.Text = addresses[1];
                    txtTown.Text = addresses[2];
                    txtAddress.Text = addresses[3];
                }
                if (txtWebsite.Text.Length > 0)
                {
                    // Shows the QR code for a stored website at once; the null sender is not used
                    // by the handler.
                    btnBuildQRcode_Click(null, null);
                }
            }
            else
            {
                // Shops prefixed "JD:" skip the Taobao lookup and start with empty fields.
                if (!this.Shop.StartsWith("JD:"))
                {
                    LoadData();
                }
            }
        }

        public void LoadData()
        {
            // CancelAsync only raises a flag; requestGetWorker_DoWork never reads it, so it does
            // not stop a request already running.
            if (null != requestGetWorker)
            {
                requestGetWorker.CancelAsync();
            }
            // The wait indicator shown here is cleared in requestGetWorker_RunWorkerCompleted.
            Utility.ShowWait(this, null);
            requestGetWorker = new BackgroundWorker();
            requestGetWorker.WorkerSupportsCancellation = true;
            requestGetWorker.DoWork += new DoWorkEventHandler(requestGetWorker_DoWork);
            requestGetWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(requestGetWorker_RunWorkerCompleted);
            requestGetWorker.RunWorkerAsync();
        }

        private void requestGetWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            LogisticsAddressSearchRequest request = new LogisticsAddressSearchRequest();
            request.Rdef = "send_def";
            // App key, secret and session key are looked up for this shop, so each shop queries
            // with its own credentials.
            TopClient client = new TopClient(Utility.GetTaobaoAppKey(shop), Utility.GetTaoBaoAppSecret(shop), Utility.GetSessionKey(shop));
            LogisticsAddressSearchResponse response = client.Request<LogisticsAddressSearchResponse>(request);
            e.Result = response;
        }

        private void requestGetWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The form may have been closed while the request ran; controls are not touched then.
            if (this.IsDisposed)
            {
                return;
            }
            Utility.CancelWait(this);
            LogisticsAddressSearchResponse response = e.Result as LogisticsAddressSearchResponse;
            // A missing or error response returns quietly and leaves the fields as they are.
            if (null == response)
            {
                return;
            }
            if (response.IsError)
            {
                return;
            }
            if (null != response.Addresses && response.Addresses.Count > 0)
            {
                // Only the first returned address is used, and a null field leaves its box
                // unchanged; the Country value goes into the district box.
                AddressResult address = response.Addresses[0];
                if (null != address.SellerCompany)
                {
                    txtName.Text = address.SellerCompany;
                }
                if (null != address.ContactName)
                {
                    txtContactMan.Text = address.ContactName;
                }
                if (null != address.Phone)
                {
                    txtTel.Text = address.Phone;
                }
                if (null != address.MobilePhone)
                {
                    txtMobile.Text = address.MobilePhone;
                }
                if (null != address.ZipCode)
                {
                    txtPostCode.Text = address.ZipCode;
                }
                if (null != address.Province)
                {
                    txtProvince.Text = address.Province;
                }
                if (null != address.City)
                {
                    txtCity.Text = address.City;
                }
                if (null != address.Country)
                {
                    txtTown.Text = address.Country;
                }
                if (null != address.Addr)
                {
                    txtAddress.Text = address.Addr;
                }
                autoSave = true;
                // Saves the fetched data right away through the normal path, so CheckData still
                // applies.
                btnOK_Click(null, null);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Nothing is sent unless every required box passes validation.
            if (!CheckData())
            {
                return;
            }
            Utility.ShowWait(this, null);
            // Starts from the cached entry's Clone() when the shop has one, otherwise from a new
            // ShopMail.
            this.shopMail = (null == AppCache.GetShopMail(this.shop) ? new ShopMail() : AppCache.GetShopMail(this.shop).Clone());
            this.shopMail.Shop = this.Shop;
            this.shopMail.Name = this.txtName.Text;
            // Packs four boxes into the pipe form that Load splits; a "|" typed inside a box
            // changes the part count, and Load then shows the whole string unsplit.
            this.shopMail.Address = string.Format("{0}|{1}|{2}|{3}", txtProvince.Text, txtCity.Text, txtTown.Text, txtAddress.Text);
            this.shopMail.Fax = this.txtFax.Text;
            this.shopMail.Tel = this.txtTel.Text;
            this.shopMail.Postcode = this.txtPostCode.Text;
            this.shopMail.Email = this.txtEmail.Text;
            this.shopMail.ContactMan = this.txtContactMan.Text;
            this.shopMail.ContactTel = this.txtMobile.Text;
            this.shopMail.Website = this.txtWebsite.Text.Trim();
            BackgroundWorker requestModifyWorker = new BackgroundWorker();
            requestModifyWorker.DoWork += new DoWorkEventHandler(requestModifyWorker_DoWork);
            requestModifyWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(requestModifyWorker_RunWorkerCompleted);
            // The JSON text travels as the worker argument and becomes param1 of the POST.
            requestModifyWorker.RunWorkerAsync(this.shopMail.ToJSONString());
        }

        /// <summary>
        /// Checks run in tab-like order and stop at the first failure, which gets focus; these are
        /// the seven boxes the designer marks MustInput, so name, phone, fax, email and website are
        /// not checked.
        /// </summary>
        private bool CheckData()
        {
            if (!this.txtContactMan.Validate())
            {
                this.txtContactMan.Focus();
                return false;
            }
            if (!this.txtProvince.Validate())
            {
                this.txtProvince.Focus();
                return false;
            }
            if (!this.txtCity.Validate())
            {
                this.txtCity.Focus();
                return false;
            }
            if (!this.txtTown.Validate())
            {
                this.txtTown.Focus();
                return false;
            }
            if (!this.txtAddress.Validate())
            {
                this.txtAddress.Focus();
                return false;
            }
            if (!this.txtPostCode.Validate())
            {
                this.txtPostCode.Focus();
                return false;
            }
            if (!this.txtMobile.Validate())
            {
                this.txtMobile.Focus();
                return false;
            }
            return true;
        }

        private void requestModifyWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            MyWebClient httpClient = new MyWebClient();
            httpClient.Encoding = Encoding.UTF8;
            System.Collections.Specialized.NameValueCollection nvc = new System.Collections.Specialized.NameValueCollection();
            nvc.Add("service", "ExpressService");
            nvc.Add("action", "CreateOrModifyShopMail");
            nvc.Add("param1", e.Argument.ToString());
            ResponseResult result = new ResponseResult();
            // The form fields select the server's service and action; the status code is kept so
            // the completion handler can tell transport failures from server errors.
            result.Text = httpClient.Post(Utility.GetHttpServerAddress(), nvc);
            result.Status = httpClient.StatusCode;
            httpClient = null;
            e.Result = result;
        }

        private void requestModifyWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.IsDisposed)
            {
                return;
            }
            ResponseResult result = e.Result as ResponseResult;
            Utility.CancelWait(this);
            ResponseError error = null;
            // A save counts as successful only with HTTP 200 and a body that ParseError reads as
            // no error.
            if (result.Status.Equals(HttpStatusCode.OK))
            {
                error = Utility.ParseError(result.Text);
                if (null == error)
                {
                    if (null == AppCache.ShopMailList)
                    {
                        AppCache.ShopMailList = new List<ShopMail>();
                    }
                    else
                    {
                        // Walks backwards so RemoveAt cannot skip an element, removing one
                        // existing entry for this shop before the new one is added.
                        for (int i = AppCache.ShopMailList.Count - 1; i >= 0; i--)
                        {
                            if (AppCache.ShopMailList[i].Shop.Equals(this.shop))
                            {
                                AppCache.ShopMailList.RemoveAt(i);
                                break;
                            }
                        }
                    }
                    AppCache.ShopMailList.Add(shopMail);
                    if (!this.autoSave)
                    {
                        MessageBox.Show("保存成功");
                        // Setting DialogResult closes the modal dialog with OK; an automatic save
                        // keeps the form open.
                        DialogResult = System.Windows.Forms.DialogResult.OK;
                    }
                }
                else
                {
                    Utility.ShowError(error);
                }
            }
            else
            {
                // A non-200 status is turned into an error from the status code alone.
                Utility.ShowError(Utility.ParseError(result.Status));
            }
            // Cleared on every outcome, so the next click behaves as a user save.
            autoSave = false;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        /// <summary>
        /// For an http(s) website the local file is keyed by the trimmed URL. An
        /// existing file is shown without a network call.
        /// </summary>
        private void btnBuildQRcode_Click(object sender, EventArgs e)
        {
            // StartsWith("http") also matches "https"; the local file name comes from the trimmed
            // URL.
            if (txtWebsite.Text.Trim().Length > 0 && txtWebsite.Text.Trim().StartsWith("http"))
            {
                string img = txtWebsite.Text.Trim();
                string path = Utility.GenerateLocalCachePath(img);
                if (File.Exists(path))
                {
                    ShowQrCode(path);
                }
                else
                {
                    LoadImage(img);
                }
            }
            else
            {
                // Text that is not an http URL is handed to the picture box as an image location
                // as it stands.
                ShowQrCode(txtWebsite.Text.Trim());
            }
        }

        private void ShowQrCode(string localImg)
        {
            picQRCode.ImageLocation = localImg;
            // The picture starts hidden; the first time it is shown the form grows by its 100 px
            // height, and later calls only change the image location.
            if (!picQRCode.Visible)
            {
                picQRCode.Visible = true;
                this.Height += picQRCode.Height;
            }
        }

        /// <summary>
        /// 多线程 异步 委托
        /// </summary>
        private BackgroundWorker requestImgWorker = null;

        private void LoadImage(string imageUrl)
        {
            //请求中断
            if (null != requestImgWorker && requestImgWorker.IsBusy)
            {
                // A busy worker is flagged rather than stopped; its completion handler sees the
                // flag and drops its result.
                requestImgWorker.CancelAsync();
            }
            requestImgWorker = new BackgroundWorker();
            requestImgWorker.DoWork += new DoWorkEventHandler(requestImgWorker_DoWork);
            requestImgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(requestImgWorker_RunWorkerCompleted);
            requestImgWorker.WorkerSupportsCancellation = true;
            requestImgWorker.RunWorkerAsync(imageUrl);
        }

        private void requestImgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            string imageUrl = (string)e.Argument;
            BackgroundWorker worker = (BackgroundWorker)sender;
            // Cancellation is checked only here, before the request is made.
            if (worker.CancellationPending)
            {
                e.Result = null;
                return;
            }
            try
            {
                WebRequest request = WebRequest.Create(imageUrl);
                request.Timeout = 5000;//5000毫秒
                using (WebResponse response = request.GetResponse())
                {
                    string path = Utility.GenerateLocalCachePath(imageUrl);
                    Utility.WriteLine("response.ContentType=" + response.ContentType);
                    // An image response is saved byte for byte; anything else makes the URL itself
                    // into a QR bitmap, saved at the same cache path, so the next click finds the
                    // file either way and skips the network.
                    if (response.ContentType.StartsWith("image/"))
                    {
                        using (Stream srcStream = response.GetResponseStream())
                        {
                            using (FileStream stream = new FileStream(path, FileMode.Create, FileAccess.Write))
                            {
                                // Copies in 10 KB chunks until Read returns 0 at end of stream.
                                byte[] buf = new byte[1024 * 10];
                                int c = 0;
                                while ((c = srcStream.Read(buf, 0, buf.Length)) > 0)
                                {
                                    stream.Write(buf, 0, c);
                                }
                                srcStream.Close();
                                stream.Close();
                            }
                        }
                        Utility.WriteLine("download img:" + imageUrl + " success");
                    }
                    else
                    {
                        QRCodeEncoder encoder = new QRCodeEncoder();
                        // Version 6, byte mode, low error correction, 3 pixels per module.
                        encoder.QRCodeVersion = 6;
                        encoder.QRCodeEncodeMode = QRCodeEncoder.ENCODE_MODE.BYTE;
                        encoder.QRCodeErrorCorrect = QRCodeEncoder.ERROR_CORRECTION.L;
                        encoder.QRCodeScale = 3;
                        using (System.Drawing.Bitmap image = encoder.Encode(imageUrl, Encoding.UTF8))
                        {
                            image.Save(path);
                        }
                    }
                    e.Result = path;
                }
            }
            catch (Exception ex)
            {
                // Any failure, including the 5000 ms timeout, yields a null result and so the
                // error image.
                Utility.WriteLine("download img:" + imageUrl + " faild:" + ex.Message);
                e.Result = null;
            }
        }

        private void requestImgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.IsDisposed)
            {
                return;
            }
            BackgroundWorker worker = (BackgroundWorker)sender;
            // Drops the result of a worker that was superseded by a newer LoadImage call.
            if (worker.CancellationPending)
            {
                return;
            }
            if (null != e.Result)
            {
                ShowQrCode((string)e.Result);
            }
            else
            {
                // Only the Image is set here, so a picture box that was still hidden stays hidden.
                picQRCode.Image = picQRCode.ErrorImage;
            }
        }

        private void DlgOrganInfo_Disposed(object sender, EventArgs e)
        {
            // Releases the image the picture box holds when the form is disposed.
            if (null != picQRCode.Image)
            {
                picQRCode.Image.Dispose();
            }
        }
    }
}
