using System.Collections.Generic;
using System.Linq;
using QuavoRio.Api;
using QuavoRio.Api.Catalogs;
using QuavoRio.Api.Model;
using QuavoRio.Api.Model.Operations;
using Tekla.Structures.Catalogs;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Xunit;

namespace QuavoRio.Tests
{
    public class TeklaApiTests : TeklaModel
    {
        /// <summary>A flat bar 1000 long with two holes (a bolt array through it) and a square plate.</summary>
        private static void FillModel()
        {
            Beam beam = new Beam(new Point(0, 0, 0), new Point(1000, 0, 0));
            beam.Profile.ProfileString = "PL20*200";
            beam.Material.MaterialString = "S235JR";
            beam.PartNumber = new NumberingSeries("P", 1);
            Assert.True(beam.Insert());

            ContourPlate plate = new ContourPlate();
            plate.Profile.ProfileString = "PL10";
            foreach (Point p in new[] { new Point(0, 500, 0), new Point(300, 500, 0), new Point(300, 800, 0), new Point(0, 800, 0) })
                plate.AddContourPoint(new ContourPoint(p, null));
            Assert.True(plate.Insert());

            BoltArray bolts = new BoltArray { PartToBeBolted = beam, PartToBoltTo = beam, FirstPosition = new Point(100, 0, 0), SecondPosition = new Point(900, 0, 0), BoltSize = 20, BoltStandard = "8.8" };
            bolts.AddBoltDistX(0);
            bolts.AddBoltDistX(200);
            bolts.AddBoltDistY(0);
            Assert.True(bolts.Insert());
        }

        private static IApi Connect(ValvoNia.Cad.Tekla.TeklaVersion version = ValvoNia.Cad.Tekla.TeklaVersion.Tekla2026)
        {
            IApi api = TeklaHelper.GetApiManager(null, version, true);
            Assert.Equal(version.ToString(), api.Version.ToString());
            api.ConnectToCurrentModel();
            Assert.True(api.Connected);
            return api;
        }

        [Theory]
        [InlineData(ValvoNia.Cad.Tekla.TeklaVersion.Tekla2026)]
        [InlineData(ValvoNia.Cad.Tekla.TeklaVersion.Tekla2025)]
        [InlineData(ValvoNia.Cad.Tekla.TeklaVersion.Tekla2024)]
        public void ReadsTheModelIntoTheApiObjects(ValvoNia.Cad.Tekla.TeklaVersion version)
        {
            FillModel();
            IApi api = Connect(version);

            List<object> read = new List<object>();
            IModelObjectEnumerator all = api.CurrentModel.GetModelObjectSelector().GetAllObjects();
            while (all.MoveNext())
                read.Add(api.CreateInstanceFrom(all.Current));

            IBeam beam = read.OfType<IBeam>().Single();
            Assert.Equal(1000, beam.EndPoint.X);
            Assert.Equal("PL20*200", beam.Profile.ProfileString);
            Assert.Equal("S235JR", beam.Material.MaterialString);
            Assert.Equal(2, read.OfType<IAssembly>().Count());
            // The exports make the version's objects from the neutral interfaces.
            IOperation operation = (IOperation)api.CreateNewInstance(typeof(IOperation), null);
            Assert.True(operation.IsNumberingUpToDate(beam));

            IContourPlate plate = read.OfType<IContourPlate>().Single();
            Assert.Equal(4, plate.Contour.ContourPoints.Count);

            // The beam's holes: the bolt array that bolts it, with its two bolts along the beam.
            IModelObjectEnumerator bolts = beam.GetBolts();
            Assert.True(bolts.MoveNext());
            IBoltGroup group = (IBoltGroup)api.CreateInstanceFrom(bolts.Current);
            Assert.Equal(20, group.BoltSize);
            Assert.Equal(new[] { 100.0, 300.0 }, group.BoltPositions.Cast<Point>().Select(p => p.X));
            Assert.False(bolts.MoveNext());
        }

        [Fact]
        public void ReadsTheCatalogIntoTheApiObjects()
        {
            LibraryProfileItem profile = new LibraryProfileItem { ProfileName = "HEA200" };
            profile.aProfileItemParameters.Add(new ProfileItemParameter { Symbol = "h", Value = 190 });
            Assert.True(profile.Insert());
            IApi api = Connect();
            api.ConnectToCatalogHandler();

            IProfileItemEnumerator profiles = api.CatalogHandler.GetLibraryProfileItems();
            Assert.True(profiles.MoveNext());
            ILibraryProfileItem item = (ILibraryProfileItem)api.CreateInstanceFrom(profiles.Current);
            Assert.Equal("HEA200", item.ProfileName);
            IProfileItemParameter height = (IProfileItemParameter)api.CreateInstanceFrom(item.aProfileItemParameters[0]);
            Assert.Equal("h", height.Symbol);
            Assert.Equal(190, height.Value);
            Assert.False(profiles.MoveNext());
        }
    }
}
