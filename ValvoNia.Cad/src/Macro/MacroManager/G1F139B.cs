/*
 * Builds the 2D macro geometry for the G1F139B profile by overriding Draw2D from MacroManagerBase.
 * Draw2D creates nine MacroRegion objects on the FrontWeb and BottomFlange planes and computes
 * points from inherited dimensions, converting each angle from degrees to radians before Math.Tan.
 * It then draws five closed triangles and four single lines, and appends every region to the
 * inherited regions list.
 */
using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Macro.Ini;

namespace ValvoNia.Cad.Macro.MacroManager
{
    /// <summary>
    /// Macro Manager per il profilo G1F139B
    /// </summary>
    [MacroModeler(RobotName = "G1F139B")]
    internal sealed class G1F139B : MacroManagerBase
    {
        protected override void Draw2D()
        {
            // region1 is the only region given BottomFlangeWidth as its third constructor
            // argument. The others take either nothing or a region built just before them.
            MacroRegion region1 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, BottomFlangeWidth);
            MacroRegion region2;
            MacroRegion region3;
            MacroRegion region4;
            MacroRegion region5;
            MacroRegion region6;
            MacroRegion region7;
            MacroRegion region8;
            MacroRegion region9;
            Point2D point1, point2, point3, point4, point5, point6, point7, point8, point9, point10, point11, point12, point13, point14, point15;

            region2 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
            region3 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, region2);
            region4 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
            region5 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, region4);
            region6 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            region7 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, region6);
            region8 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            region9 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, region8);

            // Each x offset is a length times the tangent of an angle in degrees. For example, A =
            // 100 and ALFA = 45 give point1.X = 100, and adding WebThickness = 10 with BETA = 45
            // gives point2.X = 110.
            point1 = new Point2D(A * Math.Tan(ALFA * Math.PI / 180.0), BottomFlangeWidth);
            point2 = new Point2D(A * Math.Tan(ALFA * Math.PI / 180.0) + WebThickness * Math.Tan(BETA * Math.PI / 180.0), BottomFlangeWidth);
            point3 = new Point2D(A * Math.Tan(ALFA * Math.PI / 180.0), BottomFlangeWidth - WebThickness);
            // point4 to point6 repeat the point1 to point3 pattern with E in place of A, placed at
            // the bottom edge. point6 rises by WebThickness where point3 drops by it, and point5
            // uses angle B instead of BETA.
            point4 = new Point2D(E * Math.Tan(ALFA * Math.PI / 180.0), 0d);
            point5 = new Point2D(E * Math.Tan(ALFA * Math.PI / 180.0) + WebThickness * Math.Tan(B * Math.PI / 180.0), 0d);
            point6 = new Point2D(E * Math.Tan(ALFA * Math.PI / 180.0), WebThickness);
            point7 = new Point2D(0, 0);
            point8 = new Point2D(BottomFlangeThickness * Math.Tan(C * Math.PI / 180.0), 0d);
            point9 = new Point2D(0d, BottomFlangeThickness);
            point10 = new Point2D((Height - TopFlangeThickness) * Math.Tan(ALFA * Math.PI / 180.0), Height);
            point11 = new Point2D((Height - TopFlangeThickness) * Math.Tan(ALFA * Math.PI / 180.0) + BottomFlangeThickness * Math.Tan(D * Math.PI / 180.0), Height);
            point12 = new Point2D((Height - TopFlangeThickness) * Math.Tan(ALFA * Math.PI / 180.0), Height - BottomFlangeThickness);
            point13 = new Point2D(0d, Height);
            point14 = new Point2D(Height * Math.Tan(ALFA * Math.PI / 180.0), Height);
            point15 = new Point2D(0, 0);

            // Each triangle is closed by drawing its three edges and returning to the first
            // vertex. Here the vertices are (0, Height), (Height·tan ALFA, Height) and the origin.
            region1.DrawLine(point13, point14);
            region1.DrawLine(point14, point15);
            region1.DrawLine(point15, point13);

            region2.DrawLine(point1, point2);
            region2.DrawLine(point2, point3);
            region2.DrawLine(point3, point1);

            // The first argument reduces to (2A − Height)·tan(ALFA). With Height = 300, A = 100
            // and ALFA = 45, the four arguments become −100, −100, 0 and 0.
            region3.DrawLine(-(Height - A) * Math.Tan(ALFA * Math.PI / 180.0) + A * Math.Tan(ALFA * Math.PI / 180.0), -A, 0d, Height - 3d * A);

            region4.DrawLine(point4, point5);
            region4.DrawLine(point5, point6);
            region4.DrawLine(point6, point4);

            // This uses the same construction as the region3 line, with E in place of A.
            region5.DrawLine(-(Height - E) * Math.Tan(ALFA * Math.PI / 180.0) + E * Math.Tan(ALFA * Math.PI / 180.0), -E, 0d, Height - 3d * E);

            region6.DrawLine(point7, point8);
            region6.DrawLine(point8, point9);
            region6.DrawLine(point9, point7);

            // The line sits at point8.X and is shortened by F at both ends of
            // 0..BottomFlangeWidth. BottomFlangeWidth = 200 and F = 20 give a span from 20 to 180.
            region7.DrawLine(point8.X, F, point8.X, BottomFlangeWidth - F);

            region8.DrawLine(point10, point11);
            region8.DrawLine(point11, point12);
            region8.DrawLine(point12, point10);

            // This works like the region7 line, placed at point11.X and trimmed by G.
            region9.DrawLine(point11.X, G, point11.X, BottomFlangeWidth - G);

            // region2 is appended ahead of region1, and the rest follow in creation order.
            regions.Add(region2);
            regions.Add(region1);
            regions.Add(region3);
            regions.Add(region4);
            regions.Add(region5);
            regions.Add(region6);
            regions.Add(region7);
            regions.Add(region8);
            regions.Add(region9);
        }
    }
}
