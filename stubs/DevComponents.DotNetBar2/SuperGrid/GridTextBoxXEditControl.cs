// Stand-in for DevComponents.DotNetBar.SuperGrid.GridTextBoxXEditControl of the DevComponents DotNetBar control library
// (not served by any registry): the text box a grid cell is edited with.
using DevComponents.DotNetBar.Controls;

namespace DevComponents.DotNetBar.SuperGrid
{
    public class GridTextBoxXEditControl : TextBoxX
    {
    }
}
