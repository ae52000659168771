/*
 * Emits contour points for several flange profile variants by reading dimensions from macro and
 * the shared fields niv, edge, y, sgn and dim. It then calls un_point or un_entraxe once per
 * vertex, in drawing order. Each vertex is either a plain point or an arc given by centre, radius,
 * and start and end angles in degrees, so call order within a method fixes the outline. Sloped
 * runs that end in a fillet all use the same trigonometric pattern to derive the tangent point and
 * centre from a radius and an angle. Two methods also trace a second profile on Niveau.AME,
 * choosing its edge, base y and direction from niv and edge; one restores y and sgn afterwards,
 * while the other leaves the new values in the fields.
 */
using System;
using ValvoNia.Cad.Cam.Blocs;

namespace ValvoNia.Cad.Cam.VMacroC
{
	internal partial class CMacro
	{
        /// <summary>
        /// Traces a filleted profile on Niveau.AME from a temporary base, then a sloped run with an
        /// optional fillet of radius macro.s on the current level and edge.
        /// </summary>
        internal void DrawGroup2FlangeSubType25(CCam Cam)
        {
            double shift;
            // y and sgn are overwritten for the AME profile and restored before the second
            // profile, which is then drawn from the caller's base.
            double savedY = y;
            int savedSgn = sgn;
            int side;
            // The AME edge is 3 - side, so niv 1 with edge 0 or 3 gives side 3 and AME edge 0,
            // while any other niv with edge 1 or 2 gives side 1 and AME edge 2.
            if (niv == 1)
            {
                if (edge == 3 || edge == 0)
                    side = 3;
                else
                    side = 2;
            }
            else if (edge == 3 || edge == 0)
                side = 0;
            else
                side = 1;
            // Sides 0 and 1 measure downward from Cam.Shape.H (sgn -1); sides 2 and 3 measure
            // upward from 0 (sgn 1).
            switch (side)
            {
                case 0:
                    y = Cam.Shape.H;
                    sgn = -1;
                    break;
                case 1:
                    y = Cam.Shape.H;
                    sgn = -1;
                    break;
                case 2:
                    y = 0.0;
                    sgn = 1;
                    break;
                case 3:
                    y = 0.0;
                    sgn = 1;
                    break;
            }
            if (Cam == null)
                return;
            // a1 is the unsigned slope, in degrees, of the line from (0, d) to (a, b); with d - b
            // = 10 and a = 10 it is 45.
            a1 = Math.Abs(Math.Atan2(macro.d - macro.b, macro.a)) * 180.0 / Math.PI;
            a2 = CCam.modulo360(Angle_2_Points(0.0, macro.d, macro.a, macro.b));
            // a3 is the turn at the corner (a, b), folded into -180..180, so a raw value of -200
            // becomes 160.
            a3 = 270.0 - a2;
            if (Math.Abs(a3) > 180.0)
            {
                if (a3 < 0.0)
                    a3 += 360.0;
                else
                    a3 -= 360.0;
            }
            // b1 is the tangent length r / |tan(a3/2)| from the corner to each touch point; r = 5
            // and a3 = 90 give b1 = 5, and the centre then lies sqrt(r² + b1²) ≈ 7.07 from the
            // corner along the bisector a2 + a3/2.
            b1 = Math.Sqrt(macro.r * macro.r / Math.Pow(Math.Tan(a3 / 2.0 * Math.PI / 180.0), 2.0));
            xc = macro.a + Math.Cos((a2 + a3 / 2.0) * Math.PI / 180.0) * Math.Sqrt(macro.r * macro.r + b1 * b1);
            yc = y + (double)sgn * (macro.b + Math.Sin((a2 + a3 / 2.0) * Math.PI / 180.0) * Math.Sqrt(macro.r * macro.r + b1 * b1));
            // The first vertex sits on the base line at x = a, and the next rises vertically to
            // the fillet centre height; with r = 0, b1 is 0, so yc is simply the corner height and
            // the arc calls are skipped.
            un_point(Niveau.AME, 3 - side, macro.a, y, 0.0, 0.0, 0.0, ContourChamfer.None);
            // (b2, b3) is the second tangent point, lying b1 from the corner along direction a2.
            b2 = macro.a + Math.Cos(a2 * Math.PI / 180.0) * b1;
            b3 = y + (double)sgn * (macro.b + Math.Sin(a2 * Math.PI / 180.0) * b1);
            un_point(Niveau.AME, 3 - side, macro.a, yc, 0.0, 0.0, 0.0, ContourChamfer.None);
            if (macro.r != 0.0)
            {
                // Start and end angles depend on side so the arc sweeps between the vertical leg
                // and the leg of slope a1; side 3 with a1 = 45 sweeps from 315 to 0.
                switch (side)
                {
                    case 0:
                        ad = 0.0;
                        aa = 90.0 - a1;
                        break;
                    case 1:
                        ad = 90.0 + a1;
                        aa = 180.0;
                        break;
                    case 2:
                        ad = 180.0;
                        aa = 270.0 - a1;
                        break;
                    case 3:
                        ad = 270.0 + a1;
                        aa = 0.0;
                        break;
                }
                un_point(Niveau.AME, 3 - side, xc, yc, macro.r, ad, aa, ContourChamfer.None);
                un_point(Niveau.AME, 3 - side, b2, b3, 0.0, 0.0, 0.0, ContourChamfer.None);
            }
            // Optional vertex on the sloped line at x = e, with height d - e·tan(a1), e.g. d - 4
            // for e = 4 and a1 = 45.
            if (macro.e != 0.0)
                un_point(Niveau.AME, 3 - side, macro.e, y + (double)sgn * (macro.d - macro.e * Math.Tan(a1 * Math.PI / 180.0)), 0.0, 0.0, 0.0, ContourChamfer.None);
            // Closes the AME profile at x = 0, c beyond d.
            un_point(Niveau.AME, 3 - side, 0.0, y + (double)sgn * (macro.d + macro.c), 0.0, 0.0, 0.0, ContourChamfer.None);
            y = savedY;
            sgn = savedSgn;
            // From here a1 and b1 are the horizontal and vertical offsets of the fillet tangent
            // point from its centre; b3 reduces to s - b1, so b1 + b3 = s and the centre lies s
            // beyond depth g.
            a1 = macro.s * Math.Cos(macro.alpha * Math.PI / 180.0);
            a2 = (dim - macro.b) * Math.Tan(macro.alpha * Math.PI / 180.0);
            b1 = macro.s * Math.Sin(macro.alpha * Math.PI / 180.0);
            b2 = dim - macro.g - macro.s;
            a3 = (b1 + b2) * Math.Tan(macro.alpha * Math.PI / 180.0);
            b3 = dim - macro.g - b1 - b2;
            // shift moves the top of the slope by its run over the distance from half of
            // Cam.Shape.B down to g.
            shift = (Cam.Shape.B / 2.0 - macro.g) * Math.Tan(macro.alpha * Math.PI / 180.0);
            un_point((Niveau)niv, edge, macro.f + shift - macro.a, y, 0.0, 0.0, 0.0, ContourChamfer.None);
            un_point((Niveau)niv, edge, macro.f - macro.a + shift - a3, (double)(-sgn) * (macro.g + b3), 0.0, 0.0, 0.0, ContourChamfer.None);
            // a1 is 0 when s is 0 or alpha is 90, which keeps b1 / a1 from dividing by zero and
            // drops the arc; for alpha = 0 the path is (f - a + shift, -sgn·(g + s)), then a
            // centre s further back in x, then the tangent point at depth g.
            if (a1 != 0.0)
            {
                // atan(b1 / a1) equals alpha for alpha within -90..90, so edge 3 sweeps from alpha
                // to 90 and edge 0 from 270 to 360 - alpha.
                switch (edge)
                {
                    case 0:
                        ad = 270.0;
                        aa = 360.0 - Math.Atan(b1 / a1) * 180.0 / Math.PI;
                        break;
                    case 1:
                        ad = Math.Atan(b1 / a1) * 180.0 / Math.PI + 180.0;
                        aa = 270.0;
                        break;
                    case 2:
                        ad = 90.0;
                        aa = 180.0 - Math.Atan(b1 / a1) * 180.0 / Math.PI;
                        break;
                    case 3:
                        ad = Math.Atan(b1 / a1) * 180.0 / Math.PI;
                        aa = 90.0;
                        break;
                }
                un_point((Niveau)niv, edge, macro.f - macro.a + shift - a3 - a1, (double)(-sgn) * (macro.g + b1 + b3), macro.s, ad, aa, ContourChamfer.None);
            }
            // The tangent point lies directly above the centre at depth g, and the profile then
            // ends at x = 0, depth h.
            un_point((Niveau)niv, edge, macro.f - macro.a + shift - a3 - a1, (double)(-sgn) * macro.g, 0.0, 0.0, 0.0, ContourChamfer.None);
            un_point((Niveau)niv, edge, 0.0, (double)(-sgn) * macro.h, 0.0, 0.0, 0.0, ContourChamfer.None);
        }

