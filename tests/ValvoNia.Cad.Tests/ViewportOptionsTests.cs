using System.Drawing;
using ValvoNia.Cad.Graphics.Options;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    // The colours of a viewport as its stored settings write and read them.
    public class ViewportOptionsTests
    {
        [Fact]
        public void HexColor_WithZeroChannels_ReadsBackTheSameColor()
        {
            var options = new ViewportOptions { FoldingColor = Color.Red };

            options.HEXFoldingColor = options.HEXFoldingColor;

            Assert.Equal(Color.Red.ToArgb(), options.FoldingColor.ToArgb());
        }
    }
}
