using ValvoNia.Cad.Cam.Blocs.Welding;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    // CCam.Lire hands each [WELD] line to the weld part its prefix names; these read the lines
    // the parts' own Printf writes.
    public class CamWeldTests
    {
        [Fact]
        public void AttributeLine_KeepsTheAiscFlagWhenReadBack()
        {
            CamWeldAttribute attribute = new CamWeldAttribute { Length = 120, UseAiscSymbol = true };
            CamWeldAttribute back = new CamWeldAttribute { UseAiscSymbol = false };

            back.Scanf(attribute.ToString());

            Assert.True(back.UseAiscSymbol);
            Assert.Equal(attribute, back);
        }
    }
}
