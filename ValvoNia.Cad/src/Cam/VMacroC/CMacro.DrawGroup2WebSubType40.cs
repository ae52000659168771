/*
 * Emits the points of a cut outline through successive un_point calls, on the web level
 * (Niveau.AME) and on a flange level, for the current edge, in four variants. They share the
 * instance state edge (0 to 3), y, sgn and the macro parameters, and read Cam.Shape.A and B. The
 * flange point on the far side always goes to edge index 3 - edge, so edge 0 pairs with 3 and edge
 * 1 pairs with 2. Angles are in degrees and are converted to radians before each tangent. Variants
 * 40 and 41 store arc angles in ad and aa before the arc point that reads them, and variants 40
 * and 43 set the bInteraction flag for the edge. Each method returns at once on a null Cam and
 * then changes no state.
 */
using System;
using System.Windows.Forms;
using devDept.Eyeshot.Entities;

namespace ValvoNia.Cad.Cam.VMacroC
{
    internal partial class CMacro
    {
        internal void DrawGroup2WebSubType40(ValvoNia.Cad.Cam.CCam Cam)
        {
            if (Cam == null) { return; }
            // q03 is the flange-width offset for the bevel angle beta. Example: with B = 200 and
            // beta = 10, tan(10°) ≈ 0.1763, so q03 ≈ 35.27.
            double q03 = Cam.Shape.B * Math.Tan(Math.Abs(macro.beta) * Math.PI/180);
            double q50_ = 0.0;
            int j4 = 0;
            double h = 0.0, g = 0.0;
            // When alpha is zero, j4, h and g all stay 0, and that zero is what gets cast to
            // ContourChamfer below. Edges 0 and 1 use chamfer kind 2 with the angle in g. Edges 2
            // and 3 use kind 1 with the angle in h.
            if (macro.alpha != 0)
            {
                if (edge < 2)
                {
                    j4 = 2;
                    h = 0.0;
                    g = Math.Abs(macro.alpha);
                }
                else
                {
                    j4 = 1;
                    h = Math.Abs(macro.alpha);
                    g = 0.0;
                }
            }
            // && binds tighter than ||, so each test reads as (edge A and one beta sign) or (edge
            // B and the other sign). The branch decides which flange end, at -B/2 or +B/2, takes
            // the q03 offset. If edge is outside 0 to 3, no branch runs, no flange points are
            // emitted and q50_ stays 0.
            if ((edge == 0) && macro.beta >= 0 || edge == 1 && macro.beta < 0)
            {
                un_point(Niveau.AILE_SUP, edge, q03, -Cam.Shape.B / 2, 0, 0, 0, (ValvoNia.Cad.Cam.Blocs.ContourChamfer)j4, h, g, 0, 0);
                un_point(Niveau.AILE_SUP, 3 - edge, 0, Cam.Shape.B / 2, 0, 0, 0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
                // Web offset measured from the flange end across to the web face at A/2. Example:
                // B = 200, A = 10 and beta = 10 give 95 × 0.1763 ≈ 16.75, while the + A/2 form in
                // the other branches gives 105 × 0.1763 ≈ 18.51.
                q50_ = (Cam.Shape.B / 2 - Cam.Shape.A / 2) * Math.Tan(Math.Abs(macro.beta) * Math.PI / 180);
            }
            else if (edge == 1 && macro.beta >= 0 || (edge == 0 && macro.beta < 0))
            {
                un_point(Niveau.AILE_SUP, edge, 0, -Cam.Shape.B / 2, 0, 0, 0, (ValvoNia.Cad.Cam.Blocs.ContourChamfer)j4, h, g, 0, 0);
                un_point(Niveau.AILE_SUP, 3 - edge, q03, Cam.Shape.B / 2, 0, 0, 0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
                q50_ = (Cam.Shape.B / 2 + Cam.Shape.A / 2) * Math.Tan(Math.Abs(macro.beta) * Math.PI / 180);
            }
            else if (edge == 2 && macro.beta >= 0 || edge == 3 && macro.beta < 0)
            {
                // On the lower flange the chamfer goes to the second point (edge 3 - edge) instead
                // of the first.
                un_point(Niveau.AILE_INF, edge, q03, -Cam.Shape.B / 2, 0, 0, 0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
                un_point(Niveau.AILE_INF, 3 - edge, 0, Cam.Shape.B / 2, 0, 0, 0, (ValvoNia.Cad.Cam.Blocs.ContourChamfer)j4, h, g, 0, 0);
                q50_ = (Cam.Shape.B / 2 - Cam.Shape.A / 2) * Math.Tan(Math.Abs(macro.beta) * Math.PI / 180);
            }
            else if (edge == 3 && macro.beta >= 0 || edge == 2 && macro.beta < 0)
            {
                un_point(Niveau.AILE_INF, edge, 0, -Cam.Shape.B / 2, 0, 0, 0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
                un_point(Niveau.AILE_INF, 3 - edge, q03, Cam.Shape.B / 2, 0, 0, 0, (ValvoNia.Cad.Cam.Blocs.ContourChamfer)j4, h, g, 0, 0);
                q50_ = (Cam.Shape.B / 2 + Cam.Shape.A / 2) * Math.Tan(Math.Abs(macro.beta) * Math.PI / 180);
            }
            // First web point, shifted by the beta offset so the web outline meets the flange cut.
            un_point(Niveau.AME, edge, q50_, y, 0, 0, 0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
            // ad and aa span the 90° quadrant of the edge, with edge 3 running from 270 back to 0.
            // They must be set before the arc point below, which passes them. Any other edge value
            // leaves ad, aa and the flags unchanged.
            switch (edge)
            {
                case 0:
                    this.ad = 0.0;
                    this.aa = 90.0;
                    bInteraction0 = true;
                    break;
                case 1:
                    this.ad = 90.0;
                    this.aa = 180.0;
                    bInteraction1 = true;
                    break;
                case 2:
                    this.ad = 180.0;
                    this.aa = 270.0;
                    bInteraction2 = true;
                    break;
                case 3:
                    this.ad = 270.0;
                    this.aa = 0.0;
                    bInteraction3 = true;
                    break;
            }
            // With a radius, three points trace the arc: a straight point at depth a - r, the arc
            // point carrying r with ad and aa, and the end point pushed out by r. Without one, two
            // points cut a corner of depth g and width f. The alpha term tilts the depth. Example:
            // a = 50, r = 10 and alpha = 5 give 40 × 0.0875 ≈ 3.50.
            if (macro.r > 0)
            {
                un_point(Niveau.AME, edge, q50_ + (macro.a - macro.r) * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180), y + sgn * (macro.a - macro.r), 0, 0, 0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
                un_point(Niveau.AME, edge, q50_ + (macro.a - macro.r) * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180), y + sgn * macro.a, macro.r, this.ad, this.aa, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
                un_point(Niveau.AME, edge, q50_ + macro.r + (macro.a - macro.r) * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180), y + sgn * macro.a, 0, 0, 0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
            }
            else
            {
                this.un_point(Niveau.AME, edge, q50_ + (macro.a - macro.g) * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180), y + sgn * (macro.a - macro.g), 0, 0, 0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
                this.un_point(Niveau.AME, edge, q50_ + (macro.a - macro.g) * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180) + macro.f, y + sgn * macro.a, 0, 0, 0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
            }
            // Closes the web outline back at offset 0 at the full depth a.
            this.un_point(Niveau.AME, edge, 0, y + sgn * macro.a, 0, 0, 0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
        }
        internal void DrawGroup2WebSubType41(ValvoNia.Cad.Cam.CCam Cam)
        {
            if (Cam == null) { return; }
            // Same quadrant angles as variant 40, but no bInteraction flag is set here.
            switch (edge)
            {
                case 0:
                    ad = 0.0;
                    aa = 90.0;
                    break;
                case 1:
                    ad = 90.0;
                    aa = 180.0;
                    break;
                case 2:
                    ad = 180.0;
                    aa = 270.0;
                    break;
                case 3:
                    ad = 270.0;
                    aa = 0.0;
                    break;
            }
            // Unlike variant 40, the web outline starts at offset 0 with no beta shift.
            un_point(Niveau.AME, edge, 0, y, 0, 0, 0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
            if (macro.r > 0)
            {
                un_point(Niveau.AME, edge, (macro.a - macro.r) * Math.Tan(Math.Abs(macro.alpha) * Math.PI/180), y + sgn * (macro.a - macro.r), 0, 0, 0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
                un_point(Niveau.AME, edge, (macro.a - macro.r) * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180), y + sgn * macro.a, macro.r, ad, aa, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
                un_point(Niveau.AME, edge, macro.r + (macro.a - macro.r) * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180), y + sgn * macro.a, 0, 0, 0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
            }
            else
            {
                un_point(Niveau.AME, edge, (macro.a - macro.g) * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180), y + sgn * (macro.a - macro.g), 0, 0, 0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
                un_point(Niveau.AME, edge, (macro.a - macro.g) * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180) + macro.f, y + sgn * macro.a, 0, 0, 0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
            }
            un_point(Niveau.AME, edge, 0, y + sgn * macro.a, 0, 0, 0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
            double p93_;
            double j4_;
            int t84_;
            // Zero alpha here explicitly gives chamfer kind 0 with both angles 0. Otherwise edges
            // 0 and 1 use kind 2 with the angle in j4_, and edges 2 and 3 use kind 1 with the
            // angle in p93_.
            if (macro.alpha != 0)
            {
                if (edge < 2)
                {
                    t84_ = 2;
                    p93_ = 0;
                    j4_ = Math.Abs(macro.alpha);
                }
                else
                {
                    t84_ = 1;
                    p93_ = Math.Abs(macro.alpha);
                    j4_ = 0;
                }
            }
            else
            {
                t84_ = 0;
                p93_ = 0;
                j4_ = 0;
            }
            // j6_ is cast to Niveau: 1 for edges 0 and 1, 2 for every other edge.
            int j6_ = 2;
            if ((edge == 0) || edge == 1)
            {
                j6_ = 1;
            }
            // Flange points run from -B/2 with offset d, then inset by e, then inset by c from
            // +B/2, and end on the far edge with offset b.
            un_point((Niveau)j6_, edge, macro.d, -Cam.Shape.B / 2, 0, 0, 0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
            // The chamfer sits on the inner point nearest -B/2 for level 1 and on the one nearest
            // +B/2 for level 2.
            if (j6_ == 1)
            {
                un_point((Niveau)j6_, edge, 0, -Cam.Shape.B / 2 + macro.e, 0, 0, 0, (ValvoNia.Cad.Cam.Blocs.ContourChamfer)t84_, p93_, j4_, 0, 0);
                un_point((Niveau)j6_, edge, 0, Cam.Shape.B / 2 - macro.c, 0, 0, 0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
            }
            else
            {
                un_point((Niveau)j6_, edge, 0, -Cam.Shape.B / 2 + macro.e, 0, 0, 0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
                un_point((Niveau)j6_, edge, 0, Cam.Shape.B / 2 - macro.c, 0, 0, 0, (ValvoNia.Cad.Cam.Blocs.ContourChamfer)t84_, p93_, j4_, 0, 0);
            }
            un_point((Niveau)j6_, 3 - edge, macro.b, Cam.Shape.B / 2, 0, 0, 0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
        }
        internal void DrawGroup2WebSubType42(ValvoNia.Cad.Cam.CCam Cam)
        {
            if (Cam == null) { return; }
            // Two web points give a single slanted line from a × tan(|alpha|) at y to offset 0 at
            // depth a. Example: a = 50 and alpha = 5 give ≈ 4.37.
            un_point(Niveau.AME, edge, macro.a * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180), y, 0, 0, 0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
            un_point(Niveau.AME, edge, 0, y + sgn * macro.a, 0, 0, 0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
            int j6_ = 2;
            int j4_ = 0;
            // Any nonzero alpha selects chamfer kind 1 for both levels. The signed macro.alpha,
            // not its absolute value, is passed as the first chamfer angle.
            if (Math.Abs(macro.alpha) > 0)
            {
                j4_ = 1;
            }
            if (edge == 0 || edge == 1)
            {
                j6_ = 1;
            }
            un_point((Niveau)j6_, edge, macro.d, -Cam.Shape.B / 2, 0, 0, 0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
            if (j6_ == 1)
            {
                un_point((Niveau)j6_, edge, 0, -Cam.Shape.B / 2 + macro.e, 0, 0, 0, (ValvoNia.Cad.Cam.Blocs.ContourChamfer)j4_, macro.alpha, 0, 0, 0);
                un_point((Niveau)j6_, edge, 0, Cam.Shape.B / 2 - macro.c, 0, 0, 0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
            }
            else
            {
                un_point((Niveau)j6_, edge, 0, -Cam.Shape.B / 2 + macro.e, 0, 0, 0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
                un_point((Niveau)j6_, edge, 0, Cam.Shape.B / 2 - macro.c, 0, 0, 0, (ValvoNia.Cad.Cam.Blocs.ContourChamfer)j4_, macro.alpha, 0, 0, 0);
            }
            un_point((Niveau)j6_, 3 - edge, macro.b, Cam.Shape.B / 2, 0, 0, 0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
        }
        internal void DrawGroup2WebSubType43(ValvoNia.Cad.Cam.CCam Cam)
        {
            if (Cam == null) { return; }
            double q50_ = 0.0;
            if (this.macro.f < this.macro.g)
            {
                // Both branches evaluate the same straight line through the flange points (-B/2 +
                // e, g) and (B/2 - c, f) at position +A/2. The branch only picks the end to
                // measure from, so the Abs factor keeps the right sign. Example: B = 200, A = 10,
                // c = e = 10, f = 20 and g = 40 give 20 × 85 / 180 + 20 ≈ 29.44, the same as 40 -
                // 20 × 95 / 180. If B equals c + e, the divisor is zero and the double division
                // gives infinity or NaN.
                q50_ = System.Math.Abs(this.macro.g - this.macro.f) * (Cam.Shape.B / 2 - Cam.Shape.A / 2 - macro.c) / (Cam.Shape.B - macro.c - macro.e) + macro.f;
            }
            else
            {
                q50_ = System.Math.Abs(this.macro.g - this.macro.f) * (Cam.Shape.A / 2 + Cam.Shape.B / 2 - macro.e) / (Cam.Shape.B - macro.c - macro.e) + macro.g;
            }
            // The web cut is a rectangle-like step: down to depth a at offset q50_, then back to
            // offset 0.
            un_point(Niveau.AME, edge, q50_, y, 0, 0, 0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
            un_point(Niveau.AME, edge, q50_, y + sgn * macro.a, 0, 0, 0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
            un_point(Niveau.AME, edge, 0, y + sgn * macro.a, 0, 0, 0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
            int j6_ = 2;
            if (edge == 0 || edge == 1)
            {
                j6_ = 1;
            }
            un_point((Niveau)j6_, edge, macro.d, -Cam.Shape.B / 2, 0, 0, 0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
            // Unlike variants 41 and 42, the inner flange points carry offsets g and f and no
            // chamfer, giving the sloped line that q50_ was taken from.
            un_point((Niveau)j6_, edge, macro.g, -Cam.Shape.B / 2 + macro.e, 0, 0, 0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
            un_point((Niveau)j6_, edge, macro.f, Cam.Shape.B / 2 - macro.c, 0, 0, 0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
            un_point((Niveau)j6_, 3 - edge, macro.b, Cam.Shape.B / 2, 0, 0, 0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
            // The flag is set only after all points are emitted. Edge values outside 0 to 3 set no
            // flag.
            switch (edge)
            {
                case 0:
                    bInteraction0 = true;
                    break;
                case 1:
                    bInteraction1 = true;
                    break;
                case 2:
                    bInteraction2 = true;
                    break;
                case 3:
                    bInteraction3 = true;
                    break;
            }
        }
    }
}
