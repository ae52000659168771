/*
 * Draws three regions and adds them in the order front web, bottom flange, top flange. The front
 * web is a six-point outline that runs from (0, 0) along the X axis to A + B + C, then through
 * corners p3, p4 and p5 (rounded by R) back to (0, D + E + F). The top-flange outline runs p7 to
 * p12, with corners p8 and p9 rounded by L and p10 by S, using arcs precomputed by
 * GetArcFromLines. The bottom-flange region is created with FrontWeb passed to its constructor and
 * gets only a single line.
 */
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Cam3D;

namespace ValvoNia.Cad.Macro.MacroManager
    {
    [MacroModeler(RobotName = "G1F71A")]
    internal sealed class G1F71A : MacroManagerBase
        {
        protected override void Draw2D()
            {
            MacroRegion FrontWeb = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion BottomFlange;
            MacroRegion TopFlange;;

            BottomFlange = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, FrontWeb);
            TopFlange = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);

            // p0 is used only as the third point of arc4's corner triple around p8.
            Point2D p0 = new Point2D(Length, BottomFlangeThickness);
            Point2D p1 = new Point2D(0, 0);
            Point2D p2 = new Point2D(A + B + C, 0);
            Point2D p3 = new Point2D(A + B + C, D);
            Point2D p4 = new Point2D(A + B, D + E);
            Point2D p5 = new Point2D(A, D + E);
            Point2D p6 = new Point2D(0, D + E + F);
            Point2D p7 = new Point2D(0, 0);
            Point2D p8 = new Point2D(I, 0);
            Point2D p9 = new Point2D(0, TopFlangeWidth - M);
            Point2D p10 = new Point2D(G + H, TopFlangeWidth - M);
            Point2D p11 = new Point2D(G, TopFlangeWidth);
            Point2D p12 = new Point2D(0, BottomFlangeWidth);
            Arc2D arc1 = MacroRegion.GetArcFromLines(p2, p3, p4, R);
            Arc2D arc2 = MacroRegion.GetArcFromLines(p3, p4, p5, R);
            // arc3 takes its points in reverse order, so the web contour enters it at EndPoint and
            // leaves from StartPoint.
            Arc2D arc3 = MacroRegion.GetArcFromLines(p6, p5, p4, R);
            Arc2D arc4 = MacroRegion.GetArcFromLines(p9, p8, p0, L);
            Arc2D arc5 = MacroRegion.GetArcFromLines(p10, p9, p8, L);
            Arc2D arc6 = MacroRegion.GetArcFromLines(p9, p10, p11, S);

            FrontWeb.DrawLine(p1, p2);
            if (R != 0)
            {
                FrontWeb.DrawLine(p2, arc1.StartPoint);
                FrontWeb.DrawArc(arc1.StartPoint, arc1.EndPoint, arc1.Radius, false);
                FrontWeb.DrawLine(arc1.EndPoint, arc2.StartPoint);
                FrontWeb.DrawArc(arc2.StartPoint, arc2.EndPoint, arc2.Radius, false);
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

            // L rounds both the p8 and p9 corners. When it is zero, arc4 and arc5 are unused and
            // the contour goes straight through p7, p8 and p9.
            if (L != 0)
            {
                // Here and in the arc call, the Y of arc4's end is replaced with 0. The arc then
                // ends on the Y = 0 edge that the line from p7 runs along, so the two stay joined.
                TopFlange.DrawLine(p7.X, p7.Y, arc4.EndPoint.X, 0);
                TopFlange.DrawArc(arc4.StartPoint.X, arc4.StartPoint.Y, arc4.EndPoint.X, 0, arc4.Radius, false);
                TopFlange.DrawLine(arc4.StartPoint, arc5.EndPoint);
                TopFlange.DrawArc(arc5.StartPoint, arc5.EndPoint, arc5.Radius, false);
                if (S != 0)
                {
                    TopFlange.DrawLine(arc5.StartPoint, arc6.StartPoint);
                    TopFlange.DrawArc(arc6.StartPoint, arc6.EndPoint, arc6.Radius, false);
                    TopFlange.DrawLine(arc6.EndPoint, p11);
                }
                else
                {
                    TopFlange.DrawLine(arc5.StartPoint, p10);
                    TopFlange.DrawLine(p10, p11);
                }
            }
            else
            {
                TopFlange.DrawLine(p7, p8);
                TopFlange.DrawLine(p8, p9);
                if (S != 0)
                {
                    TopFlange.DrawLine(p9, arc6.StartPoint);
                    TopFlange.DrawArc(arc6.StartPoint, arc6.EndPoint, arc6.Radius, false);
                    TopFlange.DrawLine(arc6.EndPoint, p11);
                }
                else
                {
                    TopFlange.DrawLine(p9, p10);
                    TopFlange.DrawLine(p10, p11);
                }
            }
            TopFlange.DrawLine(p11, p12);
            TopFlange.DrawLine(p12, p7);

            // This is a single vertical line at X = A + B + C, the web's right edge, spanning Y =
            // 0 to BottomFlangeWidth.
            BottomFlange.DrawLine(p2.X, 0, p2.X, BottomFlangeWidth);
            regions.Add(FrontWeb);
            regions.Add(BottomFlange);
            regions.Add(TopFlange);
            }
        }
    }
