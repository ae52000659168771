using System.Drawing;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.UI;
using Xunit;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace ValvoNia.UI.Tests
{
    // FontManager.GlobalHeight is static: the tests that change it do not run side by side.
    [Collection("FontManager")]
    public class FontManagerTests
    {
        [Fact]
        public void GlobalHeightResizesTheFontOfFieldsInGlobalModeOnly()
        {
            using (var global = new SpComboBox())
            using (var own = new SpComboBox())
            {
                own.FontManager.Mode = FontSizeMode.Control;
                global.FontManager.UpdateFont();
                float before = global.FontManager.RealFont.Size;
                float ownBefore = own.FontManager.RealFont.Size;
                try
                {
                    FontManager.GlobalHeight = 30;

                    Assert.Equal(GraphicsUnit.Pixel, global.FontManager.RealFont.Unit);
                    Assert.True(global.FontManager.RealFont.Size > before);
                    Assert.Equal(ownBefore, own.FontManager.RealFont.Size);
                }
                finally
                {
                    FontManager.GlobalHeight = 20;
                }
            }
        }

        [Fact]
        public void HeightsBelowEightGiveTheSameFont()
        {
            using (var combo = new SpComboBox())
            {
                combo.FontManager.Mode = FontSizeMode.Control;
                combo.FontManager.SizableHeight = 3;
                float atThree = combo.FontManager.RealFont.Size;
                combo.FontManager.SizableHeight = 6;

                Assert.Equal(atThree, combo.FontManager.RealFont.Size);
                Assert.True(atThree > 0);
            }
        }

        [Fact]
        public void NumberFieldsTakeTheHeightAsMinimumSizeAndKeepTheirWidth()
        {
            using (var input = new SpDoubleInput())
            {
                input.MinimumSize = new Size(50, 0);
                input.FontManager.Mode = FontSizeMode.Control;
                input.FontManager.SizableHeight = 26;

                Assert.Equal(new Size(50, DpiManager.GetDefault().GetY(26)), input.MinimumSize);
            }
        }
    }
}
