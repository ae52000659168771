using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F30A")]
    internal sealed class G1F30A : MacroManagerBase
    {
        protected override void Draw2D()
        {
            if (macro.Part.GetProfile().Type == SectionType.I)
            {

                MacroRegion region = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                MacroRegion bottomflange = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, region);

                Point2D point1 = new Point2D(0d, Height);
                Point2D point2 = new Point2D(C, E);
                Point2D point3 = new Point2D(C + B, D);
                Point2D point4 = new Point2D(A + B + C, 0d);
                Point2D point5 = new Point2D(0d, 0d);
                Arc2D arc;
                // The arc is computed even when R is 0 but is only used below when R != 0. Its
                // start point is the end that is joined to point4.
                arc = MacroRegion.GetArcFromLines(point4, point3, point2, R);

                region.DrawLine(point5, point4);

                if (R != 0)
                {
                    region.DrawLine(point4, arc.StartPoint);
                    region.DrawArc(arc.StartPoint, arc.EndPoint, arc.Radius);
                    region.DrawLine(arc.EndPoint, point2);
                }
                else
                {
                    region.DrawLine(point4, point3);
                    region.DrawLine(point3, point2);
                }

                region.DrawLine(point2, point1);
                region.DrawLine(point1, point5);

                // This line crosses the flange width at x = point4.X, where the web cut meets y=0.
                bottomflange.DrawLine(point4.X, 0d, point4.X, BottomFlangeWidth);

                regions.Add(region);
                regions.Add(bottomflange);
            }
            // U profile: the same shape flipped top to bottom, with D and E measured down from
            // Height so that point4 lies on the top edge.
            if (macro.Part.GetProfile().Type == SectionType.U)
            {
                MacroRegion region = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                MacroRegion bottomflange = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, region);

                Point2D point1 = new Point2D(0d, 0d);
                Point2D point2 = new Point2D(C, Height - E);
                Point2D point3 = new Point2D(C + B, Height - D);
                Point2D point4 = new Point2D(A + B + C, Height);
                Point2D point5 = new Point2D(0d, Height);
                Arc2D arc;
                arc = MacroRegion.GetArcFromLines(point2, point3, point4, R);

                region.DrawLine(point5, point4);
                if (R != 0)
                {
                    region.DrawLine(point4, arc.EndPoint);
                    region.DrawArc(arc.StartPoint, arc.EndPoint, arc.Radius);
                    region.DrawLine(arc.StartPoint, point2);
                }
                else
                {
                    region.DrawLine(point4, point3);
                    region.DrawLine(point3, point2);
                }
                region.DrawLine(point2, point1);
                region.DrawLine(point1, point5);

                bottomflange.DrawLine(point4.X, 0d, point4.X, BottomFlangeWidth);

                regions.Add(region);
                regions.Add(bottomflange);
            }
        }
    }
}
