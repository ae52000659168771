/*
 * Draws a stepped line with two levels on the front web, built from straight segments that are
 * added to regions. A first profile is built from F, A, B, C and D. The loop then copies its
 * sloped part forward one pitch at a time until the copies near Length - G. Two final segments
 * close the run at Length. Every point lies at Y = Height/2 + B/2 or Height/2 - B/2, and H decides
 * which level comes first.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Macro.Ini;
using System.Collections.Generic;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G4F11")]
    internal sealed class G4F11 : MacroManagerBase
    {
        private void RemoveDistantPoints(Point3D origin, List<Point3D> points)
		{
			List<Point3D> pp = new List<Point3D>();
			foreach (Point3D p in points)
			{
				if (Point3D.Distance(p, origin, 8) > Length)
				{
					pp.Add(p);
				}
			}
			foreach (Point3D p in pp)
			{
				points.Remove(p);
			}
		}
		protected override void Draw2D()
		{
			Point3D p = null;
			MacroRegion MacroRegionTop = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
			MacroRegion MacroRegionBottom = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
			List<Point3D> pp = new List<Point3D>();
			Point3D p0 = null;
			Point3D p1 = null;
			Point3D p2 = null;
			Point3D p3 = null;
			Point3D p4 = null;
			Point3D p5 = null;
			Point3D p6 = null;
			Point3D start = new Point3D(0, Height / 2 + B / 2);
			double distance;
			double d;

			// With H near zero the outer runs sit at Height/2 + B/2 and the middle run at Height/2
			// - B/2; otherwise the two levels are swapped.
			if (H < 0.0001)
			{
				p0 = new Point3D(0, Height / 2 + B / 2);
				p1 = new Point3D(F - (A - D) / 2, Height / 2 + B / 2);
				p2 = new Point3D(F, Height / 2 + B / 2);
				p3 = new Point3D(p2.X + C, Height / 2 - B / 2);
				p4 = new Point3D(p3.X + A, Height / 2 - B / 2);
				p5 = new Point3D(p4.X + C, Height / 2 + B / 2);
				p6 = new Point3D(p5.X + (A - D) / 2, Height / 2 + B / 2);
			}
			else
			{
				p0 = new Point3D(0, Height / 2 - B / 2);
				p1 = new Point3D(F - (A - D) / 2, Height / 2 - B / 2);
				p2 = new Point3D(F, Height / 2 - B / 2);
				p3 = new Point3D(p2.X + C, Height / 2 + B / 2);
				p4 = new Point3D(p3.X + A, Height / 2 + B / 2);
				p5 = new Point3D(p4.X + C, Height / 2 - B / 2);
				p6 = new Point3D(p5.X + (A - D) / 2, Height / 2 - B / 2);
			}
			MacroRegionBottom.DrawLine(p0, p1, 0, 0, 0, 0);
			MacroRegionTop.DrawLine(p1, p2, 0, 0, 0, 0);
			MacroRegionTop.DrawLine(p2, p3, 0, 0, 0, 0);
			MacroRegionTop.DrawLine(p3, p4, 0, 0, 0, 0);
			MacroRegionTop.DrawLine(p4, p5, 0, 0, 0, 0);
			MacroRegionTop.DrawLine(p5, p6, 0, 0, 0, 0);
			regions.Add(MacroRegionTop);
			regions.Add(MacroRegionBottom);
			 // One pitch is two slopes of C plus two runs of A; with A=40, C=10, D=20 and F=30, d
			 // is 100 and the first profile ends at p6.X = 100.
			 d = 2 * C + 2 * A;
			distance = 0;
			// The first pass always runs when the limit is not negative, and later copies run only
			// while their p6 fits under it; with Length=500 and G=50 the limit is 460, copies end
			// at 200, 300 and 400, then a distance of 500 stops the loop.
			while (distance <= Length - G + (A - D) / 2)
			{
				if (pp.Count > 0)
				{
					pp.Clear();
				}
				MacroRegion res = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
				
				// Shifting p1 by d leaves a gap of D between the previous p6 and the new p1 that
				// no segment covers.
				p1 =new Point3D(p1.X+d,p1.Y) ;
				p2 = new Point3D(p2.X + d, p2.Y);
				p3 = new Point3D(p2.X + C, p3.Y);
				p4 = new Point3D(p3.X + A, p4.Y);
				p5 = new Point3D(p4.X + C, p5.Y);
				p6 = new Point3D(p5.X + (A - D) / 2, p6.Y);
				pp = new List<Point3D>{
					p1,p2,p3,p4,p5,p6,
				};
				res.DrawLine(p1, p2, 0, 0, 0, 0);
				res.DrawLine(p2, p3, 0, 0, 0, 0);
				res.DrawLine(p3, p4, 0, 0, 0, 0);
				res.DrawLine(p4, p5, 0, 0, 0, 0);
				res.DrawLine(p5, p6, 0, 0, 0, 0);
				 // Distance is measured to where the next copy's last point would fall, not to the
				 // copy just drawn, at start's Y so that only X counts.
				 p = new Point3D(p6.X + d, start.Y);
				distance = Point3D.Distance(start, p, 8);
				regions.Add(res);
			}
			MacroRegion mr = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
			// The closing run has length G at p1's level and ends exactly at Length.
			Point3D pp1 = new Point3D(Length,p1.Y);
			Point3D pp2 = new Point3D(Length - G, p1.Y);
			mr.DrawLine(pp1, pp2, 0, 0, 0, 0);
			regions.Add(mr);
			MacroRegion mr1 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
			
			// Bridges the last p6, or the first profile's p6 when the loop did not run, to the
			// start of the closing run: 400 to 450 in the example above.
			mr1.DrawLine(p6, pp2, 0, 0, 0, 0);
			regions.Add(mr1);
		}
	}
}
