// Stand-in for DevComponents.DotNetBar.Controls.CircularProgress of the DevComponents DotNetBar control library (not served
// by any registry): a busy indicator drawn in ProgressColor; the donut style is a ring, the others a filled circle.
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class CircularProgress : Control
    {
        private Color progressColor = Color.DarkSlateGray;
        private eCircularProgressType progressBarType;

        public CircularProgress()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        public eCircularProgressType ProgressBarType
        {
            get { return progressBarType; }
            set { progressBarType = value; Invalidate(); }
        }

        public Color ProgressColor
        {
            get { return progressColor; }
            set { progressColor = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int size = System.Math.Min(ClientSize.Width, ClientSize.Height) - 2;
            if (size <= 0)
                return;
            Rectangle r = new Rectangle((ClientSize.Width - size) / 2, (ClientSize.Height - size) / 2, size, size);
            if (progressBarType == eCircularProgressType.Donut)
            {
                using (Pen pen = new Pen(progressColor, System.Math.Max(2, size / 5)))
                    e.Graphics.DrawEllipse(pen, Rectangle.Inflate(r, -size / 10, -size / 10));
            }
            else
            {
                using (Brush brush = new SolidBrush(progressColor))
                    e.Graphics.FillEllipse(brush, r);
            }
        }
    }
}
