using System.Drawing;
using System.Linq;
using ElnoRa.Data.Alridex.LayoutGamme;
using ElnoRa.Data.Alridex.LayoutGamme.Serialization;
using Xunit;

namespace ElnoRa.Data.Alridex.Tests
{
    // Workstations stand on NormeLin.Plm's Ws tables, whose descriptions are hidden strings (Ws_Table.SetDescription
    // reaches ResourceStrings and fails there), so these tests build layouts of start points.
    public class LayoutGammeTests
    {
        private static Layout NewLayout()
        {
            var manager = new LayoutManager();
            var layout = new Layout();
            manager.Add(layout);
            layout.LayoutXmlSerialize = new LayoutXmlSerialize();
            return layout;
        }

        [Fact]
        public void Start_points_placed_on_a_layout_are_saved_at_their_grid_place()
        {
            Layout layout = NewLayout();
            StartPointXmlSerialize first = layout.LayoutXmlSerialize.GetNewStartPointXmlSerialize();
            StartPointXmlSerialize second = layout.LayoutXmlSerialize.GetNewStartPointXmlSerialize();
            layout.AddStartPoint(first, new Point(60, 40), false);
            layout.AddStartPoint(second, new Point(310, 90), false);

            LayoutXmlSerialize saved = layout.LayoutXmlSerialize;

            Assert.Equal(new[] { 0, 1 }, saved.StartPointList.Select(s => s.Id));
            // Positions snap to the 25-pixel grid of the layout.
            Assert.Equal(new Point(50, 50), new Point(saved.GetStartPointXmlSerialize(0).X, saved.GetStartPointXmlSerialize(0).Y));
            Assert.Equal(new Point(300, 100), new Point(saved.GetStartPointXmlSerialize(1).X, saved.GetStartPointXmlSerialize(1).Y));
            // The saved text (UTF-16, as the writer emits it) reads back with its start points, through both readers.
            string xml = LayoutXmlSerialize.Serialize(saved);
            Assert.Equal(new[] { 0, 1 }, LayoutXmlSerialize.Deserialize(xml).StartPointList.Select(s => s.Id));
            Assert.Equal(300, layout.Deserialize(layout.Serialize(saved)).GetStartPointXmlSerialize(1).X);
        }

        [Fact]
        public void Deleting_a_start_point_drops_it_from_the_saved_layout_but_resetting_the_layout_keeps_them()
        {
            Layout layout = NewLayout();
            StartPoint kept = layout.AddStartPoint(layout.LayoutXmlSerialize.GetNewStartPointXmlSerialize(), new Point(50, 50), false);
            StartPoint deleted = layout.AddStartPoint(layout.LayoutXmlSerialize.GetNewStartPointXmlSerialize(), new Point(150, 50), false);

            layout.DeleteStartPoint(deleted);

            Assert.Equal(new[] { kept.StartPointXmlSerialize }, layout.LayoutXmlSerialize.StartPointList);
            layout.ResetWorkstation();
            Assert.Empty(layout.Controls);
            Assert.Equal(new[] { kept.StartPointXmlSerialize }, layout.LayoutXmlSerialize.StartPointList);
        }
    }
}
