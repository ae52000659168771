/*
 * Builds the outlines of five web sub-types as sequences of un_point calls. Each call places a
 * point at an x position and at this.y plus this.sgn times a depth, on level niv and edge
 * this.edge. Arcs are sent as three consecutive calls: the start point, a call carrying a radius
 * with the start and end angles held in the shared fields ad and aa, and the end point; in most of
 * these methods the middle call's coordinates lie at that radius from both neighbours, marking the
 * centre. The edge value 0 to 3 picks the arc angle pair, and sub-types 20 and 22 also use it to
 * choose which face and which end, Deb or Fin, receive the chamfer values. The shared fields a1,
 * a2, a3, ad and aa are overwritten on every call, so each switch on edge must run just before the
 * un_point it feeds, and all five methods do nothing when Cam is null.
 */
namespace ValvoNia.Cad.Cam.VMacroC
{
    using System;

    internal partial class CMacro
    {
        /// <summary>
        /// Traces a profile that starts at x = b and runs just past depth Cam.Shape.E. It turns
        /// through an arc of radius s around x = a, follows a line inclined at a1 degrees toward
        /// (f, d), and rounds that corner with a fillet of radius r. It then runs along depth d to
        /// x = e and closes at x = 0.
        /// </summary>
        internal void DrawGroup2WebSubType18(CCam Cam)
        {
            if (Cam != null)
            {
                // When a equals f the run is vertical and a1 is pinned at 90. Atan2 alone would
                // give 0 when d also equals Cam.Shape.E, since Atan2(0, 0) is 0.
                if (this.macro.a != this.macro.f)
                {
                    // a1 is the unsigned incline, in degrees, of the line from (f, d) to (a, E).
                    // For example, d − E = 10 with a − f = 10 gives 45°, and with a − f = −10
                    // gives 135°.
                    this.a1 = Math.Abs((double) Math.Atan2((double) (this.macro.d - Cam.Shape.E), (double) (this.macro.a - this.macro.f))) * 180.0 / 3.1415926535897931;
                }
                else
                {
                    this.a1 = 90.0;
                }
                this.un_point((Niveau) this.niv, this.edge, this.macro.b, this.y, 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // The 0.001 added to Cam.Shape.E puts these points just beyond that depth rather
                // than on it.
                this.un_point((Niveau) this.niv, this.edge, this.macro.b, this.y + (this.sgn * (Cam.Shape.E + 0.001)), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point((Niveau) this.niv, this.edge, this.macro.a + this.macro.s, this.y + (this.sgn * (Cam.Shape.E + 0.001)), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // Each edge gets its own start/end angle pair for the arc of radius s about x = a.
                // Any edge value outside 0–3 leaves ad and aa at whatever they held before.
                switch (this.edge)
                {
                    case 0:
                        this.ad = 180.0 + this.a1;
                        this.aa = 0.0;
                        break;

                    case 1:
                        this.ad = 180.0;
                        this.aa = 360.0 - this.a1;
                        break;

                    case 2:
                        this.ad = this.a1;
                        this.aa = 180.0;
                        break;

                    case 3:
                        this.ad = 0.0;
                        this.aa = 180.0 - this.a1;
                        break;
                }
                this.un_point((Niveau) this.niv, this.edge, this.macro.a, this.y + (this.sgn * (Cam.Shape.E + 0.001)), this.macro.s, this.ad, this.aa, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // End of the arc: the point on radius s about (a, E) at a1 degrees. For example,
                // a1 = 90 gives (a, E + s).
                this.un_point((Niveau) this.niv, this.edge, this.macro.a - (this.macro.s * Math.Cos(this.a1 * 3.1415926535897931 / 180.0)), this.y + (this.sgn * (Cam.Shape.E + (this.macro.s * Math.Sin(this.a1 * 3.1415926535897931 / 180.0)))), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // Tangent point of the fillet on the inclined line. r·tan(a1/2) is the tangent
                // length from the corner (f, d), stepped back along the direction (−cos a1, sin
                // a1). With a1 = 90 the tangent length is r and the point is (f, d − r).
                this.un_point((Niveau) this.niv, this.edge, this.macro.f + (this.macro.r * Math.Cos(this.a1 * 3.1415926535897931 / 180.0) * Math.Tan(this.a1 / 2.0 * 3.1415926535897931 / 180.0)), this.y + (this.sgn * (this.macro.d - (this.macro.r * Math.Sin(this.a1 * 3.1415926535897931 / 180.0) * Math.Tan(this.a1 / 2.0 * 3.1415926535897931 / 180.0)))), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                switch (this.edge)
                {
                    case 0:
                        this.ad = 270.0;
                        this.aa = 270.0 + this.a1;
                        break;

                    case 1:
                        this.ad = 270.0 - this.a1;
                        this.aa = 270.0;
                        break;

                    case 2:
                        this.ad = 90.0;
                        this.aa = 90.0 + this.a1;
                        break;

                    case 3:
                        this.ad = 90.0 - this.a1;
                        this.aa = 90.0;
                        break;
                }
                // Fillet centre: r above depth d and one tangent length r·tan(a1/2) short of f.
                // Its end point follows directly at depth d.
                this.un_point((Niveau) this.niv, this.edge, this.macro.f - (this.macro.r * Math.Tan(this.a1 / 2.0 * 3.1415926535897931 / 180.0)), this.y + (this.sgn * (this.macro.d - this.macro.r)), this.macro.r, this.ad, this.aa, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point((Niveau) this.niv, this.edge, this.macro.f - (this.macro.r * Math.Tan(this.a1 / 2.0 * 3.1415926535897931 / 180.0)), this.y + (this.sgn * this.macro.d), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point((Niveau) this.niv, this.edge, this.macro.e, this.y + (this.sgn * this.macro.d), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // With e = 0 and c = 0 the previous point already lies at (0, d), so the closing
                // point would repeat it and is skipped.
                if ((this.macro.e != 0.0) || (this.macro.c != 0.0))
                {
                    this.un_point((Niveau) this.niv, this.edge, 0.0, this.y + (this.sgn * (this.macro.d + this.macro.c)), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
            }
        }

        /// <summary>
        /// Traces a profile down x = a to depth b, with an optional corner fillet of radius r. It
        /// steps across to a − c and slopes to depth d at a − c − e. It then draws h half-circle
        /// arcs of radius s, spaced g apart along depth d, before running to x = 0.
        /// </summary>
        internal void DrawGroup2WebSubType19(CCam Cam)
        {
            if (Cam != null)
            {
                this.un_point((Niveau) this.niv, this.edge, this.macro.a, this.y, 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point((Niveau) this.niv, this.edge, this.macro.a, this.y + (this.sgn * (this.macro.b - this.macro.r)), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // With r = 0 the fillet is skipped. The previous point is then already at (a, b),
                // so the path goes straight on to a − c.
                if (this.macro.r != 0.0)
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
                    this.un_point((Niveau) this.niv, this.edge, this.macro.a - this.macro.r, this.y + (this.sgn * (this.macro.b - this.macro.r)), this.macro.r, this.ad, this.aa, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    this.un_point((Niveau) this.niv, this.edge, this.macro.a - this.macro.r, this.y + (this.sgn * this.macro.b), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                this.un_point((Niveau) this.niv, this.edge, this.macro.a - this.macro.c, this.y + (this.sgn * this.macro.b), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point((Niveau) this.niv, this.edge, (this.macro.a - this.macro.c) - this.macro.e, this.y + (this.sgn * this.macro.d), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // a1 is reused here as a pass counter, not an angle. Each angle pair below spans
                // 180°, giving a half circle on every loop pass.
                this.a1 = 0.0;
                switch (this.edge)
                {
                    case 0:
                    case 1:
                        this.ad = 180.0;
                        this.aa = 360.0;
                        break;

                    case 2:
                    case 3:
                        this.ad = 0.0;
                        this.aa = 180.0;
                        break;
                }
                // The loop runs once for each whole step of a1 below h: h = 2 gives two arcs, h =
                // 2.5 gives three, and h ≤ 0 gives none. With base = a − c − e − f and g = 50,
                // pass 0 centres an arc at base and pass 1 at base − 50. Each arc runs from centre
                // + s to centre − s.
                while (this.a1 < this.macro.h)
                {
                    this.un_point((Niveau) this.niv, this.edge, ((((this.macro.a - this.macro.c) - this.macro.e) - this.macro.f) + this.macro.s) - (this.macro.g * this.a1), this.y + (this.sgn * this.macro.d), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    this.un_point((Niveau) this.niv, this.edge, (((this.macro.a - this.macro.c) - this.macro.e) - this.macro.f) - (this.macro.g * this.a1), this.y + (this.sgn * this.macro.d), this.macro.s, this.ad, this.aa, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    this.un_point((Niveau) this.niv, this.edge, ((((this.macro.a - this.macro.c) - this.macro.e) - this.macro.f) - this.macro.s) - (this.macro.g * this.a1), this.y + (this.sgn * this.macro.d), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    this.a1++;
                }
                this.un_point((Niveau) this.niv, this.edge, 0.0, this.y + (this.sgn * this.macro.d), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
        }

        /// <summary>
        /// Traces a profile that slopes at |alpha| across a band of height E − c − e and reaches
        /// depth E at x = e·tan|beta|. It runs at depth E + d to an arc of radius r about x = a,
        /// then returns to x = 0 at depth b + E + d. Finally it records the chamfer parameters on
        /// the face end chosen by edge.
        /// </summary>
        internal void DrawGroup2WebSubType20(CCam Cam)
        {
            if (Cam != null)
            {
                // a1 is in radians here. Asin needs (b − r)/r within [−1, 1], that is 0 ≤ b ≤ 2r,
                // and otherwise yields NaN. r·cos(a1) equals √(r² − (b − r)²): r = 10, b = 10
                // gives a1 = 0 and x = a + 10 below, while b = 20 gives a1 = π/2 and x = a.
                this.a1 = Math.Asin((this.macro.b - this.macro.r) / this.macro.r);
                // Math.Abs drops the signs of alpha and beta for the geometry, but the signed
                // values are what get stored in the face fields below. With E − c − e = 10 and
                // |alpha| = 45, this start point is at x = 10.
                this.un_point((Niveau) this.niv, this.edge, (Cam.Shape.E - this.macro.c - this.macro.e) * Math.Tan(Math.Abs(this.macro.alpha) * 3.1415926535897931 / 180.0), this.y, 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point((Niveau) this.niv, this.edge, 0.0, this.y + (this.sgn * (Cam.Shape.E - this.macro.c - this.macro.e)), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point((Niveau) this.niv, this.edge, 0.0, this.y + (this.sgn * (Cam.Shape.E - this.macro.e)), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point((Niveau) this.niv, this.edge, this.macro.e * Math.Tan(Math.Abs(this.macro.beta) * 3.1415926535897931 / 180.0), this.y + (this.sgn * Cam.Shape.E), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point((Niveau) this.niv, this.edge, this.macro.a + (this.macro.r * Math.Cos(this.a1)), this.y + (this.sgn * (Cam.Shape.E + this.macro.d)), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // Both arc angle pairs are fixed half-turns: 270→90 for edges 0 and 3, and 90→270
                // for edges 1 and 2.
                switch (this.edge)
                {
                    case 0:
                    case 3:
                        this.ad = 270.0;
                        this.aa = 90.0;
                        break;

                    case 1:
                    case 2:
                        this.ad = 90.0;
                        this.aa = 270.0;
                        break;
                }
                this.un_point((Niveau) this.niv, this.edge, this.macro.a, this.y + (this.sgn * (this.macro.r + Cam.Shape.E + this.macro.d)), this.macro.r, this.ad, this.aa, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point((Niveau) this.niv, this.edge, this.macro.a, this.y + (this.sgn * (this.macro.b + Cam.Shape.E + this.macro.d)), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point((Niveau) this.niv, this.edge, 0.0, this.y + (this.sgn * (this.macro.b + Cam.Shape.E + this.macro.d)), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                double alpha = this.macro.alpha;
                double beta = this.macro.beta;
                double valueC = this.macro.c;
                double valueE = this.macro.e;
                // GetStandardChamferUsiFromValue receives e before c, while the face fields store
                // c in v2 and e in v3.
                int usi = GetStandardChamferUsiFromValue(alpha, beta, valueE, valueC, Cam.Shape.E);
                // Edges 0 and 1 write the start (Deb) and end (Fin) of face[1]; edge 2 writes the
                // end and edge 3 the start of face[2]. Any other edge value stores nothing.
                switch (this.edge)
                {
                    case 0:
                        this.face[1].usiDeb = usi;
                        this.face[1].v0Deb = alpha;
                        this.face[1].v1Deb = beta;
                        this.face[1].v2Deb = valueC;
                        this.face[1].v3Deb = valueE;
                        break;

                    case 1:
                        this.face[1].usiFin = usi;
                        this.face[1].v0Fin = alpha;
                        this.face[1].v1Fin = beta;
                        this.face[1].v2Fin = valueC;
                        this.face[1].v3Fin = valueE;
                        break;

                    case 2:
                        this.face[2].usiFin = usi;
                        this.face[2].v0Fin = alpha;
                        this.face[2].v1Fin = beta;
                        this.face[2].v2Fin = valueC;
                        this.face[2].v3Fin = valueE;
                        break;

                    case 3:
                        this.face[2].usiDeb = usi;
                        this.face[2].v0Deb = alpha;
                        this.face[2].v1Deb = beta;
                        this.face[2].v2Deb = valueC;
                        this.face[2].v3Deb = valueE;
                        break;
                }
            }
        }

        /// <summary>
        /// Traces a profile down x = a and rounds the corner at depth b with a fillet of radius r.
        /// It follows the straight line from (a, b) toward (0, d) as far as x = e and closes at (0,
        /// d + c). It then adds three points on the AILE_SUP level, the last one on the opposite
        /// edge.
        /// </summary>
        internal void DrawGroup2WebSubType21(CCam Cam)
        {
            if (Cam != null)
            {
                // a = 0 would divide by zero in the slope, so the method draws nothing. A zero b
                // or d also ends it, in both cases before any interaction flag is set.
                if (this.macro.a == 0.0)
                {
                    return;
                }
                if ((this.macro.b == 0.0) || (this.macro.d == 0.0))
                {
                    return;
                }
                // Marks the current edge as having an interaction; edge values outside 0–3 set no
                // flag.
                int edge = this.edge;
                switch (edge)
                {
                    case 0:
                        this.bInteraction0 = true;
                        break;

                    case 1:
                        this.bInteraction1 = true;
                        break;

                    case 2:
                        this.bInteraction2 = true;
                        break;

                    case 3:
                        this.bInteraction3 = true;
                        break;
                }
                // slope is the line's angle from horizontal, in radians. halfAngle makes
                // r·tan(halfAngle) the fillet's tangent length from the corner (a, b). With d − b
                // = a, slope is 45° and halfAngle 22.5°, so r = 10 gives a tangent length of
                // 4.142.
                double slope = Math.Atan((this.macro.d - this.macro.b) / this.macro.a);
                double halfAngle = (1.5707963267948966 - slope) / 2.0;
                this.un_point((Niveau) this.niv, this.edge, this.macro.a, this.y, 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point((Niveau) this.niv, this.edge, this.macro.a, this.y + (this.sgn * (this.macro.b - (this.macro.r * Math.Tan(halfAngle)))), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                double tangent = this.macro.r * Math.Tan(halfAngle);
                // The fillet's second tangent point lies one tangent length from (a, b) up the
                // line. In the example, offsetX = offsetY = 2.929.
                double offsetY = tangent * Math.Sin(slope);
                double offsetX = tangent * Math.Cos(slope);
                double radiusCos = this.macro.r * Math.Cos(slope);
                double radiusSin = this.macro.r * Math.Sin(slope);
                edge = this.edge;
                switch (edge)
                {
                    case 0:
                    case 3:
                        // radiusSin/radiusCos equals tan(slope), so for nonzero r the angle term
                        // is the slope in degrees. In the 45° example the start angle is 315° for
                        // edges 0 and 3, and the end angle is 225° for edges 1 and 2.
                        this.ad = 270.0 + (Math.Atan(radiusSin / radiusCos) * 180.0 / 3.1415926535897931);
                        this.aa = 360.0;
                        break;

                    case 1:
                    case 2:
                        this.ad = 180.0;
                        this.aa = 270.0 - (Math.Atan(radiusSin / radiusCos) * 180.0 / 3.1415926535897931);
                        break;
                }
                this.un_point((Niveau) this.niv, this.edge, this.macro.a - this.macro.r, this.y + (this.sgn * (this.macro.b - (this.macro.r * Math.Tan(halfAngle)))), this.macro.r, this.ad, this.aa, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point((Niveau) this.niv, this.edge, this.macro.a - offsetX, this.y + (this.sgn * (this.macro.b + offsetY)), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // (a − e)·tan(slope) is the rise along the line from (a, b), so this point lies on
                // that line at x = e. At x = 0 the same line reaches depth d.
                this.un_point((Niveau) this.niv, this.edge, this.macro.e, this.y + (this.sgn * (this.macro.b + ((this.macro.a - this.macro.e) * Math.Tan(slope)))), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point((Niveau) this.niv, this.edge, 0.0, this.y + (this.sgn * (this.macro.d + this.macro.c)), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // These points use the AILE_SUP level with depths −B and −f, on the opposite side
                // of y from the profile above.
                this.un_point(Niveau.AILE_SUP, this.edge, (this.macro.a - this.macro.g) + this.macro.h, this.y + (this.sgn * -Cam.Shape.B), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point(Niveau.AILE_SUP, this.edge, this.macro.a - this.macro.g, this.y + (this.sgn * -this.macro.f), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // 3 − edge swaps edges 0 and 3, and edges 1 and 2, for the final point at (a, y).
                this.un_point(Niveau.AILE_SUP, 3 - this.edge, this.macro.a, this.y, 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
        }

        /// <summary>
        /// Traces a profile that slopes at |alpha| over a band of height E − e − f, then rises
        /// along x = a to E − e. It continues to a fillet of radius s and an arc of radius r
        /// centred at (a, E), then returns at depth E + c to x = 0. Finally it records the chamfer
        /// parameters the way sub-type 20 does.
        /// </summary>
        internal void DrawGroup2WebSubType22(CCam Cam)
        {
            if (Cam != null)
            {
                // a1 is the length s/tan((90 − beta)/2), and a2 and a3 are the cosine and sine
                // parts of s. With beta = 0: a1 = s, a2 = s and a3 = 0.
                this.a1 = this.macro.s / Math.Tan((90.0 - this.macro.beta) / 2.0 * 3.1415926535897931 / 180.0);
                this.a2 = this.macro.s * Math.Cos(this.macro.beta * 3.1415926535897931 / 180.0);
                this.a3 = this.macro.s * Math.Sin(this.macro.beta * 3.1415926535897931 / 180.0);
                // arcAngle is in radians and needs |b| ≤ r for Acos. b = r gives 0, and b = 0
                // gives π/2.
                double arcAngle = Math.Acos(this.macro.b / this.macro.r);
                this.un_point((Niveau) this.niv, this.edge, this.macro.a + ((Cam.Shape.E - this.macro.e - this.macro.f) * Math.Tan(Math.Abs(this.macro.alpha) * 3.1415926535897931 / 180.0)), this.y, 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point((Niveau) this.niv, this.edge, this.macro.a, this.y + (this.sgn * (Cam.Shape.E - this.macro.e - this.macro.f)), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point((Niveau) this.niv, this.edge, this.macro.a, this.y + (this.sgn * (Cam.Shape.E - this.macro.e)), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // x2, y2 is the fillet centre, s short of depth E + r. x1, y1 lies at radius s
                // from it, offset by s·cos(beta) in x and reduced by s·sin(beta) in depth. With
                // beta = 0, x1 = x2 + s at the same depth.
                double x1 = ((this.macro.a + ((this.macro.e + this.macro.r) * Math.Tan(this.macro.beta * 3.1415926535897931 / 180.0))) - this.a1) + this.a2;
                double y1 = this.y + (this.sgn * (((Cam.Shape.E + this.macro.r) - this.macro.s) - this.a3));
                double x2 = (this.macro.a + ((this.macro.e + this.macro.r) * Math.Tan(this.macro.beta * 3.1415926535897931 / 180.0))) - this.a1;
                double y2 = this.y + (this.sgn * ((Cam.Shape.E + this.macro.r) - this.macro.s));
                // The fillet angles come from Angle_2_Points on its start point and centre, paired
                // per edge with a fixed 270° or 90°.
                switch (this.edge)
                {
                    case 0:
                        this.ad = 270.0;
                        this.aa = 360.0 - Angle_2_Points(x1, y1, x2, y2);
                        break;

                    case 1:
                        this.ad = Angle_2_Points(x1, y1, x2, y2) - 180.0;
                        this.aa = 270.0;
                        break;

                    case 2:
                        this.ad = 90.0;
                        this.aa = Angle_2_Points(x1, y1, x2, y2) + 180.0;
                        break;

                    case 3:
                        this.ad = 360.0 - Angle_2_Points(x1, y1, x2, y2);
                        this.aa = 90.0;
                        break;
                }
                this.un_point((Niveau) this.niv, this.edge, x1, y1, 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point((Niveau) this.niv, this.edge, x2, y2, this.macro.s, this.ad, this.aa, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // End of the fillet: s beyond its centre, at depth E + r.
                this.un_point((Niveau) this.niv, this.edge, (this.macro.a + ((this.macro.e + this.macro.r) * Math.Tan(this.macro.beta * 3.1415926535897931 / 180.0))) - this.a1, this.y + (this.sgn * (Cam.Shape.E + this.macro.r)), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // Reuses x1 to y2 for the arc of radius r: x2, y2 is the centre (a, E), and x1, y1
                // the point at arcAngle from the depth axis. For example, b = 0 gives arcAngle
                // π/2, so x1 = a − r at depth E.
                x1 = this.macro.a - (this.macro.r * Math.Sin(arcAngle));
                y1 = this.y + (this.sgn * (Cam.Shape.E + (this.macro.r * Math.Cos(arcAngle))));
                x2 = this.macro.a;
                y2 = this.y + (this.sgn * Cam.Shape.E);
                switch (this.edge)
                {
                    case 0:
                        this.ad = 360.0 - Angle_2_Points(x1, y1, x2, y2);
                        this.aa = 270.0;
                        break;

                    case 1:
                        this.ad = 270.0;
                        this.aa = Angle_2_Points(x1, y1, x2, y2) + 180.0;
                        break;

                    case 2:
                        this.ad = Angle_2_Points(x1, y1, x2, y2) + 180.0;
                        this.aa = 90.0;
                        break;

                    case 3:
                        this.ad = 90.0;
                        this.aa = 360.0 - Angle_2_Points(x1, y1, x2, y2);
                        break;
                }
                // The arc starts straight out from its centre, at depth E + r.
                this.un_point((Niveau) this.niv, this.edge, this.macro.a, this.y + (this.sgn * (Cam.Shape.E + this.macro.r)), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point((Niveau) this.niv, this.edge, x2, y2, this.macro.r, this.ad, this.aa, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point((Niveau) this.niv, this.edge, x1, y1, 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point((Niveau) this.niv, this.edge, this.macro.d, this.y + (this.sgn * (Cam.Shape.E + this.macro.c)), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point((Niveau) this.niv, this.edge, 0.0, this.y + (this.sgn * (Cam.Shape.E + this.macro.c)), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                double alpha = this.macro.alpha;
                double beta = this.macro.beta;
                double valueF = this.macro.f;
                double valueE = this.macro.e;
                // Same storage as sub-type 20, with f in place of c: the call receives e then f,
                // while v2 holds f and v3 holds e.
                int usi = GetStandardChamferUsiFromValue(alpha, beta, valueE, valueF, Cam.Shape.E);
                switch (this.edge)
                {
                    case 0:
                        this.face[1].usiDeb = usi;
                        this.face[1].v0Deb = alpha;
                        this.face[1].v1Deb = beta;
                        this.face[1].v2Deb = valueF;
                        this.face[1].v3Deb = valueE;
                        break;

                    case 1:
                        this.face[1].usiFin = usi;
                        this.face[1].v0Fin = alpha;
                        this.face[1].v1Fin = beta;
                        this.face[1].v2Fin = valueF;
                        this.face[1].v3Fin = valueE;
                        break;

                    case 2:
                        this.face[2].usiFin = usi;
                        this.face[2].v0Fin = alpha;
                        this.face[2].v1Fin = beta;
                        this.face[2].v2Fin = valueF;
                        this.face[2].v3Fin = valueE;
                        break;

                    case 3:
                        this.face[2].usiDeb = usi;
                        this.face[2].v0Deb = alpha;
                        this.face[2].v1Deb = beta;
                        this.face[2].v2Deb = valueF;
                        this.face[2].v3Deb = valueE;
                        break;
                }
            }
        }
    }
}
