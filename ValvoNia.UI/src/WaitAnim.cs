/*
 * Draws a spinning-dots wait indicator centred on a host control. The constructor hooks the
 * control's SizeChanged event and a 100 ms timer, sizes a DPI-scaled 70x70 box, and places eight
 * dots on a circle, each with its own opacity. While Enabled is true, each tick rotates the
 * opacities one place and repaints the box. The class never paints on its own: the host must pass
 * its Graphics to Draw while painting. Dispose unhooks both events and releases the timer.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ValvoNia.Base;

namespace ValvoNia.UI
{
    public class WaitAnim : IDisposable
    {
        #region Init

        private const float gy = 0.6f;
        private const float gz = 0.03f;

        /// <summary>
        /// Indicator box, centred in the control and sized by hh; it is both the repaint area and
        /// the background ellipse.
        /// </summary>
        private System.Drawing.RectangleF ha;
        private System.Drawing.PointF hb;
        /// <summary>
        /// Dot centres; hd holds one opacity per dot at the same index.
        /// </summary>
        private System.Drawing.PointF[] hc;
        private int[] hd;
        private Timer he;
        /// <summary>
        /// Step counter that cycles from 0 to one less than the dot count.
        /// </summary>
        private int hf;
        private System.Drawing.Color hi = System.Drawing.Color.Gray;
        private System.Windows.Forms.Control hg;
        private System.Drawing.Size hh;

        public System.Drawing.Color Color
        {
            get
            {
                return hi;
            }
            set
            {
                hi = value;
            }
        }

        public bool Enabled
        {
            get
            {
                return hj;
            }
            set
            {
                // Acts only on a change, so setting true again does not restart the timer.
                if (hj != value)
                {
                    hj = value;

                    if (hj)
                    {
                        he.Start();
                        // Paints a first frame at once instead of waiting one interval.
                        StepAnimation();
                    }
                    else
                    {
                        he.Stop();
                        // Repaints the box after stopping; Draw then paints nothing because hj is
                        // false, which clears the indicator.
                        hg.Invalidate(System.Drawing.Rectangle.Round(ha));
                        hg.Update();
                    }
                }
            }
        }

        private bool hj;

        public WaitAnim(System.Windows.Forms.Control control)
        {
            hg = control;
            hg.SizeChanged += new System.EventHandler(control_SizeChanged);
            he = new Timer();
            he.Tick += new System.EventHandler(timer_Tick);

            hh = DpiManager.GetDefault().Get(new Size(70, 70));

            CalculateBounds();
            CreateDots(8);
            hf = 0;

            he.Interval = 100;

            if (hj) he.Start();
        }
        #endregion

        #region Events

        private void control_SizeChanged(object e, System.EventArgs g)
        {
            // The box and centre depend on the control size, so both are recomputed; recreating
            // the dots also resets the opacity ramp.
            CalculateBounds();
            CreateDots(8);
        }

        private void timer_Tick(object e, System.EventArgs g)
        {
            StepAnimation();
        }
        #endregion

        #region Private

        private void StepAnimation()
        {
            // Fade: Fade out then reset value
            if ((hf + 1) >= hc.Length)
            {
                hf = 0;
            }
            else
            {
                hf++;
            }

            // Rotates the opacities left by one: [255, 213, …, 0] becomes [213, …, 0, 255], so the
            // brightest value moves from index 0 to the last index.
            int l_first = hd[0];
            for (int i = 0; i < hd.Length; i++)
            {
                if (i == (hd.Length - 1))
                {
                    hd[i] = l_first;
                }
                else
                {
                    hd[i] = hd[i + 1];
                }
            }

            // Only the indicator box is invalidated, and Update paints it right away rather than
            // on the next idle cycle.
            hg.Invalidate(System.Drawing.Rectangle.Round(ha));
            hg.Update();
        }

        private void CalculateBounds()
        {
            System.Drawing.Size l_size = hg.Size;
            // Integer halves: a 200-wide control and a 70-wide box give a left edge of 100 − 35 =
            // 65.
            float l = l_size.Width / 2 - hh.Width / 2;
            float t = l_size.Height / 2 - hh.Height / 2;

            ha = new System.Drawing.RectangleF(l, t, hh.Width, hh.Height);
            hb = new System.Drawing.PointF(l_size.Width / 2.0f, l_size.Height / 2.0f);
        }

        private System.Drawing.PointF GetPointOnCircle(float f)
        {
            // Ensure the degrees variable is within one revolution.
            if (Math.Abs(f) >= 360)
            {
                float revs = (f % 360);

                // Subtract actual rotation to get the remainder in degrees
                f = f - (revs * 360);
            }

            // Convert to radians
            float r = f * (float)Math.PI / 180;

            // determine distance for X and Y from the global center
            float d = 0.6f * (ha.Width / 2.0f);

            // Calculate the distance on the X Axis from the center.
            float x = (float)Math.Sin(r) * d + hb.X;

            // Calculate the distance on the Y axis from the center.
            float y = (float)Math.Cos(r) * d + hb.Y;

            return new System.Drawing.PointF(x, y);
        }

        private System.Drawing.PointF[] CreateDots(int count)
        {
            if (count <= 0) return null;

            // For 8 dots this is 45, placing dots at 0, 45, …, 315 degrees.
            float rotation = 360 / count;

            hc = new System.Drawing.PointF[count];
            for (int i = 0; i < count; i++)
            {
                hc[i] = GetPointOnCircle(((float)rotation) * i);
            }

            hd = new int[count];
            for (int i = 0; i < count; i++)
            {
                // Specify opacity of each item
                int alpha = 255 - i * 42;
                if (alpha < 0) alpha = 0;
                hd[i] = alpha;

            }
            return hc;
        }

        private void DrawDot(System.Drawing.Graphics p, System.Drawing.PointF p_2,
            float p_3, bool p_4, int p_5)
        {
            // Create reusable pen
            System.Drawing.Pen p_p = new System.Drawing.Pen(System.Drawing.Brushes.Black);

            System.Drawing.Drawing2D.Matrix l_mm = new Matrix();

            // Rotates about the dot's own centre, so the dot turns in place and does not move.
            l_mm.RotateAt(p_3, p_2);

            // This replaces the whole transform, so each dot gets only its own rotation and
            // rotations never add up.
            p.Transform = l_mm; // The rotation is set to our matrix.

            // For a 70 px box this is 2.1, giving an ellipse 4.2 wide and 16.8 tall centred on the
            // point.
            float l_pen_width = 0.03f * ha.Height;

            System.Drawing.RectangleF l_rect = new System.Drawing.RectangleF(p_2.X - l_pen_width,
                p_2.Y - l_pen_width * 4.0f, 2.0f * l_pen_width, 2.0f * l_pen_width * 4.0f);

            if (p_4)
            {
                // Both ends have the same colour, so this is in effect a solid fill at opacity
                // p_5.
                System.Drawing.Drawing2D.LinearGradientBrush l_lin = new
                    System.Drawing.Drawing2D.LinearGradientBrush(l_rect, 
                    Color.FromArgb(p_5, this.hi), Color.FromArgb(p_5, this.hi), 270);

                p.FillEllipse(l_lin, l_rect);
                l_lin.Dispose();
            }
            else
            {
                p.DrawEllipse(p_p, l_rect);
            }

            p_p.Dispose();
            l_mm.Dispose();
        }
        #endregion

        #region Public

        public void Draw(System.Drawing.Graphics g)
        {
            if (hj)
            {
                g.CompositingQuality = CompositingQuality.HighQuality;
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                // A faint black disc behind the dots, at alpha 20 of 255.
                System.Drawing.Color l_clr = System.Drawing.Color.FromArgb(20, System.Drawing.Color.Black);

                System.Drawing.Drawing2D.LinearGradientBrush l_lin = new
                    System.Drawing.Drawing2D.LinearGradientBrush(ha, l_clr, l_clr, 270);

                g.FillEllipse(l_lin, ha);
                l_lin.Dispose();

                // Paint each piece
                for (int index = 0; index < hc.Length; index++)
                {
                    // A full black outline is drawn first and then the fill at the dot's current
                    // opacity, so even fully faded dots stay outlined.
                    DrawDot(g, hc[index], -45.0f * index, false, 255);
                    DrawDot(g, hc[index], -45.0f * index, true, hd[index]);
                }
            }
        }

        public void Dispose()
        {
            // Unregister events and release
            if (he != null)
            {
                // Removal works with a new delegate because delegates compare by target and
                // method.
                he.Tick -= new System.EventHandler(timer_Tick);
                he.Stop();
                he.Dispose();
                // Nulling the fields makes a second Dispose call do nothing.
                he = null;
            }

            if (hg != null)
            {
                hg.SizeChanged -= new System.EventHandler(control_SizeChanged);
                hg = null;
            }
        }
        #endregion
    }
}
