using System.Drawing;
using System.Windows.Forms;

namespace Evmenia.DranoNo.Windows.WinForms
{
    /// <summary>
    /// 标尺：从 StartMargin 像素处起，每毫米一个刻度，每厘米标出数字
    /// </summary>
    public class LayoutRuler : UserControl
    {
        private bool horizontal = true;
        private int startMargin = 0;

        public LayoutRuler()
        {
            DoubleBuffered = true;
        }

        /// <summary>
        /// 水平标尺（否则为竖直标尺）
        /// </summary>
        public bool Horizontal
        {
            get { return horizontal; }
            set { horizontal = value; Invalidate(); }
        }

        /// <summary>
        /// 零刻度距控件起点的像素数
        /// </summary>
        public int StartMargin
        {
            get { return startMargin; }
            set { startMargin = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int length = horizontal ? ClientSize.Width : ClientSize.Height;
            int depth = horizontal ? ClientSize.Height : ClientSize.Width;
            for (int mm = 0; ; mm++)
            {
                int pos = startMargin + DPIUtil.CMToPx(mm / 10f);
                if (pos > length || (mm > 0 && pos == startMargin))
                {
                    break;
                }
                int tick = mm % 10 == 0 ? depth : (mm % 5 == 0 ? depth / 2 : depth / 4);
                if (horizontal)
                {
                    e.Graphics.DrawLine(Pens.Black, pos, depth - tick, pos, depth);
                }
                else
                {
                    e.Graphics.DrawLine(Pens.Black, depth - tick, pos, depth, pos);
                }
                if (mm % 10 == 0 && mm > 0)
                {
                    string text = (mm / 10).ToString();
                    if (horizontal)
                    {
                        e.Graphics.DrawString(text, Font, Brushes.Black, pos + 1, 0);
                    }
                    else
                    {
                        e.Graphics.DrawString(text, Font, Brushes.Black, 0, pos + 1);
                    }
                }
            }
        }
    }
}
