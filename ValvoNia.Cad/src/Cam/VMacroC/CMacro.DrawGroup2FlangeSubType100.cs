/*
 * Builds the contour points for one edge of a part from a macro's dimensions, calling un_point
 * once per point at the current level niv and edge. Every method reads class fields as it goes:
 * the macro parameters in macro, edge (0 to 3), the base height y, the side sign sgn and the sizes
 * in Cam.Shape. A point with a radius and two angles sets up an arc, and two methods store those
 * angles in the shared fields ad and aa. The three web methods then write the edge's chamfer data
 * into face[1] for edges 0 and 1 or face[2] for edges 2 and 3. Two of them negate macro.beta in
 * place, so the sign any later code reads depends on how many such calls ran.
 */
using System;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Macro.Ini;

using ValvoNia.Cad.Macro.MacroManager;


namespace ValvoNia.Cad.Cam.VMacroC
{
	internal partial class CMacro
	{
		/// <summary>
		/// Emits three points for one flange edge: a start point, the centre of a circle of radius
		/// macro.r with its start and end angles, and an end point. Both end points lie on that
		/// circle.
		/// </summary>
		internal void DrawGroup2FlangeSubType100(CCam Cam)
		{
			// tan(acos(b/r)) * b works out to sqrt(r² − b²), so for r = 5 and b = 3 the angle is
			// 53.13° and tangentLength is 4. A ratio b/r outside [−1, 1] makes Math.Acos return
			// NaN.
			double acosAngle = Math.Acos(macro.b / macro.r) * 180.0 / Math.PI;
			double tangentLength = Math.Tan(acosAngle / 180.0 * Math.PI) * macro.b;
			// In the same way, a / tan(asin(a/r)) is sqrt(r² − a²). With r = 5 and a = 4,
			// sideLength is 3.
			double asinAngle = Math.Asin(macro.a / macro.r) * 180.0 / Math.PI;
			double sideLength = macro.a / Math.Tan(asinAngle * Math.PI / 180.0);
			// Level 2 draws edges 0 and 1 on the +B/2 side and edges 2 and 3 on the −B/2 side. The
			// other levels swap this mapping.
			if (niv == 2)
			{
				// The arc angles are in degrees and depend on the edge's quadrant. For edge 0 with
				// the 5/3/4 example, ad = 270 + 53.13 and aa = 360 − 36.87, so both are 323.13.
				switch (edge)
				{
				case 0:
					ad = 270.0 + asinAngle;
					aa = 360.0 - (90.0 - acosAngle);
					break;
				case 1:
					ad = 180.0 + (90.0 - acosAngle);
					aa = 270.0 - asinAngle;
					break;
				case 2:
					ad = 90.0 + asinAngle;
					aa = 180.0 - (90.0 - acosAngle);
					break;
				case 3:
					ad = 90.0 - acosAngle;
					aa = 90.0 - asinAngle;
					break;
				}
				if (edge == 0 || edge == 1)
				{
					// With centre (−a, B/2 + b), the start point is offset by (tangentLength, −b)
					// and the end point by (a, −sideLength). Both offsets have length r, for
					// example (4, −3) and (4, −3) when r = 5.
					un_point((Niveau)niv, edge, tangentLength - macro.a, Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
					un_point((Niveau)niv, edge, 0.0 - macro.a, Cam.Shape.B / 2.0 + macro.b, macro.r, ad, aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
					un_point((Niveau)niv, edge, 0.0, Cam.Shape.B / 2.0 - sideLength + macro.b, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
					return;
				}
				// This is the mirror image of the block above, with y and the sign of b flipped,
				// so the points lie on the −B/2 side.
				un_point((Niveau)niv, edge, tangentLength - macro.a, 0.0 - Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				un_point((Niveau)niv, edge, 0.0 - macro.a, 0.0 - Cam.Shape.B / 2.0 - macro.b, macro.r, ad, aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				un_point((Niveau)niv, edge, 0.0, 0.0 - Cam.Shape.B / 2.0 + sideLength - macro.b, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				return;
			}
			// These are the same per-edge angles as at level 2. They are repeated because the
			// level-2 branch has already returned.
			switch (edge)
			{
			case 0:
				ad = 270.0 + asinAngle;
				aa = 360.0 - (90.0 - acosAngle);
				break;
			case 1:
				ad = 180.0 + (90.0 - acosAngle);
				aa = 270.0 - asinAngle;
				break;
			case 2:
				ad = 90.0 + asinAngle;
				aa = 180.0 - (90.0 - acosAngle);
				break;
			case 3:
				ad = 90.0 - acosAngle;
				aa = 90.0 - asinAngle;
				break;
			}
			// At levels other than 2, edges 2 and 3 take the +B/2 form and edges 0 and 1 fall
			// through to the −B/2 form below.
			if (edge == 2 || edge == 3)
			{
				un_point((Niveau)niv, edge, tangentLength - macro.a, Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				un_point((Niveau)niv, edge, 0.0 - macro.a, Cam.Shape.B / 2.0 + macro.b, macro.r, ad, aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				un_point((Niveau)niv, edge, 0.0, Cam.Shape.B / 2.0 - sideLength + macro.b, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				return;
			}
			un_point((Niveau)niv, edge, tangentLength - macro.a, 0.0 - Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			un_point((Niveau)niv, edge, 0.0 - macro.a, 0.0 - Cam.Shape.B / 2.0 - macro.b, macro.r, ad, aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			un_point((Niveau)niv, edge, 0.0, 0.0 - Cam.Shape.B / 2.0 + sideLength - macro.b, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
		}

		/// <summary>
		/// Emits a web edge profile made of a bevelled start and a small arc of radius s. A larger
		/// arc of radius r joins it, and the profile ends on a slope of angle beta. The chamfer
		/// values are then recorded on the face.
		/// </summary>
		internal void DrawGroup2WebSubType69(CCam Cam)
		{
			if (Cam == null)
			{
				return;
			}
			// The sign change is written back into macro and happens before the guard below, so it
			// persists even when the method returns without drawing. Edges 2 and 3 use the
			// opposite sign again.
			macro.beta *= -1.0;
			double beta = ((edge == 0 || edge == 1) ? macro.beta : (0.0 - macro.beta));
			// For s greater than r/2, r² − 2rs is negative and the square root for chord would be
			// NaN.
			if ((macro.r == 0.0 && macro.s == 0.0) || macro.s > macro.r / 2.0)
			{
				return;
			}
			// For r = 10 and s = 2: offset = 4/8 = 0.5, chord = sqrt(60) ≈ 7.746, and shift = 2 ·
			// 7.746 / 8 ≈ 1.936.
			double offset = macro.s * macro.s / (macro.r - macro.s);
			double chord = Math.Sqrt(macro.r * macro.r - 2.0 * macro.r * macro.s);
			double shift = macro.s * chord / (macro.r - macro.s);
			double startAngle1 = 0.0;
			double endAngle1 = 0.0;
			double startAngle2 = 0.0;
			double endAngle2 = 0.0;
			// (x2, y2) is the centre of the small arc. (x1, y1) lies s below it, and (x3, y3) lies
			// at distance s from it, because shift² + offset² equals s². (x4, y4) is the end of
			// the large arc, at height E + r.
			double x1 = macro.a - macro.s;
			double y1 = y + sgn * Cam.Shape.E;
			double x2 = macro.a - macro.s;
			double y2 = y + sgn * (Cam.Shape.E + macro.s);
			double x3 = macro.a - (macro.s - shift);
			double y3 = y + sgn * (Cam.Shape.E + macro.s + offset);
			double x4 = macro.a - (macro.s + chord);
			double y4 = y + sgn * (Cam.Shape.E + macro.r);
			double centerX = -1.0;
			double centerY = -1.0;
			// GetArcCenter is given heights without y and sgn, so only centerX is kept. The point
			// at height E below x4 is at distance r from both (x3, E + s + offset) and (x4, E +
			// r), which is why centerY is set to y + sgn · E.
			GetArcCenter(ref centerX, ref centerY, x3, Cam.Shape.E + macro.s + offset, x4, Cam.Shape.E + macro.r, Math.Abs(macro.r));
			centerY = y + sgn * Cam.Shape.E;
			// Point 3 lies on the line through both centres, on the same side of each, so the two
			// arcs share their angle there. Each case therefore reuses one arc's angle at point 3
			// as the other arc's bound.
			switch (edge)
			{
			case 0:
				endAngle1 = Angle_2_Points(x2, y2, x1, y1);
				startAngle1 = 0.0 - Angle_2_Points(x3, y3, x2, y2);
				endAngle2 = startAngle1;
				startAngle2 = Angle_2_Points(centerX, centerY, x4, y4);
				break;
			case 1:
				startAngle1 = Angle_2_Points(x2, y2, x1, y1);
				endAngle1 = Angle_2_Points(x2, y2, x3, y3);
				startAngle2 = endAngle1;
				endAngle2 = Angle_2_Points(centerX, centerY, x4, y4);
				break;
			case 2:
				endAngle1 = Angle_2_Points(x2, y2, x1, y1);
				startAngle1 = Angle_2_Points(x2, y2, x3, y3);
				endAngle2 = startAngle1;
				startAngle2 = Angle_2_Points(centerX, centerY, x4, y4);
				break;
			case 3:
				startAngle1 = Angle_2_Points(x2, y2, x1, y1);
				endAngle1 = 360.0 - Angle_2_Points(x3, y3, x2, y2);
				startAngle2 = endAngle1;
				endAngle2 = Angle_2_Points(centerX, centerY, x4, y4);
				break;
			}
			// When beta is zero or positive, the profile keeps its x positions and the arc points
			// are shifted outward by sgn · p. When beta is negative, every x is shifted by H ·
			// tan|beta| instead.
			if (beta >= 0.0)
			{
				un_point((Niveau)niv, edge, macro.a - macro.c + (Cam.Shape.E - macro.f - macro.e) * Math.Tan(macro.g * Math.PI / 180.0), y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				// The points at E − f − e and E − f are emitted only when e or f is non-zero, so a
				// zero value adds no duplicate point.
				if (macro.e != 0.0)
				{
					un_point((Niveau)niv, edge, macro.a - macro.c, y + sgn * (Cam.Shape.E - macro.f - macro.e), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				}
				if (macro.f != 0.0)
				{
					un_point((Niveau)niv, edge, macro.a - macro.c, y + sgn * (Cam.Shape.E - macro.f), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				}
				un_point((Niveau)niv, edge, macro.a - macro.c + macro.f * Math.Tan(macro.h * Math.PI / 180.0), y + sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				un_point((Niveau)niv, edge, x4, y + sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				un_point((Niveau)niv, edge, x4, y + sgn * (Cam.Shape.E + macro.p), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				// In this branch macro.p is added with sgn, so the shift follows the side of the
				// web like the point before it.
				un_point((Niveau)niv, edge, x1, y1 + sgn * macro.p, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				un_point((Niveau)niv, edge, x2, y2 + sgn * macro.p, macro.s, startAngle1, endAngle1, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				un_point((Niveau)niv, edge, x3, y3 + sgn * macro.p, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				un_point((Niveau)niv, edge, centerX, centerY + sgn * macro.p, macro.r, startAngle2, endAngle2, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				un_point((Niveau)niv, edge, x4, y4 + sgn * macro.p, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				un_point((Niveau)niv, edge, (Cam.Shape.E + macro.b) * Math.Tan(Math.Abs(macro.beta) * Math.PI / 180.0), y + sgn * (Cam.Shape.E + macro.b), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			}
			else
			{
				// For example, H = 200 and |beta| = 5° give heightOffset ≈ 17.5. The closing
				// point's x instead uses H − E − b.
				double heightOffset = Cam.Shape.H * Math.Tan(Math.Abs(macro.beta) * Math.PI / 180.0);
				un_point((Niveau)niv, edge, heightOffset + macro.a - macro.c + (Cam.Shape.E - macro.f - macro.e) * Math.Tan(macro.g * Math.PI / 180.0), y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				if (macro.e != 0.0)
				{
					un_point((Niveau)niv, edge, heightOffset + macro.a - macro.c, y + sgn * (Cam.Shape.E - macro.f - macro.e), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				}
				if (macro.f != 0.0)
				{
					un_point((Niveau)niv, edge, heightOffset + macro.a - macro.c, y + sgn * (Cam.Shape.E - macro.f), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				}
				un_point((Niveau)niv, edge, heightOffset + macro.a - macro.c + macro.f * Math.Tan(macro.h * Math.PI / 180.0), y + sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				un_point((Niveau)niv, edge, heightOffset + x1, y1, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				un_point((Niveau)niv, edge, heightOffset + x2, y2, macro.s, startAngle1, endAngle1, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				un_point((Niveau)niv, edge, heightOffset + x3, y3, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				un_point((Niveau)niv, edge, heightOffset + centerX, centerY, macro.r, startAngle2, endAngle2, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				un_point((Niveau)niv, edge, heightOffset + x4, y4, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				un_point((Niveau)niv, edge, heightOffset + x4, y + sgn * (Cam.Shape.E + macro.b), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				un_point((Niveau)niv, edge, (Cam.Shape.H - Cam.Shape.E - macro.b) * Math.Tan(Math.Abs(macro.beta) * Math.PI / 180.0), y + sgn * (Cam.Shape.E + macro.b), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			}
			// value3 (e) is passed to GetStandardChamferUsiFromValue before value2 (h), but it is
			// stored under the v3 fields.
			double value0 = macro.g;
			double value1 = macro.f;
			double value2 = macro.h;
			double value3 = macro.e;
			int usi = GetStandardChamferUsiFromValue(value0, value1, value3, value2, Cam.Shape.E);
			// Edge 0 fills the Deb fields of face[1] and edge 1 its Fin fields. Edge 2 fills the
			// Fin fields of face[2] and edge 3 its Deb fields.
			switch (edge)
			{
			case 0:
				face[1].usiDeb = usi;
				face[1].v0Deb = value0;
				face[1].v1Deb = value1;
				face[1].v2Deb = value2;
				face[1].v3Deb = value3;
				break;
			case 1:
				face[1].usiFin = usi;
				face[1].v0Fin = value0;
				face[1].v1Fin = value1;
				face[1].v2Fin = value2;
				face[1].v3Fin = value3;
				break;
			case 2:
				face[2].usiFin = usi;
				face[2].v0Fin = value0;
				face[2].v1Fin = value1;
				face[2].v2Fin = value2;
				face[2].v3Fin = value3;
				break;
			case 3:
				face[2].usiDeb = usi;
				face[2].v0Deb = value0;
				face[2].v1Deb = value1;
				face[2].v2Deb = value2;
				face[2].v3Deb = value3;
				break;
			}
		}

		/// <summary>
		/// Emits a web edge with an optional bevel and a quarter arc of radius r into a step of
		/// height b. Depending on the edge, it attaches the beta/f chamfer to one of two points
		/// before the final point at x = 0.
		/// </summary>
		internal void DrawGroup2WebSubType70(CCam Cam)
		{
			if (Cam == null)
			{
				return;
			}
			// Each edge gets one quadrant of 90°, ordered so that edge 0 is 270 to 360 and edge 3
			// is 0 to 90.
			switch (edge)
			{
			case 0:
				ad = 270.0;
				aa = 360.0;
				break;
			case 1:
				ad = 180.0;
				aa = 270.0;
				break;
			case 2:
				ad = 90.0;
				aa = 180.0;
				break;
			case 3:
				ad = 0.0;
				aa = 90.0;
				break;
			}
			// The start point is moved out by (E − e) · tan|alpha|. The corner point at E − e is
			// added only when alpha is non-zero, since otherwise it would lie directly above the
			// start point.
			un_point((Niveau)niv, edge, macro.a + (Cam.Shape.E - macro.e) * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180.0), y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			if (macro.alpha != 0.0)
			{
				un_point((Niveau)niv, edge, macro.a, y + sgn * (Cam.Shape.E - macro.e), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			}
			// For a = 50, b = 30 and r = 10, the arc centre is (40, 20) relative to y. It runs
			// from (50, 20) to (40, 30).
			un_point((Niveau)niv, edge, macro.a, y + sgn * (macro.b - macro.r), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			un_point((Niveau)niv, edge, macro.a - macro.r, y + sgn * (macro.b - macro.r), macro.r, ad, aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			// The chamfer code is 0 when beta is zero, 3 when beta and f are both set, and 1 when
			// beta is set without f. The code is cast to ContourChamfer below.
			int chamfer = 0;
			if (macro.beta != 0.0)
			{
				if (macro.f != 0.0)
				{
					chamfer = 3;
				}
				else
				{
					chamfer = 1;
				}
			}
			// Edges 0 and 1 carry the chamfer on the point at the arc's end (x = a − r). Edges 2
			// and 3 carry it on the next point, at x = c.
			if (edge < 2)
			{
				un_point((Niveau)niv, edge, macro.a - macro.r, y + sgn * macro.b, 0.0, 0.0, 0.0, (ContourChamfer)chamfer, macro.beta, 0.0, macro.f, 0.0);
			}
			else
			{
				un_point((Niveau)niv, edge, macro.a - macro.r, y + sgn * macro.b, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			}
			if (edge < 2)
			{
				un_point((Niveau)niv, edge, macro.c, y + sgn * macro.b, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			}
			else
			{
				un_point((Niveau)niv, edge, macro.c, y + sgn * macro.b, 0.0, 0.0, 0.0, (ContourChamfer)chamfer, macro.beta, 0.0, macro.f, 0.0);
			}
			// The profile closes at x = 0, a further d above the step.
			un_point((Niveau)niv, edge, 0.0, y + sgn * (macro.b + macro.d), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			// Only alpha and e feed the chamfer values here. The other two slots are set to zero.
			double value0 = macro.alpha;
			double value1 = 0.0;
			double value2 = macro.e;
			double value3 = 0.0;
			int usi = GetStandardChamferUsiFromValue(value0, value1, value3, value2, Cam.Shape.E);
			switch (edge)
			{
			case 0:
				face[1].usiDeb = usi;
				face[1].v0Deb = value0;
				face[1].v1Deb = value1;
				face[1].v2Deb = value2;
				face[1].v3Deb = value3;
				break;
			case 1:
				face[1].usiFin = usi;
				face[1].v0Fin = value0;
				face[1].v1Fin = value1;
				face[1].v2Fin = value2;
				face[1].v3Fin = value3;
				break;
			case 2:
				face[2].usiFin = usi;
				face[2].v0Fin = value0;
				face[2].v1Fin = value1;
				face[2].v2Fin = value2;
				face[2].v3Fin = value3;
				break;
			case 3:
				face[2].usiDeb = usi;
				face[2].v0Deb = value0;
				face[2].v1Deb = value1;
				face[2].v2Deb = value2;
				face[2].v3Deb = value3;
				break;
			}
		}

		/// <summary>
		/// Emits a stepped web edge: a bevel of angle alpha, a notch of width b, a rise of d, and a
		/// closing slope of angle beta.
		/// </summary>
		internal void DrawGroup2WebSubType71(CCam Cam)
		{
			if (Cam == null)
			{
				return;
			}
			// The same persistent sign flip as in DrawGroup2WebSubType69. The local beta is
			// negated again for edges 2 and 3.
			macro.beta *= -1.0;
			double beta = ((edge == 0 || edge == 1) ? macro.beta : (0.0 - macro.beta));
			// The same two layouts apply here. A non-negative beta keeps the x values and closes
			// at (E + d) · tan|beta|. A negative beta shifts every point by H · tan|beta| and
			// closes at (H − E − d) · tan|beta|.
			if (beta >= 0.0)
			{
				un_point((Niveau)niv, edge, macro.a + macro.b + (Cam.Shape.E - macro.c) * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180.0), y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				// The point at E − c is skipped when c is zero, since it would coincide with the
				// next point.
				if (macro.c != 0.0)
				{
					un_point((Niveau)niv, edge, macro.a + macro.b, y + sgn * (Cam.Shape.E - macro.c), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				}
				un_point((Niveau)niv, edge, macro.a + macro.b, y + sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				un_point((Niveau)niv, edge, macro.a, y + sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				un_point((Niveau)niv, edge, macro.a, y + sgn * (Cam.Shape.E + macro.d), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				un_point((Niveau)niv, edge, (Cam.Shape.E + macro.d) * Math.Tan(Math.Abs(macro.beta) * Math.PI / 180.0), y + sgn * (Cam.Shape.E + macro.d), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			}
			else
			{
				double heightOffset = Cam.Shape.H * Math.Tan(Math.Abs(macro.beta) * Math.PI / 180.0);
				un_point((Niveau)niv, edge, heightOffset + macro.a + macro.b + (Cam.Shape.E - macro.c) * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180.0), y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				if (macro.c != 0.0)
				{
					un_point((Niveau)niv, edge, heightOffset + macro.a + macro.b, y + sgn * (Cam.Shape.E - macro.c), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				}
				un_point((Niveau)niv, edge, heightOffset + macro.a + macro.b, y + sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				un_point((Niveau)niv, edge, heightOffset + macro.a, y + sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				un_point((Niveau)niv, edge, heightOffset + macro.a, y + sgn * (Cam.Shape.E + macro.d), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				un_point((Niveau)niv, edge, (Cam.Shape.H - Cam.Shape.E - macro.d) * Math.Tan(Math.Abs(macro.beta) * Math.PI / 180.0), y + sgn * (Cam.Shape.E + macro.d), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			}
			// The chamfer code is set to the fixed value 1 with alpha as its only value, on the
			// same face and Deb/Fin mapping as the other web methods.
			switch (edge)
			{
			case 0:
				face[1].usiDeb = 1;
				face[1].v0Deb = macro.alpha;
				break;
			case 1:
				face[1].usiFin = 1;
				face[1].v0Fin = macro.alpha;
				break;
			case 2:
				face[2].usiFin = 1;
				face[2].v0Fin = macro.alpha;
				break;
			case 3:
				face[2].usiDeb = 1;
				face[2].v0Deb = macro.alpha;
				break;
			}
		}
	}
}