		/// <summary>
		/// Cuts a circular arc of radius r whose centre lies b beyond the base line, joining the
		/// two points where the circle crosses that line.
		/// </summary>
		internal void DrawGroup2FlangeSubType37(CCam Cam)
		{
			// a1 is the half chord at the base and b1 the angle of each crossing; r = 5 and b = 3
			// give a1 = 4 and b1 ≈ 36.87, while b greater than r makes both NaN.
			a1 = Math.Sqrt(macro.r * macro.r - macro.b * macro.b);
			b1 = Math.Asin(macro.b / macro.r) * 180.0 / Math.PI;
			// Edges 0 and 1 take the arc from 180 + b1 to -b1; edges 2 and 3 take it from b1 to
			// 180 - b1.
			switch (edge)
			{
				case 0:
					ad = 180.0 + b1;
					aa = 0.0 - b1;
					break;
				case 1:
					ad = 180.0 + b1;
					aa = 0.0 - b1;
					break;
				case 2:
					ad = b1;
					aa = 180.0 - b1;
					break;
				case 3:
					ad = b1;
					aa = 180.0 - b1;
					break;
			}
			// On edges 1 and 2, a is measured back from Cam.Shape.Length.
			if (edge == 1 || edge == 2)
			{
				a2 = Cam.Shape.Length - macro.a;
			}
			else
			{
				a2 = macro.a;
			}
			// The integer argument is 1 for edges 0 and 1 and 0 for edges 2 and 3.
			un_entraxe((Niveau)niv, Convert.ToInt32(edge < 2), a2 - a1, y, 0.0, 0.0, 0.0, ContourChamfer.None);
			un_entraxe((Niveau)niv, Convert.ToInt32(edge < 2), a2, y + (double)sgn * (0.0 - macro.b), macro.r, ad, aa, ContourChamfer.None);
			un_entraxe((Niveau)niv, Convert.ToInt32(edge < 2), a2 + a1, y, 0.0, 0.0, 0.0, ContourChamfer.None);
		}

