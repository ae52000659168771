/*
 * Four CMacro drawing routines that each turn the numeric fields of macro into a web contour by
 * calling un_point in a fixed sequence on level (Niveau)niv and the current edge, with every y
 * written as the shared base y plus sgn times an offset. They read the shared fields edge, niv, y,
 * sgn and macro, and overwrite shared scratch fields such as a1, a2, ad and aa, so values left
 * there by one call do not survive the next. Types 44, 45 and 47 can add points on an AILE_SUP or
 * AILE_INF flange level chosen from edge, and types 44 and 45 can also set the interaction flag of
 * the edge. Each routine returns at once when Cam is null.
 */
using System;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;

namespace ValvoNia.Cad.Cam.VMacroC
{
	internal partial class CMacro
	{
		internal void DrawGroup2WebSubType44(CCam Cam)
		{
			if (Cam == null)
			{
				return;
			}
			// For edges 0 and 2 the sign of alpha is flipped, which mirrors the b * tan offset
			// below; for example, a = 100, b = 50 and alpha = 45 give a1 = 150 on edge 1 and a1 =
			// 50 on edge 0.
			double angle = macro.alpha;
			if (edge == 0 || edge == 2)
			{
				angle *= -1.0;
			}
			a1 = macro.a + macro.b * Math.Tan(angle * 3.1415926535897931 / 180.0);
			// a2 pulls a1 back by half the difference between Shape.B and Shape.A times tan|beta|;
			// for example, B = 200, A = 10 and beta = 10 give (100 - 5) * 0.1763, which is about
			// 16.75.
			a2 = a1 - (Cam.Shape.B / 2.0 - Cam.Shape.A / 2.0) * Math.Tan(Math.Abs(macro.beta) * 3.1415926535897931 / 180.0);
			ContourChamfer chamfer = ContourChamfer.None;
			// Edges 0 and 3 take Front for a positive beta and Back otherwise, while edges 1 and 2
			// take the opposite; an edge outside 0..3 keeps None.
			switch (edge)
			{
			case 0:
				chamfer = (macro.beta > 0.0) ? ContourChamfer.Front : ContourChamfer.Back;
				break;
			case 1:
				chamfer = (macro.beta > 0.0) ? ContourChamfer.Back : ContourChamfer.Front;
				break;
			case 2:
				chamfer = (macro.beta > 0.0) ? ContourChamfer.Back : ContourChamfer.Front;
				break;
			case 3:
				chamfer = (macro.beta > 0.0) ? ContourChamfer.Front : ContourChamfer.Back;
				break;
			}
			// The first point lies at a1 on the base y and carries |beta| in both of its bevel
			// arguments.
			un_point((Niveau)niv, edge, a1, y, 0.0, 0.0, 0.0, chamfer, Math.Abs(macro.beta), Math.Abs(macro.beta), 0.0, 0.0);
			if (macro.r > 0.0)
			{
				// offset is the tangent length of a fillet of radius r between the inclined line
				// and the level at b, r * tan((90 - angle) / 2); for example, angle 0 gives offset
				// = r and angle 30 gives about 0.577 r.
				double offset = macro.r * Math.Tan((90.0 - angle) / 2.0 * 3.1415926535897931 / 180.0);
				double startAngle = 0.0;
				double endAngle = 0.0;
				// One arc bound is fixed, at 270 for edges 0 and 1 and at 90 for edges 2 and 3,
				// and the other is turned by 90 - angle; for example, edge 1 with angle 30 spans
				// 210 to 270.
				switch (edge)
				{
				case 0:
					startAngle = 270.0;
					endAngle = CCam.modulo360(270.0 + (90.0 - angle));
					break;
				case 1:
					startAngle = CCam.modulo360(270.0 - (90.0 - angle));
					endAngle = 270.0;
					break;
				case 2:
					startAngle = 90.0;
					endAngle = CCam.modulo360(90.0 + (90.0 - angle));
					break;
				case 3:
					startAngle = CCam.modulo360(90.0 - (90.0 - angle));
					endAngle = 90.0;
					break;
				}
				// The arc is entered at the tangent point on the inclined line, reached by
				// stepping back from the corner (a, b) by offset along the 90 - angle direction.
				un_point((Niveau)niv, edge, macro.a + Math.Cos((90.0 - angle) * 3.1415926535897931 / 180.0) * offset, y + sgn * (macro.b - Math.Sin((90.0 - angle) * 3.1415926535897931 / 180.0) * offset), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				// The arc centre sits offset before a and r short of b, so the fillet meets the
				// level at b at x = a - offset.
				un_point((Niveau)niv, edge, macro.a - offset, y + sgn * (macro.b - macro.r), macro.r, startAngle, endAngle, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				un_point((Niveau)niv, edge, macro.a - offset, y + sgn * macro.b, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			}
			else
			{
				// When r is not positive the contour takes a sharp corner at (a, b).
				un_point((Niveau)niv, edge, macro.a, y + sgn * macro.b, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			}
			// With d > 0 the contour runs along level b to x = d and then jumps to x = 0 at b + c;
			// otherwise it ends at x = 0 on level b, and c is not used.
			if (macro.d > 0.0)
			{
				un_point((Niveau)niv, edge, macro.d, y + sgn * macro.b, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				un_point((Niveau)niv, edge, 0.0, y + sgn * (macro.b + macro.c), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			}
			else
			{
				un_point((Niveau)niv, edge, 0.0, y + sgn * macro.b, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			}
			// A nonzero beta adds the two flange points, sets the interaction flag and returns, so
			// the face fields below are written only when beta is zero.
			if (Math.Abs(macro.beta) > 0.0)
			{
				// Inside this branch beta is never zero, so flangeChamfer is always Front here.
				ContourChamfer flangeChamfer = (macro.beta != 0.0) ? ContourChamfer.Front : ContourChamfer.None;
				// The four branches choose which flange point, the one on edge at -B/2 or the one
				// on 3 - edge at +B/2, gets the extra B * tan|beta| shift and the chamfer; 3 -
				// edge pairs 0 with 3 and 1 with 2, and the AILE_SUP branches cover edges 0 and 1.
				if ((edge == 0 && macro.beta >= 0.0) || (edge == 1 && macro.beta < 0.0))
				{
					un_point(Niveau.AILE_SUP, edge, a2 + Cam.Shape.B * Math.Tan(Math.Abs(macro.beta) * 3.1415926535897931 / 180.0), -Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, flangeChamfer, macro.beta, 0.0, 0.0, 0.0);
					un_point(Niveau.AILE_SUP, 3 - edge, a2, Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				}
				else if ((edge == 1 && macro.beta >= 0.0) || (edge == 0 && macro.beta < 0.0))
				{
					un_point(Niveau.AILE_SUP, edge, a2, -Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
					un_point(Niveau.AILE_SUP, 3 - edge, a2 + Cam.Shape.B * Math.Tan(Math.Abs(macro.beta) * 3.1415926535897931 / 180.0), Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, flangeChamfer, macro.beta, 0.0, 0.0, 0.0);
				}
				else if ((edge == 2 && macro.beta >= 0.0) || (edge == 3 && macro.beta < 0.0))
				{
					un_point(Niveau.AILE_INF, edge, a2, -Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
					un_point(Niveau.AILE_INF, 3 - edge, a2 + Cam.Shape.B * Math.Tan(Math.Abs(macro.beta) * 3.1415926535897931 / 180.0), Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, flangeChamfer, macro.beta, 0.0, 0.0, 0.0);
				}
				else if ((edge == 3 && macro.beta >= 0.0) || (edge == 2 && macro.beta < 0.0))
				{
					un_point(Niveau.AILE_INF, edge, a2 + Cam.Shape.B * Math.Tan(Math.Abs(macro.beta) * 3.1415926535897931 / 180.0), -Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, flangeChamfer, macro.beta, 0.0, 0.0, 0.0);
					un_point(Niveau.AILE_INF, 3 - edge, a2, Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				}
				// An edge outside 0..3 returns without setting any flag.
				switch (edge)
				{
				case 0:
					bInteraction0 = true;
					return;
				case 1:
					bInteraction1 = true;
					return;
				case 2:
					bInteraction2 = true;
					return;
				case 3:
					bInteraction3 = true;
					return;
				default:
					return;
				}
			}
			// With beta zero, a positive alpha stores usi 1 with v0 and a negative alpha stores
			// usi 2 with |alpha| in v1; edges 0 and 1 write the start and end of face[1], edge 2
			// writes the end of face[2], and any other edge writes its start, while alpha zero
			// writes nothing.
			if (macro.alpha > 0.0)
			{
				if (edge == 0)
				{
					face[1].usiDeb = 1;
					face[1].v0Deb = macro.alpha;
					return;
				}
				if (edge == 1)
				{
					face[1].usiFin = 1;
					face[1].v0Fin = macro.alpha;
					return;
				}
				if (edge == 2)
				{
					face[2].usiFin = 1;
					face[2].v0Fin = macro.alpha;
					return;
				}
				face[2].usiDeb = 1;
				face[2].v0Deb = macro.alpha;
				return;
			}
			if (macro.alpha < 0.0)
			{
				if (edge == 0)
				{
					face[1].usiDeb = 2;
					face[1].v1Deb = Math.Abs(macro.alpha);
					return;
				}
				if (edge == 1)
				{
					face[1].usiFin = 2;
					face[1].v1Fin = Math.Abs(macro.alpha);
					return;
				}
				if (edge == 2)
				{
					face[2].usiFin = 2;
					face[2].v1Fin = Math.Abs(macro.alpha);
					return;
				}
				face[2].usiDeb = 2;
				face[2].v1Deb = Math.Abs(macro.alpha);
			}
		}

		/// <summary>
		/// Draws a web cut whose sloped line runs from the corner (a, b) to (0, d), with an
		/// optional fillet of radius r at that corner and a flange cut bounded by a, f, g, h and i.
		/// </summary>
		internal void DrawGroup2WebSubType45(CCam Cam)
		{
			if (Cam == null)
			{
				return;
			}
			// a1 is the absolute slope of the line from (0, d) to (a, b) in degrees; for example,
			// a = 100 and d - b = 100 give 45.
			this.a1 = Math.Abs(Math.Atan2(macro.d - macro.b, macro.a)) * 180.0 / 3.1415926535897931;
			this.a2 = CCam.modulo360(Angle_2_Points(0.0, macro.d, macro.a, macro.b));
			// a3 is the turn at the corner, folded into -180..180 so that its half is usable
			// below.
			this.a3 = 270.0 - this.a2;
			if (Math.Abs(this.a3) > 180.0)
			{
				if (this.a3 < 0.0)
				{
					this.a3 += 360.0;
				}
				else
				{
					this.a3 -= 360.0;
				}
			}
			// The square root of a square returns |r / tan(a3 / 2)|, the distance from the corner
			// to each tangent point; a3 = 90 gives b1 = r.
			this.b1 = Math.Sqrt(macro.r * macro.r / Math.Pow(Math.Tan(this.a3 / 2.0 * 3.1415926535897931 / 180.0), 2.0));
			// The fillet centre lies on the bisector a2 + a3 / 2 at the distance sqrt(r² + b1²)
			// from the corner.
			this.xc = macro.a + Math.Cos((this.a2 + this.a3 / 2.0) * 3.1415926535897931 / 180.0) * Math.Sqrt(macro.r * macro.r + this.b1 * this.b1);
			this.yc = macro.b + Math.Sin((this.a2 + this.a3 / 2.0) * 3.1415926535897931 / 180.0) * Math.Sqrt(macro.r * macro.r + this.b1 * this.b1);
			// (b2, b3) is the tangent point on the sloped line, b1 along the a2 direction from the
			// corner.
			this.b2 = macro.a + Math.Cos(this.a2 * 3.1415926535897931 / 180.0) * this.b1;
			this.b3 = macro.b + Math.Sin(this.a2 * 3.1415926535897931 / 180.0) * this.b1;
			un_point((Niveau)this.niv, this.edge, macro.a, this.y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			un_point((Niveau)this.niv, this.edge, macro.a, this.y + this.sgn * this.yc, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			if (macro.r != 0.0)
			{
				// The arc bounds are quarter-turn limits shifted by the slope a1, and each edge
				// uses its own quadrant.
				switch (this.edge)
				{
				case 0:
					this.ad = 270.0 + this.a1;
					this.aa = 0.0;
					break;
				case 1:
					this.ad = 180.0;
					this.aa = 270.0 - this.a1;
					break;
				case 2:
					this.ad = 90.0 + this.a1;
					this.aa = 180.0;
					break;
				case 3:
					this.ad = 0.0;
					this.aa = 90.0 - this.a1;
					break;
				}
				un_point((Niveau)this.niv, this.edge, this.xc, this.y + this.sgn * this.yc, macro.r, this.ad, this.aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				un_point((Niveau)this.niv, this.edge, this.b2, this.y + this.sgn * this.b3, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			}
			// A nonzero e adds a point at x = e on the sloped line, dropped by e * tan(a1) from d.
			if (macro.e != 0.0)
			{
				un_point((Niveau)this.niv, this.edge, macro.e, this.y + this.sgn * (macro.d - macro.e * Math.Tan(this.a1 * 3.1415926535897931 / 180.0)), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			}
			un_point((Niveau)this.niv, this.edge, 0.0, this.y + this.sgn * (macro.d + macro.c), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			// Edges 0 and 1 cut AILE_SUP and all other edges AILE_INF.
			Niveau flange = Niveau.AILE_INF;
			if (this.edge == 0 || this.edge == 1)
			{
				flange = Niveau.AILE_SUP;
			}
			// The flange cut starts at a + i on -B/2, passes (a, -h) only when i is nonzero and
			// (a, g) only when f is nonzero, and ends at a + f on +B/2 on edge 3 - edge.
			un_point(flange, this.edge, macro.a + macro.i, -Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			if (macro.i != 0.0)
			{
				un_point(flange, this.edge, macro.a, -macro.h, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			}
			if (macro.f != 0.0)
			{
				un_point(flange, this.edge, macro.a, macro.g, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			}
			un_point(flange, 3 - this.edge, macro.a + macro.f, Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			switch (this.edge)
			{
			case 0:
				bInteraction0 = true;
				return;
			case 1:
				bInteraction1 = true;
				return;
			case 2:
				bInteraction2 = true;
				return;
			case 3:
				bInteraction3 = true;
				return;
			}
		}

		/// <summary>
		/// Draws a stepped web cut: up the line x = a to d, across level d to b, then to x = 0 at d
		/// + c, with a quarter-circle fillet of radius r at (a, d) when r &gt; 0.
		/// </summary>
		internal void DrawGroup2WebSubType46(CCam Cam)
		{
			if (Cam == null)
			{
				return;
			}
			un_point((Niveau)niv, edge, macro.a, y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			if (macro.r > 0.0)
			{
				un_point((Niveau)niv, edge, macro.a, y + sgn * (macro.d - macro.r), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				// Each edge takes one 90-degree quadrant for the fillet, and its centre sits r
				// inside the corner at (a - r, d - r).
				switch (edge)
				{
				case 0:
					ad = 270.0;
					aa = 0.0;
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
				un_point((Niveau)niv, edge, macro.a - macro.r, y + sgn * (macro.d - macro.r), macro.r, ad, aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			}
			// Without a fillet this point also uses a - r, which equals a only when r is zero.
			un_point((Niveau)niv, edge, macro.a - macro.r, y + sgn * macro.d, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			un_point((Niveau)niv, edge, macro.b, y + sgn * macro.d, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			un_point((Niveau)niv, edge, 0.0, y + sgn * (macro.d + macro.c), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
		}

		/// <summary>
		/// Draws a web cut made of the line x = a from 0 to c, a slope to (a - b, c + d) and the
		/// level c + d, rounding the first corner with radius r and the second with radius s.
		/// </summary>
		internal void DrawGroup2WebSubType47(CCam Cam)
		{
			if (Cam == null)
			{
				return;
			}
			double xh = 0.0;
			double yh = 0.0;
			double x1 = macro.a;
			double y1 = 0.0;
			double x2 = macro.a;
			double y2 = macro.c;
			double x3 = macro.a;
			double y3 = macro.c;
			double x4 = macro.a - macro.b;
			double y4 = macro.c + macro.d;
			// The first corner joins the vertical line through (a, 0) and (a, c) with the sloped
			// line from (a, c) to (a - b, c + d).
			this.Intersection_Line_Line(ref xh, ref yh, x1, y1, x2, y2, x3, y3, x4, y4, true);
			// Each flag chooses the endpoint of its line that lies farther from the intersection,
			// so ad and aa are taken toward the far ends of the two lines.
			bool flag = this.distance(x1, y1, xh, yh) < this.distance(x2, y2, xh, yh);
			bool flag2 = this.distance(x3, y3, xh, yh) < this.distance(x4, y4, xh, yh);
			if (flag)
			{
				this.ad = this.Angle_2_Points(x2, y2, xh, yh);
			}
			else
			{
				this.ad = this.Angle_2_Points(x1, y1, xh, yh);
			}
			if (flag2)
			{
				this.aa = this.Angle_2_Points(x4, y4, xh, yh);
			}
			else
			{
				this.aa = this.Angle_2_Points(x3, y3, xh, yh);
			}
			this.ad = CCam.modulo360(this.ad);
			this.aa = CCam.modulo360(this.aa);
			// The angle between the two directions is folded into -180..180, and a zero angle is
			// replaced by 90 so that tan(angle / 2) in the divisor below does not become zero.
			double angle = this.ad - this.aa;
			if (Math.Abs(angle) > 180.0)
			{
				if (angle < 0.0)
				{
					angle += 360.0;
				}
				else
				{
					angle -= 360.0;
				}
			}
			if (angle == 0.0)
			{
				angle = 90.0;
			}
			double tangent = macro.r;
			// tangent = |r / tan(angle / 2)|, the distance from the corner to each tangent point;
			// for example, angle 90 gives tangent = r.
			tangent = Math.Sqrt(tangent * tangent / Math.Pow(Math.Tan(angle / 2.0 * 3.1415926535897931 / 180.0), 2.0));
			double startX = xh + Math.Cos(this.ad * 3.1415926535897931 / 180.0) * tangent;
			double startY = yh + Math.Sin(this.ad * 3.1415926535897931 / 180.0) * tangent;
			double endX = xh + Math.Cos(this.aa * 3.1415926535897931 / 180.0) * tangent;
			double endY = yh + Math.Sin(this.aa * 3.1415926535897931 / 180.0) * tangent;
			// The centre lies on the bisector aa + angle / 2 at the distance sqrt(r² + tangent²)
			// from the corner.
			double centerX = xh + Math.Cos((this.aa + angle / 2.0) * 3.1415926535897931 / 180.0) * Math.Sqrt(macro.r * macro.r + tangent * tangent);
			double centerY = yh + Math.Sin((this.aa + angle / 2.0) * 3.1415926535897931 / 180.0) * Math.Sqrt(macro.r * macro.r + tangent * tangent);
			un_point((Niveau)niv, edge, macro.a, y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			un_point((Niveau)niv, edge, macro.a, y + sgn * startY, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			// The line directions in ad and aa are rewritten into the arc's start and end angles
			// for each edge before un_point uses them.
			switch (edge)
			{
			case 0:
				this.ad = 180.0 - this.aa + this.ad;
				this.aa = 0.0;
				break;
			case 1:
				this.ad -= 90.0;
				this.aa += 90.0;
				break;
			case 2:
				this.ad -= this.aa;
				this.aa = 180.0;
				break;
			case 3:
				this.ad = 0.0;
				this.aa -= 90.0;
				break;
			}
			un_point((Niveau)niv, edge, centerX, y + sgn * centerY, macro.r, this.ad, this.aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			un_point((Niveau)niv, edge, endX, y + sgn * endY, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			// The second corner starts from the end of the first fillet, runs to (a - b, c + d),
			// and meets the horizontal line running to (0, c + d).
			x1 = endX;
			y1 = endY;
			x2 = macro.a - macro.b;
			y2 = macro.c + macro.d;
			x3 = macro.a - macro.b;
			y3 = macro.c + macro.d;
			x4 = 0.0;
			y4 = macro.c + macro.d;
			this.Intersection_Line_Line(ref xh, ref yh, x1, y1, x2, y2, x3, y3, x4, y4, true);
			flag = (this.distance(x1, y1, xh, yh) < this.distance(x2, y2, xh, yh));
			flag2 = (this.distance(x3, y3, xh, yh) < this.distance(x4, y4, xh, yh));
			if (flag)
			{
				this.ad = this.Angle_2_Points(x2, y2, xh, yh);
			}
			else
			{
				this.ad = this.Angle_2_Points(x1, y1, xh, yh);
			}
			if (flag2)
			{
				this.aa = this.Angle_2_Points(x4, y4, xh, yh);
			}
			else
			{
				this.aa = this.Angle_2_Points(x3, y3, xh, yh);
			}
			this.ad = CCam.modulo360(this.ad);
			this.aa = CCam.modulo360(this.aa);
			angle = this.ad - this.aa;
			if (Math.Abs(angle) > 180.0)
			{
				if (angle < 0.0)
				{
					angle += 360.0;
				}
				else
				{
					angle -= 360.0;
				}
			}
			if (angle == 0.0)
			{
				angle = 90.0;
			}
			// The same tangent and centre steps are repeated for the second fillet with radius s.
			tangent = macro.s;
			tangent = Math.Sqrt(tangent * tangent / Math.Pow(Math.Tan(angle / 2.0 * 3.1415926535897931 / 180.0), 2.0));
			startX = xh + Math.Cos(this.ad * 3.1415926535897931 / 180.0) * tangent;
			startY = yh + Math.Sin(this.ad * 3.1415926535897931 / 180.0) * tangent;
			endX = xh + Math.Cos(this.aa * 3.1415926535897931 / 180.0) * tangent;
			endY = yh + Math.Sin(this.aa * 3.1415926535897931 / 180.0) * tangent;
			centerX = xh + Math.Cos((this.aa + angle / 2.0) * 3.1415926535897931 / 180.0) * Math.Sqrt(macro.s * macro.s + tangent * tangent);
			centerY = yh + Math.Sin((this.aa + angle / 2.0) * 3.1415926535897931 / 180.0) * Math.Sqrt(macro.s * macro.s + tangent * tangent);
			un_point((Niveau)niv, edge, startX, y + sgn * startY, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			switch (edge)
			{
			case 0:
				this.aa = 360.0 - this.ad + 270.0;
				this.ad = 270.0;
				break;
			case 1:
				this.ad -= 90.0;
				this.aa += 90.0;
				break;
			case 2:
				this.aa = 360.0 - this.ad + 90.0;
				this.ad = 90.0;
				break;
			case 3:
				this.ad -= 270.0;
				this.aa = 90.0;
				break;
			}
			un_point((Niveau)niv, edge, centerX, y + sgn * centerY, macro.s, this.ad, this.aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			un_point((Niveau)niv, edge, endX, y + sgn * endY, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			// After the second fillet the contour runs along c + d to x = e and then jumps to x =
			// 0 at c + d + f.
			un_point((Niveau)niv, edge, macro.e, y + sgn * (macro.c + macro.d), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			un_point((Niveau)niv, edge, 0.0, y + sgn * (macro.c + macro.d + macro.f), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			// The flange cut runs from i at -B/2, through (0, -l) when l is nonzero and (0, h)
			// when h is nonzero, to g at +B/2 on edge 3 - edge.
			Niveau flange = Niveau.AILE_INF;
			if (edge == 0 || edge == 1)
			{
				flange = Niveau.AILE_SUP;
			}
			un_point(flange, edge, macro.i, -Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			if (macro.l != 0.0)
			{
				un_point(flange, edge, 0.0, -macro.l, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			}
			if (macro.h != 0.0)
			{
				un_point(flange, edge, 0.0, macro.h, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			}
			un_point(flange, 3 - edge, macro.g, Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
		}
	}
}
