using ValvoNia.Cad.Graphics;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    /// <summary>
    /// Key and value pairs carried by graphics entities.
    /// </summary>
    public class GraphicsMetadataTests
    {
        [Fact]
        public void Equality_SameNumberAddedToEach_IsEqual()
        {
            var left = new GraphicsMetadata();
            var right = new GraphicsMetadata();
            left.Add("Length", 6000);
            right.Add("Length", 6000);

            Assert.True(left == right);
        }
    }
}
