// Stand-in for DevComponents.DotNetBar.Charts.ChartXy of the DevComponents DotNetBar chart library
// (not served by any registry): an XY chart: its axes, series, crosshair and label settings
// (nothing is drawn: a renderer; the mouse and key handlers have nothing to track)
using System.Windows.Forms;
using DevComponents.DotNetBar.Charts.Style;

namespace DevComponents.DotNetBar.Charts
{
    public class ChartXy : BaseChart
    {
        public ChartXy()
        {
            ChartSeries = new ChartSeriesCollection(this);
        }

        public ChartAxis AxisX { get; } = new ChartAxisX();
        public ChartAxis AxisY { get; } = new ChartAxisY();
        public ChartAxesXCollection AncillaryAxesX { get; } = new ChartAxesXCollection();
        public ChartAxesYCollection AncillaryAxesY { get; } = new ChartAxesYCollection();
        public ChartSeriesCollection ChartSeries { get; }
        public ChartCrosshair ChartCrosshair { get; } = new ChartCrosshair();
        public ChartSeriesVisualStyle ChartSeriesVisualStyle { get; } = new ChartSeriesVisualStyle();
        public DataLabelVisualStyle DataLabelVisualStyle { get; } = new DataLabelVisualStyle();
        public PointLabelDisplayMode PointLabelDisplayMode { get; set; }
        public BarLabelPosition BarLabelPosition { get; set; }
        public bool BarOverlayEnabled { get; set; }

        protected virtual bool OnMouseMove(MouseEventArgs e)
        {
            return false;
        }

        protected virtual bool OnMouseClick(MouseEventArgs e)
        {
            return false;
        }

        protected virtual bool OnMouseDown(MouseEventArgs e)
        {
            return false;
        }

        protected virtual bool OnMouseUp(MouseEventArgs e)
        {
            return false;
        }

        protected virtual void OnKeyDown(Keys keyData)
        {
        }

        public override void Dispose()
        {
            foreach (ChartSeries series in ChartSeries)
                series.Dispose();
            base.Dispose();
        }
    }
}
