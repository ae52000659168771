/*
 * Builds the same kind of web-and-flange outlines as a downward mirror. Front-web Y values are
 * measured down from Height and flange Y values down from TopFlangeWidth, and the flange lies on
 * PartPlane.TopFlange. The web closes p1 to p6 with corners p3, p4 and p5 rounded by R. The flange
 * closes p7 to p12 with p9 and p11 rounded by ALFA and p10 by S. Arcs are computed up front by
 * GetArcFromLines, only those with a nonzero radius are drawn, and both regions are then added,
 * web first.
 */
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Cam3D;

namespace ValvoNia.Cad.Macro.MacroManager
    {
    [MacroModeler(RobotName = "G1F70B")]
    internal sealed class G1F70B : MacroManagerBase
        {
        protected override void Draw2D()
            {
            MacroRegion FrontWeb = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion TopFlange;

            // p0 is used only as the third point of arc6's corner triple around p11.
            Point2D p0 = new Point2D(Length, BottomFlangeThickness);
            // For example, Height = 100, BottomFlangeThickness = 10, D = 20, E = 15 and F = 25
            // give p1 = (0, 90), p3.Y = 80, p4.Y = p5.Y = 65 and p6 = (0, 40).
            Point2D p1 = new Point2D(0, Height - BottomFlangeThickness);
            Point2D p2 = new Point2D(A + B + C, Height - BottomFlangeThickness);
            Point2D p3 = new Point2D(A + B + C, Height - D);
            Point2D p4 = new Point2D(A + B, Height - D - E);
            Point2D p5 = new Point2D(A, Height - D - E);
            Point2D p6 = new Point2D(0, Height - D - E - F);
            Point2D p7 = new Point2D(0, TopFlangeWidth);
            Point2D p8 = new Point2D(G + H, TopFlangeWidth);
            Point2D p9 = new Point2D(G, TopFlangeWidth - M);
            Point2D p10 = new Point2D(I + L, TopFlangeWidth - M);
            Point2D p11 = new Point2D(I, 0);
            Point2D p12 = new Point2D(0, 0);
            // arc1 and arc2 take their points in reverse contour order, so the drawing below
            // enters each at EndPoint and leaves from StartPoint, while arc3 is taken forward.
            Arc2D arc1 = MacroRegion.GetArcFromLines(p4, p3, p2, R);
            Arc2D arc2 = MacroRegion.GetArcFromLines(p5, p4, p3, R);
            Arc2D arc3 = MacroRegion.GetArcFromLines(p4, p5, p6, R);
            Arc2D arc4 = MacroRegion.GetArcFromLines(p8, p9, p10, ALFA);
            Arc2D arc5 = MacroRegion.GetArcFromLines(p11, p10, p9, S);
            Arc2D arc6 = MacroRegion.GetArcFromLines(p10, p11, p0, ALFA);

            FrontWeb.DrawLine(p1, p2);
            if (R != 0)
            {
                FrontWeb.DrawLine(p2, arc1.EndPoint);
                FrontWeb.DrawArc(arc1.StartPoint, arc1.EndPoint, arc1.Radius, false);
                FrontWeb.DrawLine(arc1.StartPoint, arc2.EndPoint);
                FrontWeb.DrawArc(arc2.StartPoint, arc2.EndPoint, arc2.Radius, false);
                FrontWeb.DrawLine(arc2.StartPoint, arc3.StartPoint);
                FrontWeb.DrawArc(arc3.StartPoint, arc3.EndPoint, arc3.Radius, false);
                FrontWeb.DrawLine(arc3.EndPoint, p6);
            }
            else
            {
                FrontWeb.DrawLine(p2, p3);
                FrontWeb.DrawLine(p3, p4);
                FrontWeb.DrawLine(p4, p5);
                FrontWeb.DrawLine(p5, p6);
            }
            FrontWeb.DrawLine(p6, p1);

            TopFlange = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);
            TopFlange.DrawLine(p7, p8);
            // ALFA is the radius of both the p9 and p11 corners. At zero both corners stay sharp
            // and arc4 and arc6 are unused.
            if (ALFA != 0)
            {
                TopFlange.DrawLine(p8, arc4.StartPoint);
                TopFlange.DrawArc(arc4.StartPoint, arc4.EndPoint, arc4.Radius, false);

                if (S != 0)
                {
                    // arc5 is built reversed (p11, p10, p9), so the contour joins it at EndPoint
                    // and leaves from StartPoint.
                    TopFlange.DrawLine(arc4.EndPoint, arc5.EndPoint);
                    TopFlange.DrawArc(arc5.StartPoint, arc5.EndPoint, arc5.Radius, false);
                    TopFlange.DrawLine(arc5.StartPoint, arc6.StartPoint);
                    // The arc's end and the closing line to p12 share the same point lowered by
                    // 0.2 in Y, which keeps the outline joined. The S = 0 branch below uses the
                    // same shift.
                    TopFlange.DrawArc(arc6.StartPoint.X, arc6.StartPoint.Y, arc6.EndPoint.X, arc6.EndPoint.Y - 0.2, arc6.Radius, false);
                    TopFlange.DrawLine(arc6.EndPoint.X, arc6.EndPoint.Y - 0.2, p12.X, p12.Y);
                }
                else
                {
                    TopFlange.DrawLine(arc4.EndPoint, p10);
                    TopFlange.DrawLine(p10, arc6.StartPoint);
                    TopFlange.DrawArc(arc6.StartPoint.X, arc6.StartPoint.Y, arc6.EndPoint.X, arc6.EndPoint.Y - 0.2, arc6.Radius, false);
                    TopFlange.DrawLine(arc6.EndPoint.X, arc6.EndPoint.Y - 0.2, p12.X, p12.Y);
                }
            }
            else
            {
                TopFlange.DrawLine(p8, p9);
                if (S != 0)
                {
                    TopFlange.DrawLine(p9, arc5.EndPoint);
                    TopFlange.DrawArc(arc5.StartPoint, arc5.EndPoint, arc5.Radius, false);
                    TopFlange.DrawLine(arc5.StartPoint, p11);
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
            return;
            }
        }
    }
