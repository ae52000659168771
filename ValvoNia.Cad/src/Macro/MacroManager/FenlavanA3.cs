/*
 * Draws the 2D outline for macro A3, matching A2 except that its arc is drawn with the final flag
 * set to true. The result is a closed front-web loop with a radius-R corner and a 45-degree
 * chamfer of size C, plus a top-flange line at x = A.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Macro.Ini;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(FenlavanName = "A3")]
    sealed internal class FenlavanA3 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion region = new MacroRegion(PartPlane.FrontWeb, OriginType.TopLeft);

            region.DrawLine(0, 0.0, A, 0.0);
            region.DrawLine(A, 0.0, A, -B + R);
            region.DrawArc(A - R, -B, A, -B + R, R, true);
            region.DrawLine(A - R, -B, C, -B);
            // The chamfer drops C in x and C in y, so for C=20 it runs from (20,-B) to (0,-B-20).
            region.DrawLine(C, -B, 0, -B - C);
            region.DrawLine(0, -B - C, 0, 0.0);

            regions.Add(region);

            // L sections with the macro at a bottom corner get only the web region; the top-flange
            // line is skipped.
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
