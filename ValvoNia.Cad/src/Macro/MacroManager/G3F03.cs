/*
 * Draws one slot outline on the top flange plane, with its shape chosen by the part's section
 * type. Each branch builds four corners around a centre point and rotates them about it when an
 * angle is set. It then joins the corners with four lines, or with two lines and two arcs of
 * radius R when R is nonzero, and adds the region to the inherited regions list.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
	[MacroModeler(RobotName = "G3F03", MillName = "INTABI03", DDXName = "INTABI03")]
	sealed class G3F03 : MacroManagerBase
	{
		/// <summary>
		/// Rotates counterclockwise, in a Y-up frame, by angle radians about (centerX, centerY),
		/// using the standard 2D rotation of the offset from the centre. For example, with angle
		/// π/2 a point one unit right of the centre gives rx = 0 and ry = 1, so it lands one unit
		/// above the centre.
		/// </summary>
		Point2D RotatePoint(Point2D point, double angle, double centerX, double centerY)
		{
			double sin = Math.Sin(angle);
			double cos = Math.Cos(angle);
			double dx = point.X - centerX;
			double dy = point.Y - centerY;
			double rx = dx * cos - dy * sin;
			double ry = dx * sin + dy * cos;
			point.X = rx + centerX;
			point.Y = ry + centerY;
			return point;
		}

		protected override void Draw2D()
		{
			if (macro.Part.GetProfile().Type == SectionType.L)
			{
				var region = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);

				// The sign depends on the plane: FrontWeb gets −ALFA and every other plane gets
				// +ALFA, so the slot tilts the opposite way on that web.
				double Dangolo = 0;
				if (macro.Plane == PartPlane.FrontWeb)
					Dangolo = -ALFA;
				else
					Dangolo = ALFA;

				// p0/p1 sit R above and p2/p3 sit R below Y = Height − B, spanning C along X
				// around A; the rotation below uses the same point (A, Height − B) as its centre.
				Point2D p0 = new Point2D(A - C / 2, Height - B + R);
				Point2D p1 = new Point2D(A + C / 2, Height - B + R);
				Point2D p2 = new Point2D(A + C / 2, Height - B - R);
				Point2D p3 = new Point2D(A - C / 2, Height - B - R);

				// The angle is taken in degrees and converted to radians for each call; a zero
				// angle leaves the corners axis-aligned.
				if (Dangolo != 0)
				{
					p0 = RotatePoint(p0, Dangolo * Math.PI / 180, A, Height - B);
					p1 = RotatePoint(p1, Dangolo * Math.PI / 180, A, Height - B);
					p2 = RotatePoint(p2, Dangolo * Math.PI / 180, A, Height - B);
					p3 = RotatePoint(p3, Dangolo * Math.PI / 180, A, Height - B);
				}

				// With R zero, p0 equals p3 and p1 equals p2, so only straight lines are drawn.
				if (R == 0)
				{
					region.DrawLine(p0, p1);
					region.DrawLine(p1, p2);
					region.DrawLine(p2, p3);
					region.DrawLine(p3, p0);
				}
				else
				{
					region.DrawLine(p0, p1);
					// Arcs run from the lower corner to the upper one on the right end and from
					// upper to lower on the left. The last branch lists its points in the other
					// order because its p0/p1 sit below the centre, so every branch traces the
					// same direction.
					region.DrawArc(p2, p1, R);
					region.DrawLine(p2, p3);
					region.DrawArc(p0, p3, R);
				}

				regions.Add(region);
			}
			else if (macro.Part.GetProfile().Type == SectionType.U)
			{
				var region = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);

				double Dangolo = 0;
				if (macro.Plane == PartPlane.FrontWeb)
					Dangolo = -ALFA;
				else
					Dangolo = ALFA;

				Point2D p0 = new Point2D(A - C / 2, B + R);
				Point2D p1 = new Point2D(A + C / 2, B + R);
				Point2D p2 = new Point2D(A + C / 2, B - R);
				Point2D p3 = new Point2D(A - C / 2, B - R);

				if (Dangolo != 0)
				{
					p0 = RotatePoint(p0, Dangolo * Math.PI / 180, A, B);
					p1 = RotatePoint(p1, Dangolo * Math.PI / 180, A, B);
					p2 = RotatePoint(p2, Dangolo * Math.PI / 180, A, B);
					p3 = RotatePoint(p3, Dangolo * Math.PI / 180, A, B);
				}

				if (R == 0)
				{
					region.DrawLine(p0, p1);
					region.DrawLine(p1, p2);
					region.DrawLine(p2, p3);
					region.DrawLine(p3, p0);
				}
				else
				{
					region.DrawLine(p0, p1);
					region.DrawArc(p2, p1, R);
					region.DrawLine(p2, p3);
					region.DrawArc(p0, p3, R);
				}

				regions.Add(region);
			}
			else if (macro.Part.GetProfile().Type == SectionType.M)
			{
				var region = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);

				// Centred on Y = BottomFlangeWidth − B, and rotated by ALFA with no sign change
				// for the plane.
				Point2D p0 = new Point2D(A - C / 2, BottomFlangeWidth - B + R);
				Point2D p1 = new Point2D(A + C / 2, BottomFlangeWidth - B + R);
				Point2D p2 = new Point2D(A + C / 2, BottomFlangeWidth - B - R);
				Point2D p3 = new Point2D(A - C / 2, BottomFlangeWidth - B - R);

				if (ALFA != 0)
				{
					p0 = RotatePoint(p0, ALFA * Math.PI / 180, A, BottomFlangeWidth - B);
					p1 = RotatePoint(p1, ALFA * Math.PI / 180, A, BottomFlangeWidth - B);
					p2 = RotatePoint(p2, ALFA * Math.PI / 180, A, BottomFlangeWidth - B);
					p3 = RotatePoint(p3, ALFA * Math.PI / 180, A, BottomFlangeWidth - B);
				}

				if (R == 0)
				{
					region.DrawLine(p0, p1);
					region.DrawLine(p1, p2);
					region.DrawLine(p2, p3);
					region.DrawLine(p3, p0);
				}
				else
				{
					region.DrawLine(p0, p1);
					region.DrawArc(p2, p1, R);
					region.DrawLine(p2, p3);
					region.DrawArc(p0, p3, R);
				}

				regions.Add(region);
			}
			else
			{
				// Uses the default origin instead of bottom-left, and p0/p1 sit below the centre
				// (B − R) instead of above.
				var region = new MacroRegion(PartPlane.TopFlange, OriginType.Default);

				double Dangolo = 0;
				// Here the sign depends on corner and plane together: −ALFA only for a bottom-left
				// corner on the bottom flange or a top-left corner on the top flange.
				if ((macro.GetCornerPosition() == PartMacroCornerPosition.BottomLeft && macro.Plane == PartPlane.BottomFlange)
					|| (macro.GetCornerPosition() == PartMacroCornerPosition.TopLeft && macro.Plane == PartPlane.TopFlange))
					Dangolo = -ALFA;
				else
					Dangolo = ALFA;

				Point2D p0 = new Point2D(A - C / 2, B - R);
				Point2D p1 = new Point2D(A + C / 2, B - R);
				Point2D p2 = new Point2D(A + C / 2, B + R);
				Point2D p3 = new Point2D(A - C / 2, B + R);

				if (Dangolo != 0)
				{
					p0 = RotatePoint(p0, Dangolo * Math.PI / 180, A, B);
					p1 = RotatePoint(p1, Dangolo * Math.PI / 180, A, B);
					p2 = RotatePoint(p2, Dangolo * Math.PI / 180, A, B);
					p3 = RotatePoint(p3, Dangolo * Math.PI / 180, A, B);
				}

				if (R == 0)
				{
					region.DrawLine(p0, p1);
					region.DrawLine(p1, p2);
					region.DrawLine(p2, p3);
					region.DrawLine(p3, p0);
				}
				else
				{
					region.DrawLine(p0, p1);
					region.DrawArc(p1, p2, R);
					region.DrawLine(p2, p3);
					region.DrawArc(p3, p0, R);
				}

				regions.Add(region);
			}
		}
	}
}
