/*
 * Three drawing routines turn the current macro's dimensions into ordered contour points by
 * calling un_point, and all of them read shared instance state: niv cast to Niveau, edge, y, sgn,
 * and the scratch angle pair ad/aa. Each returns at once when Cam is null; otherwise Cam.Shape
 * supplies the dimensions B, E, H and A. Subtype 48 draws one stepped corner on the current edge,
 * mirrors edge, sgn and y, then draws a second corner, and it leaves that mirrored state behind
 * for later calls. Subtype 50 walks one chain of points from the start up to height H and then
 * records chamfer values in face[1]. Subtype 51 draws a cut whose depth varies by tan(alpha), plus
 * rectangular outlines on AILE_SUP and AILE_INF, and finally raises two bInteraction flags.
 */
using ValvoNia.Cad.Cam.Blocs;
using System;

namespace ValvoNia.Cad.Cam.VMacroC
{
    internal partial class CMacro
    {
        /// <summary>
        /// Draws the first corner from c, d and s, then the second from a, b and r on the mirrored
        /// edge. Each corner is skipped when either of its two sizes is zero, and its radius step
        /// is skipped when the radius is zero. The flip of sgn, y and edge happens on every call
        /// with a non-null Cam, even when neither corner is drawn.
        /// </summary>
        internal void DrawGroup1SubType48(CCam Cam)
        {
            if (Cam == null)
                return;
            if (this.macro.c != 0.0 && this.macro.d != 0.0)
            {
                // Example with y = 0, sgn = 1, c = 50, d = 30, s = 5: the points are (50, 0), (50,
                // 25), (45, 25) carrying s and the angle pair, then (45, 30) and (0, 30). With s =
                // 0 the second point falls at the full depth d and the path goes straight on to x
                // = 0.
                this.un_point((Niveau)this.niv, this.edge, this.macro.c, this.y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point((Niveau)this.niv, this.edge, this.macro.c, this.y + (double)this.sgn * (this.macro.d - this.macro.s), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                if (this.macro.s != 0.0)
                {
                    // For every edge the pair spans a quarter turn, with aa = ad + 90 modulo 360:
                    // 270→0, 180→270, 90→180 and 0→90. An edge outside 0–3 keeps whatever ad and
                    // aa an earlier call stored.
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
                    // Only this point passes s and the ad/aa pair to un_point; the points around
                    // it pass zeros in those slots.
                    this.un_point((Niveau)this.niv, this.edge, this.macro.c - this.macro.s, this.y + (double)this.sgn * (this.macro.d - this.macro.s), this.macro.s, this.ad, this.aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    this.un_point((Niveau)this.niv, this.edge, this.macro.c - this.macro.s, this.y + (double)this.sgn * this.macro.d, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                this.un_point((Niveau)this.niv, this.edge, 0.0, this.y + (double)this.sgn * this.macro.d, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            // The state is mirrored here: sgn reverses the y direction, y restarts at 0, and 3 -
            // edge maps 0↔3 and 1↔2. These values stay in the instance after the method returns.
            this.sgn *= -1;
            this.y = 0.0;
            this.edge = 3 - this.edge;
            if (this.macro.a != 0.0 && this.macro.b != 0.0)
            {
                // Repeats the first corner's sequence with a, b and r in place of c, d and s, on
                // the mirrored edge and in the reversed y direction.
                this.un_point((Niveau)this.niv, this.edge, this.macro.a, this.y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point((Niveau)this.niv, this.edge, this.macro.a, this.y + (double)this.sgn * (this.macro.b - this.macro.r), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                if (this.macro.r != 0.0)
                {
                    // The angle pair is recomputed for the mirrored edge. For example, a call that
                    // started on edge 0 is now on edge 3 and gets 0→90.
                    int index2 = this.edge;
                    switch (index2)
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
                    this.un_point((Niveau)this.niv, this.edge, this.macro.a - this.macro.r, this.y + (double)this.sgn * (this.macro.b - this.macro.r), this.macro.r, this.ad, this.aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    this.un_point((Niveau)this.niv, this.edge, this.macro.a - this.macro.r, this.y + (double)this.sgn * this.macro.b, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                this.un_point((Niveau)this.niv, this.edge, 0.0, this.y + (double)this.sgn * this.macro.b, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            // A zero alpha ends the method here. Otherwise the x offset is B·tan(alpha), with
            // alpha converted from degrees and no Math.Abs applied, so a negative alpha gives a
            // negative x. Example: B = 100 and alpha = 45 give about 100. At this point y is
            // always 0 because of the reset above.
            if (this.macro.alpha == 0.0)
                return;
            // On mirrored edges 0 and 3, AILE_SUP puts the angled point at y on 3 - edge, and
            // AILE_INF puts it at y on edge. On edges 1 and 2 the edges swap, and the angled point
            // moves to y - sgn·B.
            if (this.edge == 0 || this.edge == 3)
            {
                this.un_point(Niveau.AILE_SUP, 3 - this.edge, Cam.Shape.B * Math.Tan(this.macro.alpha * 3.1415926535897931 / 180.0), this.y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point(Niveau.AILE_SUP, this.edge, 0.0, this.y + (double)this.sgn * -Cam.Shape.B, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point(Niveau.AILE_INF, 3 - this.edge, 0.0, this.y + (double)this.sgn * -Cam.Shape.B, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point(Niveau.AILE_INF, this.edge, Cam.Shape.B * Math.Tan(this.macro.alpha * 3.1415926535897931 / 180.0), this.y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            else
            {
                this.un_point(Niveau.AILE_SUP, this.edge, Cam.Shape.B * Math.Tan(this.macro.alpha * 3.1415926535897931 / 180.0), this.y + (double)this.sgn * -Cam.Shape.B, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point(Niveau.AILE_SUP, 3 - this.edge, 0.0, this.y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point(Niveau.AILE_INF, this.edge, 0.0, this.y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point(Niveau.AILE_INF, 3 - this.edge, Cam.Shape.B * Math.Tan(this.macro.alpha * 3.1415926535897931 / 180.0), this.y + (double)this.sgn * -Cam.Shape.B, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
        }
        /// <summary>
        /// Emits one fixed chain of points on level niv. Its y offsets climb from the start chamfer
        /// through E, E + r and E + 2r, then through H - (E + 2r), H - (E + r) and H - E, and the
        /// chain ends at H on edge 3 - edge. With positive sizes the offsets rise steadily, for
        /// example 5, 7, 10, 15, 20, 180, 185, 190 for H = 200, E = 10, r = 5, g = 2, h = 3.
        /// </summary>
        internal void DrawGroup1SubType50(CCam Cam)
        {
            if (Cam == null)
                return;
            // Edges 0 and 3 get 270→90 and edges 1 and 2 get 90→270, a half turn in each case.
            // Both radius points below reuse this pair.
            switch (this.edge)
            {
                case 0:
                    this.ad = 270.0;
                    this.aa = 90.0;
                    break;
                case 1:
                    this.ad = 90.0;
                    this.aa = 270.0;
                    break;
                case 2:
                    this.ad = 90.0;
                    this.aa = 270.0;
                    break;
                case 3:
                    this.ad = 270.0;
                    this.aa = 90.0;
                    break;
            }
            // Each angle passes through Math.Abs, so only its size matters, and it is converted
            // from degrees to radians before Math.Tan. Example: E = 10, g = 2, h = 3 and e = 45
            // give a first x of about 5 at y, then (0, y + sgn·5) and (0, y + sgn·7).
            this.un_point((Niveau)this.niv, this.edge, (Cam.Shape.E - this.macro.g - this.macro.h) * Math.Tan(Math.Abs(this.macro.e) * 3.1415926535897931 / 180.0), this.y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            this.un_point((Niveau)this.niv, this.edge, 0.0, this.y + (double)this.sgn * (Cam.Shape.E - this.macro.g - this.macro.h), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            this.un_point((Niveau)this.niv, this.edge, 0.0, this.y + (double)this.sgn * (Cam.Shape.E - this.macro.h), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // Continuing the example with f = 45, this point sits at x ≈ 3 and y + sgn·10, the
            // full E; the next one moves straight out to x = i at the same height.
            this.un_point((Niveau)this.niv, this.edge, this.macro.h * Math.Tan(Math.Abs(this.macro.f) * 3.1415926535897931 / 180.0), this.y + (double)this.sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            this.un_point((Niveau)this.niv, this.edge, this.macro.i, this.y + (double)this.sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            this.un_point((Niveau)this.niv, this.edge, this.macro.i, this.y + (double)this.sgn * (Cam.Shape.E + this.macro.r), this.macro.r, this.ad, this.aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // The chamfer code is computed from beta, alpha, l, s and Shape.A. It is attached,
            // cast to ContourChamfer, only to the point at E + 2r, which also carries beta, alpha,
            // s and l.
            int usi = this.GetStandardChamferUsiFromValue(this.macro.beta, this.macro.alpha, this.macro.l, this.macro.s, Cam.Shape.A);
            this.un_point((Niveau)this.niv, this.edge, this.macro.i, this.y + (double)this.sgn * (Cam.Shape.E + 2.0 * this.macro.r), 0.0, 0.0, 0.0, (ContourChamfer)usi, this.macro.beta, this.macro.alpha, this.macro.s, this.macro.l);
            // Both points use the x offset s·tan|beta| and bound a straight run from E + 2r to H -
            // (E + 2r), for example from 20 to 180 when H = 200, E = 10 and r = 5.
            this.un_point((Niveau)this.niv, this.edge, this.macro.s * Math.Tan(Math.Abs(this.macro.beta) * 3.1415926535897931 / 180.0), this.y + (double)this.sgn * (Cam.Shape.E + 2.0 * this.macro.r), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            this.un_point((Niveau)this.niv, this.edge, this.macro.s * Math.Tan(Math.Abs(this.macro.beta) * 3.1415926535897931 / 180.0), this.y + (double)this.sgn * (Cam.Shape.H - (Cam.Shape.E + 2.0 * this.macro.r)), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            this.un_point((Niveau)this.niv, this.edge, this.macro.i, this.y + (double)this.sgn * (Cam.Shape.H - (Cam.Shape.E + 2.0 * this.macro.r)), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            this.un_point((Niveau)this.niv, this.edge, this.macro.i, this.y + (double)this.sgn * (Cam.Shape.H - (Cam.Shape.E + this.macro.r)), this.macro.r, this.ad, this.aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            this.un_point((Niveau)this.niv, this.edge, this.macro.i, this.y + (double)this.sgn * (Cam.Shape.H - Cam.Shape.E), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // This top part uses d·tan|b| at H - E, then x = 0 at H - E + d and at H - E + c + d.
            // It ends at ((E - c - d)·tan|a|, H) on the opposite edge 3 - edge.
            this.un_point((Niveau)this.niv, this.edge, this.macro.d * Math.Tan(Math.Abs(this.macro.b) * 3.1415926535897931 / 180.0), this.y + (double)this.sgn * (Cam.Shape.H - Cam.Shape.E), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            this.un_point((Niveau)this.niv, this.edge, 0.0, this.y + (double)this.sgn * (Cam.Shape.H - (Cam.Shape.E - this.macro.d)), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            this.un_point((Niveau)this.niv, this.edge, 0.0, this.y + (double)this.sgn * (Cam.Shape.H - (Cam.Shape.E - this.macro.c - this.macro.d)), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            this.un_point((Niveau)this.niv, 3 - this.edge, (Cam.Shape.E - this.macro.c - this.macro.d) * Math.Tan(Math.Abs(this.macro.a) * 3.1415926535897931 / 180.0), this.y + (double)this.sgn * Cam.Shape.H, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // Edges 0 and 3 fill usiDeb and v0Deb–v3Deb of face[1] and return. Edges 1 and 2 fall
            // through and fill the matching Fin fields.
            if (this.edge == 0 || this.edge == 3)
            {
                this.face[1].usiDeb = this.GetStandardChamferUsiFromValue(this.macro.e, this.macro.f, this.macro.h, this.macro.g, Cam.Shape.E);
                this.face[1].v0Deb = this.macro.e;
                this.face[1].v1Deb = this.macro.f;
                this.face[1].v2Deb = this.macro.g;
                this.face[1].v3Deb = this.macro.h;
                this.face[1].usiDeb = this.GetStandardChamferUsiFromValue(this.macro.a, this.macro.b, this.macro.d, this.macro.c, Cam.Shape.E);
                this.face[1].v0Deb = this.macro.a;
                this.face[1].v1Deb = this.macro.b;
                this.face[1].v2Deb = this.macro.c;
                this.face[1].v3Deb = this.macro.d;
                return;
            }
            this.face[1].usiFin = this.GetStandardChamferUsiFromValue(this.macro.e, this.macro.f, this.macro.h, this.macro.g, Cam.Shape.E);
            this.face[1].v0Fin = this.macro.e;
            this.face[1].v1Fin = this.macro.f;
            this.face[1].v2Fin = this.macro.g;
            this.face[1].v3Fin = this.macro.h;
            this.face[1].usiFin = this.GetStandardChamferUsiFromValue(this.macro.a, this.macro.b, this.macro.d, this.macro.c, Cam.Shape.E);
            this.face[1].v0Fin = this.macro.a;
            this.face[1].v1Fin = this.macro.b;
            this.face[1].v2Fin = this.macro.c;
            this.face[1].v3Fin = this.macro.d;
        }
        /// <summary>
        /// Draws a cut on level niv whose x grows by (H - 2E)·tan(alpha) across the span from E to
        /// H - E. It then draws matching rectangular outlines of width b and half-width B/2 on
        /// AILE_SUP and AILE_INF, and it marks the edge and its mirror as interacting.
        /// </summary>
        internal void DrawGroup1SubType51(CCam Cam)
        {
            if (Cam == null)
                return;
            // The negation is written back into macro.alpha, so it persists, and a second call on
            // the same macro for edge 1 or 2 restores the original sign.
            if (this.edge == 1 || this.edge == 2)
                this.macro.alpha *= -1.0;
            // Example: H = 300, E = 10, alpha = 10 and a = 20 give 280·tan(10°) ≈ 49.4, so the far
            // x is about 69.4. A zero alpha goes to the else branch, where tan(0) = 0 leaves every
            // x at a.
            if (this.macro.alpha > 0.0)
            {
                this.un_point((Niveau)this.niv, this.edge, this.macro.a, this.y + (double)this.sgn * 0.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point((Niveau)this.niv, this.edge, this.macro.a, this.y + (double)this.sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point((Niveau)this.niv, this.edge, (Cam.Shape.H - 2.0 * Cam.Shape.E) * Math.Tan(this.macro.alpha * 3.1415926535897931 / 180.0) + this.macro.a, this.y + (double)this.sgn * (Cam.Shape.H - Cam.Shape.E), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point((Niveau)this.niv, 3 - this.edge, (Cam.Shape.H - 2.0 * Cam.Shape.E) * Math.Tan(this.macro.alpha * 3.1415926535897931 / 180.0) + this.macro.a, this.y + (double)this.sgn * Cam.Shape.H, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // The flange points use absolute y values of ±B/2 and ±b/2 instead of y and sgn.
                // AILE_SUP runs from -B/2 in to -b/2, out to depth a, across to +b/2, back to x =
                // 0, and ends at +B/2 on 3 - edge. AILE_INF runs the same outline in the opposite
                // y direction and reaches the larger depth.
                this.un_point(Niveau.AILE_SUP, this.edge, 0.0, -Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point(Niveau.AILE_SUP, this.edge, 0.0, -this.macro.b / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point(Niveau.AILE_SUP, this.edge, this.macro.a, -this.macro.b / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point(Niveau.AILE_SUP, this.edge, this.macro.a, this.macro.b / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point(Niveau.AILE_SUP, this.edge, 0.0, this.macro.b / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point(Niveau.AILE_SUP, 3 - this.edge, 0.0, Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point(Niveau.AILE_INF, this.edge, 0.0, Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point(Niveau.AILE_INF, this.edge, 0.0, this.macro.b / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point(Niveau.AILE_INF, this.edge, (Cam.Shape.H - 2.0 * Cam.Shape.E) * Math.Tan(this.macro.alpha * 3.1415926535897931 / 180.0) + this.macro.a, this.macro.b / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point(Niveau.AILE_INF, this.edge, (Cam.Shape.H - 2.0 * Cam.Shape.E) * Math.Tan(this.macro.alpha * 3.1415926535897931 / 180.0) + this.macro.a, -this.macro.b / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point(Niveau.AILE_INF, this.edge, 0.0, -this.macro.b / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point(Niveau.AILE_INF, 3 - this.edge, 0.0, -Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            else
            {
                // With a zero or negative alpha the depths swap: the cut starts at a plus the
                // |alpha| offset and narrows to a at H. AILE_SUP then reaches the larger depth and
                // AILE_INF reaches a.
                this.un_point((Niveau)this.niv, this.edge, (Cam.Shape.H - 2.0 * Cam.Shape.E) * Math.Tan(Math.Abs(this.macro.alpha) * 3.1415926535897931 / 180.0) + this.macro.a, this.y + (double)this.sgn * 0.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point((Niveau)this.niv, this.edge, (Cam.Shape.H - 2.0 * Cam.Shape.E) * Math.Tan(Math.Abs(this.macro.alpha) * 3.1415926535897931 / 180.0) + this.macro.a, this.y + (double)this.sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point((Niveau)this.niv, this.edge, this.macro.a, this.y + (double)this.sgn * (Cam.Shape.H - Cam.Shape.E), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point((Niveau)this.niv, 3 - this.edge, this.macro.a, this.y + (double)this.sgn * Cam.Shape.H, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point(Niveau.AILE_SUP, this.edge, 0.0, -Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point(Niveau.AILE_SUP, this.edge, 0.0, -this.macro.b / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point(Niveau.AILE_SUP, this.edge, (Cam.Shape.H - 2.0 * Cam.Shape.E) * Math.Tan(Math.Abs(this.macro.alpha) * 3.1415926535897931 / 180.0) + this.macro.a, -this.macro.b / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point(Niveau.AILE_SUP, this.edge, (Cam.Shape.H - 2.0 * Cam.Shape.E) * Math.Tan(Math.Abs(this.macro.alpha) * 3.1415926535897931 / 180.0) + this.macro.a, this.macro.b / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point(Niveau.AILE_SUP, this.edge, 0.0, this.macro.b / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point(Niveau.AILE_SUP, 3 - this.edge, 0.0, Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point(Niveau.AILE_INF, this.edge, 0.0, Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point(Niveau.AILE_INF, this.edge, 0.0, this.macro.b / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point(Niveau.AILE_INF, this.edge, this.macro.a, this.macro.b / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point(Niveau.AILE_INF, this.edge, this.macro.a, -this.macro.b / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point(Niveau.AILE_INF, this.edge, 0.0, -this.macro.b / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point(Niveau.AILE_INF, 3 - this.edge, 0.0, -Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            // The flags are set in pairs, each made of an edge and its mirror 3 - edge:
            // bInteraction0 and bInteraction3 for edges 0 and 3, and bInteraction1 and
            // bInteraction2 for the others.
            if (this.edge == 0 || this.edge == 3)
            {
                this.bInteraction3 = this.bInteraction0 = true;
                return;
            }
            this.bInteraction2 = this.bInteraction1 = true;
        }
    }
}
