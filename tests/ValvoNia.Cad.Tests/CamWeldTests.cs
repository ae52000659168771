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

        [Fact]
        public void IdentityLineWithoutGuid_ReadsTheWeldNumber()
        {
            CamWeldIdentity identity = new CamWeldIdentity();

            identity.Scanf("1,W1,A1,P1,PLATE,P2,FRAME,A2,17");

            Assert.Equal("W1", identity.WeldID);
            Assert.Equal("A2", identity.WeldedAssemblyID);
            Assert.Equal("17", identity.WeldNumber);
            Assert.Equal("", identity.WeldGUID);
        }

        [Fact]
        public void LineRecord_ReadsBackItsTextFieldsWithoutQuotes()
        {
            CamWeldLine line = new CamWeldLine(CamWeldType.ABOVELINE) { Type = "FILLET", Size = 6, Contour = "FLUSH", Finish = "GRIND" };
            CamWeldLine back = new CamWeldLine(CamWeldType.UNKNOW);

            back.Scanf(line.ToString());

            Assert.Equal("FILLET", back.Type);
            Assert.Equal("GRIND", back.Finish);
            Assert.Equal(line.ToString(), back.ToString());
        }
    }
}
