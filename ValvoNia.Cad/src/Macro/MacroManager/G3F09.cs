/*
 * Builds one rectangular outline on the top flange, C wide and D high, centred at x = A and at y =
 * TopFlangeWidth − B, so B is measured back from the far edge. The four edges are built as lines
 * first. When R exceeds 1e-4, a corner arc is derived from each pair of adjacent edges and the
 * arcs are joined by lines; otherwise the four sharp edges are drawn. The region is then added to
 * regions.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G3F09")]
    sealed class G3F09 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion region = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);
            // Example: TopFlangeWidth 200, B 30, D 20 puts the box between y 160 and 180.
            Point2D pt1 = new Point2D(this.A - this.C / 2, this.TopFlangeWidth - this.B - this.D / 2);
            Point2D pt2 = new Point2D(this.A - this.C / 2, this.TopFlangeWidth - this.B + this.D / 2);
            Point2D pt3 = new Point2D(this.A + this.C / 2, this.TopFlangeWidth - this.B + this.D / 2);
            Point2D pt4 = new Point2D(this.A + this.C / 2, this.TopFlangeWidth - this.B - this.D / 2);

            Line2D line1 = new Line2D(pt1, pt2);
            Line2D line2 = new Line2D(pt2, pt3);
            Line2D line3 = new Line2D(pt3, pt4);
            Line2D line4 = new Line2D(pt4, pt1);

            Arc2D arc1 = null;
            Arc2D arc2 = null;
            Arc2D arc3 = null;
            Arc2D arc4 = null;

            if (this.R > 1e-4)
            {
                // Each call takes two edges that meet at one corner: arc1 at pt2, arc2 at pt3,
                // arc3 at pt4 and arc4 at pt1.
                arc1 = MacroRegion.GetArcFromLines(line1, line2, this.R);
                arc2 = MacroRegion.GetArcFromLines(line2, line3, this.R);
                arc3 = MacroRegion.GetArcFromLines(line3, line4, this.R);
                arc4 = MacroRegion.GetArcFromLines(line4, line1, this.R);

                // The outline runs bottom, right, top, left, the same order as the sharp branch,
                // and each line joins one arc's end to the next arc's start.
                region.DrawLine(arc4.EndPoint, arc3.StartPoint, this.BETA);
                region.DrawArc(arc3.StartPoint, arc3.EndPoint, arc1.Radius, false, this.BETA);
                region.DrawLine(arc3.EndPoint, arc2.StartPoint, this.BETA);
                region.DrawArc(arc2.StartPoint, arc2.EndPoint, arc2.Radius, false, this.BETA);
                region.DrawLine(arc2.EndPoint, arc1.StartPoint, this.BETA);
                region.DrawArc(arc1.StartPoint, arc1.EndPoint, arc1.Radius, false, this.BETA);
                region.DrawLine(arc1.EndPoint, arc4.StartPoint, this.BETA);
                region.DrawArc(arc4.StartPoint, arc4.EndPoint, arc4.Radius, false, this.BETA);
            }
            else
            {
                // The sharp-corner branch passes BETA, like the filleted branch.
                region.DrawLine(pt1, pt4, this.BETA);
                region.DrawLine(pt4, pt3, this.BETA);
                region.DrawLine(pt3, pt2, this.BETA);
                region.DrawLine(pt2, pt1, this.BETA);
            }

            regions.Add(region);
        }
    }
}
