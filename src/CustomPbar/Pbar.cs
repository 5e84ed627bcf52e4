/*
 * Draws a progress bar by hand. Setting Value stores the number and invalidates the control, and
 * the next paint fills a left-hand strip of the client area in proportion to it. User painting
 * with double buffering and ResizeRedraw makes every resize repaint the bar at the new width.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace CustomPbar
{
    /// <summary>
    /// Progress bar that fills Value percent (0-100, as MainForm.ChangeFeedback clamps it) of its
    /// width with a gradient from TopColor to BottomColor.
    /// </summary>
    public class Pbar : UserControl
    {
        private int value;

        public Color TopColor { get; set; }
        public Color BottomColor { get; set; }

        public Pbar()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw |
                     ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
            TopColor = Color.LightBlue;
            BottomColor = Color.Blue;
        }

        public int Value
        {
            get { return value; }
            set
            {
                this.value = value;
                // The setter does no range check; it only asks for a repaint.
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Multiplying before dividing keeps the precision: width 200 with Value 37 gives 200 *
            // 37 / 100 = 74 pixels, where 37 / 100 would be 0 in integer math.
            int FilledWidth = ClientSize.Width * value / 100;
            // LinearGradientBrush throws on a rectangle of zero width or height, so an empty bar
            // paints nothing.
            if (FilledWidth > 0 && ClientSize.Height > 0)
            {
                var Bar = new Rectangle(0, 0, FilledWidth, ClientSize.Height);
                using (var GradientBrush = new LinearGradientBrush(Bar, TopColor, BottomColor, LinearGradientMode.Vertical))
                {
                    e.Graphics.FillRectangle(GradientBrush, Bar);
                }
            }
        }
    }
}
