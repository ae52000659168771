// Stand-in for DevComponents.DotNetBar.Charts.Style.BorderPattern of the DevComponents DotNetBar chart library
// (not served by any registry): the line of a border.
using System.Drawing;

namespace DevComponents.DotNetBar.Charts.Style
{
    public class BorderPattern
    {
        public Color LineColor { get; set; }
    }
}
