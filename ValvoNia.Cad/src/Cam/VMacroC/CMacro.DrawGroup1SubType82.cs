/*
 * Builds the outline contours of three macro shapes on a cam by emitting successive points through
 * un_point. Each point takes its x from macro parameters and its y as y plus sgn times an offset.
 * All three methods return at once for a null Cam and read the shared fields macro, edge, y and
 * sgn. The last point of each contour passes 3 - edge instead of edge. DrawGroup1SubType82 also
 * records chamfer values on face[1] and face[2], and DrawGroup1SubType84 writes the shared fields
 * ad and aa before its optional rounded part.
 */
using System;
using ValvoNia.Cad.Cam.Blocs;

namespace ValvoNia.Cad.Cam.VMacroC
{
internal partial class CMacro
{
	/// <summary>
	/// Emits twelve AME points and then stores the chamfer data for both sides, so the point order
	/// here defines the contour order.
	/// </summary>
	internal void DrawGroup1SubType82(CCam Cam)
	{
		if (Cam == null)
			return;
		// The x is pushed out by the horizontal run of the angled cut over the depth E - o, with
		// alpha read in degrees. For example, alpha = 45, E = 10 and o = 4 gives tan 45° = 1, so x
		// = p + a + 6. The sign of alpha is ignored.
		un_point(ValvoNia.Cad.Cam.Niveau.AME, edge, macro.p + macro.a + (Cam.Shape.E - macro.o) * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180), y, 0, 0, 0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
		un_point(ValvoNia.Cad.Cam.Niveau.AME, edge, (macro.p + macro.a), y + sgn * (Cam.Shape.E - macro.o), 0, 0, 0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
		un_point(ValvoNia.Cad.Cam.Niveau.AME, edge, (macro.p + macro.a), y + sgn * Cam.Shape.E, 0, 0, 0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
		un_point(ValvoNia.Cad.Cam.Niveau.AME, edge, (macro.p + macro.f), y + sgn * macro.b, 0, 0, 0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
		un_point(ValvoNia.Cad.Cam.Niveau.AME, edge, (macro.p + macro.e), y + sgn * macro.c, 0, 0, 0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
		un_point(ValvoNia.Cad.Cam.Niveau.AME, edge, macro.p, y + sgn * (macro.c + macro.d), 0, 0, 0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
		un_point(ValvoNia.Cad.Cam.Niveau.AME, edge, macro.h, y + sgn * (Cam.Shape.H - macro.g - macro.j), 0, 0, 0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
		un_point(ValvoNia.Cad.Cam.Niveau.AME, edge, (macro.h + macro.k), y + sgn * (Cam.Shape.H - macro.g), 0, 0, 0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
		un_point(ValvoNia.Cad.Cam.Niveau.AME, edge, (macro.h + macro.k + macro.i), y + sgn * (Cam.Shape.H - macro.l), 0, 0, 0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
		un_point(ValvoNia.Cad.Cam.Niveau.AME, edge, (macro.h + macro.k + macro.i + macro.m), y + sgn * (Cam.Shape.H - Cam.Shape.E), 0, 0, 0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
		un_point(ValvoNia.Cad.Cam.Niveau.AME, edge, (macro.h + macro.k + macro.i + macro.m), y + sgn * (Cam.Shape.H - Cam.Shape.E + macro.n), 0, 0, 0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
		// Closing point, mirroring the first one but using beta instead of alpha, and placed at
		// the full height H.
		un_point(ValvoNia.Cad.Cam.Niveau.AME, 3 - edge, (macro.h + macro.k + macro.i + macro.m) + (Cam.Shape.E - macro.o) * Math.Tan(Math.Abs(macro.beta) * Math.PI / 180), y + sgn * Cam.Shape.H, 0, 0, 0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
		// Edges 0 and 3 store the values in the Deb fields, while every other edge value stores
		// them in the Fin fields. Both sides take alpha as v0, while usi is derived from alpha for
		// face[1] and from beta for face[2].
		if ((edge == 0) || ((edge == 3)))
		{
			face[1].usiDeb = GetStandardChamferUsiFromValue(macro.alpha, 0, 0, macro.o, Cam.Shape.E);
			face[1].v0Deb = macro.alpha;
			face[1].v2Deb = macro.o;
			face[2].usiDeb = GetStandardChamferUsiFromValue(macro.beta, 0, 0, macro.n, Cam.Shape.E);
			face[2].v0Deb = macro.alpha;
			face[2].v2Deb = macro.n;
		}
		else
		{
			face[1].usiFin = GetStandardChamferUsiFromValue(macro.alpha, 0, 0, macro.o, Cam.Shape.E);
			face[1].v0Fin = macro.alpha;
			face[1].v2Fin = macro.o;
			face[2].usiFin = GetStandardChamferUsiFromValue(macro.beta, 0, 0, macro.n, Cam.Shape.E);
			face[2].v0Fin = macro.alpha;
			face[2].v2Fin = macro.n;
		}
	}
	/// <summary>
	/// Draws a slot of width c centred at H - b, with sloped flanks of rise d over run a. A rounded
	/// end is added only when r is in (0, c/2].
	/// </summary>
	internal void DrawGroup1SubType84(CCam Cam)
	{
		if (Cam == null)
			return;
		double d, e, f, g, h, i;
		// With b = 20, c = 10 and d = 5, the values are d = 30, e = 10, i = 25 and f = 15. The
		// flank therefore runs from H - 30 to H - 25 at x = a, and the slot spans H - 25 to H -
		// 15.
		d = (macro.b + (macro.c / 2 + macro.d));
		e = (macro.b - (macro.c / 2 + macro.d));
		i = (macro.b + macro.c / 2);
		f = (macro.b - macro.c / 2);
		// Slope angle of the flank in radians, with h as the same angle in degrees. When a is 0
		// and d is positive, d / a is infinity and g is π/2.
		g = Math.Atan(macro.d / macro.a);
		h = (g) * 180 / Math.PI;
		un_point(ValvoNia.Cad.Cam.Niveau.AME, edge, 0, y, 0, 0, 0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
		un_point(ValvoNia.Cad.Cam.Niveau.AME, edge, 0, y + sgn * (Cam.Shape.H - d), 0, 0, 0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
		un_point(ValvoNia.Cad.Cam.Niveau.AME, edge, macro.a, y + sgn * (Cam.Shape.H - i), 0, 0, 0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
		if (macro.r > 0 && macro.r <= macro.c / 2)
		{
			// Edges 0 and 3 get 90 - h and 270 + h, while edges 1 and 2 get 270 - h and 90 + h.
			// Any other edge value leaves ad and aa holding whatever they held before.
			if (edge == 0)
			{
				ad = 90 - h;
				aa = 270 + h;
			}
			else
			{
				if (edge == 1)
				{
					ad = 270 - h;
					aa = 90 + h;
				}
				else
				{
					if (edge == 2)
					{
						ad = 270 - h;
						aa = 90 + h;
					}
					else
					{
						if (edge == 3)
						{
							ad = 90 - h;
							aa = 270 + h;
						}
					}
				}
			}
			// The comparison is an exact double equality. With d = 0, g is 0, so r = 5 and c = 10
			// give 5 == 5, and a single point at the slot centre carries both values. Otherwise
			// two points joined by a straight segment at x + r are emitted.
			if (Math.Cos(g) * macro.r == macro.c / 2)
			{
				un_point(ValvoNia.Cad.Cam.Niveau.AME, edge, macro.a - Math.Sin(g) * macro.r, y + sgn * ((Cam.Shape.H - i) + Math.Cos(g) * (macro.r)), macro.r, aa, ad, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
			}
			else
			{
				un_point(ValvoNia.Cad.Cam.Niveau.AME, edge, macro.a - Math.Sin(g) * macro.r, y + sgn * ((Cam.Shape.H - i) + Math.Cos(g) * (macro.r)), macro.r, 0, ad, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
				un_point(ValvoNia.Cad.Cam.Niveau.AME, edge, (macro.a - Math.Sin(g) * macro.r) + macro.r, y + sgn * ((Cam.Shape.H - i) + Math.Cos(g) * (macro.r)), 0, 0, 0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
				un_point(ValvoNia.Cad.Cam.Niveau.AME, edge, macro.a - Math.Sin(g) * macro.r + macro.r, y + sgn * ((Cam.Shape.H - f) - Math.Cos(g) * (macro.r)), 0, 0, 0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
				un_point(ValvoNia.Cad.Cam.Niveau.AME, edge, macro.a - Math.Sin(g) * macro.r, y + sgn * ((Cam.Shape.H - f) - Math.Cos(g) * (macro.r)), macro.r, aa, 0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
			}
		}
		un_point(ValvoNia.Cad.Cam.Niveau.AME, edge, macro.a, y + sgn * (Cam.Shape.H - f), 0, 0, 0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
		un_point(ValvoNia.Cad.Cam.Niveau.AME, edge, 0, y + sgn * (Cam.Shape.H - e), 0, 0, 0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
		un_point(ValvoNia.Cad.Cam.Niveau.AME, 3 - edge, 0, y + sgn * Cam.Shape.H, 0, 0, 0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
	}
	/// <summary>
	/// Draws two flange contours, first across AILE_SUP from -B/2 to B/2 and then back across
	/// AILE_INF from B/2 to -B/2.
	/// </summary>
	internal void DrawGroup1SubType90(CCam Cam)
	{
		if (Cam == null)
			return;
		// The chamfer type is taken from macro.alpha truncated to an int, and macro.i is passed
		// alongside it.
		un_point(ValvoNia.Cad.Cam.Niveau.AILE_SUP, edge, macro.g, y + sgn * (-Cam.Shape.B / 2), 0, 0, 0, (ValvoNia.Cad.Cam.Blocs.ContourChamfer)(int)macro.alpha, 0, macro.i, 0, 0);
		// A positive g inserts a step at depth h. When g is 0 or less, the contour goes straight
		// on.
		if (macro.g > 0)
		{
			un_point(ValvoNia.Cad.Cam.Niveau.AILE_SUP, edge, macro.g, y + sgn * (-macro.h), 0, 0, 0, (ValvoNia.Cad.Cam.Blocs.ContourChamfer)(int)macro.alpha, 0, macro.i, 0, 0);
			un_point(ValvoNia.Cad.Cam.Niveau.AILE_SUP, edge, 0, y + sgn * (-macro.h), 0, 0, 0, (ValvoNia.Cad.Cam.Blocs.ContourChamfer)(int)macro.alpha, 0, macro.i, 0, 0);
		}
		if (macro.e > 0)
		{
			un_point(ValvoNia.Cad.Cam.Niveau.AILE_SUP, edge, 0, y + sgn * (macro.f), 0, 0, 0, (ValvoNia.Cad.Cam.Blocs.ContourChamfer)(int)macro.alpha, 0, macro.i, 0, 0);
			un_point(ValvoNia.Cad.Cam.Niveau.AILE_SUP, edge, (macro.e), y + sgn * (macro.f), 0, 0, 0, (ValvoNia.Cad.Cam.Blocs.ContourChamfer)(int)macro.alpha, 0, macro.i, 0, 0);
		}
		// The closing point of each flange is emitted without a chamfer.
		un_point(ValvoNia.Cad.Cam.Niveau.AILE_SUP, 3 - edge, (macro.e), y + sgn * (Cam.Shape.B / 2), 0, 0, 0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
		un_point(ValvoNia.Cad.Cam.Niveau.AILE_INF, edge, macro.a, y + sgn * (Cam.Shape.B / 2), 0, 0, 0, (ValvoNia.Cad.Cam.Blocs.ContourChamfer)(int)macro.alpha, 0, macro.i, 0, 0);
		if (macro.a > 0)
		{
			un_point(ValvoNia.Cad.Cam.Niveau.AILE_INF, edge, macro.a, y + sgn * (macro.b), 0, 0, 0, (ValvoNia.Cad.Cam.Blocs.ContourChamfer)(int)macro.alpha, 0, macro.i, 0, 0);
			un_point(ValvoNia.Cad.Cam.Niveau.AILE_INF, edge, 0, y + sgn * (macro.b), 0, 0, 0, (ValvoNia.Cad.Cam.Blocs.ContourChamfer)(int)macro.alpha, 0, macro.i, 0, 0);
		}
		// A positive c inserts the matching step at -d on the lower flange.
		if (macro.c > 0)
		{
			un_point(ValvoNia.Cad.Cam.Niveau.AILE_INF, edge, 0, y + sgn * (-macro.d), 0, 0, 0, (ValvoNia.Cad.Cam.Blocs.ContourChamfer)(int)macro.alpha, 0, macro.i, 0, 0);
			un_point(ValvoNia.Cad.Cam.Niveau.AILE_INF, edge, (macro.c), y + sgn * (-macro.d), 0, 0, 0, (ValvoNia.Cad.Cam.Blocs.ContourChamfer)(int)macro.alpha, 0, macro.i, 0, 0);
		}
		un_point(ValvoNia.Cad.Cam.Niveau.AILE_INF, 3 - edge, (macro.c), y + sgn * (-Cam.Shape.B / 2), 0, 0, 0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
	}
}
}
