using System.Linq;
using System.Text.Json;
using Jalvavel.Cad.Cam3D.BaseData.CadProfiles;
using Jalvavel.Cad.Cam3D.Exceptions;
using Jalvavel.Cad.Cam3D.ProfileItems;
using Jalvavel.Cad.Cam3D.ProjectStructure;
using Xunit;

namespace Cam3DTests
{
    public class Cam3DTests
    {
        [Fact]
        public void Model_NumbersItsItemsAndLinksPartsToTheirProfile()
        {
            var cam3D = new Jalvavel.Cad.Cam3D.Cam3D();
            var beam = new IBeam("IBeam 1") { Height = 100, Width = 55, WebThickness = 3.6, FlangeThickness = 5.7 };
            var plate = new Plate("Plate 1") { Thickness = 10 };
            cam3D.BaseData.Profiles.Add(beam);
            cam3D.BaseData.Profiles.Add(plate);
            var profileItem = new ProfileItem(plate.Id, 500.0, 300.0);
            cam3D.ProfileItems.Add(profileItem);
            var part = new Part("P2") { ProfileItemId = profileItem.Id };
            cam3D.ProjectStructure.Parts.Add(part);

            Assert.Equal(new[] { 0, 1 }, cam3D.BaseData.Profiles.Select(p => p.Id));
            Assert.Same(plate, profileItem.GetProfile());
            Assert.Same(part, Assert.Single(plate.GetParts()));
            Assert.Empty(beam.GetParts());
        }

        [Fact]
        public void PartItemsOfOneAssemblyAndPlacement_GroupIntoOneWithTheirQuantity()
        {
            var part = new Part("P2");
            for (int i = 0; i < 3; i++)
                part.PartItems.Add(new PartItem(0, i, 2) { InternalGuid = "g" + i });
            part.PartItems.Add(new PartItem(1, 0, 1) { InternalGuid = "other" });

            part.PartItems.GroupByAssemblyIdKeepMatrix();

            var grouped = part.PartItems.Single(pi => pi.AssemblyId == 0);
            Assert.Equal(6, grouped.Quantity);
            Assert.Null(grouped.InternalGuid);
            Assert.Equal("other", part.PartItems.Single(pi => pi.AssemblyId == 1).InternalGuid);
        }

        [Fact]
        public void AssemblyItemOfQuantityTwo_ExplodesIntoTwoItems_EachPlacingThePart()
        {
            var cam3D = new Jalvavel.Cad.Cam3D.Cam3D();
            var assembly = new Assembly("A1");
            cam3D.ProjectStructure.Assemblies.Add(assembly);
            assembly.AssemblyItems.Add(new AssemblyItem(-1, 2));
            var part = new Part("P1");
            cam3D.ProjectStructure.Parts.Add(part);
            part.PartItems.Add(new PartItem(assembly.Id, assembly.AssemblyItems[0].Id, 1));

            assembly.AssemblyItems.ExplodeByPartItem();

            Assert.Equal(2, assembly.AssemblyItems.Count);
            Assert.All(assembly.AssemblyItems, ai => Assert.Single(ai.GetPartItems()));
        }

        [Fact]
        public void RectangularBar_IsWrittenAndReadBackAsItself()
        {
            var bar = new RectangularBar("R 40x20") { Height = 40, Width = 20 };

            var read = JsonSerializer.Deserialize<RectangularBar>(JsonSerializer.Serialize(bar))!;

            Assert.Equal("R 40x20", read.Name);
            Assert.Equal(40, read.Height);
            Assert.Equal(20, read.Width);
        }

        [Fact]
        public void IBeamWithWebRadius_HasOneClosedOutline_AnInvalidOneNone()
        {
            var beam = new IBeam("IPE 100") { Height = 100, Width = 55, WebThickness = 4.1, FlangeThickness = 5.7, WebRadius = 7 };

            var contour = Assert.Single(beam.GetContours(true));

            Assert.True(contour.IsClosed());
            Assert.Equal(16, contour.Curves.Count);
            Assert.Throws<InvalidProfileDimensionException>(() => new IBeam("empty").GetContours(true));
        }

        [Fact]
        public void RectangularTube_HasAnOuterAndAnInnerOutline_RoundedWhenItHasARadius()
        {
            var tube = new RectangularTube("RHS 100x50x4") { Height = 100, Width = 50, Thickness = 4 };

            var square = tube.GetContours(true);
            tube.Radius = 8;
            var rounded = tube.GetContours(true);

            Assert.Equal(new[] { 300.0, 268.0 }, square.Select(p => System.Math.Round(p.Length, 6)));
            Assert.All(rounded, p => Assert.True(p.IsClosed()));
            Assert.Equal(new[] { 8, 8 }, rounded.Select(p => p.Curves.Count));
            Assert.True(rounded[0].Length < square[0].Length);
        }

        [Fact]
        public void Model_IsWrittenAndReadBackWithItsProfiles()
        {
            var cam3D = new Jalvavel.Cad.Cam3D.Cam3D();
            cam3D.BaseData.Profiles.Add(new Plate("Plate 1") { Thickness = 12 });

            var read = JsonSerializer.Deserialize<Jalvavel.Cad.Cam3D.Cam3D>(JsonSerializer.Serialize(cam3D))!;

            var plate = Assert.IsType<Plate>(Assert.Single(read.BaseData.Profiles));
            Assert.Equal("Plate 1", plate.Name);
            Assert.Equal(12, plate.Thickness);
        }
    }
}
