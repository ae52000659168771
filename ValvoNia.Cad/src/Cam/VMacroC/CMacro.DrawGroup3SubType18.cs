/*
 * Traces macro outlines as chains of un_entraxe entries, using the macro values a through i, r, s
 * and alpha held on the CMacro instance. DrawGroup3SubType18 walks up to six corners of a closed
 * outline. It rounds each corner by handing its two edges to GetArcFromIntersectingLines, then
 * emits the first tangent point, the arc and the second tangent point, and the whole outline
 * shares one num_entr. DrawGroup3SubType20 lays out a rotated grid of full circles, each with its
 * own num_entr. SubType18 also overwrites the shared ad and aa fields, and both methods leave
 * num_entr advanced past what they emit.
 */
using ValvoNia.Cad;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using System;

#pragma warning disable CA2211 // Les champs non constants ne doivent pas être visibles

namespace ValvoNia.Cad.Cam.VMacroC
{
	internal partial class CMacro
	{
		internal void DrawGroup3SubType18(CCam Cam)
		{
			// Each GetArcFromIntersectingLines call replaces arCDATA through out, so this default
			// value is never read.
			CMacroVar.ARCDATA arCDATA = default(CMacroVar.ARCDATA);
			// One INTERSECTIONLINES is reused for every corner. Each block rewrites all four
			// points and the radius, with line1.point2 and line2.point1 both set to the corner
			// being rounded.
			CMacroVar.INTERSECTIONLINES intersectionLines = new CMacroVar.INTERSECTIONLINES();

			// Corner (a, c): the vertical edge from (a, c+e) meets the slanted edge to (a+b, d),
			// rounded with radius s.
			intersectionLines.line1.point1.X = macro.a;
			intersectionLines.line1.point1.Y = macro.c + macro.e;
			intersectionLines.line1.point2.X = macro.a;
			intersectionLines.line1.point2.Y = macro.c;
			intersectionLines.line2.point1.X = macro.a;
			intersectionLines.line2.point1.Y = macro.c;
			intersectionLines.line2.point2.X = macro.a + macro.b;
			intersectionLines.line2.point2.Y = macro.d;
			intersectionLines.radius = macro.s;
			GetArcFromIntersectingLines(Cam, intersectionLines, out arCDATA);
			// Angle_2_Points gets each tangent point together with the arc center. ad belongs to
			// the tangent on line1 and aa to the one on line2; both are class fields, so every
			// corner overwrites them.
			ad = Angle_2_Points(arCDATA.tangentPoint1.X, arCDATA.tangentPoint1.Y, arCDATA.center.X, arCDATA.center.Y);
			aa = Angle_2_Points(arCDATA.tangentPoint2.X, arCDATA.tangentPoint2.Y, arCDATA.center.X, arCDATA.center.Y);
			// Each rounded corner is three entries on the AME level with the same num_entr: the
			// first tangent point with zero radius, the center with radius and start and end
			// angles, then the second tangent point.
			un_entraxe(Niveau.AME, num_entr, arCDATA.tangentPoint1.X, arCDATA.tangentPoint1.Y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			un_entraxe(Niveau.AME, num_entr, arCDATA.center.X, arCDATA.center.Y, macro.s, 0.0 - aa, 0.0 - ad, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			un_entraxe(Niveau.AME, num_entr, arCDATA.tangentPoint2.X, arCDATA.tangentPoint2.Y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);

			// Corner (a+b, d): the slanted edge meets the vertical edge up to (a+b, d+f), also
			// with radius s.
			intersectionLines.line1.point1.X = macro.a;
			intersectionLines.line1.point1.Y = macro.c;
			intersectionLines.line1.point2.X = macro.a + macro.b;
			intersectionLines.line1.point2.Y = macro.d;
			intersectionLines.line2.point1.X = macro.a + macro.b;
			intersectionLines.line2.point1.Y = macro.d;
			intersectionLines.line2.point2.X = macro.a + macro.b;
			intersectionLines.line2.point2.Y = macro.d + macro.f;
			intersectionLines.radius = macro.s;
			GetArcFromIntersectingLines(Cam, intersectionLines, out arCDATA);
			ad = Angle_2_Points(arCDATA.tangentPoint1.X, arCDATA.tangentPoint1.Y, arCDATA.center.X, arCDATA.center.Y);
			aa = Angle_2_Points(arCDATA.tangentPoint2.X, arCDATA.tangentPoint2.Y, arCDATA.center.X, arCDATA.center.Y);
			// In both branches the arc ends at the negated first-tangent angle, and only the start
			// differs. For example, with computed ad=10 and aa=100, d >= c gives start -100 and
			// end -10, while d < c gives start 100 and end -10.
			if (macro.d >= macro.c)
			{
				double num2 = 0.0 - ad;
				ad = aa;
				aa = num2;
			}
			else
			{
				double num3 = 0.0 - ad;
				ad = 0.0 - aa;
				aa = num3;
			}
			un_entraxe(Niveau.AME, num_entr, arCDATA.tangentPoint1.X, arCDATA.tangentPoint1.Y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			un_entraxe(Niveau.AME, num_entr, arCDATA.center.X, arCDATA.center.Y, macro.s, 0.0 - ad, aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			un_entraxe(Niveau.AME, num_entr, arCDATA.tangentPoint2.X, arCDATA.tangentPoint2.Y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);

			// Corner (a+b, d+f), radius r, is drawn only when b differs from g+h. With equal
			// values both of its edges are vertical at X=a+b and form no corner.
			if (macro.a + macro.b != macro.a + macro.g + macro.h)
			{
				intersectionLines.line1.point1.X = macro.a + macro.b;
				intersectionLines.line1.point1.Y = macro.d;
				intersectionLines.line1.point2.X = macro.a + macro.b;
				intersectionLines.line1.point2.Y = macro.d + macro.f;
				intersectionLines.line2.point1.X = macro.a + macro.b;
				intersectionLines.line2.point1.Y = macro.d + macro.f;
				intersectionLines.line2.point2.X = macro.a + macro.g + macro.h;
				intersectionLines.line2.point2.Y = macro.c + macro.e + macro.i;
				intersectionLines.radius = macro.r;
				GetArcFromIntersectingLines(Cam, intersectionLines, out arCDATA);
				ad = Angle_2_Points(arCDATA.tangentPoint1.X, arCDATA.tangentPoint1.Y, arCDATA.center.X, arCDATA.center.Y);
				aa = Angle_2_Points(arCDATA.tangentPoint2.X, arCDATA.tangentPoint2.Y, arCDATA.center.X, arCDATA.center.Y);
				un_entraxe(Niveau.AME, num_entr, arCDATA.tangentPoint1.X, arCDATA.tangentPoint1.Y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				// This arc runs from -aa to ad.
				un_entraxe(Niveau.AME, num_entr, arCDATA.center.X, arCDATA.center.Y, macro.r, 0.0 - aa, ad, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				un_entraxe(Niveau.AME, num_entr, arCDATA.tangentPoint2.X, arCDATA.tangentPoint2.Y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			}
			// With i > 0 the top edge at Y=c+e+i adds corners at (a+g+h, c+e+i) and (a+g, c+e+i).
			// With i <= 0 both are skipped, and the closing corner still takes its first edge from
			// (a+g, c+e+i).
			if (macro.i > 0.0)
			{
				// Skipped when the top edge's Y equals d+f, where the edge from (a+b, d+f) is
				// already horizontal and in line with it.
				if (macro.c + macro.e + macro.i != macro.d + macro.f)
				{
					intersectionLines.line1.point1.X = macro.a + macro.b;
					intersectionLines.line1.point1.Y = macro.d + macro.f;
					intersectionLines.line1.point2.X = macro.a + macro.g + macro.h;
					intersectionLines.line1.point2.Y = macro.c + macro.e + macro.i;
					intersectionLines.line2.point1.X = macro.a + macro.g + macro.h;
					intersectionLines.line2.point1.Y = macro.c + macro.e + macro.i;
					intersectionLines.line2.point2.X = macro.a + macro.g;
					intersectionLines.line2.point2.Y = macro.c + macro.e + macro.i;
					intersectionLines.radius = macro.r;
					GetArcFromIntersectingLines(Cam, intersectionLines, out arCDATA);
					ad = Angle_2_Points(arCDATA.tangentPoint1.X, arCDATA.tangentPoint1.Y, arCDATA.center.X, arCDATA.center.Y);
					aa = Angle_2_Points(arCDATA.tangentPoint2.X, arCDATA.tangentPoint2.Y, arCDATA.center.X, arCDATA.center.Y);
					// The angle order depends on the height of the top edge. When c+e+i is below
					// d+f the arc runs from -ad to -aa, otherwise from -aa to -ad.
					if (macro.c + macro.e + macro.i < macro.f + macro.d)
					{
						ad = 0.0 - ad;
						aa = 0.0 - aa;
					}
					else
					{
						double num5 = 0.0 - ad;
						ad = 0.0 - aa;
						aa = num5;
					}
					un_entraxe(Niveau.AME, num_entr, arCDATA.tangentPoint1.X, arCDATA.tangentPoint1.Y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
					un_entraxe(Niveau.AME, num_entr, arCDATA.center.X, arCDATA.center.Y, macro.r, ad, aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
					un_entraxe(Niveau.AME, num_entr, arCDATA.tangentPoint2.X, arCDATA.tangentPoint2.Y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				}
				// Corner (a+g, c+e+i) joins the top edge to the slanted edge down to (a, c+e); its
				// arc runs from -aa to -ad.
				intersectionLines.line1.point1.X = macro.a + macro.g + macro.h;
				intersectionLines.line1.point1.Y = macro.c + macro.e + macro.i;
				intersectionLines.line1.point2.X = macro.a + macro.g;
				intersectionLines.line1.point2.Y = macro.c + macro.e + macro.i;
				intersectionLines.line2.point1.X = macro.a + macro.g;
				intersectionLines.line2.point1.Y = macro.c + macro.e + macro.i;
				intersectionLines.line2.point2.X = macro.a;
				intersectionLines.line2.point2.Y = macro.c + macro.e;
				intersectionLines.radius = macro.r;
				GetArcFromIntersectingLines(Cam, intersectionLines, out arCDATA);
				ad = Angle_2_Points(arCDATA.tangentPoint1.X, arCDATA.tangentPoint1.Y, arCDATA.center.X, arCDATA.center.Y);
				aa = Angle_2_Points(arCDATA.tangentPoint2.X, arCDATA.tangentPoint2.Y, arCDATA.center.X, arCDATA.center.Y);
				un_entraxe(Niveau.AME, num_entr, arCDATA.tangentPoint1.X, arCDATA.tangentPoint1.Y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				un_entraxe(Niveau.AME, num_entr, arCDATA.center.X, arCDATA.center.Y, macro.r, 0.0 - aa, 0.0 - ad, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				un_entraxe(Niveau.AME, num_entr, arCDATA.tangentPoint2.X, arCDATA.tangentPoint2.Y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			}
			// The closing corner (a, c+e) leads back into the vertical edge at X=a toward (a, c),
			// where the first corner began.
			intersectionLines.line1.point1.X = macro.a + macro.g;
			intersectionLines.line1.point1.Y = macro.c + macro.e + macro.i;
			intersectionLines.line1.point2.X = macro.a;
			intersectionLines.line1.point2.Y = macro.c + macro.e;
			intersectionLines.line2.point1.X = macro.a;
			intersectionLines.line2.point1.Y = macro.c + macro.e;
			intersectionLines.line2.point2.X = macro.a;
			intersectionLines.line2.point2.Y = macro.c;
			intersectionLines.radius = macro.r;
			GetArcFromIntersectingLines(Cam, intersectionLines, out arCDATA);
			ad = Angle_2_Points(arCDATA.tangentPoint1.X, arCDATA.tangentPoint1.Y, arCDATA.center.X, arCDATA.center.Y);
			// aa is taken a full turn lower before it is passed as the start angle, so a computed
			// 270 becomes -90, while the end is -ad.
			aa = Angle_2_Points(arCDATA.tangentPoint2.X, arCDATA.tangentPoint2.Y, arCDATA.center.X, arCDATA.center.Y) - 360.0;
			un_entraxe(Niveau.AME, num_entr, arCDATA.tangentPoint1.X, arCDATA.tangentPoint1.Y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			un_entraxe(Niveau.AME, num_entr, arCDATA.center.X, arCDATA.center.Y, macro.r, aa, 0.0 - ad, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			un_entraxe(Niveau.AME, num_entr, arCDATA.tangentPoint2.X, arCDATA.tangentPoint2.Y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			// num_entr advances once, after all corners, so the whole outline forms one contour
			// number.
			num_entr++;
		}

		/// <summary>
		/// Emits circles of diameter c on a grid with floor(f)+1 steps along d and floor(g)+1 steps
		/// along e, because indices start at 0 and run while they stay within f and g. For example,
		/// f=2.5 and g=1 give 3 by 2, or 6 circles, and a negative f or g gives none.
		/// </summary>
		internal void DrawGroup3SubType20(CCam Cam)
		{
			// alpha is converted from degrees to radians, and for RECTANGLE the rotation is
			// reversed.
			double num = macro.alpha / 180.0 * Math.PI;
			if (categ == "RECTANGLE")
			{
				num *= -1.0;
			}
			// Index num6 moves by d along the angle (num2, num3), and num7 moves by e along the
			// direction turned 90 degrees (num4, num5). For example, alpha=90, d=10 and e=5
			// outside RECTANGLE give steps of about (0, 10) and (-5, 0).
			double num2 = macro.d * Math.Cos(num);
			double num3 = macro.d * Math.Sin(num);
			double num4 = (0.0 - macro.e) * Math.Sin(num);
			double num5 = macro.e * Math.Cos(num);
			double num6 = 0.0;
			double num7 = 0.0;
			while (num6 <= macro.f)
			{
				// Reset here so that each num6 step rescans every num7 index.
				num7 = 0.0;
				while (num7 <= macro.g)
				{
					// Y is used as computed for RECTANGLE or ELLIPSE on level 0. For other
					// categories on level 0 it is measured down from Cam.Shape.H, and on any
					// nonzero level it is negated whatever the category.
					if (categ == "RECTANGLE" || categ == "ELLIPSE")
					{
						if (niv == 0)
						{
							// Each circle is three entries at level niv: the point c/2 left of the
							// center, the center with radius c/2 over 0 to 360 degrees, then the
							// same left point again.
							un_entraxe((Niveau)niv, num_entr, macro.a - macro.c / 2.0 + num6 * num2 + num7 * num4, num6 * num3 + num7 * num5 + macro.b, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
							un_entraxe((Niveau)niv, num_entr, macro.a + num6 * num2 + num7 * num4, num6 * num3 + num7 * num5 + macro.b, macro.c / 2.0, 0.0, 360.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
							un_entraxe((Niveau)niv, num_entr, macro.a - macro.c / 2.0 + num6 * num2 + num7 * num4, num6 * num3 + num7 * num5 + macro.b, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
						}
						else
						{
							un_entraxe((Niveau)niv, num_entr, macro.a - macro.c / 2.0 + num6 * num2 + num7 * num4, 0.0 - (num6 * num3 + num7 * num5 + macro.b), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
							un_entraxe((Niveau)niv, num_entr, macro.a + num6 * num2 + num7 * num4, 0.0 - (num6 * num3 + num7 * num5 + macro.b), macro.c / 2.0, 0.0, 360.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
							un_entraxe((Niveau)niv, num_entr, macro.a - macro.c / 2.0 + num6 * num2 + num7 * num4, 0.0 - (num6 * num3 + num7 * num5 + macro.b), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
						}
					}
					else if (niv == 0)
					{
						un_entraxe((Niveau)niv, num_entr, macro.a - macro.c / 2.0 + num6 * num2 + num7 * num4, Cam.Shape.H - (num6 * num3 + num7 * num5 + macro.b), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
						un_entraxe((Niveau)niv, num_entr, macro.a + num6 * num2 + num7 * num4, Cam.Shape.H - (num6 * num3 + num7 * num5 + macro.b), macro.c / 2.0, 0.0, 360.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
						un_entraxe((Niveau)niv, num_entr, macro.a - macro.c / 2.0 + num6 * num2 + num7 * num4, Cam.Shape.H - (num6 * num3 + num7 * num5 + macro.b), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
					}
					else
					{
						un_entraxe((Niveau)niv, num_entr, macro.a - macro.c / 2.0 + num6 * num2 + num7 * num4, 0.0 - (num6 * num3 + num7 * num5 + macro.b), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
						un_entraxe((Niveau)niv, num_entr, macro.a + num6 * num2 + num7 * num4, 0.0 - (num6 * num3 + num7 * num5 + macro.b), macro.c / 2.0, 0.0, 360.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
						un_entraxe((Niveau)niv, num_entr, macro.a - macro.c / 2.0 + num6 * num2 + num7 * num4, 0.0 - (num6 * num3 + num7 * num5 + macro.b), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
					}
					// Each circle gets its own contour number, unlike the single number
					// DrawGroup3SubType18 gives its outline.
					num_entr++;
					num7++;
				}
				num6++;
			}
		}
	}
}
