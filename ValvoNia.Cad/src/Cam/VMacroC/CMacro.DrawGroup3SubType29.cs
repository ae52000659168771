/*
 * Builds CAM contour entries for three macro shapes: a rotated six-corner outline whose corners
 * can be rounded, a trapezoidal web notch with matching flange cuts, and a full circle. Each point
 * goes through un_entraxe with a level, a contour index and coordinates, and arc entries add a
 * radius and two angles. The shared num_entr field tags which contour a point belongs to, and each
 * method advances it after a contour is finished, so the order of calls decides the indices. In
 * the first and third shapes a vertical offset is applied as y plus sgn times that offset, so sgn
 * flips the shape about y.
 */
using System;
using System.Linq;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Macro;
using ValvoNia.Cad.Macro.Ini;
using ValvoNia.Base;
using devDept.Geometry;

namespace ValvoNia.Cad.Cam.VMacroC
{
    internal partial class CMacro
	{
		/// <summary>
		/// Draws six corners in a fixed order, P1 to P6, with one if/else block per corner, on
		/// level niv. With alpha 0, sgn 1, d=100, e=60 and c=40, P1 is (a+50, y+dim-b), P2 is
		/// (a+30, y+dim-b-20), P3 is (a-30, y+dim-b-20), P4 is (a-50, y+dim-b), P5 is (a-30,
		/// y+dim-b+20) and P6 is (a+30, y+dim-b+20). That gives an outline d wide, with edges e
		/// long and c apart.
		/// </summary>
		internal void DrawGroup3SubType29(CCam Cam)
        {
            double num = (double)niv;
			double num3 = y;
			double num4 = (double)sgn;
			double num5 = 0.0;
			double num6 = 0.0;
			ang = macro.alpha;
			double num7 = 0.0;
			// All offsets use alpha, converted from degrees to radians. a1,b1 is d/2 along the
			// rotated axis, num8,num9 is e/2 along it, and a2,b2 is c/2 across it. These fields
			// are overwritten on each call.
			a1 = macro.d / 2.0 * Math.Cos(ang * (System.Math.PI / 180));
			b1 = macro.d / 2.0 * Math.Sin(ang * (System.Math.PI / 180));
			a2 = macro.c / 2.0 * Math.Sin(ang * (System.Math.PI / 180));
			b2 = macro.c / 2.0 * Math.Cos(ang * (System.Math.PI / 180));
			a3 = macro.r * Math.Cos(ang * (System.Math.PI / 180));
			b3 = macro.r * Math.Sin(ang * (System.Math.PI / 180));
			double num8 = macro.e / 2.0 * Math.Cos(ang * (System.Math.PI / 180));
			double num9 = macro.e / 2.0 * Math.Sin(ang * (System.Math.PI / 180));
			CMacroVar.INTERSECTIONLINES lines = new CMacroVar.INTERSECTIONLINES();
			CMacroVar.ARCDATA arc;
			// With a nonzero radius the corner is replaced by a fillet. The two lines run from the
			// previous corner into this one and from this one to the next, so line1.point2 and
			// line2.point1 are always the corner itself.
			if (macro.r != 0.0)
			{
				// First corner P1: the incoming line starts at P6 and the outgoing line ends at
				// P2.
				lines.line1.point1.X = macro.a + num8 - a2;
				lines.line1.point1.Y = num3 + num4 * (num7 + dim - (macro.b - num9) + b2);
				lines.line1.point2.X = macro.a + a1;
				lines.line1.point2.Y = num3 + num4 * (num7 + dim - (macro.b - b1));
				lines.line2.point1.X = macro.a + a1;
				lines.line2.point1.Y = num3 + num4 * (num7 + dim - (macro.b - b1));
				lines.line2.point2.X = macro.a + num8 + a2;
				lines.line2.point2.Y = num3 + num4 * (num7 + dim - (macro.b - num9) - b2);
				lines.radius = macro.r;
				// Fills arc with the fillet centre and the two points where a circle of radius r
				// touches the two lines.
				GetArcFromIntersectingLines(Cam, lines, out arc);
				// The angles of both tangent points around the centre are taken as 360 minus
				// Angle_2_Points. The one for tangentPoint2 is passed first in the arc entry
				// below.
				num5 = 360.0 - Angle_2_Points(arc.tangentPoint2.X, arc.tangentPoint2.Y, arc.center.X, arc.center.Y);
				num6 = 360.0 - Angle_2_Points(arc.tangentPoint1.X, arc.tangentPoint1.Y, arc.center.X, arc.center.Y);
				// num holds niv, so every point goes to the macro's level.
				un_entraxe((Niveau)num, num_entr, arc.tangentPoint1.X, arc.tangentPoint1.Y);
				// Entry order per corner is first tangent point, then arc, then second tangent
				// point, so the path runs along line1, around the fillet, and leaves along line2.
				un_entraxe((Niveau)num, num_entr, arc.center.X, arc.center.Y, macro.r, num5, num6);
				un_entraxe((Niveau)num, num_entr, arc.tangentPoint2.X, arc.tangentPoint2.Y);
			}
			else
			{
				// With radius zero only the sharp corner P1 is emitted.
				un_entraxe((Niveau)num, num_entr, macro.a + a1, num3 + num4 * (num7 + dim - (macro.b - b1)));
			}
			// Second corner P2, between P1 and P3.
			if (macro.r != 0.0)
			{
				lines.line1.point1.X = macro.a + a1;
				lines.line1.point1.Y = num3 + num4 * (num7 + dim - (macro.b - b1));
				lines.line1.point2.X = macro.a + num8 + a2;
				lines.line1.point2.Y = num3 + num4 * (num7 + dim - (macro.b - num9) - b2);
				lines.line2.point1.X = macro.a + num8 + a2;
				lines.line2.point1.Y = num3 + num4 * (num7 + dim - (macro.b - num9) - b2);
				lines.line2.point2.X = macro.a - num8 + a2;
				lines.line2.point2.Y = num3 + num4 * (num7 + dim - (macro.b + num9) - b2);
				lines.radius = macro.r;
				GetArcFromIntersectingLines(Cam, lines, out arc);
				num5 = 360.0 - Angle_2_Points(arc.tangentPoint2.X, arc.tangentPoint2.Y, arc.center.X, arc.center.Y);
				num6 = 360.0 - Angle_2_Points(arc.tangentPoint1.X, arc.tangentPoint1.Y, arc.center.X, arc.center.Y);
				un_entraxe((Niveau)num, num_entr, arc.tangentPoint1.X, arc.tangentPoint1.Y);
				un_entraxe((Niveau)num, num_entr, arc.center.X, arc.center.Y, macro.r, num5, num6);
				un_entraxe((Niveau)num, num_entr, arc.tangentPoint2.X, arc.tangentPoint2.Y);
			}
			else
			{
				un_entraxe((Niveau)num, num_entr, macro.a + num8 + a2, num3 + num4 * (num7 + dim - (macro.b - num9) - b2));
			}
			// Third corner P3, between P2 and P4.
			if (macro.r != 0.0)
			{
				lines.line1.point1.X = macro.a + num8 + a2;
				lines.line1.point1.Y = num3 + num4 * (num7 + dim - (macro.b - num9) - b2);
				lines.line1.point2.X = macro.a - num8 + a2;
				lines.line1.point2.Y = num3 + num4 * (num7 + dim - (macro.b + num9) - b2);
				lines.line2.point1.X = macro.a - num8 + a2;
				lines.line2.point1.Y = num3 + num4 * (num7 + dim - (macro.b + num9) - b2);
				lines.line2.point2.X = macro.a - a1;
				lines.line2.point2.Y = num3 + num4 * (num7 + dim - (macro.b + b1));
				lines.radius = macro.r;
				GetArcFromIntersectingLines(Cam, lines, out arc);
				num5 = 360.0 - Angle_2_Points(arc.tangentPoint2.X, arc.tangentPoint2.Y, arc.center.X, arc.center.Y);
				num6 = 360.0 - Angle_2_Points(arc.tangentPoint1.X, arc.tangentPoint1.Y, arc.center.X, arc.center.Y);
				un_entraxe((Niveau)num, num_entr, arc.tangentPoint1.X, arc.tangentPoint1.Y);
				un_entraxe((Niveau)num, num_entr, arc.center.X, arc.center.Y, macro.r, num5, num6);
				un_entraxe((Niveau)num, num_entr, arc.tangentPoint2.X, arc.tangentPoint2.Y);
			}
			else
			{
				un_entraxe((Niveau)num, num_entr, macro.a - num8 + a2, num3 + num4 * (num7 + dim - (macro.b + num9) - b2));
			}
			// Fourth corner P4, the point d/2 back along the axis, between P3 and P5.
			if (macro.r != 0.0)
			{
				lines.line1.point1.X = macro.a - num8 + a2;
				lines.line1.point1.Y = num3 + num4 * (num7 + dim - (macro.b + num9) - b2);
				lines.line1.point2.X = macro.a - a1;
				lines.line1.point2.Y = num3 + num4 * (num7 + dim - (macro.b + b1));
				lines.line2.point1.X = macro.a - a1;
				lines.line2.point1.Y = num3 + num4 * (num7 + dim - (macro.b + b1));
				lines.line2.point2.X = macro.a - num8 - a2;
				lines.line2.point2.Y = num3 + num4 * (num7 + dim - (macro.b + num9) + b2);
				lines.radius = macro.r;
				GetArcFromIntersectingLines(Cam, lines, out arc);
				num5 = 360.0 - Angle_2_Points(arc.tangentPoint2.X, arc.tangentPoint2.Y, arc.center.X, arc.center.Y);
				num6 = 360.0 - Angle_2_Points(arc.tangentPoint1.X, arc.tangentPoint1.Y, arc.center.X, arc.center.Y);
				un_entraxe((Niveau)num, num_entr, arc.tangentPoint1.X, arc.tangentPoint1.Y);
				un_entraxe((Niveau)num, num_entr, arc.center.X, arc.center.Y, macro.r, num5, num6);
				un_entraxe((Niveau)num, num_entr, arc.tangentPoint2.X, arc.tangentPoint2.Y);
			}
			else
			{
				un_entraxe((Niveau)num, num_entr, macro.a - a1, num3 + num4 * (num7 + dim - (macro.b + b1)));
			}
			// Fifth corner P5, between P4 and P6.
			if (macro.r != 0.0)
			{
				lines.line1.point1.X = macro.a - a1;
				lines.line1.point1.Y = num3 + num4 * (num7 + dim - (macro.b + b1));
				lines.line1.point2.X = macro.a - num8 - a2;
				lines.line1.point2.Y = num3 + num4 * (num7 + dim - (macro.b + num9) + b2);
				lines.line2.point1.X = macro.a - num8 - a2;
				lines.line2.point1.Y = num3 + num4 * (num7 + dim - (macro.b + num9) + b2);
				lines.line2.point2.X = macro.a + num8 - a2;
				lines.line2.point2.Y = num3 + num4 * (num7 + dim - (macro.b - num9) + b2);
				lines.radius = macro.r;
				GetArcFromIntersectingLines(Cam, lines, out arc);
				num5 = 360.0 - Angle_2_Points(arc.tangentPoint2.X, arc.tangentPoint2.Y, arc.center.X, arc.center.Y);
				num6 = 360.0 - Angle_2_Points(arc.tangentPoint1.X, arc.tangentPoint1.Y, arc.center.X, arc.center.Y);
				un_entraxe((Niveau)num, num_entr, arc.tangentPoint1.X, arc.tangentPoint1.Y);
				un_entraxe((Niveau)num, num_entr, arc.center.X, arc.center.Y, macro.r, num5, num6);
				un_entraxe((Niveau)num, num_entr, arc.tangentPoint2.X, arc.tangentPoint2.Y);
			}
			else
			{
				un_entraxe((Niveau)num, num_entr, macro.a - num8 - a2, num3 + num4 * (num7 + dim - (macro.b + num9) + b2));
			}
			// Sixth corner P6, whose outgoing line ends back at P1.
			if (macro.r != 0.0)
			{
				lines.line1.point1.X = macro.a - num8 - a2;
				lines.line1.point1.Y = num3 + num4 * (num7 + dim - (macro.b + num9) + b2);
				lines.line1.point2.X = macro.a + num8 - a2;
				lines.line1.point2.Y = num3 + num4 * (num7 + dim - (macro.b - num9) + b2);
				lines.line2.point1.X = macro.a + num8 - a2;
				lines.line2.point1.Y = num3 + num4 * (num7 + dim - (macro.b - num9) + b2);
				lines.line2.point2.X = macro.a + a1;
				lines.line2.point2.Y = num3 + num4 * (num7 + dim - (macro.b - b1));
				lines.radius = macro.r;
				GetArcFromIntersectingLines(Cam, lines, out arc);
				num5 = 360.0 - Angle_2_Points(arc.tangentPoint2.X, arc.tangentPoint2.Y, arc.center.X, arc.center.Y);
				num6 = 360.0 - Angle_2_Points(arc.tangentPoint1.X, arc.tangentPoint1.Y, arc.center.X, arc.center.Y);
				un_entraxe((Niveau)num, num_entr, arc.tangentPoint1.X, arc.tangentPoint1.Y);
				un_entraxe((Niveau)num, num_entr, arc.center.X, arc.center.Y, macro.r, num5, num6);
				un_entraxe((Niveau)num, num_entr, arc.tangentPoint2.X, arc.tangentPoint2.Y);
			}
			else
			{
				un_entraxe((Niveau)num, num_entr, macro.a + num8 - a2, num3 + num4 * (num7 + dim - (macro.b - num9) + b2));
			}
			// Incremented only once, so all six corners and their fillets share one contour index.
			num_entr++;
		}

