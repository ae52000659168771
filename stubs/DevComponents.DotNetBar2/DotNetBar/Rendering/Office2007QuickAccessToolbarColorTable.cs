// Stand-in for DevComponents.DotNetBar.Rendering.Office2007QuickAccessToolbarColorTable of the DevComponents DotNetBar control library
// (not served by any registry): the colours of the quick access toolbar.
using System.Drawing;

namespace DevComponents.DotNetBar.Rendering
{
    public class Office2007QuickAccessToolbarColorTable
    {
        public Color QatCustomizeMenuLabelText { get; set; } = Color.Empty;

        public Color QatCustomizeMenuLabelBackground { get; set; } = Color.Empty;
    }
}
