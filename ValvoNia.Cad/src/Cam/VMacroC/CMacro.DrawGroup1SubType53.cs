/*
 * Emits the cutting contour of one macro on a profile as a series of un_point calls. It picks one
 * of two layouts by comparing this.categ with two jm.fwd values, and any other categ emits
 * nothing. The first layout traces two rounded corners from macro.alpha, macro.r and the shape
 * values E and H, then adds flange points on AILE_SUP and AILE_INF that depend on macro.a, macro.b
 * and macro.beta. The second derives per-face chamfer offsets and emits two points per level,
 * shifted by the tangents of alpha and beta. Along the way it reads this.edge, this.y, this.sgn
 * and this.niv, and writes a1, a2, ad, aa and the interaction flags.
 */
using System;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam.VMacroC;
using ValvoNia.Cad.Geometry;

namespace ValvoNia.Cad.Cam.VMacroC
{
	internal partial class CMacro
	{
		/// <summary>
		/// Cam supplies Cam.Shape.A, B, E and H. Every angle in this.macro is taken in degrees and
		/// is converted either by multiplying by pi/180 or through Utility.DegreesToRadians.
		/// </summary>
		internal void DrawGroup1SubType53(CCam Cam)
		{
			// A null Cam returns before any field is written or any point is emitted.
			if (Cam == null)
			{
				return;
			}
			// These are signed copies of the angles. The first layout negates them for edge 1, so
			// the a1/a2 choice and the final beta test see the mirrored sign, while the other sign
			// tests read macro.alpha directly.
			double alphaAngle = this.macro.alpha;
			double betaAngle = this.macro.beta;
			if (this.categ == jm.fwd(88567))
			{
				if (this.edge == 1)
				{
					alphaAngle *= -1.0;
					betaAngle *= -1.0;
				}
				// At most one of a1 and a2 becomes nonzero: a2 for a negative, possibly mirrored,
				// alpha and a1 otherwise. A positive macro.r applies the tangent to H - 2r - 2E
				// instead of H. Example: alpha = -30 on edge 0 with H = 100, r = 5 and E = 10
				// gives a2 = 70 * tan 30° ≈ 40.4 and a1 = 0.
				this.a1 = 0.0;
				this.a2 = 0.0;
				if (alphaAngle < 0.0)
				{
					if (this.macro.r > 0.0)
					{
						this.a2 = (Cam.Shape.H - 2.0 * this.macro.r - 2.0 * Cam.Shape.E) * Math.Tan(alphaAngle * -1.0 * 3.141592653589793 / 180.0);
					}
					else
					{
						this.a2 = Cam.Shape.H * Math.Tan(alphaAngle * -1.0 * 3.141592653589793 / 180.0);
					}
				}
				else if (this.macro.r > 0.0)
				{
					this.a1 = (Cam.Shape.H - 2.0 * this.macro.r - 2.0 * Cam.Shape.E) * Math.Tan(alphaAngle * 3.141592653589793 / 180.0);
				}
				else
				{
					this.a1 = Cam.Shape.H * Math.Tan(alphaAngle * 3.141592653589793 / 180.0);
				}
				double interX = 0.0;
				double interY = 0.0;
				// From here alphaAngle holds |macro.alpha| in radians, so the corner geometry
				// below is built for a positive slope. The sign is applied later, through the arc
				// angle choices and the X swap.
				alphaAngle = Math.Abs(this.macro.alpha) * 3.141592653589793 / 180.0;
				double topX = 0.0;
				double upperX = 0.0;
				double lowerX = 0.0;
				double upperArcX = 0.0;
				double startX = 0.0;
				double lowerArcX = 0.0;
				double lowerY = 0.0;
				double upperY = 0.0;
				double topY = 0.0;
				double lowerArcY = 0.0;
				double upperArcY = 0.0;
				double startY = 0.0;
				// First corner: one segment runs 200 units along y = E, and the other follows the
				// slope from y = E up to y = H. Both share (x2, y2), which is also the lower
				// corner point passed with radius r further down.
				double x1 = Cam.Shape.E * Math.Tan(alphaAngle) + 200.0;
				double y1 = Cam.Shape.E;
				double x2 = Cam.Shape.E * Math.Tan(alphaAngle);
				double y2 = Cam.Shape.E;
				double x3 = x2;
				double y3 = y2;
				double x4 = Cam.Shape.H * Math.Tan(alphaAngle);
				double y4 = Cam.Shape.H;
				Intersection_Line_Line(ref interX, ref interY, x1, y1, x2, y2, x3, y3, x4, y4, true);
				// For each segment, the endpoint farther from the intersection is passed to
				// Angle_2_Points with the intersection. As a result, ad follows the horizontal
				// segment and aa follows the sloped one.
				bool firstNearer = distance(x1, y1, interX, interY) < distance(x2, y2, interX, interY);
				bool thirdNearer = distance(x3, y3, interX, interY) < distance(x4, y4, interX, interY);
				if (firstNearer)
				{
					this.ad = Angle_2_Points(x2, y2, interX, interY);
				}
				else
				{
					this.ad = Angle_2_Points(x1, y1, interX, interY);
				}
				if (thirdNearer)
				{
					this.aa = Angle_2_Points(x4, y4, interX, interY);
				}
				else
				{
					this.aa = Angle_2_Points(x3, y3, interX, interY);
				}
				// Both angles are normalized with CCam.modulo360 before they feed the cos/sin arc
				// points and the angle rules below.
				this.ad = CCam.modulo360(this.ad);
				this.aa = CCam.modulo360(this.aa);
				double radius = this.macro.r;
				double arcStartX = interX + Math.Cos(this.ad * 3.141592653589793 / 180.0) * radius;
				double arcEndX = interX + Math.Cos(this.aa * 3.141592653589793 / 180.0) * radius;
				double arcEndY = interY + Math.Sin(this.aa * 3.141592653589793 / 180.0) * radius;
				lowerX = Cam.Shape.E * Math.Tan(alphaAngle);
				lowerY = Cam.Shape.E;
				double endAngle = this.aa;
				double startAngle = this.ad;
				// The lower arc angles depend on the edge pair and the sign of macro.alpha.
				// Example with aa = 60: edge 0 and alpha > 0 gives 300 to 0; edge 0 and alpha < 0
				// gives 240 to 360; edge 1 and alpha < 0 gives 180 to 240; edge 1 and alpha > 0
				// gives ad + 180 to 300. Edges outside 0 to 3 keep ad and aa.
				int edgeIndex = this.edge;
				if (edgeIndex == 0 || edgeIndex == 3)
				{
					if (this.macro.alpha < 0.0)
					{
						startAngle = this.aa + 180.0;
						endAngle = 360.0;
					}
					else
					{
						startAngle = 360.0 - this.aa;
						endAngle = 0.0;
					}
				}
				else if (edgeIndex == 1 || edgeIndex == 2)
				{
					if (this.macro.alpha < 0.0)
					{
						startAngle = 180.0;
						endAngle = 180.0 + this.aa;
					}
					else
					{
						startAngle += 180.0;
						endAngle = 360.0 - endAngle;
					}
				}
				// The lower arc point is the arc end on the sloped side of the first corner, since
				// it is built from aa.
				lowerArcX = arcEndX;
				lowerArcY = arcEndY;
				// Second corner, at y = H - E: one segment runs from the origin up the slope to
				// (x2, y2), the other 200 units along the horizontal. Both again share (x2, y2),
				// so here ad follows the sloped segment and aa the horizontal one.
				x1 = 0.0;
				y1 = 0.0;
				x2 = (Cam.Shape.H - Cam.Shape.E) * Math.Tan(alphaAngle);
				y2 = Cam.Shape.H - Cam.Shape.E;
				x3 = x2;
				y3 = y2;
				x4 = x3 + 200.0;
				y4 = y3;
				Intersection_Line_Line(ref interX, ref interY, x1, y1, x2, y2, x3, y3, x4, y4, true);
				firstNearer = (distance(x1, y1, interX, interY) < distance(x2, y2, interX, interY));
				thirdNearer = (distance(x3, y3, interX, interY) < distance(x4, y4, interX, interY));
				if (firstNearer)
				{
					this.ad = Angle_2_Points(x2, y2, interX, interY);
				}
				else
				{
					this.ad = Angle_2_Points(x1, y1, interX, interY);
				}
				if (thirdNearer)
				{
					this.aa = Angle_2_Points(x4, y4, interX, interY);
				}
				else
				{
					this.aa = Angle_2_Points(x3, y3, interX, interY);
				}
				this.ad = CCam.modulo360(this.ad);
				this.aa = CCam.modulo360(this.aa);
				arcStartX = interX + Math.Cos(this.ad * 3.141592653589793 / 180.0) * radius;
				double arcStartY = interY + Math.Sin(this.ad * 3.141592653589793 / 180.0) * radius;
				arcEndX = interX + Math.Cos(this.aa * 3.141592653589793 / 180.0) * radius;
				arcEndY = interY + Math.Sin(this.aa * 3.141592653589793 / 180.0) * radius;
				// The top point is where the slope reaches H. The upper point is the corner at H -
				// E that carries the upper arc, and upperArc takes the arc start on the sloped
				// side.
				topX = Cam.Shape.H * Math.Tan(alphaAngle);
				topY = Cam.Shape.H;
				upperX = (Cam.Shape.H - Cam.Shape.E) * Math.Tan(alphaAngle);
				upperY = Cam.Shape.H - Cam.Shape.E;
				upperArcX = arcStartX;
				upperArcY = arcStartY;
				double temp;
				// The upper arc angles are rewritten into ad and aa, which un_point receives with
				// the upper corner. Example on edge 0 with ad = 120 and aa = 0: alpha < 0 gives ad
				// = 0 and aa = -60; alpha > 0 gives ad = 0 and aa = 240.
				switch (this.edge)
				{
				case 0:
				case 3:
				{
					temp = this.ad;
					if (this.macro.alpha < 0.0)
					{
						this.ad = 0.0;
						this.aa = temp - 180.0;
					}
					else
					{
						this.ad = this.aa;
						this.aa = 360.0 - temp;
					}
					break;
				}
				// For edges 1 and 2 with alpha > 0, this reuses the lower arc's angles: ad becomes
				// endAngle - startAngle and aa becomes startAngle. For example, 240 to 300 gives
				// ad = 60 and aa = 240.
				case 1:
				case 2:
				{
					temp = this.ad;
					if (this.macro.alpha < 0.0)
					{
						this.ad -= 180.0;
						this.aa = 180.0;
					}
					else
					{
						this.ad = endAngle - startAngle;
						this.aa = startAngle;
					}
					break;
				}
				}
				// For edge 0 with negative alpha, or edge 1 with positive alpha, the X values of
				// the start and top ends, the two corners and the two arc points are exchanged.
				// The Y values stay where they are.
				if ((this.edge == 0 && this.macro.alpha < 0.0) || (this.edge == 1 && this.macro.alpha > 0.0))
				{
					temp = startX;
					startX = topX;
					topX = temp;
					temp = lowerX;
					lowerX = upperX;
					upperX = temp;
					temp = lowerArcX;
					lowerArcX = upperArcX;
					upperArcX = temp;
				}
				double chamferStartX = 0.0;
				double chamferEndX = 0.0;
				double firstCutX = 0.0;
				double firstCutY = 0.0;
				double secondCutX = 0.0;
				double secondCutY = 0.0;
				// With a nonzero macro.c, the chamfer X offsets are taken at depth E - macro.d.
				// The same edge/sign test as the swap decides which side adds the slope term and
				// which cut sits at E - d rather than H - E + d. Example: E = 10, d = 4, c = 45
				// and alpha = 30 give 6 ± 3.46, so 9.46 and 2.54.
				if (this.macro.c != 0.0)
				{
					if ((this.edge == 0 && this.macro.alpha < 0.0) || (this.edge == 1 && this.macro.alpha > 0.0))
					{
						chamferStartX = (Cam.Shape.E - this.macro.d) * Math.Tan(this.macro.c * 3.141592653589793 / 180.0) - (Cam.Shape.E - this.macro.d) * Math.Tan(alphaAngle);
						chamferEndX = (Cam.Shape.E - this.macro.d) * Math.Tan(this.macro.c * 3.141592653589793 / 180.0) + (Cam.Shape.E - this.macro.d) * Math.Tan(alphaAngle);
						secondCutX = (Cam.Shape.E - this.macro.d) * Math.Tan(alphaAngle);
						firstCutY = Cam.Shape.E - this.macro.d;
						firstCutX = (Cam.Shape.H - Cam.Shape.E + this.macro.d) * Math.Tan(alphaAngle);
						secondCutY = Cam.Shape.H - Cam.Shape.E + this.macro.d;
					}
					else
					{
						chamferStartX = (Cam.Shape.E - this.macro.d) * Math.Tan(this.macro.c * 3.141592653589793 / 180.0) + (Cam.Shape.E - this.macro.d) * Math.Tan(alphaAngle);
						chamferEndX = (Cam.Shape.E - this.macro.d) * Math.Tan(this.macro.c * 3.141592653589793 / 180.0) - (Cam.Shape.E - this.macro.d) * Math.Tan(alphaAngle);
						firstCutX = (Cam.Shape.E - this.macro.d) * Math.Tan(alphaAngle);
						firstCutY = Cam.Shape.E - this.macro.d;
						secondCutX = (Cam.Shape.H - Cam.Shape.E + this.macro.d) * Math.Tan(alphaAngle);
						secondCutY = Cam.Shape.H - Cam.Shape.E + this.macro.d;
					}
				}
				// Points on this.niv are emitted in contour order. The sequence is: start,
				// optional cut, lower corner, a point r further in X, lower arc (r with
				// startAngle/endAngle), its end, upper arc start, upper arc (r with ad/aa), a
				// point r further, upper corner, optional cut, top. Each Y is this.y plus this.sgn
				// times the local Y.
				this.un_point((Niveau)this.niv, this.edge, startX + chamferStartX, this.y + (double)this.sgn * startY, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				// The cut points at E - d and H - E + d are added only when macro.d is nonzero,
				// which gives 12 points instead of 10.
				if (this.macro.d != 0.0)
				{
					this.un_point((Niveau)this.niv, this.edge, firstCutX, this.y + (double)this.sgn * firstCutY, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				}
				this.un_point((Niveau)this.niv, this.edge, lowerX, this.y + (double)this.sgn * lowerY, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				this.un_point((Niveau)this.niv, this.edge, lowerX + this.macro.r, this.y + (double)this.sgn * lowerY, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				this.un_point((Niveau)this.niv, this.edge, lowerX, this.y + (double)this.sgn * lowerY, this.macro.r, startAngle, endAngle, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				// Convert.ToInt32 turns macro.beta > 0 into 1 or 0. That value is cast to
				// ContourChamfer and sent, together with macro.beta, as this point's chamfer data.
				this.un_point((Niveau)this.niv, this.edge, lowerArcX, this.y + (double)this.sgn * lowerArcY, 0.0, 0.0, 0.0, (ContourChamfer)Convert.ToInt32(this.macro.beta > 0.0), this.macro.beta, 0.0, 0.0, 0.0);
				this.un_point((Niveau)this.niv, this.edge, upperArcX, this.y + (double)this.sgn * upperArcY, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				this.un_point((Niveau)this.niv, this.edge, upperX, this.y + (double)this.sgn * upperY, this.macro.r, this.ad, this.aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				this.un_point((Niveau)this.niv, this.edge, upperX + this.macro.r, this.y + (double)this.sgn * upperY, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				this.un_point((Niveau)this.niv, this.edge, upperX, this.y + (double)this.sgn * upperY, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				if (this.macro.d != 0.0)
				{
					this.un_point((Niveau)this.niv, this.edge, secondCutX, this.y + (double)this.sgn * secondCutY, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				}
				// The closing point uses edge 3 - edge, which maps 0 to 3, 1 to 2, and back.
				this.un_point((Niveau)this.niv, 3 - this.edge, topX + chamferEndX, this.y + (double)this.sgn * topY, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				ContourChamfer chanfType = ContourChamfer.None;
				double c = 0.0;
				double d = 0.0;
				double length = 0.0;
				double width = 0.0;
				ContourChamfer chanfType2 = ContourChamfer.None;
				double c2 = 0.0;
				double d2 = 0.0;
				double length2 = 0.0;
				double width2 = 0.0;
				// Only edges 0 and 1 with a nonzero macro.alpha and a nonzero macro.c get Type3
				// flange chamfer data, with c = |macro.c| and length = |macro.d|. Every other case
				// keeps ContourChamfer.None and zeros.
				if ((this.edge == 0 && this.macro.alpha > 0.0) || (this.edge == 1 && this.macro.alpha < 0.0))
				{
					if (Math.Abs(this.macro.c) > 0.0)
					{
						chanfType = ContourChamfer.Type3;
						c = Math.Abs(this.macro.c);
						length = Math.Abs(this.macro.d);
						chanfType2 = ContourChamfer.Type3;
						c2 = Math.Abs(this.macro.c);
						length2 = Math.Abs(this.macro.d);
					}
				}
				else if ((this.edge == 0 && this.macro.alpha < 0.0) || (this.edge == 1 && this.macro.alpha > 0.0))
				{
					if (Math.Abs(this.macro.c) > 0.0)
					{
						chanfType = ContourChamfer.Type3;
						c = Math.Abs(this.macro.c);
						length = Math.Abs(this.macro.d);
						chanfType2 = ContourChamfer.Type3;
						c2 = Math.Abs(this.macro.c);
						length2 = Math.Abs(this.macro.d);
					}
				}
				// When macro.a and macro.b are both nonzero, each flange gets four points and the
				// method returns. X is macro.a at the outer Y and 0 at Y = ±(B/2 - b), and only
				// the last point of each flange uses 3 - edge with no chamfer. Example: B = 200
				// and b = 20 give Y = -100, -80, 80, 100 on AILE_SUP and the reverse on AILE_INF.
				if (this.macro.a != 0.0 && this.macro.b != 0.0)
				{
					this.un_point(Niveau.AILE_SUP, this.edge, this.macro.a, -Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, chanfType2, c2, d2, length2, width2);
					this.un_point(Niveau.AILE_SUP, this.edge, 0.0, -Cam.Shape.B / 2.0 + this.macro.b, 0.0, 0.0, 0.0, chanfType2, c2, d2, length2, width2);
					this.un_point(Niveau.AILE_SUP, this.edge, 0.0, Cam.Shape.B / 2.0 - this.macro.b, 0.0, 0.0, 0.0, chanfType2, c2, d2, length2, width2);
					this.un_point(Niveau.AILE_SUP, 3 - this.edge, this.macro.a, Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
					this.un_point(Niveau.AILE_INF, this.edge, this.macro.a, Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, chanfType2, c2, d2, length2, width2);
					this.un_point(Niveau.AILE_INF, this.edge, 0.0, Cam.Shape.B / 2.0 - this.macro.b, 0.0, 0.0, 0.0, chanfType2, c2, d2, length2, width2);
					this.un_point(Niveau.AILE_INF, this.edge, 0.0, -Cam.Shape.B / 2.0 + this.macro.b, 0.0, 0.0, 0.0, chanfType2, c2, d2, length2, width2);
					this.un_point(Niveau.AILE_INF, 3 - this.edge, this.macro.a, -Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
					return;
				}
				// Otherwise the flange end is offset by B·tan|beta|, placed at Y = -B/2 when the
				// signed betaAngle is positive and at Y = +B/2 otherwise. Example: B = 200 and
				// beta = 10 give an offset of about 35.3.
				if (betaAngle > 0.0)
				{
					this.un_point(Niveau.AILE_SUP, this.edge, Cam.Shape.B * Math.Tan(Math.Abs(betaAngle) * 3.141592653589793 / 180.0), -Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, chanfType, c, d, length, width);
					this.un_point(Niveau.AILE_SUP, 3 - this.edge, 0.0, Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
					this.un_point(Niveau.AILE_INF, this.edge, 0.0, Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, chanfType2, c2, d2, length2, width2);
					this.un_point(Niveau.AILE_INF, 3 - this.edge, Cam.Shape.B * Math.Tan(Math.Abs(betaAngle) * 3.141592653589793 / 180.0), -Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
					return;
				}
				this.un_point(Niveau.AILE_SUP, this.edge, 0.0, -Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, chanfType, c, d, length, width);
				this.un_point(Niveau.AILE_SUP, 3 - this.edge, Cam.Shape.B * Math.Tan(Math.Abs(betaAngle) * 3.141592653589793 / 180.0), Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				this.un_point(Niveau.AILE_INF, this.edge, Cam.Shape.B * Math.Tan(Math.Abs(betaAngle) * 3.141592653589793 / 180.0), Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, chanfType2, c2, d2, length2, width2);
				this.un_point(Niveau.AILE_INF, 3 - this.edge, 0.0, -Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				return;
			}
			else
			{
				// A categ that matches neither value leaves the method without emitting any point.
				if (this.categ != jm.fwd(88329))
				{
					return;
				}
				// There is one record per face: entries 0 and 3 take macro f/g and h/i with
				// Shape.H, and entries 1 and 2 take macro c/d and a/b with Shape.B.
				CMacroVar.st_ValueUsi[] usiValues = new CMacroVar.st_ValueUsi[]
				{
					new CMacroVar.st_ValueUsi(0, 3, this.macro.f, this.macro.g, 0.0, Cam.Shape.H),
					new CMacroVar.st_ValueUsi(1, 3, this.macro.c, this.macro.d, 0.0, Cam.Shape.B),
					new CMacroVar.st_ValueUsi(2, 3, this.macro.a, this.macro.b, 0.0, Cam.Shape.B),
					new CMacroVar.st_ValueUsi(3, 3, this.macro.h, this.macro.i, 0.0, Cam.Shape.H)
				};
				int index = 0;
				while (index < 4)
				{
					// V0 and V2 classify each record. If both are non-positive, Usi = 0 and both
					// are cleared. If only V0 is positive, Usi = 1 and ValMove = |A·tan V0|.
					// Otherwise ValMove = |(A - V2)·tan V0| and Usi keeps its constructed value.
					// Example: A = 10 and V0 = 45 give 10, or 6 with V2 = 4.
					if (usiValues[index].V0 <= 0.0 && usiValues[index].V2 <= 0.0)
					{
						usiValues[index].Usi = 0;
						usiValues[index].V0 = 0.0;
						usiValues[index].V2 = 0.0;
					}
					else if (usiValues[index].V0 > 0.0 && usiValues[index].V2 <= 0.0)
					{
						usiValues[index].Usi = 1;
						usiValues[index].ValMove = Math.Abs(Cam.Shape.A * Math.Tan(Utility.DegreesToRadians(usiValues[index].V0)));
					}
					else
					{
						usiValues[index].ValMove = Math.Abs((Cam.Shape.A - usiValues[index].V2) * Math.Tan(Utility.DegreesToRadians(usiValues[index].V0)));
					}
					index++;
				}
				// The radian magnitudes drive the X offsets. The signed alpha and beta, negated
				// here for edges 1 and 2, only pick which of the four layouts below runs.
				alphaAngle = Math.Abs(this.macro.alpha) * 3.141592653589793 / 180.0;
				double betaRad = Math.Abs(this.macro.beta) * 3.141592653589793 / 180.0;
				double alpha = this.macro.alpha;
				double beta = this.macro.beta;
				if (this.edge == 1 || this.edge == 2)
				{
					alpha = this.macro.alpha * -1.0;
					beta = this.macro.beta * -1.0;
				}
				// Edges 0 and 3 set bInteraction0 and bInteraction3, and every other edge sets
				// bInteraction1 and bInteraction2. bIntersectionAmeArriere is set in all cases.
				if (this.edge == 0 || this.edge == 3)
				{
					this.bInteraction0 = (this.bInteraction3 = true);
				}
				else
				{
					this.bInteraction1 = (this.bInteraction2 = true);
				}
				this.bIntersectionAmeArriere = true;
				// Each sign combination emits two points on each of AME, AME_ARRIERE, AILE_SUP and
				// AILE_INF. The first uses edge and the record's chamfer (0 for AME, 3 for
				// AME_ARRIERE, 1 for both flanges), and the second uses 3 - edge with none.
				// Example: H = 100 and alpha = 30 add about 57.7 to the second AME point here.
				if (alpha >= 0.0)
				{
					if (beta >= 0.0)
					{
						this.un_point(Niveau.AME, this.edge, usiValues[0].ValMove, this.y + (double)this.sgn * 0.0, 0.0, 0.0, 0.0, (ContourChamfer)usiValues[0].Usi, usiValues[0].V0, 0.0, usiValues[0].V2, 0.0);
						this.un_point(Niveau.AME, 3 - this.edge, Cam.Shape.H * Math.Tan(alphaAngle) + usiValues[0].ValMove, this.y + (double)this.sgn * Cam.Shape.H, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
						this.un_point(Niveau.AME_ARRIERE, this.edge, Cam.Shape.B * Math.Tan(betaRad) + usiValues[3].ValMove, this.y + (double)this.sgn * 0.0, 0.0, 0.0, 0.0, (ContourChamfer)usiValues[3].Usi, usiValues[3].V0, 0.0, usiValues[3].V2, 0.0);
						this.un_point(Niveau.AME_ARRIERE, 3 - this.edge, Cam.Shape.B * Math.Tan(betaRad) + Cam.Shape.H * Math.Tan(alphaAngle) + usiValues[3].ValMove, this.y + (double)this.sgn * -Cam.Shape.H, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
						this.un_point(Niveau.AILE_SUP, this.edge, Cam.Shape.B * Math.Tan(betaRad) + usiValues[1].ValMove, -Cam.Shape.B, 0.0, 0.0, 0.0, (ContourChamfer)usiValues[1].Usi, usiValues[1].V0, 0.0, usiValues[1].V2, 0.0);
						this.un_point(Niveau.AILE_SUP, 3 - this.edge, usiValues[1].ValMove, 0.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
						this.un_point(Niveau.AILE_INF, this.edge, Cam.Shape.H * Math.Tan(alphaAngle) + usiValues[1].ValMove, 0.0, 0.0, 0.0, 0.0, (ContourChamfer)usiValues[1].Usi, usiValues[1].V0, 0.0, usiValues[1].V2, 0.0);
						this.un_point(Niveau.AILE_INF, 3 - this.edge, Cam.Shape.H * Math.Tan(alphaAngle) + Cam.Shape.B * Math.Tan(betaRad) + usiValues[1].ValMove, -Cam.Shape.B, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
						return;
					}
					// Negative beta with non-negative alpha: B·tan|beta| moves from AME_ARRIERE
					// onto both AME points, and the flange offsets swap ends.
					this.un_point(Niveau.AME, this.edge, Cam.Shape.B * Math.Tan(betaRad) + usiValues[0].ValMove, this.y + (double)this.sgn * 0.0, 0.0, 0.0, 0.0, (ContourChamfer)usiValues[0].Usi, usiValues[0].V0, 0.0, usiValues[0].V2, 0.0);
					this.un_point(Niveau.AME, 3 - this.edge, Cam.Shape.B * Math.Tan(betaRad) + Cam.Shape.H * Math.Tan(alphaAngle) + usiValues[0].ValMove, this.y + (double)this.sgn * Cam.Shape.H, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
					this.un_point(Niveau.AME_ARRIERE, this.edge, usiValues[3].ValMove, this.y + (double)this.sgn * 0.0, 0.0, 0.0, 0.0, (ContourChamfer)usiValues[3].Usi, usiValues[3].V0, 0.0, usiValues[3].V2, 0.0);
					this.un_point(Niveau.AME_ARRIERE, 3 - this.edge, Cam.Shape.H * Math.Tan(alphaAngle) + usiValues[3].ValMove, this.y + (double)this.sgn * -Cam.Shape.H, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
					this.un_point(Niveau.AILE_SUP, this.edge, usiValues[1].ValMove, -Cam.Shape.B, 0.0, 0.0, 0.0, (ContourChamfer)usiValues[1].Usi, usiValues[1].V0, 0.0, usiValues[1].V2, 0.0);
					this.un_point(Niveau.AILE_SUP, 3 - this.edge, Cam.Shape.B * Math.Tan(betaRad) + usiValues[1].ValMove, 0.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
					this.un_point(Niveau.AILE_INF, this.edge, Cam.Shape.H * Math.Tan(alphaAngle) + Cam.Shape.B * Math.Tan(betaRad) + usiValues[1].ValMove, 0.0, 0.0, 0.0, 0.0, (ContourChamfer)usiValues[1].Usi, usiValues[1].V0, 0.0, usiValues[1].V2, 0.0);
					this.un_point(Niveau.AILE_INF, 3 - this.edge, Cam.Shape.H * Math.Tan(alphaAngle) + usiValues[1].ValMove, -Cam.Shape.B, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
					return;
				}
				// Negative alpha with non-negative beta: H·tan|alpha| moves to the first AME and
				// AME_ARRIERE points, and from the AILE_INF points to the AILE_SUP points.
				if (beta >= 0.0)
				{
					this.un_point(Niveau.AME, this.edge, Cam.Shape.H * Math.Tan(alphaAngle) + usiValues[0].ValMove, this.y + (double)this.sgn * 0.0, 0.0, 0.0, 0.0, (ContourChamfer)usiValues[0].Usi, usiValues[0].V0, 0.0, usiValues[0].V2, 0.0);
					this.un_point(Niveau.AME, 3 - this.edge, usiValues[0].ValMove, this.y + (double)this.sgn * Cam.Shape.H, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
					this.un_point(Niveau.AME_ARRIERE, this.edge, Cam.Shape.B * Math.Tan(betaRad) + Cam.Shape.H * Math.Tan(alphaAngle) + usiValues[3].ValMove, this.y + (double)this.sgn * 0.0, 0.0, 0.0, 0.0, (ContourChamfer)usiValues[3].Usi, usiValues[3].V0, 0.0, usiValues[3].V2, 0.0);
					this.un_point(Niveau.AME_ARRIERE, 3 - this.edge, Cam.Shape.B * Math.Tan(betaRad) + usiValues[3].ValMove, this.y + (double)this.sgn * -Cam.Shape.H, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
					this.un_point(Niveau.AILE_SUP, this.edge, Cam.Shape.H * Math.Tan(alphaAngle) + Cam.Shape.B * Math.Tan(betaRad) + usiValues[1].ValMove, -Cam.Shape.B, 0.0, 0.0, 0.0, (ContourChamfer)usiValues[1].Usi, usiValues[1].V0, 0.0, usiValues[1].V2, 0.0);
					this.un_point(Niveau.AILE_SUP, 3 - this.edge, Cam.Shape.H * Math.Tan(alphaAngle) + usiValues[1].ValMove, 0.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
					this.un_point(Niveau.AILE_INF, this.edge, usiValues[1].ValMove, 0.0, 0.0, 0.0, 0.0, (ContourChamfer)usiValues[1].Usi, usiValues[1].V0, 0.0, usiValues[1].V2, 0.0);
					this.un_point(Niveau.AILE_INF, 3 - this.edge, Cam.Shape.B * Math.Tan(betaRad) + usiValues[1].ValMove, -Cam.Shape.B, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
					return;
				}
				// Both negative: B·tan|beta| stays on both AME points, while H·tan|alpha| sits on
				// the first AME and AME_ARRIERE points and on the AILE_SUP points.
				this.un_point(Niveau.AME, this.edge, Cam.Shape.B * Math.Tan(betaRad) + Cam.Shape.H * Math.Tan(alphaAngle) + usiValues[0].ValMove, this.y + (double)this.sgn * 0.0, 0.0, 0.0, 0.0, (ContourChamfer)usiValues[0].Usi, usiValues[0].V0, 0.0, usiValues[0].V2, 0.0);
				this.un_point(Niveau.AME, 3 - this.edge, Cam.Shape.B * Math.Tan(betaRad) + usiValues[0].ValMove, this.y + (double)this.sgn * Cam.Shape.H, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				this.un_point(Niveau.AME_ARRIERE, this.edge, Cam.Shape.H * Math.Tan(alphaAngle) + usiValues[3].ValMove, this.y + (double)this.sgn * 0.0, 0.0, 0.0, 0.0, (ContourChamfer)usiValues[3].Usi, usiValues[3].V0, 0.0, usiValues[3].V2, 0.0);
				this.un_point(Niveau.AME_ARRIERE, 3 - this.edge, usiValues[3].ValMove, this.y + (double)this.sgn * -Cam.Shape.H, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				this.un_point(Niveau.AILE_SUP, this.edge, Cam.Shape.H * Math.Tan(alphaAngle) + usiValues[1].ValMove, -Cam.Shape.B, 0.0, 0.0, 0.0, (ContourChamfer)usiValues[1].Usi, usiValues[1].V0, 0.0, usiValues[1].V2, 0.0);
				this.un_point(Niveau.AILE_SUP, 3 - this.edge, Cam.Shape.H * Math.Tan(alphaAngle) + Cam.Shape.B * Math.Tan(betaRad) + usiValues[1].ValMove, 0.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				this.un_point(Niveau.AILE_INF, this.edge, Cam.Shape.B * Math.Tan(betaRad) + usiValues[1].ValMove, 0.0, 0.0, 0.0, 0.0, (ContourChamfer)usiValues[1].Usi, usiValues[1].V0, 0.0, usiValues[1].V2, 0.0);
				this.un_point(Niveau.AILE_INF, 3 - this.edge, usiValues[1].ValMove, -Cam.Shape.B, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			}
		}
	}
}
