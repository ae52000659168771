/*
 * Adds one closed 2D region for I, L, U and BF profiles and chooses its plane, origin and outline
 * from the section type. Any other section type adds nothing to regions. Each outline is a chain
 * of lines whose last segment goes back to its first point.
 */
using System;
using System.Linq;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Macro.Ini;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G2F08")]
    internal sealed class G2F08 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            if (macro.Part.GetProfile().Type == SectionType.I)
            {
                MacroRegion region0 = new MacroRegion(PartPlane.TopFlange, OriginType.TopLeft,
                    TopFlangeThickness + WebRadius);
                region0.DrawLine(0, 0, A, 0, 0);
                // Only this edge, from (A, 0) to the point on the Y axis, is passed ALFA and C.
                region0.DrawLine(A, 0, 0, -TopFlangeWidth / 2 + B, ALFA, 0, C);
                region0.DrawLine(0, -TopFlangeWidth / 2 + B, 0, 0, 0, 0, 0, 0);
                regions.Add(region0);
            }
            else if (macro.Part.GetProfile().Type == SectionType.L)
            {
                MacroRegion region0 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);
                Point2D point0 = new Point2D(0, Height);
                Point2D point1 = new Point2D(A, Height);
                // With Height 100, TopFlangeWidth 60 and B 10, point2 is (0, 50), which makes a
                // triangle with point0 and point1.
                Point2D point2 = new Point2D(0, Height - TopFlangeWidth + B);
                region0.DrawLine(point0, point1);
                region0.DrawLine(point1, point2, ALFA, 0, C);
                region0.DrawLine(point2, point0);
                regions.Add(region0);
            }
            else if (macro.Part.GetProfile().Type == SectionType.U)
            {
                MacroRegion region0 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft,
                    BottomFlangeThickness + WebRadius);
                Point2D point0 = new Point2D(0, 0);
                Point2D point1 = new Point2D(A, 0);
                Point2D point2 = new Point2D(0, -WebThickness);
                Point2D point3 = new Point2D(A, -WebThickness);
                Point2D point4 = new Point2D(0, BottomFlangeWidth - B);
                // The outline starts below the zero line at Y = -WebThickness. It runs up the X =
                // A side to point1, across to point4 on the Y axis, down to the origin and back to
                // point2.
                region0.DrawLine(point2, point3);
                region0.DrawLine(point3, point1);
                region0.DrawLine(point1, point4);
                region0.DrawLine(point4, point0);
                region0.DrawLine(point0, point2);
                regions.Add(region0);
            }
            else if (macro.Part.GetProfile().Type == SectionType.BF)
            {
                MacroRegion region0 = new MacroRegion(PartPlane.FrontWeb, OriginType.TopLeft,
                    WebThickness);
                region0.DrawLine(0, 0, A, 0, 0);
                if (C > 0)
                {
                    region0.DrawLine(A, 0, A, -C, 0, 0, 0, 0);
                }
                // Starting from the end of the last curve means this line begins at (A, -C) when
                // the step was drawn. It begins at (A, 0) when C is zero or negative.
                region0.DrawLine(region0.Path.Curves.Last().EndPoint, new Point2D(0, -B), 0, 0, 0, 0);
                region0.DrawLine(0, -B, 0, 0, 0, 0, 0, 0);
                regions.Add(region0);
            }
        }
    }
}
