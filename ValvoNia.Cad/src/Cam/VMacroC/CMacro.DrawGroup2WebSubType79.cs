/*
 * Emits the contour points of four profile variants for the current niv and edge by calling
 * un_point in contour order. Each point has an x value and a height of this.y plus sgn times an
 * offset, so the sign of sgn mirrors the same geometry. Dimensions come from macro and
 * Cam.Shape.E, and the last variant also uses Cam.Shape.B. An arc is passed as its centre point
 * with a radius and two angles, held in the shared fields ad and aa, which must be set before that
 * centre point is emitted. Two variants also write chamfer values into the Deb or Fin fields of
 * face[1] or face[2], chosen by edge.
 */
#pragma warning disable
using System;
using ValvoNia.Cad.Cam.Blocs;

namespace ValvoNia.Cad.Cam.VMacroC
{
	internal partial class CMacro
	{
		/// <summary>
		/// Draws straight segments up to Cam.Shape.E and macro.a, then an arc of radius macro.r
		/// centred at (macro.d, macro.b) that runs from a start point to a point on x = 0.
		/// </summary>
		internal void DrawGroup2WebSubType79(CCam Cam)
		{
			double height;
			double width = 0;
			// Chooses where the arc starts. If macro.c lies above the circle's bottom point (b - r
			// - E), the start sits on the circle at height c, shifted right by width. Otherwise
			// the start is the bottom point and width stays 0. Example: r=10, b=30, E=5, c=20, d=6
			// gives 20 > 15, so width = sqrt(100 - 25) ≈ 8.66 and the start is (14.66, 25).
			if (macro.c > ((macro.b - macro.r) - Cam.Shape.E))
			{
				height = macro.c;
				width = Math.Sqrt(Math.Pow(macro.r, 2.0) - Math.Pow(macro.b - macro.c - Cam.Shape.E, 2.0));
			}
			else
			{
				height = (macro.b - macro.r) - Cam.Shape.E;
			}

			double startX = macro.d + width;
			double startY = Cam.Shape.E + height;
			double endX = 0;
			// The end point is where the circle meets x = 0. It needs macro.r to be at least
			// |macro.d|, otherwise Math.Sqrt returns NaN. With r=10 and d=6 it is b + 8.
			double endY = macro.b + Math.Sqrt(Math.Pow(macro.r, 2.0) - Math.Pow(macro.d, 2.0));
			double centerX = macro.d;
			double centerY = macro.b;

			// Arc angles come from Angle_2_Points, with the sign and the 180° offset chosen per
			// edge. An edge outside 0..3 leaves ad and aa at their earlier values.
			switch (edge)
			{
				case 0:
					{
						ad = -Angle_2_Points(centerX, centerY, endX, endY) - 180.0;
						aa = -Angle_2_Points(startX, startY, centerX, centerY);
						break;
					}

				case 1:
					{
						aa = Angle_2_Points(centerX, centerY, endX, endY);
						ad = Angle_2_Points(startX, startY, centerX, centerY) + 180.0;
						break;
					}

				case 2:
					{
						ad = -Angle_2_Points(centerX, centerY, endX, endY);
						aa = -Angle_2_Points(startX, startY, centerX, centerY) - 180.0;
						break;
					}

				case 3:
					{
						aa = Angle_2_Points(centerX, centerY, endX, endY) + 180.0;
						ad = Angle_2_Points(startX, startY, centerX, centerY);
						break;
					}
			}

			// Contour order: base at y, up to E, across to macro.a, to the arc start, then the arc
			// centre carrying the radius and angles, then the arc end.
			this.un_point((Niveau)niv, edge, 0.0, this.y + 0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			this.un_point((Niveau)niv, edge, 0.0, this.y + (sgn * Cam.Shape.E), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			this.un_point((Niveau)niv, edge, macro.a, this.y + (sgn * Cam.Shape.E), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			this.un_point((Niveau)niv, edge, startX, this.y + (sgn * startY), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			this.un_point((Niveau)niv, edge, centerX, this.y + (sgn * centerY), macro.r, ad, aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			this.un_point((Niveau)niv, edge, endX, this.y + (sgn * endY), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
		}

		/// <summary>
		/// Emits one slanted segment from (tan, y) to x = 0 at height E - c. With alpha = 45, E =
		/// 10 and c = 4, the first x is 6.
		/// </summary>
		internal void DrawGroup2WebSubType78(CCam Cam)
		{
			double tan = (Cam.Shape.E - macro.c) * Math.Tan((macro.alpha * Math.PI) / 180);
			un_point((Niveau)niv, edge, tan, y + (sgn * 0), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
			un_point((Niveau)niv, edge, 0, y + (sgn * (Cam.Shape.E - macro.c)), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
		}

		/// <summary>
		/// Draws a contour with an optional step at macro.a, a slant of macro.beta up to E + f, a
		/// half circle of radius r at x = a + g, and a final run to x = 0. It then records the
		/// chamfer values for the edge.
		/// </summary>
		internal void DrawGroup2WebSubType77(CCam Cam)
		{
			double alpha = (macro.alpha * Math.PI) / 180;
			double beta = (macro.beta * Math.PI) / 180;
			// A zero radius ends the method before any point is emitted, so no face chamfer data
			// is written either.
			if (macro.r == 0)
			{
				return;
			}

			// Edges 0 and 3 get 270/90 and edges 1 and 2 get 90/270 for the half-circle arc.
			switch (edge)
			{
				case 0:
					{
						ad = 270;
						aa = 90;
						break;
					}

				case 1:
					{
						ad = 90;
						aa = 270;
						break;
					}

				case 2:
					{
						ad = 90;
						aa = 270;
						break;
					}

				case 3:
					{
						ad = 270;
						aa = 90;
						break;
					}
			}

			// The first x is shifted by the horizontal run of alpha over the height E - e - d.
			this.un_point((Niveau)niv, edge, (macro.a + ((Cam.Shape.E - macro.e - macro.d) * Math.Tan(alpha))), this.y + 0, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
			// This point is skipped when d is zero, since it would then equal the point at E - e.
			if (macro.d != 0)
			{
				this.un_point((Niveau)niv, edge, macro.a, this.y + (sgn * (Cam.Shape.E - macro.e - macro.d)), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
			}

			if (macro.e != 0)
			{
				this.un_point((Niveau)niv, edge, macro.a, this.y + (sgn * (Cam.Shape.E - macro.e)), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
			}

			this.un_point((Niveau)niv, edge, macro.a + ((macro.e + macro.f) * Math.Tan(beta)), this.y + (sgn * (Cam.Shape.E + macro.f)), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
			this.un_point((Niveau)niv, edge, macro.a + macro.g, this.y + (sgn * (Cam.Shape.E + macro.f)), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
			// The arc centre sits r above E + f, so the arc joins the point at E + f to the point
			// at E + f + 2r.
			this.un_point((Niveau)niv, edge, macro.a + macro.g, this.y + (sgn * ((Cam.Shape.E + macro.f) + macro.r)), macro.r, ad, aa, ContourChamfer.None, 0, 0, 0, 0);
			this.un_point((Niveau)niv, edge, macro.a + macro.g, this.y + (sgn * ((Cam.Shape.E + macro.f) + (2 * macro.r))), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
			this.un_point((Niveau)niv, edge, macro.c, this.y + (sgn * ((Cam.Shape.E + macro.f) + (2 * macro.r))), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
			this.un_point((Niveau)niv, edge, 0, this.y + (sgn * ((Cam.Shape.E + macro.f) + (2 * macro.r) + macro.b)), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
			// Edge picks the slot: 0 goes to face[1] Deb, 1 to face[1] Fin, 2 to face[2] Fin and 3
			// to face[2] Deb. The third argument of GetStandardChamferUsiFromValue is stored in v3
			// and the fourth in v2, the same mapping as in DrawGroup2WebSubType80.
			switch (edge)
			{
				case 0:
					{
						face[1].usiDeb = GetStandardChamferUsiFromValue(macro.alpha, macro.beta, macro.e, macro.d, Cam.Shape.E);
						face[1].v0Deb = macro.alpha;
						face[1].v1Deb = macro.beta;
						face[1].v2Deb = macro.d;
						face[1].v3Deb = macro.e;
						return;
					}

				case 1:
					{
						face[1].usiFin = GetStandardChamferUsiFromValue(macro.alpha, macro.beta, macro.e, macro.d, Cam.Shape.E);
						face[1].v0Fin = macro.alpha;
						face[1].v1Fin = macro.beta;
						face[1].v2Fin = macro.d;
						face[1].v3Fin = macro.e;
						return;
					}

				case 2:
					{
						face[2].usiFin = GetStandardChamferUsiFromValue(macro.alpha, macro.beta, macro.e, macro.d, Cam.Shape.E);
						face[2].v0Fin = macro.alpha;
						face[2].v1Fin = macro.beta;
						face[2].v2Fin = macro.d;
						face[2].v3Fin = macro.e;
						return;
					}

				case 3:
					{
						face[2].usiDeb = GetStandardChamferUsiFromValue(macro.alpha, macro.beta, macro.e, macro.d, Cam.Shape.E);
						face[2].v0Deb = macro.alpha;
						face[2].v1Deb = macro.beta;
						face[2].v2Deb = macro.d;
						face[2].v3Deb = macro.e;
						return;
					}
			}
		}

		/// <summary>
		/// Draws a stepped contour at macro.a up to macro.b. When r &gt; 0 it then adds an arc of
		/// radius r spanning Cam.Shape.B on level AILE_SUP or AILE_INF, and it records the chamfer
		/// values.
		/// </summary>
		internal void DrawGroup2WebSubType80(CCam Cam)
		{
			// Distance from the arc centre to the chord of length Cam.Shape.B. It needs r to be at
			// least B/2, otherwise the result is NaN. Example: r=10, B=12 gives 8.
			double usiDimH = System.Math.Sqrt((macro.r * macro.r) - ((Cam.Shape.B * Cam.Shape.B) / 4));
			// Half-angle of that chord in degrees: acos(8/10) ≈ 36.87, so the start is -36.87 and
			// the end is 36.87.
			double startAngle = -Math.Acos(usiDimH / macro.r) * 180 / Math.PI;
			double endAngle = -startAngle;
			// a1 is a shared field, written here and reused as the arc's x for edges 0 and 1.
			a1 = macro.a + (((Cam.Shape.E - macro.d - macro.c) * Math.Tan((macro.alpha * Math.PI) / 180)));

			// Edges 1 and 2 turn the arc to the other side, giving start 143.13 and end 216.87 in
			// the example.
			if (edge > 0 && edge < 3)
			{
				startAngle = 180 + startAngle;
				endAngle = 360 - startAngle;
			}

			this.un_point((Niveau)niv, edge, a1, this.y + 0, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
			this.un_point((Niveau)niv, edge, macro.a, this.y + (sgn * (Cam.Shape.E - macro.d - macro.c)), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
			this.un_point((Niveau)niv, edge, macro.a, this.y + (sgn * (Cam.Shape.E - macro.d)), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);

			this.un_point((Niveau)niv, edge, macro.a + System.Math.Abs((macro.d * Math.Tan((macro.beta * Math.PI) / 180))), y + (sgn * Cam.Shape.E), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
			this.un_point((Niveau)niv, edge, macro.a, y + (sgn * Cam.Shape.E), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);

			// macro.f is added outside the sgn factor, so its direction follows the edge rather
			// than sgn.
			if (edge == 0 || edge == 1)
			{
				this.un_point((Niveau)niv, edge, macro.a, y + (sgn * macro.b) - macro.f, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
			}
			else
			{
				this.un_point((Niveau)niv, edge, macro.a, y + (sgn * macro.b) + macro.f, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
			}

			this.un_point((Niveau)niv, edge, macro.a - macro.e, y + (sgn * macro.b), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
			this.un_point((Niveau)niv, edge, 0, y + (sgn * macro.b), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);

			// Brings negative angles into 0..360, so -36.87 becomes 323.13. This runs after the
			// contour points, which do not use these angles.
			if (startAngle < 0) { startAngle += 360; }
			if (endAngle < 0) { endAngle += 360; }

			// Both chord ends (x, ±B/2) lie at distance r from the centre (x - usiDimH, 0). The
			// closing point uses edge 3 - edge, so 0 pairs with 3 and 1 pairs with 2.
			if (macro.r > 0)
			{
				int j = edge;
				switch (j)
				{
					case 0:
					un_point(Niveau.AILE_SUP, edge, a1, -(Cam.Shape.B / 2), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);

					un_point(Niveau.AILE_SUP, edge, a1 - usiDimH, 0, macro.r, startAngle, endAngle, ContourChamfer.None, 0, 0, 0, 0);

					un_point(Niveau.AILE_SUP, 3 - edge, a1, (Cam.Shape.B / 2), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
					break;

					case 1:
					un_point(Niveau.AILE_SUP, edge, a1, -(Cam.Shape.B / 2), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);

					un_point(Niveau.AILE_SUP, edge, a1 - usiDimH, 0, macro.r, startAngle, endAngle, ContourChamfer.None, 0, 0, 0, 0);

					un_point(Niveau.AILE_SUP, 3 - edge, a1, (Cam.Shape.B / 2), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
					break;

					case 2:
					// Edges 2 and 3 place the arc on AILE_INF at x = 0 instead of at a1.
					un_point(Niveau.AILE_INF, edge, 0, -(Cam.Shape.B / 2), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);

					un_point(Niveau.AILE_INF, edge, -usiDimH, 0, macro.r, startAngle, endAngle, ContourChamfer.None, 0, 0, 0, 0);

					un_point(Niveau.AILE_INF, 3 - edge, 0, (Cam.Shape.B / 2), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
					break;

					case 3:
					un_point(Niveau.AILE_INF, edge, 0, -(Cam.Shape.B / 2), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);

					un_point(Niveau.AILE_INF, edge, -usiDimH, 0, macro.r, startAngle, endAngle, ContourChamfer.None, 0, 0, 0, 0);

					un_point(Niveau.AILE_INF, 3 - edge, 0, (Cam.Shape.B / 2), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
					break;
				}

			}

			double usiVO = macro.alpha;
			double usiVR = macro.beta;
			double usiVC = macro.c;
			double usiVG = macro.d;
			// With no c but a positive d, d is passed as the c value and the d slot becomes zero.
			// For example, c=0 and d=3 give usiVC 3 and usiVG 0.
			if (macro.c == 0 && macro.d > 0)
			{
				usiVC = macro.d;
				usiVG = 0;
			}

			int usi = GetStandardChamferUsiFromValue(usiVO, usiVR, usiVG, usiVC, Cam.Shape.E);

			// Uses the same slot mapping as DrawGroup2WebSubType77. Any other edge value leaves
			// face untouched.
			switch (edge)
			{
				case 0:
					{
						face[1].usiDeb = usi;
						face[1].v0Deb = usiVO;
						face[1].v1Deb = usiVR;
						face[1].v2Deb = usiVC;
						face[1].v3Deb = usiVG;
						break;
					}

				case 1:
					{
						face[1].usiFin = usi;
						face[1].v0Fin = usiVO;
						face[1].v1Fin = usiVR;
						face[1].v2Fin = usiVC;
						face[1].v3Fin = usiVG;
						break;
					}

				case 2:
					{
						face[2].usiFin = usi;
						face[2].v0Fin = usiVO;
						face[2].v1Fin = usiVR;
						face[2].v2Fin = usiVC;
						face[2].v3Fin = usiVG;
						break;
					}

				case 3:
					{
						face[2].usiDeb = usi;
						face[2].v0Deb = usiVO;
						face[2].v1Deb = usiVR;
						face[2].v2Deb = usiVC;
						face[2].v3Deb = usiVG;
						break;
					}
			}

		}

	}
}
