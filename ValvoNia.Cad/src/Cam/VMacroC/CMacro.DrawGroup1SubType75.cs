/*
 * Builds point lists for four related profiles by calling un_point level by level (Niveau.AME,
 * then AILE_SUP, then AILE_INF). Each coordinate comes from Cam.Shape dimensions and macro fields,
 * is placed relative to y, and has its offset multiplied by sgn. On the last point of each level
 * the methods pass 3 - edge instead of edge. After the points, a pair of bInteraction flags is set
 * according to edge. A null Cam returns before any point or flag is set.
 */
using System;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Single;

namespace ValvoNia.Cad.Cam.VMacroC
{
	#region TypeCMacro
	partial class CMacro
	{
		internal void DrawGroup1SubType75(CCam Cam)
		{
			if (Cam == null) return;
			// aK picks the ContourChamfer value: 3 when alpha and a are both nonzero, 1 when only
			// alpha is nonzero, and 0 when alpha is zero, whatever a holds.
			int	aK = 0;
			if (macro.alpha != 0.0 && macro.a != 0.0)
				aK = 3;
			else
				if (macro.alpha != 0.0)
				aK = 1;
			// a1 is stored in a member rather than a local, and all six points share it as their
			// x. With A = 10, a = 4 and alpha = 45 it is 6 * tan(45°) = 6. A negative alpha gives
			// the same value because of Math.Abs, and alpha = 0 gives 0.
			a1 = (Cam.Shape.A - macro.a) * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180.0);
			// Only the first point of each level carries the chamfer kind with its alpha and a
			// values; the closing point of each level omits them.
			un_point(Niveau.AME, edge, a1, y + 0, usi: (ContourChamfer)aK, v0: macro.alpha, v2: macro.a);
			// 3 - edge maps 0 to 3, 3 to 0, 1 to 2 and 2 to 1.
			un_point(Niveau.AME, 3 - edge, a1, y + sgn * Cam.Shape.H);
			un_point(Niveau.AILE_SUP, edge, a1, y + sgn * -Cam.Shape.B, usi: (ContourChamfer)aK, v0: macro.alpha, v2: macro.a);
			un_point(Niveau.AILE_SUP, 3 - edge, a1, y + 0);
			un_point(Niveau.AILE_INF, edge, a1, y + 0, usi: (ContourChamfer)aK, v0: macro.alpha, v2: macro.a);
			un_point(Niveau.AILE_INF, 3 - edge, a1, y + sgn * -Cam.Shape.B);
			// When edge is 0 or 3, interactions 0 and 3 are set. For any other edge, 1 and 2 are
			// set. Flags are only ever set here, never cleared.
			if (edge == 0 || edge == 3)
			{
				bInteraction0 = true;
				bInteraction3 = true;
				return;
			}
			bInteraction1 = true;
			bInteraction2 = true;
		}

