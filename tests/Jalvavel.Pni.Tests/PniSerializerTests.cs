using System;
using System.Collections.Generic;
using System.IO;
using Jalvavel.Pni;
using Jalvavel.Pni.Serialization;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using Xunit;

namespace Jalvavel.Pni.Tests
{
    public class PniSerializerTests : IDisposable
    {
        private readonly string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + Constants.PniFileExtension);

        public void Dispose()
        {
            File.Delete(path);
        }

        private ProductionNestingIntegration SaveAndOpen(CNCPart part)
        {
            var pni = new ProductionNestingIntegration();
            pni.CNCParts.Add(part);
            PniSerializer.Save(pni, path);

            bool isValid = false;
            var back = PniSerializer.Open(path, ref isValid);
            Assert.True(isValid);
            return back;
        }

        [Fact]
        public void CncPartWithMachineDataReadsBackFromItsPniFile()
        {
            var back = SaveAndOpen(new CNCPart
            {
                UOM = UOM.@in,
                Project = "p100",
                Part = "b12",
                Weight = new Weight(UOW.kg, 12.5),
                Surface = 0.75,
                CNCData = "ST\n  P100\n  B12\nEN\n",
            });

            CNCPart part = Assert.Single(back.CNCParts);
            Assert.Equal("P100", part.Project);
            Assert.Equal("B12", part.Part);
            Assert.Equal(UOM.@in, part.UOM);
            Assert.Equal(12.5, part.Weight.Value);
            Assert.Equal(0.75, part.Surface);
            Assert.Equal("ST\n  P100\n  B12\nEN\n", part.CNCData);
        }

        [Fact]
        public void CncPartFromCam3DReadsBackWithItsHoleAndWeight()
        {
            // A 500 x 300 plate, 12 thick, with one 22 hole.
            var cam3D = new Cam3D(Cam3DType.Part);
            var material = new Material { Name = "S355", Density = 7.85 };
            cam3D.BaseData.Materials.Add(material);
            var profile = new Plate_Profile(12) { Name = "PL12" };
            cam3D.BaseData.Profiles.Add(profile);
            var item = new PartProfileItem { ProfileId = profile.Id, ProfileType = ProfileType.Plate, Length = 500, Width = 300 };
            cam3D.ProfileItems.PartProfileItems.Add(item);
            cam3D.ProjectStructure.Projects.Add(new Project { Name = "p1" });
            var cadPart = new Part("a1") { MaterialId = material.Id, ProfileItemId = item.Id };
            cam3D.ProjectStructure.Parts.Add(cadPart);
            var hole = new PartHole(PartHoleGeometry.Circle) { Diameter = 22 };
            hole.RefPoints = new PartHoleRefPoints(hole, ValvoNia.Cad.Cam3D.PartPlane.FrontWeb, PartHoleReference.Undefined, new Point3D(100, 50, 0));
            cadPart.AddTooling(hole);

            var back = SaveAndOpen(new CNCPart(cam3D) { Weight = new Weight(UOW.kg, 14.1), Surface = 0.3 });

            CNCPart part = Assert.Single(back.CNCParts);
            Assert.Null(part.InnerExceptions);
            Assert.Equal("P1", part.Project);
            Assert.Equal("A1", part.Part);
            Assert.Equal(14.1, part.Weight.Value);
            Assert.Equal(0.3, part.Surface);
            Part readPart = part.Cam3D.ProjectStructure.Parts.GetFirst();
            Assert.Equal(12, Assert.IsType<Plate_Profile>(readPart.GetProfile()).A, 6);
            PartHole readHole = Assert.Single(readPart.GetToolings().Holes);
            Assert.Equal(22, readHole.Diameter, 6);
            Assert.Equal(100, readHole.RefPoints.PointList[0, 0].X, 6);
        }

        [Fact]
        public void NestedPositionsReadBackFromThePniFileAreFoundInASetOfTheWrittenOnes()
        {
            var written = new HashSet<NestedPosition>
            {
                new NestedPosition { PosX = 120.5, PosY = 40 },
                new NestedPosition { PosX = 620.5, PosY = 40, Angle = 90, FlameCount = 2, FlameGap = 15 },
            };
            var nestedPart = new NestedPart { Project = "p1", Part = "a1" };
            nestedPart.Positions.AddRange(written);
            var nesting = new Nesting { NestingID = 1 };
            nesting.NestedParts.Add(nestedPart);
            var pni = new ProductionNestingIntegration();
            pni.Nestings.NestingsList.Add(nesting);
            PniSerializer.Save(pni, path);

            bool isValid = false;
            var back = PniSerializer.Open(path, ref isValid);

            NestedPart readPart = Assert.Single(Assert.Single(back.Nestings.NestingsList).NestedParts);
            Assert.Equal(2, readPart.Positions.Count);
            Assert.True(written.SetEquals(readPart.Positions));
        }

        [Fact]
        public void FileOfANewerMajorVersionIsRefused()
        {
            var pni = new ProductionNestingIntegration { Version = "22.0" };
            PniSerializer.Save(pni, path);

            bool isValid = true;
            var ex = Assert.Throws<PniSerializerException>(() => PniSerializer.Open(path, ref isValid));
            Assert.Equal(PniSerializerExceptionType.UnknownVersion, ex.Type);
            Assert.False(isValid);
        }
    }
}
