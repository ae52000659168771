using Jalvavel.Graphics;
using Jalvavel.Graphics.Metadata;
using ValvoNia.Cad.Geometry.Array;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    // Copies of a bench keep the placements of their parts.
    public class BenchObjectTests
    {
        [Fact]
        public void Clone_KeepsThePartPlacement()
        {
            var placement = Matrix.Identity(4);
            placement[0, 3] = 100;
            var bench = new BenchObject();
            bench.PartItems.Add(0, new BenchItemData(ItemType.Part) { BenchItemMatrix = placement });

            var copy = (BenchObject)bench.Clone();

            Assert.Equal(100, copy.GetPartTransformation(0)[0, 3]);
        }
    }
}
