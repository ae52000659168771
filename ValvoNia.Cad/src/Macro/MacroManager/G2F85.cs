/*
 * Builds one closed four-sided top-flange contour for the G2F85 macro. It runs from (0,
 * TopFlangeWidth - C) through a computed point at height B to (A, 0), then back through the
 * origin. The computed corner is rounded with R unless R is zero.
 */
using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G2F85")]
    internal sealed class G2F85 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            var web = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, TopFlangeThickness + WebRadius);

            var path1Bottom = new Point2D(0d, TopFlangeWidth - C);
            // This x solves x(x − A) = B(TopFlangeWidth − C − B), which makes the corner here a
            // right angle. A = 40, B = 10 and TopFlangeWidth − C = 60 give x = 50, and a negative
            // value under Math.Sqrt yields NaN.
            var center1Bottom = new Point2D((A + Math.Sqrt(A * A - 4 * B * B + 4 * B * (TopFlangeWidth - C))) / 2, B);
            var center1Left = new Point2D(A, 0d);
            var webTopLeftEnd = new Point2D(0, 0);

            var cornerArc = MacroRegion.GetArcFromLines(center1Left, center1Bottom, path1Bottom, R);

            if (R == 0)
            {
                web.DrawLine(path1Bottom, center1Bottom);
                web.DrawLine(center1Bottom, center1Left);
            }
            else
            {
                web.DrawLine(path1Bottom, cornerArc.EndPoint);
                web.DrawArc(cornerArc.StartPoint, cornerArc.EndPoint, cornerArc.Radius);
                web.DrawLine(cornerArc.StartPoint, center1Left);
            }
            web.DrawLine(center1Left, webTopLeftEnd);
            web.DrawLine(webTopLeftEnd, path1Bottom);

            regions.Add(web);
        }
    }
}
