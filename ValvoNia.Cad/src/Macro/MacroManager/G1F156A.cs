/*
 * Draws a robot end cut as four 2D regions: a web triangle, a flange outline with one curved edge,
 * a small flange triangle and a single web line. Each web region is created with its flange region
 * passed in. All four regions are appended to regions in the order A, B, C, D.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using System;
using System.Windows.Forms;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F156A")]
    sealed internal class G1F156A : MacroManagerBase
    {
        protected override void Draw2D()
        {
            var regionA = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
            var regionB = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, regionA);

            var regionC = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
            var regionD = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, regionC);

            Point2D point;
            Point2D point2;
            Point2D point3;

            point = new Point2D(0, 0);
            // The triangle's base is the horizontal run of angle ALFA over the full Height. For
            // example, ALFA 30 and Height 200 give about 115.5.
            point2 = new Point2D(Height * Math.Tan(ALFA * Math.PI / 180), 0);
            point3 = new Point2D(0, Height);

            Point2D flangeOrigin = new Point2D(0, 0);
            Point2D arcStart = new Point2D(point2.X, 0);
            Point2D arcEnd = new Point2D(point2.X, BottomFlangeWidth);
            Point2D flangeEdge = new Point2D(0, BottomFlangeWidth);

            Point2D point4;
            Point2D point5;
            Point2D point6;

            point6 = new Point2D(point2.X, BottomFlangeWidth);
            point4 = new Point2D(point2.X, BottomFlangeWidth - WebThickness);
            // Here A acts as an angle in degrees, so this triangle's slanted side rises
            // WebThickness over a run of WebThickness * tan(A).
            point5 = new Point2D(point2.X + WebThickness * Math.Tan(A * Math.PI / 180), BottomFlangeWidth);

            regionB.DrawLine(point, point2, 0, 0, 0, 0);
            regionB.DrawLine(point2, point3, 0, 0, 0, 0);
            regionB.DrawLine(point3, point, 0, 0, 0, 0);

            regionA.DrawLine(flangeOrigin, arcStart, 0, 0, 0, 0);
            // The flange's edge at x = point2.X is an arc of radius R between the two long sides,
            // not a straight line.
            regionA.DrawArc(arcStart, arcEnd, R, false, 0, 0, 0, 0);
            regionA.DrawLine(arcEnd, flangeEdge, 0, 0, 0, 0);
            regionA.DrawLine(flangeEdge, flangeOrigin, 0, 0, 0, 0);

            regionC.DrawLine(point6, point4, 0, 0, 0, 0);
            regionC.DrawLine(point4, point5, 0, 0, 0, 0);
            regionC.DrawLine(point5, point6, 0, 0, 0, 0);

            // A lone segment rather than a closed outline, running to negative x at full Height.
            regionD.DrawLine(0, 0, -point2.X, Height, 0, 0, 0, 0);

            regions.Add(regionA);
            regions.Add(regionB);
            regions.Add(regionC);
            regions.Add(regionD);
        }
    }
}
