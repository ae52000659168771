/*
 * Traces the outlines of two macro subtypes as ordered sequences of un_point calls, one per
 * vertex, and then records the chamfer parameters of both sides on face[1] and face[2]. Both
 * methods take only the cam and read everything else from instance state. edge selects the arc
 * angles and whether the start (Deb) or end (Fin) face fields are written. y and sgn give the base
 * ordinate and the direction in which offsets are added. The calls run in contour order from the
 * row at y to the row at H, so reordering them changes the vertex sequence handed to un_point.
 */
using System;
using ValvoNia.Base;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;

namespace ValvoNia.Cad.Cam.VMacroC
{
	internal partial class CMacro
	{
		/// <summary>
		/// Walks the profile from ordinate y to y + sgn * Cam.Shape.H, with x measured from zero. A
		/// null cam draws nothing and leaves face untouched.
		/// </summary>
		internal void DrawGroup1SubType62(CCam Cam)
		{
			if (Cam == null)
			{
				return;
			}
			// Each chamfer offset turns a degree angle into a run. With E = 20, j = 5, k = 5 and l
			// = 45, this x is (20 - 5 - 5) * tan(45°) = 10. Math.Abs gives a negative angle the
			// same offset as a positive one.
			un_point(Niveau.AME, edge, (Cam.Shape.E - macro.j - macro.k) * Math.Tan(Math.Abs(macro.l) * Math.PI / 180.0), y, 0.0, 0.0, 0.0, ContourChamfer.None);
			// These two points at x = 0 bound the straight stretch between the chamfer legs k and
			// j. When k is zero they share the same ordinate.
			un_point(Niveau.AME, edge, 0.0, y + sgn * (Cam.Shape.E - macro.j - macro.k), 0.0, 0.0, 0.0, ContourChamfer.None);
			un_point(Niveau.AME, edge, 0.0, y + sgn * (Cam.Shape.E - macro.j), 0.0, 0.0, 0.0, ContourChamfer.None);
			un_point(Niveau.AME, edge, macro.j * Math.Tan(Math.Abs(macro.m) * Math.PI / 180.0), y + sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ContourChamfer.None);
			un_point(Niveau.AME, edge, macro.c + macro.d, y + sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ContourChamfer.None);
			// A positive s rounds this corner. The single corner point is replaced by the point
			// before the arc, an arc point that carries s and two angles, and the point after it.
			// The arc point lies s away from each neighbour. Zero or negative s leaves a sharp
			// corner at (c + d, e).
			if (macro.s > 0.0)
			{
				un_point(Niveau.AME, edge, macro.c + macro.d, y + sgn * (macro.e - macro.s), 0.0, 0.0, 0.0, ContourChamfer.None);
				// The two angles depend only on whether edge is 0. They are 270 and 0 for edge 0,
				// and 180 and 270 for any other edge.
				un_point(Niveau.AME, edge, macro.c + macro.d - macro.s, y + sgn * (macro.e - macro.s), macro.s, (edge == 0) ? 270 : 180, (edge == 0) ? 0 : 270, ContourChamfer.None);
				un_point(Niveau.AME, edge, macro.c + macro.d - macro.s, y + sgn * macro.e, 0.0, 0.0, 0.0, ContourChamfer.None);
			}
			else
			{
				un_point(Niveau.AME, edge, macro.c + macro.d, y + sgn * macro.e, 0.0, 0.0, 0.0, ContourChamfer.None);
			}
			un_point(Niveau.AME, edge, macro.c, y + sgn * macro.e, 0.0, 0.0, 0.0, ContourChamfer.None);
			un_point(Niveau.AME, edge, macro.c, y + sgn * (Cam.Shape.H - macro.b), 0.0, 0.0, 0.0, ContourChamfer.None);
			// The corner at (c + a, H - b) is rounded the same way with radius r. Its arc angles
			// are 0 and 90 for edge 0, and 90 and 180 otherwise.
			if (macro.r > 0.0)
			{
				un_point(Niveau.AME, edge, macro.c + macro.a - macro.r, y + sgn * (Cam.Shape.H - macro.b), 0.0, 0.0, 0.0, ContourChamfer.None);
				un_point(Niveau.AME, edge, macro.c + macro.a - macro.r, y + sgn * (Cam.Shape.H - macro.b + macro.r), macro.r, (edge == 0) ? 0 : 90, (edge == 0) ? 90 : 180, ContourChamfer.None);
				un_point(Niveau.AME, edge, macro.c + macro.a, y + sgn * (Cam.Shape.H - macro.b + macro.r), 0.0, 0.0, 0.0, ContourChamfer.None);
			}
			else
			{
				un_point(Niveau.AME, edge, macro.c + macro.a, y + sgn * (Cam.Shape.H - macro.b), 0.0, 0.0, 0.0, ContourChamfer.None);
			}
			un_point(Niveau.AME, edge, macro.c + macro.a, y + sgn * (Cam.Shape.H - Cam.Shape.E), 0.0, 0.0, 0.0, ContourChamfer.None);
			// The second chamfer mirrors the first on the far side. It uses legs f and g with
			// angles i and h, measured from H - E toward H.
			un_point(Niveau.AME, edge, macro.f * Math.Tan(Math.Abs(macro.i) * Math.PI / 180.0), y + sgn * (Cam.Shape.H - Cam.Shape.E), 0.0, 0.0, 0.0, ContourChamfer.None);
			un_point(Niveau.AME, edge, 0.0, y + sgn * (Cam.Shape.H - Cam.Shape.E + macro.f), 0.0, 0.0, 0.0, ContourChamfer.None);
			un_point(Niveau.AME, edge, 0.0, y + sgn * (Cam.Shape.H - Cam.Shape.E + macro.f + macro.g), 0.0, 0.0, 0.0, ContourChamfer.None);
			// Only this last point passes 3 - edge instead of edge, so edge 0 becomes 3, 3 becomes
			// 0 and 1 becomes 2.
			un_point(Niveau.AME, 3 - edge, (Cam.Shape.E - macro.f - macro.g) * Math.Tan(Math.Abs(macro.h) * Math.PI / 180.0), y + sgn * Cam.Shape.H, 0.0, 0.0, 0.0, ContourChamfer.None);
			// Edges 0 and 3 fill the start fields of both faces and return early. Every other edge
			// value falls through and fills the end fields. face[1] takes the chamfer near y
			// (angles l and m, legs j and k) and face[2] the one near H (angles h and i, legs f
			// and g).
			if (edge == 0 || edge == 3)
			{
				face[1].usiDeb = GetStandardChamferUsiFromValue(macro.l, macro.m, macro.j, macro.k, Cam.Shape.E);
				face[1].v0Deb = macro.l;
				face[1].v1Deb = macro.m;
				face[1].v2Deb = macro.k;
				face[1].v3Deb = macro.j;
				face[2].usiDeb = GetStandardChamferUsiFromValue(macro.h, macro.i, macro.f, macro.g, Cam.Shape.E);
				face[2].v0Deb = macro.h;
				face[2].v1Deb = macro.i;
				face[2].v2Deb = macro.g;
				face[2].v3Deb = macro.f;
				return;
			}
			// These are the same assignments as the start branch, written to the end fields, so a
			// change to one branch needs the matching change here.
			face[1].usiFin = GetStandardChamferUsiFromValue(macro.l, macro.m, macro.j, macro.k, Cam.Shape.E);
			face[1].v0Fin = macro.l;
			face[1].v1Fin = macro.m;
			face[1].v2Fin = macro.k;
			face[1].v3Fin = macro.j;
			face[2].usiFin = GetStandardChamferUsiFromValue(macro.h, macro.i, macro.f, macro.g, Cam.Shape.E);
			face[2].v0Fin = macro.h;
			face[2].v1Fin = macro.i;
			face[2].v2Fin = macro.g;
			face[2].v3Fin = macro.f;
		}

