// Stand-in for DevComponents.DotNetBar.Rendering.Office2007SideBarColorTable of the DevComponents DotNetBar control library
// (not served by any registry): the colours of the side bar panel items.
namespace DevComponents.DotNetBar.Rendering
{
    public class Office2007SideBarColorTable
    {
        public GradientColorTable SideBarPanelItemExpanded { get; set; } = new GradientColorTable();

        public GradientColorTable SideBarPanelItemMouseOver { get; set; } = new GradientColorTable();

        public GradientColorTable SideBarPanelItemPressed { get; set; } = new GradientColorTable();
    }
}
