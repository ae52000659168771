/*
 * Draws a two-part color swatch: the top half shows NewColor and the bottom half shows
 * CurrentColor, over a system control background, with a black frame and a dividing line. Each
 * property setter stores its color and invalidates the control, so the next paint shows it.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ValvoNia.UI;

namespace ElnoRa
{
    [ToolboxItem(false)]
    internal class ColorSelectionPreviewControl : SpUserControl
    {
        public ColorSelectionPreviewControl()
        {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            // With Opaque set, the framework does not erase the background before painting, so
            // OnPaint must cover every pixel itself.
            this.SetStyle(ControlStyles.Opaque, true);
            this.SetStyle(DisplayHelp.DoubleBufferFlag, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (this.BackColor == Color.Transparent) base.OnPaintBackground(e);
            var g = e.Graphics;

            Rectangle r = this.ClientRectangle;

            g.FillRectangle(SystemBrushes.Control, r);
            if (!this.newValue.IsEmpty)
            {
                using (var b = new SolidBrush(this.newValue))
                {
                    // Integer halving can leave a gap: with a height of 21, the top fill takes
                    // rows 0–9 and the bottom fill takes rows 10–19, so row 20 keeps the control
                    // color.
                    g.FillRectangle(b, r.X, r.Y, r.Width, r.Height / 2);
                }
            }

            if (!currentValue.IsEmpty)
            {
                using (var b = new SolidBrush(currentValue))
                {
                    g.FillRectangle(b, r.X, r.Y + r.Height / 2, r.Width, r.Height / 2);
                }
            }

            using (var p = new Pen(Color.Black))
            {
                // DrawRectangle draws one pixel past Width and Height, so shrinking by one keeps
                // the right and bottom edges of the frame visible.
                r.Width--;
                r.Height--;
                g.DrawRectangle(p, r);
                g.DrawLine(p, r.X, r.Y + r.Height / 2, r.Right, r.Y + r.Height / 2);
            }
        }

        /// <summary>
        /// While this is Empty, the top half stays in the control color.
        /// </summary>
        private Color newValue = Color.Empty;
        /// <summary>
        /// Value pre view
        /// </summary>
        public Color NewColor
        { get { return this.newValue; } set { this.newValue = value; this.Invalidate(); } }

        private Color currentValue = Color.Black;
        /// <summary>
        /// Value current
        /// </summary>
        public Color CurrentColor
        { get { return this.currentValue; } set { this.currentValue = value; this.Invalidate(); } }
    }
}
