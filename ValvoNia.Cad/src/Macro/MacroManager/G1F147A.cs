/*
 * Draws one closed contour on the front web whose middle stretch steps by D, E, F and H across and
 * along the sloped edge from (A, 0) to (0, B). p7 is solved as the meeting point of two lines so
 * the outline can reach p9 on the top edge, and corners at p4, p5 and p8 become arcs when S or R
 * is not zero.
 */
using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F147A")]
    internal sealed class G1F147A : MacroManagerBase
    {
        protected override void Draw2D()
        {
            var web = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, BottomFlangeWidth);


            // With A = B = 100 theta is 45 degrees, so sin and cos are both about 0.7071 and
            // tantheta is -1.
            double theta = Math.Atan(B / A);
            double sintheta = Math.Sin(theta);
            double f = C - G * sintheta;
            double costheta = Math.Cos(theta);
            double tantheta = -Math.Tan(Math.PI / 2 - theta);
            // g and h are p6's x and its distance below Height, and f is p8's x.
            double g = D * sintheta + E * costheta + F * sintheta - H * costheta;
            double h = Height - B - D * costheta + E * sintheta - F * costheta - H * sintheta;
            // i and j place p7 where the line leaving p6 in the (sin theta, cos theta) direction
            // crosses the line through p8 parallel to p1–p2, solved in coordinates measured down
            // from Height.
            double i = ((G * costheta) - h + f / tantheta + tantheta * g) / (tantheta + 1 / tantheta);
            double j = h + tantheta * (i - g);

            Point2D p0 = new Point2D(0, 0);
            Point2D p1 = new Point2D(A, 0);
            Point2D p2 = new Point2D(0, B);
            Point2D p3 = new Point2D(D * Math.Sin(theta), B + D * Math.Cos(theta));
            Point2D p4 = new Point2D(E * Math.Cos(theta) + D * Math.Sin(theta), B - E * Math.Sin(theta) + D * Math.Cos(theta));

            Point2D p5 = new Point2D(p4.X + F * Math.Sin(theta), p4.Y + F * Math.Cos(theta)); ;
            Point2D p6 = new Point2D(p5.X - H * Math.Cos(theta), p5.Y + H * Math.Sin(theta));
            Point2D p7 = new Point2D(i, Height - j);
            Point2D p8 = new Point2D(C - G * Math.Sin(theta), Height - G * Math.Cos(theta));
            Point2D p9 = new Point2D(C, Height);
            Point2D p10 = new Point2D(0, Height);

            Arc2D arc1 = null, arc2 = null, arc3 = null;
            // All three arcs are computed even when S or R is zero, but they are only drawn in the
            // non-zero branches below.
            arc1 = MacroRegion.GetArcFromLines(p3, p4, p5, S);
            arc2 = MacroRegion.GetArcFromLines(p4, p5, p6, S);
            arc3 = MacroRegion.GetArcFromLines(p7, p8, p9, R);

            web.DrawLine(p0, p1);
            web.DrawLine(p1, p2);
            web.DrawLine(p2, p3);

            if (S != 0)
            {
                web.DrawLine(p3, arc1.StartPoint);
                web.DrawArc(arc1.StartPoint, arc1.EndPoint, S);
                web.DrawLine(arc1.EndPoint, arc2.StartPoint);
                web.DrawArc(arc2.StartPoint, arc2.EndPoint, S);
                web.DrawLine(arc2.EndPoint, p6);
            }
            else
            {
                web.DrawLine(p3, p4);
                web.DrawLine(p4, p5);
                web.DrawLine(p5, p6);
            }

            web.DrawLine(p6, p7);

            if (R != 0)
            {
                web.DrawLine(p7, arc3.StartPoint);
                web.DrawArc(arc3.StartPoint, arc3.EndPoint, R);
                web.DrawLine(arc3.EndPoint, p9);
            }
            else
            {
                web.DrawLine(p7, p8);
                web.DrawLine(p8, p9);
            }
            web.DrawLine(p9, p10);
            web.DrawLine(p10, p0);

            regions.Add(web);

        }
    }
}
