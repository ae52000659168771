// Stand-in for DevComponents.DotNetBar.Charts.Style.SliceVisualStyle of the DevComponents DotNetBar chart library
// (not served by any registry).

namespace DevComponents.DotNetBar.Charts.Style
{
    public class SliceVisualStyle : BaseVisualStyle
    {
        public BaseVisualStyle SliceOuterLabelStyle { get; } = new BaseVisualStyle();
    }
}
