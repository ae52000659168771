// Stand-in for DevComponents.DotNetBar.SuperGrid.GridCheckBoxXEditControl of the DevComponents DotNetBar control library
// (not served by any registry): the check box a grid cell is edited with.
using DevComponents.DotNetBar.Controls;

namespace DevComponents.DotNetBar.SuperGrid
{
    public class GridCheckBoxXEditControl : CheckBoxX
    {
    }
}
