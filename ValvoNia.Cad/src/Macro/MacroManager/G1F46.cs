/*
 * Draws a six-sided closed outline on the front web and one cut line on the bottom flange region
 * built from it. The outline runs from the origin along the bottom to (A, 0), up through (B, E)
 * and (C, F) to (D, Height), then back along the top and down the left edge. The flange line runs
 * at x = A, where the outline leaves the bottom edge, across the full BottomFlangeWidth.
 */
using ValvoNia.Cad.Macro.Ini;
using Jalvavel.Graphics.Text;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Macro;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F46")]
    internal sealed class G1F46 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion frontWeb = new MacroRegion(PartPlane.FrontWeb);
            MacroRegion bottomFlange;
            Point2D P1, P2, P3, P4, P5, P6;

            P1 = new Point2D(B, E);
            P2 = new Point2D(C, F);
            P3 = new Point2D(D, Height);
            P4 = new Point2D(0, Height);
            P5 = new Point2D(A, 0);
            P6 = new Point2D(0, 0);

            // The flange region takes frontWeb at construction, so frontWeb must already exist.
            bottomFlange = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, frontWeb);
            frontWeb.DrawLine(P6, P5);
            frontWeb.DrawLine(P5, P1);
            frontWeb.DrawLine(P1, P2);
            frontWeb.DrawLine(P2, P3);
            frontWeb.DrawLine(P3, P4);
            frontWeb.DrawLine(P4, P6);

            bottomFlange.DrawLine(P5.X, 0, P5.X, BottomFlangeWidth);

            regions.Add(frontWeb);
            regions.Add(bottomFlange);
        }
    }
}
