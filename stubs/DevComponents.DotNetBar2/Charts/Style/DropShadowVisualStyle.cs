// Stand-in for DevComponents.DotNetBar.Charts.Style.DropShadowVisualStyle of the DevComponents DotNetBar chart library
// (not served by any registry).

namespace DevComponents.DotNetBar.Charts.Style
{
    public class DropShadowVisualStyle
    {
        public Tbool Enabled { get; set; }
    }
}
