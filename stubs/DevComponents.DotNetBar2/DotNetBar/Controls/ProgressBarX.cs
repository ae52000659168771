// Stand-in for DevComponents.DotNetBar.Controls.ProgressBarX of the DevComponents DotNetBar control
// library (not served by any registry): the Windows Forms progress bar.
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class ProgressBarX : ProgressBar
    {
        public ProgressBarX()
        {
            // The DotNetBar bar takes a transparent background (it paints over its parent).
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();

        /// <summary>The colours of the chunk gradient; a plain progress bar paints in its own colour.</summary>
        public System.Drawing.Color ChunkColor { get; set; }

        public System.Drawing.Color ChunkColor2 { get; set; }

        /// <summary>The DotNetBar style of the bar (its Windows Forms bar style stays as is).</summary>
        public new eDotNetBarStyle Style { get; set; }

        /// <summary>Marquee runs the Windows Forms bar's marquee; Standard shows Value.</summary>
        public eProgressItemType ProgressType
        {
            get { return base.Style == ProgressBarStyle.Marquee ? eProgressItemType.Marquee : eProgressItemType.Standard; }
            set { base.Style = value == eProgressItemType.Marquee ? ProgressBarStyle.Marquee : ProgressBarStyle.Continuous; }
        }

        /// <summary>Whether the bar shows its Text; the Windows Forms bar draws no text.</summary>
        public bool TextVisible { get; set; }

        /// <summary>The state colour of the chunk; the Windows Forms bar paints in its own colour.</summary>
        public eProgressBarItemColor ColorTable { get; set; }

        public bool FocusCuesEnabled { get; set; } = true;
    }
}
