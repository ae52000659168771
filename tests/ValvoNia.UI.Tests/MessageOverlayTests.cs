using System.Drawing;
using System.Windows.Forms;
using ValvoNia.UI;
using Xunit;

namespace ValvoNia.UI.Tests
{
    public class MessageOverlayTests
    {
        [Fact]
        public void TheMessageBackgroundTakesTheChosenColour()
        {
            using (var panel = new Panel { Size = new Size(100, 40) })
            using (var overlay = new MessageOverlay(panel) { Enabled = true, BackColor = Color.Red })
            using (var picture = new Bitmap(100, 40))
            {
                using (var g = Graphics.FromImage(picture))
                {
                    g.Clear(Color.White);
                    overlay.Draw(g);
                }
                Color corner = picture.GetPixel(3, 3);

                Assert.True(corner.R - corner.G > 50);
            }
        }
    }
}
