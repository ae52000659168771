/*
 * Emits the contour of macro type 65 as a sequence of un_point calls on the upper flange, lower
 * flange and web levels, for the current edge and its partner edge 3 - edge. The nominal variant
 * (type 0) and the vertical variant (any other type) place the same flange coordinates, but with
 * the flange levels and the edge indices exchanged. The vertical web walk uses the nominal heights
 * mirrored, with each height y replaced by Cam.Shape.H - y. Both variants first raise a pair of
 * interaction flags, then turn the degree angles macro.alpha and macro.beta into horizontal
 * offsets from the section sizes A, B and E, and emit the points in a fixed order. The instance's
 * edge, y, sgn and macro values are read, and the angle fields ad and aa are overwritten.
 */
using System;
using System.Runtime.CompilerServices;

using ValvoNia.Cad.Cam.Blocs;

namespace ValvoNia.Cad.Cam.VMacroC
{
    /// <summary>
    /// Type de la macro 65
    /// </summary>
    /// <remarks>Basée sur les calques de type AME-AILE</remarks>
    partial class CMacro
    {
        /// <summary>
        /// Only type 0 draws the nominal contour; every other value, negative ones included, takes
        /// the vertical branch. Edges 0 and 3 share one geometry and edges 1 and 2 the other. The
        /// partner index 3 - edge always stays inside the same group (0↔3, 1↔2).
        /// </summary>
        void DrawGroup1SubType65(CCam Cam, int type)
        {
            switch (type)
            {
                // Nominal
                case 0:
                    {
                        // Edge 0 raises flags 0 and 3, and every other edge raises flags 1 and 2.
                        // Edge 3 therefore gets different flags from edge 0, even though it shares
                        // edge 0's geometry below.
                        if (edge == 0)
                        {
                            var withBlock = this;
                            // The chained assignment stores true in bInteraction0 and copies that
                            // true into bInteraction3; withBlock is just another reference to this
                            // instance.
                            bInteraction3 = withBlock.bInteraction0 = true;
                        }
                        else
                        {
                            var withBlock1 = this;
                            bInteraction2 = withBlock1.bInteraction1 = true;
                        }

                        // ea is the horizontal shift of half the flange width across the tilt. It
                        // is never negative because the absolute angle is used. Example: B = 80
                        // and alpha = -10° give 40 × tan 10° ≈ 40 × 0.1763 ≈ 7.05.
                        double ea = Cam.Shape.B / 2d * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180);
                        // Every branch below sets ec to ±A/2·tan|alpha|. In effect it equals
                        // A/2·tan(alpha) on edges 0 and 3 and -A/2·tan(alpha) on edges 1 and 2.
                        // With A = 100 and alpha = 10°, that is ≈ 8.82 on edge 0 and ≈ -8.82 on
                        // edge 1.
                        double ec = 0;
                        // --

                        if (edge == 0 || edge == 3)
                        {
                            // On both levels the flange points span the width from -B/2 to +B/2,
                            // and the lower flange points are offset by macro.b. The first point
                            // of each level carries the chamfer: Type2 with beta in the later
                            // angle slot for the upper flange, and Type1 with beta in the earlier
                            // slot for the lower flange.
                            if (macro.alpha >= 0)
                            {
                                ec = Cam.Shape.A / 2d * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180);
                                // CONTOURN_CAM_SUP_ANT_FLASQUE
                                un_point(Niveau.AILE_SUP, edge, Cam.Shape.B * Math.Tan(macro.alpha * Math.PI / 180), -Cam.Shape.B / 2d, 0, 0, 0, ContourChamfer.Type2, 0, macro.beta, 0, 0);
                                // Example with B = 80 and alpha = 10°: the previous point is at x
                                // ≈ 14.1, y = -40, and this partner point is at x = 0, y = +40, so
                                // the cut runs about 14.1 across the width.
                                un_point(Niveau.AILE_SUP, 3 - edge, 0, Cam.Shape.B / 2d, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                                un_point(Niveau.AILE_INF, edge, macro.b, Cam.Shape.B / 2d, 0, 0, 0, ContourChamfer.Type1, macro.beta, 0, 0, 0);
                                // The lower flange repeats the same slant offset by macro.b. On
                                // both levels the point at y = -B/2 is the one moved by
                                // B·tan|alpha|, but on this level that point goes to the partner
                                // edge.
                                un_point(Niveau.AILE_INF, 3 - edge, macro.b + Cam.Shape.B * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180), -Cam.Shape.B / 2d, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                            }

                            else
                            {
                                // With a negative alpha, the extra B·tan|alpha| moves to the +B/2
                                // side on both flanges and ec becomes negative.
                                ec = -Cam.Shape.A / 2d * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180);
                                // CONTOURN_CAMBRE_FLASQUE_ANT
                                // CONTOURN_CORNIERE_FLASQUE_ANT
                                // CONTOURN_CORNIERE_FLASQUE_POST
                                // CONTOURN_CAMBRE_FLASQUE_POST
                                un_point(Niveau.AILE_SUP, edge, 0, -Cam.Shape.B / 2d, 0, 0, 0, ContourChamfer.Type2, 0, macro.beta, 0, 0);
                                un_point(Niveau.AILE_SUP, 3 - edge, Cam.Shape.B * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180), Cam.Shape.B / 2d, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                                un_point(Niveau.AILE_INF, edge, macro.b + Cam.Shape.B * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180), Cam.Shape.B / 2d, 0, 0, 0, ContourChamfer.Type1, macro.beta, 0, 0, 0);
                                un_point(Niveau.AILE_INF, 3 - edge, macro.b, -Cam.Shape.B / 2d, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                            }

                            // Both web points start from ea - ec, at heights y and y + sgn·E. The
                            // second point moves by E·tan|beta| in the direction of beta's sign,
                            // so its x is ea - ec + E·tan(beta). Example: E = 10 and beta = -15°
                            // give a shift of about -2.68.
                            if (macro.beta >= 0)
                            {
                                // CONTOURN_AME_MAX 
                                un_point(Niveau.AME, edge, ea - ec, y, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                                // CONTOURN_AME_MAX 
                                un_point(Niveau.AME, edge, ea - ec + Cam.Shape.E * Math.Tan(Math.Abs(macro.beta) * Math.PI / 180), y + sgn * Cam.Shape.E, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                            }

                            else
                            {
                                // CONTOURN_AME_MAX 
                                un_point(Niveau.AME, edge, ea - ec, y, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                                // CONTOURN_AME_MAX 
                                un_point(Niveau.AME, edge, ea - ec - Cam.Shape.E * Math.Tan(Math.Abs(macro.beta) * Math.PI / 180), y + sgn * Cam.Shape.E, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                            }
                        }
                        else
                        {
                            // Edges 1 and 2 use the mirrored rule. Here a non-negative alpha puts
                            // the B·tan|alpha| shift on the +B/2 side and makes ec negative, which
                            // is what edges 0 and 3 do for a negative alpha.
                            if (macro.alpha >= 0)
                            {
                                ec = -Cam.Shape.A / 2d * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180);
                                // CONTOURN_CORNIERE_FLASQUE_POST
                                // CONTOURN_CAMBRE_FLASQUE_POST
                                // CONTOURN_CAMBRE_FLASQUE_ANT
                                // CONTOURN_CORNIERE_FLASQUE_ANT
                                un_point(Niveau.AILE_SUP, edge, 0, -Cam.Shape.B / 2d, 0, 0, 0, ContourChamfer.Type2, 0, macro.beta, 0, 0);
                                un_point(Niveau.AILE_SUP, 3 - edge, Cam.Shape.B * Math.Tan(macro.alpha * Math.PI / 180), Cam.Shape.B / 2d, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                                un_point(Niveau.AILE_INF, edge, macro.b + Cam.Shape.B * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180), Cam.Shape.B / 2d, 0, 0, 0, ContourChamfer.Type1, macro.beta, 0, 0, 0);
                                un_point(Niveau.AILE_INF, 3 - edge, macro.b, -Cam.Shape.B / 2d, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                            }
                            else
                            {
                                // A negative alpha on edges 1 and 2 moves the shift back to the
                                // -B/2 side and makes ec positive.
                                ec = Cam.Shape.A / 2d * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180);
                                // CONTOURN_CORNIERE_FLASQUE_POST
                                un_point(Niveau.AILE_SUP, edge, Cam.Shape.B * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180), -Cam.Shape.B / 2d, 0, 0, 0, ContourChamfer.Type2, 0, macro.beta, 0, 0);
                                // CONTOURN_CORNIERE_FLASQUE_ANT
                                un_point(Niveau.AILE_SUP, 3 - edge, 0, Cam.Shape.B / 2d, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                                // CONTOURN_CAMBRE_FLASQUE_ANT
                                un_point(Niveau.AILE_INF, edge, macro.b, Cam.Shape.B / 2d, 0, 0, 0, ContourChamfer.Type1, macro.beta, 0, 0, 0);
                                // CONTOURN_CAMBRE_FLASQUE_POST
                                un_point(Niveau.AILE_INF, 3 - edge, macro.b + Cam.Shape.B * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180), -Cam.Shape.B / 2d, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                            }

                            // The beta test is inverted compared with edges 0 and 3, so the second
                            // point moves by -E·tan(beta). With E = 10, a beta of -15° moves it by
                            // about +2.68.
                            if (macro.beta < 0)
                            {
                                // CONTOURN_AME_MAX 
                                un_point(Niveau.AME, edge, ea - ec, y, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                                // CONTOURN_AME_MAX 
                                un_point(Niveau.AME, edge, ea - ec + Cam.Shape.E * Math.Tan(Math.Abs(macro.beta) * Math.PI / 180), y + sgn * Cam.Shape.E, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                            }

                            else
                            {
                                // CONTOURN_AME_MAX 
                                un_point(Niveau.AME, edge, ea - ec, y, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                                // CONTOURN_AME_MAX 
                                un_point(Niveau.AME, edge, ea - ec - Cam.Shape.E * Math.Tan(Math.Abs(macro.beta) * Math.PI / 180), y + sgn * Cam.Shape.E, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                            }
                        }

                        // --
                        // Géométrie pour calcul des coordonnées
                        double eb = ea + macro.d;
                        // eb (ea + macro.d) and ee (ea + macro.a) are web abscissas measured from
                        // ea alone. Unlike the first web points, they leave out ec.
                        double ee = ea + macro.a;
                        double ef = 0;
                        double eg = 0;

                        // Each edge group gets two angle pairs that each span a quarter turn:
                        // ad/aa go with the macro.s rounding and ef/eg with the macro.r rounding.
                        // If edge is outside 0 to 3, no case matches, so ef and eg stay 0 and ad
                        // and aa keep their earlier values.
                        switch (edge)
                        {
                            case 0:
                            case 3:
                                {
                                    // Edges 0 and 3: the s corner pair runs 270 to 0 and the r
                                    // corner pair runs 0 to 90.
                                    ad = 270;
                                    aa = 0;
                                    ef = 0;
                                    eg = 90;
                                    break;
                                }

                            case 1:
                            case 2:
                                {
                                    // Edges 1 and 2: the s pair becomes 180 to 270 and the r pair
                                    // becomes 90 to 180.
                                    ad = 180;
                                    aa = 270;
                                    ef = 90;
                                    eg = 180;
                                    break;
                                }
                        }

                        // CONTOURN_CAME_TOTAL
                        // CONTOURN_AME_MIN 
                        un_point(Niveau.AME, edge, eb, Cam.Shape.E, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                        // Any non-zero s, negative included, replaces the corner (eb, e) with
                        // three points: (eb, e - s), then (eb - s, e - s) carrying radius s with
                        // ad and aa, then (eb - s, e). The middle point lies s away from both of
                        // its neighbours. Example: eb = 57, e = 40 and s = 5 give (57, 35), (52,
                        // 35) and (52, 40).
                        if (macro.s != 0)
                        {
                            // CONTOURN_AME_MIN 
                            un_point(Niveau.AME, edge, eb, macro.e - macro.s, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                            // CONTOURN_AME_MIN 
                            un_point(Niveau.AME, edge, eb - macro.s, macro.e - macro.s, macro.s, ad, aa, ContourChamfer.None, 0, 0, 0, 0);
                            // CONTOURN_AME_MIN 
                            un_point(Niveau.AME, edge, eb - macro.s, macro.e, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                        }
                        else
                        {
                            // CONTOURN_AME_MIN 
                            un_point(Niveau.AME, edge, eb, macro.e, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                        }

                        // CONTOURN_AME_MIN 
                        un_point(Niveau.AME, edge, ea, macro.e, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                        // CONTOURN_AME_MAX 
                        un_point(Niveau.AME, edge, ea, Cam.Shape.H - macro.c, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                        // The corner (ee, H - c) is rounded upward the same way: (ee - r, H - c),
                        // then (ee - r, H - c + r) with ef and eg, then (ee, H - c + r). Because
                        // the test is r >= 0, r = 0 still takes this branch and emits three
                        // coincident points with radius 0. Only a negative r gives the single
                        // corner point.
                        if (macro.r >= 0)
                        {
                            // CONTOURN_AME_MAX 
                            un_point(Niveau.AME, edge, ee - macro.r, Cam.Shape.H - macro.c, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                            // CONTOURN_AME_MAX 
                            un_point(Niveau.AME, edge, ee - macro.r, Cam.Shape.H - macro.c + macro.r, macro.r, ef, eg, ContourChamfer.None, 0, 0, 0, 0);
                            // CONTOURN_AME_MAX 
                            un_point(Niveau.AME, edge, ee, Cam.Shape.H - macro.c + macro.r, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                        }
                        else
                        {
                            // CONTOURN_AME_MAX 
                            un_point(Niveau.AME, edge, ee, Cam.Shape.H - macro.c, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                        }

                        // CONTOURN_AME_MAX 
                        un_point(Niveau.AME, edge, ee, Cam.Shape.H - Cam.Shape.E, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);

                        // --
                        if (edge == 0 || edge == 3)
                        {
                            // The top profile base is macro.b + B/2·tan|alpha| ∓ A/2·tan(alpha),
                            // which equals b + ea - ec in both edge groups. Example: b = 200, B =
                            // 80, A = 100 and alpha = 10° give 200 + 7.05 - 8.82 ≈ 198.23 on edge
                            // 0. Either the point at H - E or the one at H gets a further shift of
                            // E·tan|beta|. The sign of beta decides which point, and on edges 1
                            // and 2 that choice is swapped.
                            if (macro.beta >= 0)
                            {
                                // CONTOURN_SUP_PROF_ANT
                                un_point(Niveau.AME, edge, macro.b + Cam.Shape.B / 2d * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180) - Cam.Shape.A / 2d * Math.Tan(macro.alpha * Math.PI / 180), Cam.Shape.H - Cam.Shape.E, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                                // CONTOURN_SUP_PROF_POST
                                un_point(Niveau.AME, 3 - edge, macro.b + Cam.Shape.B / 2d * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180) - Cam.Shape.A / 2d * Math.Tan(macro.alpha * Math.PI / 180) + Cam.Shape.E * Math.Tan(Math.Abs(macro.beta) * Math.PI / 180), Cam.Shape.H, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                            }

                            else
                            {
                                // CONTOURN_SUP_PROF_ANT
                                un_point(Niveau.AME, edge, macro.b + Cam.Shape.B / 2d * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180) - Cam.Shape.A / 2d * Math.Tan(macro.alpha * Math.PI / 180) + Cam.Shape.E * Math.Tan(Math.Abs(macro.beta) * Math.PI / 180), Cam.Shape.H - Cam.Shape.E, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                                // CONTOURN_SUP_PROF_POST
                                un_point(Niveau.AME, 3 - edge, macro.b + Cam.Shape.B / 2d * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180) - Cam.Shape.A / 2d * Math.Tan(macro.alpha * Math.PI / 180), Cam.Shape.H, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                            }
                        }
                        else if (macro.beta < 0)
                        {
                            // CONTOURN_SUP_PROF_POST
                            un_point(Niveau.AME, edge, macro.b + Cam.Shape.B / 2d * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180) + Cam.Shape.A / 2d * Math.Tan(macro.alpha * Math.PI / 180), Cam.Shape.H - Cam.Shape.E, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                            // CONTOURN_SUP_PROF_ANT
                            un_point(Niveau.AME, 3 - edge, macro.b + Cam.Shape.B / 2d * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180) + Cam.Shape.A / 2d * Math.Tan(macro.alpha * Math.PI / 180) + Cam.Shape.E * Math.Tan(Math.Abs(macro.beta) * Math.PI / 180), Cam.Shape.H, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                        }

                        else
                        {
                            // CONTOURN_SUP_PROF_POST
                            un_point(Niveau.AME, edge, macro.b + Cam.Shape.B / 2d * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180) + Cam.Shape.A / 2d * Math.Tan(macro.alpha * Math.PI / 180) + Cam.Shape.E * Math.Tan(Math.Abs(macro.beta) * Math.PI / 180), Cam.Shape.H - Cam.Shape.E, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                            // CONTOURN_SUP_PROF_ANT
                            un_point(Niveau.AME, 3 - edge, macro.b + Cam.Shape.B / 2d * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180) + Cam.Shape.A / 2d * Math.Tan(macro.alpha * Math.PI / 180), Cam.Shape.H, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                        }
                        // In the nominal branch every web point up to the top profile stays on
                        // edge. Only the point at height H goes to 3 - edge.
                        break;
                    }
                // Vertical
                default:
                    {
                        // This is the same flag rule as the nominal branch: edge 0 raises flags 0
                        // and 3, and any other edge raises flags 1 and 2.
                        if (edge == 0)
                        {
                            var withBlock2 = this;
                            bInteraction3 = withBlock2.bInteraction0 = true;
                        }
                        else
                        {
                            var withBlock3 = this;
                            bInteraction2 = withBlock3.bInteraction1 = true;
                        }

                        // CONTOURN_CORNIERE_FLASQUE_ANT/POST
                        // CONTOURN_CAMBRE_FLASQUE_ANT
                        // CONTOURN_CAMBRE_FLASQUE_POST
                        // CONTOURN_CAM_SUP_ANT_FLASQUE/POST
                        if (edge == 0 || edge == 3)
                        {
                            // The vertical flanges reuse the nominal coordinates with AILE_SUP and
                            // AILE_INF exchanged and edge swapped with 3 - edge. Type1 still goes
                            // with AILE_INF and Type2 with AILE_SUP, and the chamfered point is
                            // emitted first on each level. Here a non-negative alpha puts the
                            // B·tan|alpha| shift on the -B/2 side.
                            if (macro.alpha >= 0)
                            {
                                // CONTOURN_CORNIERE_FLASQUE_ANT/POST
                                // CONTOURN_CAMBRE_FLASQUE_ANT
                                // CONTOURN_CAMBRE_FLASQUE_POST
                                // CONTOURN_CAM_SUP_ANT_FLASQUE/POST
                                un_point(Niveau.AILE_INF, 3 - edge, Cam.Shape.B * Math.Tan(macro.alpha * Math.PI / 180), -Cam.Shape.B / 2d, 0, 0, 0, ContourChamfer.Type1, macro.beta, 0, 0, 0);
                                // CONTOURN_CAMBRE_FLASQUE_POST
                                un_point(Niveau.AILE_INF, edge, 0, Cam.Shape.B / 2d, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                                // CONTOURN_CAM_SUP_ANT_FLASQUE/POST
                                un_point(Niveau.AILE_SUP, 3 - edge, macro.b, Cam.Shape.B / 2d, 0, 0, 0, ContourChamfer.Type2, 0, macro.beta, 0, 0);
                                un_point(Niveau.AILE_SUP, edge, macro.b + Cam.Shape.B * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180), -Cam.Shape.B / 2d, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                            }

                            else
                            {
                                // CONTOURN_CORNIERE_FLASQUE_ANT/POST
                                // CONTOURN_CAMBRE_FLASQUE_ANT
                                // CONTOURN_CAMBRE_FLASQUE_POST
                                // CONTOURN_CAM_SUP_ANT_FLASQUE/POST
                                un_point(Niveau.AILE_INF, 3 - edge, 0, -Cam.Shape.B / 2d, 0, 0, 0, ContourChamfer.Type1, macro.beta, 0, 0, 0);
                                // CONTOURN_CAMBRE_FLASQUE_POST
                                un_point(Niveau.AILE_INF, edge, Cam.Shape.B * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180), Cam.Shape.B / 2d, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                                // CONTOURN_CAM_SUP_ANT_FLASQUE/POST
                                un_point(Niveau.AILE_SUP, 3 - edge, macro.b + Cam.Shape.B * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180), Cam.Shape.B / 2d, 0, 0, 0, ContourChamfer.Type2, 0, macro.beta, 0, 0);
                                // A negative alpha moves the shift to the +B/2 side on both
                                // flanges.
                                un_point(Niveau.AILE_SUP, edge, macro.b, -Cam.Shape.B / 2d, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                            }
                        }

                        else if (macro.alpha >= 0)
                        {
                            // CONTOURN_CORNIERE_FLASQUE_ANT/POST
                            un_point(Niveau.AILE_INF, 3 - edge, 0, -Cam.Shape.B / 2d, 0, 0, 0, ContourChamfer.Type1, macro.beta, 0, 0, 0);
                            // CONTOURN_CAMBRE_FLASQUE_ANT
                            // CONTOURN_CAMBRE_FLASQUE_POST
                            un_point(Niveau.AILE_INF, edge, Cam.Shape.B * Math.Tan(macro.alpha * Math.PI / 180), Cam.Shape.B / 2d, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                            // CONTOURN_CAM_SUP_ANT_FLASQUE/POST
                            un_point(Niveau.AILE_SUP, 3 - edge, macro.b + Cam.Shape.B * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180), Cam.Shape.B / 2d, 0, 0, 0, ContourChamfer.Type2, 0, macro.beta, 0, 0);
                            // CONTOURN_CAM_SUP_ANT_FLASQUE/POST
                            un_point(Niveau.AILE_SUP, edge, macro.b, -Cam.Shape.B / 2d, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                        }

                        else
                        {
                            // CONTOURN_CORNIERE_FLASQUE_ANT/POST
                            un_point(Niveau.AILE_INF, 3 - edge, Cam.Shape.B * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180), -Cam.Shape.B / 2d, 0, 0, 0, ContourChamfer.Type1, macro.beta, 0, 0, 0);
                            // CONTOURN_CAMBRE_FLASQUE_ANT
                            // CONTOURN_CAMBRE_FLASQUE_POST
                            un_point(Niveau.AILE_INF, edge, 0, Cam.Shape.B / 2d, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                            // CONTOURN_CAM_SUP_ANT_FLASQUE/POST
                            un_point(Niveau.AILE_SUP, 3 - edge, macro.b, Cam.Shape.B / 2d, 0, 0, 0, ContourChamfer.Type2, 0, macro.beta, 0, 0);
                            // On edges 1 and 2 the alpha rule is reversed: a non-negative alpha
                            // shifts the +B/2 side, and a negative alpha shifts the -B/2 side.
                            un_point(Niveau.AILE_SUP, edge, macro.b + Cam.Shape.B * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180), -Cam.Shape.B / 2d, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                        }

                        // --
                        // Géométrie pour calcul des coordonnées
                        double ea = Cam.Shape.B / 2d * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180);
                        // ea uses the same formula as in the nominal branch, and eb and ed play
                        // the roles of the nominal eb and ee.
                        double eb = ea + macro.d;
                        double ed = ea + macro.a;
                        double ve = 0;
                        double vf = 0;

                        // The angle pairs trade places compared with the nominal branch. The
                        // fields ad/aa now go with radius s, taking 0 to 90 on edges 0 and 3 and
                        // 90 to 180 on edges 1 and 2. ve/vf go with radius r, taking 270 to 0 and
                        // 180 to 270. For an edge outside 0 to 3, ve and vf stay 0 and ad and aa
                        // are left unchanged.
                        switch (edge)
                        {
                            case 0:
                            case 3:
                                {
                                    ve = 270;
                                    vf = 0;
                                    ad = 0;
                                    aa = 90;
                                    break;
                                }
                            case 1:
                            case 2:
                                {
                                    ve = 180;
                                    vf = 270;
                                    ad = 90;
                                    aa = 180;
                                    break;
                                }
                        }

                        // --
                        // AME
                        if (edge == 0 || edge == 3)
                        {
                            // CONTOURN_SUP_PROF_POST
                            un_point(Niveau.AME, 3 - edge, Cam.Shape.B / 2d * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180) - Cam.Shape.A / 2d * Math.Tan(macro.alpha * Math.PI / 180), Cam.Shape.H, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                            // CONTOURN_SUP_PROF_POST
                            un_point(Niveau.AME, 3 - edge, Cam.Shape.B / 2d * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180) - Cam.Shape.A / 2d * Math.Tan(macro.alpha * Math.PI / 180) + Cam.Shape.E * Math.Tan(-macro.beta * Math.PI / 180), Cam.Shape.H - Cam.Shape.E, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                        }

                        else
                        {
                            // CONTOURN_SUP_PROF_POST
                            un_point(Niveau.AME, 3 - edge, Cam.Shape.B / 2d * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180) + Cam.Shape.A / 2d * Math.Tan(macro.alpha * Math.PI / 180), Cam.Shape.H, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                            // CONTOURN_SUP_PROF_ANT
                            un_point(Niveau.AME, 3 - edge, Cam.Shape.B / 2d * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180) + Cam.Shape.A / 2d * Math.Tan(macro.alpha * Math.PI / 180) + Cam.Shape.E * Math.Tan(macro.beta * Math.PI / 180), Cam.Shape.H - Cam.Shape.E, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                        }

                        // CONTOURN_SUP_PROF_ANT
                        un_point(Niveau.AME, 3 - edge, eb, Cam.Shape.H - Cam.Shape.E, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                        // Before this, the web walk emits a top pair on 3 - edge at heights H and
                        // H - E, with base ea - ec and no macro.b. The second point of that pair
                        // is shifted by E·tan(-beta) on edges 0 and 3 and by E·tan(beta) on edges
                        // 1 and 2, using signed angles. The s rounding mirrors the nominal one:
                        // (eb, H - e + s), then the centre (eb - s, H - e + s), then (eb - s, H -
                        // e).
                        if (macro.s != 0)
                        {
                            // CONTOURN_AME_MIN 
                            un_point(Niveau.AME, 3 - edge, eb, Cam.Shape.H - macro.e + macro.s, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                            // CONTOURN_AME_MIN 
                            un_point(Niveau.AME, 3 - edge, eb - macro.s, Cam.Shape.H - macro.e + macro.s, macro.s, ad, aa, ContourChamfer.None, 0, 0, 0, 0);
                            // CONTOURN_AME_MIN 
                            un_point(Niveau.AME, 3 - edge, eb - macro.s, Cam.Shape.H - macro.e, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                        }
                        else
                        {
                            // CONTOURN_AME_MIN 
                            un_point(Niveau.AME, 3 - edge, eb, Cam.Shape.H - macro.e, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                        }

                        // CONTOURN_AME_MIN 
                        un_point(Niveau.AME, 3 - edge, ea, Cam.Shape.H - macro.e, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                        // CONTOURN_AME_MAX 
                        un_point(Niveau.AME, 3 - edge, ea, macro.c, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                        // The rounding goes downward because the heights are mirrored: (ed - r,
                        // c), then (ed - r, c - r) with ve and vf, then (ed, c - r). As in the
                        // nominal branch, r = 0 emits three coincident points. Example: ed = 57, c
                        // = 30 and r = 5 give (52, 30), (52, 25) and (57, 25).
                        if (macro.r >= 0)
                        {
                            // CONTOURN_AME_MAX 
                            un_point(Niveau.AME, 3 - edge, ed - macro.r, macro.c, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                            // CONTOURN_AME_MAX 
                            un_point(Niveau.AME, 3 - edge, ed - macro.r, macro.c - macro.r, macro.r, ve, vf, ContourChamfer.None, 0, 0, 0, 0);
                            // CONTOURN_AME_MAX 
                            un_point(Niveau.AME, 3 - edge, ed, macro.c - macro.r, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                        }
                        else
                        {
                            // CONTOURN_AME_MAX 
                            un_point(Niveau.AME, 3 - edge, ed, macro.c, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                        }
                        // CONTOURN_AME_MAX 
                        un_point(Niveau.AME, 3 - edge, ed, Cam.Shape.E, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);

                        // --
                        if (edge == 0 || edge == 3)
                        {
                            // CONTOURN_SUP_PROF_ANT
                            un_point(Niveau.AME, 3 - edge, macro.b + Cam.Shape.B / 2d * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180) - Cam.Shape.A / 2d * Math.Tan(macro.alpha * Math.PI / 180) + Cam.Shape.E * Math.Tan(macro.beta * Math.PI / 180), Cam.Shape.E, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                            // CONTOURN_CAME_TOTAL
                            un_point(Niveau.AME, edge, macro.b + Cam.Shape.B / 2d * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180) - Cam.Shape.A / 2d * Math.Tan(macro.alpha * Math.PI / 180), 0, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                        }

                        else
                        {
                            // CONTOURN_SUP_PROF_ANT
                            un_point(Niveau.AME, 3 - edge, macro.b + Cam.Shape.B / 2d * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180) + Cam.Shape.A / 2d * Math.Tan(macro.alpha * Math.PI / 180) + Cam.Shape.E * Math.Tan(-macro.beta * Math.PI / 180), Cam.Shape.E, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                            // CONTOURN_CAME_TOTAL
                            un_point(Niveau.AME, edge, macro.b + Cam.Shape.B / 2d * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180) + Cam.Shape.A / 2d * Math.Tan(macro.alpha * Math.PI / 180), 0, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                        }
                        // The walk ends with a point at height E on 3 - edge, shifted by
                        // E·tan(beta) on edges 0 and 3 or by E·tan(-beta) on edges 1 and 2. A
                        // closing point at height 0 follows, the only web point of this branch
                        // placed on edge itself. Both share the base macro.b + ea - ec.
                        break;
                    }
            }
        }
    }
}
