/*
 * Runs a visual designer for a printable template: a background picture sized in centimetres, with
 * movable text labels laid over it, saved as XML plus an optional base64 image. The constructor
 * fills the field lists, font list and background choices from the cache. Load parses the
 * template's XML content, sizes the picture, starts the background load and recreates one Label
 * per saved label. Mouse, keyboard and property-panel handlers all edit the single currentLabel,
 * detaching their sibling handlers while they sync values so no edit echoes back. Save walks
 * pnlBody's Label children, converts their pixel geometry to centimetres relative to the picture,
 * and posts the result to the server on a BackgroundWorker.
 */
#region
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Evmenia.DranoNo.DataProviders.Entities;
using Evmenia.DranoNo.Windows.Entities;
using Evmenia.DranoNo.Windows.Properties;
using Evmenia.DranoNo.Windows.Trans;
#endregion

namespace Evmenia.DranoNo.Windows.WinForms
{
    /// <summary>
    /// Each placed label carries its state in standard Label properties: Tag holds the ExpressLabel
    /// for a system field and stays null for a custom label; IsAccessible stores the codebar flag;
    /// AccessibleDescription equal to "IsSingleLine" marks single-line output. BuildContent reads
    /// the same properties back, so any new label state needs both a writer here and a reader
    /// there.
    /// </summary>
    public class FrmExpressDesign : Form
    {
        private IContainer components = null;
        /// <summary>
        /// The selected label that every editor handler writes to; null means nothing is selected
        /// and those handlers do nothing.
        /// </summary>
        private Label currentLabel = null;
        /// <summary>
        /// True while a placed label is being dragged; set on the label's MouseDown and cleared on
        /// MouseUp over the label or over pnlBody.
        /// </summary>
        private bool mousedown1 = false;
        /// <summary>
        /// True while a field is being dragged out of one of the three field lists, between that
        /// list's MouseDown and MouseUp.
        /// </summary>
        private bool mousedown2 = false;
        /// <summary>
        /// Pointer position inside the label, in label client coordinates, at the moment it was
        /// pressed; later moves are measured against it.
        /// </summary>
        private Point mousePoint = new Point();

        /// <summary>
        /// Set when the user picks a background in cmbForms; it makes btnSave send the image bytes
        /// and is reset after a successful save.
        /// </summary>
        private bool bgChanged = false;

        //快递单模板实体
        private ExpressTemplate template = null;
        /// <summary>
        /// Path of a local image file; Load reads it when the template's Background string is 10
        /// characters or fewer, and an import through cmbForms also sets it.
        /// </summary>
        public string LocalPic { get { return localPic; } set { localPic = value; } }
        private string localPic = null;
        /// <summary>
        /// Becomes true once the server accepts a create or modify request; the caller can read it
        /// after the form closes.
        /// </summary>
        public bool SaveSuccess { get { return saveSuccess; } set { saveSuccess = value; } }
        private bool saveSuccess = false;

        //背景图片的字节数组信息
        private byte[] bgData = null;
        //已保存的模板信息
        private ExpressTemplateContent content = null;

        /// <summary>
        /// Designs a new, empty template of the default size.
        /// </summary>
        public FrmExpressDesign()
            : this(new ExpressTemplate { Content = new ExpressTemplateContent().ToXmlString() })
        {
        }

        /// <summary>
        /// Runs from the constructor after InitializeComponent, so every control already exists,
        /// and after template is assigned, because it reads template.Name for the title and the
        /// name box.
        /// </summary>
        private void init()
        {
            Text += template.Name;
            txtName.Text = template.Name;
            //发件人字段
            lstSenderSet.DataSource = ExpressMessage.SenderSet;
            lstSenderSet.DisplayMember = "Text";
            lstSenderSet.ValueMember = "Name";
            //收件人字段
            lstReceiverSet.DataSource = ExpressMessage.ReceiverSet;
            lstReceiverSet.DisplayMember = "Text";
            lstReceiverSet.ValueMember = "Name";
            //订单字段
            lstOrderSet.DataSource = ExpressMessage.OrderSet;
            lstOrderSet.DisplayMember = "Text";
            lstOrderSet.ValueMember = "Name";
            //下拉内容
            List<Option> options = new List<Option>();
            foreach (ExpressTemplate t in AppCache.ExpressTemplateList)
            {
                if (t.Background.Length > 0)
                {
                    string org = t.OrganId.Length > 0 ? "" : "-[内置]";
                    options.Add(new Option(t.Background, t.Name + org));
                }
            }
            // These two entries must stay last: cmbForms_SelectedIndexChanged picks the
            // local-import and online-search actions by their positions, Count - 1 and Count - 2.
            // The other entries use the stored Background string as their value, which is what
            // Load selects, and templates with an empty OrganId get the built-in suffix.
            options.Add(new Option("1", "→搜索在线背景图"));
            options.Add(new Option("2", "→从本地导入图片"));
            cmbForms.DataSource = options;
            cmbForms.DisplayMember = "Text";
            cmbForms.ValueMember = "Value";

            //字体下拉菜单
            FontCollection fontCollection = new InstalledFontCollection();
            // Binds every installed font family, with the family name as value, so SetCurrentLable
            // can select a label's font by its name.
            cmbFont.DataSource = fontCollection.Families;
            cmbFont.DisplayMember = "Name";
            cmbFont.ValueMember = "Name";
        }

        /// <summary>
        /// 修改加载模板
        /// </summary>
        /// <param name="template"></param>
        public FrmExpressDesign(ExpressTemplate template)
        {
            // The template must be set before init runs, because init reads its Name.
            this.template = template;
            InitializeComponent();
            init();
        }

        /// <summary>
        /// Background strings longer than 10 characters are downloaded asynchronously through
        /// LoadImage; otherwise LocalPic, if set, is read straight from disk. Sizes and label
        /// positions are stored in centimetres and converted to pixels here; each label's position
        /// is offset by the picture's Left and Top because labels are children of pnlBody, not of
        /// the picture.
        /// </summary>
        private void Form2_Load(object sender, EventArgs e)
        {
            if (template != null)
            {
                content = ExpressTemplateContent.ParseXml(template.Content);
                //加载快递单模板背景
                if (template.Background.Length > 10)
                {//说明是网站的，或是本地上传的
                    LoadImage(template.Background);
                    cmbForms.SelectedValue = template.Background;
                }
                else if (LocalPic != null)
                {//说明是本地直接修改的背景图
                    // The whole file is copied into bgData so the same bytes can be shown now and
                    // base64-encoded on save, and the image no longer depends on the open file.
                    FileStream fs = new FileStream(localPic, FileMode.Open);
                    bgData = new byte[fs.Length];
                    fs.Read(bgData, 0, bgData.Length);
                    fs.Close();
                    picBackgound.BackgroundImage = Image.FromStream(new MemoryStream(bgData));
                    cmbForms.SelectedValue = "";
                }
                // Subscribing only after the programmatic selection above keeps that selection
                // from starting a second load or setting bgChanged.
                cmbForms.SelectedIndexChanged += cmbForms_SelectedIndexChanged;
                txtWidth.Text = content.Width.ToString();
                txtHeight.Text = content.Height.ToString();
                picBackgound.Width = DPIUtil.CMToPx(content.Width);
                picBackgound.Height = DPIUtil.CMToPx(content.Height);
                //遍历所有标签填充到对应位置
                foreach (ExpressLabel label in content.LabelSet)
                {
                    // A saved label with an empty Name gets a null tag and so comes back as a
                    // custom, text-editable label. Example: X = 2 cm gives CMToPx(2) +
                    // picBackgound.Left pixels, with the initial Left being 4. Each AddLabel call
                    // leaves its new label as currentLabel, so after loading the last label is
                    // current.
                    AddLabel(label.Text, label.Font, label.IsCodebar, label.IsSingleLine, new Point(DPIUtil.CMToPx(label.X) + picBackgound.Left, DPIUtil.CMToPx(label.Y) + picBackgound.Top), new Size(DPIUtil.CMToPx(label.Width), DPIUtil.CMToPx(label.Height)),
                             label.Name.Length > 0 ? label : null);
                }
            }
        }

        #region  获取带参数的url中的图片信息
        /// <summary>
        /// Starts a download of the background and returns at once. A request made while the worker
        /// is busy is dropped, not queued. The worker is created lazily and its handlers are
        /// attached once, so repeated calls reuse the same worker; ShowWait here is matched by
        /// CancelWait in the completion handler.
        /// </summary>
        private void LoadImage(string url)
        {
            if ((requestImgWorker != null) && requestImgWorker.IsBusy)
            {
                return;
            }
            Utility.ShowWait(this, null);
            if (requestImgWorker == null)
            {
                requestImgWorker = new BackgroundWorker();
                requestImgWorker.DoWork += requestImgWorker_DoWork;
                requestImgWorker.RunWorkerCompleted += requestImgWorker_RunWorkerCompleted;
            }
            requestImgWorker.RunWorkerAsync(url);
        }

        private BackgroundWorker requestImgWorker = null;

        /// <summary>
        /// Runs on a worker thread and touches no controls. The response is copied in 4096-byte
        /// chunks into memory; MemoryStream.ToArray still works after Close. Any failure, including
        /// a timeout after 15 seconds, is logged and turns into a null result.
        /// </summary>
        private void requestImgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                WebRequest webRequest = WebRequest.Create(e.Argument.ToString());
                webRequest.Timeout = 15000;
                Stream inStream = webRequest.GetResponse().GetResponseStream();
                MemoryStream memoryStream = new MemoryStream();
                byte[] buffer = new byte[4096];
                int bytesRead;
                while ((bytesRead = inStream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    memoryStream.Write(buffer, 0, bytesRead);
                }
                inStream.Close();
                memoryStream.Close();
                Utility.WriteLine("download img:" + e.Argument);
                e.Result = memoryStream.ToArray();
            }
            catch (Exception ex)
            {
                Utility.WriteLine("download img:" + e.Argument + " faild:" + ex.Message);
                e.Result = null;
            }
        }

