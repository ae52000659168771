/*
 * Builds a slot outline on the front web: two straight edges at y = B ± R running from x = A − C/2
 * to A + C/2, closed by half-circle ends of radius R. Each end is drawn as two quarter arcs
 * meeting at the leftmost point pt10 or the rightmost point pt9, and no BETA is passed.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G3F10")]
    sealed class G3F10 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion region = null;
            // Example: A=100, B=50, C=40, R=10 gives edges from x 80 to 120 at y 40 and 60, with
            // the ends reaching x 70 and 130.
            Point2D pt1 = new Point2D(this.A - this.C / 2, this.B - this.R);
            Point2D pt2 = new Point2D(this.A - this.C / 2, this.B + this.R);
            Point2D pt4 = new Point2D(this.A + this.C / 2, this.B + this.R);
            Point2D pt5 = new Point2D(this.A + this.C / 2, this.B - this.R);
            Point2D pt9 = new Point2D(this.A + this.C / 2 + this.R, this.B);
            Point2D pt10 = new Point2D(this.A - this.C / 2 - this.R, this.B);
            region = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            region.DrawLine(pt4, pt2);
            region.DrawArc(pt2, pt10, this.R, false);
            region.DrawArc(pt10, pt1, this.R, false);
            region.DrawLine(pt1, pt5);
            region.DrawArc(pt5, pt9, this.R, false);
            region.DrawArc(pt9, pt4, this.R, false);
            regions.Add(region);
        }
    }
}
