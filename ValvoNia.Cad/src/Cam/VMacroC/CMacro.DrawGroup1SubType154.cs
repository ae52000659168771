/*
 * Builds three variants of a contour by feeding successive points to un_point for the current
 * edge, then records start or end values on face[1] and face[2]. The methods share the fields niv,
 * edge, y, sgn, macro, face and categ, which must be set before any of them is called. The type
 * argument picks one of two mirrored point orders, and edges 0 and 3 write the Deb fields while
 * edges 1 and 2 write the Fin fields. Each sequence ends with a point passed 3 - edge instead of
 * edge. DrawGroup1SubType156 draws something only when macro.r is at least half of Cam.Shape.B.
 */
namespace ValvoNia.Cad.Cam.VMacroC {
	partial class CMacro {
		void DrawGroup1SubType154 (CCam Cam, int type) {
			if (type == 0) {
				// Type 0 runs from x = macro.d at height y up to x = a + b + c at height y + sgn *
				// H; sgn flips every height offset to the other side of y.
				un_point((Niveau)niv, edge, macro.d, y, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
				un_point((Niveau)niv, edge, 0, y + sgn * (Cam.Shape.H - macro.g), 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
				un_point((Niveau)niv, edge, macro.a, y + sgn * (Cam.Shape.H - macro.f), 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
				un_point((Niveau)niv, edge, macro.a + macro.b, y + sgn * (Cam.Shape.H - macro.e), 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
				un_point((Niveau)niv, 3 - edge, macro.a + macro.b + macro.c, y + sgn * Cam.Shape.H, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
				// Edges 0 and 3 fill the Deb fields and return; any other edge falls through to
				// the Fin fields.
				if (edge == 0 || edge == 3) {
					face[1].usiDeb = 1;
					// The angle is atan(d / (H - g)) in degrees, the slant between the first two
					// points. For example, d = 10 and H - g = 10 give 45.
					face[1].v0Deb = System.Math.Atan(macro.d / (Cam.Shape.H - macro.g)) * 180 / System.Math.PI;
					// Convert.ToInt32 of a bool gives 1 when macro.c is positive and 0 otherwise,
					// so usiDeb on face[2] is set only when that step has width.
					face[2].usiDeb = System.Convert.ToInt32(macro.c > 0);
					face[2].v0Deb = System.Math.Atan(macro.c / macro.e) * 180 / System.Math.PI;
					return;
				}
				face[1].usiFin = 1;
				face[1].v0Fin = System.Math.Atan(macro.d / (Cam.Shape.H - macro.g)) * 180 / System.Math.PI;
				face[2].usiFin = System.Convert.ToInt32(macro.c > 0);
				face[2].v0Fin = System.Math.Atan(macro.c / macro.e) * 180 / System.Math.PI;
				return;
			}
			// Type 1 draws the same outline in reverse order, starting from x = a + b + c at
			// height y. Because of this, the angles land on the opposite faces below, and face[1]
			// always gets the value for the end that is drawn first.
			un_point((Niveau)niv, edge, macro.a + macro.b + macro.c, y, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
			un_point((Niveau)niv, edge, macro.a + macro.b, y + sgn * macro.e, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
			un_point((Niveau)niv, edge, macro.a, y + sgn * macro.f, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
			un_point((Niveau)niv, edge, 0, y + sgn * macro.g, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
			un_point((Niveau)niv, 3 - edge, macro.d, y + sgn * Cam.Shape.H, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
			if (edge == 0 || edge == 3) {
				face[2].usiDeb = 1;
				face[2].v0Deb = System.Math.Atan(macro.d / (Cam.Shape.H - macro.g)) * 180 / System.Math.PI;
				face[1].usiDeb = System.Convert.ToInt32(macro.c > 0);
				face[1].v0Deb = System.Math.Atan(macro.c / macro.e) * 180 / System.Math.PI;
				return;
			}
			face[2].usiFin = 1;
			face[2].v0Fin = System.Math.Atan(macro.d / (Cam.Shape.H - macro.g)) * 180 / System.Math.PI;
			face[1].usiFin = System.Convert.ToInt32(macro.c > 0);
			face[1].v0Fin = System.Math.Atan(macro.c / macro.e) * 180 / System.Math.PI;
		}
		void DrawGroup1SubType155 (CCam Cam, int type) {
			if (Cam == null) {
				return;
			}
			// Edges 0 and 3 share column 0 of RobotSideModified and Cam.Break.cut, and edges 1 and
			// 2 share column 1.
			int edgeIndex = (edge == 0 || edge == 3) ? 0 : 1;
			RobotSideModified[0, edgeIndex] = true;
			macro.beta = Cam.Break.cut[0, edgeIndex];
			int side = type;
			// The sign of beta can swap the requested side. For example, type 0 on edge 0 with
			// beta = 5 becomes side 1, and type 1 on edge 2 with beta = 5 becomes side 0. Zero
			// beta never swaps.
			if (type == 0 && (edge == 0 || edge == 3) && macro.beta > 0) {
				side = 1;
			} else if (type == 0 && (edge == 1 || edge == 2) && macro.beta < 0) {
				side = 1;
			} else if (type == 1 && (edge == 0 || edge == 3) && macro.beta < 0) {
				side = 0;
			} else if (type == 1 && (edge == 1 || edge == 2) && macro.beta > 0) {
				side = 0;
			}
			// The "plain" and "renforce" categories invert the side once more, so the example
			// above returns to side 0.
			if (categ == "plain" || categ == "renforce") {
				side = side == 0 ? 1 : 0;
			}
			type = side;
			double alphaRad = macro.alpha * System.Math.PI / 180;
			// Only the magnitude of beta feeds the tangents, because its sign has already been
			// used to choose the side.
			double betaRad = System.Math.Abs(macro.beta) * System.Math.PI / 180;
			if (type == 0) {
				un_point((Niveau)niv, edge, macro.e + macro.f + (Cam.Shape.E - macro.g) * System.Math.Tan(alphaRad), y, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
				// This corner point is added only when macro.g is non-zero. When g is zero it
				// would sit on the next point at height E.
				if (macro.g != 0) {
					un_point((Niveau)niv, edge, macro.e + macro.f, y + sgn * (Cam.Shape.E - macro.g), 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
				}
				un_point((Niveau)niv, edge, macro.e + macro.f, y + sgn * Cam.Shape.E, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
				un_point((Niveau)niv, edge, macro.e, y + sgn * Cam.Shape.E, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
				un_point((Niveau)niv, edge, macro.e, y + sgn * (Cam.Shape.E + macro.h), 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
				// The x value follows the beta slant from height H - E - h - q and is then shifted
				// by macro.p.
				un_point((Niveau)niv, edge, (Cam.Shape.H - Cam.Shape.E - macro.h - macro.q) * System.Math.Tan(betaRad) + macro.p, y + sgn * (Cam.Shape.E + macro.h), 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
				if (macro.q != 0) {
					un_point((Niveau)niv, edge, (Cam.Shape.H - Cam.Shape.E - macro.h - macro.q) * System.Math.Tan(betaRad), y + sgn * (Cam.Shape.E + macro.h + macro.q), 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
				}
				// When macro.j is non-zero, four points form a step out to x = macro.k between
				// heights H - i - j and H - i. The x values on the slant are (i + j) * tan(beta)
				// and i * tan(beta).
				if (macro.j != 0) {
					un_point((Niveau)niv, edge, (macro.i + macro.j) * System.Math.Tan(betaRad), y + sgn * (Cam.Shape.H - macro.i - macro.j), 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
					un_point((Niveau)niv, edge, macro.k, y + sgn * (Cam.Shape.H - macro.i - macro.j), 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
					un_point((Niveau)niv, edge, macro.k, y + sgn * (Cam.Shape.H - macro.i), 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
					un_point((Niveau)niv, edge, macro.i * System.Math.Tan(betaRad), y + sgn * (Cam.Shape.H - macro.i), 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
				}
				// The slanted point at height H - E - d - n is added only when macro.n is
				// non-zero. The next point reuses the same slant x plus macro.m either way.
				if (macro.n != 0) {
					un_point((Niveau)niv, edge, (Cam.Shape.E + macro.d + macro.n) * System.Math.Tan(betaRad), y + sgn * (Cam.Shape.H - Cam.Shape.E - macro.d - macro.n), 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
				}
				un_point((Niveau)niv, edge, (Cam.Shape.E + macro.d + macro.n) * System.Math.Tan(betaRad) + macro.m, y + sgn * (Cam.Shape.H - Cam.Shape.E - macro.d), 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
				un_point((Niveau)niv, edge, macro.a, y + sgn * (Cam.Shape.H - Cam.Shape.E - macro.d), 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
				un_point((Niveau)niv, edge, macro.a, y + sgn * (Cam.Shape.H - Cam.Shape.E), 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
				un_point((Niveau)niv, edge, macro.a + macro.b, y + sgn * (Cam.Shape.H - Cam.Shape.E), 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
				// This corner is added only when macro.c is non-zero, mirroring the g test at the
				// start of this branch.
				if (macro.c != 0) {
					un_point((Niveau)niv, edge, macro.a + macro.b, y + sgn * (Cam.Shape.H - Cam.Shape.E + macro.c), 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
				}
				un_point((Niveau)niv, 3 - edge, macro.a + macro.b + (Cam.Shape.E - macro.c) * System.Math.Tan(alphaRad), y + sgn * Cam.Shape.H, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
				if (edge == 0 || edge == 3) {
					// The v0 to v3 values store the same arguments that are passed to
					// GetStandardChamferUsiFromValue. On side 0, face[1] takes macro.g and face[2]
					// takes macro.c.
					face[1].usiDeb = GetStandardChamferUsiFromValue(macro.alpha, 0, macro.g, 0, Cam.Shape.E);
					face[1].v0Deb = macro.alpha;
					face[1].v1Deb = 0;
					face[1].v2Deb = macro.g;
					face[1].v3Deb = 0;
					face[2].usiDeb = GetStandardChamferUsiFromValue(macro.alpha, 0, macro.c, 0, Cam.Shape.E);
					face[2].v0Deb = macro.alpha;
					face[2].v1Deb = 0;
					face[2].v2Deb = macro.c;
					face[2].v3Deb = 0;
					return;
				}
				face[1].usiFin = GetStandardChamferUsiFromValue(macro.alpha, 0, macro.g, 0, Cam.Shape.E);
				face[1].v0Fin = macro.alpha;
				face[1].v1Fin = 0;
				face[1].v2Fin = macro.g;
				face[1].v3Fin = 0;
				face[2].usiFin = GetStandardChamferUsiFromValue(macro.alpha, 0, macro.c, 0, Cam.Shape.E);
				face[2].v0Fin = macro.alpha;
				face[2].v1Fin = 0;
				face[2].v2Fin = macro.c;
				face[2].v3Fin = 0;
				return;
			}
			// Side 1 walks the same profile from the a + b end toward the e + f end. Its optional
			// points are tested on the same fields as in side 0.
			un_point((Niveau)niv, edge, macro.a + macro.b + (Cam.Shape.E - macro.c) * System.Math.Tan(alphaRad), y, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
			if (macro.c != 0) {
				un_point((Niveau)niv, edge, macro.a + macro.b, y + sgn * (Cam.Shape.E - macro.c), 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
			}
			un_point((Niveau)niv, edge, macro.a + macro.b, y + sgn * Cam.Shape.E, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
			un_point((Niveau)niv, edge, macro.a, y + sgn * Cam.Shape.E, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
			un_point((Niveau)niv, edge, macro.a, y + sgn * (Cam.Shape.E + macro.d), 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
			un_point((Niveau)niv, edge, (Cam.Shape.E + macro.d + macro.n) * System.Math.Tan(betaRad) + macro.m, y + sgn * (Cam.Shape.E + macro.d), 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
			if (macro.n != 0) {
				un_point((Niveau)niv, edge, (Cam.Shape.E + macro.d + macro.n) * System.Math.Tan(betaRad), y + sgn * (Cam.Shape.E + macro.d + macro.n), 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
			}
			if (macro.j != 0) {
				un_point((Niveau)niv, edge, macro.i * System.Math.Tan(betaRad), y + sgn * macro.i, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
				un_point((Niveau)niv, edge, macro.k, y + sgn * macro.i, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
				un_point((Niveau)niv, edge, macro.k, y + sgn * (macro.i + macro.j), 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
				un_point((Niveau)niv, edge, (macro.i + macro.j) * System.Math.Tan(betaRad), y + sgn * (macro.i + macro.j), 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
			}
			if (macro.q != 0) {
				un_point((Niveau)niv, edge, (Cam.Shape.H - Cam.Shape.E - macro.h - macro.q) * System.Math.Tan(betaRad), y + sgn * (Cam.Shape.H - Cam.Shape.E - macro.h - macro.q), 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
			}
			un_point((Niveau)niv, edge, (Cam.Shape.H - Cam.Shape.E - macro.h - macro.q) * System.Math.Tan(betaRad) + macro.p, y + sgn * (Cam.Shape.H - Cam.Shape.E - macro.h), 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
			un_point((Niveau)niv, edge, macro.e, y + sgn * (Cam.Shape.H - Cam.Shape.E - macro.h), 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
			un_point((Niveau)niv, edge, macro.e, y + sgn * (Cam.Shape.H - Cam.Shape.E), 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
			un_point((Niveau)niv, edge, macro.e + macro.f, y + sgn * (Cam.Shape.H - Cam.Shape.E), 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
			if (macro.g != 0) {
				un_point((Niveau)niv, edge, macro.e + macro.f, y + sgn * (Cam.Shape.H - Cam.Shape.E + macro.g), 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
			}
			un_point((Niveau)niv, 3 - edge, macro.e + macro.f + (Cam.Shape.E - macro.g) * System.Math.Tan(alphaRad), y + sgn * Cam.Shape.H, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
			if (edge == 0 || edge == 3) {
				// On this side the c and g values trade faces compared with side 0, so face[1]
				// again describes the end drawn first.
				face[1].usiDeb = GetStandardChamferUsiFromValue(macro.alpha, 0, macro.c, 0, Cam.Shape.E);
				face[1].v0Deb = macro.alpha;
				face[1].v1Deb = 0;
				face[1].v2Deb = macro.c;
				face[1].v3Deb = 0;
				face[2].usiDeb = GetStandardChamferUsiFromValue(macro.alpha, 0, macro.g, 0, Cam.Shape.E);
				face[2].v0Deb = macro.alpha;
				face[2].v1Deb = 0;
				face[2].v2Deb = macro.g;
				face[2].v3Deb = 0;
				return;
			}
			face[1].usiFin = GetStandardChamferUsiFromValue(macro.alpha, 0, macro.c, 0, Cam.Shape.E);
			face[1].v0Fin = macro.alpha;
			face[1].v1Fin = 0;
			face[1].v2Fin = macro.c;
			face[1].v3Fin = 0;
			face[2].usiFin = GetStandardChamferUsiFromValue(macro.alpha, 0, macro.g, 0, Cam.Shape.E);
			face[2].v0Fin = macro.alpha;
			face[2].v1Fin = 0;
			face[2].v2Fin = macro.g;
			face[2].v3Fin = 0;
		}
		void DrawGroup1SubType156 (CCam Cam, int type) {
			if (Cam == null) {
				return;
			}
			// When macro.r is less than half of B, the square root below would have a negative
			// argument, and the method adds no points.
			if (macro.r >= Cam.Shape.B / 2) {
				int chamfer = 3;
				// Chamfer style 3 needs both macro.a and macro.b above 0.001. If either is
				// smaller, the style falls back to 0.
				if (macro.a < 0.001 || macro.b < 0.001) {
					chamfer = 0;
				}
				if (type == 0) {
					un_point((Niveau)0, edge, 0, y, 0, 0, 0, (Blocs.ContourChamfer)chamfer, macro.a, 0, macro.b, 0);
					// The second point is offset by H * tan(alpha), with alpha converted from
					// degrees to radians. Type 0 puts this offset at the top point, and type 1
					// puts it at the bottom point.
					un_point(Niveau.AME, 3 - edge, Cam.Shape.H * System.Math.Tan(macro.alpha * System.Math.PI / 180), y + sgn * Cam.Shape.H, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
				} else if (chamfer == 0) {
					// For type 1 with no usable a or b, style 2 is passed with the value 45 in
					// place of macro.a and macro.b.
					chamfer = 2;
					un_point((Niveau)0, edge, Cam.Shape.H * System.Math.Tan(macro.alpha * System.Math.PI / 180), y, 0, 0, 0, (Blocs.ContourChamfer)chamfer, 0, 45, 0, 0);
					un_point(Niveau.AME, 3 - edge, 0, y + sgn * Cam.Shape.H, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
				} else {
					un_point((Niveau)0, edge, Cam.Shape.H * System.Math.Tan(macro.alpha * System.Math.PI / 180), y, 0, 0, 0, (Blocs.ContourChamfer)chamfer, macro.a, 0, macro.b, 0);
					un_point(Niveau.AME, 3 - edge, 0, y + sgn * Cam.Shape.H, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
				}
				// Half of B is one leg and macro.r the hypotenuse, so a circle of radius r centred
				// at (-dist, -half) passes through both (0, 0) and (0, -B). For example, r = 50
				// and B = 60 give half = 30 and dist = 40.
				double dist = System.Math.Sqrt(System.Math.Pow(macro.r, 2) - System.Math.Pow(Cam.Shape.B / 2, 2));
				double half = Cam.Shape.B / 2;
				// Edges 0 and 3 measure the two angles from the centre's opposite side compared
				// with edges 1 and 2. Any other edge value leaves ad and aa as they were.
				switch (edge) {
				case 0:
				case 3:
					ad = Angle_2_Points(0, -Cam.Shape.B, -dist, -half);
					aa = Angle_2_Points(0, 0, -dist, -half);
					break;
				case 1:
				case 2:
					ad = Angle_2_Points(-dist, -half, 0, -Cam.Shape.B);
					aa = Angle_2_Points(-dist, -half, 0, 0);
					break;
				}
				// Each of the AILE_SUP and AILE_INF levels gets three points, from one end of B to
				// the other, with the middle point carrying radius r and the angles ad and aa.
				un_point(Niveau.AILE_SUP, 3 - edge, 0, 0, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
				un_point(Niveau.AILE_SUP, 3 - edge, -dist, -half, macro.r, ad, aa, Blocs.ContourChamfer.None, 0, 0, 0, 0);
				un_point(Niveau.AILE_SUP, 3 - edge, 0, -Cam.Shape.B, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
				// AILE_INF lists the same three points as AILE_SUP in reverse, starting at -B and
				// ending at 0.
				un_point(Niveau.AILE_INF, 3 - edge, 0, -Cam.Shape.B, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
				un_point(Niveau.AILE_INF, 3 - edge, -dist, -half, macro.r, ad, aa, Blocs.ContourChamfer.None, 0, 0, 0, 0);
				un_point(Niveau.AILE_INF, 3 - edge, 0, 0, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
			}
		}
	}
}
