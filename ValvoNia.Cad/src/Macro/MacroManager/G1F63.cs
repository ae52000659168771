/*
 * Builds this macro's 2D outline as a closed front-web profile p0 through p17 plus one line across
 * the bottom flange. The profile has two-step chamfers near the bottom and top flanges. Each
 * chamfer's horizontal offset is a height times the tangent of an angle given in degrees. Two
 * corners can be rounded, with radius R at p6–p7 and S at p10–p11. Both regions are appended to
 * regions.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
	[MacroModeler(RobotName = "G1F63")]
	internal sealed class G1F63 : MacroManagerBase
	{
		#region Protected Methods

		protected override void Draw2D()
		{
			var c = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
			Point2D p0, p1, p2, p3, p4, p5, p6, p7, p8, p9, p10, p11, p12, p13, p14, p15, p16, p17;

			var d = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, c);

			//
			// Draw front web region
			//

			p0 = new Point2D(0, 0);
			// Angles are converted from degrees to radians before Math.Tan. For example, G=45 with
			// BottomFlangeThickness-E-F=10 puts p1 at M+10 on the X axis.
			p1 = new Point2D(M + (BottomFlangeThickness - E - F) * Math.Tan(G * Math.PI / 180.0), 0);
			p2 = new Point2D(M, BottomFlangeThickness - E - F);
			p3 = new Point2D(M, BottomFlangeThickness - E);
			p4 = new Point2D(M + E * Math.Tan(H * Math.PI / 180.0), BottomFlangeThickness);
			p5 = new Point2D(A, BottomFlangeThickness);
			// When R is zero, p6 and p7 both fall on (A, B), so skipping the arc still leaves the
			// outline connected.
			p6 = new Point2D(A, B - R);
			p7 = new Point2D(A - R, B);

			p8 = new Point2D(0, B);
			p9 = new Point2D(0, Height - D);
			// When S is zero, p10 and p11 coincide at (C, Height-D), so the outline stays
			// connected without the arc.
			p10 = new Point2D(C - S, Height - D);
			p11 = new Point2D(C, Height - D + S);
			p12 = new Point2D(C, Height - TopFlangeThickness);
			// The top chamfer mirrors the bottom one, using I, J, L and K measured down from
			// Height.
			p13 = new Point2D(N + I * Math.Tan(L * Math.PI / 180.0), Height - TopFlangeThickness);
			p14 = new Point2D(N, Height - TopFlangeThickness + I);
			p15 = new Point2D(N, Height - TopFlangeThickness + I + J);
			p16 = new Point2D(N + (TopFlangeThickness - I - J) * Math.Tan(K * Math.PI / 180.0), Height);
			p17 = new Point2D(0, Height);

			c.DrawLine(p0, p1);
			c.DrawLine(p1, p2);
			c.DrawLine(p2, p3);
			c.DrawLine(p3, p4);
			c.DrawLine(p4, p5);
			c.DrawLine(p5, p6);

			if (R != 0)
				c.DrawArc(p6, p7, R);

			c.DrawLine(p7, p8);
			c.DrawLine(p8, p9);
			c.DrawLine(p9, p10);

			if (S != 0)
				c.DrawArc(p10, p11, S);

			c.DrawLine(p11, p12);
			c.DrawLine(p12, p13);
			c.DrawLine(p13, p14);
			c.DrawLine(p14, p15);
			c.DrawLine(p15, p16);
			c.DrawLine(p16, p17);
			c.DrawLine(p17, p0);

			//
			// Draw down wing (bottom flange)
			//
			d.DrawLine(p1.X, 0, p1.X, BottomFlangeWidth);

			// The flange line in d sits at p1.X, where the lower chamfer meets the X axis.
			regions.Add(c);
			regions.Add(d);
		}

		#endregion Protected Methods
	}
}
