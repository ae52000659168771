/*
 * Draws the same four regions as G1F156A, but the flange outline lies on the top flange. The web
 * triangle's base lies along y = Height, so its slanted edge falls from (Height * tan ALFA,
 * Height) to the origin. The small flange triangle sits at x = 0, and the lone web line runs to
 * positive x. Regions are added in the order A, B, C, D.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using System;
using System.Windows.Forms;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F156B")]
    sealed internal class G1F156B : MacroManagerBase
    {
        protected override void Draw2D()
        {
            var regionA = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);
            var regionB = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, regionA);

            var regionC = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
            var regionD = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, regionC);

            Point2D point4;
            Point2D point5;

            Point2D point;
            Point2D point2;
            Point2D point3;

            point = new Point2D(0, Height);
            // Example: ALFA 45 and Height 150 put this corner at x = 150.
            point2 = new Point2D(Height * Math.Tan(ALFA * Math.PI / 180), Height);
            point3 = new Point2D(0, 0);

            Point2D flangeOrigin = new Point2D(0, 0);
            Point2D arcStart = new Point2D(point2.X, 0);
            Point2D point6 = new Point2D(point2.X, BottomFlangeWidth);
            Point2D flangeEdge = new Point2D(0, BottomFlangeWidth);
            // Shares flangeEdge's coordinates and serves as the right-angle corner of the small
            // triangle.
            Point2D webEdge = new Point2D(0, BottomFlangeWidth);

            point4 = new Point2D(0, BottomFlangeWidth - WebThickness);
            // A is an angle in degrees here. For example, A 45 with WebThickness 8 puts this point
            // 8 along x on the y = BottomFlangeWidth edge.
            point5 = new Point2D(WebThickness * Math.Tan(A * Math.PI / 180), BottomFlangeWidth);

            regionB.DrawLine(point, point2, 0, 0, 0, 0);
            regionB.DrawLine(point2, point3, 0, 0, 0, 0);
            regionB.DrawLine(point3, point, 0, 0, 0, 0);

            regionA.DrawLine(flangeOrigin, arcStart, 0, 0, 0, 0);
            // The edge at x = point2.X is an arc of radius R instead of a line.
            regionA.DrawArc(arcStart, point6, R, false, 0, 0, 0, 0);
            regionA.DrawLine(point6, flangeEdge, 0, 0, 0, 0);
            regionA.DrawLine(flangeEdge, flangeOrigin, 0, 0, 0, 0);

            regionC.DrawLine(webEdge, point4, 0, 0, 0, 0);
            regionC.DrawLine(point4, point5, 0, 0, 0, 0);
            regionC.DrawLine(point5, webEdge, 0, 0, 0, 0);

            // Single unclosed segment from the origin up to (point2.X, Height).
            regionD.DrawLine(0, 0, point2.X, Height, 0, 0, 0, 0);

            regions.Add(regionA);
            regions.Add(regionB);
            regions.Add(regionC);
            regions.Add(regionD);
        }
    }
}
