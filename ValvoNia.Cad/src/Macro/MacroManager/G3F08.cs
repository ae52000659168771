/*
 * Builds one closed outline on the front web: a rectangle C wide and D high centred at (A, B), its
 * corners rounded with radius R. Each of the eight points ends a straight edge and is set in by R
 * from a corner. The walk goes bottom-left corner, bottom, right, top, left, with BETA passed to
 * every segment.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G3F08")]
    sealed class G3F08 : MacroManagerBase
    {
       
        protected override void Draw2D()
        {
            MacroRegion region1 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

            // Example: A=100, B=50, C=40, D=20, R=5 spans x 80 to 120 and y 40 to 60, giving pt1
            // (85, 40) and pt4 (80, 45).
            Point2D pt1 = new Point2D(this.A - this.C / 2 + this.R, this.B - this.D / 2);
            Point2D pt2 = new Point2D(this.A - this.C / 2 + this.R, this.B + this.D / 2);
            Point2D pt3 = new Point2D(this.A - this.C / 2, this.B + this.D / 2 - this.R);
            Point2D pt4 = new Point2D(this.A - this.C / 2, this.B - this.D / 2 + this.R);
            Point2D pt5 = new Point2D(this.A + this.C / 2 - this.R, this.B - this.D / 2);
            Point2D pt6 = new Point2D(this.A + this.C / 2 - this.R, this.B + this.D / 2);
            Point2D pt7 = new Point2D(this.A + this.C / 2, this.B + this.D / 2 - this.R);
            Point2D pt8 = new Point2D(this.A + this.C / 2, this.B - this.D / 2 + this.R);
            // At or below 1e-4 no arcs are drawn and the inset points sit on or beside the
            // corners, so the four lines alone close the outline.
            if (this.R > 1e-4)
            {
                region1.DrawArc(pt4, pt1, this.R, false, this.BETA);
            }
            region1.DrawLine(pt1, pt5, this.BETA);
            if (this.R > 1e-4)
            {
                region1.DrawArc(pt5, pt8, this.R, false, this.BETA);
            }
            region1.DrawLine(pt8, pt7, this.BETA);
            if (this.R > 1e-4)
            {
                region1.DrawArc(pt7, pt6, this.R, false, this.BETA);
            }
            region1.DrawLine(pt6, pt2, this.BETA);
            if (this.R > 1e-4)
            {
                region1.DrawArc(pt2, pt3, this.R, false, this.BETA);
            }
            region1.DrawLine(pt3, pt4, this.BETA);
            this.regions.Add(region1);
        }
    }
}
