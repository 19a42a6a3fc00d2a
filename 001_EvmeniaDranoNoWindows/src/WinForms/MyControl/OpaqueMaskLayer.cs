/*
 * A control that paints its whole area in its BackColor at a chosen alpha (125 by default) and
 * shows a loading picture near its middle, for laying over other controls. The Opaque style,
 * together with WS_EX_TRANSPARENT in CreateParams, leaves the background unerased, so OnPaint's
 * fill lets what lies beneath show through. Setting Alpha or TransparentBG invalidates the control
 * to repaint with the new value.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;

namespace Evmenia.DranoNo.Windows.WinForms.MyControl
{
    [ToolboxBitmap(typeof(OpaqueMaskLayer))]
    public class OpaqueMaskLayer : System.Windows.Forms.Control
    {
        public OpaqueMaskLayer()
            : this(125, null)
        { }
        private int alpha = 125;
        private bool transparentBG =true;

        private System.ComponentModel.Container components = new System.ComponentModel.Container();

        /// <summary>
        /// Alpha is stored without a range check. Color.FromArgb later throws ArgumentException if
        /// it falls outside 0 to 255.
        /// </summary>
        public OpaqueMaskLayer(int alpha, string message)
        {
            SetStyle(ControlStyles.Opaque, true);
            CreateControl();
            this.alpha = alpha;

            PictureBox pic = new PictureBox();
            pic.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.loading;
            pic.Location = new Point(26, 5);
            pic.Size = new Size(48, 48);
            pic.TabStop = false;

            // Centred using the control's size at construction. Anchor None then keeps the picture
            // at the same relative position when the layer is resized.
            Point pPosition = new Point(this.Location.X + (this.Width - pic.Width) / 2, this.Location.Y + (this.Height - pic.Height) / 2);
            pic.Location = pPosition;
            pic.Anchor = AnchorStyles.None;
            this.Controls.Add(pic);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) { components.Dispose(); }
            }
            base.Dispose(disposing);
        }


        protected override void OnPaint(PaintEventArgs e)
        {
            Pen drawPen;
            System.Drawing.SolidBrush drawBrush;
            if (transparentBG)
            {
                // Only when TransparentBG is true does the fill use the alpha; otherwise BackColor
                // is used with its own alpha.
                Color c = Color.FromArgb(alpha, this.BackColor);
                drawPen = new Pen(c,0);
                drawBrush = new SolidBrush(c);
            }
            else
            { 
                drawPen = new Pen(BackColor,0);
                drawBrush = new SolidBrush(BackColor);
            }
              base.OnPaint(e);

              float w = this.Size.Width;
              float h = this.Size.Height;
              e.Graphics.DrawRectangle(drawPen, 0, 0, w, h);
              e.Graphics.FillRectangle(drawBrush, 0, 0, w, h);

        }


        protected override CreateParams CreateParams {
            get {
                CreateParams cp = base.CreateParams;
                // Marks the window transparent so controls beneath paint first and show through
                // the semi-transparent fill.
                cp.ExStyle = (int)(cp.ExStyle | WinConstants.WS_EX_TRANSPARENT);
                return cp;
            } 
        }

        //属性：是否使用透明元素
        [Category("OpaqueMaskLayer")]
        [Description("是否使用透明,默认为True")]
        public bool TransparentBG
        { 
            get { return transparentBG; }
            // Invalidate forces an immediate repaint so the change is visible without waiting for
            // another paint.
            set { transparentBG = value; Invalidate(); }
        }

        //属性：设置透明度
        [Description("设置透明度")]
        [Category("OpaqueMaskLayer")]
        public int Alpha
        { 
            get { return alpha; }
            set { alpha = value; Invalidate(); }
        }
       
    }
}
