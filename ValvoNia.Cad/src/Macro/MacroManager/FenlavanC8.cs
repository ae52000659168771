/*
 * Builds the C8 2D outline at one end only. It consists of a closed twelve-segment web outline
 * with a 45° chamfer beside each flange and stepped notches in between, plus a top-flange line at
 * the outer top corner. Math.Tan(π/4) equals 1 up to rounding, so each chamfer shifts x by the
 * flange thickness.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Macro.MacroManager;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(FenlavanName = "C8")]
    sealed class FenlavanC8 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion mrWeb = new MacroRegion(PartPlane.FrontWeb, OriginType.TopLeft);
            MacroRegion mrFlange;
            // With A 50 and TopFlangeThickness 10, the top edge ends at x≈60 and the chamfer drops
            // to (50,-10).
            mrWeb.DrawLine(0.0, 0.0, A + TopFlangeThickness * Math.Tan(Math.PI / 4.0), 0.0);
            mrWeb.DrawLine(A + TopFlangeThickness * Math.Tan(Math.PI / 4.0), 0.0, A, 0.0 - TopFlangeThickness);
            mrWeb.DrawLine(A, 0.0 - TopFlangeThickness, A, 0.0 - B);
            mrWeb.DrawLine(A, 0.0 - B, C, 0.0 - B);
            // This edge moves C in both x and y, so it slopes at 45°; the edge at y=-Height+B+C
            // mirrors it.
            mrWeb.DrawLine(C, 0.0 - B, 0.0, 0.0 - B - C);
            mrWeb.DrawLine(0.0, 0.0 - B - C, 0.0, 0.0 - Height + B + C);
            mrWeb.DrawLine(0.0, 0.0 - Height + B + C, C, 0.0 - Height + B);
            // This is the lower step, the same construction as the top corner using D and
            // BottomFlangeThickness.
            mrWeb.DrawLine(C, 0.0 - Height + B, D + BottomFlangeThickness * Math.Tan(Math.PI / 4.0), 0.0 - Height + B);
            mrWeb.DrawLine(D + BottomFlangeThickness * Math.Tan(Math.PI / 4.0), 0.0 - Height + B, D + BottomFlangeThickness * Math.Tan(Math.PI / 4.0), 0.0 - Height + BottomFlangeThickness);
            mrWeb.DrawLine(D + BottomFlangeThickness * Math.Tan(Math.PI / 4.0), 0.0 - Height + BottomFlangeThickness, D, 0.0 - Height);
            mrWeb.DrawLine(D, 0.0 - Height, 0.0, 0.0 - Height);
            mrWeb.DrawLine(0.0, 0.0 - Height, 0.0, 0.0);
            regions.Add(mrWeb);
            mrFlange = new MacroRegion(PartPlane.TopFlange, OriginType.Default, mrWeb);
            // The flange line is placed at the outer end of the top edge.
            mrFlange.DrawLine(A + TopFlangeThickness * Math.Tan(Math.PI / 4.0), -TopFlangeWidth / 2.0, A + TopFlangeThickness * Math.Tan(Math.PI / 4.0), TopFlangeWidth / 2.0);
            regions.Add(mrFlange);
        }
    }
}
