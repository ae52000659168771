/*
 * Builds one end of a contour from macro dimensions and records how that end's two faces are
 * treated, for three sub-types of group 1. Each method appends its outline through un_point, in
 * order along the contour. It reads the shared fields categ, edge, y, sgn, niv and macro, and uses
 * Cam.Shape.H and E for the height and thickness. It then writes the usi code and v0–v3 values of
 * face[1] and face[2]. Edges 0 and 3 fill the Deb fields and edges 1 and 2 fill the Fin fields.
 * SubType35 also leaves edge, y and sgn changed for later calls.
 */
using System;
using ValvoNia.Base;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Macro;

namespace ValvoNia.Cad.Cam.VMacroC
{
	partial class CMacro
	{
		/// <summary>
		/// Depending on categ, draws either a straight corner cut or a cut whose corner is rounded
		/// by a fillet of radius macro.r. The fillet is tangent to the lines from its center to
		/// (macro.a, H) and to (macro.b, 0). It then stores chamfer data for both faces.
		/// </summary>
		internal void DrawGroup1SubType33(CCam Cam)
		{
			double CenterX, CenterY;
			double X1, Y1;
			double X2, Y2;
			double Dist1, Ang1, Tan1, TX1, TY1;
			double Dist2, Ang2, Tan2, TX2, TY2;
			int C;

			// A null Cam returns before any point is added or any face field is written.
			if (Cam == null)
			{
				return;
			}

			//defini les points des deux faces associé a la forme 
			if (categ == jm.fwd(88575))
			{
				// The fillet center sits at x = macro.r and at height H − macro.c, measured from y
				// in the direction sgn. The two outer points lie on the far face (H) and the near
				// face (0).
				CenterX = macro.r;
				CenterY = y + sgn * (Cam.Shape.H - macro.c);
				X1 = macro.a;
				Y1 = y + sgn * Cam.Shape.H;
				X2 = macro.b;
				Y2 = y + sgn * 0.0;
				// Distance from the top point to the fillet center. Asin(r/Dist1) is the angle
				// between that line and the tangent line. For example, r = 3 and Dist1 = 5 give
				// 36.87° and a tangent length of √(25 − 9) = 4.
				Dist1 = Math.Sqrt(Math.Pow(X1 - CenterX, 2.0) + Math.Pow(Y1 - CenterY, 2.0));
				Ang1 = Math.Asin(macro.r / Dist1) * 180.0 / 3.141592653589793;
				// The direction of the center-to-point line is offset by the tangent angle and
				// turned 180° so the step walks from X1 back toward the circle. It is then
				// converted to radians for Cos and Sin.
				Ang1 = (Angle_2_Points(CenterX, CenterY, X1, Y1) - Ang1 - 180.0) * 3.141592653589793 / 180.0;
				// The tangent length is only real when the point is at least r away from the
				// center.
				Tan1 = Math.Sqrt(Math.Pow(Dist1, 2.0) - Math.Pow(macro.r, 2.0));
				TX1 = X1 - Tan1 * Math.Cos(Ang1);
				TY1 = Y1 - Tan1 * Math.Sin(Ang1);
				Dist2 = Math.Sqrt(Math.Pow(X2 - CenterX, 2.0) + Math.Pow(Y2 - CenterY, 2.0));
				Ang2 = Math.Asin(macro.r / Dist2) * 180.0 / 3.141592653589793;
				Ang2 = (Angle_2_Points(X2, Y2, CenterX, CenterY) + Ang2) * 3.141592653589793 / 180.0;
				Tan2 = Math.Sqrt(Math.Pow(Dist2, 2.0) - Math.Pow(macro.r, 2.0));
				TX2 = X2 - Tan2 * Math.Cos(Ang2);
				TY2 = Y2 - Tan2 * Math.Sin(Ang2);
				C = edge;
				// The arc start and end angles come from the tangent points as seen from the
				// center. On edges 1 and 2 they are mirrored as 180 − angle and also swapped, so
				// the arc runs the other way. Any other edge value leaves ad and aa as they were.
				switch (C)
				{
					case 0:
					case 3:
						ad = Angle_2_Points(TX1, TY1, CenterX, CenterY);
						aa = Angle_2_Points(TX2, TY2, CenterX, CenterY);
						break;
					case 1:
					case 2:
						aa = 180.0 - Angle_2_Points(TX1, TY1, CenterX, CenterY);
						ad = 180.0 - Angle_2_Points(TX2, TY2, CenterX, CenterY);
						break;
				}
				// Point order is bottom point, then the fillet or corner, then the top point. The
				// arc entry's radius and negated angles describe the curve between the two tangent
				// points.
				un_point((Niveau)niv, edge, X2, Y2, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				// A zero radius skips the arc, because the tangent points would coincide with the
				// corner.
				if (macro.r != 0.0)
				{
					un_point(Niveau.AME, edge, TX2, TY2, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
					un_point(Niveau.AME, edge, CenterX, CenterY, macro.r, 0.0 - aa, 0.0 - ad, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
					un_point(Niveau.AME, edge, TX1, TY1, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				}
				else
				{
					// With r = 0 the center x is also 0, so this single corner is the fillet
					// center itself.
					un_point((Niveau)niv, edge, 0.0, y + sgn * (Cam.Shape.H - macro.c), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				}
				// The last point is tagged with the mirrored edge 3 − edge, so 0↔3 and 1↔2.
				un_point((Niveau)niv, 3 - edge, X1, Y1, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			}
			else if (categ == jm.fwd(88561))
			{
				// Plain straight cut with three points and no fillet. These coordinates are not
				// offset by y or sgn.
				un_point((Niveau)niv, edge, macro.b, 0.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				un_point((Niveau)niv, edge, 0.0, Cam.Shape.H - macro.c, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				un_point((Niveau)niv, 3 - edge, macro.a, Cam.Shape.H, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			}
			else if (categ == jm.fwd(88563))
			{
				// Same construction as the first category, but the tangent offsets are taken on
				// the opposite sides. Later, the negated ad and aa are passed to un_point in
				// swapped order.
				CenterX = macro.r;
				CenterY = y + sgn * (Cam.Shape.H - macro.c);
				X1 = macro.a;
				Y1 = y + sgn * Cam.Shape.H;
				X2 = macro.b;
				Y2 = y + sgn * 0.0;
				Dist1 = Math.Sqrt(Math.Pow(X1 - CenterX, 2.0) + Math.Pow(Y1 - CenterY, 2.0));
				Ang1 = Math.Asin(macro.r / Dist1) * 180.0 / 3.141592653589793;
				Ang1 = (Angle_2_Points(X1, Y1, CenterX, CenterY) + Ang1) * 3.141592653589793 / 180.0;
				Tan1 = Math.Sqrt(Math.Pow(Dist1, 2.0) - Math.Pow(macro.r, 2.0));
				TX1 = X1 - Tan1 * Math.Cos(Ang1);
				TY1 = Y1 - Tan1 * Math.Sin(Ang1);
				Dist2 = Math.Sqrt(Math.Pow(X2 - CenterX, 2.0) + Math.Pow(Y2 - CenterY, 2.0));
				Ang2 = Math.Asin(macro.r / Dist2) * 180.0 / 3.141592653589793;
				Ang2 = (Angle_2_Points(CenterX, CenterY, X2, Y2) - Ang2 - 180.0) * 3.141592653589793 / 180.0;
				Tan2 = Math.Sqrt(Math.Pow(Dist2, 2.0) - Math.Pow(macro.r, 2.0));
				TX2 = X2 - Tan2 * Math.Cos(Ang2);
				TY2 = Y2 - Tan2 * Math.Sin(Ang2);
				C = edge;
				switch (C)
				{
					case 0:
					case 3:
						ad = Angle_2_Points(TX1, TY1, CenterX, CenterY);
						aa = Angle_2_Points(TX2, TY2, CenterX, CenterY);
						break;
					case 1:
					case 2:
						aa = 180.0 - Angle_2_Points(TX1, TY1, CenterX, CenterY);
						ad = 180.0 - Angle_2_Points(TX2, TY2, CenterX, CenterY);
						break;
				}
				un_point((Niveau)niv, edge, X2, Y2, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				if (macro.r != 0.0)
				{
					un_point(Niveau.AME, edge, TX2, TY2, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
					un_point(Niveau.AME, edge, CenterX, CenterY, macro.r, 0.0 - ad, 0.0 - aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
					un_point(Niveau.AME, edge, TX1, TY1, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				}
				else
				{
					un_point((Niveau)niv, edge, 0.0, y + sgn * (Cam.Shape.H - macro.c), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				}
				un_point((Niveau)niv, 3 - edge, X1, Y1, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			}

			// The third category swaps which face gets each set of values. In the other cases
			// face[1] is FaceB and face[2] is FaceA.
			int FaceB = (categ == jm.fwd(88563)) ? 2 : 1;
			int FaceA = (categ == jm.fwd(88563)) ? 1 : 2;
			double V0, V1, V2;
			int Usi;
			// Edges 0 and 3 describe the start of the piece and fill the Deb fields. Edges 1 and 2
			// fill the Fin fields.
			if (edge == 0 || edge == 3)
			{
				// V0 and V1 are the cut's slopes in degrees: atan of macro.b over H − c, and atan
				// of macro.a over macro.c.
				V0 = Math.Atan(macro.b / (Cam.Shape.H - macro.c)) * 180.0 / 3.141592653589793;
				V1 = Math.Atan(macro.a / macro.c) * 180.0 / 3.141592653589793;
				// V2 is the part of the thickness E that lies beyond the corner height, and it is
				// zero when that height reaches E. For example, H = 100, c = 95 and E = 10 give 10
				// − 5 = 5.
				V2 = ((!(Cam.Shape.H - macro.c < Cam.Shape.E)) ? 0.0 : (Cam.Shape.E - (Cam.Shape.H - macro.c)));
				if (V2 == 0.0)
				{
					// Without a remaining depth there is no second slope, so V1 is cleared before
					// the usi code is chosen.
					V1 = 0.0;
				}
				// The usi code comes from these values. v3 simply repeats V2.
				Usi = GetStandardChamferUsiFromValue(V0, V1, V2, 0.0, Cam.Shape.E);
				face[FaceB].usiDeb = Usi;
				face[FaceB].v0Deb = V0;
				face[FaceB].v1Deb = V1;
				face[FaceB].v2Deb = V2;
				face[FaceB].v3Deb = V2;
				// The second face uses the two slopes in swapped roles. Its depth is measured
				// against macro.c instead of H − c.
				V1 = Math.Atan(macro.b / (Cam.Shape.H - macro.c)) * 180.0 / 3.141592653589793;
				V0 = Math.Atan(macro.a / macro.c) * 180.0 / 3.141592653589793;
				// In the example above, c = 95 is not below E = 10, so V2 and V1 both become 0.
				V2 = ((!(macro.c < Cam.Shape.E)) ? 0.0 : (Cam.Shape.E - macro.c));
				if (V2 == 0.0)
				{
					V1 = 0.0;
				}
				Usi = GetStandardChamferUsiFromValue(V0, V1, V2, 0.0, Cam.Shape.E);
				face[FaceA].usiDeb = Usi;
				face[FaceA].v0Deb = V0;
				face[FaceA].v1Deb = V1;
				face[FaceA].v2Deb = V2;
				face[FaceA].v3Deb = V2;
			}
			else
			{
				// Identical to the Deb computation above, but stored in the Fin fields.
				V0 = Math.Atan(macro.b / (Cam.Shape.H - macro.c)) * 180.0 / 3.141592653589793;
				V1 = Math.Atan(macro.a / macro.c) * 180.0 / 3.141592653589793;
				V2 = ((!(Cam.Shape.H - macro.c < Cam.Shape.E)) ? 0.0 : (Cam.Shape.E - (Cam.Shape.H - macro.c)));
				if (V2 == 0.0)
				{
					V1 = 0.0;
				}
				Usi = GetStandardChamferUsiFromValue(V0, V1, V2, 0.0, Cam.Shape.E);
				face[FaceB].usiFin = Usi;
				face[FaceB].v0Fin = V0;
				face[FaceB].v1Fin = V1;
				face[FaceB].v2Fin = V2;
				face[FaceB].v3Fin = V2;
				V1 = Math.Atan(macro.b / (Cam.Shape.H - macro.c)) * 180.0 / 3.141592653589793;
				V0 = Math.Atan(macro.a / macro.c) * 180.0 / 3.141592653589793;
				V2 = ((!(macro.c < Cam.Shape.E)) ? 0.0 : (Cam.Shape.E - macro.c));
				if (V2 == 0.0)
				{
					V1 = 0.0;
				}
				Usi = GetStandardChamferUsiFromValue(V0, V1, V2, 0.0, Cam.Shape.E);
				face[FaceA].usiFin = Usi;
				face[FaceA].v0Fin = V0;
				face[FaceA].v1Fin = V1;
				face[FaceA].v2Fin = V2;
				face[FaceA].v3Fin = V2;
			}
		}

		/// <summary>
		/// Straight three-point cut. It runs from (d, 0) through (a, H − b) to (c, H), and the last
		/// point is on the mirrored edge.
		/// </summary>
		internal void DrawGroup1SubType34(CCam Cam)
		{
			if (Cam == null)
			{
				return;
			}
				un_point((Niveau)niv, edge, macro.d, 0.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				un_point((Niveau)niv, edge, macro.a, Cam.Shape.H - macro.b, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				un_point((Niveau)niv, 3 - edge, macro.c, Cam.Shape.H, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				if (edge == 0 || edge == 3)
				{
					// A positive macro.a gives usi code 2, and otherwise 0.
					face[1].usiDeb = ((macro.a > 0.0) ? 2 : 0);
					// The slope in degrees between the bottom point and the middle point. For
					// example, a = 10, d = 0, H = 100 and b = 50 give atan(10/50) ≈ 11.31°.
					face[1].v1Deb = System.Math.Atan((macro.a - macro.d) / (Cam.Shape.H - macro.b)) * 180.0 / 3.141592653589793;
					face[2].usiDeb = ((macro.a > 0.0) ? 2 : 0);
					// The second face uses the slope from the top point to the middle point over
					// the height macro.b.
					face[2].v1Deb = System.Math.Atan((macro.a - macro.c) / macro.b) * 180.0 / 3.141592653589793;
				}
				else
				{
					face[1].usiFin = ((macro.a > 0.0) ? 2 : 0);
					face[1].v1Fin = System.Math.Atan((macro.a - macro.d) / (Cam.Shape.H - macro.b)) * 180.0 / 3.141592653589793;
					face[2].usiFin = ((macro.a > 0.0) ? 2 : 0);
					face[2].v1Fin = System.Math.Atan((macro.a - macro.c) / macro.b) * 180.0 / 3.141592653589793;
				}
		}

		/// <summary>
		/// Draws two similar step profiles, one per side. Each is an optional bevel and flats up to
		/// thickness E, a semicircle of radius r, and a run out to an end x. The first profile uses
		/// beta, h, i, j, c and d. The second uses alpha, e, f, g, a and b. Each side then gets a
		/// usi code classifying its parameter pattern.
		/// </summary>
		internal void DrawGroup1SubType35(CCam Cam)
		{
			int usiBeta = 0;
			int usiAlpha;

			if (Cam == null)
			{
				return;
			}
				// The semicircle's start and end angles. Edges 0 and 3 use 270→90, and edges 1 and
				// 2 use 90→270.
				switch (edge)
				{
				case 0:
					ad = 270.0;
					aa = 90.0;
					break;
				case 1:
					ad = 90.0;
					aa = 270.0;
					break;
				case 2:
					ad = 90.0;
					aa = 270.0;
					break;
				case 3:
					ad = 270.0;
					aa = 90.0;
					break;
				}
				// The bevel base is the height E − i − j times tan|beta|. With beta = 0 this point
				// falls on x = 0.
				un_point((Niveau)niv, edge, (Cam.Shape.E - macro.i - macro.j) * System.Math.Tan(System.Math.Abs(macro.beta) * 3.141592653589793 / 180.0), y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				un_point((Niveau)niv, edge, 0.0, y + (double)sgn * (Cam.Shape.E - macro.j - macro.i), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				un_point((Niveau)niv, edge, 0.0, y + (double)sgn * (Cam.Shape.E - macro.j), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				un_point((Niveau)niv, edge, macro.j * System.Math.Tan(System.Math.Abs(macro.h) * 3.141592653589793 / 180.0), y + (double)sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				un_point((Niveau)niv, edge, macro.c - macro.r, y + (double)sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				// The arc is centered r above the top at E, so it joins (c − r, E) to (c − r, E +
				// 2r).
				un_point((Niveau)niv, edge, macro.c - macro.r, y + (double)sgn * (Cam.Shape.E + macro.r), macro.r, ad, aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				un_point((Niveau)niv, edge, macro.c - macro.r, y + (double)sgn * (Cam.Shape.E + 2.0 * macro.r), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				un_point((Niveau)niv, edge, macro.d, y + (double)sgn * (Cam.Shape.E + 2.0 * macro.r), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				// Switches to the opposite edge (0↔3, 1↔2). y is moved to H for edges 2 and 3 and
				// to 0 otherwise, and the direction is flipped. These changes persist in the
				// fields.
				edge = 3 - edge;
				if (edge >= 2)
				{
					y = Cam.Shape.H;
				}
				else
				{
					y = 0.0;
				}
				// With sgn negated, the second profile grows from the opposite face toward the
				// first.
				sgn *= -1;
				un_point((Niveau)niv, edge, (Cam.Shape.E - macro.g - macro.f) * System.Math.Tan(System.Math.Abs(macro.alpha) * 3.141592653589793 / 180.0), y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				un_point((Niveau)niv, edge, 0.0, y + (double)sgn * (Cam.Shape.E - macro.g - macro.f), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				un_point((Niveau)niv, edge, 0.0, y + (double)sgn * (Cam.Shape.E - macro.g), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				un_point((Niveau)niv, edge, macro.g * System.Math.Tan(System.Math.Abs(macro.e) * 3.141592653589793 / 180.0), y + (double)sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				un_point((Niveau)niv, edge, macro.a - macro.r, y + (double)sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				un_point((Niveau)niv, edge, macro.a - macro.r, y + (double)sgn * (Cam.Shape.E + macro.r), macro.r, ad, aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				un_point((Niveau)niv, edge, macro.a - macro.r, y + (double)sgn * (Cam.Shape.E + 2.0 * macro.r), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				un_point((Niveau)niv, edge, macro.b, y + (double)sgn * (Cam.Shape.E + 2.0 * macro.r), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);

				usiBeta = 0;
				// The first condition that matches sets the code, and 0 remains if none matches.
				// For example, beta ≠ 0 with i, j and h all zero gives 1. Codes 2 and 4 differ by
				// whether j equals E within 0.01.
				if (macro.beta != 0.0 && macro.i == 0.0 && macro.j == 0.0 && macro.h == 0.0)
				{
					usiBeta = 1;
				}
				else if (macro.beta == 0.0 && macro.i == 0.0 && System.Math.Abs(Cam.Shape.E - macro.j) < 0.01 && macro.h != 0.0)
				{
					usiBeta = 2;
				}
				else if (macro.beta != 0.0 && macro.i != 0.0 && macro.j == 0.0 && macro.h == 0.0)
				{
					usiBeta = 3;
				}
				else if (macro.beta == 0.0 && System.Math.Abs(Cam.Shape.E - macro.j) > 0.01 && macro.h != 0.0)
				{
					usiBeta = 4;
				}
				else if (macro.beta != 0.0 && macro.i == 0.0 && macro.j != 0.0 && macro.h != 0.0)
				{
					usiBeta = 5;
				}
				else if (macro.beta != 0.0 && macro.i != 0.0 && macro.j != 0.0 && macro.h != 0.0)
				{
					usiBeta = 6;
				}

				// Same classification for the second side, using alpha, f, g and e.
				usiAlpha = 0;
				if (macro.alpha != 0.0 && macro.f == 0.0 && macro.g == 0.0 && macro.e == 0.0)
				{
					usiAlpha = 1;
				}
				else if (macro.alpha == 0.0 && macro.f == 0.0 && System.Math.Abs(Cam.Shape.E - macro.g) < 0.01 && macro.e != 0.0)
				{
					usiAlpha = 2;
				}
				else if (macro.alpha != 0.0 && macro.f != 0.0 && macro.g == 0.0 && macro.e == 0.0)
				{
					usiAlpha = 3;
				}
				else if (macro.alpha == 0.0 && System.Math.Abs(Cam.Shape.E - macro.g) > 0.01 && macro.e != 0.0)
				{
					usiAlpha = 4;
				}
				else if (macro.alpha != 0.0 && macro.f == 0.0 && macro.g != 0.0 && macro.e != 0.0)
				{
					usiAlpha = 5;
				}
				else if (macro.alpha != 0.0 && macro.f != 0.0 && macro.g != 0.0 && macro.e != 0.0)
				{
					usiAlpha = 6;
				}

				// This tests the already-flipped edge. Flipping keeps 0/3 and 1/2 in the same
				// group, so the entry edge decides Deb versus Fin.
				if (edge == 0 || edge == 3)
				{
					face[1].usiDeb = usiBeta;
					face[1].v0Deb = macro.beta;
					face[1].v1Deb = macro.h;
					face[1].v2Deb = macro.i;
					face[1].v3Deb = macro.j;
					face[2].usiDeb = usiAlpha;
					face[2].v0Deb = macro.alpha;
					face[2].v1Deb = macro.e;
					face[2].v2Deb = macro.f;
					face[2].v3Deb = macro.g;
				}
				else
				{
					face[1].usiFin = usiBeta;
					face[1].v0Fin = macro.beta;
					face[1].v1Fin = macro.h;
					face[1].v2Fin = macro.i;
					face[1].v3Fin = macro.j;
					face[2].usiFin = usiAlpha;
					face[2].v0Fin = macro.alpha;
					face[2].v1Fin = macro.e;
					face[2].v2Fin = macro.f;
					face[2].v3Fin = macro.g;
				}
		}
	}
}
