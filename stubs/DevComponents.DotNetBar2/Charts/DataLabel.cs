// Stand-in for DevComponents.DotNetBar.Charts.DataLabel of the DevComponents DotNetBar chart library
// (not served by any registry): the label shown beside a point.

namespace DevComponents.DotNetBar.Charts
{
    public class DataLabel
    {
        public DataLabel(SeriesPoint seriesPoint)
        {
            SeriesPoint = seriesPoint;
        }

        public SeriesPoint SeriesPoint { get; }
        public string Text { get; set; }
        public BarLabelPosition BarLabelPosition { get; set; }

        /// <summary>Asks the chart to lay the label out again (nothing is drawn).</summary>
        public void InvalidateLayout()
        {
        }
    }
}
