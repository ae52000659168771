// Stand-in for DevComponents.DotNetBar.Charts.ChartLegend of the DevComponents DotNetBar chart library
// (not served by any registry): a chart's legend, its settings and its items
// (nothing is drawn: a renderer)
using System;
using System.Collections.Generic;
using DevComponents.DotNetBar.Charts.Style;

namespace DevComponents.DotNetBar.Charts
{
    public class ChartLegend : IDisposable
    {
        public bool Visible { get; set; }
        public Placement Placement { get; set; }
        public Alignment Alignment { get; set; }
        public bool AlignVerticalItems { get; set; }
        public Direction Direction { get; set; }
        public LegendTrackingMode TrackingMode { get; set; }
        public int MaxVerticalPct { get; set; }
        public int MaxHorizontalPct { get; set; }
        public bool ShowCheckBoxes { get; set; }
        public bool ShowPieSeriesInLegend { get; set; }
        public VisualStyles<BaseVisualStyle> ChartLegendVisualStyles { get; } = new VisualStyles<BaseVisualStyle>();
        public VisualStyles<BaseVisualStyle> ChartLegendItemVisualStyles { get; } = new VisualStyles<BaseVisualStyle>();
        public List<ChartLegendItem> LegendItems { get; } = new List<ChartLegendItem>();
        public EffectiveStyles EffectiveItemStyles { get; } = new EffectiveStyles();
        public EffectiveStyles EffectiveStyles { get; } = new EffectiveStyles();

        public void Dispose()
        {
        }
    }
}