		/// <summary>
		/// type 0 cuts the notch down from the top of the web and uses the lower flange. Any other
		/// type cuts it up from 0 and uses the upper flange.
		/// </summary>
		internal void DrawGroup3SubType30(CCam Cam, int type)
		{
			int num = 0;
			// Chamfer mode cast to ContourChamfer: 1 when b > c, 2 when b < c, and 0 when they are
			// equal.
			if (macro.b > macro.c)
			{
				num = 1;
			}
			if (macro.b < macro.c)
			{
				num = 2;
			}
			double num2 = 0.0;
			double num3 = 0.0;
			double num4 = 0.0;
			double num5 = 0.0;
			double num6 = 0.0;
			double num7 = 0.0;
			double[] array = new double[2];
			if (type == 0)
			{
				// Web trapezoid with width b at H and width c at depth d. Its contour index is 1
				// when edge < 2 and 0 otherwise, not num_entr.
				un_entraxe(Niveau.AME, Convert.ToInt32(edge < 2), macro.a - macro.b / 2.0, Cam.Shape.H);
				un_entraxe(Niveau.AME, Convert.ToInt32(edge < 2), macro.a - macro.c / 2.0, macro.d);
				un_entraxe(Niveau.AME, Convert.ToInt32(edge < 2), macro.a + macro.c / 2.0, macro.d);
				un_entraxe(Niveau.AME, Convert.ToInt32(edge < 2), macro.a + macro.b / 2.0, Cam.Shape.H);
				num_entr++;
				// Measures the slanted side in both directions and keeps the smaller angle. Its
				// distance from 90 is then rounded to two decimals.
				num2 = Angle_2_Points(macro.a - macro.c / 2.0, macro.d, macro.a - macro.b / 2.0, Cam.Shape.H);
				num3 = Angle_2_Points(macro.a - macro.b / 2.0, Cam.Shape.H, macro.a - macro.c / 2.0, macro.d);
				num4 = ValvoNia.Base.Tools.Math.Round(Math.Abs(90.0 - Math.Min(num2, num3)), 2, false);
				// Only one slot gets the angle, chosen by the chamfer mode. For b == c both slots
				// stay 0.0.
				array[0] = ((num == 1) ? num4 : 0.0);
				array[1] = ((num == 2) ? num4 : 0.0);
				// Each flange cut is a two-point line at x = a ∓ b/2 from 0 to -B. The chamfer
				// mode and angles sit on its first point, and each cut gets its own contour index.
				un_entraxe(Niveau.AILE_INF, num_entr, macro.a - macro.b / 2.0, 0.0, 0.0, 0.0, 0.0, (ContourChamfer)num, array[0], array[1]);
				un_entraxe(Niveau.AILE_INF, num_entr, macro.a - macro.b / 2.0, -Cam.Shape.B);
				num_entr++;
				un_entraxe(Niveau.AILE_INF, num_entr, macro.a + macro.b / 2.0, 0.0, 0.0, 0.0, 0.0, (ContourChamfer)num, array[0], array[1]);
				un_entraxe(Niveau.AILE_INF, num_entr, macro.a + macro.b / 2.0, -Cam.Shape.B);
				num_entr++;
			}
			else
			{
				// Mirror case: the trapezoid has width b at 0 and width c at H - d, and its index
				// is 1 only when edge > 2.
				un_entraxe(Niveau.AME, Convert.ToInt32(edge > 2), macro.a - macro.b / 2.0, 0.0);
				un_entraxe(Niveau.AME, Convert.ToInt32(edge > 2), macro.a - macro.c / 2.0, Cam.Shape.H - macro.d);
				un_entraxe(Niveau.AME, Convert.ToInt32(edge > 2), macro.a + macro.c / 2.0, Cam.Shape.H - macro.d);
				un_entraxe(Niveau.AME, Convert.ToInt32(edge > 2), macro.a + macro.b / 2.0, 0.0);
				num_entr++;
				// The point order is reversed from the type 0 branch, but keeping the minimum of
				// both directions gives the same kind of angle.
				num5 = Angle_2_Points(macro.a - macro.b / 2.0, 0.0, macro.a - macro.c / 2.0, Cam.Shape.H - macro.d);
				num6 = Angle_2_Points(macro.a - macro.c / 2.0, Cam.Shape.H - macro.d, macro.a - macro.b / 2.0, 0.0);
				num7 = ValvoNia.Base.Tools.Math.Round(Math.Abs(90.0 - Math.Min(num5, num6)), 2, false);
				array[0] = ((num == 1) ? num7 : 0.0);
				array[1] = ((num == 2) ? num7 : 0.0);
				un_entraxe(Niveau.AILE_SUP, num_entr, macro.a - macro.b / 2.0, 0.0, 0.0, 0.0, 0.0, (ContourChamfer)num, array[0], array[1]);
				un_entraxe(Niveau.AILE_SUP, num_entr, macro.a - macro.b / 2.0, -Cam.Shape.B);
				num_entr++;
				un_entraxe(Niveau.AILE_SUP, num_entr, macro.a + macro.b / 2.0, 0.0, 0.0, 0.0, 0.0, (ContourChamfer)num, array[0], array[1]);
				un_entraxe(Niveau.AILE_SUP, num_entr, macro.a + macro.b / 2.0, -Cam.Shape.B);
				num_entr++;
			}
			// Runs after the flange increments, so one index is left unused after the flange cuts
			// in both branches.
			num_entr++;
		}

		internal void DrawGroup3SubType31(CCam Cam)
		{
			// Full circle of diameter c centred at (a, y + sgn·b). The path starts and ends at the
			// point c/2 to the right of the centre, around an arc from 0 to 360 degrees, all under
			// one contour index.
			un_entraxe((Niveau)niv, num_entr, macro.a + macro.c / 2.0, y + (double)sgn * macro.b, 0.0, 0.0, 0.0);
			un_entraxe((Niveau)niv, num_entr, macro.a, y + (double)sgn * macro.b, macro.c / 2.0, 0.0, 360.0);
			un_entraxe((Niveau)niv, num_entr, macro.a + macro.c / 2.0, y + (double)sgn * macro.b, 0.0, 0.0, 0.0);
			num_entr++;
		}
	}
}
