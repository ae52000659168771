using System;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    /// <summary>
    /// The hole legends that a drawing keeps as bytes.
    /// </summary>
    public class LegendCollectionDataTests
    {
        [Fact]
        public void HoleLegends_ReadFromTheirOwnBytes_KeepTheirLegends()
        {
            var legends = new LegendCollectionData();
            legends.Legends.Add(new LegendData("M20") { Color = Color.Red, Symbol = LegendSymbol.Circle, Option = "slot", Process = "drill" });
            byte[] bytes = new GraphicsItem(GraphicsType.HoleLegends) { GraphicsData = legends }.BinaryData;

            LegendCollectionData read = new GraphicsItem(GraphicsType.HoleLegends) { BinaryData = bytes }.GetLegendCollectionData();

            Assert.NotNull(read);
            LegendData legend = Assert.Single(read.Legends);
            Assert.Equal("M20", legend.Label);
            Assert.Equal(Color.Red, legend.Color);
            Assert.Equal(LegendSymbol.Circle, legend.Symbol);
            Assert.Equal("drill", legend.Process);
        }

        [Theory]
        [InlineData(GraphicsType.HoleLegends)]
        [InlineData(GraphicsType.HoleLegend)]
        public void HoleLegends_BytesOfAnotherType_AreNotBuilt(GraphicsType type)
        {
            byte[] bytes;
            using (var memory = new MemoryStream())
            {
                using (var gzip = new GZipStream(memory, CompressionMode.Compress))
                {
                    new BinaryFormatter().Serialize(gzip, new BuiltRecorder());
                }
                bytes = memory.ToArray();
            }
            BuiltRecorder.Built = false;

            object read = new GraphicsItem(type) { BinaryData = bytes }.GetGraphicsData();

            Assert.Null(read);
            Assert.False(BuiltRecorder.Built);
        }

        /// <summary>
        /// Notes when an instance is read back from bytes.
        /// </summary>
        [Serializable]
        public sealed class BuiltRecorder
        {
            public static bool Built;

            [OnDeserialized]
            private void OnDeserialized(StreamingContext context)
            {
                Built = true;
            }
        }
    }
}
