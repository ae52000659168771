using QuavoRio.Api.Model;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Xunit;

namespace QuavoRio.Tests
{
    /// <summary>The versions' selector, polygon weld and clash data wrappers over the stand-in.</summary>
    public class WeldAndSelectorWrappersTests : TeklaModel
    {
        [Fact]
        public void SelectorTypeFilterOfNeutralInterfaces_FindsTheBeam()
        {
            Beam beam = new Beam(new Point(0, 0, 0), new Point(1000, 0, 0));
            Assert.True(beam.Insert());
            QuavoRio.V2022.Model.TModelObjectSelector selector = new QuavoRio.V2022.Model.TModelObjectSelector(new Model().GetModelObjectSelector());

            IModelObjectEnumerator found = selector.GetAllObjectsWithType(new[] { typeof(IBeam) });
            Assert.True(found.MoveNext());
            Assert.Equal(beam.Identifier.ID, ((ModelObject)found.Current).Identifier.ID);
        }

        [Fact]
        public void NewPolygonWeld_TakesItsPolygonAndInserts()
        {
            QuavoRio.V2024.Model.TPolygonWeld weld = new QuavoRio.V2024.Model.TPolygonWeld();
            weld.Polygon = new QuavoRio.V2024.Model.TPolygon();

            Assert.NotNull(weld.Polygon);
            Assert.True(weld.Insert());
        }

        [Fact]
        public void PolygonWeldGetLogicalWeld_HandsTheModelsLogicalWeldBack()
        {
            PolygonWeld weld = new PolygonWeld();
            Assert.True(weld.Insert());
            LogicalWeld logical = new LogicalWeld(weld);
            Assert.True(logical.Insert());

            ILogicalWeld result = new QuavoRio.V2025.Model.TLogicalWeld(new LogicalWeld());
            Assert.True(new QuavoRio.V2025.Model.TPolygonWeld(weld).GetLogicalWeld(ref result));
            Assert.Equal(logical.Identifier.ID, ((LogicalWeld)result.Obj).Identifier.ID);
        }

        [Fact]
        public void NewClashCheckData_ReadsNoOverlap()
        {
            Assert.Equal(0, new QuavoRio.V2026.Model.TClashCheckData().Overlap);
        }
    }
}
