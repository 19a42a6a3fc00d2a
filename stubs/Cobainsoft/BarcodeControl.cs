// Stand-in for the Cobainsoft barcode control (Cobainsoft.Windows.Forms.BarcodeControl): encodes Data as Code 128 or
// Code 39 through ZXing.Net and draws the bars, with the text under them, into the rectangle a caller gives.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ZXing.OneD;

namespace Cobainsoft.Windows.Forms
{
    public enum BarcodeType { Code128, Code128up, Code128C, Code39, CODE39 }

    public enum BarcodeHorizontalAlignment { Left, Center }

    public enum BarcodeTextPosition { Bottom, Top }

    [Flags]
    public enum BarcodeDrawFlags { None = 0 }

    /// <summary>What Draw does when Data cannot be encoded in the chosen symbology.</summary>
    public enum InvalidDataAction
    {
        Throw,
        UseEmptyBarcode,
        ReturnEmpty,
        ReturnEmptyString,
        RenderNothing,
        DrawLargeX,
        ShowAnErrorMessage,
        OutputWarning,
        DrawErrorMessageWithSymbolToBarcodeArea,
        AlwaysDrawDataOnNewLine,
        ReturnGlyphForInvalidData,
    }

    public class BarcodeControl : Control
    {
        public BarcodeControl()
        {
            BarcodeType = BarcodeType.Code128;
            TextPosition = BarcodeTextPosition.Bottom;
        }

        public string Data { get; set; }

        public BarcodeType BarcodeType { get; set; }

        public BarcodeHorizontalAlignment HorizontalAlignment { get; set; }

        public BarcodeTextPosition TextPosition { get; set; }

        public InvalidDataAction InvalidDataAction { get; set; }

        public string Caption { get; set; }

        public string CopyRight { get; set; }

        /// <summary>Shows Code 39's start/stop character '*' around the text under the bars.</summary>
        public bool ShowCode39StartStop { get; set; }

        /// <summary>Draws into rect, measured in the graphics' own page units.</summary>
        public void Draw(Graphics g, RectangleF rect)
        {
            Draw(g, rect, g.PageUnit, g.PageScale, BarcodeDrawFlags.None, null);
        }

        /// <summary>Draws into rect, measured in hundredths of unit.</summary>
        public void Draw(Graphics g, RectangleF rect, GraphicsUnit unit)
        {
            Draw(g, rect, unit, 0.01f, BarcodeDrawFlags.None, null);
        }

        /// <summary>Draws into rect, measured in unit times scale; font null takes the control's Font.</summary>
        public void Draw(Graphics g, RectangleF rect, GraphicsUnit unit, float scale, BarcodeDrawFlags flags, Font font)
        {
            bool code39 = BarcodeType == BarcodeType.Code39 || BarcodeType == BarcodeType.CODE39;
            string data = Data ?? string.Empty;
            bool[] modules;
            try
            {
                if (BarcodeType == BarcodeType.Code128C && (data.Length % 2 != 0 || data.Trim("0123456789".ToCharArray()).Length > 0))
                {
                    throw new ArgumentException("Code128C takes an even number of digits: " + data);
                }
                modules = code39 ? new Code39Writer().encode(data) : new Code128Writer().encode(data);
            }
            catch (ArgumentException ex)
            {
                modules = null;
                if (InvalidDataAction == InvalidDataAction.Throw)
                {
                    throw;
                }
                // The actions listed before RenderNothing all leave the area empty.
                if (InvalidDataAction <= InvalidDataAction.RenderNothing)
                {
                    return;
                }
                data = ex.Message;
            }
            font = font ?? Font;
            // Everything is drawn in device pixels: rect is turned into pixels here, so whole pixels per module keep the
            // bars readable.
            float pixels = scale * (unit == GraphicsUnit.Inch ? g.DpiX : unit == GraphicsUnit.Millimeter ? g.DpiX / 25.4f
                : unit == GraphicsUnit.Point ? g.DpiX / 72 : unit == GraphicsUnit.Document ? g.DpiX / 300 : 1);
            rect = new RectangleF(rect.X * pixels, rect.Y * pixels, rect.Width * pixels, rect.Height * pixels);
            GraphicsState state = g.Save();
            try
            {
                g.PageUnit = GraphicsUnit.Pixel;
                g.PageScale = 1;
                g.SmoothingMode = SmoothingMode.None;
                if (modules == null)
                {
                    if (InvalidDataAction == InvalidDataAction.DrawLargeX)
                    {
                        g.DrawLine(Pens.Black, rect.Left, rect.Top, rect.Right, rect.Bottom);
                        g.DrawLine(Pens.Black, rect.Left, rect.Bottom, rect.Right, rect.Top);
                    }
                    else
                    {
                        g.DrawString(data, font, Brushes.Red, rect);
                    }
                    return;
                }
                string text = code39 && ShowCode39StartStop ? "*" + data + "*" : data;
                float textHeight = font.GetHeight(g.DpiY);
                float barsTop = TextPosition == BarcodeTextPosition.Top ? rect.Top + textHeight : rect.Top;
                float barsHeight = Math.Max(0, rect.Height - textHeight);
                float module = Math.Max(1, (float)Math.Floor(rect.Width / modules.Length));
                float width = module * modules.Length;
                float left = (float)Math.Round(HorizontalAlignment == BarcodeHorizontalAlignment.Center ? rect.Left + (rect.Width - width) / 2 : rect.Left);
                for (int i = 0; i < modules.Length; i++)
                {
                    if (modules[i])
                    {
                        g.FillRectangle(Brushes.Black, left + i * module, barsTop, module, barsHeight);
                    }
                }
                StringFormat format = new StringFormat { Alignment = HorizontalAlignment == BarcodeHorizontalAlignment.Center ? StringAlignment.Center : StringAlignment.Near };
                float textTop = TextPosition == BarcodeTextPosition.Top ? rect.Top : rect.Bottom - textHeight;
                // Drawn as a path, so the text stands where the bars are on printers too (Mono places printed strings by
                // points, but shapes by the page unit).
                using (GraphicsPath path = new GraphicsPath())
                {
                    path.AddString(text, font.FontFamily, (int)font.Style, font.SizeInPoints * g.DpiY / 72,
                        new PointF(format.Alignment == StringAlignment.Center ? left + width / 2 : left, textTop), format);
                    g.FillPath(Brushes.Black, path);
                }
            }
            finally
            {
                g.Restore(state);
            }
        }
    }
}