		internal void DrawGroup1SubType76(CCam Cam)
		{
			if (Cam == null) return;
			double flg = 0.0;
			double num;
			// flg shifts the x of the two top AME points. When g is at least B / 2 the f branch
			// applies: B = 100, A = 10, g = 60 and f = 20 give 20 * (60 - 50 - 5) / 60 ≈ 1.67.
			// Otherwise the e branch applies: g = 20 and e = 30 give 30 * (50 - 20 - 5) / 80 =
			// 9.375. The result is negative when g lies within A / 2 of B / 2.
			if (macro.g >= Cam.Shape.B / 2)
				flg = macro.f * (macro.g - Cam.Shape.B / 2 - Cam.Shape.A / 2) / macro.g;
			else
				flg = macro.e * (Cam.Shape.B / 2 - macro.g - Cam.Shape.A / 2) / (Cam.Shape.B - macro.g);
			// num uses the same formula with j, i and h in place of g, f and e, and shifts the x
			// of the first two AME points.
			if (macro.j >= Cam.Shape.B / 2)
				num = macro.i * (macro.j - Cam.Shape.B / 2 - Cam.Shape.A / 2) / macro.j;
			else
				num = macro.h * (Cam.Shape.B / 2 - macro.j - Cam.Shape.A / 2) / (Cam.Shape.B - macro.j);
			un_point(Niveau.AME, edge, macro.c + num, y);
			un_point(Niveau.AME, edge, macro.c + num, y + sgn * macro.d);
			un_point(Niveau.AME, edge, 0, y + sgn * macro.d);
			un_point(Niveau.AME, edge, 0, y + sgn * (Cam.Shape.H - macro.b));
			un_point(Niveau.AME, edge, macro.a + flg, y + sgn * (Cam.Shape.H - macro.b));
			un_point(Niveau.AME, 3 - edge, macro.a + flg, y + sgn * Cam.Shape.H);
			// The AILE_SUP points use c with i, j and h, the inputs of num. The AILE_INF points
			// use a with e, g and f, the inputs of flg.
			un_point(Niveau.AILE_SUP, edge, macro.c + macro.i, y + sgn * (-Cam.Shape.B / 2));
			un_point(Niveau.AILE_SUP, edge, macro.c, y + sgn * (-Cam.Shape.B / 2 + macro.j));
			un_point(Niveau.AILE_SUP, 3 - edge, macro.c + macro.h, y + sgn * (Cam.Shape.B / 2));
			un_point(Niveau.AILE_INF, edge, macro.a + macro.e, y + sgn * (Cam.Shape.B / 2));
			un_point(Niveau.AILE_INF, edge, macro.a, y + sgn * (-Cam.Shape.B / 2 + macro.g));
			un_point(Niveau.AILE_INF, 3 - edge, macro.a + macro.f, y + sgn * (-Cam.Shape.B / 2));
			if (edge == 0 || edge == 3)
			{
				bInteraction0 = true;
				bInteraction3 = true;
				return;
			}
			bInteraction1 = true;
			bInteraction2 = true;
		}

		internal void DrawGroup1SubType77(CCam Cam)
		{
			if (Cam == null) return;
			double flg = 0.0;
			double num;
			if (macro.g >= Cam.Shape.B / 2)
				flg = macro.f * (macro.g - Cam.Shape.B / 2 - Cam.Shape.A / 2) / macro.g;
			else
				flg = macro.e * (Cam.Shape.B / 2 - macro.g - Cam.Shape.A / 2) / (Cam.Shape.B - macro.g);
			if (macro.j >= Cam.Shape.B / 2)
				num = macro.i * (macro.j - Cam.Shape.B / 2 - Cam.Shape.A / 2) / macro.j;
			else
				num = macro.h * (Cam.Shape.B / 2 - macro.j - Cam.Shape.A / 2) / (Cam.Shape.B - macro.j);
			un_point(Niveau.AME, edge, macro.c + num, y);
			un_point(Niveau.AME, edge, macro.c + num, y + sgn * macro.d);
			// Compared with DrawGroup1SubType76, the AME list adds three rectangular steps out
			// from x = 0: to k over heights d to d + l, to q over H - o - p to H - o, and to m
			// over H - b - n to H - b. The flange points are unchanged.
			un_point(Niveau.AME, edge, macro.k, y + sgn * macro.d);
			un_point(Niveau.AME, edge, macro.k, y + sgn * (macro.d + macro.l));
			un_point(Niveau.AME, edge, 0, y + sgn * (macro.d + macro.l));
			un_point(Niveau.AME, edge, 0, y + sgn * (Cam.Shape.H - macro.o - macro.p));
			un_point(Niveau.AME, edge, macro.q, y + sgn * (Cam.Shape.H - macro.o - macro.p));
			un_point(Niveau.AME, edge, macro.q, y + sgn * (Cam.Shape.H - macro.o));
			un_point(Niveau.AME, edge, 0, y + sgn * (Cam.Shape.H - macro.o));
			un_point(Niveau.AME, edge, 0, y + sgn * (Cam.Shape.H - macro.b - macro.n));
			un_point(Niveau.AME, edge, macro.m, y + sgn * (Cam.Shape.H - macro.b - macro.n));
			un_point(Niveau.AME, edge, macro.m, y + sgn * (Cam.Shape.H - macro.b));
			un_point(Niveau.AME, edge, macro.a + flg, y + sgn * (Cam.Shape.H - macro.b));
			un_point(Niveau.AME, 3 - edge, macro.a + flg, y + sgn * Cam.Shape.H);
			un_point(Niveau.AILE_SUP, edge, macro.c + macro.i, y + sgn * (-Cam.Shape.B / 2));
			un_point(Niveau.AILE_SUP, edge, macro.c, y + sgn * (-Cam.Shape.B / 2 + macro.j));
			un_point(Niveau.AILE_SUP, 3 - edge, macro.c + macro.h, y + sgn * (Cam.Shape.B / 2));
			un_point(Niveau.AILE_INF, edge, macro.a + macro.e, y + sgn * (Cam.Shape.B / 2));
			un_point(Niveau.AILE_INF, edge, macro.a, y + sgn * (-Cam.Shape.B / 2 + macro.g));
			un_point(Niveau.AILE_INF, 3 - edge, macro.a + macro.f, y + sgn * (-Cam.Shape.B / 2));
			if (edge == 0 || edge == 3)
			{
				bInteraction0 = true;
				bInteraction3 = true;
				return;
			}
			bInteraction1 = true;
			bInteraction2 = true;
		}

