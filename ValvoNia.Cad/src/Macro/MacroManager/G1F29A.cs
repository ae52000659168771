/*
 * Draws a closed front-web contour whose lower edge rises from the origin to (A, C), runs flat to
 * (A + B, C), then slants up to (A + B + D, Height) before returning along the top and left edges.
 * The corner at p2 is rounded by S and the one at p3 by R, with a sharp corner when either is 0.
 * One bottom-flange line is drawn at x 0.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F29A")]
    sealed class G1F29A : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion region;
            MacroRegion web = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            region = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, web);
            #region DRAWING
            Point2D p1 = new Point2D(0, 0);
            Point2D p2 = new Point2D(A, C);
            Point2D p3 = new Point2D(A + B, C);
            Point2D p4 = new Point2D(A + B + D, Height);
            Point2D p5 = new Point2D(0, Height);
            // Both arcs are computed even when S or R is 0; the result is then ignored. The path
            // enters arcS at EndPoint and leaves at StartPoint, but enters arcR at StartPoint.
            // This matches StartPoint lying toward the first point passed in.
            var arcS = MacroRegion.GetArcFromLines(p3, p2, p1, S);
            var arcR = MacroRegion.GetArcFromLines(p2, p3, p4, R);
            Point2D start;
            if (S == 0)
            {
                web.DrawLine(p1, p2, 0, 0);
                start = p2;
            }
            else
            {
                web.DrawLine(p1, arcS.EndPoint, 0, 0);
                web.DrawArc(arcS.StartPoint, arcS.EndPoint, arcS.Radius, false, 0, 0, 0, 0);
                start = arcS.StartPoint;
            }
            if (R == 0)
            {
                web.DrawLine(start, p3, 0, 0);
                web.DrawLine(p3, p4, 0, 0);
            }
            else
            {
                web.DrawLine(start, arcR.StartPoint, 0, 0);
                web.DrawArc(arcR.StartPoint, arcR.EndPoint, arcR.Radius, false, 0, 0, 0, 0);
                web.DrawLine(arcR.EndPoint, p4, 0, 0);
            }
            web.DrawLine(p4, p5, 0, 0);
            web.DrawLine(p5, p1, 0, 0);
            region.DrawLine(0, 0, 0, BottomFlangeWidth);
            regions.Add(web);
            regions.Add(region);
            #endregion
        }
    }
}
