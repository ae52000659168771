/*
 * Draws two sloped lines across the front web, one from height A at the left end toward height B
 * at the right end and one starting at Height minus B. When D is near zero, both lines are solid.
 * Otherwise both rows are dashed with pitch D, and each dash is its own region.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G4F13")]
    internal sealed class G4F13 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            // Slope of the line falling from A at x 0 to B at x Length, used to step along it by
            // distance rather than by x.
            double angle = Math.Atan((this.A - this.B) / this.Length);

            if (this.D < 0.0001)
            {
                Point3D ptA = new Point3D(0, this.A);
                Point3D ptB = new Point3D(this.Length, this.B);

                MacroRegion region1 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                region1.DrawLine(ptA, ptB, 0, 0, 0, 0);
                regions.Add(region1);

                // With A + B equal to Height, the second line lands on the first: A=30, B=10,
                // Height=40 gives (0,30) to (Length,10) for both.
                if (Math.Abs(this.A + this.B - this.Height) > 0.01)
                {
                    Point3D ptC = new Point3D(0, this.Height - this.B);
                    Point3D ptD = new Point3D(this.Length, this.Height - this.A);

                    MacroRegion region2 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                    region2.DrawLine(ptC, ptD, 0, 0, 0, 0);
                    regions.Add(region2);
                }

                return;
            }

            Point3D pA = new Point3D(0, this.A);

            Point3D pt1b = new Point3D(this.C * Math.Cos(angle), this.A - this.C * Math.Sin(angle));
            Point3D pt2b = new Point3D(this.D * Math.Cos(angle), this.A - this.D * Math.Sin(angle));
            MacroRegion regionb = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            regionb.DrawLine(pt1b, pt2b, 0, 0, 0, 0);
            regions.Add(regionb);

            // The upper row starts at Height minus B and falls with the same slope as the lower
            // row.
            Point3D pt1 = new Point3D(this.C * Math.Cos(angle), this.Height - this.B - this.C * Math.Sin(angle));
            Point3D pt2 = new Point3D(this.D * Math.Cos(angle), this.Height - this.B - this.D * Math.Sin(angle));
            Point3D pOffset = new Point3D();
            MacroRegion region = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            region.DrawLine(pt1, pt2, 0, 0, 0, 0);
            regions.Add(region);

            double offset = 0;

            while (offset < this.Length)
            {
                MacroRegion regionb2 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                MacroRegion region1 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

                // Each pass shifts both dashes one pitch D along the slope, so every period holds
                // a dash from C to D and then a gap.
                pt1b = new Point3D(pt1b.X + D * Math.Cos(angle), pt1b.Y - D * Math.Sin(angle));
                pt2b = new Point3D(pt2b.X + D * Math.Cos(angle), pt2b.Y - D * Math.Sin(angle));
                pt1 = new Point3D(pt1.X + D * Math.Cos(angle), pt1.Y - D * Math.Sin(angle));
                pt2 = new Point3D(pt2.X + D * Math.Cos(angle), pt2.Y - D * Math.Sin(angle));

                regionb2.DrawLine(pt1b, pt2b, 0, 0, 0, 0);
                region1.DrawLine(pt1, pt2, 0, 0, 0, 0);

                pOffset = new Point3D(pt2b.X + D * Math.Cos(angle), pt2b.Y - D * Math.Sin(angle));
                // Horizontal reach one pitch past the current dash end, e.g. angle 0, C=2, D=5,
                // Length=20 yields dashes 2-5, 7-10, 12-15, then offset hits 20 and stops.
                offset = Point3D.Distance(pA, pOffset, 8) * Math.Cos(angle);

                regions.Add(regionb2);
                regions.Add(region1);
            }
        }
    }
}
