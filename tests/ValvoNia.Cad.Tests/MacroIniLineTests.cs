using System.Linq;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Macro.Ini;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    public class MacroIniLineTests
    {
        [Fact]
        public void ReadLine_TakesFieldsBetweenSemicolons()
        {
            var line = new MacroIniLine("ESTI1");

            line.ReadLine("MACRO GROUP: 2;NOMBRE IMAGEN: G1F17.bmp;VY: ALA SUPERIOR;RAYA: Si;PROCESO: OXICORTE +PLASMA;A;B");

            Assert.Equal(PartMacroGroup.Group2, line.Group);
            Assert.Equal("G1F17.bmp", line.BmpFileName);
            Assert.Equal(PartPlane.TopFlange, line.Vy);
            Assert.True(line.Delta);
            Assert.Equal(new[] { PartMacroProcess.Oxycutting, PartMacroProcess.Plasma }, line.Torch.ToArray());
            Assert.Equal(new[] { "A", "B" }, line.Parameters.ToArray());
        }
    }
}
