// Stand-in for DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable of the DevComponents DotNetBar
// control library (not served by any registry): a tab state's colours; this stand-in keeps the close marker's.
using System.Drawing;

namespace DevComponents.DotNetBar.Rendering
{
    public class SuperTabItemStateColorTable
    {
        public Color CloseMarker { get; set; } = Color.Empty;
    }
}
