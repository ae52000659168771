/*
 * Each method emits one macro subtype's contour as a series of un_point calls, built from the
 * shared macro values, the current edge, level niv, base offset y and direction sgn, and the Cam's
 * shape sizes A, B, E and H. Points go on level niv or on the AILE_SUP and AILE_INF flange levels,
 * and 3 - edge addresses the opposite end (0 and 3 swap, 1 and 2 swap). Along with the points, the
 * methods set interaction flags or write face entries. They write Deb fields for edges 0 and 3 and
 * Fin fields for any other edge. Each method does nothing when Cam is null.
 */
using ValvoNia.Cad.Cam.Blocs;
using System;

namespace ValvoNia.Cad.Cam.VMacroC
{
	internal partial class CMacro
	{
		/// <summary>
		/// Lays an eight-point profile on level niv, offsetting each across value from y by sgn
		/// times a depth so that sgn flips its direction, then four skewed points per flange; alpha
		/// and beta are degrees converted inline.
		/// </summary>
		internal void DrawGroup1SubType18(CCam Cam)
		{
			if (Cam == null)
			{
				return;
			}
			un_point((Niveau)niv, edge, macro.d, y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			// Steps back from d by f·tan(alpha): with f 10 and alpha 45 the point is at d - 10,
			// depth f.
			un_point((Niveau)niv, edge, macro.d - macro.f * Math.Tan(macro.alpha * Math.PI / 180.0), y + (double)sgn * macro.f, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			un_point((Niveau)niv, edge, macro.e, y + (double)sgn * macro.f, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			un_point((Niveau)niv, edge, macro.e - macro.i, y + (double)sgn * (macro.f + macro.l), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			un_point((Niveau)niv, edge, macro.b, y + (double)sgn * (Cam.Shape.H - macro.c - macro.h), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			un_point((Niveau)niv, edge, macro.b + macro.g, y + (double)sgn * (Cam.Shape.H - macro.c), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			un_point((Niveau)niv, edge, macro.a + macro.c * Math.Tan(macro.alpha * Math.PI / 180.0), y + (double)sgn * (Cam.Shape.H - macro.c), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			un_point((Niveau)niv, 3 - edge, macro.a, Cam.Shape.H, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			// Any edge other than 0 or 3, including values outside 0..3, sets flags 1 and 2.
			if (edge != 0 && edge != 3)
			{
				bInteraction2 = (bInteraction1 = true);
			}
			else
			{
				bInteraction3 = (bInteraction0 = true);
			}
			// Math.Tan(0.0 - num) is -tan(beta), so each flange x is d or a plus or minus
			// (B/2)·tan(beta), shifted by (A/2)·tan(beta); with edge 1, beta 45, B 100 and A 10
			// the first upper point is d - 50 - 5 = d - 55, and with beta 0 all points sit at d or
			// a.
			double num = macro.beta * Math.PI / 180.0;
			// Edges 1 and 2 take the opposite signs from the other edges, so the skew is mirrored
			// between the two end pairs.
			if (edge == 1 || edge == 2)
			{
				// Only each flange's first point carries a chamfer: Type1 with beta on the upper
				// flange, Type2 with alpha in the next slot on the lower.
				un_point(Niveau.AILE_SUP, edge, macro.d + Cam.Shape.B / 2.0 * Math.Tan(0.0 - num) + Cam.Shape.A / 2.0 * Math.Tan(0.0 - num), (0.0 - Cam.Shape.B) / 2.0, 0.0, 0.0, 0.0, ContourChamfer.Type1, macro.beta, 0.0, 0.0, 0.0);
				un_point(Niveau.AILE_SUP, 3 - edge, macro.d + Cam.Shape.B / 2.0 * Math.Tan(num) + Cam.Shape.A / 2.0 * Math.Tan(0.0 - num), Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				un_point(Niveau.AILE_INF, edge, macro.a + Cam.Shape.B / 2.0 * Math.Tan(num) + Cam.Shape.A / 2.0 * Math.Tan(0.0 - num), Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.Type2, 0.0, macro.alpha, 0.0, 0.0);
				un_point(Niveau.AILE_INF, 3 - edge, macro.a + Cam.Shape.B / 2.0 * Math.Tan(0.0 - num) + Cam.Shape.A / 2.0 * Math.Tan(0.0 - num), (0.0 - Cam.Shape.B) / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			}
			else
			{
				un_point(Niveau.AILE_SUP, edge, macro.d + Cam.Shape.B / 2.0 * Math.Tan(num) - Cam.Shape.A / 2.0 * Math.Tan(0.0 - num), (0.0 - Cam.Shape.B) / 2.0, 0.0, 0.0, 0.0, ContourChamfer.Type1, macro.beta, 0.0, 0.0, 0.0);
				un_point(Niveau.AILE_SUP, 3 - edge, macro.d + Cam.Shape.B / 2.0 * Math.Tan(0.0 - num) - Cam.Shape.A / 2.0 * Math.Tan(0.0 - num), Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				un_point(Niveau.AILE_INF, edge, macro.a + Cam.Shape.B / 2.0 * Math.Tan(0.0 - num) - Cam.Shape.A / 2.0 * Math.Tan(0.0 - num), Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.Type2, 0.0, macro.alpha, 0.0, 0.0);
				un_point(Niveau.AILE_INF, 3 - edge, macro.a + Cam.Shape.B / 2.0 * Math.Tan(num) - Cam.Shape.A / 2.0 * Math.Tan(0.0 - num), (0.0 - Cam.Shape.B) / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			}
		}

		/// <summary>
		/// Cuts both flanges from (b, -B/2) to x 0 around a central gap of width c and out to (a,
		/// B/2) on the opposite end, with the lower flange walking the same points in reverse, then
		/// records the cut's kind and angles in face[0].
		/// </summary>
		internal void DrawGroup1SubType19(CCam Cam)
		{
			if (Cam == null)
			{
				return;
			}
			// Edges other than 0 and 3 mark ends 1 and 2, matching the edge 0 or 3 test used for
			// the face data below.
			if (edge != 0 && edge != 3)
			{
				bInteraction1 = (bInteraction2 = true);
			}
			else
			{
				bInteraction0 = (bInteraction3 = true);
			}
			un_point(Niveau.AILE_SUP, edge, macro.b, (0.0 - Cam.Shape.B) / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			un_point(Niveau.AILE_SUP, edge, 0.0, (0.0 - macro.c) / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			un_point(Niveau.AILE_SUP, edge, 0.0, macro.c / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			un_point(Niveau.AILE_SUP, 3 - edge, macro.a, Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			un_point(Niveau.AILE_INF, edge, macro.a, Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			un_point(Niveau.AILE_INF, edge, 0.0, macro.c / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			un_point(Niveau.AILE_INF, edge, 0.0, (0.0 - macro.c) / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			un_point(Niveau.AILE_INF, 3 - edge, macro.b, (0.0 - Cam.Shape.B) / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			// The code tells which of a, b and c are nonzero: 5 for a and b only, 6 for all three,
			// 3 for b and c, 4 for a and c; any other mix, all zero included, leaves 0.
			int num = 0;
			if (macro.a != 0.0 && macro.b != 0.0 && macro.c == 0.0)
			{
				num = 5;
			}
			else if (macro.a != 0.0 && macro.b != 0.0 && macro.c != 0.0)
			{
				num = 6;
			}
			else if (macro.a == 0.0 && macro.b != 0.0 && macro.c != 0.0)
			{
				num = 3;
			}
			else if (macro.a != 0.0 && macro.b == 0.0 && macro.c != 0.0)
			{
				num = 4;
			}
			// Angles are atan of a or b over the half-width beside the gap, in degrees: B 100, c
			// 20 and a 40 give atan(40/40) = 45; with c equal to B the divisor is zero and double
			// division yields ±90 or NaN.
			if (edge == 0 || edge == 3)
			{
				face[0].usiDeb = num;
				face[0].v0Deb = Math.Atan(macro.a / (Cam.Shape.B / 2.0 - macro.c / 2.0)) * 180.0 / Math.PI;
				face[0].v1Deb = Math.Atan(macro.b / (Cam.Shape.B / 2.0 - macro.c / 2.0)) * 180.0 / Math.PI;
				face[0].v2Deb = macro.c;
				face[0].v3Deb = Cam.Shape.A - macro.c;
			}
			else
			{
				face[0].usiFin = num;
				face[0].v0Fin = Math.Atan(macro.a / (Cam.Shape.B / 2.0 - macro.c / 2.0)) * 180.0 / Math.PI;
				face[0].v1Fin = Math.Atan(macro.b / (Cam.Shape.B / 2.0 - macro.c / 2.0)) * 180.0 / Math.PI;
				face[0].v2Fin = macro.c;
				face[0].v3Fin = Cam.Shape.A - macro.c;
			}
		}

		/// <summary>
		/// One standard chamfer code, from alpha, beta, c, d and E, goes on the upper flange's
		/// first point at 3 - edge and on the lower flange's second point at edge; un_point
		/// receives d before c.
		/// </summary>
		internal void DrawGroup1SubType20(CCam Cam)
		{
			if (Cam != null)
			{
				int standardChamferUsiFromValue = GetStandardChamferUsiFromValue(macro.alpha, macro.beta, macro.c, macro.d, Cam.Shape.E);
				un_point(Niveau.AILE_SUP, 3 - edge, macro.a, 0.0 - Cam.Shape.B, 0.0, 0.0, 0.0, (ContourChamfer)standardChamferUsiFromValue, macro.alpha, macro.beta, macro.d, macro.c);
				un_point(Niveau.AILE_SUP, 3 - edge, 0.0, 0.0 - macro.b, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				un_point(Niveau.AILE_INF, edge, macro.a, 0.0 - Cam.Shape.B, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				un_point(Niveau.AILE_INF, edge, 0.0, 0.0 - macro.b, 0.0, 0.0, 0.0, (ContourChamfer)standardChamferUsiFromValue, macro.alpha, macro.beta, macro.d, macro.c);
			}
		}

		/// <summary>
		/// Draws a stepped, slanted web edge near x c with a corner of radius |s| at depth d. It
		/// then mirrors this on 3 - edge from H using a, g, h, b and r, and fills face[1] and
		/// face[2].
		/// </summary>
		internal void DrawGroup1SubType21(CCam Cam)
		{
			if (Cam == null)
			{
				return;
			}
			// The slant spans E - i - l: with E 20, i 5, l 5 and alpha 45 the first x is c + 10.
			un_point((Niveau)niv, edge, macro.c + (Cam.Shape.E - macro.i - macro.l) * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180.0), y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			un_point((Niveau)niv, edge, macro.c, Cam.Shape.E - macro.i - macro.l, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			un_point((Niveau)niv, edge, macro.c, Cam.Shape.E - macro.l, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			un_point((Niveau)niv, edge, macro.c + macro.l * Math.Tan(Math.Abs(macro.beta) * Math.PI / 180.0), y + (double)sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			// Returns to (c, E - l), so the path retraces from the outer tip before heading to
			// depth d.
			un_point((Niveau)niv, edge, macro.c, Cam.Shape.E - macro.l, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			un_point((Niveau)niv, edge, macro.c, macro.d, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			// This is the corner's tangent start; with s 0 it is the sharp corner (0, d) and no
			// arc follows.
			un_point((Niveau)niv, edge, Math.Abs(macro.s), macro.d, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			int num;
			// A positive s centres the arc inside at (s, d + s), a negative one at the corner (0,
			// d). For s < 0, edge e takes the quarter that s > 0 gives edge (e + 2) mod 4, and an
			// edge outside 0..3 leaves ad and aa unchanged.
			if (macro.s > 0.0)
			{
				num = edge;
				switch (num)
				{
				case 0:
					ad = 90.0;
					aa = 180.0;
					break;
				case 1:
					ad = 0.0;
					aa = 90.0;
					break;
				case 2:
					ad = 270.0;
					aa = 0.0;
					break;
				case 3:
					ad = 180.0;
					aa = 270.0;
					break;
				}
			}
			if (macro.s < 0.0)
			{
				num = edge;
				switch (num)
				{
				case 2:
					ad = 90.0;
					aa = 180.0;
					break;
				case 3:
					ad = 0.0;
					aa = 90.0;
					break;
				case 0:
					ad = 270.0;
					aa = 0.0;
					break;
				case 1:
					ad = 180.0;
					aa = 270.0;
					break;
				}
			}
			if (macro.s > 0.0)
			{
				un_point((Niveau)niv, edge, macro.s, macro.d + macro.s, macro.s, ad, aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			}
			if (macro.s < 0.0)
			{
				un_point((Niveau)niv, edge, 0.0, macro.d, 0.0 - macro.s, ad, aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			}
			if (macro.s != 0.0)
			{
				// The arc's other tangent point, |s| past d at x 0.
				un_point((Niveau)niv, edge, 0.0, macro.d + Math.Abs(macro.s), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			}
			// The opposite end uses a for c, g and h for i and l, b for d and r for s, measured
			// down from H.
			un_point((Niveau)niv, 3 - edge, macro.a + (Cam.Shape.E - macro.g - macro.h) * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180.0), Cam.Shape.H, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			un_point((Niveau)niv, 3 - edge, macro.a, Cam.Shape.H - Cam.Shape.E + macro.g + macro.h, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			un_point((Niveau)niv, 3 - edge, macro.a, Cam.Shape.H - Cam.Shape.E + macro.h, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			un_point((Niveau)niv, 3 - edge, macro.a + macro.h * Math.Tan(Math.Abs(macro.beta) * Math.PI / 180.0), y + (double)sgn * (Cam.Shape.H - Cam.Shape.E), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			un_point((Niveau)niv, 3 - edge, macro.a, Cam.Shape.H - Cam.Shape.E + macro.h, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			un_point((Niveau)niv, 3 - edge, macro.a, Cam.Shape.H - macro.b, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			un_point((Niveau)niv, 3 - edge, Math.Abs(macro.r), Cam.Shape.H - macro.b, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			// The same quarter tables as for s, indexed by 3 - edge.
			if (macro.r > 0.0)
			{
				num = 3 - edge;
				switch (num)
				{
				case 0:
					ad = 90.0;
					aa = 180.0;
					break;
				case 1:
					ad = 0.0;
					aa = 90.0;
					break;
				case 2:
					ad = 270.0;
					aa = 0.0;
					break;
				case 3:
					ad = 180.0;
					aa = 270.0;
					break;
				}
			}
			if (macro.r < 0.0)
			{
				num = 3 - edge;
				switch (num)
				{
				case 2:
					ad = 90.0;
					aa = 180.0;
					break;
				case 3:
					ad = 0.0;
					aa = 90.0;
					break;
				case 0:
					ad = 270.0;
					aa = 0.0;
					break;
				case 1:
					ad = 180.0;
					aa = 270.0;
					break;
				}
			}
			if (macro.r > 0.0)
			{
				// Like its matching r < 0 point, this arc centre does not add y.
				un_point((Niveau)niv, 3 - edge, macro.r, Cam.Shape.H - (macro.b + macro.r), macro.r, ad, aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			}
			if (macro.r < 0.0)
			{
				un_point((Niveau)niv, 3 - edge, 0.0, Cam.Shape.H - macro.b, 0.0 - macro.r, ad, aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			}
			if (macro.r != 0.0)
			{
				un_point((Niveau)niv, 3 - edge, 0.0, Cam.Shape.H - (macro.b + Math.Abs(macro.r)), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			}
			// face[1] takes its code from l and i, and face[2] from h and g, while v2 and v3 store
			// them as i, l and g, h.
			if (edge == 0 || edge == 3)
			{
				face[1].usiDeb = GetStandardChamferUsiFromValue(macro.alpha, macro.beta, macro.l, macro.i, Cam.Shape.E);
				face[1].v0Deb = macro.alpha;
				face[1].v1Deb = macro.beta;
				face[1].v2Deb = macro.i;
				face[1].v3Deb = macro.l;
				face[2].usiDeb = GetStandardChamferUsiFromValue(macro.alpha, macro.beta, macro.h, macro.g, Cam.Shape.E);
				face[2].v0Deb = macro.alpha;
				face[2].v1Deb = macro.beta;
				face[2].v2Deb = macro.g;
				face[2].v3Deb = macro.h;
			}
			else
			{
				face[1].usiFin = GetStandardChamferUsiFromValue(macro.alpha, macro.beta, macro.l, macro.i, Cam.Shape.E);
				face[1].v0Fin = macro.alpha;
				face[1].v1Fin = macro.beta;
				face[1].v2Fin = macro.i;
				face[1].v3Fin = macro.l;
				face[2].usiFin = GetStandardChamferUsiFromValue(macro.alpha, macro.beta, macro.h, macro.g, Cam.Shape.E);
				face[2].v0Fin = macro.alpha;
				face[2].v1Fin = macro.beta;
				face[2].v2Fin = macro.g;
				face[2].v3Fin = macro.h;
			}
		}
	}
}
