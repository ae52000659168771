/*
 * Draws one closed top-flange contour: a pocket centred at x = E with an opening A wide. Its sides
 * run from the centerline y = TopFlangeWidth / 2 down to y = B + D, then taper to a bottom C wide
 * at y = B. Corners p1 and p4 can get fillets of radius R, and the bottom corners p2 and p3
 * fillets of radius S; a zero radius leaves that corner sharp. All four arcs are computed first,
 * the branches choose which ones to draw, and every branch ends with the same closing edge from p5
 * to p0.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G2F67")]
    sealed class G2F67 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            var region = new MacroRegion(PartPlane.TopFlange, OriginType.Default);

            // Example: E = 200, A = 60, C = 40, B = 10, D = 20 and TopFlangeWidth = 150 give p0
            // (170,75), p1 (170,30), p2 (180,10), p3 (220,10), p4 (230,30) and p5 (230,75).
            var p0 = new Point2D(E - A / 2, TopFlangeWidth / 2);
            var p1 = new Point2D(E - A / 2, B + D);
            var p2 = new Point2D(E - C / 2, B);
            var p3 = new Point2D(E + C / 2, B);
            var p4 = new Point2D(E + A / 2, B + D);
            var p5 = new Point2D(E + A / 2, TopFlangeWidth / 2);

            // Each call rounds the middle of its three points, so arc1 and arc4 round p1 and p4,
            // while arc2 and arc3 round p2 and p3.
            var arc1 = MacroRegion.GetArcFromLines(p0, p1, p2, R);
            var arc2 = MacroRegion.GetArcFromLines(p1, p2, p3, S);
            var arc3 = MacroRegion.GetArcFromLines(p2, p3, p4, S);
            var arc4 = MacroRegion.GetArcFromLines(p3, p4, p5, R);

            if (R != 0)
            {
                region.DrawLine(p0, arc1.StartPoint);
                region.DrawArc(arc1.StartPoint, arc1.EndPoint, arc1.Radius, false);

                if (S != 0)
                {
                    region.DrawLine(arc1.EndPoint, arc2.StartPoint);
                    region.DrawArc(arc2.StartPoint, arc2.EndPoint, arc2.Radius, false);
                    region.DrawLine(arc2.EndPoint, arc3.StartPoint);
                    region.DrawArc(arc3.StartPoint, arc3.EndPoint, arc3.Radius, false);
                    region.DrawLine(arc3.EndPoint, arc4.StartPoint);
                    region.DrawArc(arc4.StartPoint, arc4.EndPoint, arc4.Radius, false);
                    region.DrawLine(arc4.EndPoint, p5);
                }
                else
                {
                    // With R set and S zero, the arc1 edge runs straight into p2, the bottom stays
                    // sharp, and only the two upper fillets are drawn.
                    region.DrawLine(arc1.EndPoint, p2);
                    region.DrawLine(p2, p3);
                    region.DrawLine(p3, arc4.StartPoint);
                    region.DrawArc(arc4.StartPoint, arc4.EndPoint, arc4.Radius, false);
                    region.DrawLine(arc4.EndPoint, p5);
                }
            }
            else if (S != 0)
            {
                // With R zero and S set, the upper corners stay sharp and only the two bottom
                // fillets are drawn.
                region.DrawLine(p0, p1);
                region.DrawLine(p1, arc2.StartPoint);
                region.DrawArc(arc2.StartPoint, arc2.EndPoint, arc2.Radius, false);
                region.DrawLine(arc2.EndPoint, arc3.StartPoint);
                region.DrawArc(arc3.StartPoint, arc3.EndPoint, arc3.Radius, false);
                region.DrawLine(arc3.EndPoint, p4);
                region.DrawLine(p4, p5);
            }
            else
            {
                region.DrawLine(p0, p1);
                region.DrawLine(p1, p2);
                region.DrawLine(p2, p3);
                region.DrawLine(p3, p4);
                region.DrawLine(p4, p5);
            }

            region.DrawLine(p5, p0);

            regions.Add(region);      
        }
    }
}
