// Stand-in for DevComponents.DotNetBar.Charts.PieChart of the DevComponents DotNetBar chart library
// (not served by any registry): a pie chart, its series and its slice settings
// (nothing is drawn: a renderer)
using System.Collections.ObjectModel;
using DevComponents.DotNetBar.Charts.Style;

namespace DevComponents.DotNetBar.Charts
{
    public class PieChart : BaseChart
    {
        public Collection<PieSeries> ChartSeries { get; } = new Collection<PieSeries>();
        public SliceVisualLayout SubSliceVisualLayout { get; } = new SliceVisualLayout();
        public EffectiveStyles EffectivePieCenterStyle { get; } = new EffectiveStyles();
        public int MaxDetachedOffset { get; set; }
        public MouseClickSliceAction MouseClickSliceAction { get; set; }
        public MouseDoubleClickSliceAction MouseDoubleClickSliceAction { get; set; }
        public PieSelectionMode PieSelectionMode { get; set; }
        public Tbool EnableDragDetach { get; set; }
        public bool IsExploded { get; set; }
        public bool ShowSliceLabelsOnEntry { get; set; }
        public SliceLabelOverlapMode SliceLabelOverlapMode { get; set; }
        public CenterLabelVisibility CenterLabelVisibility { get; set; }
        public double InnerRadius { get; set; }
    }
}
