// Stand-in for DevComponents.DotNetBar.SuperGrid.FilterExprColors of the DevComponents DotNetBar control library
// (not served by any registry): the colours a grid's filter expressions are shown in.
using System.Drawing;

namespace DevComponents.DotNetBar.SuperGrid
{
    public class FilterExprColors
    {
        public Color SysFunction { get; set; } = Color.Empty;
    }
}
