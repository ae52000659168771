/*
 * Builds one front-web outline whose top-left corner is cut by the diagonal from (A, Height) to
 * (0, Height - B) at angle alpha. Points 13, 11, 12 and 15 step from (0, Height - B) along the
 * diagonal's direction (cos alpha, sin alpha) or its normal (sin alpha, -cos alpha). point_500
 * joins that step to the lower edge, corners round with S and R when non-zero, and the region is
 * appended to regions.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F147B")]
    internal sealed class G1F147B : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion region = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, BottomFlangeWidth);

            // With A = B = 100, alpha is π/4, so cos and sin are both about 0.7071.
            double alpha = Math.Atan(B / A);
            double cosalpha = Math.Cos(alpha);
            // Equals -cot(alpha), the slope of lines perpendicular to the diagonal; in the A = B
            // example it is -1.
            double tanRalpha = -Math.Tan((Math.PI / 2.0) - alpha);
            double sinalpha = Math.Sin(alpha);
            // f and costamtanR are point_5's coordinates, and e and g are point_15's, needed to
            // solve for point_500.
            double f = C - G * sinalpha;
            double costamtanR = G * cosalpha;
            double e = D * sinalpha + E * cosalpha + F * sinalpha - H * cosalpha;
            double g = Height - B - D * cosalpha + E * sinalpha - F * cosalpha - H * sinalpha;

            // point_500 is where the line through point_15 with slope m = tanRalpha meets the line
            // through point_5 parallel to the diagonal (slope -1/m); zzz solves g + m(x - e) =
            // costamtanR - (x - f)/m, and aaa substitutes it back.
            double zzz = (costamtanR - g + (f / tanRalpha) + tanRalpha * e) / (tanRalpha + (1 / tanRalpha));
            double aaa = g + tanRalpha * (zzz - e);

            Point2D point_00 = new Point2D(0, Height);
            Point2D point_502 = new Point2D(0, Height - B);
            Point2D point_501 = new Point2D(A, Height);            
            Point2D point_500 = new Point2D(zzz, aaa);
            Point2D point_5 = new Point2D(C - G * Math.Sin(alpha), G * Math.Cos(alpha));
            Point2D point_4 = new Point2D(C, 0);
            Point2D point_3 = new Point2D(0, 0);
            Point2D point_13 = new Point2D(D * Math.Sin(alpha), Height - B - D * Math.Cos(alpha));
            Point2D point_11 = new Point2D(E * Math.Cos(alpha) + D * Math.Sin(alpha), Height - B + E * Math.Sin(alpha) - D * Math.Cos(alpha));
            Point2D point_12 = new Point2D(point_11.X + F * Math.Sin(alpha), point_11.Y - F * Math.Cos(alpha));
            Point2D point_15 = new Point2D(point_12.X - H * Math.Cos(alpha), point_12.Y - H * Math.Sin(alpha));            
            Arc2D arc_10 = MacroRegion.GetArcFromLines(point_12, point_11, point_13, S);
            Arc2D arc_14 = MacroRegion.GetArcFromLines(point_15, point_12, point_11, S);
            Arc2D arc_6 = MacroRegion.GetArcFromLines(point_4, point_5, point_500, R);

            region.DrawLine(point_00, point_501);
            region.DrawLine(point_501, point_502);
            region.DrawLine(point_502, point_13);

            if (S != 0)
            {
                // Each line reaches an arc's EndPoint and the next leaves from its StartPoint.
                region.DrawLine(point_13, arc_10.EndPoint);
                region.DrawArc(arc_10.StartPoint, arc_10.EndPoint, S, false);
                region.DrawLine(arc_10.StartPoint, arc_14.EndPoint);
                region.DrawArc(arc_14.StartPoint, arc_14.EndPoint, S, false);
                region.DrawLine(arc_14.StartPoint, point_15);
            }
            else
            {
                region.DrawLine(point_13, point_11);
                region.DrawLine(point_11, point_12);
                region.DrawLine(point_12, point_15);
            }

            region.DrawLine(point_15, point_500);

            if (R != 0)
            {
                region.DrawLine(point_500, arc_6.EndPoint);
                region.DrawArc(arc_6.StartPoint, arc_6.EndPoint, R, false);
                region.DrawLine(arc_6.StartPoint, point_4);
            }
            else
            {
                region.DrawLine(point_500, point_5);
                region.DrawLine(point_5, point_4);
            }

            region.DrawLine(point_4, point_3);
            region.DrawLine(point_3, point_00);

            regions.Add(region);
        }       
    }
}
