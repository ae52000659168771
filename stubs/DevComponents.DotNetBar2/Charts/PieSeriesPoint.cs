// Stand-in for DevComponents.DotNetBar.Charts.PieSeriesPoint of the DevComponents DotNetBar chart library
// (not served by any registry): one slice, its values, labels and styles.
using System;
using DevComponents.DotNetBar.Charts.Style;

namespace DevComponents.DotNetBar.Charts
{
    public class PieSeriesPoint : IDisposable
    {
        public object ValueX { get; set; }
        public object[] ValueY { get; set; }
        public string OuterSliceLabel { get; set; }
        public string InnerSliceLabel { get; set; }
        public string LegendText { get; set; }
        public bool Visible { get; set; } = true;
        public VisualStyles<SliceVisualStyle> SliceVisualStyles { get; } = new VisualStyles<SliceVisualStyle>();
        public VisualStyles<BaseVisualStyle> ChartLegendItemVisualStyles { get; } = new VisualStyles<BaseVisualStyle>();

        public virtual void Dispose()
        {
        }
    }
}
