// Stand-in for DevComponents.DotNetBar.Controls.ProgressBarX of the DevComponents DotNetBar control
// library (not served by any registry): the Windows Forms progress bar.
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class ProgressBarX : ProgressBar
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
    }
}
