using NormeLin.Plm.Nestdet;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class HoleToolListCopyTests
    {
        [Fact]
        public void Copying_onto_one_plane_merges_the_same_tool_found_on_two_planes()
        {
            var onTop = new HoleTool(ToolType.Drilling, PartHoleGeometry.Round, PartPlane.TopFlange, 22) { Quantity = 2 };
            onTop.AddTrusquin(40);
            var onBottom = new HoleTool(ToolType.Drilling, PartHoleGeometry.Round, PartPlane.BottomFlange, 22) { Quantity = 3 };
            onBottom.AddTrusquin(60);
            var tools = new HoleToolList { onTop, onBottom };

            HoleToolList copy = tools.Copy(PartPlane.FrontWeb);

            HoleTool merged = Assert.Single(copy);
            Assert.Equal(PartPlane.FrontWeb, merged.PartPlane);
            Assert.Equal(5, merged.Quantity);
            Assert.Equal(2, merged.GetTrusquinCount());
        }
    }
}
