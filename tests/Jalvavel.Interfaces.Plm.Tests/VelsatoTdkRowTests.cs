using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using Xunit;
using VelsatoTdk = Jalvavel.Interfaces.Plm.Velsato.Export;

namespace Jalvavel.Interfaces.Plm.Tests
{
    // The Velsato TDK writer (its main pass is in no piece; the export stops at the licence before it) builds one JalnoRa row
    // per tooling: a hole takes the head whose first-pass tool list holds its diameter (else the second pass), its position
    // is shifted by that head's offset and given in tenths of an inch (mm / 2.54) unless the unit is millimetres, and its
    // tool number is the head's tool in the format's table, plus one below V1, plus the plane's offset (web 51).
    public class VelsatoTdkRowTests
    {
        [Fact]
        public void A_web_hole_takes_the_head_of_its_diameter_and_is_written_in_tenths_of_an_inch()
        {
            var cam3d = new ValvoNia.Cad.Cam3D.Cam3D();
            var profile = new I_Profile(300, 150, 7.1, 10.7);
            var item = new PartProfileItem { Length = 1000 };
            var part = new Part("P1");
            cam3d.ProjectStructure.Parts.Add(part);
            cam3d.BaseData.Profiles.Add(profile);
            cam3d.ProfileItems.PartProfileItems.Add(item);
            item.ProfileId = profile.Id;
            part.ProfileItemId = item.Id;
            var hole = new PartHole(PartHoleGeometry.Circle) { Diameter = 22 };
            hole.RefPoints = new PartHoleRefPoints(hole, PartPlane.Web, PartHoleReference.Middle, new Point3D(244, 50.8, 0));
            hole.Plane = PartPlane.Web;
            part.AddTooling(hole, -1);

            var options = new VelsatoTdk.ExportOptions { Unite = VelsatoTdk.Unit.Inch, Format = VelsatoTdk.Formats.F0_TDK, Head1 = 0, Head2 = 10, Head3 = 20, V1 = 24 };
            options.StpTDK.YTools1stPass.AddRange(new[] { "18", "22" });

            var row = new VelsatoTdk.JalnoRa(Tuple.Create<PartTooling, double>(hole, 0), options, null, part);
            Point3D point = hole.GetPoints()[0];

            Assert.Equal(1, row.Tete);
            Assert.Equal(0, row.Passe);
            Assert.Equal((point.X + 10) / 2.54, row.X, 6);
            Assert.Equal(Math.Abs(point.Y) / 2.54, row.Y, 6);
            Assert.Equal(1 + 3 + 1 + 51, row.Tool);

            // in millimetres, with the diameter only in the second pass's list: head 0 of pass 1, no shift by the unit
            options.Unite = VelsatoTdk.Unit.Milimeter;
            options.StpTDK.YTools1stPass.Clear();
            options.StpTDK.YTools2ndPass.Add("22");
            row = new VelsatoTdk.JalnoRa(Tuple.Create<PartTooling, double>(hole, 0), options, null, part);

            Assert.Equal(0, row.Tete);
            Assert.Equal(1, row.Passe);
            Assert.Equal(point.X + 0, row.X, 6);
            Assert.Equal(0 + 1 + 51, row.Tool);
        }
    }
}
