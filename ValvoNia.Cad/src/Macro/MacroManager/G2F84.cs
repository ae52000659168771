/*
 * Builds one closed top-flange contour for the G2F84 macro. Its two sides lie on x = F ± A / 2 and
 * are joined along y = B, and each side ends in a step that comes back down to y = 0. The two
 * corners on y = B are sharp when R is zero and are otherwise rounded with radius R.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G2F84")]
    internal sealed class G2F84 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            var web = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);

            var bottomLeft = new Point2D(F - A / 2 + G, 0d);
            var leftStep = new Point2D(F - A / 2 + G, H);
            var leftTop = new Point2D(F - A / 2, H + I);
            var leftCorner = new Point2D(F - A / 2, B);
            var rightCorner = new Point2D(F + A / 2, B);
            var rightTop = new Point2D(F + A / 2, D + E);
            var rightStep = new Point2D(F + A / 2 - C, D);
            var bottomRight = new Point2D(F + A / 2 - C, 0d);

            // Both arcs are computed even when R is zero, though only the rounded branch uses
            // them. As the lines below connect them, StartPoint lies on the side toward the first
            // argument and EndPoint on the side toward the third.
            Arc2D leftArc = MacroRegion.GetArcFromLines(rightCorner, leftCorner, leftTop, R);
            Arc2D rightArc = MacroRegion.GetArcFromLines(rightTop, rightCorner, leftCorner, R);

            web.DrawLine(bottomLeft, leftStep);
            web.DrawLine(leftStep, leftTop);
            if (R == 0)
            {
                web.DrawLine(leftTop, leftCorner);
                web.DrawLine(leftCorner, rightCorner);
                web.DrawLine(rightCorner, rightTop);
            }
            else
            {
                web.DrawLine(leftTop, leftArc.EndPoint);
                web.DrawArc(leftArc.StartPoint, leftArc.EndPoint, leftArc.Radius);
                web.DrawLine(leftArc.StartPoint, rightArc.EndPoint);
                web.DrawArc(rightArc.StartPoint, rightArc.EndPoint, rightArc.Radius);
                web.DrawLine(rightArc.StartPoint, rightTop);
            }

            web.DrawLine(rightTop, rightStep);
            web.DrawLine(rightStep, bottomRight);
            web.DrawLine(bottomRight, bottomLeft);

            regions.Add(web);
        }
    }
}
