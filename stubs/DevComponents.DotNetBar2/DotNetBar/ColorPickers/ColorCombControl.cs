// Stand-in for DevComponents.DotNetBar.ColorPickers.ColorCombControl of the DevComponents DotNetBar control library
// (not served by any registry): the colour comb panel; callers only place it (location, size, name, text), so it is a plain control.
using System.Windows.Forms;

namespace DevComponents.DotNetBar.ColorPickers
{
    public class ColorCombControl : Control
    {
    }
}
