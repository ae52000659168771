// Stand-in for DevComponents.DotNetBar.Charts.Style.DataLabelVisualStyle of the DevComponents DotNetBar chart library
// (not served by any registry): the look of a point's label.
using System.Drawing;

namespace DevComponents.DotNetBar.Charts.Style
{
    public class DataLabelVisualStyle
    {
        public Background Background { get; set; } = new Background();
        public LinePattern BorderPattern { get; set; }
        public Color BorderColor { get; set; }
        public int BorderThickness { get; set; }
        public Tbool DrawConnector { get; set; }
        public Tbool DrawPointMarker { get; set; }
        public Color TextColor { get; set; }
        public Background HighlightBackground { get; set; } = new Background();
        public Color HighlightBorderColor { get; set; }
        public LinePattern HighlightBorderPattern { get; set; }
        public Color HighlightTextColor { get; set; }
        public RotateDegrees RotateDegrees { get; set; }
    }
}
