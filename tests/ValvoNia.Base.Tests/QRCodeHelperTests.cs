using System;
using ValvoNia.Base.Tools;
using Xunit;

namespace ValvoNia.Base.Tests
{
    public class QRCodeHelperTests
    {
        [Fact]
        public void Medium_code_grows_past_version_7_when_the_data_needs_it()
        {
            var small = QRCodeHelper.GetMediumQRCodeImage("PIECE-42");
            var large = QRCodeHelper.GetMediumQRCodeImage(new string('x', 300));

            Assert.NotNull(small);
            Assert.NotNull(large);
            Assert.True(large.Width > small.Width);
        }

        [Fact]
        public void Alpha_code_at_version_2_refuses_data_that_does_not_fit()
        {
            Assert.NotNull(QRCodeHelper.GetAlphaQRCodeImage("AB12"));
            Assert.ThrowsAny<Exception>(() => QRCodeHelper.GetAlphaQRCodeImage(new string('A', 40)));
        }
    }
}
