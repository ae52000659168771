/*
 * Draws one horizontal slot on the front web: two lines of length A at y = -T ± R, centred on x =
 * E, with each pair of ends joined by an arc.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Macro;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(FenlavanName = "R4")]
    sealed class FenlavanR4 : MacroManagerBase
    {

        protected override void Draw2D()
        {
            MacroRegion region = new MacroRegion(PartPlane.FrontWeb, OriginType.TopLeft, WebThickness + WebRadius);
            // The segment order keeps the outline continuous, so the final arc ends at this line's
            // start.
            region.DrawLine(E + A / 2, -T + R, E - A / 2, -T + R);
            region.DrawArc(E - A / 2, -T + R, E - A / 2, -T - R, R);
            region.DrawLine(E - A / 2, -T - R, E + A / 2, -T - R);
            region.DrawArc(E + A / 2, -T - R, E + A / 2, -T + R, R);
            regions.Add(region);

        }
    }
}
