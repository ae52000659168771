/*
 * Builds this macro's cut outline as a closed polyline on the front web, plus one matching line on
 * the bottom flange. The section type of the part's profile picks one of two outlines. Each branch
 * draws the web outline from the bottom-left origin. It then adds the web region to regions,
 * followed by the flange region.
 */
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Cam3D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F33")]
    sealed class G1F33 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            if (macro.Part.GetProfile().Type == SectionType.I || macro.Part.GetProfile().Type == SectionType.M)
            {
                var plane = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                var region = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, plane);
                var p1 = new Point2D(0, 0);
                var p2 = new Point2D(A, 0.0);
                var p3 = new Point2D(0.0, C);
                var p4 = new Point2D(B, Height);
                var p5 = new Point2D(0.0, Height);
                // The arc is computed before R is checked, but its points are used only when R is
                // nonzero. In that case the arc replaces the sharp corner at p3.
                var arc = MacroRegion.GetArcFromLines(p4, p3, p2, R);

                if (R != 0)
                {
                    plane.DrawLine(p1, p2);
                    plane.DrawLine(p2, arc.EndPoint);
                    plane.DrawArc(arc.StartPoint, arc.EndPoint, arc.Radius, false);
                    plane.DrawLine(arc.StartPoint, p4);
                }
                else
                {
                    plane.DrawLine(p1, p2);
                    plane.DrawLine(p2, p3);
                    plane.DrawLine(p3, p4);
                }

                plane.DrawLine(p4, p5);

                plane.DrawLine(p5, p1);
                // The flange gets a single line at the x where the cut leaves the bottom edge,
                // spanning 0 to BottomFlangeWidth.
                region.DrawLine(p2.X, 0, p2.X, BottomFlangeWidth);
                regions.Add(plane);
                regions.Add(region);
            }

            // For U sections the bottom edge ends at x = B, the left-edge point is at Height - C
            // and the top point is at x = A. Any other section type runs neither block and adds no
            // regions.
            if (macro.Part.GetProfile().Type == SectionType.U)
            {
                var plane = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                var region = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, plane);
                var p1 = new Point2D(0, 0);
                var p2 = new Point2D(B, 0);
                var p3 = new Point2D(0.0, Height - C);
                var p4 = new Point2D(A, Height);
                var p5 = new Point2D(0.0, Height);
                var arc = MacroRegion.GetArcFromLines(p4, p3, p2, R);

                if (R != 0)
                {
                    plane.DrawLine(p1, p2);
                    plane.DrawLine(p2, arc.EndPoint);
                    plane.DrawArc(arc.StartPoint, arc.EndPoint, arc.Radius, false);
                    plane.DrawLine(arc.StartPoint, p4);
                }
                else
                {
                    plane.DrawLine(p1, p2);
                    plane.DrawLine(p2, p3);
                    plane.DrawLine(p3, p4);
                }

                plane.DrawLine(p4, p5);

                plane.DrawLine(p5, p1);
                region.DrawLine(p2.X, 0, p2.X, BottomFlangeWidth);
                regions.Add(plane);
                regions.Add(region);
            }
        }
    }
}
