using ValvoNia.Cad.Graphics.Model;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    // Releasing a graphics model.
    public class GraphicsModelTests
    {
        [Fact]
        public void Dispose_WithoutDatasource_DoesNotThrow()
        {
            var model = new GraphicsModel { Datasource = null };

            Assert.Null(Record.Exception(() => model.Dispose()));
        }
    }
}
