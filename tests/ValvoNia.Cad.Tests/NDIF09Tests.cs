using System.Linq;
using ValvoNia.Cad.Cam3D;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    public class NDIF09Tests
    {
        [Fact]
        public void WebCut_SlopesAt45DegreesUpToTheUndersideOfTheTopFlange()
        {
            // On the 300 high beam with a 10.7 flange and a 7.1 web, the slope from B 400 rises
            // 289.3 over a run of 289.3 to the ledge under the flange, then steps up at
            // (150 - 7.1) / 2; y is shifted by -150.
            var geometry = MacroTests.Draw("NDIF09", MacroTests.MacroOnBeam("ESTI1", ("B", 400)));

            MacroTests.AssertCorners(geometry[PartPlane.FrontWeb].First().Item1,
                0, -150, 400, -150, 110.7, 139.3, 71.45, 139.3, 71.45, 150, 0, 150);
        }
    }
}
