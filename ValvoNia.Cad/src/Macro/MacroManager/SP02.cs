/*
 * Draws a rectangular slot rising from the web's bottom edge that is B wide, C high and centred at
 * x = A. Each segment starts at the previous one's end.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Macro.Ini;
using System; using System.Linq; using System.Text;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(Name = "SP02")]
    class SP02 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion region = null;

            region = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            // With A 100, B 40 and C 25 the corners are (80,0), (80,25), (120,25) and (120,0).
            region.DrawLine(A - B / 2, 0, A - B / 2, C);
            region.DrawLine(A - B / 2, C, A + B / 2, C);
            region.DrawLine(A + B / 2, C, A + B / 2, 0);
            region.DrawLine(A + B / 2, 0, A - B / 2, 0);
            regions.Add(region);

        }
    }
}
