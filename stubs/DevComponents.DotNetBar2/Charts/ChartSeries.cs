// Stand-in for DevComponents.DotNetBar.Charts.ChartSeries of the DevComponents DotNetBar chart library
// (not served by any registry): a series of an XY chart: its points, axes, labels and styles
// (nothing is drawn: a renderer)
using System;
using System.Collections.ObjectModel;
using DevComponents.DotNetBar.Charts.Style;

namespace DevComponents.DotNetBar.Charts
{
    public class ChartSeries : IDisposable
    {
        public string Name { get; set; }
        public string LegendText { get; set; }
        public bool Visible { get; set; } = true;
        public object Tag { get; set; }
        public SeriesType SeriesType { get; set; }
        public ScaleType ScaleTypeX { get; set; }
        public ChartLineDisplayMode ChartLineDisplayMode { get; set; }
        public ChartAxis AxisX { get; set; }
        public ChartAxis AxisY { get; set; }
        public SeriesPointCollection SeriesPoints { get; } = new SeriesPointCollection();
        public Collection<DataLabel> DataLabels { get; } = new Collection<DataLabel>();
        public ChartSeriesVisualStyle ChartSeriesVisualStyle { get; } = new ChartSeriesVisualStyle();
        public DataLabelVisualStyle DataLabelVisualStyle { get; } = new DataLabelVisualStyle();
        public ChartLegendItem LegendItem { get; set; }

        /// <summary>The chart that holds the series.</summary>
        public ChartXy Parent { get; internal set; }

        public virtual void Dispose()
        {
            foreach (SeriesPoint point in SeriesPoints)
                point.Dispose();
        }
    }
}
