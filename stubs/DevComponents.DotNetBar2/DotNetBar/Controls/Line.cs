// Stand-in for DevComponents.DotNetBar.Controls.Line of the DevComponents DotNetBar control library
// (not served by any registry): a control that draws a line across its middle in its fore colour.
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class Line : Control
    {
        public Line()
        {
            // The designers lay lines on their panels with a transparent background.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (var pen = new Pen(ForeColor))
                e.Graphics.DrawLine(pen, 0, Height / 2, Width, Height / 2);
        }
    }
}
