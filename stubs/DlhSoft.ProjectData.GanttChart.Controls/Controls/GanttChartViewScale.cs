// Stand-in for DlhSoft.Windows.Controls.GanttChartViewScale of the DlhSoft Gantt chart library (not served by any
// registry): a header row of the chart and how it is drawn.
using System.Windows;
using System.Windows.Media;

namespace DlhSoft.Windows.Controls
{
    public class GanttChartViewScale
    {
        public TimeScale TimeScale { get; set; }

        public TimeScaleTextFormat HeaderTextFormat { get; set; }

        public Brush HeaderBorderBrush { get; set; }

        public Thickness HeaderBorderThickness { get; set; }

        public bool AreVerticalBarsVisible { get; set; }

        public Brush VerticalBarBorderBrush { get; set; }

        public Thickness VerticalBarBorderThickness { get; set; }
    }
}
