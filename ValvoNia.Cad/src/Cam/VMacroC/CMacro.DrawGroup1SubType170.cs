/*
 * Builds, for one edge, a contour of points and arcs passed one by one to un_point: a chamfered
 * top end, a pair of tangent arcs, an optional rectangular groove, a mirrored pair of arcs and a
 * chamfered bottom end, all offset by y and mirrored by sgn. A break angle read from Cam slants
 * the reference line. The fields beta, i and a of macro are shifted by it for the length of the
 * call, so macro is snapshotted first and restored last. Each arc pair may be trimmed where it
 * crosses the slanted line. The chamfer settings are then written into face[1] and face[2], at the
 * start or the end depending on the edge.
 */
using System;
using System.Windows.Forms;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Macro;

namespace ValvoNia.Cad.Cam.VMacroC
{
	internal partial class CMacro
	{
		/// <summary>
		/// Draws nothing when Cam is null or |macro.r| is below 0.01. Throughout, edges 0 and 3 are
		/// handled as one side and edges 1 and 2 as the other.
		/// </summary>
		internal void DrawGroup1SubType170(CCam Cam)
		{
			Point2D p1, p2, p3, p4, p5, pt, f2, f3, f5, ft;
			double r, o, q, s, e, f, j, k, h, w, v, u, xb, t, cc, cd, cs, cu, @do, dx, dy, dz, ed, ex, gf, bcm, arc, asl;
			int ey;
			if (Cam == null) return;
			if (Math.Abs(macro.r) < 0.01) return;
			// Marks column 0 of the first row for edges 0 and 3 and column 1 for the others,
			// before any geometry is computed.
			RobotSideModified[0, edge == 0 || edge == 3 ? 0 : 1] = true;
			#region ****** enregistre CFG ********
			CamMacro macroCopy = new CamMacro(); macroCopy.CopyFrom(macro);
			// Uses the cut angle of the side matching the edge, negated for edges 0 and 3 and
			// negated again for the two listed categories. Those categories on edges 0 or 3
			// therefore keep the stored sign.
			macro.beta = Cam.Break.cut[0, edge == 0 || edge == 3 ? 0 : 1];
			if (edge == 0 || edge == 3) macro.beta *= -1;
			if (categ == jm.fwd(88371) || categ == jm.fwd(88373))
				macro.beta *= -1;
			#endregion

			// Small fillet radius and its tangency terms. Example with macro.r = 7: r = 2, o = 4 /
			// 5 = 0.8, q = √21 ≈ 4.583, s ≈ 1.833; then s² + o² = 3.36 + 0.64 = 4 = r², so the
			// point offset (s, o) from the fillet centre lies on the fillet. The root argument
			// equals macro.r²·(1 − 2/3.5), which is positive for any macro.r past the guard.
			r = macro.r / 3.5;
			o = (r * r) / (macro.r - r);
			q = Math.Sqrt(macro.r * macro.r - 2 * macro.r * r);
			s = r * q / (macro.r - r);
			e = 0.0;
			f = 0.0;
			j = 0.0;
			k = 0.0;
			p1 = new Point2D();
			p2 = new Point2D();
			p3 = new Point2D();
			pt = new Point2D();
			p5 = new Point2D();
			p4 = new Point2D();
			// p1 and p4 are the ends of the reference line, at y and at y + sgn·H. Only the end
			// chosen by the sign of beta is pushed out by H·tan|beta|; for example, H = 100 and
			// beta = 5° give about 8.75. With beta equal to zero, neither X is set here.
			p1.Y = y;
			p4.Y = y + sgn * Cam.Shape.H;
			if (macro.beta > 0)
			{
				p1.X = Cam.Shape.H * Math.Tan(Utility.DegreesToRadians(Math.Abs(macro.beta)));
				p4.X = 0;
			}
			else if (macro.beta < 0)
			{
				p1.X = 0;
				p4.X = Cam.Shape.H * Math.Tan(Utility.DegreesToRadians(Math.Abs(macro.beta)));
			}
			// tranche inf
			p2.Y = y + sgn * (Cam.Shape.E + macro.b);

			#region ***** calcul des points *****
			p3.Y = y + sgn * (Cam.Shape.H - macro.t - macro.d / 2);
			pt.Y = y + sgn * (Cam.Shape.H - macro.t + macro.d / 2);
			p5.Y = y + sgn * (Cam.Shape.H - (Cam.Shape.E + macro.b));
			// Each reference height gets a horizontal segment 1000 long to the right. Its crossing
			// with the p1–p4 line replaces p2, p3, pt and p5, so those points follow the slant.
			f2 = new Point2D(p2);
			f3 = new Point2D(p3);
			ft = new Point2D(pt);
			f5 = new Point2D(p5);
			f2.X += 1000;
			f3.X += 1000;
			ft.X += 1000;
			f5.X += 1000;
			Segment2D.Intersection(new Segment2D(p2.Clone() as Point2D, f2), new Segment2D(p1.Clone() as Point2D, p4.Clone() as Point2D), out p2, 1e-06);
			Segment2D.Intersection(new Segment2D(p3.Clone() as Point2D, f3), new Segment2D(p1.Clone() as Point2D, p4.Clone() as Point2D), out p3, 1e-06);
			Segment2D.Intersection(new Segment2D(pt.Clone() as Point2D, ft), new Segment2D(p1.Clone() as Point2D, p4.Clone() as Point2D), out pt, 1e-06);
			Segment2D.Intersection(new Segment2D(p5.Clone() as Point2D, f5), new Segment2D(p1.Clone() as Point2D, p4.Clone() as Point2D), out p5, 1e-06);
			// i and a are moved by the slant offsets at their own ends, which is why macro must be
			// restored at the end.
			macro.i += p1.X;
			macro.a += p4.X;
			// Top fillet of radius r: its centre (v, u) sits r above (h, w), and (xb, t) is the
			// point where it meets the large arc.
			h = macro.i - r;
			w = Cam.Shape.E;
			v = macro.i - r;
			u = Cam.Shape.E + r;
			xb = macro.i - (r - s);
			t = Cam.Shape.E + r + o;
			#endregion

			// ***** arcs du haut  *****

			if (edge == 0 || edge == 3)
			{
				f = Angle_2_Points(v, u, h, w);
				e = -Angle_2_Points(xb, t, v, u);
			}
			else
			{
				e = Angle_2_Points(v, u, h, w);
				f = Angle_2_Points(v, u, xb, t);
			}
			cc = xb;
			cd = t;
			// (cs, cu) lies macro.r above height E at x = i − r − q. With the terms above, a
			// circle of radius macro.r centred at (i − r − q, E) passes through both (xb, t) and
			// (cs, cu) and touches the small fillet at (xb, t).
			cs = macro.i - (r + q);
			cu = Cam.Shape.E + macro.r;
			@do = -1;
			dx = -1;
			// Only the X found by GetArcCenter is kept; the centre Y is then fixed at height E in
			// drawing coordinates.
			GetArcCenter(ref @do, ref dx, cc, cd, cs, cu, Math.Abs(macro.r)); dx = y + sgn * Cam.Shape.E;

			// ***** redressage ARC / TOP ******
			dy = 0.0;
			dz = 0.0;
			ed = 0.0;
			ex = 0.0;
			arc = Cam.Shape.H * Math.Tan(Math.Abs(macro.beta) * Math.PI / 180);
			// Crosses the large arc with the slanted line from (arc, y) to (0, y + sgn·H). ey is
			// the returned value, and the two candidates land in (dy, dz) and (ed, ex).
			ey = CCam.IntersectionDroiteArc(
				ref dy, ref dz,
				ref ed, ref ex,
				arc, y + sgn * 0, 0, y + sgn * Cam.Shape.H,
				@do, dx, macro.r);

			// For a negative beta the slant runs the other way, so the line is rebuilt with its
			// ends swapped in height and this result replaces the first.
			if (macro.beta < 0)
			{
				ey = CCam.IntersectionDroiteArc(
					ref dy, ref dz,
					ref ed, ref ex,
					Cam.Shape.H * Math.Tan(Math.Abs(macro.beta) * Math.PI / 180), y + sgn * Cam.Shape.H, 0, y + sgn * 0,
					@do, dx, macro.r);
			}
			if (ey > 0)
			{
				// Negative X candidates are set to double.MaxValue so they lose the distance
				// comparison below.
				if (dy < 0) dy = double.MaxValue;
				if (ed < 0) ed = double.MaxValue;
				// The crossing is dropped (ey = 0) when, for edges 0 and 3, a candidate is at or
				// left of cs, or, for edges 1 and 2, both candidates are at or right of cc.
				// Otherwise the nearer candidate replaces the arc end (cs, cu).
				if ((edge == 0 || edge == 3) && (dy <= cs || ed <= cs)) ey = 0;
				else if ((edge == 1 || edge == 2) && (dy >= cc && ed >= cc)) ey = 0;
				else
				{
					// on garde le point d'intersection le plus proche de l'arrete
					gf = Math.Sqrt(Math.Pow(cs - dy, 2) + Math.Pow(cu - dz, 2));
					bcm = Math.Sqrt(Math.Pow(cs - ed, 2) + Math.Pow(cu - ex, 2));
					if (gf < bcm) { cs = dy; cu = dz; } else { cs = ed; cu = ex; };
				}
			}
			if (edge == 0 || edge == 3)
			{// supérieur
				k = e;
				// For edges 0 and 3 the end angle is mirrored about 270, giving 540 − angle; for
				// example, 250 gives 290.
				j = 270 + (270 - Angle_2_Points(@do, dx, cs, cu));
			}
			else
			{ // inférieur
				j = f;
				k = Angle_2_Points(@do, dx, cs, cu);
			}

			un_point((Niveau)niv, edge, macro.i - macro.j + (Cam.Shape.E - macro.l - macro.k) * Math.Tan(macro.m * Math.PI / 180), y + sgn * 0, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
			un_point((Niveau)niv, edge, macro.i - macro.j, y + sgn * (Cam.Shape.E - macro.l - macro.k), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
			un_point((Niveau)niv, edge, macro.i - macro.j, y + sgn * (Cam.Shape.E - macro.l), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
			un_point((Niveau)niv, edge, macro.i - macro.j + macro.l * Math.Tan(macro.n * Math.PI / 180), y + sgn * Cam.Shape.E, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
			un_point((Niveau)niv, edge, h, y + sgn * w, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
			if (macro.o > 0) un_point((Niveau)niv, edge, h, y + sgn * (w + macro.o), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
			// Calls with a nonzero radius and two angles give an arc centre and its sweep, while
			// the others pass 0 for all three. macro.o adds a vertical offset to everything from
			// the fillet on.
			un_point((Niveau)niv, edge, v, y + sgn * (u + macro.o), r, e, f, ContourChamfer.None, 0, 0, 0, 0);
			un_point((Niveau)niv, edge, xb, y + sgn * (t + macro.o), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
			un_point((Niveau)niv, edge, @do, y + sgn * (dx + macro.o), macro.r, j, k, ContourChamfer.None, 0, 0, 0, 0);
			un_point((Niveau)niv, edge, cs, y + sgn * (cu + macro.o), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
			// With no usable crossing, the contour steps from the arc end to height E + b and
			// across to the slanted line at p2.
			if (ey == 0)
			{
				un_point((Niveau)niv, edge, cs, y + sgn * (Cam.Shape.E + macro.b + macro.o), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
				un_point((Niveau)niv, edge, p2.X, y + sgn * (Cam.Shape.E + macro.b + macro.o), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
			}

			// ***** cannelure *****
			if (macro.q != 0 && macro.d != 0 && macro.t != 0)
			{
				e = f = 0;
				un_point((Niveau)niv, edge, p3.X, y + sgn * (Cam.Shape.H - macro.t - macro.d / 2), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
				// Corner sweeps depend on the edge: 0–90 then 270–0 for edges 0 and 3, and 90–180
				// then 180–270 for the others.
				if (edge == 0 || edge == 3)
				{
					e = 0;
					f = 90;
				}
				else
				{
					e = 90;
					f = 180;
				}
				un_point((Niveau)niv, edge, macro.q - macro.s, y + sgn * (Cam.Shape.H - macro.t - macro.d / 2), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
				if (macro.s > 0) un_point((Niveau)niv, edge, macro.q - macro.s, y + sgn * (Cam.Shape.H - macro.t - macro.d / 2 + macro.s), macro.s, e, f, ContourChamfer.None, 0, 0, 0, 0);
				un_point((Niveau)niv, edge, macro.q, y + sgn * (Cam.Shape.H - macro.t - macro.d / 2 + macro.s), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
				if (edge == 0 || edge == 3)
				{
					e = 270;
					f = 0;
				}
				else
				{
					e = 180;
					f = 270;
				}
				un_point((Niveau)niv, edge, macro.q, y + sgn * (Cam.Shape.H - macro.t + macro.d / 2 - macro.s), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
				if (macro.s > 0) un_point((Niveau)niv, edge, macro.q - macro.s, y + sgn * (Cam.Shape.H - macro.t + macro.d / 2 - macro.s), macro.s, e, f, ContourChamfer.None, 0, 0, 0, 0);
				un_point((Niveau)niv, edge, macro.q - macro.s, y + sgn * (Cam.Shape.H - macro.t + macro.d / 2), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
				un_point((Niveau)niv, edge, pt.X, y + sgn * (Cam.Shape.H - macro.t + macro.d / 2), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
			}

			// *** arcs du bas *******
			#region ** variables **
			h = macro.a - r;
			// The bottom pair mirrors the top pair about H − E, with a in place of i and the
			// vertical offsets subtracted.
			w = Cam.Shape.H - Cam.Shape.E;
			v = macro.a - r;
			u = Cam.Shape.H - Cam.Shape.E - r;
			xb = macro.a - (r - s);
			t = Cam.Shape.H - Cam.Shape.E - r - o;
			if (edge == 0 || edge == 3)
			{
				e = Angle_2_Points(v, u, h, w);
				f = 360 - Angle_2_Points(xb, t, v, u);
			}
			else
			{
				f = Angle_2_Points(v, u, h, w);
				e = Angle_2_Points(v, u, xb, t);
			}
			cc = xb;
			cd = t;
			cs = macro.a - (r + q);
			cu = Cam.Shape.H - Cam.Shape.E - macro.r;
			@do = -1;
			dx = -1;
			// The arguments are given with (cs, cu) first here, unlike the top call. The centre Y
			// is again overwritten just below, at H − E.
			GetArcCenter(ref @do, ref dx, cs, cu, cc, cd, Math.Abs(macro.r));

			// ***** redressage ARC / BOTTOM *******
			dx = y + sgn * (Cam.Shape.H - Cam.Shape.E);
			arc = Cam.Shape.H * Math.Tan(Math.Abs(macro.beta) * Math.PI / 180);
			asl = y;
			ey = CCam.IntersectionDroiteArc(
				ref dy, ref dz,
				ref ed, ref ex,
				arc, asl + sgn * 0, 0, y + sgn * Cam.Shape.H,
				@do, dx, macro.r);
			if (macro.beta < 0)
			{
				ey = CCam.IntersectionDroiteArc(
					ref dy, ref dz,
					ref ed, ref ex,
					Cam.Shape.H * Math.Tan(Math.Abs(macro.beta) * Math.PI / 180), y + sgn * Cam.Shape.H, 0, y + sgn * 0,
					@do, dx, macro.r);
			}
			if (ey > 0)
			{
				if (dy < 0) dy = double.MaxValue;
				if (ed < 0) ed = double.MaxValue;
				// Same trimming rule as for the top arcs.
				if ((edge == 0 || edge == 3) && (dy <= cs || ed <= cs)) ey = 0;
				else if ((edge == 1 || edge == 2) && (dy >= cc && ed >= cc)) ey = 0;
				else
				{
					// on garde le point d'intersection le plus proche de l'arrete
					gf = Math.Sqrt(Math.Pow(cs - dy, 2) + Math.Pow(cu - dz, 2));
					bcm = Math.Sqrt(Math.Pow(cs - ed, 2) + Math.Pow(cu - ex, 2));
					if (gf < bcm) { cs = dy; cu = dz; } else { cs = ed; cu = ex; };
				}
			}
			if (edge == 0 || edge == 3)
			{ // supérieur
				j = f;
				// Mirrored about 90, giving 180 − angle; for example, 200 gives −20.
				k = 90 - (Angle_2_Points(@do, dx, cs, cu) - 90);
			}
			else
			{ // inférieur
				k = e;
				j = Angle_2_Points(@do, dx, cs, cu);
			}

			// The bottom pair is emitted in reverse, from the arc end back to (h, w). With no
			// crossing, it first runs along H − (E + b + p) from p5.
			if (ey == 0)
			{
				un_point((Niveau)niv, edge, p5.X, y + sgn * (Cam.Shape.H - (Cam.Shape.E + macro.b + macro.p)), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
				un_point((Niveau)niv, edge, cs, y + sgn * (Cam.Shape.H - (Cam.Shape.E + macro.b + macro.p)), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
			}
			un_point((Niveau)niv, edge, cs, y + sgn * (cu - macro.p), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
			un_point((Niveau)niv, edge, @do, y + sgn * (dx - macro.p), macro.r, j, k, ContourChamfer.None, 0, 0, 0, 0);
			un_point((Niveau)niv, edge, xb, y + sgn * (t - macro.p), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
			un_point((Niveau)niv, edge, v, y + sgn * (u - macro.p), r, e, f, ContourChamfer.None, 0, 0, 0, 0);
			if (macro.p > 0) un_point((Niveau)niv, edge, h, y + sgn * (w - macro.p), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
			un_point((Niveau)niv, edge, h, y + sgn * w, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
			#endregion

			// ***** chanfreins de gauche *****
			un_point((Niveau)niv, edge, macro.a - macro.c + macro.f * Math.Tan(macro.h * Math.PI / 180), y + sgn * (Cam.Shape.H - Cam.Shape.E), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
			un_point((Niveau)niv, edge, macro.a - macro.c, y + sgn * (Cam.Shape.H - Cam.Shape.E + macro.f), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
			un_point((Niveau)niv, edge, macro.a - macro.c, y + sgn * (Cam.Shape.H - Cam.Shape.E + macro.f + macro.e), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
			// This point is passed with 3 − edge, so edge 0 becomes 3, edge 1 becomes 2, and the
			// reverse.
			un_point((Niveau)niv, 3 - edge, macro.a - macro.c + (Cam.Shape.E - macro.f - macro.e) * Math.Tan(macro.g * Math.PI / 180), y + sgn * Cam.Shape.H, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
			// Chamfer settings go into the start fields of face[1] and face[2] for edges 0 and 3,
			// and into the end fields otherwise. In each face, v2 receives the later of the two
			// length arguments and v3 the earlier.
			if (edge == 0 || edge == 3)
			{
				face[1].usiDeb = GetStandardChamferUsiFromValue(macro.m, macro.n, macro.l, macro.k, Cam.Shape.E);
				face[1].v0Deb = macro.m;
				face[1].v1Deb = macro.n;
				face[1].v2Deb = macro.k;
				face[1].v3Deb = macro.l;
				face[2].usiDeb = GetStandardChamferUsiFromValue(macro.g, macro.h, macro.f, macro.e, Cam.Shape.E);
				face[2].v0Deb = macro.g;
				face[2].v1Deb = macro.h;
				face[2].v2Deb = macro.e;
				face[2].v3Deb = macro.f;
			}
			else
			{
				face[1].usiFin = GetStandardChamferUsiFromValue(macro.m, macro.n, macro.l, macro.k, Cam.Shape.E);
				face[1].v0Fin = macro.m;
				face[1].v1Fin = macro.n;
				face[1].v2Fin = macro.k;
				face[1].v3Fin = macro.l;
				face[2].usiFin = GetStandardChamferUsiFromValue(macro.g, macro.h, macro.f, macro.e, Cam.Shape.E);
				face[2].v0Fin = macro.g;
				face[2].v1Fin = macro.h;
				face[2].v2Fin = macro.e;
				face[2].v3Fin = macro.f;
			}
			#region ***** remettre CFG *****
			// Undoes the changes to beta, i and a made above.
			macro.CopyFrom(macroCopy);
			#endregion
		}

	}

};
