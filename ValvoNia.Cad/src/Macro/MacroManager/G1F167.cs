/*
 * Outlines corner cuts on both flanges plus a slanted web line that joins them. The bottom flange
 * gets the outline p1–p4 and the top flange the outline p5–p8. The inner corner at p2 or p7 is
 * rounded with radius R through MacroRegion.GetArcFromLines unless R is zero. The web line goes in
 * a region tied to the bottom-flange region.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
	[MacroModeler(MillName = "G1F167")]
    sealed class G1F167 : MacroManagerBase
    {

        protected override void Draw2D()
        {
            var bottomHead = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
            var topHead = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);
            var frontWeb = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, bottomHead);

            Point2D p1, p2, p3, p4, p5, p6, p7, p8;
            Arc2D arc5, arc6;

            p1 = new Point2D(0, BottomFlangeWidth - C);
            p2 = new Point2D(A, BottomFlangeWidth - D);
            p3 = new Point2D(A + B, BottomFlangeWidth);
            p4 = new Point2D(0, BottomFlangeWidth);

            p5 = new Point2D(0, 0);
            p6 = new Point2D(E + F, 0);
            p7 = new Point2D(E, H);
            p8 = new Point2D(0, G);

            // Both arcs are computed even when R is 0, but the code below uses them only when R is
            // not zero.
            arc5 = MacroRegion.GetArcFromLines(p1, p2, p3, R);
            arc6 = MacroRegion.GetArcFromLines(p6, p7, p8, R);

            if (R == 0)
            {
                bottomHead.DrawLine(p1, p2);
                bottomHead.DrawLine(p2, p3);
            }
            else
            {
                bottomHead.DrawLine(p1, arc5.StartPoint);
                bottomHead.DrawArc(arc5.StartPoint, arc5.EndPoint, arc5.Radius, false);
                bottomHead.DrawLine(arc5.EndPoint, p3);
            }

            bottomHead.DrawLine(p3, p4);
            bottomHead.DrawLine(p4, p1);

            topHead.DrawLine(p5, p6);

            if (R == 0)
            {
                topHead.DrawLine(p6, p7);
                topHead.DrawLine(p7, p8);
            }
            else
            {
                topHead.DrawLine(p6, arc6.StartPoint);
                topHead.DrawArc(arc6.StartPoint, arc6.EndPoint, arc6.Radius, false);
                topHead.DrawLine(arc6.EndPoint, p8);
            }

            topHead.DrawLine(p8, p5);

            // Joins the bottom cut's outer x (A + B) at y = 0 to the top cut's outer x (E + F) at
            // y = Height − TopFlangeThickness.
            frontWeb.DrawLine(p3.X, 0, p6.X, Height - TopFlangeThickness, 0, 0, 0, 0);

            regions.Add(bottomHead);
            regions.Add(topHead);
            regions.Add(frontWeb);

        }

    }
}
