/*
 * Draws the 2D outline for macro A2. It is a closed front-web loop with one corner rounded at
 * radius R and a 45-degree chamfer of size C. A top-flange line at x = A is added unless the
 * profile is an L section with the macro at a bottom corner.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Macro.Ini;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(FenlavanName = "A2")]
    sealed internal class FenlavanA2 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion region = new MacroRegion(PartPlane.FrontWeb, OriginType.TopLeft);

            region.DrawLine(0, 0.0, A, 0.0);
            region.DrawLine(A, 0.0, A, -B + R);
            // With A=100, B=50, R=10 the arc joins (100,-40) to (90,-50), and the bottom edge then
            // runs left to (C,-50).
            region.DrawArc(A - R, -B, A, -B + R, R, false);
            region.DrawLine(A - R, -B, C, -B);
            region.DrawLine(C, -B, 0, -B - C);
            region.DrawLine(0, -B - C, 0, 0.0);

            regions.Add(region);

            // L sections at a bottom corner keep only the web region and return before the
            // top-flange line.
            if (macro.GetPart().GetProfile().Type == SectionType.L)
            {
                if (macro.GetCornerPosition() == PartMacroCornerPosition.BottomLeft ||
                    macro.GetCornerPosition() == PartMacroCornerPosition.BottomRight)
                {
                    return;
                }
            }

            MacroRegion topRegion = new MacroRegion(PartPlane.TopFlange, OriginType.TopLeft, region);

            topRegion.DrawLine(A, 0.0, A, -TopFlangeWidth);

            regions.Add(topRegion);
        }
    }
}
