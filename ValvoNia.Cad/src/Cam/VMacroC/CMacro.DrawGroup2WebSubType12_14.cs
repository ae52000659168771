/*
 * Three CMacro methods trace a profile through a sequence of un_point calls on level niv and edge
 * edge. Each point's x comes from macro values and its y is this.y plus sgn times an offset, so
 * sgn mirrors the whole profile. The few calls that pass a non-zero fifth argument also pass the
 * ad and aa angles, and each method sets those angles just before such a call. After the profile,
 * each method gets a code from GetStandardChamferUsiFromValue using alpha, beta, two offsets and
 * Cam.Shape.E, and stores it with those values in the Deb or Fin slots of face[1] or face[2],
 * chosen by edge 0 to 3. A null Cam returns at once, and an edge outside 0 to 3 leaves ad, aa and
 * face untouched.
 */
using System;
using ValvoNia.Cad.Cam.Blocs;

namespace ValvoNia.Cad.Cam.VMacroC
{
    internal partial class CMacro
    {
        /// <summary>
        /// Chooses one of two profiles from sstyp: a value parsed as 12 takes the first and every
        /// other value takes the second. When macro.s is non-zero, the chamfer data is attached to
        /// extra points on a flange level instead of being stored in face.
        /// </summary>
        internal void DrawGroup2WebSubType12_14(CCam Cam)
        {
            if (Cam == null)
            {
                return;
            }
            // Default angle pairs per edge. The sstyp 12 profile uses them for its r corner, and
            // an edge outside 0 to 3 keeps whatever ad and aa held before.
            switch (this.edge)
            {
                case 0:
                    this.ad = 90.0;
                    this.aa = 180.0;
                    break;
                case 1:
                    this.ad = 0.0;
                    this.aa = 90.0;
                    break;
                case 2:
                    this.ad = 270.0;
                    this.aa = 0.0;
                    break;
                case 3:
                    this.ad = 180.0;
                    this.aa = 270.0;
                    break;
            }
            // Chamfer data filled by either branch: num is the code, num2 is alpha, num3 is beta,
            // and v0Fin and v3Fin hold the two offsets that end up in the v2 and v3 slots.
            int num = 0;
            double num2 = 0.0;
            double num3 = 0.0;
            double v0Fin = 0.0;
            double v3Fin = 0.0;
            int num4;
            // int.TryParse leaves num4 at 0 when sstyp is not a number, so such a value falls to
            // the else branch, as 13 and 14 do.
            int.TryParse(this.sstyp, out num4);
            if (num4 == 0xC)
            {
                // The first point lies on y and is shifted in x by (E - c - d) times tan of
                // |alpha| in degrees. For example, E = 10, c = 2, d = 3 and alpha = 45 give x = a
                // + 5.
                un_point((Niveau)this.niv, this.edge, this.macro.a + (Cam.Shape.E - this.macro.c - this.macro.d) * Math.Tan(Math.Abs(this.macro.alpha) * Math.PI / 180.0), this.y, 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // The slant ends at x = a with y offset E - c - d. The offset is multiplied by sgn
                // so the same values mirror to the other side.
                un_point((Niveau)this.niv, this.edge, this.macro.a, this.y + (double)this.sgn * (Cam.Shape.E - this.macro.c - this.macro.d), 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point((Niveau)this.niv, this.edge, this.macro.a, this.y + (double)this.sgn * (Cam.Shape.E - this.macro.c), 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // The beta bevel over offset c moves x by c times tan |beta| at offset E. For c =
                // 2 and beta = 30 that is about 1.155.
                un_point((Niveau)this.niv, this.edge, this.macro.a + this.macro.c * Math.Tan(Math.Abs(this.macro.beta) * Math.PI / 180.0), this.y + (double)this.sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point((Niveau)this.niv, this.edge, this.macro.a + this.macro.c * Math.Tan(Math.Abs(this.macro.beta) * Math.PI / 180.0), this.y + (double)this.sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // Back at x = a, 0.001 beyond offset E, before running straight to offset b.
                un_point((Niveau)this.niv, this.edge, this.macro.a, this.y + (double)this.sgn * (Cam.Shape.E + 0.001), 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point((Niveau)this.niv, this.edge, this.macro.a, this.y + (double)this.sgn * this.macro.b, 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // x = macro.r at offset b. When r is zero this point is (0, b) and the profile
                // ends here.
                un_point((Niveau)this.niv, this.edge, this.macro.r, this.y + (double)this.sgn * this.macro.b, 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                if (this.macro.r != 0.0)
                {
                    // The only call in this branch with a non-zero fifth argument: it passes r
                    // with the ad and aa values from the first switch at (r, b + r). For r = 4 and
                    // b = 20 that is (4, 24), followed by (0, 24).
                    un_point((Niveau)this.niv, this.edge, this.macro.r, this.y + (double)this.sgn * (this.macro.b + this.macro.r), this.macro.r, this.ad, this.aa, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_point((Niveau)this.niv, this.edge, 0.0, this.y + (double)this.sgn * (this.macro.b + this.macro.r), 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                // Code from alpha, beta, c, d and E. In all three methods the third argument is
                // stored later in v3 and the fourth in v2, so here c goes to v3 and d to v2.
                num = GetStandardChamferUsiFromValue(this.macro.alpha, this.macro.beta, this.macro.c, this.macro.d, Cam.Shape.E);
                num2 = this.macro.alpha;
                num3 = this.macro.beta;
                v0Fin = this.macro.d;
                v3Fin = this.macro.c;
            }
            else
            {
                // With a non-zero alpha the profile starts with a slant over offset E - e. With
                // alpha = 0 it starts straight at (a, y).
                if (this.macro.alpha != 0.0)
                {
                    // For example, E = 12, e = 4 and alpha = 45 give x = a + 8.
                    un_point((Niveau)this.niv, this.edge, this.macro.a + (Cam.Shape.E - this.macro.e) * Math.Tan(Math.Abs(this.macro.alpha) * Math.PI / 180.0), this.y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_point((Niveau)this.niv, this.edge, this.macro.a, this.y + (double)this.sgn * (Cam.Shape.E - this.macro.e), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                else
                {
                    un_point((Niveau)this.niv, this.edge, this.macro.a, this.y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                // The rounded slot is drawn only when both f and r are positive. Otherwise the
                // profile goes straight to offset b at x = a.
                if (this.macro.f > 0.0 && this.macro.r > 0.0)
                {
                    // These angle pairs replace the ones from the first switch: edges 0 and 1 take
                    // 180 to 360, and edges 2 and 3 take 0 to 180.
                    if (this.edge == 0 || this.edge == 1)
                    {
                        this.ad = 180.0;
                        this.aa = 360.0;
                    }
                    else if (this.edge == 2 || this.edge == 3)
                    {
                        this.ad = 0.0;
                        this.aa = 180.0;
                    }
                    // Trace for a = 50, r = 5, b = 20 and f = 8: (50, 28), then (45, 28) carrying
                    // r and the angles, then (40, 28), then back to (40, 20). The slot is 2r wide
                    // and reaches f past b.
                    un_point((Niveau)this.niv, this.edge, this.macro.a, this.y + (double)this.sgn * (this.macro.b + this.macro.f), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_point((Niveau)this.niv, this.edge, this.macro.a - this.macro.r, this.y + (double)this.sgn * (this.macro.b + this.macro.f), this.macro.r, this.ad, this.aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_point((Niveau)this.niv, this.edge, this.macro.a - 2.0 * this.macro.r, this.y + (double)this.sgn * (this.macro.b + this.macro.f), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_point((Niveau)this.niv, this.edge, this.macro.a - 2.0 * this.macro.r, this.y + (double)this.sgn * this.macro.b, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                else
                {
                    un_point((Niveau)this.niv, this.edge, this.macro.a, this.y + (double)this.sgn * this.macro.b, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                // x = macro.d at offset b. When d is non-zero a last point at (0, b + c) follows;
                // when d is zero this point is already (0, b).
                un_point((Niveau)this.niv, this.edge, this.macro.d, this.y + (double)this.sgn * this.macro.b, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                if (this.macro.d != 0.0)
                {
                    un_point((Niveau)this.niv, this.edge, 0.0, this.y + (double)this.sgn * (this.macro.b + this.macro.c), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                // This branch has no beta bevel: beta and its offset are passed as 0, and e is the
                // only offset, which ends in v2.
                num = GetStandardChamferUsiFromValue(this.macro.alpha, 0.0, 0.0, this.macro.e, Cam.Shape.E);
                num2 = this.macro.alpha;
                num3 = 0.0;
                v0Fin = this.macro.e;
                v3Fin = 0.0;
            }
            // A non-zero s puts the chamfer data on flange points instead of face. Edges 0 and 1
            // use AILE_SUP and edges 2 and 3 use AILE_INF. Each edge adds two corners at ±B/2,
            // each passing s with an angle pair, and the method then returns without writing face.
            if (this.macro.s != 0.0)
            {
                // Edge 0 uses flange edge 0 at -B/2 with angles 270 to 0, stepping +s in y, and
                // flange edge 3 at +B/2 with angles 0 to 90, stepping -s.
                if (this.edge == 0)
                {
                    un_point(Niveau.AILE_SUP, 0, this.macro.s, -Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_point(Niveau.AILE_SUP, 0, 0.0, -Cam.Shape.B / 2.0, this.macro.s, 270.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    // Only the point that closes the first corner carries the chamfer code and its
                    // four values; every other point passes ContourChamfer.None.
                    un_point(Niveau.AILE_SUP, 0, 0.0, -Cam.Shape.B / 2.0 + this.macro.s, 0.0, 0.0, 0.0, (ContourChamfer)num, num2, num3, v0Fin, v3Fin);
                    un_point(Niveau.AILE_SUP, 3, this.macro.s, Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_point(Niveau.AILE_SUP, 3, 0.0, Cam.Shape.B / 2.0, this.macro.s, 0.0, 90.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_point(Niveau.AILE_SUP, 3, 0.0, Cam.Shape.B / 2.0 - this.macro.s, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                // Edge 1 uses flange edges 1 and 2 of AILE_SUP, with angles 180 to 270 and 90 to
                // 180.
                if (this.edge == 1)
                {
                    un_point(Niveau.AILE_SUP, 1, this.macro.s, -Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_point(Niveau.AILE_SUP, 1, 0.0, -Cam.Shape.B / 2.0, this.macro.s, 180.0, 270.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_point(Niveau.AILE_SUP, 1, 0.0, -Cam.Shape.B / 2.0 + this.macro.s, 0.0, 0.0, 0.0, (ContourChamfer)num, num2, num3, v0Fin, v3Fin);
                    un_point(Niveau.AILE_SUP, 2, this.macro.s, Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_point(Niveau.AILE_SUP, 2, 0.0, Cam.Shape.B / 2.0, this.macro.s, 90.0, 180.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_point(Niveau.AILE_SUP, 2, 0.0, Cam.Shape.B / 2.0 - this.macro.s, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                // Edge 2 repeats edge 1's angles on AILE_INF with the y signs swapped, so its
                // chamfered corner is at +B/2 and steps -s.
                if (this.edge == 2)
                {
                    un_point(Niveau.AILE_INF, 1, this.macro.s, Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_point(Niveau.AILE_INF, 1, 0.0, Cam.Shape.B / 2.0, this.macro.s, 180.0, 270.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_point(Niveau.AILE_INF, 1, 0.0, Cam.Shape.B / 2.0 - this.macro.s, 0.0, 0.0, 0.0, (ContourChamfer)num, num2, num3, v0Fin, v3Fin);
                    un_point(Niveau.AILE_INF, 2, this.macro.s, -Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_point(Niveau.AILE_INF, 2, 0.0, -Cam.Shape.B / 2.0, this.macro.s, 90.0, 180.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_point(Niveau.AILE_INF, 2, 0.0, -Cam.Shape.B / 2.0 + this.macro.s, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                // Edge 3 repeats edge 0's angles on AILE_INF, again with the chamfered corner at
                // +B/2.
                if (this.edge == 3)
                {
                    un_point(Niveau.AILE_INF, 0, this.macro.s, Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_point(Niveau.AILE_INF, 0, 0.0, Cam.Shape.B / 2.0, this.macro.s, 270.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_point(Niveau.AILE_INF, 0, 0.0, Cam.Shape.B / 2.0 - this.macro.s, 0.0, 0.0, 0.0, (ContourChamfer)num, num2, num3, v0Fin, v3Fin);
                    un_point(Niveau.AILE_INF, 3, this.macro.s, -Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_point(Niveau.AILE_INF, 3, 0.0, -Cam.Shape.B / 2.0, this.macro.s, 0.0, 90.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_point(Niveau.AILE_INF, 3, 0.0, -Cam.Shape.B / 2.0 + this.macro.s, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                // Returning here leaves face unchanged whenever s is non-zero.
                return;
            }
            // Without s, the chamfer goes to face: edge 0 to face[1] Deb, edge 1 to face[1] Fin,
            // edge 2 to face[2] Fin and edge 3 to face[2] Deb. Any other edge stores nothing.
            if (this.edge != 0)
            {
                if (this.edge != 1)
                {
                    if (this.edge != 2)
                    {
                        if (this.edge != 3)
                        {
                            return;
                        }
                        // v2 receives the local v0Fin and v3 receives v3Fin: d and c for sstyp 12,
                        // and e and 0 otherwise.
                        this.face[2].usiDeb = num;
                        this.face[2].v0Deb = num2;
                        this.face[2].v1Deb = num3;
                        this.face[2].v2Deb = v0Fin;
                        this.face[2].v3Deb = v3Fin;
                        return;
                    }
                    else
                    {
                        this.face[2].usiFin = num;
                        this.face[2].v0Fin = num2;
                        this.face[2].v1Fin = num3;
                        this.face[2].v2Fin = v0Fin;
                        this.face[2].v3Fin = v3Fin;
                        return;
                    }
                }
                else
                {
                    this.face[1].usiFin = num;
                    this.face[1].v0Fin = num2;
                    this.face[1].v1Fin = num3;
                    this.face[1].v2Fin = v0Fin;
                    this.face[1].v3Fin = v3Fin;
                    return;
                }
            }
            else
            {
                this.face[1].usiDeb = num;
                this.face[1].v0Deb = num2;
                this.face[1].v1Deb = num3;
                this.face[1].v2Deb = v0Fin;
                this.face[1].v3Deb = v3Fin;
                return;
            }
        }

        /// <summary>
        /// Traces a profile whose corner point is (a, E) with r, running from (a + r, E) to the
        /// point at offset b that lies at distance r from (a, E). The chamfer is then stored in
        /// face for edges 0 to 3 regardless of s.
        /// </summary>
        internal void DrawGroup2WebSubType15(CCam Cam)
        {
            double num;
            double num2;
            double num3;
            double num4;
            double num5;
            double num6;
            int num7;
            if (Cam == null)
            {
                return;
            }
            int niv = this.niv;
            int edge = this.edge;
            // The first point lies on y and is offset by tan |alpha| times (E - e - f). With alpha
            // = 0 it sits at x = a.
            double a = this.macro.a + Math.Tan(Math.Abs(this.macro.alpha) * Math.PI / 180.0) * (Cam.Shape.E - this.macro.e - this.macro.f);
            double num8 = this.y;
            un_point((Niveau)niv, edge, a, num8 + 0.0, 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // The f and e checks drop a point that would coincide with the next one when that
            // offset is zero.
            if (this.macro.f != 0.0)
            {
                un_point((Niveau)this.niv, this.edge, this.macro.a, this.y + (double)this.sgn * (Cam.Shape.E - this.macro.e - this.macro.f), 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            if (this.macro.e != 0.0)
            {
                un_point((Niveau)this.niv, this.edge, this.macro.a, this.y + (double)this.sgn * (Cam.Shape.E - this.macro.e), 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            // The bevel over offset e puts x at a + tan |beta| times e, at offset E.
            un_point((Niveau)this.niv, this.edge, this.macro.a + Math.Tan(Math.Abs(this.macro.beta) * Math.PI / 180.0) * this.macro.e, this.y + (double)this.sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // The x where distance r from (a, E) reaches offset b is a - sqrt(r² - (E - b)²). For
            // r = 5, E = 10 and b = 7 this gives a - 4. If r is smaller than |E - b| the root is
            // of a negative number and Math.Sqrt returns NaN.
            num = this.macro.a - Math.Sqrt(Math.Pow(this.macro.r, 2.0) - Math.Pow(Cam.Shape.E - this.macro.b, 2.0));
            num2 = this.macro.b;
            num3 = Cam.Shape.E;
            // (num4, num5) = (a + r, E) is the other end, at the same offset as (num6, num3) = (a,
            // E).
            num4 = this.macro.a + this.macro.r;
            num5 = Cam.Shape.E;
            num6 = this.macro.a;
            num7 = this.edge;
            // The angles come from Angle_2_Points, each taken between (a, E) and one end point.
            // Edges 0, 1 and 2 negate some y values, edges 0, 2 and 3 subtract 180, and edge 1
            // negates the whole end angle, so each edge gets its own pair.
            if (num7 != 0)
            {
                if (num7 != 1)
                {
                    if (num7 != 2)
                    {
                        if (num7 == 3)
                        {
                            this.ad = this.Angle_2_Points(num4, num5, num6, num3);
                            this.aa = this.Angle_2_Points(num6, num3, num, num2) - 180.0;
                        }
                    }
                    else
                    {
                        this.ad = this.Angle_2_Points(num6, 0.0 - num3, num, 0.0 - num2);
                        this.aa = this.Angle_2_Points(num4, num5, num6, num3) - 180.0;
                    }
                }
                else
                {
                    this.ad = this.Angle_2_Points(num6, num3, num4, num5);
                    this.aa = 0.0 - this.Angle_2_Points(num6, 0.0 - num3, num, 0.0 - num2);
                }
            }
            else
            {
                this.ad = this.Angle_2_Points(num6, 0.0 - num3, num, 0.0 - num2) - 180.0;
                this.aa = this.Angle_2_Points(num4, num5, num6, num3);
            }
            // The corner is emitted as three points: (a + r, E), then (a, E) carrying r, ad and
            // aa, then the end point at offset b.
            un_point((Niveau)this.niv, this.edge, num4, this.y + (double)this.sgn * num5, 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point((Niveau)this.niv, this.edge, num6, this.y + (double)this.sgn * num3, this.macro.r, this.ad, this.aa, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point((Niveau)this.niv, this.edge, num, this.y + (double)this.sgn * num2, 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // A non-zero d adds a bevel from (|d|, b) to (0, b + c), and Math.Abs makes a negative
            // d give the same x. With d = 0 the profile closes at (0, b).
            if (this.macro.d != 0.0)
            {
                un_point((Niveau)this.niv, this.edge, Math.Abs(this.macro.d), this.y + (double)this.sgn * this.macro.b, 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point((Niveau)this.niv, this.edge, 0.0, this.y + (double)this.sgn * (this.macro.b + this.macro.c), 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            else
            {
                un_point((Niveau)this.niv, this.edge, 0.0, this.y + (double)this.sgn * this.macro.b, 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            // Same edge-to-face mapping as the first method. Here e is the third argument and goes
            // to v3, and f is the fourth and goes to v2.
            switch (this.edge)
            {
                case 0:
                    {
                        int standardChamferUsiFromValue = GetStandardChamferUsiFromValue(this.macro.alpha, this.macro.beta, this.macro.e, this.macro.f, Cam.Shape.E);
                        this.face[1].usiDeb = standardChamferUsiFromValue;
                        this.face[1].v0Deb = this.macro.alpha;
                        this.face[1].v1Deb = this.macro.beta;
                        this.face[1].v2Deb = this.macro.f;
                        this.face[1].v3Deb = this.macro.e;
                        return;
                    }
                case 1:
                    {
                        int standardChamferUsiFromValue = GetStandardChamferUsiFromValue(this.macro.alpha, this.macro.beta, this.macro.e, this.macro.f, Cam.Shape.E);
                        this.face[1].usiFin = standardChamferUsiFromValue;
                        this.face[1].v0Fin = this.macro.alpha;
                        this.face[1].v1Fin = this.macro.beta;
                        this.face[1].v2Fin = this.macro.f;
                        this.face[1].v3Fin = this.macro.e;
                        return;
                    }
                case 2:
                    {
                        int standardChamferUsiFromValue = GetStandardChamferUsiFromValue(this.macro.alpha, this.macro.beta, this.macro.e, this.macro.f, Cam.Shape.E);
                        this.face[2].usiFin = standardChamferUsiFromValue;
                        this.face[2].v0Fin = this.macro.alpha;
                        this.face[2].v1Fin = this.macro.beta;
                        this.face[2].v2Fin = this.macro.f;
                        this.face[2].v3Fin = this.macro.e;
                        return;
                    }
                case 3:
                    {
                        int standardChamferUsiFromValue = GetStandardChamferUsiFromValue(this.macro.alpha, this.macro.beta, this.macro.e, this.macro.f, Cam.Shape.E);
                        this.face[2].usiDeb = standardChamferUsiFromValue;
                        this.face[2].v0Deb = this.macro.alpha;
                        this.face[2].v1Deb = this.macro.beta;
                        this.face[2].v2Deb = this.macro.f;
                        this.face[2].v3Deb = this.macro.e;
                        return;
                    }
                default:
                    return;
            }
        }

        /// <summary>
        /// Traces a profile with bevels over offsets e and f, an optional corner at (a, b) chosen
        /// by the sign of s, and an optional corner at x = 0 chosen by the sign of r. The chamfer
        /// is then stored in face. Unlike the other two methods, alpha and beta enter the tangent
        /// with their sign.
        /// </summary>
        internal void DrawGroup2WebSubType17(CCam Cam)
        {
            if (Cam == null)
            {
                return;
            }
            int niv = this.niv;
            int edge = this.edge;
            // tan(alpha) keeps alpha's sign, so a negative alpha puts the first point on the other
            // side of x = a. For E = 10, e = 2, f = 3 and alpha = -45, x = a - 5.
            double a = this.macro.a + (Cam.Shape.E - this.macro.e - this.macro.f) * Math.Tan(this.macro.alpha * Math.PI / 180.0);
            double num = this.y;
            un_point((Niveau)niv, edge, a, num + 0.0, 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // The e, f and beta checks drop a point that would fall on the next one when that
            // value is zero.
            if (this.macro.e != 0.0)
            {
                un_point((Niveau)this.niv, this.edge, this.macro.a, this.y + (double)this.sgn * (Cam.Shape.E - this.macro.e - this.macro.f), 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            if (this.macro.f != 0.0)
            {
                un_point((Niveau)this.niv, this.edge, this.macro.a, this.y + (double)this.sgn * (Cam.Shape.E - this.macro.f), 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            if (this.macro.beta != 0.0)
            {
                // x = a + f times tan(beta) at offset E; after it the profile returns to (a, E).
                un_point((Niveau)this.niv, this.edge, this.macro.a + this.macro.f * Math.Tan(this.macro.beta * Math.PI / 180.0), this.y + (double)this.sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            un_point((Niveau)this.niv, this.edge, this.macro.a, this.y + (double)this.sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // The sign of s shapes the point (a, b). Positive s gives (a, b - s), then (a - s, b -
            // s) carrying s, then (a - s, b); for s = 3, a = 40 and b = 20 that is (40, 17), (37,
            // 17), (37, 20). Negative s gives (40, 17), then (40, 20) carrying 3, then (37, 20).
            // Zero leaves the single point (a, b).
            if (this.macro.s > 0.0)
            {
                switch (this.edge)
                {
                    case 0:
                        this.ad = 270.0;
                        this.aa = 0.0;
                        break;
                    case 1:
                        this.ad = 180.0;
                        this.aa = 270.0;
                        break;
                    case 2:
                        this.ad = 90.0;
                        this.aa = 180.0;
                        break;
                    case 3:
                        this.ad = 0.0;
                        this.aa = 90.0;
                        break;
                }
                un_point((Niveau)this.niv, this.edge, this.macro.a, this.y + (double)this.sgn * (this.macro.b - this.macro.s), 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point((Niveau)this.niv, this.edge, this.macro.a - this.macro.s, this.y + (double)this.sgn * (this.macro.b - this.macro.s), this.macro.s, this.ad, this.aa, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point((Niveau)this.niv, this.edge, this.macro.a - this.macro.s, this.y + (double)this.sgn * this.macro.b, 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            else if (this.macro.s < 0.0)
            {
                // These are the same angle pairs as the first switch of the 12 to 14 method, and
                // positive r below uses them too.
                switch (this.edge)
                {
                    case 0:
                        this.ad = 90.0;
                        this.aa = 180.0;
                        break;
                    case 1:
                        this.ad = 0.0;
                        this.aa = 90.0;
                        break;
                    case 2:
                        this.ad = 270.0;
                        this.aa = 0.0;
                        break;
                    case 3:
                        this.ad = 180.0;
                        this.aa = 270.0;
                        break;
                }
                un_point((Niveau)this.niv, this.edge, this.macro.a, this.y + (double)this.sgn * (this.macro.b + this.macro.s), 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point((Niveau)this.niv, this.edge, this.macro.a, this.y + (double)this.sgn * this.macro.b, -this.macro.s, this.ad, this.aa, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point((Niveau)this.niv, this.edge, this.macro.a + this.macro.s, this.y + (double)this.sgn * this.macro.b, 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            else
            {
                un_point((Niveau)this.niv, this.edge, this.macro.a, this.y + (double)this.sgn * this.macro.b, 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            // The point x = |r| at offset b starts the corner that ends at x = 0.
            un_point((Niveau)this.niv, this.edge, Math.Abs(this.macro.r), this.y + (double)this.sgn * this.macro.b, 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // The sign of r picks the angle table and the point that carries |r|. Positive r uses
            // (r, b + r) and negative r uses (0, b); both end at (0, b + |r|). For r = 4 this
            // gives (4, b), (4, b + 4), (0, b + 4); for r = -4 it gives (4, b), (0, b), (0, b +
            // 4).
            if (this.macro.r > 0.0)
            {
                switch (this.edge)
                {
                    case 0:
                        this.ad = 90.0;
                        this.aa = 180.0;
                        break;
                    case 1:
                        this.ad = 0.0;
                        this.aa = 90.0;
                        break;
                    case 2:
                        this.ad = 270.0;
                        this.aa = 0.0;
                        break;
                    case 3:
                        this.ad = 180.0;
                        this.aa = 270.0;
                        break;
                }
            }
            if (this.macro.r < 0.0)
            {
                switch (this.edge)
                {
                    case 0:
                        this.ad = 270.0;
                        this.aa = 0.0;
                        break;
                    case 1:
                        this.ad = 180.0;
                        this.aa = 270.0;
                        break;
                    case 2:
                        this.ad = 90.0;
                        this.aa = 180.0;
                        break;
                    case 3:
                        this.ad = 0.0;
                        this.aa = 90.0;
                        break;
                }
            }
            if (this.macro.r > 0.0)
            {
                un_point((Niveau)this.niv, this.edge, this.macro.r, this.y + (double)this.sgn * (this.macro.b + this.macro.r), this.macro.r, this.ad, this.aa, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            if (this.macro.r < 0.0)
            {
                un_point((Niveau)this.niv, this.edge, 0.0, this.y + (double)this.sgn * this.macro.b, -this.macro.r, this.ad, this.aa, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            if (this.macro.r != 0.0)
            {
                un_point((Niveau)this.niv, this.edge, 0.0, this.y + (double)this.sgn * (this.macro.b + Math.Abs(this.macro.r)), 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            int standardChamferUsiFromValue;
            double num2;
            double num3;
            double num4;
            double num5;
            int num6 = this.edge;
            // Here f is the third argument and goes to v3 through num5, and e is the fourth and
            // goes to v2 through num4.
            standardChamferUsiFromValue = GetStandardChamferUsiFromValue(this.macro.alpha, this.macro.beta, this.macro.f, this.macro.e, Cam.Shape.E);
            num2 = this.macro.alpha;
            num3 = this.macro.beta;
            num4 = this.macro.e;
            num5 = this.macro.f;
            // Same edge-to-face mapping as the other two methods; neither s nor r affects it, and
            // any edge outside 0 to 3 stores nothing.
            switch (num6)
            {
                case 0:
                    this.face[1].usiDeb = standardChamferUsiFromValue;
                    this.face[1].v0Deb = num2;
                    this.face[1].v1Deb = num3;
                    this.face[1].v2Deb = num4;
                    this.face[1].v3Deb = num5;
                    return;
                case 1:
                    this.face[1].usiFin = standardChamferUsiFromValue;
                    this.face[1].v0Fin = num2;
                    this.face[1].v1Fin = num3;
                    this.face[1].v2Fin = num4;
                    this.face[1].v3Fin = num5;
                    return;
                case 2:
                    this.face[2].usiFin = standardChamferUsiFromValue;
                    this.face[2].v0Fin = num2;
                    this.face[2].v1Fin = num3;
                    this.face[2].v2Fin = num4;
                    this.face[2].v3Fin = num5;
                    return;
                case 3:
                    this.face[2].usiDeb = standardChamferUsiFromValue;
                    this.face[2].v0Deb = num2;
                    this.face[2].v1Deb = num3;
                    this.face[2].v2Deb = num4;
                    this.face[2].v3Deb = num5;
                    return;
                default:
                    return;
            }
        }
    }
}
