using System.Collections.Generic;
using System.Linq;
using DevComponents.AdvTree;
using ElnoRa.Data.Alridex.Dashboard;
using NormeLin.Plm.Analysis.Gadget;
using ValvoNia.Base.Enums;
using Xunit;

namespace ElnoRa.Data.Alridex.Tests
{
    public class GadgetIndicatorTests
    {
        [Fact]
        public void Indicators_stand_under_their_group_and_are_marked_by_the_sign_of_their_change()
        {
            using (var control = new GadgetIndicator())
            {
                control.ShowIndicators(new List<Indicator>
                {
                    new Indicator("Weight", 150, 100, MeasurementType.Poids, "Production"),
                    new Indicator("Time", 80, 100, MeasurementType.Poids, "Production"),
                    new Indicator("Parts", 0, 0, MeasurementType.Poids, " "),
                });

                AdvTree tree = control.Controls.OfType<AdvTree>().Single();
                Node legend = tree.Nodes.Cast<Node>().Single();
                Assert.Equal(2, legend.Nodes.Count);

                Node group = legend.Nodes[0];
                Assert.Equal("Production", group.Text);
                Assert.Equal(new[] { "Weight", "Time" }, group.Nodes.Cast<Node>().Select(n => n.Text));
                Assert.Equal("thumbup.png", group.Nodes[0].Cells[1].Images.ImageKey);
                Assert.Equal(0.5.ToString("P0"), group.Nodes[0].Cells[1].Text);
                Assert.Equal("thumbdown.png", group.Nodes[1].Cells[1].Images.ImageKey);

                // A blank group counts as none: the indicator hangs from the legend, and no change is a warning.
                Node parts = legend.Nodes[1];
                Assert.Equal("Parts", parts.Text);
                Assert.Equal("warning.png", parts.Cells[1].Images.ImageKey);
            }
        }
    }
}
