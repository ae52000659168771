using Jalvavel.Graphics;
using Jalvavel.Graphics.Metadata;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    // Equality of two project previews.
    public class ProjectPreviewObjectTests
    {
        [Fact]
        public void Equality_WithoutParts_ComparesTheAssemblyItems()
        {
            var left = new ProjectPreviewObject();
            var right = new ProjectPreviewObject();
            right.AddAssemblyItem(new AssemblyItemData { Order = 1 });

            Assert.False(left == right);
        }
    }
}
