/*
 * Draws G1F160 as a main web outline, two web end pieces and three single flange cut lines. The
 * offsets to the tangent points point8 and point13 are computed first, then all points, then the
 * regions are traced. Region1 holds the main outline, region3 the bottom piece around point0 to
 * point5 and region5 the top piece around point16 to point21. Region2, region4 and region6 each
 * hold one line and are tied at construction to a web region. Six regions are added: the web
 * outlines first, then the flange lines.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F160")]
    internal sealed class G1F160 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion region1 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft),
                region2 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, region1),
                region3 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft),
                region4 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, region3),
                region5 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft),
                region6 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, region5),
                region7 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);

            new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, region7);

            // Tangent length q1 from the corner below point8 to a circle of radius R: for dx = C -
            // D - R and dy = B - S - R (point7 sits S above the flange), q1 = sqrt(dx² + dy² - R²).
            // With dx = 30, dy = 40, R = 10: sqrt(2500 - 100) ≈ 48.99.
            double q1 = Math.Sqrt(Math.Pow(A - (A - C + D) - R, 2) + Math.Pow(B - S - R, 2) - R * R);
            // t1 and t2 divide by the distance sqrt(dx² + dy²); this is zero when C - D = R and B
            // - S = R, and Asin is NaN when R is larger than that distance.
            double t1 = Math.Asin(R / Math.Sqrt(Math.Pow(A - (A - C + D) - R, 2) + Math.Pow(B - S - R, 2)));
            double t2 = Math.Asin((B - S - R) / Math.Sqrt(Math.Pow(A - (A - C + D) - R, 2) + Math.Pow(B - S - R, 2)));
            // The tangent leaves point7 at angle t2 - t1; for dx = 30, dy = 40 and R = 10 this is
            // about 0.927 - 0.201 = 0.726 rad, so point8 sits about (36.6, 32.5) from point7. With
            // R = 0, t1 is 0 and point8 lands exactly on point9.
            double deltaX3 = q1 * Math.Cos(t2 - t1);
            double deltaY3 = q1 * Math.Sin(t2 - t1);

            // Same construction for the top arc, with dx = J - K - R measured from point14; the
            // offset is applied downward because point13 subtracts deltaY4.
            double q2 = Math.Sqrt(Math.Pow(I - (I - J + K) - R, 2) + Math.Pow(B - S - R, 2) - R * R);
            double t3 = Math.Asin(R / Math.Sqrt(Math.Pow(I - (I - J + K) - R, 2) + Math.Pow(B - S - R, 2)));
            double t4 = Math.Asin((B - S - R) / Math.Sqrt(Math.Pow(I - (I - J + K) - R, 2) + Math.Pow(B - S - R, 2)));
            double deltaX4 = q2 * Math.Cos(t4 - t3);
            double deltaY4 = q2 * Math.Sin(t4 - t3);

            // Angles G, H, O and N are in degrees and are converted to radians. Each tan term
            // shifts a point sideways by its height times the tangent of its lean; for example F =
            // 10 and H = 45 put point5 10 to the right of A - C.
            Point2D point0 = new Point2D(0, BottomFlangeThickness),
                point1 = new Point2D(0, 0),
                point2 = new Point2D(A - C + (BottomFlangeThickness - F - E) * Math.Tan(G * Math.PI / 180), 0),
                point3 = new Point2D(A - C, BottomFlangeThickness - F - E),
                point4 = new Point2D(A - C, BottomFlangeThickness - F),
                point5 = new Point2D(A - C + F * Math.Tan(H * Math.PI / 180), BottomFlangeThickness),
                point6 = new Point2D(A - C + (F + S) * Math.Tan(H * Math.PI / 180), BottomFlangeThickness + S),
                point7 = new Point2D(A - C + D, BottomFlangeThickness + S),
                point8 = new Point2D(A - C + D + deltaX3, BottomFlangeThickness + S + deltaY3),
                point9 = new Point2D(A - R, BottomFlangeThickness + B),
                point10 = new Point2D(P, BottomFlangeThickness + B),
                point11 = new Point2D(Q, Height - BottomFlangeThickness - B),
                point12 = new Point2D(I - R, Height - BottomFlangeThickness - B),
                point13 = new Point2D(I - J + K + deltaX4, Height - BottomFlangeThickness - S - deltaY4),
                point14 = new Point2D(I - J + K, Height - BottomFlangeThickness - S),
                point15 = new Point2D(I - J + (M + S) * Math.Tan(O * Math.PI / 180), Height - BottomFlangeThickness - S),
                point16 = new Point2D(I - J + M * Math.Tan(O * Math.PI / 180), Height - BottomFlangeThickness),
                point17 = new Point2D(I - J, Height - BottomFlangeThickness + M),
                point18 = new Point2D(I - J, Height - BottomFlangeThickness + M + L),
                point19 = new Point2D(I - J + (BottomFlangeThickness - M - L) * Math.Tan(N * Math.PI / 180), Height),
                point20 = new Point2D(0, Height),
                point21 = new Point2D(0, Height - TopFlangeThickness);

            region1.DrawLine(point0, point5);
            region1.DrawLine(point5, point6);
            region1.DrawLine(point6, point7);
            region1.DrawLine(point7, point8);
            // When R = 0 the arc is skipped, but point8 then coincides with point9, so the outline
            // stays connected.
            if (R != 0)
                region1.DrawArc(point8, point9, R);
            region1.DrawLine(point9, point10);
            region1.DrawLine(point10, point11);
            region1.DrawLine(point11, point12);
            if (R != 0)
                region1.DrawArc(point12, point13, R);
            region1.DrawLine(point13, point14);
            region1.DrawLine(point14, point15);
            region1.DrawLine(point15, point16);
            // The outline closes down x = 0 from point21 to point0. The end pieces reuse the edges
            // point0 to point5 and point21 to point16, so they meet this outline exactly.
            region1.DrawLine(point16, point21);
            region1.DrawLine(point21, point0);

            region3.DrawLine(point1, point2);
            region3.DrawLine(point2, point3);
            region3.DrawLine(point3, point4);
            region3.DrawLine(point4, point5);
            region3.DrawLine(point5, point0);
            region3.DrawLine(point0, point1);

            region5.DrawLine(point21, point16);
            region5.DrawLine(point16, point17);
            region5.DrawLine(point17, point18);
            region5.DrawLine(point18, point19);
            region5.DrawLine(point19, point20);
            region5.DrawLine(point20, point21);

            // This line sits at x = 0 and covers the web thickness plus WebRadius on each side of
            // mid-width; for example width 200, web 10 and radius 15 give 80 to 120.
            region2.DrawLine(0, BottomFlangeWidth / 2 - WebThickness / 2 - WebRadius,
                0, BottomFlangeWidth / 2 + WebThickness / 2 + WebRadius);
            // The line passes through point2.X at mid-width and leans by BETA degrees, with each
            // end offset by half the width times tan(BETA) at y = 0 and y = BottomFlangeWidth.
            region4.DrawLine(point2.X + BottomFlangeWidth / 2 * Math.Tan(BETA * Math.PI / 180), 0,
                point2.X - BottomFlangeWidth / 2 * Math.Tan(BETA * Math.PI / 180), BottomFlangeWidth);
            // The top cut passes through point16 at mid-width and leans by BETA across
            // TopFlangeWidth.
            region6.DrawLine(point16.X + TopFlangeWidth / 2 * Math.Tan(BETA * Math.PI / 180), TopFlangeWidth,
                point16.X - TopFlangeWidth / 2 * Math.Tan(BETA * Math.PI / 180), 0);

            regions.Add(region1);
            regions.Add(region3);
            regions.Add(region5);
            regions.Add(region2);
            regions.Add(region4);
            regions.Add(region6);
        }
    }
}
