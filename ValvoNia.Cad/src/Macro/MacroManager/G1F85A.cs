/*
 * Draws macro G1F85A on three regions: a closed front-web outline P1…P10, a five-sided outline on
 * the bottom-flange region built with Height, and one line on a second bottom-flange region. In
 * the web outline, the corners near P3–P4 and P7–P8 are arcs of radius R, each reached by a line
 * tangent to it. The regions are added in the order 1, 3, 2.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F85A")]
    internal sealed class G1F85A : MacroManagerBase
    {
        /// <summary>
        /// Implementacion del dibujado 2D de la macro.
        /// </summary>
        protected override void Draw2D()
        {
            MacroRegion Region1 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion Region2 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, Region1);
            MacroRegion Region3 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, Height);

            // d is the distance from P2 to the circle of radius R centred at (A - R,
            // BottomFlangeThickness + S), and r is the tangent length from P2 to that circle.
            // alfa3 is the direction to the centre and alfa2 is the tangent's offset from it. With
            // A - (C + D) - R = 3, S = 4 and R = 3, d is 5 and r is 4, giving (X1, Y1) ≈ (3.84,
            // 1.12), exactly R from the centre. If d is below R, Sqrt returns NaN.
            double r = Math.Sqrt((A - (C + D) - R) * (A - (C + D) - R) + S * S - R * R);
            double alfa2 = Math.Asin(R / Math.Sqrt((A - (C + D) - R) * (A - (C + D) - R) + S * S));
            double alfa3 = Math.Asin(S / Math.Sqrt((A - (C + D) - R) * (A - (C + D) - R) + S * S));
            double X1 = r * Math.Cos(alfa3 - alfa2);
            double Y1 = r * Math.Sin(alfa3 - alfa2);
            // The same tangent construction runs from P9 down to the circle centred at (I - R,
            // Height - BottomFlangeThickness - K).
            double r2 = Math.Sqrt((I - (C + L) - R) * (I - (C + L) - R) + K * K - R * R);
            double alfa4 = Math.Asin(R / Math.Sqrt((I - (C + L) - R) * (I - (C + L) - R) + K * K));
            double alfa5 = Math.Asin(K / Math.Sqrt((I - (C + L) - R) * (I - (C + L) - R) + K * K));
            double X5 = r2 * Math.Cos(alfa5 - alfa4);
            double Y5 = r2 * Math.Sin(alfa5 - alfa4);
            // G is in degrees, and this x-position is where Region2 draws its line.
            double tan = (BottomFlangeThickness - E - F) * Math.Tan(G * Math.PI / 180);
            Point2D P1 = new Point2D(0, BottomFlangeThickness);
            Point2D P2 = new Point2D(C + D, BottomFlangeThickness);
            // P3 is measured from BottomFlangeThickness, the same base height as P2.
            Point2D P3 = new Point2D(C + D + X1, BottomFlangeThickness + Y1);
            // P4 is the top of the first circle, where the arc from P3 ends, and P7 is the bottom
            // of the second circle.
            Point2D P4 = new Point2D(A - R, BottomFlangeThickness + S + R);
            Point2D P5 = new Point2D(C, BottomFlangeThickness + B);
            Point2D P6 = new Point2D(C, Height - BottomFlangeThickness - J);
            Point2D P7 = new Point2D(I - R, Height - BottomFlangeThickness - K - R);
            Point2D P8 = new Point2D(C + L + X5, Height - BottomFlangeThickness - Y5);
            Point2D P9 = new Point2D(C + L, Height - BottomFlangeThickness);
            Point2D P10 = new Point2D(0, Height - BottomFlangeThickness);
            Point2D P11 = new Point2D(0, 0);
            // P11…P15 trace the bottom-flange outline with one slanted edge from (Q, 0) to (0,
            // BottomFlangeWidth - O) and another from there to (P, BottomFlangeWidth).
            Point2D P12 = new Point2D(Q, 0);
            Point2D P13 = new Point2D(0, BottomFlangeWidth - O);
            Point2D P14 = new Point2D(P, BottomFlangeWidth);
            Point2D P15 = new Point2D(0, BottomFlangeWidth);
            Region1.DrawLine(P1, P2, 0, 0, 0, 0);
            Region1.DrawLine(P2, P3, 0, 0, 0, 0);
            if (R != 0)
                Region1.DrawArc(P3, P4, R, false, 0, 0, 0, 0);
            Region1.DrawLine(P4, P5, 0, 0, 0, 0);
            Region1.DrawLine(P5, P6, 0, 0, 0, 0);
            Region1.DrawLine(P6, P7, 0, 0, 0, 0);
            if (R != 0)
                Region1.DrawArc(P7, P8, R, false, 0, 0, 0, 0);
            Region1.DrawLine(P8, P9, 0, 0, 0, 0);
            Region1.DrawLine(P9, P10, 0, 0, 0, 0);
            Region1.DrawLine(P10, P1, 0, 0, 0, 0);
            Region3.DrawLine(P11, P12, 0, 0, 0, 0);
            Region3.DrawLine(P12, P13, 0, 0, 0, 0);
            Region3.DrawLine(P13, P14, 0, 0, 0, 0);
            Region3.DrawLine(P14, P15, 0, 0, 0, 0);
            Region3.DrawLine(P15, P11, 0, 0, 0, 0);
            Region2.DrawLine(tan, 0, tan, BottomFlangeWidth, 0, 0, 0, 0);
            regions.Add(Region1);
            regions.Add(Region3);
            regions.Add(Region2);
        }
    }
}
