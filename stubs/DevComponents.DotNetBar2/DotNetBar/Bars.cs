// Stand-in for DevComponents.DotNetBar.Bars of the DevComponents DotNetBar control library
// (not served by any registry): the bars a DotNetBarManager owns, found by position or by name.
using System.Collections.Generic;

namespace DevComponents.DotNetBar
{
    public class Bars : List<Bar>
    {
        /// <summary>The bar of that name; null when the manager holds none.</summary>
        public Bar this[string name] => Find(bar => bar.Name == name);
    }
}
