// Stand-in for DevComponents.DotNetBar.SuperGrid.GridDateTimeInputEditControl of the DevComponents DotNetBar control
// library (not served by any registry): the date and time input a grid cell is edited with.
using DevComponents.Editors.DateTimeAdv;

namespace DevComponents.DotNetBar.SuperGrid
{
    public class GridDateTimeInputEditControl : DateTimeInput
    {
    }
}