		/// <summary>
		/// Draws the same kind of outline as DrawGroup1SubType62, but shifts the near chamfer in x
		/// by n and the far one by m. The coordinate form is chosen from categ. If categ matches
		/// neither jm.fwd result, nothing is drawn and no face field is set.
		/// </summary>
		internal void DrawGroup1SubType63(CCam Cam)
		{
			if (Cam == null)
			{
				return;
			}
			// This branch places every ordinate relative to y and applies each offset in the sgn
			// direction.
			if (categ == jm.fwd(88321))
			{
				// With n = 2, E = 20, j = 5, i = 5 and k = 45, the first x is 2 + 10 * tan(45°) =
				// 12.
				un_point(Niveau.AME, edge, macro.n + (Cam.Shape.E - macro.j - macro.i) * Math.Tan(Math.Abs(macro.k) * Math.PI / 180.0), y, 0.0, 0.0, 0.0, ContourChamfer.None);
				un_point(Niveau.AME, edge, macro.n, y + sgn * (Cam.Shape.E - macro.j - macro.i), 0.0, 0.0, 0.0, ContourChamfer.None);
				un_point(Niveau.AME, edge, macro.n, y + sgn * (Cam.Shape.E - macro.i), 0.0, 0.0, 0.0, ContourChamfer.None);
				un_point(Niveau.AME, edge, macro.n + macro.i * Math.Tan(Math.Abs(macro.l) * Math.PI / 180.0), y + sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ContourChamfer.None);
				un_point(Niveau.AME, edge, macro.c, y + sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ContourChamfer.None);
				if (macro.s > 0.0)
				{
					un_point(Niveau.AME, edge, macro.c, y + sgn * (macro.d - macro.s), 0.0, 0.0, 0.0, ContourChamfer.None);
					un_point(Niveau.AME, edge, macro.c - macro.s, y + sgn * (macro.d - macro.s), macro.s, (edge == 0) ? 270 : 180, (edge == 0) ? 0 : 270, ContourChamfer.None);
					un_point(Niveau.AME, edge, macro.c - macro.s, y + sgn * macro.d, 0.0, 0.0, 0.0, ContourChamfer.None);
				}
				else
				{
					un_point(Niveau.AME, edge, macro.c, y + sgn * macro.d, 0.0, 0.0, 0.0, ContourChamfer.None);
				}
				// Unlike subtype 62, the contour returns to x = 0 after the s corner. The later
				// points therefore carry no c offset, and the r corner sits at x = a.
				un_point(Niveau.AME, edge, 0.0, y + sgn * macro.d, 0.0, 0.0, 0.0, ContourChamfer.None);
				un_point(Niveau.AME, edge, 0.0, y + sgn * (Cam.Shape.H - macro.b), 0.0, 0.0, 0.0, ContourChamfer.None);
				if (macro.r > 0.0)
				{
					un_point(Niveau.AME, edge, macro.a - macro.r, y + sgn * (Cam.Shape.H - macro.b), 0.0, 0.0, 0.0, ContourChamfer.None);
					un_point(Niveau.AME, edge, macro.a - macro.r, y + sgn * (Cam.Shape.H - macro.b + macro.r), macro.r, (edge == 0) ? 0 : 90, (edge == 0) ? 90 : 180, ContourChamfer.None);
					un_point(Niveau.AME, edge, macro.a, y + sgn * (Cam.Shape.H - macro.b + macro.r), 0.0, 0.0, 0.0, ContourChamfer.None);
				}
				else
				{
					un_point(Niveau.AME, edge, macro.a, y + sgn * (Cam.Shape.H - macro.b), 0.0, 0.0, 0.0, ContourChamfer.None);
				}
				un_point(Niveau.AME, edge, macro.a, y + sgn * (Cam.Shape.H - Cam.Shape.E), 0.0, 0.0, 0.0, ContourChamfer.None);
				un_point(Niveau.AME, edge, macro.m + macro.e * Math.Tan(Math.Abs(macro.h) * Math.PI / 180.0), y + sgn * (Cam.Shape.H - Cam.Shape.E), 0.0, 0.0, 0.0, ContourChamfer.None);
				un_point(Niveau.AME, edge, macro.m, y + sgn * (Cam.Shape.H - Cam.Shape.E + macro.e), 0.0, 0.0, 0.0, ContourChamfer.None);
				un_point(Niveau.AME, edge, macro.m, y + sgn * (Cam.Shape.H - Cam.Shape.E + macro.f + macro.e), 0.0, 0.0, 0.0, ContourChamfer.None);
				// As in subtype 62, only the final point uses 3 - edge.
				un_point(Niveau.AME, 3 - edge, macro.m + (Cam.Shape.E - macro.f - macro.e) * Math.Tan(Math.Abs(macro.g) * Math.PI / 180.0), y + sgn * Cam.Shape.H, 0.0, 0.0, 0.0, ContourChamfer.None);
				// Angles k and l with legs i and j go to face[1], and angles g and h with legs e
				// and f go to face[2]. Edges 0 and 3 write the start fields and return.
				if (edge == 0 || edge == 3)
				{
					face[1].usiDeb = GetStandardChamferUsiFromValue(macro.k, macro.l, macro.i, macro.j, Cam.Shape.E);
					face[1].v0Deb = macro.k;
					face[1].v1Deb = macro.l;
					face[1].v2Deb = macro.j;
					face[1].v3Deb = macro.i;
					face[2].usiDeb = GetStandardChamferUsiFromValue(macro.g, macro.h, macro.e, macro.f, Cam.Shape.E);
					face[2].v0Deb = macro.g;
					face[2].v1Deb = macro.h;
					face[2].v2Deb = macro.f;
					face[2].v3Deb = macro.e;
					return;
				}
				face[1].usiFin = GetStandardChamferUsiFromValue(macro.k, macro.l, macro.i, macro.j, Cam.Shape.E);
				face[1].v0Fin = macro.k;
				face[1].v1Fin = macro.l;
				face[1].v2Fin = macro.j;
				face[1].v3Fin = macro.i;
				face[2].usiFin = GetStandardChamferUsiFromValue(macro.g, macro.h, macro.e, macro.f, Cam.Shape.E);
				face[2].v0Fin = macro.g;
				face[2].v1Fin = macro.h;
				face[2].v2Fin = macro.f;
				face[2].v3Fin = macro.e;
				return;
			}
			// This branch uses absolute ordinates from 0 to H and ignores both y and sgn.
			if (categ == jm.fwd(88323))
			{
				un_point(Niveau.AME, edge, macro.n + (Cam.Shape.E - macro.j - macro.i) * Math.Tan(Math.Abs(macro.k) * Math.PI / 180.0), 0.0, 0.0, 0.0, 0.0, ContourChamfer.None);
				un_point(Niveau.AME, edge, macro.n, Cam.Shape.E - macro.j - macro.i, 0.0, 0.0, 0.0, ContourChamfer.None);
				un_point(Niveau.AME, edge, macro.n, Cam.Shape.E - macro.i, 0.0, 0.0, 0.0, ContourChamfer.None);
				un_point(Niveau.AME, edge, macro.n + macro.i * Math.Tan(Math.Abs(macro.l) * Math.PI / 180.0), Cam.Shape.E, 0.0, 0.0, 0.0, ContourChamfer.None);
				un_point(Niveau.AME, edge, macro.c, Cam.Shape.E, 0.0, 0.0, 0.0, ContourChamfer.None);
				if (macro.s > 0.0)
				{
					un_point(Niveau.AME, edge, macro.c, macro.d - macro.s, 0.0, 0.0, 0.0, ContourChamfer.None);
					// Here the arc angles test edge == 3 rather than edge == 0. They are 270 and 0
					// for edge 3, and 180 and 270 otherwise.
					un_point(Niveau.AME, edge, macro.c - macro.s, macro.d - macro.s, macro.s, (edge == 3) ? 270 : 180, (edge == 3) ? 0 : 270, ContourChamfer.None);
					un_point(Niveau.AME, edge, macro.c - macro.s, macro.d, 0.0, 0.0, 0.0, ContourChamfer.None);
				}
				else
				{
					un_point(Niveau.AME, edge, macro.c, macro.d, 0.0, 0.0, 0.0, ContourChamfer.None);
				}
				un_point(Niveau.AME, edge, 0.0, macro.d, 0.0, 0.0, 0.0, ContourChamfer.None);
				un_point(Niveau.AME, edge, 0.0, Cam.Shape.H - macro.b, 0.0, 0.0, 0.0, ContourChamfer.None);
				if (macro.r > 0.0)
				{
					un_point(Niveau.AME, edge, macro.a - macro.r, Cam.Shape.H - macro.b, 0.0, 0.0, 0.0, ContourChamfer.None);
					// The r corner uses the same edge == 3 test, giving 0 and 90 for edge 3, and
					// 90 and 180 otherwise.
					un_point(Niveau.AME, edge, macro.a - macro.r, Cam.Shape.H - macro.b + macro.r, macro.r, (edge == 3) ? 0 : 90, (edge == 3) ? 90 : 180, ContourChamfer.None);
					un_point(Niveau.AME, edge, macro.a, Cam.Shape.H - macro.b + macro.r, 0.0, 0.0, 0.0, ContourChamfer.None);
				}
				else
				{
					un_point(Niveau.AME, edge, macro.a, Cam.Shape.H - macro.b, 0.0, 0.0, 0.0, ContourChamfer.None);
				}
				un_point(Niveau.AME, edge, macro.a, Cam.Shape.H - Cam.Shape.E, 0.0, 0.0, 0.0, ContourChamfer.None);
				un_point(Niveau.AME, edge, macro.m + macro.e * Math.Tan(Math.Abs(macro.h) * Math.PI / 180.0), Cam.Shape.H - Cam.Shape.E, 0.0, 0.0, 0.0, ContourChamfer.None);
				un_point(Niveau.AME, edge, macro.m, Cam.Shape.H - Cam.Shape.E + macro.e, 0.0, 0.0, 0.0, ContourChamfer.None);
				un_point(Niveau.AME, edge, macro.m, Cam.Shape.H - Cam.Shape.E + macro.f + macro.e, 0.0, 0.0, 0.0, ContourChamfer.None);
				un_point(Niveau.AME, 3 - edge, macro.m + (Cam.Shape.E - macro.f - macro.e) * Math.Tan(Math.Abs(macro.g) * Math.PI / 180.0), Cam.Shape.H, 0.0, 0.0, 0.0, ContourChamfer.None);
				// The face assignments match the first branch exactly; only the outline
				// coordinates differ.
				if (edge == 0 || edge == 3)
				{
					face[1].usiDeb = GetStandardChamferUsiFromValue(macro.k, macro.l, macro.i, macro.j, Cam.Shape.E);
					face[1].v0Deb = macro.k;
					face[1].v1Deb = macro.l;
					face[1].v2Deb = macro.j;
					face[1].v3Deb = macro.i;
					face[2].usiDeb = GetStandardChamferUsiFromValue(macro.g, macro.h, macro.e, macro.f, Cam.Shape.E);
					face[2].v0Deb = macro.g;
					face[2].v1Deb = macro.h;
					face[2].v2Deb = macro.f;
					face[2].v3Deb = macro.e;
					return;
				}
				// Edges other than 0 and 3 write the end fields. This is the method's last step,
				// so no return follows.
				face[1].usiFin = GetStandardChamferUsiFromValue(macro.k, macro.l, macro.i, macro.j, Cam.Shape.E);
				face[1].v0Fin = macro.k;
				face[1].v1Fin = macro.l;
				face[1].v2Fin = macro.j;
				face[1].v3Fin = macro.i;
				face[2].usiFin = GetStandardChamferUsiFromValue(macro.g, macro.h, macro.e, macro.f, Cam.Shape.E);
				face[2].v0Fin = macro.g;
				face[2].v1Fin = macro.h;
				face[2].v2Fin = macro.f;
				face[2].v3Fin = macro.e;
			}
		}
	}
}
