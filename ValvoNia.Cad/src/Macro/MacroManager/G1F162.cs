/*
 * Draws G1F162 by building all points from the parameters first, then creating and filling three
 * regions, which are added in creation order. Region1 traces the web outline. At each corner sized
 * by C, A, H or J, it draws an arc of that radius, or a straight line when the value is zero.
 * Region2 is a small triangle on the bottom flange, and region3 is a single front-web line tied to
 * region2.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F162")]
    internal sealed class G1F162 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            // Angles D, E, L, K and ALFA are in degrees and are converted to radians. point6 and
            // point7 lie 2C apart at the same height, centred on x = B; point14 and point15 lie 2J
            // apart, centred on x = I.
            Point2D point0 = new Point2D(0, 0),
                point2 = new Point2D(B + (BottomFlangeThickness - F - G) * Math.Tan(D * Math.PI / 180), 0),
                point3 = new Point2D(B, BottomFlangeThickness - G - F),
                    point4 = new Point2D(B, BottomFlangeThickness - G),
                    point5 = new Point2D(B + (G + P) * Math.Tan(E * Math.PI / 180), BottomFlangeThickness + P),
                    point6 = new Point2D(B + C, BottomFlangeThickness + P),
                point7 = new Point2D(B - C, BottomFlangeThickness + P),
                    point8 = new Point2D(A, BottomFlangeThickness + P),
                point9 = new Point2D(0, BottomFlangeThickness + P + A),
                point10 = new Point2D(0, BottomFlangeWidth - WebThickness + O),
                point12 = new Point2D(0, Height - BottomFlangeThickness - P - H),
                    point13 = new Point2D(H, Height - BottomFlangeThickness - P),
                    point14 = new Point2D(I - J, Height - BottomFlangeThickness - P),
                    point15 = new Point2D(I + J, Height - BottomFlangeThickness - P),
                    point16 = new Point2D(I + (N + P) * Math.Tan(L * Math.PI / 180), Height - BottomFlangeThickness - P),
                    point17 = new Point2D(I, Height - BottomFlangeThickness + N),
                    point18 = new Point2D(I, Height - BottomFlangeThickness + N + M),
                    point19 = new Point2D(I + (BottomFlangeThickness - M - N) * Math.Tan(K * Math.PI / 180), Height),
                    point20 = new Point2D(0, Height),
            point21 = new Point2D(0, BottomFlangeWidth),
                    point22 = new Point2D((WebThickness - O) * Math.Tan(ALFA * Math.PI / 180), BottomFlangeWidth);
            MacroRegion region1 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, BottomFlangeWidth - WebThickness),
                        region2 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft),
                        region3 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, region2);

            region1.DrawLine(point0, point2);
            region1.DrawLine(point2, point3);
            region1.DrawLine(point3, point4);
            region1.DrawLine(point4, point5);
            region1.DrawLine(point5, point6);
            if (C != 0)
                region1.DrawArc(point6, point7, C);
            else
                region1.DrawLine(point6, point7);
            region1.DrawLine(point7, point8);
            // point8 (A, y) and point9 (0, y + A) are a quarter turn of radius A apart. With A = 0
            // both collapse to (0, BottomFlangeThickness + P), and the fallback line has zero
            // length.
            if (A != 0)
                region1.DrawArc(point8, point9, A);
            else
                region1.DrawLine(point8, point9);
            region1.DrawLine(point9, point12);
            if (H != 0)
                region1.DrawArc(point12, point13, H);
            else
                region1.DrawLine(point12, point13);
            region1.DrawLine(point13, point14);
            if (J != 0)
                region1.DrawArc(point14, point15, J);
            else
                region1.DrawLine(point14, point15);
            region1.DrawLine(point15, point16);
            region1.DrawLine(point16, point17);
            region1.DrawLine(point17, point18);
            region1.DrawLine(point18, point19);
            region1.DrawLine(point19, point20);
            region1.DrawLine(point20, point0);

            // The triangle's legs are WebThickness - O along x = 0 and point22.X along y =
            // BottomFlangeWidth; with WebThickness - O = 10 and ALFA = 45, both legs are 10.
            region2.DrawLine(point10, point22);
            region2.DrawLine(point22, point21);
            region2.DrawLine(point21, point10);

            // The line runs at x = point22.X. Expanding point9.Y puts its ends at
            // -(BottomFlangeThickness + P) - 2A/3 and Height - 3·BottomFlangeThickness - 3P - A -
            // 2H/3; for example BottomFlangeThickness = 10, P = 5 and A = 30 start it at -35.
            region3.DrawLine(point22.X, -point9.Y + A / 3, point22.X, point12.Y - 2 * point9.Y + A + H / 3);

            regions.Add(region1);
            regions.Add(region2);
            regions.Add(region3);
        }
    }
}
