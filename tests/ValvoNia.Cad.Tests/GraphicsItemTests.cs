using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    /// <summary>
    /// Graphics items restored from the bytes that another item wrote.
    /// </summary>
    public class GraphicsItemTests
    {
        [Fact]
        public void GetFileData_ReadsAPartImageFromAssignedBytes()
        {
            var source = new GraphicsItem(GraphicsType.PartImageEMF);
            Assert.True(source.SetGraphicsData(new FileData("part.emf")));
            var restored = new GraphicsItem(GraphicsType.PartImageEMF) { BinaryData = source.BinaryData };

            FileData data = restored.GetFileData();

            Assert.NotNull(data);
            Assert.Equal("part.emf", data.Path);
        }
    }
}
