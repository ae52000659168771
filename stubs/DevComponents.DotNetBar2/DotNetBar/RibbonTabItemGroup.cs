// Stand-in for DevComponents.DotNetBar.RibbonTabItemGroup of the DevComponents DotNetBar control library
// (not served by any registry): a named group that ribbon tabs belong to.
using System.ComponentModel;

namespace DevComponents.DotNetBar
{
    public class RibbonTabItemGroup : Component
    {
        public string GroupTitle { get; set; } = "";

        public string Name { get; set; }

        /// <summary>The colour the group's title is painted in.</summary>
        public eRibbonTabGroupColor Color { get; set; }

        /// <summary>The style of the group's title.</summary>
        public ElementStyle Style { get; } = new ElementStyle();
    }
}
