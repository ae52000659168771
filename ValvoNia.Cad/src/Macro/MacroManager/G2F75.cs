/*
 * Builds the G2F75 outlines and appends them to the inherited regions list. There are three: a
 * closed profile on the front web, a six-sided polygon on the top flange plane, and a top flange
 * region that is created with the web region and holds one line. The web's first corner is chosen
 * from S, D and E, and its shoulder near x = A from R.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G2F75")]
    internal sealed class G2F75 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            var region = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

            var topTrapezoid = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, region);

            var flangeRegion = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);

            var p0 = new Point2D();

            var p1 = new Point2D();

            // With R nonzero the shoulder runs p1→p2→p3, arcs to p4 and rises to p5. For example,
            // A = 100 and R = 5 put p2 and p3 at x = 90, and p4 and p5 at x = 100.
            var p2 = new Point2D(A - 2 * R, Height - C);

            var p3 = new Point2D(A - 2 * R, Height - B + R);

            var p4 = new Point2D(A, Height - B + R);

            var p5 = new Point2D(A, Height - C);

            var p6 = new Point2D(A, Height - BottomFlangeThickness);

            var p7 = new Point2D(0, Height - BottomFlangeThickness);

            var point1Of8 = new Point2D(0, 0);
            var point2Of8 = new Point2D(A + I, 0);
            var point3Of8 = new Point2D(A, BottomFlangeWidth / 2.0 - G);
            var point4Of8 = new Point2D(A, BottomFlangeWidth / 2.0 + H);
            var point5Of8 = new Point2D(A + F, BottomFlangeWidth);
            var point6Of8 = new Point2D(0, BottomFlangeWidth);

            // S = 0 gives a straight chamfer from (0, Height−C−D) to (E, Height−C). Otherwise, D =
            // E = 0 gives an arc of argument S, so S = 8 puts p0 at Height−C−8 and p1 at x = 8.
            if (S == 0.0)
            {
                p0 = new Point2D(0, Height - C - D);
                p1 = new Point2D(E, Height - C);
                region.DrawLine(p0, p1);
            }
            else if (D == 0.0 && E == 0.0)
            {
                p0 = new Point2D(0, Height - C - S);
                p1 = new Point2D(S, Height - C);
                region.DrawArc(p1, p0, S);
            }

            if (R != 0.0)
            {
                region.DrawLine(p1, p2);
                region.DrawLine(p2, p3);
                region.DrawArc(p3, p4, R);
                region.DrawLine(p4, p5);
            }
            else
            {
                region.DrawLine(p1, p5);
            }

            // These lines close the profile at height Height−BottomFlangeThickness and return to
            // p0, which the corner branch set.
            region.DrawLine(p5, p6);
            region.DrawLine(p6, p7);
            region.DrawLine(p7, p0);

            flangeRegion.DrawLine(point1Of8, point2Of8);
            flangeRegion.DrawLine(point2Of8, point3Of8);
            flangeRegion.DrawLine(point3Of8, point4Of8);
            flangeRegion.DrawLine(point4Of8, point5Of8);
            flangeRegion.DrawLine(point5Of8, point6Of8);
            flangeRegion.DrawLine(point6Of8, point1Of8);

            topTrapezoid.DrawLine(0, 0, 0, BottomFlangeWidth);

            //Add FrontWeb
            regions.Add(region);

            regions.Add(flangeRegion);

            //Add Trapezoid
            regions.Add(topTrapezoid);
        }
    }
}
