/*
 * Draw2D builds one closed web outline and one companion region holding a single line, then adds
 * both to regions. The outline runs along BottomFlangeThickness and passes a radius-R corner to
 * D1. It rises to a ledge at Height - BottomFlangeThickness - C, turns a radius-S corner and
 * closes across the top.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F123")]
    sealed class G1F123 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            var o_frontWeb = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            var o_bottomFlange_bf = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, o_frontWeb);

            var C1 = new Point2D(0, BottomFlangeThickness);
            var R1 = new Point2D(R, BottomFlangeThickness);
            var D1 = new Point2D(D, BottomFlangeThickness + E);
            var C2 = new Point2D(A, Height - BottomFlangeThickness - C);
            // C3 and C4 differ by S in both x and y; when S is zero, a line joins them instead of
            // an arc.
            var C3 = new Point2D(A + B - S, Height - BottomFlangeThickness - C);
            var C4 = new Point2D(A + B, Height - BottomFlangeThickness - C + S);
            var B2 = new Point2D(A + B, Height - BottomFlangeThickness);
            var B1 = new Point2D(0, Height - BottomFlangeThickness);

            o_frontWeb.DrawLine(C1, R1);
            if (R == 0) o_frontWeb.DrawLine(R1, D1);
            else o_frontWeb.DrawArc(R1, D1, R, false);
            o_frontWeb.DrawLine(D1, C2);
            o_frontWeb.DrawLine(C2, C3);
            if (S != 0) o_frontWeb.DrawArc(C3, C4, S, false);
            else o_frontWeb.DrawLine(C3, C4);
            o_frontWeb.DrawLine(C4, B2);
            o_frontWeb.DrawLine(B2, B1);
            o_frontWeb.DrawLine(B1, C1);

            // The line sits at x = R, where the bottom edge meets the R corner, and spans 0 to
            // TopFlangeWidth.
            o_bottomFlange_bf.DrawLine(R1.X, 0, R1.X, TopFlangeWidth);
            regions.Add(o_frontWeb);
            regions.Add(o_bottomFlange_bf);
        }
    }
}
