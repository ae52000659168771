/*
 * Builds contour points for two macro shapes on a section sized by Cam.Shape (B, A, H), by passing
 * a sequence of coordinates to un_point at the levels AILE_INF, AILE_SUP and AME or at niv. Each
 * method takes a type flag. Type 0 emits one layout, and any other value emits a mirrored layout
 * that swaps levels or ends and reverses the point order. Both read instance state of the partial
 * class (macro, edge, y, sgn, niv), so that state must describe the current macro before either is
 * called. Afterwards they write shared results: DrawGroup1SubType99 sets bInteraction flags and
 * DrawGroup1SubType126 sets face[1] and face[2] fields.
 */
using System;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Macro.Ini;

namespace ValvoNia.Cad.Cam.VMacroC
{
    partial class CMacro
    {
        /// <summary>
        /// Emits seven points on the two AILE levels, then four AME points. The AME x values come
        /// from extending straight lines through AILE points to the across-positions ±A/2. In each
        /// run the last point passes 3 - edge instead of edge, so with edge 0 or 1 it goes to 3 or
        /// 2.
        /// </summary>
        void DrawGroup1SubType99(ValvoNia.Cad.Cam.CCam Cam, int type)
        {
        // Type 0 puts the a–e points on AILE_INF and the f–i points on AILE_SUP, and builds the
        // AME run from y outward to y + sgn*H. Any other type swaps the two levels and runs AME in
        // reverse.
        if (type == 0)
        {
            // Across-positions are y plus sgn times an offset from the centre, so the sign of sgn
            // flips the whole profile about y; ±B/2 are the outermost offsets used.
            un_point(Niveau.AILE_INF, (int)edge, macro.c, y + sgn * (Cam.Shape.B / 2.0), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point(Niveau.AILE_INF, (int)edge, macro.c + macro.d, y + sgn * (Cam.Shape.B / 2.0 - macro.e), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point(Niveau.AILE_INF, (int)edge, 0.0, y + sgn * (-Cam.Shape.B / 2.0 + macro.b), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point(Niveau.AILE_INF, (3 - edge), macro.a, y + sgn * (-Cam.Shape.B / 2.0), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point(Niveau.AILE_SUP, (int)edge, macro.f, y + sgn * (-Cam.Shape.B / 2.0), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point(Niveau.AILE_SUP, edge, macro.h, y + sgn * (-Cam.Shape.B / 2.0 + macro.g), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point(Niveau.AILE_SUP, (3 - edge), macro.i, y + sgn * (Cam.Shape.B / 2.0), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // This local alpha is a slope angle in radians. It is separate from macro.alpha, which
            // is read below in degrees.
            double alpha;
            // Picks the AILE_SUP pair that sets the slope through h. When g < B/2 - A/2 it uses
            // the line from h at -B/2+g to i at +B/2 (run B - g); otherwise it uses the line from
            // h back to f at -B/2 (run g). Example: B = 100, A = 10, g = 20, h = 10, i = 26 gives
            // 20 < 45 and tan(alpha) = 16/80 = 0.2.
            if (macro.g < Cam.Shape.B / 2.0 - Cam.Shape.A / 2.0)
            {
                alpha = Math.Atan((macro.i - macro.h) / (Cam.Shape.B - macro.g));
            }
            else
            {
                alpha = Math.Atan((macro.f - macro.h) / (macro.g));
            }
            // Same test as above. The offset B/2 + A/2 - g moves from -B/2+g to +A/2, so the
            // numbers above give x = 10 + 35*0.2 = 17. In the other case the offset g - B/2 + A/2
            // steps from -B/2+g back to -A/2, toward f.
            if (macro.g < Cam.Shape.B / 2.0 - Cam.Shape.A / 2.0)
            {
                un_point(Niveau.AME, (int)edge, macro.h + ((Cam.Shape.B / 2.0 + Cam.Shape.A / 2.0 - macro.g) * Math.Tan(alpha)), y, 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // Same x as the point before, but placed j further along the AME run.
                un_point(Niveau.AME, (int)edge, macro.h + ((Cam.Shape.B / 2.0 + Cam.Shape.A / 2.0 - macro.g) * Math.Tan(alpha)), y + sgn * (macro.j), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            else
            {
                un_point(Niveau.AME, (int)edge, macro.h + ((macro.g - Cam.Shape.B / 2.0 + Cam.Shape.A / 2.0) * Math.Tan(alpha)), y, 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point(Niveau.AME, (int)edge, macro.h + ((macro.g - Cam.Shape.B / 2.0 + Cam.Shape.A / 2.0) * Math.Tan(alpha)), y + sgn * (macro.j), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
                // Picks the line for the other AME face. When b > B/2 + A/2, the point at x = 0,
                // -B/2+b lies beyond +A/2, so x is taken on the line from a at -B/2 to that point,
                // stepped back by b - B/2 - A/2. Example: B = 100, A = 10, b = 80, a = 16 gives
                // tan(beta) = 0.2, offset 25, x = 5, beta about 11.31 degrees.
                if (macro.b > Cam.Shape.B / 2.0 + Cam.Shape.A / 2.0)
                {
                    var beta = Math.Atan(macro.a / macro.b);
                    var beta2 = beta * 180.0 / Math.PI;
                    // The chamfer code follows the sign of the angle: 2 when positive, 1 when
                    // negative, 0 when exactly zero. It is cast to Blocs.ContourChamfer and passed
                    // together with the absolute angle in degrees, twice.
                    var relief = 0;
                    if (beta2 > 0) { relief = 2; }
                    else if (beta2 < 0) { relief = 1; }
                    // The point at j adds (H - j) * tan(macro.alpha converted from degrees) to x.
                    // The closing point at H, with 3 - edge, leaves that term out.
                    un_point(Niveau.AME, (int)edge, (macro.b - Cam.Shape.B / 2.0 - Cam.Shape.A / 2.0) * Math.Tan(beta) + (Cam.Shape.H - macro.j) * Math.Tan((double)macro.alpha * Math.PI / 180.0), y + sgn * (macro.j), 0.0, 0.0, 0.0, (Blocs.ContourChamfer)relief, Math.Abs(beta2), Math.Abs(beta2), 0.0, 0.0);
                    un_point(Niveau.AME, (3 - edge), (macro.b - Cam.Shape.B / 2.0 - Cam.Shape.A / 2.0) * Math.Tan(beta), y + sgn * (Cam.Shape.H), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                else
                {
                    // Otherwise the line runs from x = 0 at -B/2+b to x = c+d at B/2-e, a run of B
                    // - b - e. The offset B/2 + A/2 - b then carries it from -B/2+b up to +A/2.
                    var gamma = Math.Atan((macro.c + macro.d) / (Cam.Shape.B - macro.b - macro.e));
                    var gammad = gamma * 180.0 / Math.PI;
                    // Same sign-to-code rule as relief above: 2 positive, 1 negative, 0 zero.
                    var res = 0;
                    if (gammad > 0)
                    {
                        res = 2;
                    }
                    else if (gammad < 0)
                    {
                        res = 1;
                    }
                    un_point(Niveau.AME, (int)edge, (Cam.Shape.B / 2.0 + Cam.Shape.A / 2.0 - macro.b) * Math.Tan(gamma) + (Cam.Shape.H - macro.j) * Math.Tan((double)macro.alpha * Math.PI / 180.0), y + sgn * (macro.j), 0.0, 0.0, 0.0, (Blocs.ContourChamfer)res, System.Math.Abs(gammad), System.Math.Abs(gammad), 0.0, 0.0);
                    un_point(Niveau.AME, (3 - edge), (Cam.Shape.B / 2.0 + Cam.Shape.A / 2.0 - macro.b) * Math.Tan(gamma), y + sgn * (Cam.Shape.H), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            // Edge 0 sets bInteraction0 and bInteraction3; any other edge value sets bInteraction1
            // and bInteraction2. For edge 0 or 1 these are the same indices as edge and 3 - edge
            // used in the points.
            if (edge == 0)
            {
                bInteraction0 = (bInteraction3 = true);
            }
            else
            {
                bInteraction1 = (bInteraction2 = true);
            }
        }
        else
        {
            // Mirrored layout: the a–e points go to AILE_SUP and the f–i points to AILE_INF, each
            // run in reverse order from type 0. The 3 - edge points close the runs at c and at f.
            un_point(Niveau.AILE_SUP, (int)edge, macro.a, y + (double)sgn * (-Cam.Shape.B / 2.0), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point(Niveau.AILE_SUP, (int)edge, 0.0, y + (double)sgn * (-Cam.Shape.B / 2.0 + (double)macro.b), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point(Niveau.AILE_SUP, (int)edge, (double)macro.c + (double)macro.d, y + (double)sgn * (Cam.Shape.B / 2.0 - (double)macro.e), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point(Niveau.AILE_SUP, 3 - edge, (double)macro.c, y + (double)sgn * (Cam.Shape.B / 2.0), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point(Niveau.AILE_INF, (int)edge, (double)macro.i, y + (double)sgn * (Cam.Shape.B / 2.0), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point(Niveau.AILE_INF, (int)edge, (double)macro.h, y + (double)sgn * (-Cam.Shape.B / 2.0 + (double)macro.g), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point(Niveau.AILE_INF, 3 - edge, macro.f, y + sgn * (-Cam.Shape.B / 2.0), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // delta follows exactly the rule used for alpha in the type-0 branch, with the same
            // two cases and runs.
            double delta = 0.0;
            if ((double)macro.g < Cam.Shape.B / 2.0 - Cam.Shape.A / 2.0)
            {
                delta = Math.Atan((double)(macro.i - macro.h) / (Cam.Shape.B - (double)macro.g));
            }
            else
            {
                delta = Math.Atan((macro.f - macro.h) / (double)macro.g);
            }
            // Same beta/gamma choice as in type 0, but the AME run starts at y with no macro.alpha
            // term. The second point sits at H - j and carries (H - j) * tan(macro.alpha).
            if (macro.b > Cam.Shape.B / 2.0 + Cam.Shape.A / 2.0)
            {
                var beta = Math.Atan(macro.a / (double)macro.b);
                var beta2 = beta * 180.0 / Math.PI;
                var relief = 0;
                if (beta2 > 0) { relief = 2; }
                else if (beta2 < 0) { relief = 1; }
                un_point(Niveau.AME, (int)edge, (macro.b - Cam.Shape.B / 2.0 - Cam.Shape.A / 2.0) * Math.Tan(beta), y, 0.0, 0.0, 0.0, (Blocs.ContourChamfer)relief, Math.Abs(beta2), Math.Abs(beta2), 0.0, 0.0);
                un_point(Niveau.AME, (int)edge, (macro.b - Cam.Shape.B / 2.0 - Cam.Shape.A / 2.0) * Math.Tan(beta) + (Cam.Shape.H - macro.j) * Math.Tan((double)macro.alpha * Math.PI / 180.0), y + sgn * ((Cam.Shape.H) - macro.j), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            else
            {
                var gamma = Math.Atan((macro.c + macro.d) / (Cam.Shape.B - macro.b - macro.e));
                var gammad = gamma * 180.0 / Math.PI;
                var res = 0;
                if (gammad > 0)
                {
                    res = 2;
                }
                else if (gammad < 0)
                {
                    res = 1;
                }
                un_point(Niveau.AME, (int)edge, (Cam.Shape.B / 2.0 + Cam.Shape.A / 2.0 - macro.b) * Math.Tan(gamma), y, 0.0, 0.0, 0.0, (Blocs.ContourChamfer)res, System.Math.Abs(gammad), System.Math.Abs(gammad), 0.0, 0.0);
                un_point(Niveau.AME, (int)edge, (Cam.Shape.B / 2.0 + Cam.Shape.A / 2.0 - macro.b) * Math.Tan(gamma) + (Cam.Shape.H - macro.j) * Math.Tan((double)macro.alpha * Math.PI / 180.0), y + sgn * ((Cam.Shape.H) - macro.j), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
                // The points from the h line come last here, at H - j and then at H. The last one
                // uses 3 - edge and closes the AME run.
                if (macro.g < Cam.Shape.B / 2.0 - Cam.Shape.A / 2.0)
                {
                    un_point(Niveau.AME, (int)edge, macro.h + ((Cam.Shape.B / 2.0 + Cam.Shape.A / 2.0 - macro.g) * Math.Tan(delta)), y + sgn * ((Cam.Shape.H) - macro.j), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_point(Niveau.AME, (3 - edge), macro.h + ((Cam.Shape.B / 2.0 + Cam.Shape.A / 2.0 - macro.g) * Math.Tan(delta)), y + sgn * (Cam.Shape.H), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                else
                {
                    un_point(Niveau.AME, (int)edge, macro.h + ((macro.g - Cam.Shape.B / 2.0 + Cam.Shape.A / 2.0) * Math.Tan(delta)), y + sgn * ((Cam.Shape.H) - macro.j), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_point(Niveau.AME, (3 - edge), macro.h + ((macro.g - Cam.Shape.B / 2.0 + Cam.Shape.A / 2.0) * Math.Tan(delta)), y + sgn * (Cam.Shape.H), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                // Same flag rule as in type 0: edge 0 sets flags 0 and 3, any other edge sets 1
                // and 2.
                if (edge == 0)
                {
                    bInteraction0 = (bInteraction3 = true);
                }
                else
                {
                    bInteraction1 = (bInteraction2 = true);
                }
            }
        }
        /// <summary>
        /// Emits one or two three-point notches along a line tilted by θ = |macro.alpha| degrees.
        /// The base x is H * tan(θ). A point at distance s along the line sits at x - s*sinθ with
        /// across-offset s*cosθ, and the middle point adds b perpendicular to the line. The literal
        /// 3.141592653589793 is π, so each angle term converts degrees to radians.
        /// </summary>
        void DrawGroup1SubType126(ValvoNia.Cad.Cam.CCam Cam, int type)
        {
            // Type 0 measures from y toward y + sgn*H using edge. Any other type measures back
            // from y + sgn*H using 3 - edge.
            if (type == 0)
            {
                // The notch points are at s = a - b, then a with the b offset, then a + b.
                // Example: alpha = 0, a = 50, b = 5 gives (0, y + sgn*45), (5, y + sgn*50) and (0,
                // y + sgn*55).
                un_point((Niveau)niv, edge, Cam.Shape.H * Math.Tan(Math.Abs((double)this.macro.alpha) * 3.141592653589793 / 180.0), y, 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point((Niveau)niv, edge, Cam.Shape.H * Math.Tan(Math.Abs((double)this.macro.alpha) * 3.141592653589793 / 180.0) - ((double)this.macro.a - (double)this.macro.b) * Math.Sin(Math.Abs((double)this.macro.alpha) * 3.141592653589793 / 180.0), y + (double)(double)sgn * ((double)((double)this.macro.a - (double)this.macro.b) * Math.Cos(Math.Abs((double)this.macro.alpha) * 3.141592653589793 / 180.0)), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point((Niveau)niv, edge, Cam.Shape.H * Math.Tan(Math.Abs((double)this.macro.alpha) * 3.141592653589793 / 180.0) - (double)macro.a * Math.Sin(Math.Abs((double)this.macro.alpha) * 3.141592653589793 / 180.0) + (double)macro.b * Math.Cos(Math.Abs((double)this.macro.alpha) * 3.141592653589793 / 180.0), y + (double)sgn * ((double)this.macro.a * Math.Cos(Math.Abs((double)this.macro.alpha) * 3.141592653589793 / 180.0) + (double)macro.b * Math.Sin(Math.Abs((double)this.macro.alpha) * 3.141592653589793 / 180.0)), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point((Niveau)niv, edge, Cam.Shape.H * Math.Tan(Math.Abs((double)this.macro.alpha) * 3.141592653589793 / 180.0) - ((double)this.macro.a + (double)this.macro.b) * Math.Sin(Math.Abs((double)this.macro.alpha) * 3.141592653589793 / 180.0), y + (double)(double)sgn * ((double)((double)this.macro.a + (double)this.macro.b) * Math.Cos(Math.Abs((double)this.macro.alpha) * 3.141592653589793 / 180.0)), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // A second notch of the same shape, centred at a + c, is added only when c is
                // positive. A c of zero or less yields one notch.
                if ((double)this.macro.c > 0.0)
                {
                    un_point((Niveau)niv, edge, Cam.Shape.H * Math.Tan(Math.Abs((double)this.macro.alpha) * 3.141592653589793 / 180.0) - ((double)this.macro.a + (double)this.macro.c - (double)this.macro.b) * Math.Sin(Math.Abs((double)this.macro.alpha) * 3.141592653589793 / 180.0), y + (double)(double)sgn * ((double)((double)this.macro.a + (double)this.macro.c - (double)this.macro.b) * Math.Cos(Math.Abs((double)this.macro.alpha) * 3.141592653589793 / 180.0)), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_point((Niveau)niv, edge, Cam.Shape.H * Math.Tan(Math.Abs((double)this.macro.alpha) * 3.141592653589793 / 180.0) - ((double)this.macro.a + (double)this.macro.c) * Math.Sin(Math.Abs((double)this.macro.alpha) * 3.141592653589793 / 180.0) + (double)macro.b * Math.Cos(Math.Abs((double)this.macro.alpha) * 3.141592653589793 / 180.0), y + (double)sgn * ((double)((double)this.macro.a + (double)this.macro.c) * Math.Cos(Math.Abs((double)this.macro.alpha) * 3.141592653589793 / 180.0) + (double)macro.b * Math.Sin(Math.Abs((double)this.macro.alpha) * 3.141592653589793 / 180.0)), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_point((Niveau)niv, edge, Cam.Shape.H * Math.Tan(Math.Abs((double)this.macro.alpha) * 3.141592653589793 / 180.0) - ((double)this.macro.a + (double)this.macro.c + (double)this.macro.b) * Math.Sin(Math.Abs((double)this.macro.alpha) * 3.141592653589793 / 180.0), y + (double)sgn * ((double)((double)this.macro.a + (double)this.macro.c + (double)this.macro.b) * Math.Cos(Math.Abs((double)this.macro.alpha) * 3.141592653589793 / 180.0)), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                // Edge 0 or 1 writes the Deb fields of face[1] and face[2]; any other edge writes
                // the Fin fields. The stored angle is the signed macro.alpha, whereas the points
                // above use its absolute value.
                if (this.edge == 0 || this.edge == 1)
                {
                    this.face[1].usiDeb = 2;
                    this.face[1].v1Deb = (double)this.macro.alpha;
                    this.face[2].usiDeb = 1;
                    this.face[2].v0Deb = (double)this.macro.alpha;
                }
                else
                {
                    this.face[1].usiFin = 2;
                    this.face[1].v1Fin = (double)this.macro.alpha;
                    this.face[2].usiFin = 1;
                    this.face[2].v0Fin = (double)this.macro.alpha;
                }
            }
            else
            {
                // Starts at height H and subtracts the along-line offsets. The middle point's
                // b*sinθ is subtracted as well, while its b*cosθ is still added to x.
                un_point((Niveau)niv, 3 - edge, Cam.Shape.H * Math.Tan(Math.Abs((double)this.macro.alpha) * 3.141592653589793 / 180.0), y + (double)sgn * (Cam.Shape.H), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point((Niveau)niv, 3 - edge, Cam.Shape.H * Math.Tan(Math.Abs((double)this.macro.alpha) * 3.141592653589793 / 180.0) - ((double)this.macro.a - (double)this.macro.b) * Math.Sin(Math.Abs((double)this.macro.alpha) * 3.141592653589793 / 180.0), y + (double)sgn * (Cam.Shape.H - ((double)this.macro.a - (double)this.macro.b) * Math.Cos(Math.Abs((double)this.macro.alpha) * 3.141592653589793 / 180.0)), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point((Niveau)niv, 3 - edge, Cam.Shape.H * Math.Tan(Math.Abs((double)this.macro.alpha) * 3.141592653589793 / 180.0) - (double)this.macro.a * Math.Sin(Math.Abs((double)this.macro.alpha) * 3.141592653589793 / 180.0) + (double)macro.b * Math.Cos(Math.Abs((double)this.macro.alpha) * 3.141592653589793 / 180.0), y + (double)sgn * (Cam.Shape.H - (double)this.macro.a * Math.Cos(Math.Abs((double)this.macro.alpha) * 3.141592653589793 / 180.0) - (double)macro.b * Math.Sin(Math.Abs((double)this.macro.alpha) * 3.141592653589793 / 180.0)), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point((Niveau)niv, 3 - edge, Cam.Shape.H * Math.Tan(Math.Abs((double)this.macro.alpha) * 3.141592653589793 / 180.0) - ((double)this.macro.a + (double)this.macro.b) * Math.Sin(Math.Abs((double)this.macro.alpha) * 3.141592653589793 / 180.0), y + (double)sgn * (Cam.Shape.H - ((double)this.macro.a + (double)this.macro.b) * Math.Cos(Math.Abs((double)this.macro.alpha) * 3.141592653589793 / 180.0)), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                if ((double)this.macro.c > 0.0)
                {
                    un_point((Niveau)niv, 3 - edge, Cam.Shape.H * Math.Tan(Math.Abs((double)this.macro.alpha) * 3.141592653589793 / 180.0) - ((double)this.macro.a + (double)this.macro.c - (double)this.macro.b) * Math.Sin(Math.Abs((double)this.macro.alpha) * 3.141592653589793 / 180.0), y + (double)sgn * (Cam.Shape.H - ((double)this.macro.a + (double)this.macro.c - (double)this.macro.b) * Math.Cos(Math.Abs((double)this.macro.alpha) * 3.141592653589793 / 180.0)), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_point((Niveau)niv, 3 - edge, Cam.Shape.H * Math.Tan(Math.Abs((double)this.macro.alpha) * 3.141592653589793 / 180.0) - ((double)this.macro.a + (double)this.macro.c) * Math.Sin(Math.Abs((double)this.macro.alpha) * 3.141592653589793 / 180.0) + (double)macro.b * Math.Cos(Math.Abs((double)this.macro.alpha) * 3.141592653589793 / 180.0), y + (double)sgn * (Cam.Shape.H - ((double)this.macro.a + (double)this.macro.c) * Math.Cos(Math.Abs((double)this.macro.alpha) * 3.141592653589793 / 180.0) - (double)macro.b * Math.Sin(Math.Abs((double)this.macro.alpha) * 3.141592653589793 / 180.0)), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_point((Niveau)niv, 3 - edge, Cam.Shape.H * Math.Tan(Math.Abs((double)this.macro.alpha) * 3.141592653589793 / 180.0) - ((double)this.macro.a + (double)this.macro.c + (double)this.macro.b) * Math.Sin(Math.Abs((double)this.macro.alpha) * 3.141592653589793 / 180.0), y + (double)sgn * (Cam.Shape.H - ((double)this.macro.a + (double)this.macro.c + (double)this.macro.b) * Math.Cos(Math.Abs((double)this.macro.alpha) * 3.141592653589793 / 180.0)), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                // The face roles are swapped relative to type 0: face[2] gets code 2 with v1, and
                // face[1] gets code 1 with v0, again in Deb for edge 0 or 1 and in Fin otherwise.
                if (this.edge == 0 || this.edge == 1)
                {
                    this.face[2].usiDeb = 2;
                    this.face[2].v1Deb = (double)this.macro.alpha;
                    this.face[1].usiDeb = 1;
                    this.face[1].v0Deb = (double)this.macro.alpha;
                }
                else
                {
                    this.face[2].usiFin = 2;
                    this.face[2].v1Fin = (double)this.macro.alpha;
                    this.face[1].usiFin = 1;
                    this.face[1].v0Fin = (double)this.macro.alpha;
                }
            }
        }
    }
}
