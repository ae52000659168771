// Stand-in for DevComponents.DotNetBar.Controls.Slider of the DevComponents DotNetBar control library (not served
// by any registry): a horizontal slider; Value is kept between Minimum and Maximum, a change raises ValueChanged,
// and a click or drag on the track moves the thumb there.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class Slider : Control
    {
        private int minimum;
        private int maximum = 100;
        private int value;

        public event EventHandler ValueChanged;

        public Slider()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();

        public eDotNetBarStyle Style { get; set; }

        public bool LabelVisible { get; set; } = true;

        /// <summary>The width kept for the label before the track.</summary>
        public int LabelWidth { get; set; } = 38;

        public int Step { get; set; } = 1;

        public int Minimum
        {
            get { return minimum; }
            set { minimum = value; if (maximum < minimum) maximum = minimum; Value = this.value; Invalidate(); }
        }

        public int Maximum
        {
            get { return maximum; }
            set { maximum = value; if (minimum > maximum) minimum = maximum; Value = this.value; Invalidate(); }
        }

        public int Value
        {
            get { return value; }
            set
            {
                int v = Math.Max(minimum, Math.Min(maximum, value));
                if (v == this.value)
                    return;
                this.value = v;
                Invalidate();
                OnValueChanged(EventArgs.Empty);
            }
        }

        protected virtual void OnValueChanged(EventArgs e)
        {
            ValueChanged?.Invoke(this, e);
        }

        private Rectangle Track
        {
            get { return new Rectangle(6, ClientSize.Height / 2 - 2, Math.Max(1, ClientSize.Width - 12), 4); }
        }

        private void MoveTo(int x)
        {
            Rectangle t = Track;
            double f = Math.Max(0, Math.Min(1, (x - t.Left) / (double)t.Width));
            Value = minimum + (int)Math.Round(f * (maximum - minimum));
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
                MoveTo(e.X);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button == MouseButtons.Left)
                MoveTo(e.X);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle t = Track;
            e.Graphics.FillRectangle(SystemBrushes.ControlDark, t);
            double f = maximum == minimum ? 0 : (value - minimum) / (double)(maximum - minimum);
            int x = t.Left + (int)Math.Round(f * t.Width);
            e.Graphics.FillRectangle(SystemBrushes.ControlDarkDark, x - 3, t.Top - 6, 6, 16);
        }
    }
}
