// Stand-in for DevComponents.DotNetBar.Rendering.Office2007ButtonItemColorTableCollection of the DevComponents DotNetBar control library
// (not served by any registry): the button colour tables, one per button colour.
using System.Collections.ObjectModel;

namespace DevComponents.DotNetBar.Rendering
{
    public class Office2007ButtonItemColorTableCollection : Collection<Office2007ButtonItemColorTable>
    {
    }
}
