/*
 * Builds the 2D outline regions for a macro on a flanged profile, choosing a longitudinal cut or a
 * milling contour from the macro type. Each drawing method traces a front-web contour from the
 * inherited dimension letters, flange thicknesses and widths, then adds flange regions linked to
 * that web region to the shared regions list. Milling uses a top-left origin with negative Y,
 * while the cut uses a bottom-left origin with positive Y.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
	[MacroModeler(RobotName = "G1F62", MillName = "EST62")]
	internal sealed class G1F62 : MacroManagerBase
	{
		#region Protected Methods

		/// <summary>
		/// The longitudinal cut is checked first and returns early; any type other than cut or
		/// milling adds no regions.
		/// </summary>
		protected override void Draw2D()
		{
			var t = macro.Type == PartMacroType.LongitudinalCut;

			if (t)
			{
				Draw2DCut();
				return;
			}

			if (macro.Type == PartMacroType.Milling)
				Draw2DMilling();
		}

		private void Draw2DMilling()
		{
			// Corner arcs of radius S near the top flange and R near the bottom flange; the
			// milling contour uses a top-left origin, so Y values are negative.
			var arc1 = MacroRegion.GetArcFromLines(D + C, -E + S, D + C - S, -E + S, D + C - S, -E, S);
			// Bottom corner of radius R, placed at x = C + A and y = -Height + B, matching arc1 at
			// the top.
			var arc2 = MacroRegion.GetArcFromLines(C + A - R, -Height + B, C + A - R, -Height + B - R, C + A, -Height + B - R, R);
			MacroRegion r;
			double y = 0;
			double y1 = 0;
			double x = 0;
			double x1 = 0;

			// Bevel offsets from degree angles; for example, L = 45 with TopFlangeThickness - K -
			// J = 10 gives y = 10.
			y = (TopFlangeThickness - K - J) * Math.Tan(L * Math.PI / 180.0);
			// Top edge bevel of depth J at angle M; for example, J = 10 with M = 45 gives y1 = 10.
			y1 = J * Math.Tan(M * Math.PI / 180.0);

			//
			// Draw front web region
			//
			r = new MacroRegion(PartPlane.FrontWeb, OriginType.TopLeft);
			// Each line starts where the previous one ended and the last returns to the origin, so
			// reordering these calls breaks the closed contour.
			r.DrawLine(0, 0, y, 0);
			r.DrawLine(y, 0, 0, -TopFlangeThickness + K + J);
			r.DrawLine(0, -TopFlangeThickness + K + J, 0, -TopFlangeThickness + J);
			r.DrawLine(0, -TopFlangeThickness + J, y1, -TopFlangeThickness);
			r.DrawLine(y1, -TopFlangeThickness, D + C, -TopFlangeThickness);
			r.DrawLine(D + C, -TopFlangeThickness, arc1.StartPoint.X, arc1.StartPoint.Y);
			// Arcs run from end point to start point, reversing the direction GetArcFromLines
			// returns.
			r.DrawArc(arc1.EndPoint, arc1.StartPoint, arc1.Radius);
			r.DrawLine(arc1.EndPoint.X, arc1.EndPoint.Y, C, -E);
			r.DrawLine(C, -E, C, -Height + B);

			x = (BottomFlangeThickness - F - G) * Math.Tan(H * Math.PI / 180.0);
			x1 = F * Math.Tan(I * Math.PI / 180.0);

			r.DrawLine(C, -Height + B, arc2.StartPoint.X, arc2.StartPoint.Y);
			r.DrawArc(arc2.EndPoint, arc2.StartPoint, arc2.Radius);
			r.DrawLine(arc2.EndPoint.X, arc2.EndPoint.Y, A + C, -Height + BottomFlangeThickness);
			r.DrawLine(A + C, -Height + BottomFlangeThickness, x1, -Height + BottomFlangeThickness);
			r.DrawLine(x1, -Height + BottomFlangeThickness, 0, -Height + BottomFlangeThickness - F);
			r.DrawLine(0, -Height + BottomFlangeThickness - F, 0, -Height + BottomFlangeThickness - F - G);
			r.DrawLine(0, -Height + BottomFlangeThickness - F - G, x, -Height);
			r.DrawLine(x, -Height, 0, -Height);
			r.DrawLine(0, -Height, 0, 0);
			regions.Add(r);

			//
			// Down wing region
			//
			if (Math.Abs(x1) > 0 || Math.Abs(x) > 0)
			{
				// A flange rectangle of depth x across the full bottom flange width, linked to the
				// web region, is added only if either bottom bevel is nonzero.
				var b = new MacroRegion(PartPlane.BottomFlange, OriginType.Default, r);
				b.DrawLine(0, BottomFlangeWidth / 2, x, BottomFlangeWidth / 2);
				b.DrawLine(x, BottomFlangeWidth / 2, x, -BottomFlangeWidth / 2);
				b.DrawLine(x, -BottomFlangeWidth / 2, 0, -BottomFlangeWidth / 2);
				b.DrawLine(0, -BottomFlangeWidth / 2, 0, BottomFlangeWidth / 2);
				regions.Add(b);
			}

			//
			// Up wing region
			//
			if (Math.Abs(y1) > 0 || Math.Abs(y) > 0)
			{
				// Same as the bottom flange, using y as the depth of the top flange rectangle.
				var b = new MacroRegion(PartPlane.TopFlange, OriginType.Default, r);
				b.DrawLine(0, TopFlangeWidth / 2, y, TopFlangeWidth / 2);
				b.DrawLine(y, TopFlangeWidth / 2, y, -TopFlangeWidth / 2);
				b.DrawLine(y, -TopFlangeWidth / 2, 0, -TopFlangeWidth / 2);
				b.DrawLine(0, -TopFlangeWidth / 2, 0, TopFlangeWidth / 2);
				regions.Add(b);
			}
		}

		/// <summary>
		/// Traces the same profile as 18 points from a bottom-left origin, so heights are measured
		/// upward from the bottom flange.
		/// </summary>
		private void Draw2DCut()
		{
			var r = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
			Point2D p0, p1, p2, p3, p4, p5, p6, p7, p8, p9, p10, p11, p12, p13, p14, p15, p16, p17;

			// The flange region is created linked to the web region before that region is drawn.
			var d = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, r);

			//
			// Draw front web region
			//

			p0 = new Point2D(0, 0);
			// Bottom bevel offset; for example, H = 30 with BottomFlangeThickness - G - F = 10
			// gives about 5.77.
			p1 = new Point2D((BottomFlangeThickness - G - F) * Math.Tan(H * Math.PI / 180.0), 0);
			p2 = new Point2D(0, BottomFlangeThickness - G - F);
			p3 = new Point2D(0, BottomFlangeThickness - F);
			// End of the F-deep bevel at angle I, where the outline reaches the top face of the
			// bottom flange.
			p4 = new Point2D(F * Math.Tan(I * Math.PI / 180.0), BottomFlangeThickness);
			p5 = new Point2D(C + A, BottomFlangeThickness);
			// p6 to p7 is the bottom corner of radius R at x = C + A and height B.
			p6 = new Point2D(C + A, B - R);
			p7 = new Point2D(C + A - R, B);

			p8 = new Point2D(C, B);
			p9 = new Point2D(C, Height - E);
			p10 = new Point2D(C + D - S, Height - E);
			p11 = new Point2D(C + D, Height - E + S);
			p12 = new Point2D(C + D, Height - TopFlangeThickness);

			// The top points mirror the bottom bevels below Height, with M over J and L over the
			// remaining depth.
			p13 = new Point2D(J * Math.Tan(M * Math.PI / 180.0), Height - TopFlangeThickness);
			p14 = new Point2D(0, Height - TopFlangeThickness + J);
			p15 = new Point2D(0, Height - TopFlangeThickness + J + K);
			p16 = new Point2D((TopFlangeThickness - J - K) * Math.Tan(L * Math.PI / 180.0), Height);
			p17 = new Point2D(0, Height);

			r.DrawLine(p0, p1);
			r.DrawLine(p1, p2);
			r.DrawLine(p2, p3);
			r.DrawLine(p3, p4);
			r.DrawLine(p4, p5);
			r.DrawLine(p5, p6);
			// With R zero no corner is drawn, and p6 and p7 are not joined.
			if (R != 0)
				r.DrawArc(p6, p7, R);
			r.DrawLine(p7, p8);
			r.DrawLine(p8, p9);
			r.DrawLine(p9, p10);

			// As with R, a zero S leaves p10 and p11 unjoined.
			if (S != 0)
				r.DrawArc(p10, p11, S);
			r.DrawLine(p11, p12);
			r.DrawLine(p12, p13);
			r.DrawLine(p13, p14);

			r.DrawLine(p14, p15);
			r.DrawLine(p15, p16);
			r.DrawLine(p16, p17);
			r.DrawLine(p17, p0);

			//
			// Draw down wing (bottom flange)
			//
			d.DrawLine(p1.X, 0, p1.X, BottomFlangeWidth);

			regions.Add(r);
			regions.Add(d);
		}

		#endregion Protected Methods
	}
}
