// Stand-in for DevComponents.DotNetBar.BaseItem of the DevComponents DotNetBar control library
// (not served by any registry): the common base of the items that bars, ribbons and menus hold.
using System.ComponentModel;

namespace DevComponents.DotNetBar
{
    public class BaseItem : Component
    {
        public string Name { get; set; }

        public virtual string Text { get; set; }

        public object Tag { get; set; }
    }
}
