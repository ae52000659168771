/*
 * Builds one closed top-flange contour for the G2F86 macro: up the y axis to (0, TopFlangeWidth -
 * B), then down a slope toward (A, 0). With R nonzero that corner is rounded and the contour
 * returns along y = 0. With R zero the slope stops at height D, joins (A + C, 0) and runs out to
 * (Length, 0) before closing at the origin.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G2F86")]
    internal sealed class G2F86 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            var web = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, TopFlangeThickness + WebRadius);

            var webTopLeftEnd = new Point2D(0, 0);
            var center1Bottom = new Point2D(0d, TopFlangeWidth - B);
            var path1Bottom = new Point2D(A, 0d);
            var path1Right = new Point2D(Length, 0d);

            // path1Right only sets the direction of the second leg, so StartPoint lies on the
            // slope and EndPoint lies on y = 0.
            var cornerArc = MacroRegion.GetArcFromLines(center1Bottom, path1Bottom, path1Right, R);

            web.DrawLine(webTopLeftEnd, center1Bottom);
            if (R != 0)
            {
                web.DrawLine(center1Bottom, cornerArc.StartPoint);
                web.DrawArc(cornerArc.StartPoint, cornerArc.EndPoint, cornerArc.Radius);
                web.DrawLine(cornerArc.EndPoint, webTopLeftEnd);
            }

            if (R == 0)
            {
                // The point sits at height D on the line from center1Bottom to path1Bottom;
                // TopFlangeWidth equal to B divides by zero.
                var bottomLeftCenter = new Point2D(A - D * A / (TopFlangeWidth - B), D);
                var center1Left = new Point2D(A + C, 0d);
                // TopFlangeWidth − B = 80, A = 40 and D = 20 put bottomLeftCenter at (30, 20).
                web.DrawLine(center1Bottom, bottomLeftCenter);
                web.DrawLine(bottomLeftCenter, center1Left);
                web.DrawLine(center1Left, path1Right);
                web.DrawLine(path1Right, webTopLeftEnd);
            }

            regions.Add(web);
        }
    }
}
