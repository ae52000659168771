/*
 * Draws a front-web outline and a flange outline, each a six-point polygon whose corners can be
 * rounded, and adds both to the inherited regions list, web first. The web steps from (A + B + C,
 * BottomFlangeThickness) through corners p3, p4 and p5 to (0, D + E + F), and all three corners
 * share radius R. The flange runs p7 to p12 on the PartPlane.BottomFlange plane, rounding p9 and
 * p11 with ALFA and p10 with S. All arcs are precomputed by GetArcFromLines from corner-centred
 * point triples, and each branch below uses only the arcs whose radius is nonzero.
 */
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Cam3D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F70A")]
    internal sealed class G1F70A : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion FrontWeb = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion TopFlange;

            // p0 is used only as a direction point for building arc6. It lies on the flange edge
            // through p11 and p12, past p11, as p10 does for arc4.
            Point2D p0 = new Point2D(Length, BottomFlangeWidth);
            Point2D p1 = new Point2D(0, BottomFlangeThickness);
            Point2D p2 = new Point2D(A + B + C, BottomFlangeThickness);
            Point2D p3 = new Point2D(A + B + C, D);
            Point2D p4 = new Point2D(A + B, D + E);
            Point2D p5 = new Point2D(A, D + E);
            Point2D p6 = new Point2D(0, D + E + F);
            Point2D p7 = new Point2D(0, 0);
            Point2D p8 = new Point2D(G + H, 0);
            Point2D p9 = new Point2D(G, M);
            Point2D p10 = new Point2D(I + L, M);
            Point2D p11 = new Point2D(I, BottomFlangeWidth);
            Point2D p12 = new Point2D(0, BottomFlangeWidth);
            // For example, A = 10, B = 20, C = 30, D = 40, E = 15 and F = 25 give p2.X = 60, p3 =
            // (60, 40), p4 = (30, 55), p5 = (10, 55) and p6 = (0, 80).
            Arc2D arc1 = MacroRegion.GetArcFromLines(p2, p3, p4, R);
            Arc2D arc2 = MacroRegion.GetArcFromLines(p3, p4, p5, R);
            Arc2D arc3 = MacroRegion.GetArcFromLines(p6, p5, p4, R);
            Arc2D arc4 = MacroRegion.GetArcFromLines(p10, p9, p8, ALFA);
            Arc2D arc5 = MacroRegion.GetArcFromLines(p9, p10, p11, S);
            Arc2D arc6 = MacroRegion.GetArcFromLines(p0, p11, p10, ALFA);

            FrontWeb.DrawLine(p1, p2);
            if (R != 0)
            {
                FrontWeb.DrawLine(p2, arc1.StartPoint);
                FrontWeb.DrawArc(arc1.StartPoint, arc1.EndPoint, arc1.Radius, false);
                FrontWeb.DrawLine(arc1.EndPoint, arc2.StartPoint);
                FrontWeb.DrawArc(arc2.StartPoint, arc2.EndPoint, arc2.Radius, false);
                // arc3 gets its points in reverse order (p6, p5, p4), so the contour enters it at
                // EndPoint and leaves from StartPoint, unlike arc1 and arc2.
                FrontWeb.DrawLine(arc2.EndPoint, arc3.EndPoint);
                FrontWeb.DrawArc(arc3.StartPoint, arc3.EndPoint, arc3.Radius, false);
                FrontWeb.DrawLine(arc3.StartPoint, p6);
            }
            else
            {
                FrontWeb.DrawLine(p2, p3);
                FrontWeb.DrawLine(p3, p4);
                FrontWeb.DrawLine(p4, p5);
                FrontWeb.DrawLine(p5, p6);
            }
            FrontWeb.DrawLine(p6, p1);
            TopFlange = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
            TopFlange.DrawLine(p7, p8);
            // ALFA is used as the radius for both the p9 and p11 corners. When it is zero, arc4
            // and arc6 go unused and those corners stay sharp.
            if (ALFA != 0)
            {
                TopFlange.DrawLine(p8, arc4.EndPoint);
                TopFlange.DrawArc(arc4.StartPoint, arc4.EndPoint, arc4.Radius, false);

                if (S != 0)
                {
                    TopFlange.DrawLine(arc4.StartPoint, arc5.StartPoint);
                    TopFlange.DrawArc(arc5.StartPoint, arc5.EndPoint, arc5.Radius, false);
                    TopFlange.DrawLine(arc5.EndPoint, arc6.EndPoint);
                    // The arc's start and the closing line to p12 use the same point shifted 0.5
                    // in Y, so the contour stays joined there.
                    TopFlange.DrawArc(arc6.StartPoint.X, arc6.StartPoint.Y + 0.5, arc6.EndPoint.X, arc6.EndPoint.Y, arc6.Radius, false);
                    TopFlange.DrawLine(arc6.StartPoint.X, arc6.StartPoint.Y + 0.5, p12.X, p12.Y);
                }
                else
                {
                    // Without S the p10 corner is sharp: the line runs from arc4 to p10 and on to
                    // arc6.
                    TopFlange.DrawLine(arc4.StartPoint, p10);
                    TopFlange.DrawLine(p10, arc6.EndPoint);
                    TopFlange.DrawArc(arc6.StartPoint, arc6.EndPoint, arc6.Radius, false);
                    TopFlange.DrawLine(arc6.StartPoint, p12);
                }
            }
            else
            {
                TopFlange.DrawLine(p8, p9);
                if (S != 0)
                {
                    TopFlange.DrawLine(p9, arc5.StartPoint);
                    TopFlange.DrawArc(arc5.StartPoint, arc5.EndPoint, arc5.Radius, false);
                    TopFlange.DrawLine(arc5.EndPoint, p11);
                }
                else
                {
                    TopFlange.DrawLine(p9, p10);
                    TopFlange.DrawLine(p10, p11);
                }
                TopFlange.DrawLine(p11, p12);
            }
            TopFlange.DrawLine(p12, p7);

            regions.Add(FrontWeb);
            regions.Add(TopFlange);
        }
    }
}