        /// <summary>
        /// Back on the UI thread. A null result leaves the current background and bgData as they
        /// were. Otherwise bgData takes the downloaded bytes before they are decoded, and a decode
        /// failure only shows a message.
        /// </summary>
        private void requestImgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Utility.CancelWait(this);
            if (e.Result != null)
            {
                bgData = e.Result as byte[];
                try
                {
                    picBackgound.BackgroundImage = Image.FromStream(new MemoryStream(bgData));
                }
                catch (Exception)
                {
                    MessageBox.Show("无法加载背景");
                }
            }
        }
        #endregion
        /// <summary>
        /// Every placed label gets the same handler set, attached once by AddLabel; the handlers
        /// find the label through sender or currentLabel.
        /// </summary>
        private void SetLabelEvent(Label label)
        {
            label.MouseMove += labLable_MouseMove;
            label.MouseDown += labLable_MouseDown;
            label.MouseUp += labLable_MouseUp;
            label.MouseLeave += labLabel_MouseLeave;
            label.MouseDoubleClick += label_MouseDoubleClick;
            label.PreviewKeyDown += label_PreviewKeyDown;
            label.Paint += labLabel_Paint;
        }

        /// <summary>
        /// Gets keys because SetCurrentLable makes the label the ActiveControl. Arrow keys nudge
        /// the label by one pixel with no bounds check; Delete removes it from pnlBody after
        /// confirmation, so BuildContent will no longer save it.
        /// </summary>
        private void label_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (currentLabel != null)
            {
                if (e.KeyCode.Equals(Keys.Up))
                {//上
                    currentLabel.Top -= 1;
                }
                else if (e.KeyCode.Equals(Keys.Down))
                {//下
                    currentLabel.Top += 1;
                }
                else if (e.KeyCode.Equals(Keys.Left))
                {//左
                    currentLabel.Left -= 1;
                }
                else if (e.KeyCode.Equals(Keys.Right))
                {//右
                    currentLabel.Left += 1;
                }
                else if (e.KeyCode.Equals(Keys.Delete))
                {//delete 删除标签
                    if (Utility.ShowConfirmDialog("确定删除标签【" + currentLabel.Text + "】吗？"))
                    {
                        pnlBody.Controls.Remove(currentLabel);
                        clearSelected();
                    }
                }
                // Only moves refresh the readout, which is in millimetres: X is floored and Y is
                // rounded. Example: if the offset from the picture converts to 1.27 cm in X and
                // 3.46 cm in Y, the text shows X=12 and Y=35.
                if (e.KeyCode.Equals(Keys.Up) || e.KeyCode.Equals(Keys.Down) || e.KeyCode.Equals(Keys.Left) || e.KeyCode.Equals(Keys.Right))
                {
                    labLocation.Text = string.Format((string)labLocation.Tag, Math.Floor(DPIUtil.PxToCM(currentLabel.Left - picBackgound.Left) * 10), Math.Round(DPIUtil.PxToCM(currentLabel.Top - picBackgound.Top) * 10));
                }
            }
        }

        private void picBackgound_Click(object sender, EventArgs e)
        {
            clearSelected();
        }

        /// <summary>
        /// Resets the highlight of every exact-type Label in pnlBody; the background PictureBox is
        /// skipped. The panel and tag-text steps sit inside the loop, so with no labels placed only
        /// currentLabel is cleared.
        /// </summary>
        private void clearSelected()
        {
            foreach (Control c in pnlBody.Controls)
            {
                if (typeof(Label) == c.GetType())
                {
                    ((Label)c).BackColor = Color.White;
                    pnlAttributes.Enabled = false;
                    // The handler is detached while the text is cleared, because otherwise the
                    // empty string would be written into whichever label is still current.
                    txtTagValue.TextChanged -= txtTagValue_TextChanged;
                    txtTagValue.Text = string.Empty;
                    txtTagValue.TextChanged += txtTagValue_TextChanged;
                }
            }
            currentLabel = null;
        }


        /// <summary>
        /// MouseDown has already selected the label, so currentLabel is the clicked one when the
        /// attribute dialog opens.
        /// </summary>
        private void label_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (currentLabel != null)
            {
                btnLabelAttr_Click(sender, e);
            }
        }

        /// <summary>
        /// Selects the pressed label and starts a drag, keeping the press point so that MouseLable
        /// can keep that same point under the cursor.
        /// </summary>
        private void labLable_MouseDown(object sender, MouseEventArgs e)
        {
            clearSelected();
            currentLabel = (Label)sender;
            SetCurrentLable(currentLabel);
            mousedown1 = true;
            mousePoint = e.Location;
        }

        /// <summary>
        /// The parameter hides the field of the same name but refers to the same label.
        /// </summary>
        private void SetCurrentLable(Label currentLabel)
        {
            // Making the label the active control routes arrow and Delete keys to its
            // PreviewKeyDown handler.
            ActiveControl = currentLabel;
            currentLabel.BackColor = Color.PowderBlue;
            currentLabel.BringToFront();
            pnlAttributes.Enabled = true;
            // The editor handlers are subscribed only through these -= / += pairs, so each pair
            // keeps exactly one subscription while preventing the sync itself from rebuilding the
            // font, text or size of the label.
            txtTagValue.TextChanged -= txtTagValue_TextChanged;
            txtTagValue.Text = currentLabel.Text;
            txtTagValue.TextChanged += txtTagValue_TextChanged;
            // A null Tag marks a custom label whose text may be edited; system-field labels keep
            // their placeholder text.
            if (currentLabel.Tag == null)
            {
                txtTagValue.Enabled = true;
                labLabelType.Text = "自定义标签：";
            }
            else
            {
                txtTagValue.Enabled = false;
                labLabelType.Text = "系统标签：";
            }
            // This SelectedValue is the font family name, matching the ValueMember set in init.
            cmbFont.SelectedIndexChanged -= cmbFont_SelectedIndexChanged;
            cmbFont.SelectedValue = currentLabel.Font.FontFamily.Name;
            cmbFont.SelectedIndexChanged += cmbFont_SelectedIndexChanged;
            txtFontSize.TextChanged -= txtFontSize_TextChanged;
            txtFontSize.Text = currentLabel.Font.Size.ToString();
            txtFontSize.TextChanged += txtFontSize_TextChanged;
            chkBold.CheckedChanged -= chkBold_CheckedChanged;
            chkBold.Checked = currentLabel.Font.Bold;
            chkBold.CheckedChanged += chkBold_CheckedChanged;
            // chkItalic shares chkBold's handler, which reads both boxes, so this pair detaches
            // and reattaches the same method on the italic box.
            chkItalic.CheckedChanged -= chkBold_CheckedChanged;
            chkItalic.Checked = currentLabel.Font.Italic;
            chkItalic.CheckedChanged += chkBold_CheckedChanged;
            labLocation.Text = string.Format((string)labLocation.Tag, Math.Floor(DPIUtil.PxToCM(currentLabel.Left - picBackgound.Left) * 10), Math.Round(DPIUtil.PxToCM(currentLabel.Top - picBackgound.Top) * 10));
            txtLabelWidth.TextChanged -= txtLabelWidth_TextChanged;
            txtLabelHeight.TextChanged -= txtLabelHeight_TextChanged;
            // Zero in both size boxes means automatic sizing; otherwise the size is shown in whole
            // millimetres, floored.
            if (currentLabel.AutoSize)
            {
                txtLabelWidth.Text = "0";
                txtLabelHeight.Text = "0";
            }
            else
            {
                txtLabelWidth.Text = Math.Floor(DPIUtil.PxToCM(currentLabel.Width) * 10).ToString();
                txtLabelHeight.Text = Math.Floor(DPIUtil.PxToCM(currentLabel.Height) * 10).ToString();
            }
            txtLabelWidth.TextChanged += txtLabelWidth_TextChanged;
            txtLabelHeight.TextChanged += txtLabelHeight_TextChanged;
        }

        /// <summary>
        /// Ends a label drag; pnlBody_MouseUp does the same when the button is released over the
        /// panel.
        /// </summary>
        private void labLable_MouseUp(object sender, MouseEventArgs e)
        {
            mousedown1 = false;
        }

        private void pnlBody_MouseUp(object sender, MouseEventArgs e)
        {
            mousedown1 = false;
        }

        private void labLable_MouseMove(object sender, MouseEventArgs e)
        {
            MouseLable(e);
        }

        /// <summary>
        /// A fast drag can leave the label before MouseMove fires again; this places the label so
        /// the original press offset sits under the pointer, using pnlBody client coordinates, and
        /// only if the new top-left is strictly inside the picture.
        /// </summary>
        private void labLabel_MouseLeave(object sender, EventArgs e)
        {
            if (mousedown1 && currentLabel != null)
            {
                Point p = pnlBody.PointToClient(MousePosition);
                Utility.WriteLine("labLable_MouseLeave:x=" + p.X + ",y=" + p.Y);
                // Example: pointer at (120, 80) in pnlBody, pressed at (5, 4) inside the label,
                // gives a new top-left of (115, 76).
                Point p2 = new Point(p.X - mousePoint.X, p.Y - mousePoint.Y);
                if (p2.X > picBackgound.Left && p2.X < picBackgound.Width + picBackgound.Left
                  && p2.Y > picBackgound.Top && p2.Y < picBackgound.Height + picBackgound.Top
                  )
                {
                    currentLabel.Location = p2;
                    labLocation.Text = string.Format((string)labLocation.Tag, Math.Floor(DPIUtil.PxToCM(currentLabel.Left - picBackgound.Left) * 10), Math.Round(DPIUtil.PxToCM(currentLabel.Top - picBackgound.Top) * 10));
                }
            }
        }

        /// <summary>
        /// e is relative to the label, so e minus mousePoint is the movement since the label was
        /// last placed under the cursor; mousePoint is not updated because the label moves with the
        /// pointer. Example: pressed at (5, 5), now at (8, 6), so the label shifts by (+3, +1).
        /// </summary>
        private void MouseLable(MouseEventArgs e)
        {
            if (mousedown1 && currentLabel != null)
            {
                int moveX = e.X - mousePoint.X;
                int moveY = e.Y - mousePoint.Y;
                //位置加偏移
                Point p = new Point(currentLabel.Location.X + moveX, currentLabel.Location.Y + moveY);
                // Only the top-left corner is tested, strictly inside the picture's rectangle in
                // pnlBody coordinates; a move that fails the test is ignored and the label stays
                // where it was.
                if (p.X > picBackgound.Left && p.X < picBackgound.Width + picBackgound.Left
                  && p.Y > picBackgound.Top && p.Y < picBackgound.Height + picBackgound.Top
                  )
                {
                    currentLabel.Location = p;
                    labLocation.Text = string.Format((string)labLocation.Tag, Math.Floor(DPIUtil.PxToCM(currentLabel.Left - picBackgound.Left) * 10), Math.Round(DPIUtil.PxToCM(currentLabel.Top - picBackgound.Top) * 10));
                }
            }
        }

        /// <summary>
        /// Draws a dashed blue outline over the whole client area of each placed label, on top of
        /// its normal painting, so even an empty label has visible bounds.
        /// </summary>
        private void labLabel_Paint(object sender, PaintEventArgs e)
        {
            Label label = sender as Label;
            Rectangle rect = new Rectangle(0, 0, label.Width, label.Height);
            ControlPaint.DrawBorder(e.Graphics, rect,
                Color.Blue, ButtonBorderStyle.Dashed);
        }

        private void pnlBody_Click(object sender, EventArgs e)
        {
            clearSelected();
        }

        private void pnlBody_DragEnter(object sender, DragEventArgs e)
        {
            Utility.WriteLine("pnlBody_DragEnter");
        }

        /// <summary>
        /// Shared by all three field lists. Their items are ExpressLabel objects from
        /// ExpressMessage, so the floating label shows the field value in brackets and carries the
        /// field itself in Tag, which later makes the dropped label a system label.
        /// </summary>
        private void lstReceiverSet_MouseDown(object sender, MouseEventArgs e)
        {
            mousedown2 = true;
            ListBox lstSource = (ListBox)sender;
            labDropLabel.Text = string.Format("[{0}]", ((ExpressLabel)lstSource.SelectedItem).Value);
            labDropLabel.Tag = (ExpressLabel)lstSource.SelectedItem;
        }

        /// <summary>
        /// Moves the floating label, which is a child of the form, so list-relative pointer
        /// coordinates are shifted by the list's and pnlLabelList's offsets and the label is
        /// centred horizontally on the pointer.
        /// </summary>
        private void lstReceiverSet_MouseMove(object sender, MouseEventArgs e)
        {
            if (mousedown2)
            {
                labDropLabel.Visible = true;
                ListBox lstSource = (ListBox)sender;
                labDropLabel.Location = new Point(pnlLabelList.Left + lstSource.Left + e.X - labDropLabel.Width / 2, pnlLabelList.Top + lstSource.Top + e.Y);
            }
        }

        /// <summary>
        /// Ends a field drag. The drop point is converted to pnlBody coordinates, subtracting
        /// pnlCanvas.Top as well because pnlBody sits inside pnlCanvas, and it is accepted only
        /// within 0 to the picture's width and height.
        /// </summary>
        private void lstReceiverSet_MouseUp(object sender, MouseEventArgs e)
        {
            mousedown2 = false;
            labDropLabel.Visible = false;
            ListBox lstSource = (ListBox)sender;
            Point location = new Point(labDropLabel.Left - pnlBody.Left, labDropLabel.Top - pnlBody.Top - pnlCanvas.Top);
            if (location.X >= 0 && location.Y >= 0)
            {
                if (location.X <= picBackgound.Width && location.Y <= picBackgound.Height)
                {//放到画布里
                    Size size = new Size(0, 0);
                    ExpressLabel tag = labDropLabel.Tag as ExpressLabel;
                    // Fields whose Name ends in "Address" get a fixed 300 x 60 pixel box; every
                    // other field gets a zero size, which AddLabel turns into automatic sizing.
                    if (tag != null && tag.Name.EndsWith("Address"))
                    {
                        size.Width = 300;
                        size.Height = 60;
                    }
                    AddLabel(labDropLabel.Text, new Font("宋体", 12), false, false, location, size, labDropLabel.Tag);
                }
            }
        }

        #region 快递单样式
        /// <summary>
        /// Copies the current label into the attribute dialog and applies the dialog's values back
        /// on OK; without a selection it only shows a message.
        /// </summary>
        private void btnLabelAttr_Click(object sender, EventArgs e)
        {
            if (currentLabel != null)
            {
                DlgLabelAttr d = new DlgLabelAttr();
                d.Font = currentLabel.Font;
                d.Value = currentLabel.Text;
                d.IsCodebar = currentLabel.IsAccessible;
                // System labels open read-only. The single-line option is passed only for fields
                // whose Name starts with "OrderWareExplain" and otherwise keeps the dialog's
                // default.
                d.ReadOnly = (currentLabel.Tag != null);
                //是否是收货地址
                if (currentLabel.Tag != null)
                {
                    ExpressLabel tag = currentLabel.Tag as ExpressLabel;
                    if (tag.Name.StartsWith("OrderWareExplain"))
                    {
                        d.IsSingleLine = "IsSingleLine".Equals(currentLabel.AccessibleDescription);
                    }
                }

                //自定义标签则显示尺寸
                if (!currentLabel.AutoSize)
                {
                    // Fixed-size labels report their size in millimetres: three pixels are added
                    // before conversion and the result is floored. Example: if Width + 3 converts
                    // to 4.56 cm, the dialog gets 45.
                    d.LabelWidth = (int)Math.Floor(DPIUtil.PxToCM(currentLabel.Width + 3) * 10);
                    d.LabelHeight = (int)Math.Floor(DPIUtil.PxToCM(currentLabel.Height + 3) * 10);
                }
                if (d.ShowDialog(this).Equals(DialogResult.OK))
                {
                    currentLabel.Font = d.Font;
                    currentLabel.Text = d.Value;
                    currentLabel.IsAccessible = d.IsCodebar;
                    if (d.IsSingleLine.HasValue && d.IsSingleLine.Value)
                    {
                        currentLabel.AccessibleDescription = "IsSingleLine";
                    }
                    else
                    {
                        currentLabel.AccessibleDescription = null;
                    }
                    //自定义标签读取宽度
                    txtLabelWidth.Text = d.LabelWidth.ToString();
                    // While subscribed, these two assignments also run the size-box handlers
                    // against the current label before the explicit sizing below; a width of zero
                    // or less switches back to automatic sizing.
                    txtLabelHeight.Text = d.LabelHeight.ToString();
                    if (d.LabelWidth > 0)
                    {
                        currentLabel.AutoSize = false;
                        currentLabel.Width = DPIUtil.CMToPx(d.LabelWidth / 10.0f);
                        currentLabel.Height = DPIUtil.CMToPx(d.LabelHeight / 10.0f);
                    }
                    else
                    {
                        currentLabel.AutoSize = true;
                    }
                }
            }
            else
            {
                MessageBox.Show("请在设计区选择要编辑的标签");
            }
        }

        /// <summary>
        /// Creates a custom label (null tag) from the dialog's values, placed at the centre of the
        /// picture. The millimetre sizes are divided by 10 to get centimetres, so a width of 0
        /// gives size 0 and AddLabel keeps automatic sizing.
        /// </summary>
        private void btnAddLabel_Click(object sender, EventArgs e)
        {
            DlgLabelAttr d = new DlgLabelAttr();
            if (d.ShowDialog(this).Equals(DialogResult.OK))
            {
                int width = DPIUtil.CMToPx(d.LabelWidth / 10.0f);
                int height = DPIUtil.CMToPx(d.LabelHeight / 10.0f);
                AddLabel(d.Value, d.Font, d.IsCodebar, false, new Point(picBackgound.Left + picBackgound.Width / 2, picBackgound.Top + picBackgound.Height / 2), new Size(width, height), null);
            }
        }

        /// <summary>
        /// Removing the control is enough to drop the label from the next save, because
        /// BuildContent reads only the labels present in pnlBody.
        /// </summary>
        private void btnDelLabel_Click(object sender, EventArgs e)
        {
            if (currentLabel != null)
            {
                pnlBody.Controls.Remove(currentLabel);
                clearSelected();
            }
            else
            {
                MessageBox.Show("请在设计区选择要删除的标签");
            }
        }

        /// <summary>
        /// Builds, shows and selects a label inside pnlBody; Load, field drops and btnAddLabel all
        /// create labels through it. The Tag, IsAccessible and AccessibleDescription values set
        /// here are the ones BuildContent reads back.
        /// </summary>
        private Label AddLabel(string text, Font font, bool isCodebar, bool isSingleLine, Point location, Size size, object tag)
        {
            Label newLabel = new Label();
            newLabel.AutoSize = true;
            newLabel.BackColor = Color.White;
            newLabel.Font = font;
            newLabel.Location = location;
            // A positive width switches to a fixed size, and the height is then used as given;
            // with width 0 the label sizes itself and the given height is ignored.
            if (size.Width > 0)
            {
                newLabel.AutoSize = false;
                newLabel.Size = size;
            }
            newLabel.Text = text;
            if (tag != null)
            {
                newLabel.Tag = tag;
            }
            //用于区分一类文本
            newLabel.IsAccessible = isCodebar;
            newLabel.AccessibleDescription = isSingleLine ? "IsSingleLine" : null;

            newLabel.Padding = new Padding(3);
            newLabel.Cursor = Cursors.SizeAll;
            pnlBody.Controls.Add(newLabel);
            // Index 0 puts the label at the top of pnlBody's z-order, above the background picture
            // and above earlier labels.
            pnlBody.Controls.SetChildIndex(newLabel, 0);
            SetLabelEvent(newLabel);
            clearSelected();
            // The label becomes current without SetCurrentLable, so it is not highlighted and the
            // attribute panel stays as clearSelected left it.
            this.ActiveControl = newLabel;
            currentLabel = newLabel;
            return newLabel;
        }
        #endregion

        /// <summary>
        /// Wired to txtWidth's Leave event, so it runs when focus leaves the box. Empty text or
        /// text of 10 or more characters only returns focus to the box. Otherwise the text must be
        /// an unsigned decimal and lie within 1 to 50 cm. Example: "21.5" resizes the picture to
        /// CMToPx(21.5).
        /// </summary>
        private void txtWidth_TextChanged(object sender, EventArgs e)
        {
            if (txtWidth.Text.Length <= 0 || txtWidth.Text.Length >= 10)
            {
                txtWidth.Focus();
                return;
            }
            Regex regex = new Regex("^([+]?)\\d*\\.?\\d+$");
            if (!regex.IsMatch(txtWidth.Text))
            {
                MessageBox.Show("宽度格式错误");
                txtWidth.Focus();
            }
            else
            {
                float w = (float)Utility.ParseDouble(txtWidth.Text);
                if (w < 1 || w > 50)
                {
                    MessageBox.Show("宽度要介于1-50cm之间");
                    txtWidth.Focus();
                }
                else
                {
                    picBackgound.Width = DPIUtil.CMToPx(w);
                }
            }
        }

        /// <summary>
        /// Mirrors txtWidth_TextChanged for the height: it is wired to Leave, accepts 1 to 9
        /// characters of unsigned decimal text, allows 1 to 50 cm, and then resizes the picture's
        /// height.
        /// </summary>
        private void txtHeight_TextChanged(object sender, EventArgs e)
        {
            if (txtHeight.Text.Length <= 0 || txtHeight.Text.Length >= 10)
            {
                txtHeight.Focus();
                return;
            }
            Regex regex = new Regex("^([+]?)\\d*\\.?\\d+$");
            if (!regex.IsMatch(txtHeight.Text))
            {
                MessageBox.Show("高度格式错误");
                txtHeight.Focus();
            }
            else
            {
                float h = (float)Utility.ParseDouble(txtHeight.Text);
                if (h < 1 || h > 50)
                {
                    MessageBox.Show("高度要介于1-50cm之间");
                    txtHeight.Focus();
                }
                else
                {
                    picBackgound.Height = DPIUtil.CMToPx(h);
                }
            }
        }


        /// <summary>
        /// Chooses by position: the last entry imports a local file, the next to last opens the
        /// online picker, and any other entry loads a template background from the URL stored as
        /// its value.
        /// </summary>
        private void cmbForms_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbForms.SelectedIndex == cmbForms.Items.Count - 1)
            {//本地添加背景  
                if (openFileDialog1.ShowDialog(this).Equals(DialogResult.OK))
                {
                    FileInfo fi = new FileInfo(openFileDialog1.FileName);
                    // Files larger than 1,048,576 bytes are refused before any reading, leaving
                    // the current background and bgData unchanged.
                    if (fi.Length > 1024 * 1024)
                    {
                        MessageBox.Show("图片文件须小于1MB，请选择经过压缩处理的图片");
                        return;
                    }
                    localPic = openFileDialog1.FileName;
                    FileStream fs = new FileStream(localPic, FileMode.Open);
                    bgData = new byte[fs.Length];
                    fs.Read(bgData, 0, bgData.Length);
                    fs.Close();
                    picBackgound.BackgroundImage = Image.FromStream(new MemoryStream(bgData));
                    bgChanged = true;
                }
            }
            else if (cmbForms.SelectedIndex == cmbForms.Items.Count - 2)
            {//下载图片
                // The picker returns a local file path, which is read into bgData just like an
                // imported file.
                DlgSelectExpressBg d = new DlgSelectExpressBg();
                if (d.ShowDialog(this).Equals(DialogResult.OK))
                {
                    FileStream fs = new FileStream(d.BackgroundPic, FileMode.Open);
                    bgData = new byte[fs.Length];
                    fs.Read(bgData, 0, bgData.Length);
                    fs.Close();
                    picBackgound.BackgroundImage = Image.FromStream(new MemoryStream(bgData));
                    bgChanged = true;
                }
            }
            else
            {
                // bgChanged is set as soon as the download starts, not when it finishes; if the
                // download fails, bgData keeps its earlier bytes.
                LoadImage(cmbForms.SelectedValue.ToString());
                bgChanged = true;
            }
        }

        /// <summary>
        /// Validates, rebuilds the XML content from the labels on screen, and either creates or
        /// modifies the template. Image bytes are sent only for a new template or after the
        /// background changed; otherwise an empty string is sent.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (CheckData())
            {
                template.Name = txtName.Text;
                ExpressTemplateContent content = BuildContent();
                template.Content = content.ToXmlString();
                template.OrganId = Utility.Ticket.OrganId;
                string base64Data = string.Empty;
                if (bgChanged || template.TemplateId <= 0)
                {
                    base64Data = EncodeBackgroundImg();
                }
                // A TemplateId of zero or less marks a template the server has not stored yet; a
                // successful create gives it a positive id, so later saves go through modify.
                if (!(template.TemplateId > 0))
                {//新增
                    AddTemplate(base64Data);
                }
                else
                {
                    SaveTemplate(base64Data);
                }
            }
        }

        /// <summary>
        /// Checks only the name and the format of the width and height text; the 1 to 50 cm range
        /// is enforced when those boxes lose focus, not here.
        /// </summary>
        private bool CheckData()
        {
            if (!(txtName.Text.Length > 0))
            {
                MessageBox.Show("请填写模板名称");
                txtName.Focus();
                return false;
            }
            //检查高度与宽度
            if (txtWidth.Text.Length <= 0 || txtWidth.Text.Length >= 10)
            {
                MessageBox.Show("宽度格式错误，请重输");
                txtWidth.Focus();
                txtWidth.SelectAll();
                return false;
            }
            // The pattern is looked up by key in FormatTextBox's shared pattern table and is used
            // for both width and height.
            Regex regex = new Regex(FormatTextBox.matchExpSet["num+"]);
            if (!regex.IsMatch(txtWidth.Text))
            {
                MessageBox.Show("宽度格式错误，请重输");
                txtWidth.Focus();
                txtWidth.SelectAll();
                return false;
            }
            if (txtHeight.Text.Length <= 0 || txtHeight.Text.Length >= 10)
            {
                MessageBox.Show("高度格式错误，请重输");
                txtHeight.Focus();
                txtHeight.SelectAll();
                return false;
            }
            if (!regex.IsMatch(txtHeight.Text))
            {
                MessageBox.Show("高度格式错误，请重输");
                txtHeight.Focus();
                txtHeight.SelectAll();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns an empty string when no background bytes were ever loaded, which is the value
        /// the request sends as "no image".
        /// </summary>
        private string EncodeBackgroundImg()
        {
            if (bgData == null)
            {
                return string.Empty;
            }
            else
            {
                string base64Data = Convert.ToBase64String(bgData);
                return base64Data;
            }
        }



        /// <summary>
        /// Builds the saved content from the current screen state. The label list follows pnlBody's
        /// control order, which is the z-order set by SetChildIndex. Width and height are parsed
        /// directly, so CheckData must pass first, as it does in btnSave_Click.
        /// </summary>
        private ExpressTemplateContent BuildContent()
        {
            ExpressTemplateContent content = new ExpressTemplateContent();

            content.Width = float.Parse(txtWidth.Text);
            content.Height = float.Parse(txtHeight.Text);
            content.LabelSet = new List<ExpressLabel>();
            // Only exact-type Label controls count; the background PictureBox is skipped.
            foreach (Control c in pnlBody.Controls)
            {
                if (c.GetType().Equals(typeof(Label)))
                {
                    Label l = c as Label;
                    ExpressLabel label = new ExpressLabel();
                    label.Text = l.Text;
                    if (l.Tag != null)
                    {
                        ExpressLabel l2 = l.Tag as ExpressLabel;
                        label.Name = l2.Name;
                        label.Value = l2.Value;
                    }

                    label.Font = l.Font;
                    label.X = DPIUtil.PxToCM(l.Left - picBackgound.Left);
                    //左边距太小时
                    if (label.X < 0)
                    {
                        // Positions are measured from the picture's top-left corner, and a label
                        // placed left of or above the picture is stored at 0 instead of a negative
                        // coordinate.
                        label.X = 0;
                    }
                    label.Y = DPIUtil.PxToCM(l.Top - picBackgound.Top);
                    if (label.Y < 0)
                    {
                        label.Y = 0;
                    }
                    // Self-sizing labels leave Width and Height unset in the saved label; on
                    // reload they come back as zero, so AddLabel keeps automatic sizing.
                    if (!l.AutoSize)
                    {
                        label.Width = DPIUtil.PxToCM(l.Width);
                        label.Height = DPIUtil.PxToCM(l.Height);
                    }
                    label.IsCodebar = l.IsAccessible;
                    label.IsSingleLine = "IsSingleLine".Equals(l.AccessibleDescription);
                    content.LabelSet.Add(label);
                }
            }
            return content;
        }

        #region 保存/新增
        /// <summary>
        /// Starts the create request; a click while the worker is busy is ignored. The array order
        /// is fixed: DoWork sends the elements as param1 to param4 in this order.
        /// </summary>
        private void AddTemplate(string base64Data)
        {
            if ((requestAddWorker != null) && requestAddWorker.IsBusy)
            {
                return;
            }
            Utility.ShowWait(this, null);
            if (requestAddWorker == null)
            {
                requestAddWorker = new BackgroundWorker();
                requestAddWorker.DoWork += requestAddWorker_DoWork;
                requestAddWorker.RunWorkerCompleted += requestAddWorker_RunWorkerCompleted;
            }
            object[] paramlist = new object[]
            {
                template.Name,
                template.Note,
                template.Content,
                base64Data
            };
            requestAddWorker.RunWorkerAsync(paramlist);
        }

        private BackgroundWorker requestAddWorker = null;

        /// <summary>
        /// Runs on a worker thread: it posts the form fields for the CreateTemplate action to the
        /// server address and hands the body and HTTP status to the completion handler.
        /// </summary>
        private void requestAddWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            object[] paramlist = e.Argument as object[];
            MyWebClient client = new MyWebClient();
            client.Encoding = System.Text.Encoding.UTF8;
            System.Collections.Specialized.NameValueCollection nc = new System.Collections.Specialized.NameValueCollection();
            nc.Add("service", "ExpressService");
            nc.Add("action", "CreateTemplate");
            nc.Add("param1", paramlist[0].ToString());
            nc.Add("param2", paramlist[1].ToString());
            nc.Add("param3", paramlist[2].ToString());
            nc.Add("param4", paramlist[3].ToString());
            ResponseResult rr = new ResponseResult();
            rr.Text = client.Post(Utility.GetHttpServerAddress(), nc);
            rr.Status = client.StatusCode;
            client = null;
            e.Result = rr;
        }

        /// <summary>
        /// Returns at once if the form was closed while the request was running. On HTTP 200 with
        /// no error parsed from the body, the body is read as lines: the first is the new id and
        /// the second the stored background. Example: "57\n&lt;bg&gt;" gives TemplateId 57. Adding
        /// the template to the cache makes it appear in later background lists.
        /// </summary>
        private void requestAddWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (IsDisposed) return;
            ResponseResult res = e.Result as ResponseResult;
            Utility.CancelWait(this);
            ResponseError er = null;
            if (res.Status.Equals(HttpStatusCode.OK))
            {
                er = Utility.ParseError(res.Text);
                if (er == null)
                {
                    string[] temp = res.Text.Split(new string[] { "\n" }, StringSplitOptions.None);
                    template.TemplateId = int.Parse(temp[0]);
                    template.Background = temp[1];
                    template.OrganId = Utility.Ticket.OrganId;
                    template.CreateDate = AppCache.SystemTime;
                    AppCache.ExpressTemplateList.Add(template);
                    MessageBox.Show("保存成功");
                    SaveSuccess = true;
                    bgChanged = false;
                }
                else
                {
                    Utility.ShowError(er);
                }
            }
            else
            {
                Utility.ShowError(Utility.ParseError(res.Status));
            }
        }

        /// <summary>
        /// Starts the modify request; a click while the worker is busy is ignored. The template id
        /// is param1, ahead of the same four values the create request sends.
        /// </summary>
        private void SaveTemplate(string base64Data)
        {
            if ((requestModifyWorker != null) && requestModifyWorker.IsBusy)
            {
                return;
            }
            Utility.ShowWait(this, null);
            if (requestModifyWorker == null)
            {
                requestModifyWorker = new BackgroundWorker();
                requestModifyWorker.DoWork += requestModifyWorker_DoWork;
                requestModifyWorker.RunWorkerCompleted += requestModifyWorker_RunWorkerCompleted;
            }
            object[] paramlist = new object[]
            {
                template.TemplateId,
                template.Name,
                template.Note,
                template.Content,
                base64Data
            };
            requestModifyWorker.RunWorkerAsync(paramlist);
        }
        private BackgroundWorker requestModifyWorker = null;

        /// <summary>
        /// Same as the create worker, but with the ModifyTemplate action and five parameters.
        /// </summary>
        private void requestModifyWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            object[] paramlist = e.Argument as object[];
            MyWebClient client = new MyWebClient();
            client.Encoding = System.Text.Encoding.UTF8;
            System.Collections.Specialized.NameValueCollection nc = new System.Collections.Specialized.NameValueCollection();
            nc.Add("service", "ExpressService");
            nc.Add("action", "ModifyTemplate");
            nc.Add("param1", paramlist[0].ToString());
            nc.Add("param2", paramlist[1].ToString());
            nc.Add("param3", paramlist[2].ToString());
            nc.Add("param4", paramlist[3].ToString());
            nc.Add("param5", paramlist[4].ToString());
            ResponseResult rr = new ResponseResult();
            rr.Text = client.Post(Utility.GetHttpServerAddress(), nc);
            rr.Status = client.StatusCode;
            client = null;
            e.Result = rr;
        }

        /// <summary>
        /// On success only the flags change, because the server does not return new values for an
        /// existing template and the local template was already updated before the request.
        /// </summary>
        private void requestModifyWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (IsDisposed) return;
            ResponseResult res = e.Result as ResponseResult;
            Utility.CancelWait(this);
            ResponseError er = null;
            if (res.Status.Equals(HttpStatusCode.OK))
            {
                er = Utility.ParseError(res.Text);
                if (er == null)
                {
                    MessageBox.Show("保存成功");
                    SaveSuccess = true;
                    bgChanged = false;
                }
                else
                {
                    Utility.ShowError(er);
                }
            }
            else
            {
                Utility.ShowError(Utility.ParseError(res.Status));
            }
        }
        #endregion

        private void btnPrint_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Closes the form with OK whether or not anything was saved; the caller tells the two
        /// apart by SaveSuccess.
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Opens one of two help pages depending on the TopOnlineApp setting.
        /// </summary>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            if (Settings.Default.TopOnlineApp)
            {
                Utility.ProcessStart("http://bangpai.taobao.com/group/thread/14548309-265350098.htm");
            }
            else
            {
                Utility.ProcessStart(Settings.Default.HelpURL + "express_template.htm");
            }
        }

        /// <summary>
        /// Acts only when a label is selected and the box passes FormatTextBox's Validate(false);
        /// empty or invalid text leaves the label unchanged.
        /// </summary>
        private void txtLabelWidth_TextChanged(object sender, EventArgs e)
        {
            if (currentLabel != null && txtLabelWidth.Text.Trim().Length > 0 && txtLabelWidth.Validate(false))
            {
                TxtLabelWidthChanged();
            }
        }

        /// <summary>
        /// A width of zero switches the label to automatic size and mirrors 0 into the height box,
        /// with its handler detached so the two handlers do not call each other. A positive width
        /// fixes the size; if the height box is invalid or zero, a height is first derived from the
        /// current pixel height.
        /// </summary>
        private void TxtLabelWidthChanged()
        {
            if (!(Int32.Parse(txtLabelWidth.Text) > 0))
            {
                //取消自动调整尺寸
                txtLabelHeight.TextChanged -= txtLabelHeight_TextChanged;
                txtLabelHeight.Text = "0";
                txtLabelHeight.TextChanged += txtLabelHeight_TextChanged;
                currentLabel.AutoSize = true;
            }
            else
            {
                // Example of the derived height: if Height + 3 pixels converts to 1.84 cm, the box
                // shows 18 and the label height becomes CMToPx(1.8).
                if (!txtLabelHeight.Validate(false) || Int32.Parse(txtLabelHeight.Text) <= 0)
                {
                    txtLabelHeight.Text = Math.Floor(DPIUtil.PxToCM((currentLabel.Height + 3)) * 10).ToString();
                    currentLabel.Height = DPIUtil.CMToPx(Int16.Parse(txtLabelHeight.Text) / 10.0f);
                }
                currentLabel.AutoSize = false;
                currentLabel.Width = DPIUtil.CMToPx(Int16.Parse(txtLabelWidth.Text) / 10.0f);
            }
        }

        private void txtLabelWidth_Leave(object sender, EventArgs e)
        {
            txtLabelWidth.Validate();
        }

        /// <summary>
        /// Same gate as the width box: a selected label and text that passes Validate(false).
        /// </summary>
        private void txtLabelHeight_TextChanged(object sender, EventArgs e)
        {
            if (currentLabel != null && txtLabelHeight.Text.Trim().Length > 0 && txtLabelHeight.Validate(false))
            {
                TxtLabelHeightChanged();
            }
        }

        /// <summary>
        /// Mirror of TxtLabelWidthChanged: a zero height returns to automatic sizing and shows 0 in
        /// the width box, and a positive height fixes the size, deriving a width from the current
        /// pixels if the width box is invalid or zero.
        /// </summary>
        private void TxtLabelHeightChanged()
        {
            if (!(int.Parse(txtLabelHeight.Text) > 0))
            {
                //取消自动调整尺寸
                txtLabelWidth.TextChanged -= txtLabelWidth_TextChanged;
                txtLabelWidth.Text = "0";
                txtLabelWidth.TextChanged += txtLabelWidth_TextChanged;
                currentLabel.AutoSize = true;
            }
            else
            {
                if (!txtLabelWidth.Validate(false) || Int32.Parse(txtLabelWidth.Text) <= 0)
                {
                    txtLabelWidth.Text = Math.Floor(DPIUtil.PxToCM((currentLabel.Width + 3)) * 10).ToString();
                    currentLabel.Width = DPIUtil.CMToPx(Int16.Parse(txtLabelWidth.Text) / 10.0f);
                }
                currentLabel.AutoSize = false;
                currentLabel.Height = DPIUtil.CMToPx(Int16.Parse(txtLabelHeight.Text) / 10.0f);
            }
        }

        private void txtLabelHeight_Leave(object sender, EventArgs e)
        {
            txtLabelHeight.Validate();
        }

        /// <summary>
        /// Live edit of the label text; it is subscribed only while a label is selected and not
        /// during the programmatic syncs.
        /// </summary>
        private void txtTagValue_TextChanged(object sender, EventArgs e)
        {
            if (currentLabel != null)
            {
                currentLabel.Text = txtTagValue.Text;
            }
        }

        /// <summary>
        /// Rebuilds the current label's font from the family, size and style controls. A size that
        /// fails validation is reset to 12 first, and sizes above 50 or at or below 0 only show a
        /// message.
        /// </summary>
        private void cmbFont_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (currentLabel != null && cmbFont.SelectedItem != null)
            {
                if (!txtFontSize.Validate(false))
                {
                    txtFontSize.Text = "12";
                }
                if (float.Parse(txtFontSize.Text) > 50 || float.Parse(txtFontSize.Text) <= 0)
                {
                    MessageBox.Show("字号错误，要介于1-50之间");
                    txtFontSize.Focus();
                    txtFontSize.SelectAll();
                }
                else
                {
                    currentLabel.Font = BuildFont(cmbFont.SelectedValue.ToString(), float.Parse(txtFontSize.Text), chkBold.Checked, chkItalic.Checked);
                }
            }
        }

        /// <summary>
        /// Combines the two flags into one FontStyle: both set gives Bold | Italic, one set gives
        /// just that style, and neither gives Regular. The charset byte matches the designer's own
        /// fonts.
        /// </summary>
        private Font BuildFont(string familyName, float size, bool bold, bool italic)
        {
            FontStyle fs = FontStyle.Regular;
            if (bold && italic)
            {
                fs = FontStyle.Bold | FontStyle.Italic;
            }
            else
            {
                if (bold)
                {
                    fs = FontStyle.Bold;
                }
                if (italic)
                {
                    fs = FontStyle.Italic;
                }
            }
            return new Font(familyName, size, fs, GraphicsUnit.Point, (byte)134);
        }

        /// <summary>
        /// Applies a typed size at once when it validates and is within the allowed range;
        /// otherwise it shows the same message as the font handler.
        /// </summary>
        private void txtFontSize_TextChanged(object sender, EventArgs e)
        {
            if (currentLabel != null && txtFontSize.Validate(false))
            {
                if (float.Parse(txtFontSize.Text) > 50 || float.Parse(txtFontSize.Text) <= 0)
                {
                    MessageBox.Show("字号错误，要介于1-50之间");
                    txtFontSize.Focus();
                    txtFontSize.SelectAll();
                }
                else
                {
                    currentLabel.Font = BuildFont(cmbFont.SelectedValue.ToString(), float.Parse(txtFontSize.Text), chkBold.Checked, chkItalic.Checked);
                }
            }
        }

        /// <summary>
        /// Serves both the bold and the italic box; it reads both boxes, so either change produces
        /// the full combined style.
        /// </summary>
        private void chkBold_CheckedChanged(object sender, EventArgs e)
        {
            if (currentLabel != null && txtFontSize.Validate(false))
            {
                if (!txtFontSize.Validate(false))
                {
                    txtFontSize.Text = "12";
                }
                if (float.Parse(txtFontSize.Text) > 50 || float.Parse(txtFontSize.Text) <= 0)
                {
                    MessageBox.Show("字号错误，要介于1-50之间");
                    txtFontSize.Focus();
                    txtFontSize.SelectAll();
                }
                else
                {
                    currentLabel.Font = BuildFont(cmbFont.SelectedValue.ToString(), float.Parse(txtFontSize.Text), chkBold.Checked, chkItalic.Checked);
                }
            }
        }

        /// <summary>
        /// Runs the full validation of the size box when focus leaves it, beyond the
        /// Validate(false) checks in the change handlers.
        /// </summary>
        private void txtFontSize_Leave(object sender, EventArgs e)
        {
            txtFontSize.Validate();
        }

        #region 窗体设计器生成的代码
        /// <summary>
        /// Disposes the components container if present, then lets the base Form release its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: pnlCanvas holds the rulers, the attribute panel and pnlBody, and
        /// pnlBody holds the background picture and later every placed label. The editor change
        /// handlers are not wired here; SetCurrentLable attaches them. txtWidth and txtHeight call
        /// their TextChanged handlers on Leave, and labLocation's Tag holds the format string used
        /// for the position readout.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlCanvas = new Panel();
            this.pnlAttributes = new Panel();
            this.panel2 = new Panel();
            this.chkItalic = new CheckBox();
            this.txtTagValue = new FormatTextBox();
            this.chkBold = new CheckBox();
            this.txtFontSize = new FormatTextBox();
            this.cmbFont = new ComboBox();
            this.labLabelType = new Label();
            this.label5 = new Label();
            this.label1 = new Label();
            this.label7 = new Label();
            this.label6 = new Label();
            this.panel3 = new Panel();
            this.txtLabelHeight = new FormatTextBox();
            this.txtLabelWidth = new FormatTextBox();
            this.label9 = new Label();
            this.labLocation = new Label();
            this.pnlBody = new Panel();
            this.picBackgound = new PictureBox();
            this.pnlLeftRuler = new Panel();
            this.layoutRuler2 = new LayoutRuler();
            this.pnlTopRuler = new Panel();
            this.panel1 = new Panel();
            this.layoutRuler1 = new LayoutRuler();
            this.pnlLabelList = new Panel();
            this.groupBox1 = new GroupBox();
            this.label4 = new Label();
            this.lstOrderSet = new ListBox();
            this.label3 = new Label();
            this.lstReceiverSet = new ListBox();
            this.label2 = new Label();
            this.lstSenderSet = new ListBox();
            this.labDropLabel = new Label();
            this.toolStrip1 = new ToolStrip();
            this.btnSave = new ToolStripButton();
            this.btnPrint = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.toolStripLabel5 = new ToolStripLabel();
            this.txtName = new ToolStripTextBox();
            this.labBackgroud = new ToolStripLabel();
            this.toolStripLabel2 = new ToolStripLabel();
            this.txtWidth = new ToolStripTextBox();
            this.toolStripLabel3 = new ToolStripLabel();
            this.txtHeight = new ToolStripTextBox();
            this.toolStripLabel4 = new ToolStripLabel();
            this.btnAddLabel = new ToolStripButton();
            this.btnDelLabel = new ToolStripButton();
            this.btnLabelAttr = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.btnBack = new ToolStripButton();
            this.btnHelp = new ToolStripButton();
            this.cmbForms = new ComboBox();
            this.openFileDialog1 = new OpenFileDialog();
            this.pnlCanvas.SuspendLayout();
            this.pnlAttributes.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.pnlBody.SuspendLayout();
            ((ISupportInitialize)(this.picBackgound)).BeginInit();
            this.pnlLeftRuler.SuspendLayout();
            this.pnlTopRuler.SuspendLayout();
            this.pnlLabelList.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCanvas
            // 
            this.pnlCanvas.AutoScroll = true;
            this.pnlCanvas.Controls.Add(this.pnlAttributes);
            this.pnlCanvas.Controls.Add(this.pnlBody);
            this.pnlCanvas.Controls.Add(this.pnlLeftRuler);
            this.pnlCanvas.Controls.Add(this.pnlTopRuler);
            this.pnlCanvas.Dock = DockStyle.Fill;
            this.pnlCanvas.Location = new Point(0, 55);
            this.pnlCanvas.Name = "pnlCanvas";
            this.pnlCanvas.Size = new Size(1223, 595);
            this.pnlCanvas.TabIndex = 0;
            // 
            // pnlAttributes
            // 
            this.pnlAttributes.BackColor = SystemColors.Control;
            this.pnlAttributes.Controls.Add(this.panel2);
            this.pnlAttributes.Controls.Add(this.panel3);
            this.pnlAttributes.Dock = DockStyle.Bottom;
            this.pnlAttributes.Location = new Point(20, 545);
            this.pnlAttributes.Name = "pnlAttributes";
            this.pnlAttributes.Size = new Size(1203, 50);
            this.pnlAttributes.TabIndex = 8;
            // 
            // panel2
            // 
            this.panel2.BorderStyle = BorderStyle.Fixed3D;
            this.panel2.Controls.Add(this.chkItalic);
            this.panel2.Controls.Add(this.txtTagValue);
            this.panel2.Controls.Add(this.chkBold);
            this.panel2.Controls.Add(this.txtFontSize);
            this.panel2.Controls.Add(this.cmbFont);
            this.panel2.Controls.Add(this.labLabelType);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.label7);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Location = new Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(681, 50);
            this.panel2.TabIndex = 19;
            // 
            // chkItalic
            // 
            this.chkItalic.AutoSize = true;
            this.chkItalic.Location = new Point(524, 16);
            this.chkItalic.Name = "chkItalic";
            this.chkItalic.Size = new Size(48, 16);
            this.chkItalic.TabIndex = 17;
            this.chkItalic.Text = "斜体";
            this.chkItalic.UseVisualStyleBackColor = true;
            // 
            // txtTagValue
            // 
            this.txtTagValue.BorderStyle = BorderStyle.FixedSingle;
            this.txtTagValue.Location = new Point(76, 14);
            this.txtTagValue.Match = "";
            this.txtTagValue.MatchMessage = "格式错误，请重输";
            this.txtTagValue.MustInput = true;
            this.txtTagValue.Name = "txtTagValue";
            this.txtTagValue.NoInputMessage = "请输入";
            this.txtTagValue.Size = new Size(116, 21);
            this.txtTagValue.TabIndex = 10;
            // 
            // chkBold
            // 
            this.chkBold.AutoSize = true;
            this.chkBold.Location = new Point(470, 16);
            this.chkBold.Name = "chkBold";
            this.chkBold.Size = new Size(48, 16);
            this.chkBold.TabIndex = 16;
            this.chkBold.Text = "粗体";
            this.chkBold.UseVisualStyleBackColor = true;
            // 
            // txtFontSize
            // 
            this.txtFontSize.BorderStyle = BorderStyle.FixedSingle;
            this.txtFontSize.Location = new Point(371, 14);
            this.txtFontSize.Match = "int+";
            this.txtFontSize.MatchMessage = "格式错误，请填写整数";
            this.txtFontSize.MustInput = true;
            this.txtFontSize.Name = "txtFontSize";
            this.txtFontSize.NoInputMessage = "请输入";
            this.txtFontSize.Size = new Size(24, 21);
            this.txtFontSize.TabIndex = 15;
            this.txtFontSize.Text = "10";
            this.txtFontSize.Leave += new EventHandler(this.txtFontSize_Leave);
            // 
            // cmbFont
            // 
            this.cmbFont.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbFont.FormattingEnabled = true;
            this.cmbFont.Location = new Point(242, 14);
            this.cmbFont.Name = "cmbFont";
            this.cmbFont.Size = new Size(74, 20);
            this.cmbFont.TabIndex = 13;
            // 
            // labLabelType
            // 
            this.labLabelType.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.labLabelType.Location = new Point(4, 18);
            this.labLabelType.Margin = new Padding(0);
            this.labLabelType.Name = "labLabelType";
            this.labLabelType.Size = new Size(78, 12);
            this.labLabelType.TabIndex = 11;
            this.labLabelType.Text = "系统标签：";
            this.labLabelType.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label5.Location = new Point(207, 18);
            this.label5.Name = "label5";
            this.label5.Size = new Size(41, 12);
            this.label5.TabIndex = 9;
            this.label5.Text = "字体：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(401, 17);
            this.label1.Name = "label1";
            this.label1.Size = new Size(17, 12);
            this.label1.TabIndex = 14;
            this.label1.Text = "pt";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label7.Location = new Point(336, 18);
            this.label7.Name = "label7";
            this.label7.Size = new Size(41, 12);
            this.label7.TabIndex = 12;
            this.label7.Text = "字号：";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label6.Location = new Point(435, 18);
            this.label6.Name = "label6";
            this.label6.Size = new Size(41, 12);
            this.label6.TabIndex = 8;
            this.label6.Text = "样式：";
            // 
            // panel3
            // 
            this.panel3.BackColor = Color.LightCyan;
            this.panel3.BorderStyle = BorderStyle.Fixed3D;
            this.panel3.Controls.Add(this.txtLabelHeight);
            this.panel3.Controls.Add(this.txtLabelWidth);
            this.panel3.Controls.Add(this.label9);
            this.panel3.Controls.Add(this.labLocation);
            this.panel3.Dock = DockStyle.Right;
            this.panel3.Location = new Point(681, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(522, 50);
            this.panel3.TabIndex = 20;
            this.panel3.Leave += new EventHandler(this.txtLabelHeight_Leave);
            // 
            // txtLabelHeight
            // 
            this.txtLabelHeight.BorderStyle = BorderStyle.FixedSingle;
            this.txtLabelHeight.Location = new Point(124, 12);
            this.txtLabelHeight.Match = "int+";
            this.txtLabelHeight.MatchMessage = "格式错误，请填写整数";
            this.txtLabelHeight.MustInput = true;
            this.txtLabelHeight.Name = "txtLabelHeight";
            this.txtLabelHeight.NoInputMessage = "请输入";
            this.txtLabelHeight.Size = new Size(33, 21);
            this.txtLabelHeight.TabIndex = 16;
            this.txtLabelHeight.Text = "0";
            this.txtLabelHeight.Leave += new EventHandler(this.txtLabelHeight_Leave);
            // 
            // txtLabelWidth
            // 
            this.txtLabelWidth.BorderStyle = BorderStyle.FixedSingle;
            this.txtLabelWidth.Location = new Point(76, 12);
            this.txtLabelWidth.Match = "int+";
            this.txtLabelWidth.MatchMessage = "格式错误，请填写整数";
            this.txtLabelWidth.MustInput = true;
            this.txtLabelWidth.Name = "txtLabelWidth";
            this.txtLabelWidth.NoInputMessage = "请输入";
            this.txtLabelWidth.Size = new Size(33, 21);
            this.txtLabelWidth.TabIndex = 15;
            this.txtLabelWidth.Text = "0";
            this.txtLabelWidth.Leave += new EventHandler(this.txtLabelWidth_Leave);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new Font("宋体", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.label9.ForeColor = Color.MediumBlue;
            this.label9.Location = new Point(11, 16);
            this.label9.Name = "label9";
            this.label9.Size = new Size(180, 12);
            this.label9.TabIndex = 8;
            this.label9.Text = "标签尺寸：     x      毫米";
            // 
            // labLocation
            // 
            this.labLocation.AutoSize = true;
            this.labLocation.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.labLocation.Location = new Point(201, 16);
            this.labLocation.Name = "labLocation";
            this.labLocation.Size = new Size(125, 12);
            this.labLocation.TabIndex = 8;
            this.labLocation.Tag = "位置：X={0},Y={1} 毫米";
            this.labLocation.Text = "位置：X=20,Y=35 毫米";
            // 
            // pnlBody
            // 
            this.pnlBody.AllowDrop = true;
            this.pnlBody.AutoScroll = true;
            this.pnlBody.BackColor = SystemColors.Control;
            this.pnlBody.BackgroundImageLayout = ImageLayout.None;
            this.pnlBody.BorderStyle = BorderStyle.Fixed3D;
            this.pnlBody.Controls.Add(this.picBackgound);
            this.pnlBody.Dock = DockStyle.Fill;
            this.pnlBody.Location = new Point(20, 20);
            this.pnlBody.Margin = new Padding(30);
            this.pnlBody.Name = "pnlBody";
            this.pnlBody.Size = new Size(1203, 575);
            this.pnlBody.TabIndex = 5;
            this.pnlBody.Click += new EventHandler(this.pnlBody_Click);
            this.pnlBody.MouseUp += new MouseEventHandler(this.pnlBody_MouseUp);
            this.pnlBody.DragEnter += new DragEventHandler(this.pnlBody_DragEnter);
            // 
            // picBackgound
            // 
            this.picBackgound.BackgroundImageLayout = ImageLayout.Stretch;
            this.picBackgound.Location = new Point(4, 4);
            this.picBackgound.Name = "picBackgound";
            this.picBackgound.Size = new Size(100, 100);
            this.picBackgound.TabIndex = 0;
            this.picBackgound.TabStop = false;
            this.picBackgound.Click += new EventHandler(this.picBackgound_Click);
            // 
            // pnlLeftRuler
            // 
            this.pnlLeftRuler.Controls.Add(this.layoutRuler2);
            this.pnlLeftRuler.Dock = DockStyle.Left;
            this.pnlLeftRuler.Location = new Point(0, 20);
            this.pnlLeftRuler.Name = "pnlLeftRuler";
            this.pnlLeftRuler.Padding = new Padding(2, 0, 0, 0);
            this.pnlLeftRuler.Size = new Size(20, 575);
            this.pnlLeftRuler.TabIndex = 4;
            // 
            // layoutRuler2
            // 
            this.layoutRuler2.BackColor = Color.White;
            this.layoutRuler2.BorderStyle = BorderStyle.Fixed3D;
            this.layoutRuler2.Dock = DockStyle.Left;
            this.layoutRuler2.Horizontal = false;
            this.layoutRuler2.Location = new Point(2, 0);
            this.layoutRuler2.Name = "layoutRuler2";
            this.layoutRuler2.Size = new Size(18, 575);
            this.layoutRuler2.StartMargin = 4;
            this.layoutRuler2.TabIndex = 0;
            // 
            // pnlTopRuler
            // 
            this.pnlTopRuler.BackColor = SystemColors.Control;
            this.pnlTopRuler.Controls.Add(this.panel1);
            this.pnlTopRuler.Controls.Add(this.layoutRuler1);
            this.pnlTopRuler.Dock = DockStyle.Top;
            this.pnlTopRuler.Location = new Point(0, 0);
            this.pnlTopRuler.Name = "pnlTopRuler";
            this.pnlTopRuler.Padding = new Padding(20, 2, 0, 0);
            this.pnlTopRuler.Size = new Size(1223, 20);
            this.pnlTopRuler.TabIndex = 3;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = BorderStyle.Fixed3D;
            this.panel1.Location = new Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(15, 15);
            this.panel1.TabIndex = 1;
            // 
            // layoutRuler1
            // 
            this.layoutRuler1.BackColor = Color.White;
            this.layoutRuler1.BorderStyle = BorderStyle.Fixed3D;
            this.layoutRuler1.Dock = DockStyle.Top;
            this.layoutRuler1.Horizontal = true;
            this.layoutRuler1.Location = new Point(20, 2);
            this.layoutRuler1.Name = "layoutRuler1";
            this.layoutRuler1.Size = new Size(1203, 15);
            this.layoutRuler1.StartMargin = 4;
            this.layoutRuler1.TabIndex = 0;
            // 
            // pnlLabelList
            // 
            this.pnlLabelList.BorderStyle = BorderStyle.Fixed3D;
            this.pnlLabelList.Controls.Add(this.groupBox1);
            this.pnlLabelList.Dock = DockStyle.Right;
            this.pnlLabelList.Location = new Point(1003, 55);
            this.pnlLabelList.Name = "pnlLabelList";
            this.pnlLabelList.Padding = new Padding(0, 6, 0, 0);
            this.pnlLabelList.Size = new Size(220, 595);
            this.pnlLabelList.TabIndex = 2;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.lstOrderSet);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.lstReceiverSet);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.lstSenderSet);
            this.groupBox1.Dock = DockStyle.Fill;
            this.groupBox1.Location = new Point(0, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(216, 585);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "请拖拽字段到右侧设计区";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new Font("宋体", 9F, FontStyle.Bold);
            this.label4.Location = new Point(6, 388);
            this.label4.Name = "label4";
            this.label4.Size = new Size(57, 12);
            this.label4.TabIndex = 1;
            this.label4.Text = "订单字段";
            // 
            // lstOrderSet
            // 
            this.lstOrderSet.Font = new Font("宋体", 10F);
            this.lstOrderSet.FormattingEnabled = true;
            this.lstOrderSet.Location = new Point(6, 406);
            this.lstOrderSet.Name = "lstOrderSet";
            this.lstOrderSet.Size = new Size(200, 160);
            this.lstOrderSet.TabIndex = 0;
            this.lstOrderSet.MouseUp += new MouseEventHandler(this.lstReceiverSet_MouseUp);
            this.lstOrderSet.MouseMove += new MouseEventHandler(this.lstReceiverSet_MouseMove);
            this.lstOrderSet.MouseDown += new MouseEventHandler(this.lstReceiverSet_MouseDown);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("宋体", 9F, FontStyle.Bold);
            this.label3.Location = new Point(6, 213);
            this.label3.Name = "label3";
            this.label3.Size = new Size(70, 12);
            this.label3.TabIndex = 1;
            this.label3.Text = "收件人字段";
            // 
            // lstReceiverSet
            // 
            this.lstReceiverSet.Font = new Font("宋体", 10F);
            this.lstReceiverSet.FormattingEnabled = true;
            this.lstReceiverSet.Location = new Point(6, 231);
            this.lstReceiverSet.Name = "lstReceiverSet";
            this.lstReceiverSet.Size = new Size(200, 147);
            this.lstReceiverSet.TabIndex = 0;
            this.lstReceiverSet.MouseUp += new MouseEventHandler(this.lstReceiverSet_MouseUp);
            this.lstReceiverSet.MouseMove += new MouseEventHandler(this.lstReceiverSet_MouseMove);
            this.lstReceiverSet.MouseDown += new MouseEventHandler(this.lstReceiverSet_MouseDown);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("宋体", 9F, FontStyle.Bold);
            this.label2.Location = new Point(6, 21);
            this.label2.Name = "label2";
            this.label2.Size = new Size(70, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "寄件人字段";
            // 
            // lstSenderSet
            // 
            this.lstSenderSet.Font = new Font("宋体", 10F);
            this.lstSenderSet.FormattingEnabled = true;
            this.lstSenderSet.Location = new Point(6, 39);
            this.lstSenderSet.Name = "lstSenderSet";
            this.lstSenderSet.Size = new Size(200, 160);
            this.lstSenderSet.TabIndex = 0;
            this.lstSenderSet.MouseUp += new MouseEventHandler(this.lstReceiverSet_MouseUp);
            this.lstSenderSet.MouseMove += new MouseEventHandler(this.lstReceiverSet_MouseMove);
            this.lstSenderSet.MouseDown += new MouseEventHandler(this.lstReceiverSet_MouseDown);
            // 
            // labDropLabel
            // 
            this.labDropLabel.AutoSize = true;
            this.labDropLabel.BackColor = Color.PowderBlue;
            this.labDropLabel.BorderStyle = BorderStyle.FixedSingle;
            this.labDropLabel.Cursor = Cursors.SizeAll;
            this.labDropLabel.Font = new Font("宋体", 12F);
            this.labDropLabel.Location = new Point(0, 0);
            this.labDropLabel.Name = "labDropLabel";
            this.labDropLabel.Size = new Size(90, 18);
            this.labDropLabel.TabIndex = 2;
            this.labDropLabel.Text = "[拖拽标签]";
            this.labDropLabel.Visible = false;
            // 
            // toolStrip1
            // 
            this.toolStrip1.ImageScalingSize = new Size(32, 32);
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.btnSave,
            this.btnPrint,
            this.toolStripSeparator1,
            this.toolStripLabel5,
            this.txtName,
            this.labBackgroud,
            this.toolStripLabel2,
            this.txtWidth,
            this.toolStripLabel3,
            this.txtHeight,
            this.toolStripLabel4,
            this.btnAddLabel,
            this.btnDelLabel,
            this.btnLabelAttr,
            this.toolStripSeparator2,
            this.btnBack,
            this.btnHelp});
            this.toolStrip1.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(1223, 55);
            this.toolStrip1.TabIndex = 8;
            this.toolStrip1.Text = "工具栏";
            // 
            // btnSave
            // 
            this.btnSave.Image = Resources.btn_save;
            this.btnSave.ImageScaling = ToolStripItemImageScaling.None;
            this.btnSave.ImageTransparentColor = Color.Magenta;
            this.btnSave.Margin = new Padding(1);
            this.btnSave.Name = "btnSave";
            this.btnSave.Padding = new Padding(10, 0, 10, 0);
            this.btnSave.Size = new Size(71, 53);
            this.btnSave.Text = "保存(&S)";
            this.btnSave.TextImageRelation = TextImageRelation.ImageAboveText;
            this.btnSave.ToolTipText = "保存模板";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Image = Resources.icon_find;
            this.btnPrint.ImageScaling = ToolStripItemImageScaling.None;
            this.btnPrint.ImageTransparentColor = Color.Magenta;
            this.btnPrint.Margin = new Padding(1);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Padding = new Padding(10, 0, 10, 0);
            this.btnPrint.Size = new Size(72, 53);
            this.btnPrint.Text = "预览(&V)";
            this.btnPrint.TextImageRelation = TextImageRelation.ImageAboveText;
            this.btnPrint.ToolTipText = "打印预览";
            this.btnPrint.Visible = false;
            this.btnPrint.Click += new EventHandler(this.btnPrint_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 55);
            // 
            // toolStripLabel5
            // 
            this.toolStripLabel5.Name = "toolStripLabel5";
            this.toolStripLabel5.Size = new Size(32, 52);
            this.toolStripLabel5.Text = "名称";
            // 
            // txtName
            // 
            this.txtName.BorderStyle = BorderStyle.FixedSingle;
            this.txtName.ForeColor = Color.Blue;
            this.txtName.Name = "txtName";
            this.txtName.Size = new Size(90, 55);
            this.txtName.Text = "EMS";
            // 
            // labBackgroud
            // 
            this.labBackgroud.Margin = new Padding(1, 1, 0, 2);
            this.labBackgroud.Name = "labBackgroud";
            this.labBackgroud.Size = new Size(32, 52);
            this.labBackgroud.Text = "背景";
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Margin = new Padding(130, 1, 0, 2);
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new Size(32, 52);
            this.toolStripLabel2.Text = "宽度";
            // 
            // txtWidth
            // 
            this.txtWidth.BorderStyle = BorderStyle.FixedSingle;
            this.txtWidth.Name = "txtWidth";
            this.txtWidth.Size = new Size(30, 55);
            this.txtWidth.Text = "0.0";
            this.txtWidth.Leave += new EventHandler(this.txtWidth_TextChanged);
            // 
            // toolStripLabel3
            // 
            this.toolStripLabel3.Name = "toolStripLabel3";
            this.toolStripLabel3.Size = new Size(57, 52);
            this.toolStripLabel3.Text = "cm  高度";
            // 
            // txtHeight
            // 
            this.txtHeight.BorderStyle = BorderStyle.FixedSingle;
            this.txtHeight.Name = "txtHeight";
            this.txtHeight.Size = new Size(30, 55);
            this.txtHeight.Text = "0.0";
            this.txtHeight.Leave += new EventHandler(this.txtHeight_TextChanged);
            // 
            // toolStripLabel4
            // 
            this.toolStripLabel4.Name = "toolStripLabel4";
            this.toolStripLabel4.Size = new Size(25, 52);
            this.toolStripLabel4.Text = "cm";
            // 
            // btnAddLabel
            // 
            this.btnAddLabel.Image = Resources.btn_font_add;
            this.btnAddLabel.ImageScaling = ToolStripItemImageScaling.None;
            this.btnAddLabel.ImageTransparentColor = Color.Magenta;
            this.btnAddLabel.Margin = new Padding(1);
            this.btnAddLabel.Name = "btnAddLabel";
            this.btnAddLabel.Padding = new Padding(10, 0, 10, 0);
            this.btnAddLabel.Size = new Size(72, 53);
            this.btnAddLabel.Text = "新建(&A)";
            this.btnAddLabel.TextImageRelation = TextImageRelation.ImageAboveText;
            this.btnAddLabel.ToolTipText = "新增自定义标签";
            this.btnAddLabel.Click += new EventHandler(this.btnAddLabel_Click);
            // 
            // btnDelLabel
            // 
            this.btnDelLabel.Image = Resources.btn_font_delete;
            this.btnDelLabel.ImageScaling = ToolStripItemImageScaling.None;
            this.btnDelLabel.ImageTransparentColor = Color.Magenta;
            this.btnDelLabel.Margin = new Padding(1);
            this.btnDelLabel.Name = "btnDelLabel";
            this.btnDelLabel.Padding = new Padding(10, 0, 10, 0);
            this.btnDelLabel.Size = new Size(73, 53);
            this.btnDelLabel.Text = "删除(&D)";
            this.btnDelLabel.TextImageRelation = TextImageRelation.ImageAboveText;
            this.btnDelLabel.ToolTipText = "删除标签";
            this.btnDelLabel.Click += new EventHandler(this.btnDelLabel_Click);
            // 
            // btnLabelAttr
            // 
            this.btnLabelAttr.Image = Resources.btn_Properties;
            this.btnLabelAttr.ImageScaling = ToolStripItemImageScaling.None;
            this.btnLabelAttr.ImageTransparentColor = Color.Magenta;
            this.btnLabelAttr.Margin = new Padding(1);
            this.btnLabelAttr.Name = "btnLabelAttr";
            this.btnLabelAttr.Padding = new Padding(10, 0, 10, 0);
            this.btnLabelAttr.Size = new Size(71, 53);
            this.btnLabelAttr.Text = "属性(&P)";
            this.btnLabelAttr.TextImageRelation = TextImageRelation.ImageAboveText;
            this.btnLabelAttr.ToolTipText = "标签属性";
            this.btnLabelAttr.Click += new EventHandler(this.btnLabelAttr_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(6, 55);
            // 
            // btnBack
            // 
            this.btnBack.Image = Resources.icon_Previous;
            this.btnBack.ImageScaling = ToolStripItemImageScaling.None;
            this.btnBack.ImageTransparentColor = Color.Magenta;
            this.btnBack.Margin = new Padding(1);
            this.btnBack.Name = "btnBack";
            this.btnBack.Padding = new Padding(10, 0, 10, 0);
            this.btnBack.Size = new Size(72, 53);
            this.btnBack.Text = "返回(&C)";
            this.btnBack.TextImageRelation = TextImageRelation.ImageAboveText;
            this.btnBack.ToolTipText = "返回主界面";
            this.btnBack.Click += new EventHandler(this.btnBack_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.Image = Resources.icon_Help;
            this.btnHelp.ImageScaling = ToolStripItemImageScaling.None;
            this.btnHelp.ImageTransparentColor = Color.Magenta;
            this.btnHelp.Margin = new Padding(1);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Padding = new Padding(10, 0, 10, 0);
            this.btnHelp.Size = new Size(73, 53);
            this.btnHelp.Text = "帮助(&H)";
            this.btnHelp.TextImageRelation = TextImageRelation.ImageAboveText;
            this.btnHelp.ToolTipText = "在线帮助";
            this.btnHelp.Click += new EventHandler(this.btnHelp_Click);
            // 
            // cmbForms
            // 
            this.cmbForms.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbForms.FormattingEnabled = true;
            this.cmbForms.Location = new Point(247, 17);
            this.cmbForms.Name = "cmbForms";
            this.cmbForms.Size = new Size(126, 20);
            this.cmbForms.TabIndex = 9;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "图片文件|*.jpg;*.gif;*.png";
            // 
            // FrmExpressDesign
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.BackgroundImageLayout = ImageLayout.None;
            this.ClientSize = new Size(1223, 650);
            this.Controls.Add(this.cmbForms);
            this.Controls.Add(this.labDropLabel);
            this.Controls.Add(this.pnlLabelList);
            this.Controls.Add(this.pnlCanvas);
            this.Controls.Add(this.toolStrip1);
            this.Name = "FrmExpressDesign";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "快递单模板设计 - ";
            this.WindowState = FormWindowState.Maximized;
            this.Load += new EventHandler(this.Form2_Load);
            this.pnlCanvas.ResumeLayout(false);
            this.pnlAttributes.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.pnlBody.ResumeLayout(false);
            ((ISupportInitialize)(this.picBackgound)).EndInit();
            this.pnlLeftRuler.ResumeLayout(false);
            this.pnlTopRuler.ResumeLayout(false);
            this.pnlLabelList.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Panel pnlCanvas;
        private Panel pnlLeftRuler;
        private LayoutRuler layoutRuler2;
        private Panel pnlTopRuler;
        private LayoutRuler layoutRuler1;
        /// <summary>
        /// Parent of the background picture and of every placed label; BuildContent reads labels
        /// only from its Controls collection.
        /// </summary>
        private Panel pnlBody;
        /// <summary>
        /// The background picture; its size sets the template's size and its top-left corner is the
        /// origin for every saved label position.
        /// </summary>
        private PictureBox picBackgound;
        private GroupBox groupBox1;
        private Label label2;
        private ListBox lstSenderSet;
        private Label label4;
        private ListBox lstOrderSet;
        private Label label3;
        private ListBox lstReceiverSet;
        /// <summary>
        /// Floating preview shown while a field is dragged from a list; its Tag carries the dragged
        /// ExpressLabel until the drop.
        /// </summary>
        private Label labDropLabel;
        private Panel pnlLabelList;
        private ToolStrip toolStrip1;
        private ToolStripButton btnPrint;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton btnBack;
        private ToolStripButton btnHelp;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripLabel labBackgroud;
        private ToolStripButton btnSave;
        private ToolStripButton btnAddLabel;
        private ToolStripButton btnLabelAttr;
        private ToolStripLabel toolStripLabel2;
        private ToolStripTextBox txtWidth;
        private ToolStripLabel toolStripLabel3;
        private ToolStripTextBox txtHeight;
        private ToolStripLabel toolStripLabel4;
        private Panel panel1;
        /// <summary>
        /// Background chooser; its last two entries are the import and search actions, chosen by
        /// position.
        /// </summary>
        private ComboBox cmbForms;
        private OpenFileDialog openFileDialog1;
        private ToolStripButton btnDelLabel;
        private ToolStripTextBox txtName;
        private ToolStripLabel toolStripLabel5;
        private CheckBox chkItalic;
        private CheckBox chkBold;
        private ComboBox cmbFont;
        private Label label1;
        private FormatTextBox txtFontSize;
        private FormatTextBox txtTagValue;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label labLabelType;
        private Panel pnlAttributes;
        private Label label9;
        /// <summary>
        /// Shows the selected label's position in millimetres, formatted with the pattern stored in
        /// its Tag.
        /// </summary>
        private Label labLocation;
        private Panel panel2;
        private Panel panel3;
        private FormatTextBox txtLabelHeight;
        private FormatTextBox txtLabelWidth;
        #endregion
    }
}
