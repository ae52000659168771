using ElnoRa.Graphics.Options;
using Xunit;

namespace ElnoRa.Graphics.Tests
{
    public class ViewportOptionsTests
    {
        [Fact]
        public void A_cloned_viewport_options_shares_no_option_group_with_its_source()
        {
            var source = new ViewportOptions();
            source.OptionsImage.Enabled = true;

            var copy = (ViewportOptions)source.Clone();
            copy.OptionsImage.Enabled = false;

            Assert.NotSame(source.OptionsVGraphic, copy.OptionsVGraphic);
            Assert.NotSame(source.OptionsEyeshot, copy.OptionsEyeshot);
            Assert.True(source.OptionsImage.Enabled);
        }
    }
}
