// Stand-in for DevComponents.DotNetBar.Charts.PieSeries of the DevComponents DotNetBar chart library
// (not served by any registry): a series of slices.
using System.Collections.ObjectModel;

namespace DevComponents.DotNetBar.Charts
{
    public class PieSeries
    {
        public string Name { get; set; }
        public SeriesType SeriesType { get; set; }
        public Collection<PieSeriesPoint> SeriesPoints { get; } = new Collection<PieSeriesPoint>();
        public string LegendText { get; set; }
        public bool Visible { get; set; } = true;
        public object Tag { get; set; }
    }
}
