using ValvoNia.Cad.Graphics;
using ValvoNia.Cad.Graphics.Model;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    // Copies of the error carried by a graphics entity.
    public class GraphicsErrorTests
    {
        [Fact]
        public void Clone_OfErrorWithDefaultDetails_EqualsSource()
        {
            var error = new GraphicsError(ObjectErrorType.InvalidGeometry);

            Assert.Equal(error, error.Clone());
        }
    }
}
