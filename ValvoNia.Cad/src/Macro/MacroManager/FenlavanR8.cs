/*
 * Draws one vertical slot on the front web: two lines of length A at x = E ± R, running down from
 * y = -T and closed top and bottom by arcs between their ends.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Macro;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(FenlavanName = "R8")]
    sealed class FenlavanR8 : MacroManagerBase
    {

        protected override void Draw2D()
        {
            MacroRegion region = new MacroRegion(PartPlane.FrontWeb, OriginType.TopLeft, WebThickness + WebRadius);
            region.DrawLine(E + R, -T - A, E + R, -T);
            region.DrawArc(E + R, -T, E - R, -T, R);
            region.DrawLine(E - R, -T, E - R, -T - A);
            region.DrawArc(E - R, -T - A, E + R, -T - A, R);
            regions.Add(region);
        }
    }
}
