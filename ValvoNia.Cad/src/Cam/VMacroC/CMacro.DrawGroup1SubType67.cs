/*
 * Four drawing routines, one for each of the group 1 subtypes 67, 68, 73 and 74, each emit an
 * ordered run of un_point calls for the levels AME, AILE_SUP and AILE_INF. Each y coordinate is
 * built as this.y plus this.sgn times an offset taken from Cam.Shape and the macro fields, so sgn
 * decides which way the offsets run. Most runs pass 3 - this.edge on their final call instead of
 * this.edge. After drawing, subtype 67 writes chamfer values into face[1] and face[2], while
 * subtypes 73 and 74 set interaction flags. The methods share the instance fields edge, y, sgn, ad
 * and aa, and subtype 74 reads ad and aa as it finds them when its switches run.
 */
using ValvoNia.Cad.Cam.Blocs;
using System;

namespace ValvoNia.Cad.Cam.VMacroC
{
    internal partial class CMacro
    {
        /// <summary>
        /// Emits the AME run and then fills face[1] and face[2] from the same macro values. Which
        /// face fields it fills depends on edge: the Deb set for edges 0 and 3, the Fin set for any
        /// other edge.
        /// </summary>
        internal void DrawGroup1SubType67(CCam Cam)
        {
            // A null Cam returns before any point is emitted or any face field is written.
            if (Cam == null)
            {
                return;
            }
            // Builds the y offset from the H side used by the point at 37, with angle o converted
            // from degrees to radians. For example, with o = 0 the tangent term vanishes, so
            // topOffset = E + r: E = 10 and r = 2 give 12.
            double topOffset = Cam.Shape.E + macro.r * Math.Cos(macro.o * 3.141592653589793 / 180.0) + (macro.a - macro.c - macro.r * Math.Sin(macro.o * 3.141592653589793 / 180.0)) * Math.Tan(macro.o * 3.141592653589793 / 180.0);
            // The same build for the other end, using angle p and h - j - r in place of a - c.
            // With p = 0, E = 10 and r = 2, bottomOffset is also 12.
            double bottomOffset = Cam.Shape.E + macro.r * Math.Cos(macro.p * 3.141592653589793 / 180.0) + (macro.h - macro.j - macro.r + macro.r * Math.Sin(macro.p * 3.141592653589793 / 180.0)) * Math.Tan(macro.p * 3.141592653589793 / 180.0);

            // x grows from i by the run (E - l - k) times tan(|n|), so the sign of n has no effect
            // here. For E = 10, l = 2, k = 3 and n = 45 the run is 5, giving x = i + 5.
            this.un_point(Niveau.AME, this.edge, macro.i + (Cam.Shape.E - macro.l - macro.k) * Math.Tan(Math.Abs(macro.n) * 3.141592653589793 / 180.0), this.y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            this.un_point(Niveau.AME, this.edge, macro.i, this.y + this.sgn * (Cam.Shape.E - macro.l - macro.k), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            this.un_point(Niveau.AME, this.edge, macro.i, this.y + this.sgn * (Cam.Shape.E - macro.k), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // As at 18, but the run is k and the angle is |m|.
            this.un_point(Niveau.AME, this.edge, macro.i + macro.k * Math.Tan(Math.Abs(macro.m) * 3.141592653589793 / 180.0), this.y + this.sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            this.un_point(Niveau.AME, this.edge, macro.h, this.y + this.sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // The arc call is skipped entirely when r is 0 or negative. The points before and
            // after it still use r in their coordinates.
            if (macro.r > 0.0)
            {
                this.ad = 270.0;
                this.aa = 0.0;
                // Edge 1 takes its own pair of ad and aa values; every other edge keeps 270 and 0.
                if (this.edge == 1)
                {
                    this.ad = 180.0;
                    this.aa = 270.0;
                }
                this.un_point(Niveau.AME, this.edge, macro.h - macro.r, this.y + this.sgn * Cam.Shape.E, macro.r, this.ad, this.aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            // With p = 0 this reduces to x = h - r and an offset of E + r.
            this.un_point(Niveau.AME, this.edge, macro.h - macro.r + macro.r * Math.Sin(macro.p * 3.141592653589793 / 180.0), this.y + this.sgn * (Cam.Shape.E + macro.r * Math.Cos(macro.p * 3.141592653589793 / 180.0)), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);

            // Convert.ToInt32 turns the bool into 1 or 0, and that integer is cast to
            // ContourChamfer. The cast is passed together with alpha, so a non-positive alpha
            // sends 0 and alpha as it is.
            this.un_point(Niveau.AME, this.edge, macro.j, this.y + this.sgn * bottomOffset, 0.0, 0.0, 0.0, (ContourChamfer)Convert.ToInt32(macro.alpha > 0.0), macro.alpha, 0.0, 0.0, 0.0);
            // topOffset is measured back from Cam.Shape.H, so this point sits topOffset inside the
            // H end.
            this.un_point(Niveau.AME, this.edge, macro.c, this.y + this.sgn * (Cam.Shape.H - topOffset), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            this.un_point(Niveau.AME, this.edge, macro.a - macro.r + macro.r * Math.Sin(macro.o * 3.141592653589793 / 180.0), this.y + this.sgn * (Cam.Shape.H - (Cam.Shape.E + macro.r * Math.Cos(macro.o * 3.141592653589793 / 180.0))), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // Same r > 0 gate as at 23. Here edge 1 takes 90 and 180, and any other edge takes 0
            // and 90.
            if (macro.r > 0.0)
            {
                this.ad = 0.0;
                this.aa = 90.0;
                if (this.edge == 1)
                {
                    this.ad = 90.0;
                    this.aa = 180.0;
                }
                this.un_point(Niveau.AME, this.edge, macro.a - macro.r, this.y + this.sgn * (Cam.Shape.H - Cam.Shape.E), macro.r, this.ad, this.aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            this.un_point(Niveau.AME, this.edge, macro.a, this.y + this.sgn * (Cam.Shape.H - Cam.Shape.E), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);

            // x is b plus d times tan(|g|), on the H - E line.
            this.un_point(Niveau.AME, this.edge, macro.b + macro.d * Math.Tan(Math.Abs(macro.g) * 3.141592653589793 / 180.0), this.y + this.sgn * (Cam.Shape.H - Cam.Shape.E), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            this.un_point(Niveau.AME, this.edge, macro.b, this.y + this.sgn * (Cam.Shape.H - Cam.Shape.E + macro.d), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            this.un_point(Niveau.AME, this.edge, macro.b, this.y + this.sgn * (Cam.Shape.H - Cam.Shape.E + macro.d + macro.e), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // Closes the AME run with 3 - edge, so edge 0 becomes 3 and edge 1 becomes 2.
            this.un_point(Niveau.AME, 3 - this.edge, macro.b + (Cam.Shape.E - macro.d - macro.e) * Math.Tan(Math.Abs(macro.f) * 3.141592653589793 / 180.0), this.y + this.sgn * Cam.Shape.H, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);

            // Both Deb branches end with a return, so the Fin assignments below run only for edges
            // other than 0 and 3.
            if (this.edge == 0 || this.edge == 3)
            {
                // The 0.0001 threshold swaps the order in which k and l are passed, and stored,
                // for a non-positive or near-zero m. In each branch, v2Deb and v3Deb get the
                // reverse of the order passed to GetStandardChamferUsiFromValue.
                if (macro.m > 0.0001)
                {
                    this.face[1].usiDeb = GetStandardChamferUsiFromValue(macro.n, macro.m, macro.k, macro.l, Cam.Shape.E);
                    this.face[1].v0Deb = macro.n;
                    this.face[1].v1Deb = macro.m;
                    this.face[1].v2Deb = macro.l;
                    this.face[1].v3Deb = macro.k;
                }
                else
                {
                    this.face[1].usiDeb = GetStandardChamferUsiFromValue(macro.n, macro.m, macro.l, macro.k, Cam.Shape.E);
                    this.face[1].v0Deb = macro.n;
                    this.face[1].v1Deb = macro.m;
                    this.face[1].v2Deb = macro.k;
                    this.face[1].v3Deb = macro.l;
                }
                // The same threshold test, applied to g, decides whether d or e is passed first
                // for face[2].
                if (macro.g > 0.0001)
                {
                    this.face[2].usiDeb = GetStandardChamferUsiFromValue(macro.f, macro.g, macro.d, macro.e, Cam.Shape.E);
                    this.face[2].v0Deb = macro.f;
                    this.face[2].v1Deb = macro.g;
                    this.face[2].v2Deb = macro.e;
                    this.face[2].v3Deb = macro.d;
                }
                else
                {
                    this.face[2].usiDeb = GetStandardChamferUsiFromValue(macro.f, macro.g, macro.e, macro.d, Cam.Shape.E);
                    this.face[2].v0Deb = macro.f;
                    this.face[2].v1Deb = macro.g;
                    this.face[2].v2Deb = macro.d;
                    this.face[2].v3Deb = macro.e;
                }
                return;
            }
            // The Fin side always uses the k, l order and the d, e order, whatever the sign of m
            // or g.
            this.face[1].usiFin = GetStandardChamferUsiFromValue(macro.n, macro.m, macro.k, macro.l, Cam.Shape.E);
            this.face[1].v0Fin = macro.n;
            this.face[1].v1Fin = macro.m;
            this.face[1].v2Fin = macro.l;
            this.face[1].v3Fin = macro.k;
            this.face[2].usiFin = GetStandardChamferUsiFromValue(macro.f, macro.g, macro.d, macro.e, Cam.Shape.E);
            this.face[2].v0Fin = macro.f;
            this.face[2].v1Fin = macro.g;
            this.face[2].v2Fin = macro.e;
            this.face[2].v3Fin = macro.d;
        }

        /// <summary>
        /// Emits three runs, one each for AME, AILE_SUP and AILE_INF, with a rectangular step in
        /// each. Every call here passes this.edge except the last AILE_SUP and AILE_INF calls. No
        /// face data or interaction flags are touched.
        /// </summary>
        internal void DrawGroup1SubType68(CCam Cam)
        {
            if (Cam == null)
            {
                return;
            }
            // The alpha chamfer is attached to the four AME points that stand at x = 0 on the
            // step's open side and at the run's start. The corners at x = a get none.
            this.un_point(Niveau.AME, this.edge, 0.0, this.y, 0.0, 0.0, 0.0, (ContourChamfer)Convert.ToInt32(macro.alpha > 0.0), macro.alpha, 0.0, 0.0, 0.0);
            // The step is centred at H/2 - c and spans b. For H = 100, c = 10 and b = 20, it runs
            // from offset 30 to 50, with depth a.
            this.un_point(Niveau.AME, this.edge, 0.0, this.y + this.sgn * (Cam.Shape.H / 2.0 - macro.c - macro.b / 2.0), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            this.un_point(Niveau.AME, this.edge, macro.a, this.y + this.sgn * (Cam.Shape.H / 2.0 - macro.c - macro.b / 2.0), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            this.un_point(Niveau.AME, this.edge, macro.a, this.y + this.sgn * (Cam.Shape.H / 2.0 - macro.c + macro.b / 2.0), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            this.un_point(Niveau.AME, this.edge, 0.0, this.y + this.sgn * (Cam.Shape.H / 2.0 - macro.c + macro.b / 2.0), 0.0, 0.0, 0.0, (ContourChamfer)Convert.ToInt32(macro.alpha > 0.0), macro.alpha, 0.0, 0.0, 0.0);
            this.un_point(Niveau.AME, this.edge, 0.0, this.y + this.sgn * Cam.Shape.H, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);

            // The AILE_SUP run starts at -B and ends at this.y, passing a step of depth d and span
            // e centred at -B/2 + f.
            this.un_point(Niveau.AILE_SUP, this.edge, 0.0, this.y + this.sgn * -Cam.Shape.B, 0.0, 0.0, 0.0, (ContourChamfer)Convert.ToInt32(macro.alpha > 0.0), macro.alpha, 0.0, 0.0, 0.0);
            this.un_point(Niveau.AILE_SUP, this.edge, 0.0, this.y + this.sgn * (-Cam.Shape.B / 2.0 + macro.f + macro.e / 2.0), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            this.un_point(Niveau.AILE_SUP, this.edge, macro.d, this.y + this.sgn * (-Cam.Shape.B / 2.0 + macro.f + macro.e / 2.0), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            this.un_point(Niveau.AILE_SUP, this.edge, macro.d, this.y + this.sgn * (-Cam.Shape.B / 2.0 + macro.f - macro.e / 2.0), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            this.un_point(Niveau.AILE_SUP, this.edge, 0.0, this.y + this.sgn * (-Cam.Shape.B / 2.0 + macro.f - macro.e / 2.0), 0.0, 0.0, 0.0, (ContourChamfer)Convert.ToInt32(macro.alpha > 0.0), macro.alpha, 0.0, 0.0, 0.0);
            // Only this closing AILE_SUP call uses 3 - edge.
            this.un_point(Niveau.AILE_SUP, 3 - this.edge, 0.0, this.y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);

            // The AILE_INF run starts at this.y and ends at -B, reusing the step y values of the
            // AILE_SUP run in the same order.
            this.un_point(Niveau.AILE_INF, this.edge, 0.0, this.y, 0.0, 0.0, 0.0, (ContourChamfer)Convert.ToInt32(macro.alpha > 0.0), macro.alpha, 0.0, 0.0, 0.0);
            this.un_point(Niveau.AILE_INF, this.edge, 0.0, this.y + this.sgn * (-Cam.Shape.B / 2.0 + macro.f + macro.e / 2.0), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            this.un_point(Niveau.AILE_INF, this.edge, macro.d, this.y + this.sgn * (-Cam.Shape.B / 2.0 + macro.f + macro.e / 2.0), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            this.un_point(Niveau.AILE_INF, this.edge, macro.d, this.y + this.sgn * (-Cam.Shape.B / 2.0 + macro.f - macro.e / 2.0), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            this.un_point(Niveau.AILE_INF, this.edge, 0.0, this.y + this.sgn * (-Cam.Shape.B / 2.0 + macro.f - macro.e / 2.0), 0.0, 0.0, 0.0, (ContourChamfer)Convert.ToInt32(macro.alpha > 0.0), macro.alpha, 0.0, 0.0, 0.0);
            this.un_point(Niveau.AILE_INF, 3 - this.edge, 0.0, this.y + this.sgn * -Cam.Shape.B, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        }

        /// <summary>
        /// Emits arc runs on AILE_SUP and AILE_INF, and a straight AME run at x = r - a. It then
        /// sets two interaction flags chosen by edge.
        /// </summary>
        internal void DrawGroup1SubType73(CCam Cam)
        {
            if (Cam == null)
            {
                return;
            }
            // For r = 5 and a = 3 this gives 4. When |a| > r, Math.Sqrt of a negative number
            // returns NaN.
            double halfChord = Math.Sqrt(macro.r * macro.r - macro.a * macro.a);
            // The angle is in degrees: acos(3/5) is about 53.13 for the example above. When |a /
            // r| > 1, Math.Acos returns NaN.
            double halfAngle = Math.Acos(macro.a / macro.r) * 180.0 / 3.141592653589793;

            this.un_point(Niveau.AILE_SUP, this.edge, macro.b, this.y + this.sgn * (-Cam.Shape.B / 2.0), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            this.un_point(Niveau.AILE_SUP, this.edge, 0.0, this.y + this.sgn * -halfChord, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // Edge 0 takes the range -halfAngle to halfAngle. Every other edge takes the same
            // range shifted by 180.
            if (this.edge == 0)
            {
                this.un_point(Niveau.AILE_SUP, this.edge, -macro.a, this.y, macro.r, -halfAngle, halfAngle, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            else
            {
                this.un_point(Niveau.AILE_SUP, this.edge, -macro.a, this.y, macro.r, -halfAngle + 180.0, halfAngle + 180.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            this.un_point(Niveau.AILE_SUP, this.edge, 0.0, this.y + this.sgn * halfChord, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // Ends AILE_SUP at +B/2 using 3 - edge, after starting at -B/2.
            this.un_point(Niveau.AILE_SUP, 3 - this.edge, macro.b, this.y + this.sgn * (Cam.Shape.B / 2.0), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);

            // AILE_INF traverses the AILE_SUP points in reverse, from +B/2 down to -B/2, with the
            // same edge-based angle choice.
            this.un_point(Niveau.AILE_INF, this.edge, macro.b, this.y + this.sgn * (Cam.Shape.B / 2.0), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            this.un_point(Niveau.AILE_INF, this.edge, 0.0, this.y + this.sgn * halfChord, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            if (this.edge == 0)
            {
                this.un_point(Niveau.AILE_INF, this.edge, -macro.a, this.y, macro.r, -halfAngle, halfAngle, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            else
            {
                this.un_point(Niveau.AILE_INF, this.edge, -macro.a, this.y, macro.r, -halfAngle + 180.0, halfAngle + 180.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            this.un_point(Niveau.AILE_INF, this.edge, 0.0, this.y + this.sgn * -halfChord, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            this.un_point(Niveau.AILE_INF, 3 - this.edge, macro.b, this.y + this.sgn * (-Cam.Shape.B / 2.0), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);

            // x = r - a, which is 2 for r = 5 and a = 3.
            this.un_point(Niveau.AME, this.edge, macro.r - macro.a, this.y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            this.un_point(Niveau.AME, 3 - this.edge, macro.r - macro.a, this.y + this.sgn * Cam.Shape.H, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);

            // Edges 0 and 3 mark ends 0 and 3. Every other edge value marks ends 1 and 2.
            if (this.edge == 0 || this.edge == 3)
            {
                this.bInteraction0 = true;
                this.bInteraction3 = true;
                return;
            }
            this.bInteraction1 = true;
            this.bInteraction2 = true;
        }

        /// <summary>
        /// Emits an AME line at x = a, then AILE_SUP and AILE_INF runs whose corner is rounded
        /// using arc data from GetArcFromIntersectingLines. The AILE_INF switch starts from the ad
        /// and aa values left by the AILE_SUP switch, so the two runs must stay in this order.
        /// </summary>
        internal void DrawGroup1SubType74(CCam Cam)
        {
            if (Cam == null)
            {
                return;
            }
            CMacroVar.ARCDATA arcdata;
            double previousAd;

            // The AME run is a straight segment at x = a, from this.y to an offset of H.
            this.un_point(Niveau.AME, this.edge, macro.a, this.y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            this.un_point(Niveau.AME, 3 - this.edge, macro.a, this.y + this.sgn * Cam.Shape.H, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);

            // Flange points negate their offsets, so with a positive sgn they lie below this.y.
            this.un_point(Niveau.AILE_SUP, this.edge, 0.0, this.y + this.sgn * -Cam.Shape.B, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            this.un_point(Niveau.AILE_SUP, this.edge, macro.d, this.y + this.sgn * -(Cam.Shape.B - macro.f), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // Sits c before the corner at (a - b, e), on the same e line.
            this.un_point(Niveau.AILE_SUP, this.edge, macro.a - macro.b - macro.c, this.y + this.sgn * -macro.e, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);

            // The two lines meet at (a - b, e). The first runs from (a, 0) to that corner; the
            // second runs from it to (0, e). The value r is passed as radius.
            CMacroVar.INTERSECTIONLINES intersectionlines = new CMacroVar.INTERSECTIONLINES();
            intersectionlines.line1.point1.X = macro.a;
            intersectionlines.line1.point1.Y = 0.0;
            intersectionlines.line1.point2.X = macro.a - macro.b;
            intersectionlines.line1.point2.Y = macro.e;
            intersectionlines.line2.point1.X = macro.a - macro.b;
            intersectionlines.line2.point1.Y = macro.e;
            intersectionlines.line2.point2.X = 0.0;
            intersectionlines.line2.point2.Y = macro.e;
            intersectionlines.radius = macro.r;
            // arcdata is filled through out, and it is read at 233 on both branches of the r test.
            GetArcFromIntersectingLines(Cam, intersectionlines, out arcdata);

            // When r is exactly 0 the sharp corner (a - b, e) is used instead of the arc. Any
            // non-zero r, negative included, takes the arc branch.
            if (macro.r != 0.0)
            {
                // Edges outside 0 to 3 match no case, so ad and aa keep whatever values they held.
                switch (this.edge)
                {
                    case 0:
                    case 3:
                        // This subtracts from the ad value already present when the switch runs;
                        // nothing in this method assigns ad before it. For an incoming ad of 300,
                        // this gives ad = 30 and aa = 90.
                        this.ad -= 270.0;
                        this.aa = 90.0;
                        break;
                    case 1:
                    case 2:
                        // For an incoming ad of 300, this gives ad = 90 and aa = 180 - 30 = 150.
                        previousAd = this.ad;
                        this.ad = 90.0;
                        this.aa = 180.0 - (previousAd - 270.0);
                        break;
                }
                // On AILE_SUP, the arc is entered from tangentPoint2 and left toward
                // tangentPoint1.
                this.un_point(Niveau.AILE_SUP, this.edge, arcdata.tangentPoint2.X, this.y + this.sgn * -arcdata.tangentPoint2.Y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point(Niveau.AILE_SUP, this.edge, arcdata.center.X, this.y + this.sgn * -arcdata.center.Y, macro.r, this.ad, this.aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            else
            {
                this.un_point(Niveau.AILE_SUP, this.edge, macro.a - macro.b, this.y + this.sgn * -macro.e, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            // This call runs whether or not r is 0.
            this.un_point(Niveau.AILE_SUP, this.edge, arcdata.tangentPoint1.X, this.y + this.sgn * -arcdata.tangentPoint1.Y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            this.un_point(Niveau.AILE_SUP, 3 - this.edge, macro.a, this.y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);

            // AILE_INF retraces AILE_SUP backwards: first tangentPoint1, then the arc, then
            // tangentPoint2.
            this.un_point(Niveau.AILE_INF, this.edge, macro.a, this.y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            if (macro.r != 0.0)
            {
                this.un_point(Niveau.AILE_INF, this.edge, arcdata.tangentPoint1.X, this.y + this.sgn * -arcdata.tangentPoint1.Y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // For edges 0 and 3, continuing the example, ad = 30 from the first switch gives
                // ad = 270 and aa = 330.
                switch (this.edge)
                {
                    case 0:
                    case 3:
                        previousAd = this.ad;
                        this.ad = 270.0;
                        this.aa = 360.0 - previousAd;
                        break;
                    case 1:
                    case 2:
                        // For edges 1 and 2, aa = 150 from the first switch gives ad = 210 and aa
                        // = 270.
                        this.ad = 360.0 - this.aa;
                        this.aa = 270.0;
                        break;
                }
                this.un_point(Niveau.AILE_INF, this.edge, arcdata.center.X, this.y + this.sgn * -arcdata.center.Y, macro.r, this.ad, this.aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point(Niveau.AILE_INF, this.edge, arcdata.tangentPoint2.X, this.y + this.sgn * -arcdata.tangentPoint2.Y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            else
            {
                this.un_point(Niveau.AILE_INF, this.edge, macro.a - macro.b, this.y + this.sgn * -macro.e, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            // These last points mirror 194 to 196 in reverse, ending at -B with 3 - edge.
            this.un_point(Niveau.AILE_INF, this.edge, macro.a - macro.b - macro.c, this.y + this.sgn * -macro.e, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            this.un_point(Niveau.AILE_INF, this.edge, macro.d, this.y + this.sgn * -(Cam.Shape.B - macro.f), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            this.un_point(Niveau.AILE_INF, 3 - this.edge, 0.0, this.y + this.sgn * -Cam.Shape.B, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);

            // As in the circular notch, edges 0 and 3 flag ends 0 and 3, and any other edge flags
            // ends 1 and 2.
            if (this.edge == 0 || this.edge == 3)
            {
                this.bInteraction0 = true;
                this.bInteraction3 = true;
                return;
            }
            this.bInteraction1 = true;
            this.bInteraction2 = true;
        }
    }
}
