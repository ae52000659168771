/*
 * Draws one closed quadrilateral from the top-left origin, with a vertical left side at x = 0, a
 * top edge C long at y = -B, a bottom edge A long at y = -B - D, and a slant joining them.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Macro;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(FenlavanName = "R7")]
    sealed class FenlavanR7 : MacroManagerBase
    {

        protected override void Draw2D()
        {
            MacroRegion region = new MacroRegion(PartPlane.FrontWeb, OriginType.TopLeft, TopFlangeWidth);
            region.DrawLine(0, -B, C, -B);
            region.DrawLine(C, -B, A, -B - D);
            region.DrawLine(A, -B - D, 0, -B - D);
            region.DrawLine(0, -B - D, 0, -B);
            regions.Add(region);
        }
    }
}
