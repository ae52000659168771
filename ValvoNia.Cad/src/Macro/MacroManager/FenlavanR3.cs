/*
 * Draws one closed rounded rectangle on the front web, A wide and B tall around (E, -T), whose
 * corners are arcs with endpoints set back R along each side.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Macro;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(FenlavanName = "R3")]
    sealed class FenlavanR3 : MacroManagerBase
    {

        protected override void Draw2D()
        {
            MacroRegion region = new MacroRegion(PartPlane.FrontWeb, OriginType.TopLeft, WebThickness + WebRadius);
            // The outline runs counter-clockwise from the top edge, and each segment starts where
            // the previous one ends, so the last arc returns to this line's start point.
            region.DrawLine(E + A / 2 - R, -T + B / 2, E - A / 2 + R, -T + B / 2);
            region.DrawArc(E - A / 2 + R, -T + B / 2, E - A / 2, -T + B / 2 - R, R);
            region.DrawLine(E - A / 2, -T + B / 2 - R, E - A / 2, -T - B / 2 + R);
            region.DrawArc(E - A / 2, -T - B / 2 + R, E - A / 2 + R, -T - B / 2, R);
            region.DrawLine(E - A / 2 + R, -T - B / 2, E + A / 2 - R, -T - B / 2);
            region.DrawArc(E + A / 2 - R, -T - B / 2, E + A / 2, -T - B / 2 + R, R);
            region.DrawLine(E + A / 2, -T - B / 2 + R, E + A / 2, -T + B / 2 - R);
            region.DrawArc(E + A / 2, -T + B / 2 - R, 
                E + A / 2 - R, -T + B / 2, R);

            regions.Add(region);
        }
    }
}
