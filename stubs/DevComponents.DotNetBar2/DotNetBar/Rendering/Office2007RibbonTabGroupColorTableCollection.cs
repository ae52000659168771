// Stand-in for DevComponents.DotNetBar.Rendering.Office2007RibbonTabGroupColorTableCollection of the DevComponents DotNetBar control library
// (not served by any registry): the colours of the contextual ribbon tab groups.
using System.Collections.ObjectModel;

namespace DevComponents.DotNetBar.Rendering
{
    public class Office2007RibbonTabGroupColorTableCollection : Collection<Office2007RibbonTabGroupColorTable>
    {
    }
}
