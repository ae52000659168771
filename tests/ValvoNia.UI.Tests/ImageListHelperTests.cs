using System;
using System.Drawing;
using System.Windows.Forms;
using ValvoNia.UI;
using Xunit;

namespace ValvoNia.UI.Tests
{
    public class ImageListHelperTests
    {
        [Fact]
        public void ResizingKeepsEveryImageOnceAtTheNewSize()
        {
            using (var list = new ImageList { ImageSize = new Size(16, 16) })
            {
                list.Images.Add(new Bitmap(16, 16));
                list.Images.Add(new Bitmap(16, 16));

                ImageListHelper.ResizeImageList(list, new Size(32, 32));

                Assert.Equal(new Size(32, 32), list.ImageSize);
                Assert.Equal(2, list.Images.Count);
                Assert.Equal(new Size(32, 32), list.Images[1].Size);
            }
        }

        [Fact]
        public void ANullListIsRefused()
        {
            Assert.Throws<ArgumentNullException>(() => ImageListHelper.ResizeImageList(null, new Size(32, 32)));
        }
    }
}
