using QuavoRio.Api;
using QuavoRio.Api.Model;
using QuavoRio.Api.Model.Operations;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Xunit;

namespace QuavoRio.Tests
{
    public class OlderVersionsTests : TeklaModel
    {
        /// <summary>
        /// Each older version maps the neutral interfaces and the Tekla objects onto its own wrappers with its own
        /// code (not V2026's); 2019i and 2022 name their namespaces through hidden strings and are not run here.
        /// </summary>
        [Theory]
        [InlineData(ValvoNia.Cad.Tekla.TeklaVersion.Tekla2019)]
        [InlineData(ValvoNia.Cad.Tekla.TeklaVersion.Tekla2020)]
        [InlineData(ValvoNia.Cad.Tekla.TeklaVersion.Tekla2021)]
        [InlineData(ValvoNia.Cad.Tekla.TeklaVersion.Tekla2023)]
        public void MapsTheModelOntoTheVersionsWrappers(ValvoNia.Cad.Tekla.TeklaVersion version)
        {
            Assert.True(new Beam(new Point(0, 0, 0), new Point(1000, 0, 0)).Insert());
            IApi api = TeklaHelper.GetApiManager(null, version, true);
            api.ConnectToCurrentModel();

            IModelObjectEnumerator all = api.CurrentModel.GetModelObjectSelector().GetAllObjects();
            Assert.True(all.MoveNext());
            IBeam beam = Assert.IsAssignableFrom<IBeam>(api.CreateInstanceFrom(all.Current));
            Assert.StartsWith("QuavoRio.V" + version.ToString().Substring(5) + ".Model.", beam.GetType().FullName);
            Assert.Equal(1000, beam.EndPoint.X);
            IOperation operation = (IOperation)api.CreateNewInstance(typeof(IOperation), null);
            Assert.True(operation.IsNumberingUpToDate(beam));
        }

        [Fact]
        public void Cast2023OfAnEdgeWrapper_WrapsTheEdgeInTheVersionsEdge()
        {
            Beam beam = new Beam(new Point(0, 0, 0), new Point(1000, 0, 0));
            beam.Profile.ProfileString = "PL20*200";
            Assert.True(beam.Insert());
            Tekla.Structures.Solid.EdgeEnumerator edges = beam.GetSolid().GetEdgeEnumerator();
            Assert.True(edges.MoveNext());

            object cast = new QuavoRio.V2023.TeklaApi2023().Cast(new QuavoRio.V2023.Solid.TEdge(edges.Current));
            Assert.IsType<QuavoRio.V2023.Solid.TEdge>(cast);
            Assert.Same(edges.Current, ((ITekla)cast).Obj);
        }

        [Fact]
        public void Cast2020OfABeamWrapper_WrapsTheBeamInTheVersionsBeam()
        {
            Beam beam = new Beam(new Point(0, 0, 0), new Point(1000, 0, 0));

            object cast = new QuavoRio.V2020.TeklaApi2020().Cast(new QuavoRio.V2020.Model.TBeam((object)beam));
            Assert.IsType<QuavoRio.V2020.Model.TBeam>(cast);
            Assert.Same(beam, ((ITekla)cast).Obj);
        }
    }
}
