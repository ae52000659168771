// Stand-in for DevComponents.DotNetBar.Controls.ProgressBarX of the DevComponents DotNetBar control
// library (not served by any registry): the Windows Forms progress bar.
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class ProgressBarX : ProgressBar
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();

        /// <summary>The colours of the chunk gradient; a plain progress bar paints in its own colour.</summary>
        public System.Drawing.Color ChunkColor { get; set; }

        public System.Drawing.Color ChunkColor2 { get; set; }

        /// <summary>The DotNetBar style of the bar (its Windows Forms bar style stays as is).</summary>
        public new eDotNetBarStyle Style { get; set; }
    }
}