		/// <summary>
		/// Draws one straight bevel of angle alpha spanning dim - a: dim = 20, a = 5 and alpha = 45
		/// give (15, y) to (0, y + 15·sgn).
		/// </summary>
		internal void DrawGroup2FlangeSubType38(CCam Cam)
		{
            un_point((Niveau)niv, edge, (dim - macro.a) * Math.Tan(macro.alpha * Math.PI / 180.0), y, 0.0, 0.0, 0.0, ContourChamfer.None);
            un_point((Niveau)niv, edge, 0.0, y + sgn * (dim - macro.a), 0.0, 0.0, 0.0, ContourChamfer.None);
        }

		/// <summary>
		/// Traces two sloped runs, each ending in an optional fillet: radius r at angle alpha from
		/// dim down to depth b, then radius s at angle beta from depth d to f; it finishes with
		/// steps to i, g and the current x.
		/// </summary>
		internal void DrawGroup2FlangeSubType39(CCam Cam)
		{
            // b3 = r - b1, so the centre lies r beyond depth b, and the last vertex of this run is
            // the tangent point at depth b.
            a1 = macro.r * Math.Cos(macro.alpha * Math.PI / 180.0);
			a2 = (dim - macro.b) * Math.Tan(macro.alpha * Math.PI / 180.0);
			b1 = macro.r * Math.Sin(macro.alpha * Math.PI / 180.0);
            b2 = dim - macro.b - macro.r;
			a3 = (b1 + b2) * Math.Tan(macro.alpha * Math.PI / 180.0);
			b3 = dim - macro.b - b1 - b2;
			un_point((Niveau)niv, edge, macro.a + a2, y, 0.0, 0.0, 0.0, ContourChamfer.None);
			un_point((Niveau)niv, edge, macro.a + a2 - a3, (double)(-sgn) * (macro.b + b3), 0.0, 0.0, 0.0, ContourChamfer.None);
			if (a1 != 0.0)
			{
				switch (edge)
				{
					case 0:
						ad = 270.0;
						aa = 360.0 - Math.Atan(b1 / a1) * 180.0 / Math.PI;
						break;
					case 1:
						ad = Math.Atan(b1 / a1) * 180.0 / Math.PI + 180.0;
						aa = 270.0;
						break;
					case 2:
						ad = 90.0;
						aa = 180.0 - Math.Atan(b1 / a1) * 180.0 / Math.PI;
						break;
					case 3:
						ad = Math.Atan(b1 / a1) * 180.0 / Math.PI;
						aa = 90.0;
						break;
				}
				un_point((Niveau)niv, edge, macro.a + a2 - a3 - a1, (double)(-sgn) * (macro.b + b1 + b3), macro.r, ad, aa, ContourChamfer.None);
			}
			un_point((Niveau)niv, edge, macro.a + a2 - a3 - a1, (double)(-sgn) * macro.b, 0.0, 0.0, 0.0, ContourChamfer.None);
			// The second run reuses the same fields and takes |d - f| as the slope height, so the
			// order of d and f does not flip the run.
			a1 = macro.s * Math.Cos(macro.beta * Math.PI / 180.0);
			a2 = Math.Abs(macro.d - macro.f) * Math.Tan(macro.beta * Math.PI / 180.0);
			b1 = macro.s * Math.Sin(macro.beta * Math.PI / 180.0);
			b2 = Math.Abs(macro.d - macro.f) - macro.s;
			a3 = (b1 + b2) * Math.Tan(macro.beta * Math.PI / 180.0);
			b3 = Math.Abs(macro.d - macro.f) - b1 - b2;
			un_point((Niveau)niv, edge, macro.e + a2, (double)(-sgn) * macro.d, 0.0, 0.0, 0.0, ContourChamfer.None);
			un_point((Niveau)niv, edge, macro.e + a2 - a3, (double)(-sgn) * (macro.f + b3), 0.0, 0.0, 0.0, ContourChamfer.None);
			if (a1 != 0.0)
			{
				switch (edge)
				{
					case 0:
						ad = 270.0;
						aa = 360.0 - Math.Atan(b1 / a1) * 180.0 / Math.PI;
						break;
					case 1:
						ad = Math.Atan(b1 / a1) * 180.0 / Math.PI + 180.0;
						aa = 270.0;
						break;
					case 2:
						ad = 90.0;
						aa = 180.0 - Math.Atan(b1 / a1) * 180.0 / Math.PI;
						break;
					case 3:
						ad = Math.Atan(b1 / a1) * 180.0 / Math.PI;
						aa = 90.0;
						break;
				}
				un_point((Niveau)niv, edge, macro.e + a2 - a3 - a1, (double)(-sgn) * (macro.f + b1 + b3), macro.s, ad, aa, ContourChamfer.None);
			}
			// After the fillet, the profile steps back s from e at depth f, moves to (i, g), and
			// ends at the shared x at depth g - h.
			un_point((Niveau)niv, edge, macro.e + a2 - a3 - a1, (double)(-sgn) * macro.f, 0.0, 0.0, 0.0, ContourChamfer.None);
			un_point((Niveau)niv, edge, macro.e - macro.s, (double)(-sgn) * macro.f, 0.0, 0.0, 0.0, ContourChamfer.None);
			un_point((Niveau)niv, edge, macro.i, (double)(-sgn) * macro.g, 0.0, 0.0, 0.0, ContourChamfer.None);
			un_point((Niveau)niv, edge, x, (double)(-sgn) * (macro.g - macro.h), 0.0, 0.0, 0.0, ContourChamfer.None);
		}