		internal void DrawGroup1SubType78(CCam Cam)
		{
			if (Cam == null) return;
			double flg = 0.0;
			double num;
			if (macro.g >= Cam.Shape.B / 2)
				flg = macro.f * (macro.g - Cam.Shape.B / 2 - Cam.Shape.A / 2) / macro.g;
			else
				flg = macro.e * (Cam.Shape.B / 2 - macro.g - Cam.Shape.A / 2) / (Cam.Shape.B - macro.g);
			if (macro.j >= Cam.Shape.B / 2)
				num = macro.i * (macro.j - Cam.Shape.B / 2 - Cam.Shape.A / 2) / macro.j;
			else
				num = macro.h * (Cam.Shape.B / 2 - macro.j - Cam.Shape.A / 2) / (Cam.Shape.B - macro.j);
			un_point(Niveau.AME, edge, macro.c + num, y);
			un_point(Niveau.AME, edge, macro.c + num, y + sgn * macro.d);
			un_point(Niveau.AME, edge, macro.k, y + sgn * macro.d);
			un_point(Niveau.AME, edge, macro.k, y + sgn * (macro.d + macro.l));
			// Unlike DrawGroup1SubType77, the k step continues along height d + l to x = r. The
			// next point then reaches x = 0 at height d + l + q, so x and height change together.
			un_point(Niveau.AME, edge, macro.r, y + sgn * (macro.d + macro.l));
			un_point(Niveau.AME, edge, 0, y + sgn * (macro.d + macro.l + macro.q));
			// Likewise, x = 0 at height H - b - n - p is followed by x = o at H - b - n, with both
			// coordinates changing at once. The m step comes after that.
			un_point(Niveau.AME, edge, 0, y + sgn * (Cam.Shape.H - macro.b - macro.n - macro.p));
			un_point(Niveau.AME, edge, macro.o, y + sgn * (Cam.Shape.H - macro.b - macro.n));
			un_point(Niveau.AME, edge, macro.m, y + sgn * (Cam.Shape.H - macro.b - macro.n));
			un_point(Niveau.AME, edge, macro.m, y + sgn * (Cam.Shape.H - macro.b));
			un_point(Niveau.AME, edge, macro.a + flg, y + sgn * (Cam.Shape.H - macro.b));
			un_point(Niveau.AME, 3 - edge, macro.a + flg, y + sgn * Cam.Shape.H);
			un_point(Niveau.AILE_SUP, edge, macro.c + macro.i, y + sgn * (-Cam.Shape.B / 2));
			un_point(Niveau.AILE_SUP, edge, macro.c, y + sgn * (-Cam.Shape.B / 2 + macro.j));
			un_point(Niveau.AILE_SUP, 3 - edge, macro.c + macro.h, y + sgn * (Cam.Shape.B / 2));
			un_point(Niveau.AILE_INF, edge, macro.a + macro.e, y + sgn * (Cam.Shape.B / 2));
			un_point(Niveau.AILE_INF, edge, macro.a, y + sgn * (-Cam.Shape.B / 2 + macro.g));
			un_point(Niveau.AILE_INF, 3 - edge, macro.a + macro.f, y + sgn * (-Cam.Shape.B / 2));
			if (edge == 0 || edge == 3)
			{
				bInteraction0 = true;
				bInteraction3 = true;
				return;
			}
			bInteraction1 = true;
			bInteraction2 = true;
		}
	#endregion TypeCMacro
	}
}
