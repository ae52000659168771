// Stand-in for DevComponents.DotNetBar.BindingDefCollection of the DevComponents DotNetBar control library
// (not served by any registry): the bindings of an item template, in order.
using System.Collections.ObjectModel;

namespace DevComponents.DotNetBar
{
    public class BindingDefCollection : Collection<BindingDef>
    {
    }
}