        /// <summary>
        /// Draws a straight bevel to dim - g, then switches edge, y and sgn to a second base and
        /// traces the same filleted AME profile used by the flange method above; the switched
        /// values stay in the fields after return.
        /// </summary>
        internal void DrawGroup2FlangeSubType42(CCam Cam)
        {
            un_point((Niveau)niv, edge, macro.f, y, 0.0, 0.0, 0.0, ContourChamfer.None);
            un_point((Niveau)niv, edge, 0.0, y + (double)sgn * (dim - macro.g), 0.0, 0.0, 0.0, ContourChamfer.None);
            // Same mapping as the flange method: niv 1 gives edge 0 or 1 measured up from 0, and
            // other levels give edge 3 or 2 measured down from Cam.Shape.H.
            if (niv == 1)
            {
                if (edge == 0 || edge == 3)
                    edge = 0;
                else
                    edge = 1;
                y = 0.0;
                sgn = 1;
            }
            else
            {
                if (edge == 0 || edge == 3)
                    edge = 3;
                else
                    edge = 2;
                y = Cam.Shape.H;
                sgn = -1;
            }
            a1 = Math.Abs(Math.Atan2(macro.d - macro.b, macro.a)) * 180.0 / Math.PI;
            a2 = CCam.modulo360(Angle_2_Points(0.0, macro.d, macro.a, macro.b));
            a3 = 270.0 - a2;
            if (Math.Abs(a3) > 180.0)
            {
                if (a3 < 0.0)
                    a3 += 360.0;
                else
                    a3 -= 360.0;
            }
            b1 = Math.Sqrt(macro.r * macro.r / Math.Pow(Math.Tan(a3 / 2.0 * Math.PI / 180.0), 2.0));
            xc = macro.a + Math.Cos((a2 + a3 / 2.0) * Math.PI / 180.0) * Math.Sqrt(macro.r * macro.r + b1 * b1);
            yc = y + (double)sgn * (macro.b + Math.Sin((a2 + a3 / 2.0) * Math.PI / 180.0) * Math.Sqrt(macro.r * macro.r + b1 * b1));
            b2 = macro.a + Math.Cos(a2 * Math.PI / 180.0) * b1;
            b3 = y + (double)sgn * (macro.b + Math.Sin(a2 * Math.PI / 180.0) * b1);
            un_point(Niveau.AME, edge, macro.a, y, 0.0, 0.0, 0.0, ContourChamfer.None);
            un_point(Niveau.AME, edge, macro.a, yc, 0.0, 0.0, 0.0, ContourChamfer.None);
            if (macro.r != 0.0)
            {
                // Angles per edge match the side-based angles of the flange method, e.g. edge 0
                // sweeps from 270 + a1 to 0.
                switch (edge)
                {
                    case 0:
                        ad = 270.0 + a1;
                        aa = 0.0;
                        break;
                    case 1:
                        ad = 180.0;
                        aa = 270.0 - a1;
                        break;
                    case 2:
                        ad = 90.0 + a1;
                        aa = 180.0;
                        break;
                    case 3:
                        ad = 0.0;
                        aa = 90.0 - a1;
                        break;
                }
                un_point(Niveau.AME, edge, xc, yc, macro.r, ad, aa, ContourChamfer.None);
                un_point(Niveau.AME, edge, b2, b3, 0.0, 0.0, 0.0, ContourChamfer.None);
            }
            if (macro.e != 0.0)
                un_point(Niveau.AME, edge, macro.e, y + (double)sgn * (macro.d - macro.e * Math.Tan(a1 * Math.PI / 180.0)), 0.0, 0.0, 0.0, ContourChamfer.None);
            un_point(Niveau.AME, edge, 0.0, y + (double)sgn * (macro.d + macro.c), 0.0, 0.0, 0.0, ContourChamfer.None);
        }
	}
}
