/*
 * Builds contour points for two profile variants by calling un_point in sequence, with each local
 * Y placed at y + sgn·(value) so the profile can be mirrored about the baseline y. Variant 148
 * draws a lower profile near Shape.E and a mirrored upper one near Shape.H − Shape.E, each a small
 * fillet of radius s tangent to a larger arc of radius r, plus an optional rectangle. Variant 149
 * draws a step of width b rising d above Shape.E, with optional rounded corners, and a chamfered
 * straight edge between the halves. Both read macro fields and the shared state edge, niv, y and
 * sgn, then write chamfer settings into face[1] and face[2]. They use the Deb fields when edge is
 * 0 or 3 and the Fin fields otherwise.
 */
using System;
using devDept.Geometry;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Macro;

namespace ValvoNia.Cad.Cam.VMacroC
{
	internal partial class CMacro
	{
		internal void DrawGroup1SubType148(CCam Cam)
		{
			// && binds tighter than ||, so this returns when r and s are both zero or when s
			// exceeds r/2. For positive r, s ≤ r/2 keeps r − 2s ≥ 0 under the square root below
			// and keeps r − s at least r/2, so the divisions are defined.
			if (macro.r == 0.0 && macro.s == 0.0 || macro.s > macro.r / 2.0)
			{
				return;
			}
			// The fillet circle (radius s) and the large circle (radius r) are internally tangent,
			// so their centres are r − s apart. Example r=10, s=2: tangentOffset = 4/8 = 0.5,
			// chord = √60 ≈ 7.746, tangentShift = 2·7.746/8 ≈ 1.936. The tangent point then lies
			// (1.936, 0.5) from the fillet centre, exactly 2 away.
			double tangentOffset = macro.s * macro.s / (macro.r - macro.s);
			double chord = Math.Sqrt(macro.r * macro.r - 2.0 * macro.r * macro.s);
			double tangentShift = macro.s * chord / (macro.r - macro.s);
			double smallStart = 0.0;
			double smallEnd = 0.0;
			double largeStart = 0.0;
			double largeEnd = 0.0;
			// Edges 0 and 3 use column 0 and the other edges use column 1, both for the flag and
			// for the cut value copied into beta.
			RobotSideModified[0, ((edge == 0 || edge == 3) ? 0 : 1)] = true;
			macro.beta = Cam.Break.cut[0, ((edge == 0 || edge == 3) ? 0 : 1)];
			if (edge == 0 || edge == 3)
			{
				macro.beta = -macro.beta;
			}
			// This stacks with the edge negation above, so edge 0 or 3 combined with either
			// category leaves beta with the sign of the cut value.
			if (categ == jm.fwd(88339) || categ == jm.fwd(88341))
			{
				macro.beta = -macro.beta;
			}
			// The fillet starts at the bottom of its circle: the centre is s above Shape.E, and
			// the start point is on Shape.E directly below it.
			double startX = macro.i - macro.s;
			double startY = Cam.Shape.E;
			double smallCenterX = macro.i - macro.s;
			double smallCenterY = Cam.Shape.E + macro.s;
			double tangentX = macro.i - (macro.s - tangentShift);
			double tangentY = Cam.Shape.E + macro.s + tangentOffset;
			// Edges 0 and 3 swap which angle is the start and which is the end, reversing the
			// direction in which the fillet is traversed.
			if (edge == 0 || edge == 3)
			{
				smallEnd = Angle_2_Points(smallCenterX, smallCenterY, startX, startY);
				smallStart = 0.0 - Angle_2_Points(tangentX, tangentY, smallCenterX, smallCenterY);
			}
			else
			{
				smallStart = Angle_2_Points(smallCenterX, smallCenterY, startX, startY);
				smallEnd = Angle_2_Points(smallCenterX, smallCenterY, tangentX, tangentY);
			}
			// The end point is the top of the large circle, r above Shape.E. With the centre
			// pinned to Shape.E below, the centre X equals endX: 10 − 2 − 7.746 in the example.
			double endX = macro.i - (macro.s + chord);
			double endY = Cam.Shape.E + macro.r;
			double largeCenterX = -1.0;
			double largeCenterY = -1.0;
			GetArcCenter(ref largeCenterX, ref largeCenterY, tangentX, tangentY, endX, endY, Math.Abs(macro.r));
			// Only the X written by GetArcCenter is kept. Y = Shape.E agrees with the
			// construction: the centre distance is √(chord² + s²) = √(60 + 4) = 8 = r − s.
			largeCenterY = Cam.Shape.E;
			// At an internal tangency the two centres and the tangent point are collinear, so the
			// large arc reuses the fillet's tangent-side angle instead of recomputing it.
			if (edge == 0 || edge == 3)
			{
				largeEnd = smallStart;
				largeStart = Angle_2_Points(largeCenterX, largeCenterY, endX, endY);
			}
			else
			{
				largeStart = smallEnd;
				largeEnd = Angle_2_Points(largeCenterX, largeCenterY, endX, endY);
			}
			// The first four points draw the lower chamfer. It runs from the baseline up to
			// Shape.E − m − l and Shape.E − m at X = i − j, with tan(n°) and tan(o°) turning
			// heights into horizontal offsets.
			un_point((Niveau)niv, edge, macro.i - macro.j + (Cam.Shape.E - macro.m - macro.l) * Math.Tan(macro.n * Math.PI / 180.0), y + 0.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			un_point((Niveau)niv, edge, macro.i - macro.j, y + (double)sgn * (Cam.Shape.E - macro.m - macro.l), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			un_point((Niveau)niv, edge, macro.i - macro.j, y + (double)sgn * (Cam.Shape.E - macro.m), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			un_point((Niveau)niv, edge, macro.i - macro.j + macro.m * Math.Tan(macro.o * Math.PI / 180.0), y + (double)sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			// The outline rises q from the fillet start, and every fillet and arc point after it
			// is raised by the same q.
			un_point((Niveau)niv, edge, startX, y + (double)sgn * startY, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			un_point((Niveau)niv, edge, startX, y + (double)sgn * (startY + macro.q), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			// Points with a non-zero radius pass the arc centre, radius and start/end angles
			// instead of a plain vertex.
			un_point((Niveau)niv, edge, smallCenterX, y + (double)sgn * (smallCenterY + macro.q), macro.s, smallStart, smallEnd, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			un_point((Niveau)niv, edge, tangentX, y + (double)sgn * (tangentY + macro.q), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			un_point((Niveau)niv, edge, largeCenterX, y + (double)sgn * (largeCenterY + macro.q), macro.r, largeStart, largeEnd, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			un_point((Niveau)niv, edge, endX, y + (double)sgn * (endY + macro.q), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			// From the top of the large arc the outline rises to Shape.E + b + q and then runs to
			// X = 0.
			un_point((Niveau)niv, edge, endX, y + (double)sgn * (Cam.Shape.E + macro.b + macro.q), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			un_point((Niveau)niv, edge, 0.0, y + (double)sgn * (Cam.Shape.E + macro.b + macro.q), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			// The rectangle from X = 0 to X = t, between Shape.H − d − k and Shape.H − d, is drawn
			// only when d, k and t are all non-zero.
			if (macro.d != 0.0 && macro.k != 0.0 && macro.t != 0.0)
			{
				un_point((Niveau)niv, edge, 0.0, y + (double)sgn * (Cam.Shape.H - macro.d - macro.k), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				un_point((Niveau)niv, edge, macro.t, y + (double)sgn * (Cam.Shape.H - macro.d - macro.k), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				un_point((Niveau)niv, edge, macro.t, y + (double)sgn * (Cam.Shape.H - macro.d), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				un_point((Niveau)niv, edge, 0.0, y + (double)sgn * (Cam.Shape.H - macro.d), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			}
			// The upper profile mirrors the lower one about the centre: i becomes a, the raise q
			// becomes a drop p, and Y is measured down from Shape.H − Shape.E.
			startX = macro.a - macro.s;
			startY = Cam.Shape.H - Cam.Shape.E;
			smallCenterX = macro.a - macro.s;
			smallCenterY = Cam.Shape.H - Cam.Shape.E - macro.s;
			tangentX = macro.a - (macro.s - tangentShift);
			tangentY = Cam.Shape.H - Cam.Shape.E - macro.s - tangentOffset;
			if (edge == 0 || edge == 3)
			{
				smallStart = Angle_2_Points(smallCenterX, smallCenterY, startX, startY);
				smallEnd = 360.0 - Angle_2_Points(tangentX, tangentY, smallCenterX, smallCenterY);
			}
			else
			{
				smallEnd = Angle_2_Points(smallCenterX, smallCenterY, startX, startY);
				smallStart = Angle_2_Points(smallCenterX, smallCenterY, tangentX, tangentY);
			}
			endX = macro.a - (macro.s + chord);
			endY = Cam.Shape.H - Cam.Shape.E - macro.r;
			largeCenterX = -1.0;
			largeCenterY = -1.0;
			// The tangent and end arguments are swapped relative to the lower call, matching the
			// mirrored orientation.
			GetArcCenter(ref largeCenterX, ref largeCenterY, endX, endY, tangentX, tangentY, Math.Abs(macro.r));
			largeCenterY = Cam.Shape.H - Cam.Shape.E;
			if (edge == 0 || edge == 3)
			{
				largeStart = smallEnd;
				largeEnd = Angle_2_Points(largeCenterX, largeCenterY, endX, endY);
			}
			else
			{
				largeEnd = smallStart;
				largeStart = Angle_2_Points(largeCenterX, largeCenterY, endX, endY);
			}
			// Points are emitted from X = 0 back toward the face, the reverse of the lower half,
			// so the outline continues from where it left off.
			un_point((Niveau)niv, edge, 0.0, y + (double)sgn * (Cam.Shape.H - (Cam.Shape.E + macro.b + macro.p)), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			un_point((Niveau)niv, edge, endX, y + (double)sgn * (Cam.Shape.H - (Cam.Shape.E + macro.b + macro.p)), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			un_point((Niveau)niv, edge, endX, y + (double)sgn * (endY - macro.p), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			un_point((Niveau)niv, edge, largeCenterX, y + (double)sgn * (largeCenterY - macro.p), macro.r, largeStart, largeEnd, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			un_point((Niveau)niv, edge, tangentX, y + (double)sgn * (tangentY - macro.p), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			un_point((Niveau)niv, edge, smallCenterX, y + (double)sgn * (smallCenterY - macro.p), macro.s, smallStart, smallEnd, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			un_point((Niveau)niv, edge, startX, y + (double)sgn * (startY - macro.p), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			un_point((Niveau)niv, edge, startX, y + (double)sgn * startY, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			un_point((Niveau)niv, edge, macro.a - macro.c + macro.f * Math.Tan(macro.h * Math.PI / 180.0), y + (double)sgn * (Cam.Shape.H - Cam.Shape.E), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			un_point((Niveau)niv, edge, macro.a - macro.c, y + (double)sgn * (Cam.Shape.H - Cam.Shape.E + macro.f), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			un_point((Niveau)niv, edge, macro.a - macro.c, y + (double)sgn * (Cam.Shape.H - Cam.Shape.E + macro.f + macro.e), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			// 3 − edge maps edge 0↔3 and 1↔2 for this final point only.
			un_point((Niveau)niv, 3 - edge, macro.a - macro.c + (Cam.Shape.E - macro.f - macro.e) * Math.Tan(macro.g * Math.PI / 180.0), y + (double)sgn * Cam.Shape.H, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			// face[1] receives the lower chamfer parameters (n, o, l, m) and face[2] the upper
			// ones (g, h, e, f).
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

		internal void DrawGroup1SubType149(CCam Cam)
		{
			// A null Cam returns before any point is emitted, so face data stays untouched.
			if (Cam == null)
			{
				return;
			}
			// The g and j points are skipped when zero because each would then coincide with its
			// neighbour. With g = 0, Shape.E − g − j equals the next point's Shape.E − j, and with
			// j = 0 the next point is (a + c, Shape.E).
			un_point((Niveau)niv, edge, macro.a + macro.c + (Cam.Shape.E - macro.g - macro.j) * Math.Tan(macro.h / 180.0 * Math.PI), y + 0.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			if (macro.g != 0.0)
			{
				un_point((Niveau)niv, edge, macro.a + macro.c, y + (double)sgn * (Cam.Shape.E - macro.g - macro.j), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			}
			if (macro.j != 0.0)
			{
				un_point((Niveau)niv, edge, macro.a + macro.c, y + (double)sgn * (Cam.Shape.E - macro.j), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			}
			un_point((Niveau)niv, edge, macro.a + macro.c + macro.j * Math.Tan(macro.i / 180.0 * Math.PI), y + (double)sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			un_point((Niveau)niv, edge, macro.a + macro.b, y + (double)sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			// With a non-zero r, both corners at height Shape.E + d are rounded with quarter arcs
			// of radius r. Otherwise the outline takes square corners at (a + b) and a.
			if (macro.r != 0.0)
			{
				if (edge == 0 || edge == 3)
				{
					// ad and aa are class fields, set before each arc and overwritten for the
					// next. Each pair spans 90°, and the pair chosen depends on edge.
					ad = 270.0;
					aa = 0.0;
				}
				else
				{
					ad = 180.0;
					aa = 270.0;
				}
				un_point((Niveau)niv, edge, macro.a + macro.b, y + (double)sgn * (Cam.Shape.E + macro.d - macro.r), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				un_point((Niveau)niv, edge, macro.a + macro.b - macro.r, y + (double)sgn * (Cam.Shape.E + macro.d - macro.r), macro.r, ad, aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				un_point((Niveau)niv, edge, macro.a + macro.b - macro.r, y + (double)sgn * (Cam.Shape.E + macro.d), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				if (edge == 0 || edge == 3)
				{
					ad = 180.0;
					aa = 270.0;
				}
				else
				{
					ad = 270.0;
					aa = 0.0;
				}
				un_point((Niveau)niv, edge, macro.a + macro.r, y + (double)sgn * (Cam.Shape.E + macro.d), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				un_point((Niveau)niv, edge, macro.a + macro.r, y + (double)sgn * (Cam.Shape.E + macro.d - macro.r), macro.r, ad, aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				un_point((Niveau)niv, edge, macro.a, y + (double)sgn * (Cam.Shape.E + macro.d - macro.r), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			}
			else
			{
				un_point((Niveau)niv, edge, macro.a + macro.b, y + (double)sgn * (Cam.Shape.E + macro.d), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				un_point((Niveau)niv, edge, macro.a, y + (double)sgn * (Cam.Shape.E + macro.d), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			}
			// This chamfer type is computed from Shape.A rather than Shape.E. It is attached to
			// the two vertices that carry the alpha, beta, k, l values.
			int chamfer = GetStandardChamferUsiFromValue(macro.alpha, macro.beta, macro.l, macro.k, Cam.Shape.A);
			un_point((Niveau)niv, edge, macro.a, y + (double)sgn * macro.e, 0.0, 0.0, 0.0, (ContourChamfer)chamfer, macro.alpha, macro.beta, macro.k, macro.l);
			un_point((Niveau)niv, edge, 0.0, y + (double)sgn * (macro.e + macro.f), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			un_point((Niveau)niv, edge, 0.0, y + (double)sgn * (Cam.Shape.H - (macro.e + macro.f)), 0.0, 0.0, 0.0, (ContourChamfer)chamfer, macro.alpha, macro.beta, macro.k, macro.l);
			un_point((Niveau)niv, edge, macro.a, y + (double)sgn * (Cam.Shape.H - macro.e), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			// The upper corners mirror the lower ones: each Y becomes Shape.H minus the lower
			// value, and the arc angle pairs are reflected.
			if (macro.r != 0.0)
			{
				if (edge == 0 || edge == 3)
				{
					ad = 90.0;
					aa = 180.0;
				}
				else
				{
					ad = 0.0;
					aa = 90.0;
				}
				un_point((Niveau)niv, edge, macro.a, y + (double)sgn * (Cam.Shape.H - (Cam.Shape.E + macro.d - macro.r)), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				un_point((Niveau)niv, edge, macro.a + macro.r, y + (double)sgn * (Cam.Shape.H - (Cam.Shape.E + macro.d - macro.r)), macro.r, ad, aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				un_point((Niveau)niv, edge, macro.a + macro.r, y + (double)sgn * (Cam.Shape.H - (Cam.Shape.E + macro.d)), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				if (edge == 0 || edge == 3)
				{
					ad = 0.0;
					aa = 90.0;
				}
				else
				{
					ad = 90.0;
					aa = 180.0;
				}
				un_point((Niveau)niv, edge, macro.a + macro.b - macro.r, y + (double)sgn * (Cam.Shape.H - (Cam.Shape.E + macro.d)), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				un_point((Niveau)niv, edge, macro.a + macro.b - macro.r, y + (double)sgn * (Cam.Shape.H - (Cam.Shape.E + macro.d - macro.r)), macro.r, ad, aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				un_point((Niveau)niv, edge, macro.a + macro.b, y + (double)sgn * (Cam.Shape.H - (Cam.Shape.E + macro.d - macro.r)), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			}
			else
			{
				un_point((Niveau)niv, edge, macro.a, y + (double)sgn * (Cam.Shape.H - (Cam.Shape.E + macro.d)), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				un_point((Niveau)niv, edge, macro.a + macro.b, y + (double)sgn * (Cam.Shape.H - (Cam.Shape.E + macro.d)), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			}
			un_point((Niveau)niv, edge, macro.a + macro.b, y + (double)sgn * (Cam.Shape.H - Cam.Shape.E), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			un_point((Niveau)niv, edge, macro.a + macro.c + macro.j * Math.Tan(macro.i / 180.0 * Math.PI), y + (double)sgn * (Cam.Shape.H - Cam.Shape.E), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			// The j and g points come in reverse order from the lower half, again skipped when
			// zero to avoid duplicate vertices.
			if (macro.j != 0.0)
			{
				un_point((Niveau)niv, edge, macro.a + macro.c, y + (double)sgn * (Cam.Shape.H - (Cam.Shape.E - macro.j)), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			}
			if (macro.g != 0.0)
			{
				un_point((Niveau)niv, edge, macro.a + macro.c, y + (double)sgn * (Cam.Shape.H - (Cam.Shape.E - macro.g - macro.j)), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			}
			un_point((Niveau)niv, 3 - edge, macro.a + macro.c + (Cam.Shape.E - macro.g - macro.j) * Math.Tan(macro.h / 180.0 * Math.PI), y + (double)sgn * Cam.Shape.H, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			// Both faces get identical chamfer data because the lower and upper chamfers share h,
			// i, j and g.
			if (edge == 0 || edge == 3)
			{
				face[1].usiDeb = face[2].usiDeb = GetStandardChamferUsiFromValue(macro.h, macro.i, macro.j, macro.g, Cam.Shape.E);
				face[1].v0Deb = face[2].v0Deb = macro.h;
				face[1].v1Deb = face[2].v1Deb = macro.i;
				face[1].v2Deb = face[2].v2Deb = macro.g;
				face[1].v3Deb = face[2].v3Deb = macro.j;
				return;
			}
			face[1].usiFin = face[2].usiFin = GetStandardChamferUsiFromValue(macro.h, macro.i, macro.j, macro.g, Cam.Shape.E);
			face[1].v0Fin = face[2].v0Fin = macro.h;
			face[1].v1Fin = face[2].v1Fin = macro.i;
			face[1].v2Fin = face[2].v2Fin = macro.g;
			face[1].v3Fin = face[2].v3Fin = macro.j;
		}
	}
}
