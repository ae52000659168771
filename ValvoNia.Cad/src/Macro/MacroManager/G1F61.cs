/*
 * Builds this macro's 2D outline as three regions: a closed front-web profile, a club line on the
 * front web, and one line across the bottom flange. The web profile runs p0 through p7 and back to
 * p0. Its corners at p2 and p5 are either rounded with radii R and S or left sharp. All three
 * regions are then appended to regions.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
	[MacroModeler(RobotName = "G1F61")]
	internal sealed class G1F61 : MacroManagerBase
	{
		#region Protected Methods

		protected override void Draw2D()
		{
			var w = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
			Point2D p0, p1, p2, p3, p4, p5, p6, p7;
			Arc2D a1, a2;
			Point2D n;

			var d = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, w);
			var c = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

			// front web region
			p0 = new Point2D(0, 0);
			p1 = new Point2D(A + B + C, 0);
			p2 = new Point2D(A + B, D);
			p3 = new Point2D(A, D);
			p4 = new Point2D(E, Height - H);
			p5 = new Point2D(E + F, Height - H);
			p6 = new Point2D(E + F + G, Height);
			p7 = new Point2D(0, Height);

			// Both arcs are computed before the radius checks, but each is drawn only when its
			// radius is non-zero. With a zero radius, the corner is drawn as two straight lines
			// meeting at p2 or p5.
			a1 = MacroRegion.GetArcFromLines(p1, p2, p3, R);
			a2 = MacroRegion.GetArcFromLines(p4, p5, p6, S);

			w.DrawLine(p0, p1);
			if (R != 0)
			{
				w.DrawLine(p1, a1.StartPoint);
				w.DrawArc(a1.StartPoint, a1.EndPoint, a1.Radius);
				w.DrawLine(a1.EndPoint, p3);
			}
			else
			{
				w.DrawLine(p1, p2);
				w.DrawLine(p2, p3);
			}
			w.DrawLine(p3, p4);
			if (S != 0)
			{
				w.DrawLine(p4, a2.StartPoint);
				w.DrawArc(a2.StartPoint, a2.EndPoint, a2.Radius);
				w.DrawLine(a2.EndPoint, p6);
			}
			else
			{
				w.DrawLine(p4, p5);
				w.DrawLine(p5, p6);
			}
			w.DrawLine(p6, p7);
			w.DrawLine(p7, p0);

			// Club region
			n = new Point2D(p3.X + D / 2 * ((A - E) / (Height - H - D)), p3.Y - D / 2);
			// n lies on the line p3–p4 extended D/2 below p3, so its X shift is that segment's run
			// per unit of rise times D/2. For example, A=100, E=80, D=40 and Height-H-D=200 give
			// 20*20/200=2, so n=(102, 20).
			c.DrawLine(n, p4, ALFA, BETA, K, L);

			//
			// Draw down wing (bottom flange)
			//
			d.DrawLine(p1.X, 0, p1.X, BottomFlangeWidth);

			// Regions are added in the order web, bottom flange, club.
			regions.Add(w);
			regions.Add(d);
			regions.Add(c);
		}

		#endregion Protected Methods
	}
}
