using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.File;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    // The default (encrypted, hashed) Cam3D file save/load computes its hash algorithm name through
    // jm.fwd, a hidden-string lookup whose resource is not in the tree, so it cannot run here. The
    // CncPart text form that the PNI part (Jalvavel.Pni/CNCPart.cs) writes and reads takes no hash
    // or encryption and is tested instead.
    public class Cam3DFileTests
    {
        // A 500 x 300 plate, 12 thick, in S355, with one 22 hole, built the way the DSTV converter does.
        private static Cam3D.Cam3D PlateWithHole()
        {
            var cam3D = new Cam3D.Cam3D(Cam3DType.Part);
            var material = new Material { Name = "S355", Density = 7.85 };
            cam3D.BaseData.Materials.Add(material);
            var profile = new Plate_Profile(12) { Name = "PL12" };
            cam3D.BaseData.Profiles.Add(profile);
            var item = new PartProfileItem { ProfileId = profile.Id, ProfileType = ProfileType.Plate, Length = 500, Width = 300 };
            cam3D.ProfileItems.PartProfileItems.Add(item);
            cam3D.ProjectStructure.Projects.Add(new Project { Name = "P1" });
            var part = new Part("A1") { MaterialId = material.Id, ProfileItemId = item.Id };
            cam3D.ProjectStructure.Parts.Add(part);
            var hole = new PartHole(PartHoleGeometry.Circle) { Diameter = 22 };
            hole.RefPoints = new PartHoleRefPoints(hole, PartPlane.FrontWeb, PartHoleReference.Undefined, new Point3D(100, 50, 0));
            part.AddTooling(hole);
            return cam3D;
        }

        [Fact]
        public void CncPartText_WrittenAndReadBack_KeepsThePart()
        {
            string data = new Cam3DFile(PlateWithHole()).ToString(Cam3DObjectType.CncPart);

            var file = new Cam3DFile();
            Assert.Null(file.LoadFromString(data, Cam3DObjectType.CncPart));

            Cam3D.Cam3D read = file.Cam3D;
            Assert.NotNull(read);
            Assert.Equal(Cam3DType.Part, read.Type);
            Assert.Equal("P1", read.ProjectStructure.Projects[0].Name);
            Part part = read.ProjectStructure.Parts.GetFirst();
            Assert.Equal("A1", part.Name);
            Assert.Equal("S355", part.GetMaterial().Name);
            Assert.Equal(ProfileType.Plate, part.GetPartProfileItem().ProfileType);
            Assert.Equal(500, part.GetPartProfileItem().Length, 6);
            Assert.Equal(300, part.GetPartProfileItem().Width, 6);
            Assert.Equal(12, Assert.IsType<Plate_Profile>(part.GetProfile()).A, 6);

            PartHole hole = Assert.Single(part.GetToolings().Holes);
            Assert.Equal(22, hole.Diameter, 6);
            Assert.Equal(PartPlane.FrontWeb, hole.RefPoints.Plane);
            Assert.Equal(100, hole.RefPoints.PointList[0, 0].X, 6);
            Assert.Equal(50, hole.RefPoints.PointList[0, 0].Y, 6);
        }

        [Fact]
        public void CncPartText_ThatIsNotXml_IsReportedAndGivesNoModel()
        {
            var file = new Cam3DFile();

            AggregateException errors = file.LoadFromString("not a part", Cam3DObjectType.CncPart);

            Assert.NotNull(errors);
            Assert.Null(file.Cam3D);
        }

        [Fact]
        public void CheckVersion_ComparesMajorAndMinorWithTheFormatVersion()
        {
            Assert.Equal(Cam3DFileVersionStatus.Match, new Cam3DFile { Version = "1.2.9" }.CheckVersion());
            Assert.Equal(Cam3DFileVersionStatus.MinorLower, new Cam3DFile { Version = "1.1" }.CheckVersion());
            Assert.Equal(Cam3DFileVersionStatus.MinorGreater, new Cam3DFile { Version = "1.5" }.CheckVersion());
            Assert.Equal(Cam3DFileVersionStatus.MajorGreater, new Cam3DFile { Version = "2.0" }.CheckVersion());
            Assert.Equal(Cam3DFileVersionStatus.MajorLower, new Cam3DFile { Version = "0.9" }.CheckVersion());
        }

        [Fact]
        public void IProfile_SectionAreaAndOutlineLength_FollowItsDimensions()
        {
            // H 200, B 100, web 5.6, flanges 8.5: the area that weights rest on (2*B*E + (H-2E)*A) and
            // the outline length used for painted surface (2H + 4B - 2A).
            var profile = new I_Profile(200, 100, 5.6, 8.5);

            Assert.Equal(2 * 100 * 8.5 + (200 - 2 * 8.5) * 5.6, profile.GetContourArea(), 6);
            Assert.Equal(2 * 200 + 4 * 100 - 2 * 5.6, profile.GetContourLength(), 6);
        }
    }
}
