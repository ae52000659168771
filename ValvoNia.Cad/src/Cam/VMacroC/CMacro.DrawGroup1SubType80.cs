/*
 * Builds the two-sided outline of a notched section as a chain of contour points on the Niveau.AME
 * level. Each point goes through un_point for the current edge, with the shared y and sgn fields
 * placing it and setting its direction. The points follow a fixed order: a bevelled lower end, an
 * optional rounded corner, a straight run at x = 0 (SubType80) or at q/p (SubType81), a mirrored
 * upper corner, and a bevelled upper end. The final point is sent to the opposite edge index (3 -
 * edge). Afterwards the chamfer settings of the macro are stored on face[1] and face[2] as start
 * or end values, depending on the edge. SubType81 also shifts every x by a beta-dependent offset,
 * and when beta is non-zero it emits points on the AILE_SUP and AILE_INF levels instead.
 */
using System;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Macro;


namespace ValvoNia.Cad.Cam.VMacroC
{
	internal partial class CMacro
	{
		/// <summary>
		/// Emits the SubType80 outline for the current edge and then records the chamfer values on
		/// the faces. The points must be emitted in this order, because each un_point call
		/// continues the chain from the previous point.
		/// </summary>
		internal void DrawGroup1SubType80(CCam Cam)
		{
			// With no cam there are no Shape dimensions, so nothing is drawn and no face record is
			// touched.
			if (Cam == null)
			{
				return;
			}
			// Each angle is given in degrees and converted to radians. Math.Abs makes a bevel
			// always lean the same way whatever the sign of the angle. For example, with E = 20, m
			// = 3, l = 2 and n = 45, the x shift is 15 * tan 45° = 15.
			un_point(Niveau.AME, edge, macro.i - macro.j + (Cam.Shape.E - macro.m - macro.l) * Math.Tan(Math.Abs(macro.n) * Math.PI / 180.0), y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			un_point(Niveau.AME, edge, macro.i - macro.j, y + sgn * (Cam.Shape.E - macro.m - macro.l), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			un_point(Niveau.AME, edge, macro.i - macro.j, y + sgn * (Cam.Shape.E - macro.m), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			un_point(Niveau.AME, edge, macro.i - macro.j + macro.m * Math.Tan(Math.Abs(macro.o) * Math.PI / 180.0), y + sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			// An extra point is emitted only for a non-zero k, so a zero k adds no degenerate
			// segment.
			if (macro.k != 0.0)
			{
				un_point(Niveau.AME, edge, macro.i - macro.j + macro.k, y + sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			}
			// The rounded corner needs a positive r; otherwise the chain runs straight to the x =
			// 0 segment. The quadratic b·t² + (j - r - k)·t + (2r - b) = 0 is solved for t, the
			// tangent of half the arc angle.
			if (macro.r > 0.0)
			{
				double garlavelA = macro.b;
				double garlavelB = macro.j - macro.r - macro.k;
				double garlavelC = 2.0 * macro.r - macro.b;
				double discriminant = garlavelB * garlavelB - 4.0 * garlavelA * garlavelC;
				double root = (-garlavelB + Math.Sqrt(Math.Abs(discriminant))) / (2.0 * garlavelA);
				double absRoot = Math.Abs(root);
				// Because t = tan(angle/2), angle = 2·atan(|t|) always lies in [0, π). Worked
				// example: b = 2, j = 10, r = 5, k = 0 gives B = 5 and C = 8, and |disc| = 39.
				// Then t = (−5 + 6.245)/4 = 0.311, so the angle is about 0.603 rad, and arcX = i −
				// 5 + 5·sin(0.603) ≈ i − 2.16.
				double angle = 2.0 * Math.Atan(absRoot);
				double arcX = macro.i - macro.r + macro.r * Math.Sin(angle);
				double arcY = y + sgn * (Cam.Shape.E + macro.b - macro.r - macro.r * Math.Cos(angle));
				// The check compares arcY with Cam.Shape.E alone, without y. When the two are
				// within 0.01, arcY is set to exactly Cam.Shape.E.
				if (Math.Abs(arcY - Cam.Shape.E) < 0.01)
				{
					arcY = Cam.Shape.E;
				}
				// This branch runs when the arc centre x (i − r) is not effectively zero. The else
				// branch handles a centre at x = 0 with fixed quarter-turn values.
				if (Math.Abs(macro.i - macro.r) > 0.0001)
				{
					switch (edge)
					{
					case 0:
					case 3:
						// If A is the result of Angle_2_Points, edges 0 and 3 get aa = 180 − A (A
						// mirrored), while edges 1 and 2 get ad = A unchanged. The other value is
						// fixed at 270.
						ad = 270.0;
						aa = 90.0 + (90.0 - Angle_2_Points(macro.i - macro.r, y + sgn * (macro.b + Cam.Shape.E - macro.r), arcX, arcY));
						break;
					case 1:
					case 2:
						aa = 270.0;
						ad = 90.0 - (90.0 - Angle_2_Points(macro.i - macro.r, y + sgn * (macro.b + Cam.Shape.E - macro.r), arcX, arcY));
						break;
					}
					un_point(Niveau.AME, edge, arcX, arcY, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
					un_point(Niveau.AME, edge, macro.i - macro.r, y + sgn * (macro.b + Cam.Shape.E - macro.r), macro.r, ad, aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
					un_point(Niveau.AME, edge, macro.i - macro.r, y + sgn * (Cam.Shape.E + macro.b), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				}
				else
				{
					switch (edge)
					{
					case 0:
					case 3:
						ad = 270.0;
						aa = 0.0;
						break;
					case 1:
					case 2:
						aa = 270.0;
						ad = 180.0;
						break;
					}
					// In this branch the first point uses (r, E) directly, without the y and sgn
					// placement used by the other points.
					un_point(Niveau.AME, edge, macro.r, Cam.Shape.E, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
					un_point(Niveau.AME, edge, macro.i - macro.r, y + sgn * Cam.Shape.E, macro.r, ad, aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
					un_point(Niveau.AME, edge, macro.i - macro.r, y + sgn * (Cam.Shape.E + macro.r), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				}
			}
			// This is the straight run at x = 0, from E + b up to H − b − E. It is emitted whether
			// or not a corner was drawn.
			un_point(Niveau.AME, edge, 0.0, y + sgn * (Cam.Shape.E + macro.b), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			un_point(Niveau.AME, edge, 0.0, y + sgn * (Cam.Shape.H - macro.b - Cam.Shape.E), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			// This corner mirrors the lower one, using a, c and d in place of i, j and k. It goes
			// through the same quadratic and the same half-angle step.
			if (macro.r > 0.0)
			{
				double garlavelA = macro.b;
				double garlavelB = macro.c - macro.r - macro.d;
				double garlavelC = 2.0 * macro.r - macro.b;
				double discriminant = garlavelB * garlavelB - 4.0 * garlavelA * garlavelC;
				double root = (-garlavelB + Math.Sqrt(Math.Abs(discriminant))) / (2.0 * garlavelA);
				double absRoot = Math.Abs(root);
				double angle = 2.0 * Math.Atan(absRoot);
				x1 = macro.a - macro.r + macro.r * Math.Sin(angle);
				// The sign of the cosine term is positive here, the reverse of the lower corner,
				// so the arc end lies on the other side of the centre.
				double arcEndY = y + sgn * (Cam.Shape.H - macro.b - Cam.Shape.E + macro.r + macro.r * Math.Cos(angle));
				// The check compares with H − E without y. When the value is within 0.01, it is
				// set to exactly H − E.
				if (Math.Abs(arcEndY - Cam.Shape.H + Cam.Shape.E) < 0.01)
				{
					arcEndY = Cam.Shape.H - Cam.Shape.E;
				}
				if (Math.Abs(macro.a - macro.r) > 0.0001)
				{
					switch (edge)
					{
					case 0:
					case 3:
						aa = 90.0;
						// Here ad = 540 − A for edges 0 and 3, and aa = A for edges 1 and 2. The
						// other value is fixed at 90.
						ad = 270.0 + (270.0 - Angle_2_Points(macro.a - macro.r, y + sgn * (Cam.Shape.H - macro.b - Cam.Shape.E + macro.r), x1, arcEndY));
						break;
					case 1:
					case 2:
						ad = 90.0;
						aa = 270.0 - (270.0 - Angle_2_Points(macro.a - macro.r, y + sgn * (Cam.Shape.H - macro.b - Cam.Shape.E + macro.r), x1, arcEndY));
						break;
					}
					un_point(Niveau.AME, edge, macro.a - macro.r, y + sgn * (Cam.Shape.H - macro.b - Cam.Shape.E), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
					un_point(Niveau.AME, edge, macro.a - macro.r, y + sgn * (Cam.Shape.H - macro.b - Cam.Shape.E + macro.r), macro.r, ad, aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
					un_point(Niveau.AME, edge, x1, arcEndY, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				}
				else
				{
					switch (edge)
					{
					case 0:
					case 3:
						aa = 90.0;
						ad = 360.0;
						break;
					case 1:
					case 2:
						aa = 180.0;
						ad = 90.0;
						break;
					}
					un_point(Niveau.AME, edge, macro.a - macro.r, y + sgn * (Cam.Shape.H - macro.r - Cam.Shape.E), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
					un_point(Niveau.AME, edge, macro.a - macro.r, y + sgn * (Cam.Shape.H - Cam.Shape.E), macro.r, ad, aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
					// Like the lower x = 0 branch, this last point uses absolute coordinates, with
					// no y or sgn.
					un_point(Niveau.AME, edge, macro.r, Cam.Shape.H - Cam.Shape.E, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				}
			}
			// A point is emitted at a − c + d only when d is non-zero.
			if (macro.d != 0.0)
			{
				un_point(Niveau.AME, edge, macro.a - macro.c + macro.d, y + sgn * (Cam.Shape.H - Cam.Shape.E), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			}
			un_point(Niveau.AME, edge, macro.a - macro.c + macro.f * Math.Tan(Math.Abs(macro.h) * Math.PI / 180.0), y + sgn * (Cam.Shape.H - Cam.Shape.E), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			un_point(Niveau.AME, edge, macro.a - macro.c, y + sgn * (Cam.Shape.H - Cam.Shape.E + macro.f), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			un_point(Niveau.AME, edge, macro.a - macro.c, y + sgn * (Cam.Shape.H - Cam.Shape.E + macro.f + macro.e), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			// Passing 3 − edge sends this closing point to the opposite edge index: 0 becomes 3, 1
			// becomes 2, and so on.
			un_point(Niveau.AME, 3 - edge, macro.a - macro.c + (Cam.Shape.E - macro.e - macro.f) * Math.Tan(Math.Abs(macro.g) * Math.PI / 180.0), y + sgn * Cam.Shape.H, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			// Edges 0 and 3 fill the start (Deb) fields. Note that v2 receives l and v3 receives
			// m, the reverse of the order passed to GetStandardChamferUsiFromValue.
			if (edge == 0 || edge == 3)
			{
				face[1].usiDeb = GetStandardChamferUsiFromValue(macro.n, macro.o, macro.m, macro.l, Cam.Shape.E);
				face[1].v0Deb = macro.n;
				face[1].v1Deb = macro.o;
				face[1].v2Deb = macro.l;
				face[1].v3Deb = macro.m;
				face[2].usiDeb = GetStandardChamferUsiFromValue(macro.g, macro.h, macro.f, macro.e, Cam.Shape.E);
				face[2].v0Deb = macro.g;
				face[2].v1Deb = macro.h;
				face[2].v2Deb = macro.e;
				face[2].v3Deb = macro.f;
			}
			else
			{
				// For edges 1 and 2 the end (Fin) fields are filled, and the face indices are
				// swapped: the n/o/m/l set goes to face[2] and the g/h/f/e set goes to face[1].
				face[2].usiFin = GetStandardChamferUsiFromValue(macro.n, macro.o, macro.m, macro.l, Cam.Shape.E);
				face[2].v0Fin = macro.n;
				face[2].v1Fin = macro.o;
				face[2].v2Fin = macro.l;
				face[2].v3Fin = macro.m;
				face[1].usiFin = GetStandardChamferUsiFromValue(macro.g, macro.h, macro.f, macro.e, Cam.Shape.E);
				face[1].v0Fin = macro.g;
				face[1].v1Fin = macro.h;
				face[1].v2Fin = macro.e;
				face[1].v3Fin = macro.f;
			}
		}

		/// <summary>
		/// Emits the same kind of outline as SubType80, but the straight run is placed at q and p
		/// with an alpha chamfer, and every x is shifted by a beta-dependent offset. A non-zero
		/// beta adds points on the AILE levels and skips the face records.
		/// </summary>
		internal void DrawGroup1SubType81(CCam Cam)
		{
			if (Cam == null)
			{
				return;
			}
			// The offset is non-zero only for a negative beta on edges 0 and 3. For example, A =
			// 100 and beta = −10 give an offset of 100·tan 10° ≈ 17.63. For edges 1 and 2 the
			// offset stays 0.
			double offset = 0.0;
			if (macro.beta < 0.0)
			{
				if (edge == 0 || edge == 3)
				{
					offset = Cam.Shape.A * Math.Tan(Math.Abs(macro.beta) * Math.PI / 180.0);
				}
			}
			un_point(Niveau.AME, edge, offset + macro.i - macro.j + (Cam.Shape.E - macro.m - macro.l) * Math.Tan(Math.Abs(macro.n) * Math.PI / 180.0), y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			un_point(Niveau.AME, edge, offset + macro.i - macro.j, y + sgn * (Cam.Shape.E - macro.m - macro.l), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			un_point(Niveau.AME, edge, offset + macro.i - macro.j, y + sgn * (Cam.Shape.E - macro.m), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			un_point(Niveau.AME, edge, offset + macro.i - macro.j + macro.m * Math.Tan(Math.Abs(macro.o) * Math.PI / 180.0), y + sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			if (macro.k != 0.0)
			{
				un_point(Niveau.AME, edge, offset + macro.i - macro.j + macro.k, y + sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			}
			if (macro.r > 0.0)
			{
				double garlavelA = macro.b;
				double garlavelB = macro.j - macro.r - macro.k;
				double garlavelC = 2.0 * macro.r - macro.b;
				double discriminant = garlavelB * garlavelB - 4.0 * garlavelA * garlavelC;
				// As in SubType80, Math.Abs under the root keeps Sqrt from returning NaN when
				// the discriminant is slightly negative.
				double root = (-garlavelB + Math.Sqrt(Math.Abs(discriminant))) / (2.0 * garlavelA);
				double absRoot = Math.Abs(root);
				double angle = 2.0 * Math.Atan(absRoot);
				// arcX is computed without the offset, which is added only when the point is
				// emitted. This method has no 0.01 snap and no branch for a centre at x = 0.
				double arcX = macro.i - macro.r + macro.r * Math.Sin(angle);
				double arcY = y + sgn * (Cam.Shape.E + macro.b - macro.r - macro.r * Math.Cos(angle));
				switch (edge)
				{
				case 0:
				case 3:
					ad = 270.0;
					aa = 90.0 + (90.0 - Angle_2_Points(macro.i - macro.r, y + sgn * (macro.b + Cam.Shape.E - macro.r), arcX, arcY));
					break;
				case 1:
				case 2:
					aa = 270.0;
					ad = 90.0 - (90.0 - Angle_2_Points(macro.i - macro.r, y + sgn * (macro.b + Cam.Shape.E - macro.r), arcX, arcY));
					break;
				}
				un_point(Niveau.AME, edge, offset + arcX, arcY, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				un_point(Niveau.AME, edge, offset + macro.i - macro.r, y + sgn * (macro.b + Cam.Shape.E - macro.r), macro.r, ad, aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			}
			// This point is emitted even when r is 0, in which case it lands at x = i.
			un_point(Niveau.AME, edge, offset + macro.i - macro.r, y + sgn * (Cam.Shape.E + macro.b), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			// The chamfer code is derived from alpha and s against Cam.Shape.A, not Cam.Shape.E.
			int chamfer = GetStandardChamferUsiFromValue(macro.alpha, 0.0, 0.0, macro.s, Cam.Shape.A);
			// Unlike the bevel terms, tan(alpha) is applied without Math.Abs, so a negative alpha
			// shifts x the other way. For example, A = 100, s = 20 and alpha = 5 give a shift of
			// 80·tan 5° ≈ 7.0.
			un_point(Niveau.AME, edge, offset + macro.q + (Cam.Shape.A - macro.s) * Math.Tan(macro.alpha * Math.PI / 180.0), y + sgn * (Cam.Shape.E + macro.b), 0.0, 0.0, 0.0, (ContourChamfer)chamfer, Math.Abs(macro.alpha), 0.0, macro.s, 0.0);
			un_point(Niveau.AME, edge, offset + macro.p + (Cam.Shape.A - macro.s) * Math.Tan(macro.alpha * Math.PI / 180.0), y + sgn * (Cam.Shape.H - macro.b - Cam.Shape.E), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			un_point(Niveau.AME, edge, offset + macro.a - macro.r, y + sgn * (Cam.Shape.H - macro.b - Cam.Shape.E), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			// Upper corner: the same quadratic as in SubType80, using c and d, with offset added
			// to each emitted x.
			if (macro.r > 0.0)
			{
				double garlavelA = macro.b;
				double garlavelB = macro.c - macro.r - macro.d;
				double garlavelC = 2.0 * macro.r - macro.b;
				double discriminant = garlavelB * garlavelB - 4.0 * garlavelA * garlavelC;
				double root = (-garlavelB + Math.Sqrt(Math.Abs(discriminant))) / (2.0 * garlavelA);
				double absRoot = Math.Abs(root);
				double angle = 2.0 * Math.Atan(absRoot);
				x1 = macro.a - macro.r + macro.r * Math.Sin(angle);
				double arcEndY = y + sgn * (Cam.Shape.H - macro.b - Cam.Shape.E + macro.r + macro.r * Math.Cos(angle));
				switch (edge)
				{
				case 0:
				case 3:
					aa = 90.0;
					ad = 270.0 + (270.0 - Angle_2_Points(macro.a - macro.r, y + sgn * (Cam.Shape.H - macro.b - Cam.Shape.E + macro.r), x1, arcEndY));
					break;
				case 1:
				case 2:
					ad = 90.0;
					aa = 270.0 - (270.0 - Angle_2_Points(macro.a - macro.r, y + sgn * (Cam.Shape.H - macro.b - Cam.Shape.E + macro.r), x1, arcEndY));
					break;
				}
				un_point(Niveau.AME, edge, offset + macro.a - macro.r, y + sgn * (Cam.Shape.H - macro.b - Cam.Shape.E + macro.r), macro.r, ad, aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				un_point(Niveau.AME, edge, offset + x1, arcEndY, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			}
			if (macro.d != 0.0)
			{
				un_point(Niveau.AME, edge, offset + macro.a - macro.c + macro.d, y + sgn * (Cam.Shape.H - Cam.Shape.E), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			}
			un_point(Niveau.AME, edge, offset + macro.a - macro.c + macro.f * Math.Tan(Math.Abs(macro.h) * Math.PI / 180.0), y + sgn * (Cam.Shape.H - Cam.Shape.E), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			un_point(Niveau.AME, edge, offset + macro.a - macro.c, y + sgn * (Cam.Shape.H - Cam.Shape.E + macro.f), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			un_point(Niveau.AME, edge, offset + macro.a - macro.c, y + sgn * (Cam.Shape.H - Cam.Shape.E + macro.f + macro.e), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			un_point(Niveau.AME, 3 - edge, offset + macro.a - macro.c + (Cam.Shape.E - macro.e - macro.f) * Math.Tan(Math.Abs(macro.g) * Math.PI / 180.0), y + sgn * Cam.Shape.H, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			// A non-zero beta switches the method to the AILE point set. The method returns from
			// inside this block, so the face records below are never written in that case.
			if (macro.beta != 0.0)
			{
				if (edge == 0 || edge == 3)
				{
					// The flags set depend on the edge: edges 0 and 3 set bInteraction3 and
					// bInteraction0, while edges 1 and 2 set bInteraction2 and bInteraction1.
					bInteraction3 = true;
					bInteraction0 = true;
				}
				else
				{
					bInteraction2 = true;
					bInteraction1 = true;
				}
				if (edge == 0 || edge == 3)
				{
					chamfer = GetStandardChamferUsiFromValue(macro.n, macro.o, macro.m, macro.l, Cam.Shape.E);
					// The four points sit at y ∓ B/2, and x is shifted by (B/2 ± A/2)·tan(beta).
					// For example, B = 200, A = 100 and beta = 10 give 150·0.1763 ≈ 26.4 and
					// 50·0.1763 ≈ 8.8. Only the first point of each pair carries the chamfer
					// values.
					un_point(Niveau.AILE_SUP, edge, offset + macro.i - macro.j + (Cam.Shape.E - macro.m - macro.l) * Math.Tan(Math.Abs(macro.n) * Math.PI / 180.0) + (Cam.Shape.B / 2.0 + Cam.Shape.A / 2.0) * Math.Tan(macro.beta * Math.PI / 180.0), y + sgn * (-Cam.Shape.B / 2.0), 0.0, 0.0, 0.0, (ContourChamfer)chamfer, macro.n, macro.o, macro.l, macro.m);
					un_point(Niveau.AILE_SUP, 3 - edge, offset + macro.i - macro.j + (Cam.Shape.E - macro.m - macro.l) * Math.Tan(Math.Abs(macro.n) * Math.PI / 180.0) - (Cam.Shape.B / 2.0 - Cam.Shape.A / 2.0) * Math.Tan(macro.beta * Math.PI / 180.0), y + sgn * (Cam.Shape.B / 2.0), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
					chamfer = GetStandardChamferUsiFromValue(macro.g, macro.h, macro.f, macro.e, Cam.Shape.E);
					un_point(Niveau.AILE_INF, edge, offset + macro.a - macro.c + (Cam.Shape.E - macro.e - macro.f) * Math.Tan(Math.Abs(macro.g) * Math.PI / 180.0) - (Cam.Shape.B / 2.0 - Cam.Shape.A / 2.0) * Math.Tan(macro.beta * Math.PI / 180.0), y + sgn * (Cam.Shape.B / 2.0), 0.0, 0.0, 0.0, (ContourChamfer)chamfer, macro.g, macro.h, macro.e, macro.f);
					un_point(Niveau.AILE_INF, 3 - edge, offset + macro.a - macro.c + (Cam.Shape.E - macro.e - macro.f) * Math.Tan(Math.Abs(macro.g) * Math.PI / 180.0) + (Cam.Shape.B / 2.0 + Cam.Shape.A / 2.0) * Math.Tan(macro.beta * Math.PI / 180.0), y + sgn * (-Cam.Shape.B / 2.0), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
					return;
				}
				// For edges 1 and 2 the signs of the beta shifts are reversed compared with edges
				// 0 and 3.
				chamfer = GetStandardChamferUsiFromValue(macro.n, macro.o, macro.m, macro.l, Cam.Shape.E);
				un_point(Niveau.AILE_SUP, edge, offset + macro.i - macro.j + (Cam.Shape.E - macro.m - macro.l) * Math.Tan(Math.Abs(macro.n) * Math.PI / 180.0) - (Cam.Shape.B / 2.0 + Cam.Shape.A / 2.0) * Math.Tan(macro.beta * Math.PI / 180.0), y + sgn * (-Cam.Shape.B / 2.0), 0.0, 0.0, 0.0, (ContourChamfer)chamfer, macro.n, macro.o, macro.l, macro.m);
				un_point(Niveau.AILE_SUP, 3 - edge, offset + macro.i - macro.j + (Cam.Shape.E - macro.m - macro.l) * Math.Tan(Math.Abs(macro.n) * Math.PI / 180.0) + (Cam.Shape.B / 2.0 - Cam.Shape.A / 2.0) * Math.Tan(macro.beta * Math.PI / 180.0), y + sgn * (Cam.Shape.B / 2.0), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				chamfer = GetStandardChamferUsiFromValue(macro.g, macro.h, macro.f, macro.e, Cam.Shape.E);
				un_point(Niveau.AILE_INF, edge, offset + macro.a - macro.c + (Cam.Shape.E - macro.e - macro.f) * Math.Tan(Math.Abs(macro.g) * Math.PI / 180.0) + (Cam.Shape.B / 2.0 - Cam.Shape.A / 2.0) * Math.Tan(macro.beta * Math.PI / 180.0), y + sgn * (Cam.Shape.B / 2.0), 0.0, 0.0, 0.0, (ContourChamfer)chamfer, macro.g, macro.h, macro.e, macro.f);
				un_point(Niveau.AILE_INF, 3 - edge, offset + macro.a - macro.c + (Cam.Shape.E - macro.e - macro.f) * Math.Tan(Math.Abs(macro.g) * Math.PI / 180.0) - (Cam.Shape.B / 2.0 + Cam.Shape.A / 2.0) * Math.Tan(macro.beta * Math.PI / 180.0), y + sgn * (-Cam.Shape.B / 2.0), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				return;
			}
			// This is reached only when beta is 0. Edges 0 and 3 fill the Deb fields, as in
			// SubType80.
			if (edge == 0 || edge == 3)
			{
				face[1].usiDeb = GetStandardChamferUsiFromValue(macro.n, macro.o, macro.m, macro.l, Cam.Shape.E);
				face[1].v0Deb = macro.n;
				face[1].v1Deb = macro.o;
				face[1].v2Deb = macro.l;
				face[1].v3Deb = macro.m;
				face[2].usiDeb = GetStandardChamferUsiFromValue(macro.g, macro.h, macro.f, macro.e, Cam.Shape.E);
				face[2].v0Deb = macro.g;
				face[2].v1Deb = macro.h;
				face[2].v2Deb = macro.e;
				face[2].v3Deb = macro.f;
				return;
			}
			// Unlike SubType80, the face indices are not swapped here: the n/o/m/l set stays on
			// face[1] for the Fin fields.
			face[1].usiFin = GetStandardChamferUsiFromValue(macro.n, macro.o, macro.m, macro.l, Cam.Shape.E);
			face[1].v0Fin = macro.n;
			face[1].v1Fin = macro.o;
			face[1].v2Fin = macro.l;
			face[1].v3Fin = macro.m;
			face[2].usiFin = GetStandardChamferUsiFromValue(macro.g, macro.h, macro.f, macro.e, Cam.Shape.E);
			face[2].v0Fin = macro.g;
			face[2].v1Fin = macro.h;
			face[2].v2Fin = macro.e;
			face[2].v3Fin = macro.f;
		}
	}
}
