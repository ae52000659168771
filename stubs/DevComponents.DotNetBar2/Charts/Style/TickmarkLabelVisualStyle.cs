// Stand-in for DevComponents.DotNetBar.Charts.Style.TickmarkLabelVisualStyle of the DevComponents DotNetBar chart library
// (not served by any registry): the look of tickmark labels.
using System.Drawing;

namespace DevComponents.DotNetBar.Charts.Style
{
    public class TickmarkLabelVisualStyle
    {
        public Color TextColor { get; set; }
    }
}
