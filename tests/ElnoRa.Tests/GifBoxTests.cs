using System.Drawing;
using Xunit;

namespace ElnoRa.Tests
{
    public class GifBoxTests
    {
        [Fact]
        public void A_still_image_without_a_frame_delay_is_taken_and_shown()
        {
            using (var box = new GifBox())
            using (var image = new Bitmap(4, 3))
            {
                box.Image = image;

                Assert.Same(image, box.Image);
            }
        }
    }
}
