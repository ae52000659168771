using ValvoNia.Cad.Autocad;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    // Equality and hashing of the tooling properties read from a DXF entity.
    public class DxfToolingPropertiesTests
    {
        [Fact]
        public void EqualProperties_HashAlike()
        {
            var a = new DxfToolingProperties { FoldingAngle = 90 };
            var b = new DxfToolingProperties { FoldingAngle = 90.00001 };

            Assert.True(a.Equals(b));
            Assert.Equal(a.GetHashCode(), b.GetHashCode());
        }
    }
}
