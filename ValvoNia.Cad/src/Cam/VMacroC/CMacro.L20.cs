/*
 * Both methods trace an edge profile by calling un_point once per vertex, from height y toward y +
 * sgn*H. Edges 0 and 3 form one side and edges 1 and 2 the other; the side picks the arc angles
 * and whether face chamfer data goes into the Deb or Fin fields. The last point of each profile is
 * written on the mirrored edge 3 - edge. DrawGroup1SubType166 overwrites macro.alpha with a cut
 * angle from Cam.Break while it works and restores the saved macro before it returns.
 */
using System;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad;

namespace ValvoNia.Cad.Cam.VMacroC
{
    internal partial class CMacro
	{
        /// <summary>
        /// Builds a profile from an optional fillet of radius s near x = a, an optional radius r
        /// corner at height H - E, and a two-step chamfer (k, j, alpha, beta) up to H. It then
        /// stores that chamfer on face[2].
        /// </summary>
        internal void DrawGroup1SubType165(CCam Cam)
		{
            un_point((Niveau)this.niv, this.edge, this.macro.a + this.macro.s, this.y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            if (this.macro.s != 0.0)
            {
                // alpha2 is the lean of the line from x = a over height H - E - c. For a=10,
                // H=100, E=20, c=30 that height is 50, so alpha2 = atan(0.2) ≈ 11.31°, and with
                // s=5 the arc ends at x ≈ 9.02, y + sgn*4.90.
                double alpha2 = Math.Atan(this.macro.a / (Cam.Shape.H - Cam.Shape.E - this.macro.c));
                // Arc start and end angles are swapped between the two sides so that each arc runs
                // the same way along the profile. The start angle is negated for edges 0 and 3.
                if (this.edge == 0 || this.edge == 3)
                {
                    this.ad = -Angle_2_Points(this.macro.a - this.macro.s * Math.Sin(alpha2), this.y + (double)this.sgn * (this.macro.s * Math.Cos(alpha2)), this.macro.a, this.y);
                    this.aa = 0.0;
                }
                else
                {
                    this.ad = 180.0;
                    this.aa = Angle_2_Points(this.macro.a, this.y, this.macro.a - this.macro.s * Math.Sin(alpha2), this.y + (double)this.sgn * (this.macro.s * Math.Cos(alpha2)));
                }
                // The point at (a + s, y) is emitted a second time, so the arc entry directly
                // follows it.
                un_point((Niveau)this.niv, this.edge, this.macro.a + this.macro.s, this.y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // The arc vertex sits at (a, y) with radius s and the angles just computed. Its
                // end point is the next call, which carries the chamfer code and the raw f, g, h,
                // i values.
                un_point((Niveau)this.niv, this.edge, this.macro.a, this.y, this.macro.s, this.ad, this.aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                int chamfer = GetStandardChamferUsiFromValue(this.macro.f, this.macro.g, this.macro.i, this.macro.h, Cam.Shape.A);
                this.un_point((Niveau)this.niv, this.edge, this.macro.a - this.macro.s * Math.Sin(alpha2), this.y + (double)this.sgn * (this.macro.s * Math.Cos(alpha2)), 0.0, 0.0, 0.0, (ContourChamfer)chamfer, this.macro.f, this.macro.g, this.macro.h, this.macro.i);
            }
            else
            {
                // When s is zero there is no fillet, and the chamfer goes on the single point at
                // (a, y).
                int chamfer = GetStandardChamferUsiFromValue(this.macro.f, this.macro.g, this.macro.i, this.macro.h, Cam.Shape.A);
                un_point((Niveau)this.niv, this.edge, this.macro.a + this.macro.s, this.y, 0.0, 0.0, 0.0, (ContourChamfer)chamfer, this.macro.f, this.macro.g, this.macro.h, this.macro.i);
            }
			// A non-zero r adds a quarter-circle corner: a point r below H - E on x = 0, the arc
			// at (0, H - E), and a point r along x at that height. The fixed angles 90/0 or 180/90
			// keep the arc direction per side.
			if (this.macro.r != 0.0)
			{
                if (this.edge == 0 || this.edge == 3)
                {
                    this.aa = 90.0;
                    this.ad = 0.0;
                }
                else
                {
                    this.aa = 180.0;
                    this.ad = 90.0;
                }
                un_point((Niveau)this.niv, this.edge, 0.0, this.y + (double)this.sgn * (Cam.Shape.H - Cam.Shape.E - this.macro.r), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point((Niveau)this.niv, this.edge, 0.0, this.y + (double)this.sgn * (Cam.Shape.H - Cam.Shape.E), this.macro.r, this.ad, this.aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				un_point((Niveau)this.niv, this.edge, this.macro.r, this.y + (double)this.sgn * (Cam.Shape.H - Cam.Shape.E), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			}
			// At height H - E the x position is k*tan(beta), with beta in degrees. When k or beta
			// is zero the point falls back to x = 0.
			un_point((Niveau)this.niv, this.edge, this.macro.k * Math.Tan(this.macro.beta * 3.1415926535897931 / 180.0), this.y + (double)this.sgn * (Cam.Shape.H - Cam.Shape.E), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
			// The intermediate points at heights k and k + j are only added when those lengths are
			// non-zero, which avoids duplicate vertices.
			if (this.macro.k != 0.0)
			{
                un_point((Niveau)this.niv, this.edge, 0.0, this.y + (double)this.sgn * (Cam.Shape.H - Cam.Shape.E + this.macro.k), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            if (this.macro.j != 0.0)
            {
                un_point((Niveau)this.niv, this.edge, 0.0, this.y + (double)this.sgn * (Cam.Shape.H - Cam.Shape.E + this.macro.k + this.macro.j), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            // The closing point sits on the opposite edge at full height H, inset by (E - j -
            // k)*tan(alpha).
            un_point((Niveau)this.niv, 3 - this.edge, (Cam.Shape.E - this.macro.j - this.macro.k) * Math.Tan(this.macro.alpha * 3.1415926535897931 / 180.0), this.y + (double)this.sgn * Cam.Shape.H, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // For edges 0 and 3 the chamfer is saved as face[2]'s start data, otherwise as its end
            // data. The usi code is derived from alpha, beta, k and j with E as the reference
            // thickness.
            if (this.edge == 0 || this.edge == 3)
			{
                this.face[2].usiDeb = GetStandardChamferUsiFromValue(this.macro.alpha, this.macro.beta, this.macro.k, this.macro.j, Cam.Shape.E);
                this.face[2].v0Deb = this.macro.alpha;
                this.face[2].v1Deb = this.macro.beta;
                this.face[2].v2Deb = this.macro.j;
                this.face[2].v3Deb = this.macro.k;
            }
            else
            {
                this.face[2].usiFin = GetStandardChamferUsiFromValue(this.macro.alpha, this.macro.beta, this.macro.k, this.macro.j, Cam.Shape.E);
                this.face[2].v0Fin = this.macro.alpha;
                this.face[2].v1Fin = this.macro.beta;
                this.face[2].v2Fin = this.macro.j;
                this.face[2].v3Fin = this.macro.k;
            }
        }

        /// <summary>
        /// Draws two mirrored fillet profiles, one above E and one below H - E, each a small arc of
        /// radius s joined to a tangent arc of radius r. A chamfer leads into each profile, and the
        /// whole shape is tilted and shifted by the cut angle.
        /// </summary>
        internal void DrawGroup1SubType166(CCam Cam)
        {
            // A copy of macro is taken so that the alpha override below can be undone on both exit
            // paths.
            CamMacro newMacro = new CamMacro();
            newMacro.CopyFrom(this.macro);
            // The side index is 0 for edges 0 and 3 and 1 for edges 1 and 2. The same index picks
            // the cut angle. The flag is set even when the method returns early.
            this.RobotSideModified[0, (this.edge == 0 || this.edge == 3) ? 0 : 1] = true;
            this.macro.alpha = Cam.Break.cut[0, (this.edge == 0 || this.edge == 3) ? 0 : 1];
            if (this.edge == 1 || this.edge == 2)
            {
                this.macro.alpha = this.macro.alpha * -1.0;
            }
            // The condition is true when categ equals either jm.fwd value. In that case the sign
            // flips again, cancelling or adding to the edge-based flip.
            if (!(this.categ != jm.fwd(88361)) || this.categ == jm.fwd(88363))
            {
                this.macro.alpha = this.macro.alpha * -1.0;
            }
            double offset = 0.0;
            // A negative tilt shifts every x by H*tan(|alpha|), so the leaning line starts far
            // enough over. For H=100 and alpha=-5°, offset ≈ 8.75.
            if (this.macro.alpha < 0.0)
            {
                offset = Cam.Shape.H * Math.Tan(Math.Abs(this.macro.alpha) * 3.1415926535897931 / 180.0);
            }
            // The profile needs r ≥ 2s. Otherwise r² - 2rs is negative and the square root below
            // is NaN. For positive r the check also keeps r - s at r/2 or more, so the divisions
            // never hit zero.
            if ((this.macro.r == 0.0 && this.macro.s == 0.0) || this.macro.s > this.macro.r / 2.0)
            {
                this.macro.CopyFrom(newMacro);
                return;
            }
            // Worked case r=10, s=2: rise = 4/8 = 0.5, chord = √60 ≈ 7.746, run ≈ 1.936. p2 is
            // then exactly s from c1, since √(1.936² + 2.5² - 2.5² + 0.5²)… i.e. √(3.75 + 0.25) =
            // 2.
            double rise = this.macro.s * this.macro.s / (this.macro.r - this.macro.s);
            double chord = Math.Sqrt(this.macro.r * this.macro.r - 2.0 * this.macro.r * this.macro.s);
            double run = this.macro.s * chord / (this.macro.r - this.macro.s);
            double smallAd = 0.0;
            double smallAa = 0.0;
            double bigAd = 0.0;
            double bigAa = 0.0;
            // p1 is the start on the line y = E, and c1 is the small arc centre s above it. p2 is
            // where the small arc meets the large one.
            double p1X = this.macro.j - this.macro.s;
            double p1Y = Cam.Shape.E;
            double c1X = this.macro.j - this.macro.s;
            double c1Y = Cam.Shape.E + this.macro.s;
            double p2X = this.macro.j - (this.macro.s - run);
            double p2Y = Cam.Shape.E + this.macro.s + rise;
            if (this.edge == 0 || this.edge == 3)
            {
                smallAa = Angle_2_Points(c1X, c1Y, p1X, p1Y);
                smallAd = -Angle_2_Points(p2X, p2Y, c1X, c1Y);
            }
            else
            {
                smallAd = Angle_2_Points(c1X, c1Y, p1X, p1Y);
                smallAa = Angle_2_Points(c1X, c1Y, p2X, p2Y);
            }
            double arcFromX = p2X;
            double arcFromY = p2Y;
            // p3 is r above E and chord left of c1's x. With r=10, s=2 the large centre (j - s -
            // chord, E) is 10 from both p2 and p3, and 8 = r - s from c1, so the two circles
            // touch.
            double p3X = this.macro.j - (this.macro.s + chord);
            double p3Y = Cam.Shape.E + this.macro.r;
            double c2X = -1.0;
            double c2Y = -1.0;
            // Only c2X is taken from GetArcCenter. c2Y is forced to E, the height where this
            // construction puts the large circle's centre.
            GetArcCenter(ref c2X, ref c2Y, arcFromX, arcFromY, p3X, p3Y, Math.Abs(this.macro.r));
            c2Y = Cam.Shape.E;
            double i1X = 0.0;
            double i1Y = 0.0;
            double i2X = 0.0;
            double i2Y = 0.0;
            // The tilted line runs from (offset, y) to (offset + H*tan(alpha), y + sgn*H). It is
            // intersected with the large circle placed in the same y frame.
            int hits = CCam.IntersectionDroiteArc(ref i1X, ref i1Y, ref i2X, ref i2Y, offset + 0.0, this.y, offset + Cam.Shape.H * Math.Tan(this.macro.alpha * 3.1415926535897931 / 180.0), this.y + (double)this.sgn * Cam.Shape.H, c2X, this.y + (double)this.sgn * c2Y, this.macro.r);
            if (hits > 0)
            {
                // If both crossings lie beyond p3 on the side's outward direction, they are
                // ignored and hits becomes 0. Otherwise p3 moves to the crossing nearer the
                // original p3, so the large arc stops on the tilted line.
                if (((this.edge == 0 || this.edge == 3) && i1X <= p3X && i2X <= p3X) || ((this.edge == 1 || this.edge == 2) && i1X >= p3X && i2X >= p3X))
                {
                    hits = 0;
                }
                else
                {
                    double dist1 = Math.Sqrt(Math.Pow(p3X - i1X, 2.0) + Math.Pow(p3Y - i1Y, 2.0));
                    double dist2 = Math.Sqrt(Math.Pow(p3X - i2X, 2.0) + Math.Pow(p3Y - i2Y, 2.0));
                    if (dist1 < dist2)
                    {
                        p3X = i1X;
                        p3Y = i1Y;
                    }
                    else
                    {
                        p3X = i2X;
                        p3Y = i2Y;
                    }
                }
            }
            // 270 + (270 - angle) mirrors the end angle about 270° for edges 0 and 3. For example,
            // 250° becomes 290°, matching the reversed arc direction on that side.
            if (this.edge == 0 || this.edge == 3)
            {
                bigAa = smallAd;
                bigAd = 270.0 + (270.0 - Angle_2_Points(c2X, c2Y, p3X, p3Y));
            }
            else
            {
                bigAd = smallAa;
                bigAa = Angle_2_Points(c2X, c2Y, p3X, p3Y);
            }
            // The lower chamfer runs over lengths l and m with angles n and o, all leaning by
            // alpha. Then p1, c1, p2, c2 and p3 follow, each lifted by q.
            this.un_point((Niveau)this.niv, this.edge, offset + (Cam.Shape.E - this.macro.m - this.macro.l) * Math.Tan(this.macro.alpha * 3.1415926535897931 / 180.0) + (Cam.Shape.E - this.macro.m - this.macro.l) * Math.Tan(this.macro.n * 3.1415926535897931 / 180.0), this.y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            this.un_point((Niveau)this.niv, this.edge, offset + (Cam.Shape.E - this.macro.m - this.macro.l) * Math.Tan(this.macro.alpha * 3.1415926535897931 / 180.0), this.y + (double)this.sgn * (Cam.Shape.E - this.macro.m - this.macro.l), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            this.un_point((Niveau)this.niv, this.edge, offset + (Cam.Shape.E - this.macro.m) * Math.Tan(this.macro.alpha * 3.1415926535897931 / 180.0), this.y + (double)this.sgn * (Cam.Shape.E - this.macro.m), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            this.un_point((Niveau)this.niv, this.edge, offset + (Cam.Shape.E - this.macro.m) * Math.Tan(this.macro.alpha * 3.1415926535897931 / 180.0) + this.macro.m * Math.Tan(this.macro.o * 3.1415926535897931 / 180.0), this.y + (double)this.sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            this.un_point((Niveau)this.niv, this.edge, offset + p1X, this.y + (double)this.sgn * p1Y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            this.un_point((Niveau)this.niv, this.edge, offset + p1X, this.y + (double)this.sgn * (p1Y + this.macro.q), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            this.un_point((Niveau)this.niv, this.edge, offset + c1X, this.y + (double)this.sgn * (c1Y + this.macro.q), this.macro.s, smallAd, smallAa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            this.un_point((Niveau)this.niv, this.edge, offset + p2X, this.y + (double)this.sgn * (p2Y + this.macro.q), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            this.un_point((Niveau)this.niv, this.edge, offset + c2X, this.y + (double)this.sgn * (c2Y + this.macro.q), this.macro.r, bigAd, bigAa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            this.un_point((Niveau)this.niv, this.edge, offset + p3X, this.y + (double)this.sgn * (p3Y + this.macro.q), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // Without a usable crossing, the profile is closed with a horizontal step from p3 to
            // the tilted line at height E + b.
            if (hits == 0)
            {
                this.un_point((Niveau)this.niv, this.edge, offset + p3X, this.y + (double)this.sgn * (p3Y + this.macro.q), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point((Niveau)this.niv, this.edge, offset + (Cam.Shape.E + this.macro.b) * Math.Tan(this.macro.alpha * 3.1415926535897931 / 180.0), this.y + (double)this.sgn * (p3Y + this.macro.q), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            // The second profile mirrors the first below H - E using c instead of j. Rise and
            // heights are subtracted, and run and chord are reused.
            p1X = this.macro.c - this.macro.s;
            p1Y = Cam.Shape.H - Cam.Shape.E;
            c1X = this.macro.c - this.macro.s;
            c1Y = Cam.Shape.H - Cam.Shape.E - this.macro.s;
            p2X = this.macro.c - (this.macro.s - run);
            p2Y = Cam.Shape.H - Cam.Shape.E - this.macro.s - rise;
            if (this.edge == 0 || this.edge == 3)
            {
                smallAd = Angle_2_Points(c1X, c1Y, p1X, p1Y);
                // 360 - angle mirrors the small arc's end angle for edges 0 and 3, because this
                // profile curves downward.
                smallAa = 360.0 - Angle_2_Points(p2X, p2Y, c1X, c1Y);
            }
            else
            {
                smallAa = Angle_2_Points(c1X, c1Y, p1X, p1Y);
                smallAd = Angle_2_Points(c1X, c1Y, p2X, p2Y);
            }
            arcFromX = p2X;
            arcFromY = p2Y;
            p3X = this.macro.c - (this.macro.s + chord);
            p3Y = Cam.Shape.H - Cam.Shape.E - this.macro.r;
            c2X = -1.0;
            c2Y = -1.0;
            // The start and end arguments are in reverse order from the first call, because this
            // profile is emitted from p3 back to p1.
            GetArcCenter(ref c2X, ref c2Y, p3X, p3Y, arcFromX, arcFromY, Math.Abs(this.macro.r));
            c2Y = Cam.Shape.H - Cam.Shape.E;
            hits = CCam.IntersectionDroiteArc(ref i1X, ref i1Y, ref i2X, ref i2Y, offset + 0.0, this.y, offset + Cam.Shape.H * Math.Tan(this.macro.alpha * 3.1415926535897931 / 180.0), this.y + (double)this.sgn * Cam.Shape.H, c2X, this.y + (double)this.sgn * c2Y, this.macro.r);
            if (hits > 0)
            {
                if (((this.edge == 0 || this.edge == 3) && i1X <= p3X && i2X <= p3X) || ((this.edge == 1 || this.edge == 2) && i1X >= p3X && i2X >= p3X))
                {
                    hits = 0;
                }
                else
                {
                    double dist1 = Math.Sqrt(Math.Pow(p3X - i1X, 2.0) + Math.Pow(p3Y - i1Y, 2.0));
                    double dist2 = Math.Sqrt(Math.Pow(p3X - i2X, 2.0) + Math.Pow(p3Y - i2Y, 2.0));
                    if (dist1 < dist2)
                    {
                        p3X = i1X;
                        p3Y = i1Y;
                    }
                    else
                    {
                        p3X = i2X;
                        p3Y = i2Y;
                    }
                }
            }
            if (this.edge == 0 || this.edge == 3)
            {
                bigAd = smallAa;
                // 90 - (angle - 90) mirrors the large arc angle about 90°. For example, 120°
                // becomes 60°.
                bigAa = 90.0 - (Angle_2_Points(c2X, c2Y, p3X, p3Y) - 90.0);
            }
            else
            {
                bigAa = smallAd;
                bigAd = Angle_2_Points(c2X, c2Y, p3X, p3Y);
            }
            // With no crossing, two points lead in horizontally at height p3Y - p from the tilted
            // line at H - E - b.
            if (hits == 0)
            {
                this.un_point((Niveau)this.niv, this.edge, offset + (Cam.Shape.H - Cam.Shape.E - this.macro.b) * Math.Tan(this.macro.alpha * 3.1415926535897931 / 180.0), this.y + (double)this.sgn * (p3Y - this.macro.p), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point((Niveau)this.niv, this.edge, offset + Cam.Shape.H * Math.Tan(this.macro.alpha * 3.1415926535897931 / 180.0) + p3X, this.y + (double)this.sgn * (p3Y - this.macro.p), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            // Every x in the second profile is shifted by H*tan(alpha) in addition to offset.
            // Every y is lowered by p, and the points are emitted from p3 back to p1 at H - E.
            this.un_point((Niveau)this.niv, this.edge, offset + Cam.Shape.H * Math.Tan(this.macro.alpha * 3.1415926535897931 / 180.0) + p3X, this.y + (double)this.sgn * (p3Y - this.macro.p), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            this.un_point((Niveau)this.niv, this.edge, offset + Cam.Shape.H * Math.Tan(this.macro.alpha * 3.1415926535897931 / 180.0) + c2X, this.y + (double)this.sgn * (c2Y - this.macro.p), this.macro.r, bigAd, bigAa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            this.un_point((Niveau)this.niv, this.edge, offset + Cam.Shape.H * Math.Tan(this.macro.alpha * 3.1415926535897931 / 180.0) + p2X, this.y + (double)this.sgn * (p2Y - this.macro.p), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            this.un_point((Niveau)this.niv, this.edge, offset + Cam.Shape.H * Math.Tan(this.macro.alpha * 3.1415926535897931 / 180.0) + c1X, this.y + (double)this.sgn * (c1Y - this.macro.p), this.macro.s, smallAd, smallAa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            this.un_point((Niveau)this.niv, this.edge, offset + Cam.Shape.H * Math.Tan(this.macro.alpha * 3.1415926535897931 / 180.0) + p1X, this.y + (double)this.sgn * (p1Y - this.macro.p), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            this.un_point((Niveau)this.niv, this.edge, offset + Cam.Shape.H * Math.Tan(this.macro.alpha * 3.1415926535897931 / 180.0) + p1X, this.y + (double)this.sgn * p1Y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // The upper chamfer runs over f and e with angles h and g. It ends on the mirrored
            // edge at full height H.
            this.un_point((Niveau)this.niv, this.edge, offset + (Cam.Shape.H - Cam.Shape.E + this.macro.f) * Math.Tan(this.macro.alpha * 3.1415926535897931 / 180.0) + this.macro.f * Math.Tan(this.macro.h * 3.1415926535897931 / 180.0), this.y + (double)this.sgn * (Cam.Shape.H - Cam.Shape.E), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            this.un_point((Niveau)this.niv, this.edge, offset + (Cam.Shape.H - Cam.Shape.E + this.macro.f) * Math.Tan(this.macro.alpha * 3.1415926535897931 / 180.0), this.y + (double)this.sgn * (Cam.Shape.H - Cam.Shape.E + this.macro.f), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            this.un_point((Niveau)this.niv, this.edge, offset + (Cam.Shape.H - Cam.Shape.E + this.macro.f + this.macro.e) * Math.Tan(this.macro.alpha * 3.1415926535897931 / 180.0), this.y + (double)this.sgn * (Cam.Shape.H - Cam.Shape.E + this.macro.f + this.macro.e), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            this.un_point((Niveau)this.niv, 3 - this.edge, offset + (Cam.Shape.H - Cam.Shape.E + this.macro.f + this.macro.e) * Math.Tan(this.macro.alpha * 3.1415926535897931 / 180.0) + (Cam.Shape.E - this.macro.f - this.macro.e) * Math.Tan(this.macro.g * 3.1415926535897931 / 180.0), this.y + (double)this.sgn * Cam.Shape.H, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // Both chamfers are recorded: the lower one (n, o, m, l) on face[1] and the upper one
            // (g, h, f, e) on face[2]. They go into the start fields for edges 0 and 3 and the end
            // fields for the others.
            if (this.edge == 0 || this.edge == 3)
            {
                this.face[1].usiDeb = GetStandardChamferUsiFromValue(this.macro.n, this.macro.o, this.macro.m, this.macro.l, Cam.Shape.E);
                this.face[1].v0Deb = this.macro.n;
                this.face[1].v1Deb = this.macro.o;
                this.face[1].v2Deb = this.macro.l;
                this.face[1].v3Deb = this.macro.m;
                this.face[2].usiDeb = GetStandardChamferUsiFromValue(this.macro.g, this.macro.h, this.macro.f, this.macro.e, Cam.Shape.E);
                this.face[2].v0Deb = this.macro.g;
                this.face[2].v1Deb = this.macro.h;
                this.face[2].v2Deb = this.macro.e;
                this.face[2].v3Deb = this.macro.f;
            }
            else
            {
                this.face[1].usiFin = GetStandardChamferUsiFromValue(this.macro.n, this.macro.o, this.macro.m, this.macro.l, Cam.Shape.E);
                this.face[1].v0Fin = this.macro.n;
                this.face[1].v1Fin = this.macro.o;
                this.face[1].v2Fin = this.macro.l;
                this.face[1].v3Fin = this.macro.m;
                this.face[2].usiFin = GetStandardChamferUsiFromValue(this.macro.g, this.macro.h, this.macro.f, this.macro.e, Cam.Shape.E);
                this.face[2].v0Fin = this.macro.g;
                this.face[2].v1Fin = this.macro.h;
                this.face[2].v2Fin = this.macro.e;
                this.face[2].v3Fin = this.macro.f;
            }
            // Restoring the saved copy undoes the alpha override, so later code sees the macro's
            // own values.
            this.macro.CopyFrom(newMacro);
        }
    }
}
