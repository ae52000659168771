using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using Xunit;
using VelsatoAfps = Jalvavel.Interfaces.Plm.Velsato.Export;

namespace Jalvavel.Interfaces.Plm.Tests
{
    // The Velsato AFPS export (its link, Export.cs, is still out) opens its manual setup before writing a bar's program: each
    // hole is listed on its side's view, each web/flange punching station is offered the tools of its side, and a hole whose
    // tool no station of its side takes stays red (the setup cannot be confirmed) while fewer than three tools are picked.
    public class VelsatoManualSetupTests
    {
        [Fact]
        public void A_hole_turns_green_once_a_station_of_its_side_takes_its_tool_and_the_other_side_stays_red()
        {
            var none = new VelsatoAfps.PunchingDevice("", "", "", null);
            var options = new VelsatoAfps.ExportOptions
            {
                SecType = SectionType.I,
                Device1 = new VelsatoAfps.PunchingDevice("Web", "Y1", "M11", "D22"),
                Device2 = new VelsatoAfps.PunchingDevice("Flange", "Y2", "M12", "D18"),
                Device3 = none, Device4 = none, Device5 = none, Device6 = none,
            };
            var right = new PartHole { Diameter = 22 };
            right.Plane = PartPlane.Right;
            var left = new PartHole { Diameter = 18 };
            left.Plane = PartPlane.Left;

            using (var manager = new VelsatoAfps.FormManualSetupManager(new List<PartHole> { right, left }, options))
            {
                var lv = (ListView)Field(manager.Form, "lvDiameters");
                Assert.Equal(new[] { "Right View", "22" }, new[] { lv.Items[0].SubItems[0].Text, lv.Items[0].SubItems[1].Text });
                Assert.Equal(new[] { "Left View", "18" }, new[] { lv.Items[1].SubItems[0].Text, lv.Items[1].SubItems[1].Text });

                // the web station is offered its device's tool, "Selected" and the right view's hole; it takes the hole's tool
                var web = (ComboBox)Field(manager.Form, "cbDiameter1");
                web.SelectedItem = "22";
                manager.ReadSelectedTools();

                Assert.Equal(Color.LimeGreen, lv.Items[0].SubItems[0].BackColor);
                Assert.Equal(Color.Red, lv.Items[1].SubItems[0].BackColor);
            }
        }

        private static object Field(object form, string name) =>
            form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);
    }
}
