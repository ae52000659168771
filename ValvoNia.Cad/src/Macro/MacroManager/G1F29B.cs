/*
 * Draws a closed front-web contour from the top-left p4 down to a step at height Height - C, along
 * the step, then down a slant to p1 on the bottom edge. The S and R corners at p3 and p2 are
 * rounded, or left sharp when 0. One bottom-flange line is drawn under the slant's foot.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F29B")]
    sealed class G1F29B : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion region;
            MacroRegion web = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            region = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, web);
            #region DRAWING
            Point2D p1 = new Point2D(A + B + D, 0);
            Point2D p2 = new Point2D(A + B, Height - C);
            Point2D p3 = new Point2D(A, Height - C);
            Point2D p4 = new Point2D(0, Height);
            Point2D p5 = new Point2D(0, 0);
            // The path enters arcS at StartPoint from p4 and leaves at EndPoint. It enters arcR at
            // EndPoint and leaves at StartPoint toward p1, consistent with each StartPoint lying
            // toward the first point passed in.
            var arcS = MacroRegion.GetArcFromLines(p4, p3, p2, S);
            var arcR = MacroRegion.GetArcFromLines(p1, p2, p3, R);
            Point2D start;
            if (S == 0)
            {
                web.DrawLine(p4, p3, 0, 0);
                start = p3;
            }
            else
            {
                web.DrawLine(p4, arcS.StartPoint, 0, 0);
                web.DrawArc(arcS.StartPoint, arcS.EndPoint, arcS.Radius, false, 0, 0, 0, 0);
                start = arcS.EndPoint;
            }
            if (R == 0)
            {
                web.DrawLine(start, p2, 0, 0);
                web.DrawLine(p2, p1, 0, 0);
            }
            else
            {
                web.DrawLine(start, arcR.EndPoint, 0, 0);
                web.DrawArc(arcR.StartPoint, arcR.EndPoint, arcR.Radius, false, 0, 0, 0, 0);
                web.DrawLine(arcR.StartPoint, p1, 0, 0);
            }
            web.DrawLine(p1, p5, 0, 0);
            web.DrawLine(p5, p4, 0, 0);
            // p1.X is A + B + D, so the flange line runs across BottomFlangeWidth directly under
            // the bottom end of the slanted side.
            region.DrawLine(p1.X, 0, p1.X, BottomFlangeWidth);
            regions.Add(web);
            regions.Add(region);
            #endregion
        }
    }
}
