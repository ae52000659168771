// Stand-in for DevComponents.DotNetBar.Controls.Line of the DevComponents DotNetBar control library
// (not served by any registry): a control that draws a line across (or, VerticalLine, down) its middle in its
// fore colour, with arrow ends where its caps ask for them.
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

        /// <summary>Drawn down the control's middle instead of across it.</summary>
        public bool VerticalLine { get; set; }

        public eLineEndType StartLineCap { get; set; }

        public eLineEndType EndLineCap { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (var pen = new Pen(ForeColor))
            {
                if (StartLineCap == eLineEndType.Arrow)
                    pen.StartCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
                if (EndLineCap == eLineEndType.Arrow)
                    pen.EndCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
                if (VerticalLine)
                    e.Graphics.DrawLine(pen, Width / 2, 0, Width / 2, Height);
                else
                    e.Graphics.DrawLine(pen, 0, Height / 2, Width, Height / 2);
            }
        }
    }
}
