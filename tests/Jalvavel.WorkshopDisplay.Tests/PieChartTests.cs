using System.Drawing;
using System.Linq;
using ElnoRa.Chart;
using ElnoRa.Chart.Pie;
using Xunit;

namespace Jalvavel.WorkshopDisplay.Tests
{
    // The balance charts set their slices' figures on PiePoints that an ElnoRa pie chart shows.
    public class PieChartTests
    {
        private static DevComponents.DotNetBar.Charts.PieSeriesPoint[] Slices(PieChart chart)
        {
            var pie = (DevComponents.DotNetBar.Charts.PieChart)((IChart)chart).GetChart();
            return pie.ChartSeries.Single().SeriesPoints.ToArray();
        }

        [Fact]
        public void Slices_take_the_palette_in_order_of_decreasing_value()
        {
            var palette = new[] { Color.Red, Color.Green };
            var chart = new PieChart(palette);
            chart.SetPoints(new[] { new PiePoint("small", 1, null), new PiePoint("big", 5, null), new PiePoint("mid", 3, null) });

            var slices = Slices(chart);
            Assert.Equal(new object[] { "big", "mid", "small" }, slices.Select(s => s.ValueX));
            Assert.Equal(new[] { Color.Red, Color.Green, Color.Red }, slices.Select(s => s.SliceVisualStyles.Default.Background.Color1));
        }

        [Fact]
        public void A_new_figure_on_a_point_shows_in_its_slice_and_legend_until_the_points_are_replaced()
        {
            var chart = new PieChart();
            var done = new PiePoint("Done", 0, Color.Green);
            chart.SetPoints(new[] { done });
            var slice = Slices(chart).Single();
            Assert.Equal("Done (0)", slice.LegendText);

            done.Value = 12.5;
            Assert.Equal(new object[] { 12.5 }, slice.ValueY);
            Assert.Equal("Done (12.5)", slice.LegendText);

            done.DisplayValue = 3;
            done.Value = 20;
            Assert.Equal("Done (3)", slice.LegendText);

            chart.SetPoints(new[] { new PiePoint("Other", 1, null) });
            done.Value = 40;
            Assert.Equal("Done (3)", slice.LegendText);
        }
    }
}
