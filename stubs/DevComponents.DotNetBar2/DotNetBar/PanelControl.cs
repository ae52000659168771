// Stand-in for DevComponents.DotNetBar.PanelControl of the DevComponents DotNetBar control library
// (not served by any registry): a Windows Forms panel that paints its ElementStyle (background,
// solid borders on the sides that have a width, text).
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class PanelControl : Panel
    {
        public PanelControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        public Color CanvasColor { get; set; } = SystemColors.Control;

        public eDotNetBarStyle ColorSchemeStyle { get; set; }

        public Color DisabledBackColor { get; set; } = Color.Empty;

        public ElementStyle Style { get; } = new ElementStyle();

        public ElementStyle StyleMouseDown { get; } = new ElementStyle();

        public ElementStyle StyleMouseOver { get; } = new ElementStyle();

        /// <summary>Whether a focused panel draws the dotted focus rectangle.</summary>
        public bool ShowFocusRectangle { get; set; }

        protected override void OnGotFocus(System.EventArgs e)
        {
            base.OnGotFocus(e);
            if (ShowFocusRectangle) Invalidate();
        }

        protected override void OnLostFocus(System.EventArgs e)
        {
            base.OnLostFocus(e);
            if (ShowFocusRectangle) Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle r = ClientRectangle;
            if (r.Width <= 0 || r.Height <= 0)
                return;

            Color back = !Enabled && !DisabledBackColor.IsEmpty ? DisabledBackColor : Style.BackColor;
            if (!back.IsEmpty)
            {
                using (Brush b = new SolidBrush(back))
                    e.Graphics.FillRectangle(b, r);
            }

            Color bc = Style.BorderColor.IsEmpty ? SystemColors.ControlDark : Style.BorderColor;
            using (Pen p = new Pen(bc))
            {
                if (Style.BorderLeft != eStyleBorderType.None && Style.BorderLeftWidth > 0) e.Graphics.DrawLine(p, r.Left, r.Top, r.Left, r.Bottom - 1);
                if (Style.BorderRight != eStyleBorderType.None && Style.BorderRightWidth > 0) e.Graphics.DrawLine(p, r.Right - 1, r.Top, r.Right - 1, r.Bottom - 1);
                if (Style.BorderTop != eStyleBorderType.None && Style.BorderTopWidth > 0) e.Graphics.DrawLine(p, r.Left, r.Top, r.Right - 1, r.Top);
                if (Style.BorderBottom != eStyleBorderType.None && Style.BorderBottomWidth > 0) e.Graphics.DrawLine(p, r.Left, r.Bottom - 1, r.Right - 1, r.Bottom - 1);
            }

            if (!string.IsNullOrEmpty(Text))
            {
                StringAlignment h = Style.TextAlignment == eStyleTextAlignment.Center ? StringAlignment.Center : StringAlignment.Near;
                StringAlignment v = Style.TextLineAlignment == eStyleTextAlignment.Center ? StringAlignment.Center : StringAlignment.Near;
                using (var sf = new StringFormat { Alignment = h, LineAlignment = v })
                using (Brush b = new SolidBrush(Style.TextColor.IsEmpty ? ForeColor : Style.TextColor))
                    e.Graphics.DrawString(Text, Font, b, r, sf);
            }

            if (ShowFocusRectangle && Focused)
                ControlPaint.DrawFocusRectangle(e.Graphics, r);
        }
    }
}
