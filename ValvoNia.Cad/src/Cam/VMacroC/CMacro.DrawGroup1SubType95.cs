/*
 * Computes and emits the outline points for two macro shapes on a part, using the shared macro
 * parameters and the Cam.Shape dimensions. Each method walks its outline from the base coordinate
 * y (offset 0) to the far side (offset H), scaling every offset by sgn and passing each point to
 * un_point in order. The first point of each run uses edge and the closing point uses 3 - edge.
 * The type argument picks one of two mirrored walks. DrawGroup1SubType95 then records chamfer
 * codes and angles in face[1] and face[2], while DrawGroup1SubType98 raises a pair of bInteraction
 * flags.
 */
using System;
using ValvoNia.Cad.Macro;
using ValvoNia.Cad.Macro.Ini;
namespace ValvoNia.Cad.Cam.VMacroC
{
	internal partial class CMacro
	{
		/// <summary>
		/// Emits the Niveau.AME outline for this macro. When type is 0, the h/g/alpha/beta profile
		/// sits at offset 0 and the a/k/r end sits at offset H. Any other type mirrors this: every
		/// offset o becomes H - o, and the points are emitted in reverse order. The method then
		/// writes start (Deb) or end (Fin) chamfer data into face[1] and face[2], depending on
		/// edge.
		/// </summary>
		private void DrawGroup1SubType95(CCam Cam, int type)
		{
			if (type == 0)
			{
				// Slant angle in radians of the side running from (l + n, H - b) toward a,
				// measured over the height b. Later lines use it to shift a by E and to place the
				// fillet of radius r.
				double num8 = Math.Atan((this.macro.a - this.macro.l - this.macro.n) / this.macro.b);
				// If b is zero, the quotient is infinite or NaN, so the angle is forced to 0 and
				// the side is treated as straight.
				if (this.macro.b == 0.0)
				{
					num8 = 0.0;
				}
				// Angle of the c over d edge, used to place the near end of the s cut at the l + c
				// corner. It falls back to 0 when d is zero.
				double num9 = Math.Atan(this.macro.c / this.macro.d);
				if (this.macro.d == 0.0)
				{
					num9 = 0.0;
				}
				// Angle of the edge between (e, f) and the l + c corner, measured over the
				// remaining height H - b - d - f - m. It is zeroed when that height is zero or
				// negative, so no angle comes from a degenerate or inverted span.
				double num10 = Math.Atan((this.macro.c + this.macro.l - this.macro.e) / (Cam.Shape.H - this.macro.b - this.macro.d - this.macro.f - this.macro.m));
				if (Cam.Shape.H - this.macro.b - this.macro.d - this.macro.f - this.macro.m <= 0.0)
				{
					num10 = 0.0;
				}
				// A zero h means a single plain start point at x = g. Otherwise four points form
				// the alpha/beta stepped profile across the thickness E.
				if (this.macro.h == 0.0)
				{
					this.un_point(Niveau.AME, this.edge, this.macro.g, this.y, 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				}
				else
				{
					// Worked example: h = 100, j = 10, beta = 45, i = 5, E = 20, alpha = 45. The
					// four points are (95, 0), (90, 5), (90, 10) and (100, 20). Angles are
					// converted from degrees to radians before Math.Tan.
					this.un_point(Niveau.AME, this.edge, this.macro.h - this.macro.j * Math.Tan(this.macro.beta * 3.141592653589793 / 180.0) + (Cam.Shape.E - this.macro.i - this.macro.j) * Math.Tan(this.macro.alpha * 3.141592653589793 / 180.0), this.y, 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
					this.un_point(Niveau.AME, this.edge, this.macro.h - this.macro.j * Math.Tan(this.macro.beta * 3.141592653589793 / 180.0), this.y + (double)this.sgn * (Cam.Shape.E - this.macro.i - this.macro.j), 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
					this.un_point(Niveau.AME, this.edge, this.macro.h - this.macro.j * Math.Tan(this.macro.beta * 3.141592653589793 / 180.0), this.y + (double)this.sgn * (Cam.Shape.E - this.macro.j), 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
					this.un_point(Niveau.AME, this.edge, this.macro.h, this.y + (double)this.sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				}
				this.un_point(Niveau.AME, this.edge, this.macro.e, this.y + (double)this.sgn * this.macro.f, 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				// With s at zero the l + c corner is one sharp point. Otherwise it is replaced by
				// two points, each s away from the corner along the num9 and num10 directions.
				if (this.macro.s == 0.0)
				{
					this.un_point(Niveau.AME, this.edge, this.macro.l + this.macro.c, this.y + (double)this.sgn * (Cam.Shape.H - this.macro.b - this.macro.m - this.macro.d), 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				}
				else
				{
					this.un_point(Niveau.AME, this.edge, this.macro.l + this.macro.c - this.macro.s * Math.Cos(num9), this.y + (double)this.sgn * (Cam.Shape.H - this.macro.b - this.macro.m - this.macro.d - this.macro.s * Math.Sin(num9)), 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
					this.un_point(Niveau.AME, this.edge, this.macro.l + this.macro.c - this.macro.s * Math.Cos(num10), this.y + (double)this.sgn * (Cam.Shape.H - this.macro.b - this.macro.m - this.macro.d + this.macro.s * Math.Sin(num10)), 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				}
				// These two points run up the b/m/n portion, which ends at height H - b.
				this.un_point(Niveau.AME, this.edge, this.macro.l, this.y + (double)this.sgn * (Cam.Shape.H - this.macro.b - this.macro.m), 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				this.un_point(Niveau.AME, this.edge, this.macro.l + this.macro.n, this.y + (double)this.sgn * (Cam.Shape.H - this.macro.b), 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);

				// (num11, num12) lies at distance r from (a - E*tan(num8), H - E), opposite the
				// slant. With r at zero this is that point itself, so the outline still has a
				// corner there.
				double num11 = this.macro.a - Cam.Shape.E * Math.Tan(num8) - this.macro.r * Math.Sin(num8);
				double num12 = Cam.Shape.H - Cam.Shape.E - this.macro.r * Math.Cos(num8);
				this.un_point(Niveau.AME, this.edge, num11, this.y + (double)this.sgn * num12, 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				// A positive r adds a fillet. (num14, num16) is the shared point, and num13 is r
				// along x from it. Both ends of the fillet are therefore exactly r from the shared
				// point.
				if (this.macro.r > 0.0)
				{
					double num13 = this.macro.a - Cam.Shape.E * Math.Tan(num8) + this.macro.r;
					double num14 = this.macro.a - Cam.Shape.E * Math.Tan(num8);
					double num15 = Cam.Shape.H - Cam.Shape.E;
					double num16 = Cam.Shape.H - Cam.Shape.E;
					// The two angles come from each fillet end paired with the shared point. They
					// are stored in the aa and ad fields, not locals.
					this.aa = Angle_2_Points(num11, num12, num14, num16);
					this.ad = Angle_2_Points(num13, num15, num14, num16);
					// On edge 1 the angles are remapped: new aa = 180 - old ad, new ad = old aa -
					// 180. For example, aa = 200 and ad = 0 become aa = 180 and ad = 20.
					if (this.edge == 1)
					{
						double num17 = 180.0 - this.ad;
						this.ad = this.aa - 180.0;
						this.aa = num17;
					}
					// This is the only point in this branch that passes r and two angles instead
					// of zeros. The angles go in as ad and 360 - aa.
					this.un_point(Niveau.AME, this.edge, num14, this.y + (double)this.sgn * num16, this.macro.r, this.ad, 360.0 - this.aa, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
					this.un_point(Niveau.AME, this.edge, num13, this.y + (double)this.sgn * num15, 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				}

				// The k side leans by k degrees over the thickness E. For example, a = 50, E = 10
				// and k = 45 give x = 60 at offset H - E.
				this.un_point(Niveau.AME, this.edge, this.macro.a + Cam.Shape.E * Math.Tan(this.macro.k * 3.141592653589793 / 180.0), this.y + (double)this.sgn * (Cam.Shape.H - Cam.Shape.E), 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				// The closing point at offset H uses 3 - edge, so edge 0 becomes 3 and edge 1
				// becomes 2.
				this.un_point(Niveau.AME, 3 - this.edge, this.macro.a, this.y + (double)this.sgn * Cam.Shape.H, 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				// Edges 0 and 3 fill the Deb fields and return early. Every other edge falls
				// through and fills the Fin fields instead.
				if (this.edge == 0 || this.edge == 3)
				{
					if (this.macro.h > 0.0)
					{
						// The helper receives j before i, while v2 and v3 store i then j.
						this.face[1].usiDeb = GetStandardChamferUsiFromValue(this.macro.alpha, this.macro.beta, this.macro.j, this.macro.i, Cam.Shape.E);
						this.face[1].v0Deb = this.macro.alpha;
						this.face[1].v1Deb = this.macro.beta;
						this.face[1].v2Deb = this.macro.i;
						this.face[1].v3Deb = this.macro.j;
					}
					else
					{
						this.face[1].usiDeb = 1;
						// With no h profile, the bevel angle in degrees comes from the g over f
						// run. For example, g = 10 and f = 10 give 45 for both v0 and v1.
						this.face[1].v0Deb = Math.Abs(Math.Atan(this.macro.g / this.macro.f) * 180.0 / 3.141592653589793);
						this.face[1].v1Deb = Math.Abs(Math.Atan(this.macro.g / this.macro.f) * 180.0 / 3.141592653589793);
					}
					// A zero k writes no usiDeb value for face[2], so any earlier value stays. The
					// angles are still set to 0.
					if (this.macro.k > 0.0)
					{
						this.face[2].usiDeb = 2;
					}
					else if (this.macro.k < 0.0)
					{
						this.face[2].usiDeb = 1;
					}
					this.face[2].v0Deb = Math.Abs(this.macro.k);
					this.face[2].v1Deb = Math.Abs(this.macro.k);
					// This return keeps the Fin assignments below from also running for edges 0
					// and 3.
					return;
				}
				if (this.macro.h > 0.0)
				{
					this.face[1].usiFin = GetStandardChamferUsiFromValue(this.macro.alpha, this.macro.beta, this.macro.j, this.macro.i, Cam.Shape.E);
					this.face[1].v0Fin = this.macro.alpha;
					this.face[1].v1Fin = this.macro.beta;
					this.face[1].v2Fin = this.macro.i;
					this.face[1].v3Fin = this.macro.j;
				}
				else
				{
					this.face[1].usiFin = 1;
					this.face[1].v0Fin = Math.Abs(Math.Atan(this.macro.g / this.macro.f) * 180.0 / 3.141592653589793);
					this.face[1].v1Fin = Math.Abs(Math.Atan(this.macro.g / this.macro.f) * 180.0 / 3.141592653589793);
				}
				if (this.macro.k > 0.0)
				{
					this.face[2].usiFin = 2;
				}
				else if (this.macro.k < 0.0)
				{
					this.face[2].usiFin = 1;
				}
				this.face[2].v0Fin = Math.Abs(this.macro.k);
				this.face[2].v1Fin = Math.Abs(this.macro.k);
				return;
			}
			else
			{
				// This is the mirror of the type 0 walk. It starts at x = a on offset 0 and ends
				// on the h/g profile at offset H. The three angles are computed the same way.
				double num18 = Math.Atan((this.macro.a - this.macro.l - this.macro.n) / this.macro.b);
				if (this.macro.b == 0.0)
				{
					num18 = 0.0;
				}
				double num19 = Math.Atan(this.macro.c / this.macro.d);
				if (this.macro.d == 0.0)
				{
					num19 = 0.0;
				}
				double num20 = Math.Atan((this.macro.c + this.macro.l - this.macro.e) / (Cam.Shape.H - this.macro.b - this.macro.d - this.macro.f - this.macro.m));
				if (Cam.Shape.H - this.macro.b - this.macro.d - this.macro.f - this.macro.m <= 0.0)
				{
					num20 = 0.0;
				}
				this.un_point(Niveau.AME, this.edge, this.macro.a, this.y, 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				// The k lean now rises from offset 0 to offset E, mirroring the H - E point of the
				// type 0 walk.
				this.un_point(Niveau.AME, this.edge, this.macro.a + Cam.Shape.E * Math.Tan(this.macro.k * 3.141592653589793 / 180.0), this.y + (double)this.sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				double num21 = this.macro.a - Cam.Shape.E * Math.Tan(num18) - this.macro.r * Math.Sin(num18);
				// Mirror of num12. The point lies r above E instead of r below H - E.
				double num22 = Cam.Shape.E + this.macro.r * Math.Cos(num18);
				if (this.macro.r > 0.0)
				{
					double num23 = this.macro.a - Cam.Shape.E * Math.Tan(num18) + this.macro.r;
					double num24 = this.macro.a - Cam.Shape.E * Math.Tan(num18);
					double num25 = Cam.Shape.E;
					double num26 = Cam.Shape.E;
					this.aa = Angle_2_Points(num21, num22, num24, num26);
					this.ad = Angle_2_Points(num23, num25, num24, num26);
					// Because the walk runs backwards, the num13 end comes before the fillet, and
					// the fillet's angles are passed as 360 - aa then ad.
					this.un_point(Niveau.AME, this.edge, num23, this.y + (double)this.sgn * num25, 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
					if (this.edge == 1)
					{
						double num27 = this.aa;
						this.aa = 180.0 - this.ad;
						this.ad = num27 - 180.0;
					}
					this.un_point(Niveau.AME, this.edge, num24, this.y + (double)this.sgn * num26, this.macro.r, 360.0 - this.aa, this.ad, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);

				}

				// This point is emitted whether or not r is positive, as in the type 0 branch.
				this.un_point(Niveau.AME, this.edge, num21, this.y + (double)this.sgn * num22, 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);

				this.un_point(Niveau.AME, this.edge, this.macro.l + this.macro.n, this.y + (double)this.sgn * this.macro.b, 0, 0, 0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
				this.un_point(Niveau.AME, this.edge, this.macro.l, this.y + (double)this.sgn * (this.macro.b + this.macro.m), 0, 0, 0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);

				if (this.macro.s == 0.0)
				{
					this.un_point(Niveau.AME, this.edge, this.macro.l + this.macro.c, this.y + (double)this.sgn * (this.macro.b + this.macro.m + this.macro.d), 0, 0, 0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
				}
				else
				{
					// The s cut points come in reverse order here: the num20 side first, then the
					// num19 side.
					this.un_point(Niveau.AME, this.edge, this.macro.l + this.macro.c - this.macro.s * Math.Cos(num20), this.y + (double)this.sgn * (this.macro.b + this.macro.m + this.macro.d - this.macro.s * Math.Sin(num20)), 0, 0, 0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
					this.un_point(Niveau.AME, this.edge, this.macro.l + this.macro.c - this.macro.s * Math.Cos(num19), this.y + (double)this.sgn * (this.macro.b + this.macro.m + this.macro.d + this.macro.s * Math.Sin(num19)), 0, 0, 0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
				}
				this.un_point(Niveau.AME, this.edge, this.macro.e, this.y + (double)this.sgn * (Cam.Shape.H - this.macro.f), 0, 0, 0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
				if (this.macro.h == 0.0)
				{
					// With h at zero the walk closes at x = g with the flipped edge 3 - edge.
					this.un_point(Niveau.AME, 3 - this.edge, this.macro.g, this.y + (double)this.sgn * Cam.Shape.H, 0, 0, 0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
				}
				else
				{
					this.un_point(Niveau.AME, this.edge, this.macro.h, this.y + (double)this.sgn * (Cam.Shape.H - Cam.Shape.E), 0, 0, 0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
					this.un_point(Niveau.AME, this.edge, this.macro.h - this.macro.j * Math.Tan(this.macro.beta * 3.141592653589793 / 180.0), this.y + (double)this.sgn * (Cam.Shape.H - (Cam.Shape.E - this.macro.j)), 0, 0, 0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
					this.un_point(Niveau.AME, this.edge, this.macro.h - this.macro.j * Math.Tan(this.macro.beta * 3.141592653589793 / 180.0), this.y + (double)this.sgn * (Cam.Shape.H - (Cam.Shape.E - this.macro.i - this.macro.j)), 0, 0, 0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
					// The last of the four mirrored profile points closes the walk at offset H
					// with 3 - edge. It matches the first profile point of the type 0 branch.
					this.un_point(Niveau.AME, 3 - this.edge, this.macro.h - this.macro.j * Math.Tan(this.macro.beta * 3.141592653589793 / 180.0) + (Cam.Shape.E - this.macro.i - this.macro.j) * Math.Tan(this.macro.alpha * 3.141592653589793 / 180.0), this.y + (double)this.sgn * Cam.Shape.H, 0, 0, 0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
				}
				// The roles of the faces are swapped from type 0: face[2] takes the h/g chamfer
				// and face[1] takes the k lean, because the mirror puts those features on the
				// opposite ends.
				if (this.edge == 0 || this.edge == 3)
				{
					if (this.macro.h > 0.0)
					{
						this.face[2].usiDeb = GetStandardChamferUsiFromValue(this.macro.alpha, this.macro.beta, this.macro.j, this.macro.i, Cam.Shape.E);
						this.face[2].v0Deb = this.macro.alpha;
						this.face[2].v1Deb = this.macro.beta;
						this.face[2].v2Deb = this.macro.i;
						this.face[2].v3Deb = this.macro.j;
					}
					else
					{
						this.face[2].usiDeb = 1;
						this.face[2].v0Deb = Math.Abs(Math.Atan(this.macro.g / this.macro.f) * 180.0 / 3.141592653589793);
						this.face[2].v1Deb = Math.Abs(Math.Atan(this.macro.g / this.macro.f) * 180.0 / 3.141592653589793);
					}
					if (this.macro.k > 0.0)
					{
						this.face[1].usiDeb = 2;
					}
					else if (this.macro.k < 0.0)
					{
						this.face[1].usiDeb = 1;
					}
					this.face[1].v0Deb = Math.Abs(this.macro.k);
					this.face[1].v1Deb = Math.Abs(this.macro.k);
					return;
				}
				if (this.macro.h > 0.0)
				{
					this.face[2].usiFin = GetStandardChamferUsiFromValue(this.macro.alpha, this.macro.beta, this.macro.j, this.macro.i, Cam.Shape.E);
					this.face[2].v0Fin = this.macro.alpha;
					this.face[2].v1Fin = this.macro.beta;
					this.face[2].v2Fin = this.macro.i;
					this.face[2].v3Fin = this.macro.j;
				}
				else
				{
					this.face[2].usiFin = 1;
					this.face[2].v0Fin = Math.Abs(Math.Atan(this.macro.g / this.macro.f) * 180.0 / 3.141592653589793);
					this.face[2].v1Fin = Math.Abs(Math.Atan(this.macro.g / this.macro.f) * 180.0 / 3.141592653589793);
				}
				if (this.macro.k > 0.0)
				{
					this.face[1].usiFin = 2;
				}
				else if (this.macro.k < 0.0)
				{
					this.face[1].usiFin = 1;
				}
				this.face[1].v0Fin = Math.Abs(this.macro.k);
				this.face[1].v1Fin = Math.Abs(this.macro.k);
			}
		}

		/// <summary>
		/// Emits a profile across flange levels AILE_SUP and AILE_INF plus the AME outline. Lateral
		/// offsets run from -B/2 to B/2 on the flanges and from 0 to H on AME. Type 0 and the other
		/// type swap which flange gets which line and reverse the AME walk.
		/// </summary>
		private void DrawGroup1SubType98(CCam Cam, int type)
		{
			// num holds the angle of the a/c to b line. num2 holds the chamfer code for the type 0
			// walk.
			double num = 0.0;
			int num2 = 0;
			if (type == 0)
			{
				// One flange gets a straight line from e at -B/2 to f at B/2, closed with the
				// flipped edge.
				this.un_point(Niveau.AILE_SUP, this.edge, this.macro.e, this.y + (double)this.sgn * (0.0 - Cam.Shape.B / 2.0), 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				this.un_point(Niveau.AILE_SUP, 3 - this.edge, this.macro.f, this.y + (double)this.sgn * (Cam.Shape.B / 2.0), 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				// The other flange runs from b at B/2 to a at -B/2. When d is set, it passes
				// through c at -B/2 + d.
				this.un_point(Niveau.AILE_INF, this.edge, this.macro.b, this.y + (double)this.sgn * (Cam.Shape.B / 2.0), 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				this.un_point(Niveau.AILE_INF, this.edge, this.macro.c, this.y + (double)this.sgn * (0.0 - Cam.Shape.B / 2.0 + this.macro.d), 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				this.un_point(Niveau.AILE_INF, 3 - this.edge, this.macro.a, this.y + (double)this.sgn * (0.0 - Cam.Shape.B / 2.0), 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				// The angle uses the line through a when d is zero or negative, and the line
				// through c when d is positive, over the matching lateral span.
				if (this.macro.d <= 0.0)
				{
					num = Math.Atan((this.macro.b - this.macro.a) / Cam.Shape.B);
				}
				else
				{
					num = Math.Atan((this.macro.b - this.macro.c) / (Cam.Shape.B - this.macro.d));
				}
				// e + (B/2 + A/2)*(f - e)/B is the x of the e-to-f line at lateral position A/2.
				// For example, e = 0, f = 100, B = 200 and A = 10 give 52.5. Subtracting
				// E*tan(alpha) leans this point by alpha across the thickness E.
				this.un_point(Niveau.AME, this.edge, this.macro.e + (Cam.Shape.B / 2.0 + Cam.Shape.A / 2.0) * (this.macro.f - this.macro.e) / Cam.Shape.B - Cam.Shape.E * Math.Tan(this.macro.alpha * 3.141592653589793 / 180.0), this.y, 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				this.un_point(Niveau.AME, this.edge, this.macro.e + (Cam.Shape.B / 2.0 + Cam.Shape.A / 2.0) * (this.macro.f - this.macro.e) / Cam.Shape.B, this.y + (double)this.sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				// A positive alpha gives code 1, a negative alpha gives code 2, and a zero alpha
				// leaves 0. The value is cast to ContourChamfer and sent with |alpha| as both
				// values.
				if (this.macro.alpha > 0.0)
				{
					num2 = 1;
				}
				else if (this.macro.alpha < 0.0)
				{
					num2 = 2;
				}
				if (this.macro.d > 0.0)
				{
					// c + (B/2 + A/2 - d)*tan(num) evaluates the c-to-b line at lateral position
					// A/2. The point at offset g is moved back by (H - g)*tan(alpha) and carries
					// the chamfer code.
					this.un_point(Niveau.AME, this.edge, this.macro.c + (Cam.Shape.B / 2.0 + Cam.Shape.A / 2.0 - this.macro.d) * Math.Tan(num) - (Cam.Shape.H - this.macro.g) * Math.Tan(this.macro.alpha * 3.141592653589793 / 180.0), this.y + (double)this.sgn * this.macro.g, 0.0, 0.0, 0.0, (ValvoNia.Cad.Cam.Blocs.ContourChamfer)num2, Math.Abs(this.macro.alpha), Math.Abs(this.macro.alpha), 0.0, 0.0);
					this.un_point(Niveau.AME, 3 - this.edge, this.macro.c + (Cam.Shape.B / 2.0 + Cam.Shape.A / 2.0 - this.macro.d) * Math.Tan(num), this.y + (double)this.sgn * Cam.Shape.H, 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				}
				else
				{
					// The same evaluation runs on the a-to-b line. For d equal to 0, the span from
					// -B/2 to A/2 is B/2 + A/2.
					this.un_point(Niveau.AME, this.edge, this.macro.a + (Cam.Shape.B / 2.0 + Cam.Shape.A / 2.0 - this.macro.d) * Math.Tan(num) - (Cam.Shape.H - this.macro.g) * Math.Tan(this.macro.alpha * 3.141592653589793 / 180.0), this.y + (double)this.sgn * this.macro.g, 0.0, 0.0, 0.0, (ValvoNia.Cad.Cam.Blocs.ContourChamfer)num2, Math.Abs(this.macro.alpha), Math.Abs(this.macro.alpha), 0.0, 0.0);
					this.un_point(Niveau.AME, 3 - this.edge, this.macro.a + (Cam.Shape.B / 2.0 + Cam.Shape.A / 2.0 - this.macro.d) * Math.Tan(num), this.y + (double)this.sgn * Cam.Shape.H, 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				}
				// These flags are fields set for later use. Edge 0 raises flags 3 and 0, and any
				// other edge raises flags 2 and 1.
				if (this.edge != 0)
				{
					this.bInteraction2 = (this.bInteraction1 = true);
				}
				else
				{
					this.bInteraction3 = (this.bInteraction0 = true);
				}
			}
			else
			{
				// In this mirror the e-to-f line goes on AILE_INF and the a/c/b line on AILE_SUP,
				// each traced in reverse.
				this.un_point(Niveau.AILE_INF, this.edge, this.macro.f, this.y + (double)this.sgn * (Cam.Shape.B / 2.0), 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				this.un_point(Niveau.AILE_INF, 3 - this.edge, this.macro.e, this.y + (double)this.sgn * (0.0 - Cam.Shape.B / 2.0), 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				this.un_point(Niveau.AILE_SUP, this.edge, this.macro.a, this.y + (double)this.sgn * (0.0 - Cam.Shape.B / 2.0), 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				this.un_point(Niveau.AILE_SUP, this.edge, this.macro.c, this.y + (double)this.sgn * (0.0 - Cam.Shape.B / 2.0 + this.macro.d), 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				this.un_point(Niveau.AILE_SUP, 3 - this.edge, this.macro.b, this.y + (double)this.sgn * (Cam.Shape.B / 2.0), 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				if (this.macro.d <= 0.0)
				{
					num = Math.Atan((this.macro.b - this.macro.a) / Cam.Shape.B);
				}
				else
				{
					num = Math.Atan((this.macro.b - this.macro.c) / (Cam.Shape.B - this.macro.d));
				}
				// num5 plays the role of num2 for this walk and uses the same sign rule on alpha.
				int num5 = 0;
				if (this.macro.alpha > 0.0)
				{
					num5 = 1;
				}
				else if (this.macro.alpha < 0.0)
				{
					num5 = 2;
				}
				if (this.macro.d > 0.0)
				{
					// The chamfered point is now the one at offset 0. The leaned point moves to
					// offset H - g, the mirror of g.
					this.un_point(Niveau.AME, this.edge, this.macro.c + (Cam.Shape.B / 2.0 + Cam.Shape.A / 2.0 - this.macro.d) * Math.Tan(num), this.y, 0.0, 0.0, 0.0, (ValvoNia.Cad.Cam.Blocs.ContourChamfer)num5, Math.Abs(this.macro.alpha), Math.Abs(this.macro.alpha), 0.0, 0.0);
					this.un_point(Niveau.AME, this.edge, this.macro.c + (Cam.Shape.B / 2.0 + Cam.Shape.A / 2.0 - this.macro.d) * Math.Tan(num) - (Cam.Shape.H - this.macro.g) * Math.Tan(this.macro.alpha * 3.141592653589793 / 180.0), this.y + (double)this.sgn * (Cam.Shape.H - this.macro.g), 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				}
				else
				{
					this.un_point(Niveau.AME, this.edge, this.macro.a + (Cam.Shape.B / 2.0 + Cam.Shape.A / 2.0 - this.macro.d) * Math.Tan(num), this.y, 0.0, 0.0, 0.0, (ValvoNia.Cad.Cam.Blocs.ContourChamfer)num5, Math.Abs(this.macro.alpha), Math.Abs(this.macro.alpha), 0.0, 0.0);
					this.un_point(Niveau.AME, this.edge, this.macro.a + (Cam.Shape.B / 2.0 + Cam.Shape.A / 2.0 - this.macro.d) * Math.Tan(num) - (Cam.Shape.H - this.macro.g) * Math.Tan(this.macro.alpha * 3.141592653589793 / 180.0), this.y + (double)this.sgn * (Cam.Shape.H - this.macro.g), 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				}
				// These two closing points mirror the first two AME points of type 0, at offsets H
				// - E and H. The last one uses 3 - edge.
				this.un_point(Niveau.AME, this.edge, this.macro.e + (Cam.Shape.B / 2.0 + Cam.Shape.A / 2.0) * (this.macro.f - this.macro.e) / Cam.Shape.B, this.y + (double)this.sgn * (Cam.Shape.H - Cam.Shape.E), 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				this.un_point(Niveau.AME, 3 - this.edge, this.macro.e + (Cam.Shape.B / 2.0 + Cam.Shape.A / 2.0) * (this.macro.f - this.macro.e) / Cam.Shape.B - Cam.Shape.E * Math.Tan(this.macro.alpha * 3.141592653589793 / 180.0), this.y + (double)this.sgn * Cam.Shape.H, 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				// The same flags are set as in the type 0 walk, chosen by edge.
				if (this.edge != 0)
				{
					this.bInteraction2 = (this.bInteraction1 = true);
				}
				else
				{
					this.bInteraction3 = (this.bInteraction0 = true);
				}
			}
		}
	}
}
