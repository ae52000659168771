/*
 * Builds CAM contour geometry for one macro on the profile held by CCam, using state shared across
 * this partial class: the edge index, the y and sgn placement values, the macro dimensions, the
 * category string and the level. DrawGroup2WebSubType81 flags the edge it touches and emits a
 * chain of web points followed by flange points through un_point. DrawGroup3SubType1_4 chooses a
 * level and a y placement from the category and the macro values, then emits one or two three-call
 * hole groups through un_entraxe, advancing num_entr after each group.
 */
using ValvoNia.Single;
using System;

namespace ValvoNia.Cad.Cam.VMacroC
{
	internal partial class CMacro
	{
		internal void DrawGroup2WebSubType81(CCam Cam)
		{
			// Marks the edge being processed as having an interaction, before any geometry is
			// emitted.
			switch (edge)
			{
			case 0:
				bInteraction0 = true;
				break;
			case 1:
				bInteraction1 = true;
				break;
			case 2:
				bInteraction2 = true;
				break;
			case 3:
				bInteraction3 = true;
				break;
			}
			// Chamfer angle is the slope of macro.d over the flange width left after e and f. For
			// example, with B=200, e=20, f=30 and d=50 this gives atan(50/150), about 18.43
			// degrees.
			double angle = Math.Atan(macro.d / (Cam.Shape.B - macro.e - macro.f));
			double offset = Cam.Shape.B / 2.0 - Cam.Shape.A / 2.0 - macro.e;
			// Because tan(atan(x)) is x, webX equals b+c+d minus offset*d/(B-e-f). With A=10 and
			// the numbers above, offset is 100-5-20=75, so webX is b+c+50-25, which is b+c+25.
			double webX = macro.b + macro.c + macro.d - offset * Math.Tan(angle);
			switch (edge)
			{
			// On edges 0 and 1 the chamfer, converted to degrees, sits on the first web point. The
			// flange points then run from b at -B/2 out to b+c+d at +B/2 on the upper flange.
			case 0:
			case 1:
				un_point(Niveau.AME, edge, webX, y, 0.0, 0.0, 0.0, Blocs.ContourChamfer.Type1, angle / Math.PI * 180.0, 0.0, 0.0, 0.0);
				un_point(Niveau.AME, edge, webX, y + sgn * macro.a, 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				un_point(Niveau.AME, edge, 0.0, y + sgn * macro.a, 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				un_point(Niveau.AILE_SUP, edge, macro.b, (0.0 - Cam.Shape.B) / 2.0, 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				un_point(Niveau.AILE_SUP, edge, macro.b, (0.0 - Cam.Shape.B) / 2.0 + macro.f, 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				un_point(Niveau.AILE_SUP, edge, macro.b + macro.c, (0.0 - Cam.Shape.B) / 2.0 + macro.f, 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				un_point(Niveau.AILE_SUP, edge, macro.b + macro.c + macro.d, Cam.Shape.B / 2.0 - macro.e, 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				// The last point is placed on edge 3-edge, which pairs 0 with 3 and 1 with 2, so
				// the contour closes on the facing edge.
				un_point(Niveau.AILE_SUP, 3 - edge, macro.b + macro.c + macro.d, Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				return;
			// Edges 2 and 3 mirror the other branch: the chamfer moves to the second web point,
			// and the lower flange points are listed in reverse order.
			case 2:
			case 3:
				{
					un_point(Niveau.AME, edge, webX, y, 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
					un_point(Niveau.AME, edge, webX, y + sgn * macro.a, 0.0, 0.0, 0.0, Blocs.ContourChamfer.Type1, angle / Math.PI * 180.0, 0.0, 0.0, 0.0);
					un_point(Niveau.AME, edge, 0.0, y + sgn * macro.a, 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
					un_point(Niveau.AILE_INF, edge, macro.b + macro.c + macro.d, Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
					un_point(Niveau.AILE_INF, edge, macro.b + macro.c + macro.d, Cam.Shape.B / 2.0 - macro.e, 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
					un_point(Niveau.AILE_INF, edge, macro.b + macro.c, (0.0 - Cam.Shape.B) / 2.0 + macro.f, 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
					un_point(Niveau.AILE_INF, edge, macro.b, (0.0 - Cam.Shape.B) / 2.0 + macro.f, 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
					un_point(Niveau.AILE_INF, 3 - edge, macro.b, (0.0 - Cam.Shape.B) / 2.0, 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
					return;
				}
			// For an edge outside 0 to 3 only the switch above has run, and no points are emitted.
			default:
				return;
			}
		}

		internal void DrawGroup3SubType1_4(CCam Cam)
		{
			double factor = 0.0;
			int subType;
			// When sstyp does not parse, subType becomes 0, so this category draws nothing.
			int.TryParse(sstyp, out subType);
			if (categ == jm.fwd(88289))
			{
				// The hole is emitted as three calls: a start point at e+f/2, a call passing f/2
				// with 0 and 360, and the same start point again.
				if (macro.a == 1.0 && subType == 1)
				{
					un_entraxe((Niveau)niv, num_entr, macro.e + macro.f / 2.0, y + sgn * Cam.Shape.H, 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
					un_entraxe((Niveau)niv, num_entr, macro.e, y + sgn * Cam.Shape.H, macro.f / 2.0, 0.0, 360.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
					un_entraxe((Niveau)niv, num_entr, macro.e + macro.f / 2.0, y + sgn * Cam.Shape.H, 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
					num_entr++;
				}
				return;
			}
			int passes = 1;
			int level = niv;
			// For this category, g==1 forces level 3. A value of g==2 gives two passes: the first
			// at niv and the second at level 3.
			if (categ == jm.fwd(88291))
			{
				if (macro.g == 1.0)
				{
					level = 3;
				}
				else if (macro.g == 2.0)
				{
					passes = 2;
				}
			}
			while (passes > 0)
			{
				double ordinate = y;
				factor = sgn;
				// Levels 3 and 1 ignore y and sgn. For example, with H=300 and b=40, level 3 gives
				// -300+40=-260 and level 1 gives 0-40=-40.
				if (level == 3 && categ == jm.fwd(88291))
				{
					ordinate = 0.0 - Cam.Shape.H;
					factor = 1.0;
				}
				else if (level == 1 && categ == jm.fwd(88291))
				{
					ordinate = 0.0;
					factor = -1.0;
				}
				if (categ == jm.fwd(88291))
				{
					un_entraxe((Niveau)level, num_entr, macro.a + macro.c / 2.0, ordinate + factor * macro.b, 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
					un_entraxe((Niveau)level, num_entr, macro.a, ordinate + factor * macro.b, macro.c / 2.0, 0.0, 360.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
					un_entraxe((Niveau)level, num_entr, macro.a + macro.c / 2.0, ordinate + factor * macro.b, 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				}
				else
				{
					// The sign of alpha selects the chamfer kind. Alpha goes into the first angle
					// slot for code 1 and into the second for code 2; when alpha is zero, both
					// slots stay 0.
					int chamfer = 0;
					if (macro.alpha > 0.0)
					{
						chamfer = 1;
					}
					else if (macro.alpha < 0.0)
					{
						chamfer = 2;
					}
					double shift = 0.0;
					if (level == 2 && categ == jm.fwd(88293))
					{
						// The shift makes shift+dim-b collapse to b. For example, with dim=100 and
						// b=20, the offset is 20 instead of 80.
						shift = 0.0 - dim + 2.0 * macro.b;
					}
					if (categ == jm.fwd(88295) && (level == 1 || level == 2))
					{
						// On levels 1 and 2 this category places the hole at -sgn*b regardless of
						// ordinate and factor.
						un_entraxe((Niveau)level, num_entr, macro.a + macro.c / 2.0, sgn * -macro.b, 0.0, 0.0, 0.0, (Blocs.ContourChamfer)chamfer, (chamfer == 1) ? macro.alpha : 0.0, (chamfer == 2) ? macro.alpha : 0.0, 0.0, 0.0);
						un_entraxe((Niveau)level, num_entr, macro.a, sgn * -macro.b, macro.c / 2.0, 0.0, 360.0, (Blocs.ContourChamfer)chamfer, (chamfer == 1) ? macro.alpha : 0.0, (chamfer == 2) ? macro.alpha : 0.0, 0.0, 0.0);
						un_entraxe((Niveau)level, num_entr, macro.a + macro.c / 2.0, sgn * -macro.b, 0.0, 0.0, 0.0, (Blocs.ContourChamfer)chamfer, (chamfer == 1) ? macro.alpha : 0.0, (chamfer == 2) ? macro.alpha : 0.0, 0.0, 0.0);
					}
					else
					{
						un_entraxe((Niveau)level, num_entr, macro.a + macro.c / 2.0, ordinate + factor * (shift + dim - macro.b), 0.0, 0.0, 0.0, (Blocs.ContourChamfer)chamfer, (chamfer == 1) ? macro.alpha : 0.0, (chamfer == 2) ? macro.alpha : 0.0, 0.0, 0.0);
						un_entraxe((Niveau)level, num_entr, macro.a, ordinate + factor * (shift + dim - macro.b), macro.c / 2.0, 0.0, 360.0, (Blocs.ContourChamfer)chamfer, (chamfer == 1) ? macro.alpha : 0.0, (chamfer == 2) ? macro.alpha : 0.0, 0.0, 0.0);
						un_entraxe((Niveau)level, num_entr, macro.a + macro.c / 2.0, ordinate + factor * (shift + dim - macro.b), 0.0, 0.0, 0.0, (Blocs.ContourChamfer)chamfer, (chamfer == 1) ? macro.alpha : 0.0, (chamfer == 2) ? macro.alpha : 0.0, 0.0, 0.0);
					}
				}
				num_entr++;
				// Switching to level 3 only after the first of two passes makes the second hole
				// use the level-3 placement.
				if (passes == 2)
				{
					level = 3;
				}
				passes--;
			}
		}
	}
}
