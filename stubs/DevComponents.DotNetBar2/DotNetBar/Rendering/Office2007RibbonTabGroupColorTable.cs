// Stand-in for DevComponents.DotNetBar.Rendering.Office2007RibbonTabGroupColorTable of the DevComponents DotNetBar control library
// (not served by any registry): the colours of one contextual ribbon tab group.
namespace DevComponents.DotNetBar.Rendering
{
    public class Office2007RibbonTabGroupColorTable
    {
        public string Name { get; set; } = "";

        public LinearGradientColorTable Background { get; set; } = new LinearGradientColorTable();
    }
}
