using System;
using System.Drawing;

namespace Evmenia.DranoNo.Windows
{
    /// <summary>
    /// Converts between centimetres, inches and screen pixels using a DPI that callers set through
    /// Dpi.
    /// </summary>
    class DPIUtil
    {
        /// <summary>
        /// Stays 0×0 until a caller sets it. While it is 0, INToPx returns 0 and PxToIN returns
        /// infinity or NaN for any non-zero input.
        /// </summary>
        private static Size dpi = new Size(0, 0);
        public static Size Dpi
        {
            get
            {
                return DPIUtil.dpi;
            }
            set
            {
                DPIUtil.dpi = value;
            }
        }

        /// <summary>
        /// Centimetres per inch.
        /// </summary>
        private const float factor = 2.54f;

        /// <summary>
        /// 将厘米转换为像素单位
        /// </summary>
        /// <param name="cm">要转换的厘米长度</param>
        /// <param name="horizontal">是否水平(若为否则表示垂直)</param>
        /// <returns>转换的结果</returns>
        public static int CMToPx(float cm, bool horizontal)
        {
            // The conversion goes through inches, for example 2.54 cm becomes 1 in, which at 96
            // DPI is 96 px.
            return INToPx(cm / factor, horizontal);
        }

        /// <summary>
        /// 将厘米转换为像素单位
        /// </summary>
        /// <param name="cm">要转换的厘米长度（水平方向）</param>
        /// <returns>转换的结果</returns>
        public static int CMToPx(float cm)
        {
            return INToPx(cm / factor);
        }

        /// <summary>
        /// 将英寸转换为像素单位
        /// </summary>
        /// <param name="inch">要转换的英寸长度</param>
        /// <param name="horizontal">是否水平(若为否则表示垂直)</param>
        /// <returns>转换的结果</returns>
        public static int INToPx(float inch, bool horizontal)
        {
            // Zero returns early, so Ceiling never sees an input of exactly 0.
            if (inch == 0) return 0;
            int dpiPix = 1;
            if (horizontal)
            {
                dpiPix = dpi.Width;
            }
            else
            {
                dpiPix = dpi.Height;
            }

            // Rounds up, not to the nearest value. For example 1.01 in at 96 DPI is 96.96 px,
            // which becomes 97; a negative inch rounds toward zero.
            return (int)Math.Ceiling(inch * dpiPix);
        }

        /// <summary>
        /// 将英寸转换为像素单位
        /// </summary>
        /// <param name="inch">要转换的英寸长度（水平方向）</param>
        /// <returns>转换的结果</returns>
        public static int INToPx(float inch)
        {
            return INToPx(inch, true);
        }

        /// <summary>
        /// 将像素转换为英寸单位
        /// </summary>
        /// <param name="px">要转换的像素长度</param>
        /// <param name="horizontal">是否水平(若为否则表示垂直)</param>
        /// <returns>转换的结果</returns>
        public static float PxToIN(int px, bool horizontal)
        {
            // The early return keeps 0 px at 0 even when the DPI is still 0, where 0/0 would
            // otherwise give NaN.
            if (px == 0) return 0;
            int dpiPix = 1;
            if (horizontal)
            {
                dpiPix = dpi.Width;
            }
            else
            {
                dpiPix = dpi.Height;
            }

            // No rounding here, so PxToIN(INToPx(x)) can be slightly larger than x because the
            // pixel step rounded up.
            return ((float)px) / dpiPix;
        }

        /// <summary>
        /// 将像素转换为英寸单位
        /// </summary>
        /// <param name="px">要转换的像素长度（水平方向）</param>
        /// <returns>转换的结果</returns>
        public static float PxToIN(int px)
        {
            return PxToIN(px, true);
        }

        /// <summary>
        /// 将像素转换为厘米单位
        /// </summary>
        /// <param name="px">要转换的像素长度</param>
        /// <param name="horizontal">是否水平(若为否则表示垂直)</param>
        /// <returns>转换的结果</returns>
        public static float PxToCM(int px, bool horizontal)
        {
            return PxToIN(px, horizontal) * factor;
        }

        /// <summary>
        /// 将像素转换为厘米单位
        /// </summary>
        /// <param name="px">要转换的像素长度（水平方向）</param>
        /// <returns>转换的结果</returns>
        public static float PxToCM(int px)
        {
            return PxToCM(px, true);
        }


        /// <summary>
        /// 将厘米转换为英寸单位
        /// </summary>
        /// <param name="cm">要转换的厘米长度</param>
        /// <returns>转换的结果</returns>
        public static float CMToIN(float cm)
        {
            return cm / factor;
        }

        /// <summary>
        /// 将英寸转换为厘米单位
        /// </summary>
        /// <param name="iN">要转换的英寸长度</param>
        /// <returns>转换的结果</returns>
        public static float INToCM(float iN)
        {
            return iN * factor;
        }

        /// <summary>
        /// 取得浮点的坐标
        /// </summary>
        /// <param name="x">横坐标</param>
        /// <param name="y">纵坐标</param>
        /// <returns>向上取整后的坐标</returns>
        public static Point PointFromFloat(float x, float y)
        {
            // Both coordinates are rounded up, matching INToPx. For example (1.2, -1.7) becomes
            // (2, -1).
            return new Point((int)Math.Ceiling(x), (int)Math.Ceiling(y));
        }
    }
}
