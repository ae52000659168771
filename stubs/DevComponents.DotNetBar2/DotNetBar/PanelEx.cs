// Stand-in for DevComponents.DotNetBar.PanelEx of the DevComponents DotNetBar control library
// (not served by any registry): a Windows Forms panel that paints its Style (gradient background,
// border on the chosen sides, aligned text).
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class PanelEx : Panel
    {
        /// <summary>Whether a docked panel's text is kept within the panel's bounds.</summary>
        public bool TextDockConstrained { get; set; } = true;

        /// <summary>Set while the panel's children are being switched, so the panel is not repainted half-done.</summary>
        public bool SuspendPaint { get; set; }

        public PanelEx()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        public Color CanvasColor { get; set; } = SystemColors.Control;

        public eDotNetBarStyle ColorSchemeStyle { get; set; }

        public Color DisabledBackColor { get; set; } = Color.Empty;

        /// <summary>The result the panel stands for in a dialog (set by designers; the panel does not close its form).</summary>
        public DialogResult DialogResult { get; set; }

        public ItemStyle Style { get; } = new ItemStyle();

        /// <summary>The styles the panel takes while pressed and under the mouse; kept, the panel paints its Style.</summary>
        public ItemStyle StyleMouseDown { get; } = new ItemStyle();

        public ItemStyle StyleMouseOver { get; } = new ItemStyle();

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle r = ClientRectangle;
            if (r.Width <= 0 || r.Height <= 0)
                return;

            Color c1 = !Enabled && !DisabledBackColor.IsEmpty ? DisabledBackColor : Style.BackColor1.GetColor();
            Color c2 = Style.BackColor2.GetColor();
            if (!c1.IsEmpty)
            {
                using (Brush b = c2.IsEmpty ? (Brush)new SolidBrush(c1) : new LinearGradientBrush(r, c1, c2, Style.GradientAngle))
                    e.Graphics.FillRectangle(b, r);
            }

            Image img = Style.BackgroundImage;
            if (img != null)
            {
                if (Style.BackgroundImagePosition == eBackgroundImagePosition.TopLeft)
                    e.Graphics.DrawImage(img, r.Left, r.Top, img.Width, img.Height);
                else if (Style.BackgroundImagePosition == eBackgroundImagePosition.Center)
                    e.Graphics.DrawImage(img, r.Left + (r.Width - img.Width) / 2, r.Top + (r.Height - img.Height) / 2, img.Width, img.Height);
                else
                    using (var tb = new TextureBrush(img))
                        e.Graphics.FillRectangle(tb, r);
            }

            if (Style.Border != eBorderType.None && Style.BorderSide != eBorderSide.None)
            {
                Color bc = Style.BorderColor.GetColor();
                using (Pen p = new Pen(bc.IsEmpty ? SystemColors.ControlDark : bc))
                {
                    if ((Style.BorderSide & eBorderSide.Left) != 0) e.Graphics.DrawLine(p, r.Left, r.Top, r.Left, r.Bottom - 1);
                    if ((Style.BorderSide & eBorderSide.Right) != 0) e.Graphics.DrawLine(p, r.Right - 1, r.Top, r.Right - 1, r.Bottom - 1);
                    if ((Style.BorderSide & eBorderSide.Top) != 0) e.Graphics.DrawLine(p, r.Left, r.Top, r.Right - 1, r.Top);
                    if ((Style.BorderSide & eBorderSide.Bottom) != 0) e.Graphics.DrawLine(p, r.Left, r.Bottom - 1, r.Right - 1, r.Bottom - 1);
                }
            }

            if (!string.IsNullOrEmpty(Text))
            {
                Color tc = Style.ForeColor.GetColor();
                using (var sf = new StringFormat { Alignment = Style.Alignment, LineAlignment = StringAlignment.Center })
                using (Brush b = new SolidBrush(tc.IsEmpty ? ForeColor : tc))
                    e.Graphics.DrawString(Text, Font, b, r, sf);
            }
        }
    }
}
