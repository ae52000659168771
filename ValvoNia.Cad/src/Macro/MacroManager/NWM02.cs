/*
 * Draws the mirror of the top-edge notch on the bottom edge: a triangle B wide, centred at x = A,
 * whose apex rises to height C.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Macro.Ini;
using System; using System.Linq; using System.Text;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(Name = "NWM02")]
    class NWM02 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion region = null;

            region = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            // With A 100, B 40 and C 30 the corners are (80,0), (100,30) and (120,0).
            region.DrawLine(A - B / 2, 0, A, C);
            region.DrawLine(A, C, A + B / 2, 0);
            region.DrawLine(A + B / 2, 0, A - B / 2, 0);
            regions.Add(region);
        }
    }
}
