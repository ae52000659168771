// Stand-in for DevComponents.DotNetBar.Rendering.Office2007WarningBoxColorTable of the DevComponents DotNetBar control
// library (not served by any registry): the colours of warning boxes.
using System.Drawing;

namespace DevComponents.DotNetBar.Rendering
{
    public class Office2007WarningBoxColorTable
    {
        public Color WarningBorderColor { get; set; } = Color.FromArgb(255, 193, 7);

        public Color RedWarningBorderColor { get; set; } = Color.FromArgb(220, 53, 69);

        public Color GreenWarningBorderColor { get; set; } = Color.FromArgb(40, 167, 69);
    }
}
