/*
 * Builds one closed H-shaped outline on the front web, centred at (E, F) and turned by ALFA
 * degrees about that centre. Two uprights D wide and B high stand at the ends of an overall width
 * A and are joined by a crossbar C high; the twelve corner points walk the outline from the
 * top-left. When R is nonzero, the four inner corners where the crossbar meets the uprights are
 * rounded. In both branches the points are computed unrotated, rotated together, and only then
 * drawn.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G3F11")]
    sealed class G3F11 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            // Example: E=100, F=50, A=60, B=40, C=10, D=10 gives uprights from x 70 to 80 and 120
            // to 130 spanning y 30 to 70, and a crossbar between x 80 and 120 at y 45 to 55, so
            // pt4 is (80, 45) and pt10 is (120, 55).
            Point2D pt1 = new Point2D(this.E - this.A / 2, this.F + this.B / 2);
            Point2D pt2 = new Point2D(this.E - this.A / 2, this.F - this.B / 2);
            Point2D pt3 = new Point2D(this.E - this.A / 2 + this.D, this.F - this.B / 2);
            Point2D pt4 = new Point2D(this.E - this.A / 2 + this.D, this.F - this.C / 2);
            Point2D pt5 = new Point2D(this.E + this.A / 2 - this.D, this.F - this.C / 2);
            Point2D pt6 = new Point2D(this.E + this.A / 2 - this.D, this.F - this.B / 2);
            Point2D pt7 = new Point2D(this.E + this.A / 2, this.F - this.B / 2);
            Point2D pt8 = new Point2D(this.E + this.A / 2, this.F + this.B / 2);
            Point2D pt9 = new Point2D(this.E + this.A / 2 - this.D, this.F + this.B / 2);
            Point2D pt10 = new Point2D(this.E + this.A / 2 - this.D, this.F + this.C / 2);
            Point2D pt11 = new Point2D(this.E - this.A / 2 + this.D, this.F + this.C / 2);
            Point2D pt12 = new Point2D(this.E - this.A / 2 + this.D, this.F + this.B / 2);
            MacroRegion region = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            // Any R other than exactly zero, negative values included, takes the filleted branch.
            if (this.R != 0)
            {
                // Each call gets three consecutive points with the corner in the middle: arc1
                // rounds pt4, arc2 pt5, arc3 pt10 and arc4 pt11.
                Arc2D arc1 = MacroRegion.GetArcFromLines(pt3, pt4, pt5, this.R);
                Arc2D arc2 = MacroRegion.GetArcFromLines(pt4, pt5, pt6, this.R);
                Arc2D arc3 = MacroRegion.GetArcFromLines(pt9, pt10, pt11, this.R);
                Arc2D arc4 = MacroRegion.GetArcFromLines(pt10, pt11, pt12, this.R);
                // pt13 to pt20 are the ends of the four rounded corners, which the drawing uses
                // instead of pt4, pt5, pt10 and pt11. pt13 to pt16 keep the X of an upright's
                // inner edge and pt17 to pt20 keep the Y of a crossbar edge; the other coordinate
                // is offset from an arc endpoint. pt14 and pt16 reuse the vertical offsets taken
                // from arc1 and arc3.
                Point2D pt13 = new Point2D(pt3.X, arc1.EndPoint.Y - (arc1.StartPoint.Y - pt4.Y));
                Point2D pt14 = new Point2D(pt6.X, arc2.StartPoint.Y - (arc1.StartPoint.Y - pt4.Y));
                Point2D pt15 = new Point2D(pt9.X, arc3.EndPoint.Y + (pt10.Y - arc3.StartPoint.Y));
                Point2D pt16 = new Point2D(pt12.X, arc4.StartPoint.Y + (pt10.Y - arc3.StartPoint.Y));
                Point2D pt17 = new Point2D(arc1.StartPoint.X + (pt3.X - arc1.EndPoint.X), pt4.Y);
                Point2D pt18 = new Point2D(arc2.EndPoint.X - (arc2.StartPoint.X - pt6.X), pt4.Y);
                Point2D pt19 = new Point2D(arc3.StartPoint.X - (arc3.EndPoint.X - pt9.X), pt10.Y);
                Point2D pt20 = new Point2D(arc4.EndPoint.X + (pt12.X - arc4.StartPoint.X), pt10.Y);
                List<Point2D> points = new List<Point2D>()
                {
                    pt1,
                    pt2,
                    pt3,
                    pt4,
                    pt5,
                    pt6,
                    pt7,
                    pt8,
                    pt9,
                    pt10,
                    pt11,
                    pt12,
                    pt13,
                    pt14,
                    pt15,
                    pt16,
                    pt17,
                    pt18,
                    pt19,
                    pt20
                };
                // Rotates each point counterclockwise by ALFA degrees about (E, F) with the
                // standard 2D rotation; for ALFA = 90 the point (E + 10, F) becomes (E, F + 10).
                // The corner ends were found before this step, so the rounding is computed in the
                // unrotated frame.
                for (int i = 0; i < points.Count; i++)
                {
                    points[i] = new Point2D((points[i].X - this.E) * Math.Cos(ALFA * Math.PI / 180) - (points[i].Y - this.F) * Math.Sin(ALFA * Math.PI / 180) + this.E, (points[i].X - this.E) * Math.Sin(ALFA * Math.PI / 180) + (points[i].Y - this.F) * Math.Cos(ALFA * Math.PI / 180) + this.F);
                }
                // The rotated points are copied back into the named variables, so every draw call
                // below uses rotated coordinates.
                pt1 = points[0];
                pt2 = points[1];
                pt3 = points[2];
                pt4 = points[3];
                pt5 = points[4];
                pt6 = points[5];
                pt7 = points[6];
                pt8 = points[7];
                pt9 = points[8];
                pt10 = points[9];
                pt11 = points[10];
                pt12 = points[11];
                pt13 = points[12];
                pt14 = points[13];
                pt15 = points[14];
                pt16 = points[15];
                pt17 = points[16];
                pt18 = points[17];
                pt19 = points[18];
                pt20 = points[19];
                // The walk follows pt1 to pt12 with each inner corner replaced by its arc, but
                // several segments run backwards, such as the arc from pt17 to pt13 after the line
                // that ends at pt13. The edges share endpoints without all being drawn head to
                // tail.
                region.DrawLine(pt1, pt2);
                region.DrawLine(pt2, pt3);
                region.DrawLine(pt3, pt13);
                // Only the radii of arc1 to arc4 are read after the rotation, and a rotation
                // leaves a radius unchanged, so the arcs themselves are not rotated.
                region.DrawArc(pt17, pt13, arc1.Radius, false);
                region.DrawLine(pt18, pt17);
                region.DrawArc(pt14, pt18, arc2.Radius, false);
                region.DrawLine(pt14, pt6);
                region.DrawLine(pt6, pt7);
                region.DrawLine(pt7, pt8);
                region.DrawLine(pt8, pt9);
                region.DrawLine(pt9, pt15);
                region.DrawArc(pt19, pt15, arc3.Radius, false);
                region.DrawLine(pt19, pt20);
                region.DrawArc(pt16, pt20, arc4.Radius, false);
                region.DrawLine(pt16, pt12);
                region.DrawLine(pt12, pt1);
            }
            else
            {
                // Sharp-corner case: the same rotation is applied to the twelve corner points
                // only.
                List<Point2D> points2 = new List<Point2D>()
                {
                    pt1,
                    pt2,
                    pt3,
                    pt4,
                    pt5,
                    pt6,
                    pt7,
                    pt8,
                    pt9,
                    pt10,
                    pt11,
                    pt12
                };
                for (int i = 0; i < points2.Count; i++)
                {
                    points2[i] = new Point2D((points2[i].X - this.E) * Math.Cos(ALFA * Math.PI / 180) - (points2[i].Y - this.F) * Math.Sin(ALFA * Math.PI / 180) + this.E, (points2[i].X - this.E) * Math.Sin(ALFA * Math.PI / 180) + (points2[i].Y - this.F) * Math.Cos(ALFA * Math.PI / 180) + this.F);
                }
                pt1 = points2[0];
                pt2 = points2[1];
                pt3 = points2[2];
                pt4 = points2[3];
                pt5 = points2[4];
                pt6 = points2[5];
                pt7 = points2[6];
                pt8 = points2[7];
                pt9 = points2[8];
                pt10 = points2[9];
                pt11 = points2[10];
                pt12 = points2[11];
                // The twelve edges close by returning from pt12 to pt1; neither branch passes
                // BETA.
                region.DrawLine(pt1, pt2);
                region.DrawLine(pt2, pt3);
                region.DrawLine(pt3, pt4);
                region.DrawLine(pt4, pt5);
                region.DrawLine(pt5, pt6);
                region.DrawLine(pt6, pt7);
                region.DrawLine(pt7, pt8);
                region.DrawLine(pt8, pt9);
                region.DrawLine(pt9, pt10);
                region.DrawLine(pt10, pt11);
                region.DrawLine(pt11, pt12);
                region.DrawLine(pt12, pt1);
            }
            regions.Add(region);
        }
    }
}
