using System.Collections.Generic;
using QuavoRio.Api;
using QuavoRio.Api.Filtering;
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Model;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Xunit;
using PartFilter = QuavoRio.Api.Filtering.Categories.PartFilterExpressions;
using TeklaVersion = ValvoNia.Cad.Tekla.TeklaVersion;

namespace QuavoRio.Tests
{
    /// <summary>The rules of QuavoRio's own Tekla abstraction that the exports rest on, through the 2026 version over the stand-in.</summary>
    public class ApiRulesTests : TeklaModel
    {
        private static IApi Connect()
        {
            IApi api = TeklaHelper.GetApiManager(null, TeklaVersion.Tekla2026, true);
            api.ConnectToCurrentModel();
            Assert.True(api.Connected);
            return api;
        }

        private static IBeam ReadBeam(IApi api)
        {
            IModelObjectEnumerator all = api.CurrentModel.GetModelObjectSelector().GetAllObjects();
            while (all.MoveNext())
                if (api.CreateInstanceFrom(all.Current) is IBeam beam)
                    return beam;
            return null;
        }

        [Fact]
        public void NoManagerWithoutAVersion()
        {
            // TeklaUnknown stands for no version: no manager, and no manager file name to load one from.
            Assert.Null(TeklaHelper.GetApiManager(null, TeklaVersion.TeklaUnknown, true));
            Assert.Equal(string.Empty, TeklaHelper.GetTeklaApiManagerFilename(TeklaVersion.TeklaUnknown));
            Assert.Equal("Manager_QUICK_FICHIER_2026.dll", TeklaHelper.GetTeklaApiManagerFilename(TeklaVersion.Tekla2026));
        }

        [Fact]
        public void PartWorkPlaneGivesThePartsLocalCoordinates()
        {
            Beam beam = new Beam(new Point(1000, 500, 0), new Point(1000, 1500, 0));
            beam.Profile.ProfileString = "PL20*200";
            Assert.True(beam.Insert());
            IApi api = Connect();

            // As the Cam3D export does: a work plane on the part's coordinate system, then the part read again in it.
            IBeam read = ReadBeam(api);
            ITransformationPlane partPlane = (ITransformationPlane)api.CreateNewInstance(typeof(ITransformationPlane), read.GetCoordinateSystem());
            Assert.True(api.CurrentModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(partPlane));
            Assert.True(read.Select());
            Assert.Equal(0, read.StartPoint.X, 6);
            Assert.Equal(1000, read.EndPoint.X, 6);
            Assert.Equal(0, read.EndPoint.Y, 6);

            // The plane's matrix to global, made the version's own as the export makes it, takes the local end back to where the beam lies.
            IMatrix toGlobal = (IMatrix)api.CreateInstanceFrom(partPlane.TransformationMatrixToGlobal.Obj);
            IPoint global = toGlobal.Transform(read.EndPoint);
            Assert.Equal(1000, global.X, 6);
            Assert.Equal(1500, global.Y, 6);
        }

        [Fact]
        public void PhaseFilterSelectsThePartsOfThePhase()
        {
            Beam inPhase = new Beam(new Point(0, 0, 0), new Point(1000, 0, 0));
            Beam other = new Beam(new Point(0, 500, 0), new Point(1000, 500, 0));
            Assert.True(inPhase.Insert());
            Assert.True(other.Insert());
            inPhase.SetPhase(new Phase(2));
            other.SetPhase(new Phase(1));
            IApi api = Connect();

            IFilterExpression phase = (IFilterExpression)api.CreateNewInstance(typeof(IBinaryFilterExpression),
                api.CreateNewInstance(typeof(PartFilter.IPhase), null),
                NumericOperatorType.IS_EQUAL,
                api.CreateNewInstance(typeof(INumericConstantFilterExpression), 2));

            List<int> ids = new List<int>();
            IModelObjectEnumerator found = api.CurrentModel.GetModelObjectSelector().GetObjectsByFilter(phase);
            while (found.MoveNext())
                ids.Add(((ModelObject)found.Current).Identifier.ID);
            Assert.Equal(new[] { inPhase.Identifier.ID }, ids);
        }
    }
}
