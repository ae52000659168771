using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F30B")]
    internal sealed class G1F30B : MacroManagerBase
    {
        protected override void Draw2D()
        {
            if (macro.Part.GetProfile().Type == SectionType.I)
            {

                MacroRegion region = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                MacroRegion bottomflange = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, region);

                Point2D point1 = new Point2D(0, 0);
                Point2D point2 = new Point2D(C, Height - E);
                Point2D point3 = new Point2D(C + B, Height - D);
                Point2D point4 = new Point2D(A + B + C, Height);
                Point2D point5 = new Point2D(0d, Height);

                Arc2D arc;
                // The arc is built even when R is 0 but is only drawn when R != 0. Here point2 is
                // passed first, and the arc's start point is the end joined to point2.
                arc = MacroRegion.GetArcFromLines(point2, point3, point4, R);

                region.DrawLine(point1, point2);
                if (R != 0)
                {
                    region.DrawLine(point2, arc.StartPoint);
                    region.DrawArc(arc.StartPoint, arc.EndPoint, arc.Radius);
                    region.DrawLine(arc.EndPoint, point4);
                }
                else
                {
                    region.DrawLine(point2, point3);
                    region.DrawLine(point3, point4);
                }

                region.DrawLine(point4, point5);
                region.DrawLine(point5, point1);

                // In this case the flange line sits at x=0, not at point4.X as it does in the U
                // case below.
                bottomflange.DrawLine(0d, 0d, 0d, BottomFlangeWidth);

                regions.Add(region);
                regions.Add(bottomflange);
            }
            // U profile: the mirrored outline, with D and E measured up from y=0 and point4 on the
            // bottom edge.
            if (macro.Part.GetProfile().Type == SectionType.U)
            {
                MacroRegion region = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                MacroRegion bottomflange = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, region);

                Point2D point1 = new Point2D(0d, Height);
                Point2D point2 = new Point2D(C, E);
                Point2D point3 = new Point2D(C + B, D);
                Point2D point4 = new Point2D(A + B + C, 0d);
                Point2D point5 = new Point2D(0, 0);
                Arc2D arc;
                // Reverse point order here, so point4 joins arc.StartPoint and point2 joins
                // arc.EndPoint.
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

                bottomflange.DrawLine(point4.X, 0d, point4.X, BottomFlangeWidth);

                regions.Add(region);
                regions.Add(bottomflange);
            }
        }
    }
}
