using ValvoNia.Cad.Geometry.Model;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    public class FaceTests
    {
        [Fact]
        public void Clone_OfAFaceWithoutSurfaceOrLoop_GivesAnEmptyCopy()
        {
            var copy = (Face)new Face().Clone();

            Assert.Null(copy.Surface);
            Assert.Null(copy.ExternalLoop);
        }
    }
}
