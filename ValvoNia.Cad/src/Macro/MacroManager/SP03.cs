/*
 * Draws a closed rectangle C wide and D tall centred on the point (A, B) of the web, so it touches
 * no edge unless the sizes reach it.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Macro.Ini;
using System; using System.Linq; using System.Text;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(Name = "SP03")]
    class SP03 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion region = null;

            region = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            // With A 100, B 50, C 40 and D 20 it spans x 80 to 120 and y 40 to 60.
            region.DrawLine(A - C / 2, B + D / 2, A - C / 2, B - D / 2);
            region.DrawLine(A - C / 2, B - D / 2, A + C / 2, B - D / 2);
            region.DrawLine(A + C / 2, B - D / 2, A + C / 2, B + D / 2);
            region.DrawLine(A + C / 2, B + D / 2, A - C / 2, B + D / 2);
            regions.Add(region);
        }
    }
}
