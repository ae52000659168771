/*
 * Emits the contour points of a two-sided cut through successive un_point calls, choosing the
 * geometry from categ, the parsed sstyp and the macro fields. It first folds edge and sets a1,
 * then emits paired points on the AILE_SUP and AILE_INF levels, or on (Niveau)1 and (Niveau)2,
 * from f, a, alpha and beta. Next it builds one side from f, g, i, s, l, o and h at the current y
 * and sgn. It then flips sgn, toggles y between 0 and Cam.Shape.H, mirrors edge to 3 - edge, and
 * builds the other side from a, b, d, r, e, n and c. The shared fields edge, y, sgn, a1 to a3, b1
 * to b3, xc, yc, ad and aa are left changed on return, and three categories end by setting a pair
 * of bInteraction flags.
 */
using System;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Macro;
using System.Windows.Forms;
using ValvoNia.Cad.Macro.Ini;

namespace ValvoNia.Cad.Cam.VMacroC
{
    internal partial class CMacro
    {
        /// <summary>
        /// Cam supplies Shape.A, Shape.B and Shape.H. A null Cam returns before any shared field
        /// changes, so edge, y and sgn stay as the caller left them. Every other path leaves y
        /// toggled, sgn flipped and edge mirrored, so a following call starts from that state.
        /// </summary>
        internal void DrawGroup1SubType1_2(CCam Cam)
        {
            if (object.ReferenceEquals(Cam, null))
                return;
            
            // Folds four edge values into two: 1 becomes 2 and 3 becomes 0. For an input in 0..3,
            // only 0 or 2 reach the steps below; other values pass through unchanged.
            if (edge == 1)
            {
                edge = 2;
            }

            if (edge == 3)
            {
                edge = 0;
            }
            
            // categ is compared against the string that Ini.MsgStx(3230) returns. The same
            // comparison recurs below, each time reading categ afresh.
            bool isTrue = categ == Ini.MsgStx(3230);
            
            if (isTrue)
            {
                // In the matched category a1 is half of Cam.Shape.B, so B = 200 gives 100. The
                // side-contour blocks overwrite it only when their three fields are all nonzero.
                a1 = Cam.Shape.B / 2;
            }
            else
            {
                // Flips the sign of alpha for every other category. The negation after the level
                // points reverses this, so the steps in between see the flipped value.
                macro.alpha = -1 * macro.alpha;
            
                // && binds tighter than ||, so this reads as (alpha > 0 and edge above 0 and below
                // 3) or (alpha < 0 and edge is 0 or 3). With a flipped alpha of 30 and edge 2, a1
                // becomes Shape.B. An alpha of exactly 0 always falls to a1 = 0.
                if (macro.alpha > 0 && edge > 0 && edge < 3 || macro.alpha < 0 && (edge == 0 || edge == 3))
                {
                    a1 = Cam.Shape.B;
                }
                else
                {
                    a1 = 0;
                }
            }

            // int.TryParse leaves num at 0 when sstyp does not parse, including null, so the
            // checks on num below see 0 and not a stale value. isTrue2 records whether parsing
            // worked and gates the num-based geometry.
            bool isTrue2 = int.TryParse(sstyp, out int num);
            
            // beta is replaced by the current alpha, already sign-flipped for non-matching
            // categories, when sstyp parses to 2 or the category matches; otherwise the caller's
            // beta is kept. On a parse failure num is 0, so only the category test can set this.
            bool flag4 = num == 2 || categ == Ini.MsgStx(3230);
            
            if (flag4)
            {
                macro.beta = macro.alpha;
            }
            
            bool isTrue3 = categ == Ini.MsgStx(3230);
            
            // In the matched category, each nonzero f or a yields two points on opposite edges,
            // edge and 3 - edge. They are placed at y plus or minus Shape.B/2 and shifted along x
            // by the tangent of the angle times a half-sum or half-difference of Shape.B and
            // Shape.A.
            if (isTrue3)
            {
                double num2 = 0;
                double num3 = 0;
                
                // With B = 200 and A = 10, num2 = 105 and num3 = 95. In every branch below num2 is
                // the arm for the -B/2 point and num3 the arm for the +B/2 point.
                num2 = (Cam.Shape.B / 2 + Cam.Shape.A / 2);
                num3 = (Cam.Shape.B / 2 - Cam.Shape.A / 2);
                
                // A zero f skips the AILE_SUP pair entirely.
                if (macro.f != 0)
                {
                    if (edge == 0 || edge == 3)
                    {
                        // The angle in degrees is converted to radians for Math.Tan. With f = 500,
                        // beta = 45 and the numbers above, edge 0 gets x = 605 at y - sgn*100, and
                        // edge 3 gets x = 405 at y + sgn*100.
                        un_point(Niveau.AILE_SUP, edge, macro.f + num2 * Math.Tan(macro.beta * Math.PI / 180), y + sgn * (-Cam.Shape.B / 2), 0, 0, 0, ContourChamfer.None);
                        un_point(Niveau.AILE_SUP, 3 - edge, macro.f - num3 * Math.Tan(macro.beta * Math.PI / 180), y + sgn * (Cam.Shape.B / 2), 0, 0, 0, ContourChamfer.None);
                    }
                    else
                    {
                        // For edge 1 or 2 the order swaps: the +B/2 point (num3 arm) goes on edge
                        // and the -B/2 point (num2 arm) on 3 - edge, with both tangent signs
                        // reversed.
                        un_point(Niveau.AILE_SUP, edge, macro.f + num3 * Math.Tan(macro.beta * Math.PI / 180), y + sgn * (Cam.Shape.B / 2), 0, 0, 0, ContourChamfer.None);
                        un_point(Niveau.AILE_SUP, 3 - edge, macro.f - num2 * Math.Tan(macro.beta * Math.PI / 180), y + sgn * (-Cam.Shape.B / 2), 0, 0, 0, ContourChamfer.None);
                    }
                }
                
                if (macro.a != 0)
                {
                    // The AILE_INF pair tests edge 1 or 2 first, the mirror of the AILE_SUP test,
                    // and uses alpha in place of beta. For a = 300, alpha = 45 and edge 2, this
                    // gives x = 195 at -B/2 on edge 2 and x = 395 at +B/2 on edge 1.
                    if (edge == 1 || edge == 2)
                    {
                        un_point(Niveau.AILE_INF, edge, macro.a - num2 * Math.Tan(macro.alpha * Math.PI / 180), y + sgn * (-Cam.Shape.B / 2), 0, 0, 0, ContourChamfer.None);
                        un_point(Niveau.AILE_INF, 3 - edge, macro.a + num3 * Math.Tan(macro.alpha * Math.PI / 180), y + sgn * (Cam.Shape.B / 2), 0, 0, 0, ContourChamfer.None);
                    }
                    else
                    {
                        un_point(Niveau.AILE_INF, edge, macro.a - num3 * Math.Tan(macro.alpha * Math.PI / 180), y + sgn * (Cam.Shape.B / 2), 0, 0, 0, ContourChamfer.None);
                        un_point(Niveau.AILE_INF, 3 - edge, macro.a + num2 * Math.Tan(macro.alpha * Math.PI / 180), y + sgn * (-Cam.Shape.B / 2), 0, 0, 0, ContourChamfer.None);
                    }
                }
            }
            else
            {
                // In other categories the points go to (Niveau)2 from f and beta and to (Niveau)1
                // from a and alpha. Their y comes from coin_haut and coin_bas rather than from
                // B/2, and one point of each pair is offset along x by Shape.B times the tangent
                // of the angle.
                if (macro.f != 0)
                {
                    if (macro.beta > 0)
                    {
                        if (edge == 0 || edge == 3)
                        {
                            // Inside this branch the inner test is already true, so the edge point
                            // takes coin_haut and the 3 - edge point takes coin_bas; in the edge 1
                            // or 2 branches the same test picks the reverse. With B = 200 and beta
                            // = 10 the tangent is about 0.1763, so the second point sits at about
                            // f + 35.3.
                            un_point((Niveau)2, edge, macro.f, (edge == 0 || edge == 3) ? coin_haut(Cam, Niveau.AILE_INF) : coin_bas(Cam, Niveau.AILE_INF));
                            un_point((Niveau)2, 3 - edge, macro.f + Cam.Shape.B * Math.Tan(macro.beta * Math.PI / 180), (edge == 0 || edge == 3) ? coin_bas(Cam, Niveau.AILE_INF) : coin_haut(Cam, Niveau.AILE_INF));
                        }
                        else
                        {
                            // For edge 1 or 2 the offset is subtracted and moves to the first
                            // point, which now takes coin_bas. The shifted end of the f pair
                            // therefore sits at the coin_bas corner in both branches.
                            un_point((Niveau)2, edge, macro.f - Cam.Shape.B * Math.Tan(macro.beta * Math.PI / 180), (edge == 0 || edge == 3) ? coin_haut(Cam, Niveau.AILE_INF) : coin_bas(Cam, Niveau.AILE_INF));
                            un_point((Niveau)2, 3 - edge, macro.f, (edge == 0 || edge == 3) ? coin_bas(Cam, Niveau.AILE_INF) : coin_haut(Cam, Niveau.AILE_INF));
                        }
                    }
                    else
                    {
                        // A beta of zero or below lands here and uses |beta|, so the shift runs in
                        // the opposite direction to the beta > 0 branch. A beta of 0 puts both
                        // points at x = f.
                        if (edge == 0 || edge == 3)
                        {
                            un_point((Niveau)2, edge, macro.f, (edge == 0 || edge == 3) ? coin_haut(Cam, Niveau.AILE_INF) : coin_bas(Cam, Niveau.AILE_INF));
                            un_point((Niveau)2, 3 - edge, macro.f - Cam.Shape.B * Math.Tan(Math.Abs(macro.beta) * Math.PI / 180), (edge == 0 || edge == 3) ? coin_bas(Cam, Niveau.AILE_INF) : coin_haut(Cam, Niveau.AILE_INF));
                        }
                        else
                        {
                            un_point((Niveau)2, edge, macro.f + Cam.Shape.B * Math.Tan(Math.Abs(macro.beta) * Math.PI / 180), (edge == 0 || edge == 3) ? coin_haut(Cam, Niveau.AILE_INF) : coin_bas(Cam, Niveau.AILE_INF));
                            un_point((Niveau)2, 3 - edge, macro.f, (edge == 0 || edge == 3) ? coin_bas(Cam, Niveau.AILE_INF) : coin_haut(Cam, Niveau.AILE_INF));
                        }
                    }
                }
                
                if (macro.a != 0)
                {
                    // Unlike the f pair, the shifted a point sits at the coin_haut end. For alpha
                    // > 0 on edge 0 or 3 the edge point is a + B*tan(alpha); on edge 1 or 2 the 3
                    // - edge point is a - B*tan(alpha). An alpha of zero or below uses |alpha|
                    // with the opposite shifts.
                    if (macro.alpha > 0)
                    {
                        if (edge == 0 || edge == 3)
                        {
                            un_point((Niveau)1, edge, macro.a + Cam.Shape.B * Math.Tan(macro.alpha * Math.PI / 180), (edge == 0 || edge == 3) ? coin_haut(Cam, Niveau.AILE_SUP) : coin_bas(Cam, Niveau.AILE_SUP));
                            un_point((Niveau)1, 3 - edge, macro.a, (edge == 0 || edge == 3) ? coin_bas(Cam, Niveau.AILE_SUP) : coin_haut(Cam, Niveau.AILE_SUP));
                        }
                        else
                        {
                            un_point((Niveau)1, edge, macro.a, (edge == 0 || edge == 3) ? coin_haut(Cam, Niveau.AILE_SUP) : coin_bas(Cam, Niveau.AILE_SUP));
                            un_point((Niveau)1, 3 - edge, macro.a - Cam.Shape.B * Math.Tan(macro.alpha * Math.PI / 180), (edge == 0 || edge == 3) ? coin_bas(Cam, Niveau.AILE_SUP) : coin_haut(Cam, Niveau.AILE_SUP));
                        }
                    }
                    else
                    {
                        if (edge == 0 || edge == 3)
                        {
                            un_point((Niveau)1, edge, macro.a - Cam.Shape.B * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180), (edge == 0 || edge == 3) ? coin_haut(Cam, Niveau.AILE_SUP) : coin_bas(Cam, Niveau.AILE_SUP));
                            un_point((Niveau)1, 3 - edge, macro.a, (edge == 0 || edge == 3) ? coin_bas(Cam, Niveau.AILE_SUP) : coin_haut(Cam, Niveau.AILE_SUP));
                        }
                        else
                        {
                            un_point((Niveau)1, edge, macro.a, (edge == 0 || edge == 3) ? coin_haut(Cam, Niveau.AILE_SUP) : coin_bas(Cam, Niveau.AILE_SUP));
                            un_point((Niveau)1, 3 - edge, macro.a + Cam.Shape.B * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180), (edge == 0 || edge == 3) ? coin_bas(Cam, Niveau.AILE_SUP) : coin_haut(Cam, Niveau.AILE_SUP));
                        }
                    }
                }
            }
            
            // Sets the edge used by the first side contour. After the earlier folding, for an
            // input in 0..3, matched categories end on 0 or 1 and other categories on 2 or 3.
            if (edge == 2 && categ == Ini.MsgStx(3230))
            {
                edge = 1;
            }
            
            if (edge == 0 && categ != Ini.MsgStx(3230))
            {
                edge = 3;
            }
            
            // Reverses the negation made before the level points for the same category. A beta
            // copied from the flipped alpha keeps the flipped sign.
            if (categ != Ini.MsgStx(3230))
            {
                macro.alpha = -1 * macro.alpha;
            }
            
            // The first side starts with a point at x = f on the current y, before any
            // side-contour geometry.
            un_point((Niveau)niv, edge, macro.f, y);
            
            // The side contour needs all three of f, g and i; if any is zero, only the starting
            // point is emitted on this side. a1 becomes the unsigned slope angle, in degrees,
            // between (0, i) and (f, g): f = 100, g = 50, i = 150 gives atan2(100, 100) = 45.
            if (macro.f != 0 && macro.g != 0 && macro.i != 0)
            {
                a1 = Math.Abs(Math.Atan2(macro.i - macro.g, macro.f)) * 180 / Math.PI;
                a2 = CCam.modulo360(Angle_2_Points(0.0, macro.i, macro.f, macro.g));
                // a3 is 270 minus the normalized a2, folded once by 360 when its magnitude exceeds
                // 180. For example, a2 = 45 gives 225, which folds to -135; a2 = 315 gives -45,
                // which is kept; an a3 of exactly 180 is not folded.
                a3 = 270 - a2;
                
                if (Math.Abs(a3) > 180)
                {
                    if (a3 < 0)
                    {
                        a3 += 360;
                    }
                    else
                    {
                        a3 -= 360;
                    }
                }
                
                // Only a parsed sstyp of 1 uses the a3-based construction; every other case takes
                // b1 = s with (xc, yc) placed under (f, g).
                if (isTrue2)
                {
                    if (num == 1)
                    {
                        // b1 equals |s / tan(a3/2)|. (xc, yc) lies from (f, g) along direction a2
                        // + a3/2, at distance sqrt(s² + b1²), the hypotenuse of legs s and b1.
                        // With s = 10 and a3 = -90, tan(-45) = -1, so b1 = 10 and the distance is
                        // about 14.14.
                        b1 = Math.Sqrt(macro.s * macro.s / Math.Pow(Math.Tan(a3 / 2 * Math.PI / 180), 2));
                        xc = macro.f + Math.Cos((a2 + a3 / 2) * Math.PI / 180) * Math.Sqrt(macro.s * macro.s + b1 * b1);
                        yc = macro.g + Math.Sin((a2 + a3 / 2) * Math.PI / 180) * Math.Sqrt(macro.s * macro.s + b1 * b1);
                    }
                    else
                    {
                        // A parsed sstyp other than 1 uses s directly as b1 and places (xc, yc)
                        // straight below (f, g) by s.
                        b1 = macro.s;
                        xc = macro.f;
                        yc = macro.g - macro.s;
                    }
                }
                else
                {
                    // An unparsed sstyp takes the same values as a parsed one other than 1.
                    b1 = macro.s;
                    xc = macro.f;
                    yc = macro.g - macro.s;
                }
                
                // (b2, b3) is (f, g) moved b1 along direction a2. It is the point emitted after
                // the s-dependent point when s is nonzero.
                b2 = macro.f + Math.Cos(a2 * Math.PI / 180) * b1;
                b3 = macro.g + Math.Sin(a2 * Math.PI / 180) * b1;

                // Emits x = f at the y of (xc, yc), mirrored by sgn about y, before deciding on
                // the s-dependent point.
                un_point((Niveau)niv, edge, macro.f, y + sgn * yc);

                // An s of zero skips both this point and the (b2, b3) point, so the path goes
                // straight to the l, o or h step.
                if (macro.s != 0)
                {
                    if (isTrue2)
                    {
                        if (num == 1)
                        {
                            // ad and aa depend on edge and a1; for edge 0 with a1 = 45 this gives
                            // 315 and 0. An edge outside 0..3 matches no case and keeps the ad and
                            // aa set earlier.
                            switch (edge)
                            {
                                case 0:
                                    ad = 270 + a1;
                                    aa = 0;

                                    break;
                                case 1:
                                    ad = 180;
                                    aa = 270 - a1;

                                    break;
                                case 2:
                                    ad = 90 + a1;
                                    aa = 180;

                                    break;
                                case 3:
                                    ad = 0;
                                    aa = 90 - a1;

                                    break;
                            }

                            // The num == 1 point is given at (xc, yc) with s, while the other
                            // paths below pass (f, g) itself with s.
                            un_point((Niveau)niv, edge, xc, y + sgn * yc, macro.s, ad, aa, ContourChamfer.None);
                        }
                        else
                        {
                            // This edge table is shared with an unparsed sstyp. For example, edge
                            // 1 with a1 = 45 gives ad = 90 and aa = 315.
                            switch (edge)
                            {
                                case 0:
                                    ad = 180 + a1;
                                    aa = 90;

                                    break;
                                case 1:
                                    ad = 90;
                                    aa = 360 - a1;

                                    break;
                                case 2:
                                    ad = 0 + a1;
                                    aa = 270;

                                    break;
                                case 3:
                                    ad = 270;
                                    aa = 180 - a1;

                                    break;
                            }

                            un_point((Niveau)niv, edge, macro.f, y + sgn * macro.g, macro.s, ad, aa, ContourChamfer.None);
                        }
                    }
                    else
                    {
                        // Same table as the parsed non-1 case just above.
                        switch (edge)
                        {
                            case 0:
                                ad = 180 + a1;
                                aa = 90;

                                break;
                            case 1:
                                ad = 90;
                                aa = 360 - a1;

                                break;
                            case 2:
                                ad = 0 + a1;
                                aa = 270;

                                break;
                            case 3:
                                ad = 270;
                                aa = 180 - a1;

                                break;
                        }

                        un_point((Niveau)niv, edge, macro.f, y + sgn * macro.g, macro.s, ad, aa, ContourChamfer.None);
                    }

                    // Closes the s step at (b2, b3), with its y mirrored by sgn like the other
                    // points.
                    un_point((Niveau)niv, edge, b2, y + sgn * b3);
                }
                
                // A nonzero l takes precedence over o. The path goes to x = l on the line y = i -
                // x*tan(a1), then to (0, i + h). With i = 150, l = 20 and a1 = 45, the first point
                // is at y offset 130.
                if (macro.l != 0)
                {
                    un_point((Niveau)niv, edge, macro.l, y + sgn * (macro.i - macro.l * Math.Tan(a1 * Math.PI / 180)));
                    un_point((Niveau)niv, edge, 0, y + sgn * (macro.i + macro.h));
                }
                else
                {
                    // With l zero and o nonzero, three points follow: (o, i), then (o, i + o)
                    // carrying o with ad and aa, then (0, i + o). With both zero, the path goes
                    // directly to (0, i + h).
                    if (macro.o != 0)
                    {
                        if (isTrue2)
                        {
                            // For num == 1, an extra point at (xc, yc) carrying s is emitted with
                            // these ad and aa values before the three o points. The other two
                            // paths only set ad and aa for the o point.
                            if (num == 1)
                            {
                                switch (edge)
                                {
                                    case 0:
                                        ad = 90;
                                        aa = 180;

                                        break;
                                    case 1:
                                        ad = 0;
                                        aa = 90;

                                        break;
                                    case 2:
                                        ad = 270;
                                        aa = 0;

                                        break;
                                    case 3:
                                        ad = 180;
                                        aa = 270;

                                        break;
                                }

                                un_point((Niveau)niv, edge, xc, y + sgn * yc, macro.s, ad, aa, ContourChamfer.None);
                            }
                            else
                            {
                                switch (edge)
                                {
                                    case 0:
                                        ad = 180;
                                        aa = 270;

                                        break;
                                    case 1:
                                        ad = 270;
                                        aa = 0;

                                        break;
                                    case 2:
                                        ad = 0;
                                        aa = 90;

                                        break;
                                    case 3:
                                        ad = 90;
                                        aa = 180;

                                        break;
                                }
                            }
                        }
                        else
                        {
                            switch (edge)
                            {
                                case 0:
                                    ad = 180;
                                    aa = 270;

                                    break;
                                case 1:
                                    ad = 270;
                                    aa = 0;

                                    break;
                                case 2:
                                    ad = 0;
                                    aa = 90;

                                    break;
                                case 3:
                                    ad = 90;
                                    aa = 180;

                                    break;
                            }
                        }

                        un_point((Niveau)niv, edge, macro.o, y + sgn * macro.i);
                        un_point((Niveau)niv, edge, macro.o, y + sgn * (macro.i + macro.o), macro.o, ad, aa);
                        un_point((Niveau)niv, edge, 0, y + sgn * (macro.i + macro.o));
                    }
                    else
                    {
                        un_point((Niveau)niv, edge, 0, y + sgn * (macro.i + macro.h));
                    }
                }
            }

            // Switches to the opposite side. sgn flips the direction of every y offset, and y
            // toggles between 0 and Shape.H; any nonzero y, not only H, resets to 0. edge becomes
            // its mirror, so 1 becomes 2.
            sgn *= -1;
            
            if (y == 0.0)
            {
                y = Cam.Shape.H;
            }
            else
            {
                y = 0;
            }
            
            edge = 3 - edge;
            // The second side repeats the first with a, b, d, r, e, n and c in the roles of f, g,
            // i, s, l, o and h, and reuses the same num and isTrue2.
            un_point((Niveau)niv, edge, macro.a, y);
            
            // All three of a, b and d must be nonzero for the second side's geometry. a1, a2 and
            // a3 are recomputed here and replace the first side's values.
            if (macro.a != 0 && macro.b != 0 && macro.d != 0)
            {
                a1 = Math.Abs(Math.Atan2(macro.d - macro.b, macro.a)) * 180 / Math.PI;
                a2 = CCam.modulo360(Angle_2_Points(0.0, macro.d, macro.a, macro.b));
                a3 = 270 - a2;
                
                bool flag = Math.Abs(a3) > 180;

                if (flag)
                {
                    if (a3 < 0)
                    {
                        a3 += 360;
                    }
                    else
                    {
                        a3 -= 360;
                    }
                }
                
                if (isTrue2)
                {
                    if (num == 1)
                    {
                        // Uses the same half-angle construction as the first side, with r in place
                        // of s: r = 10 and a3 = -60 give tan(-30) ≈ -0.577 and b1 ≈ 17.32.
                        b1 = Math.Sqrt(macro.r * macro.r / Math.Pow(Math.Tan(a3 / 2 * Math.PI / 180), 2));
                        xc = macro.a + Math.Cos((a2 + a3 / 2) * Math.PI / 180) * Math.Sqrt(macro.r * macro.r + b1 * b1);
                        yc = macro.b + Math.Sin((a2 + a3 / 2) * Math.PI / 180) * Math.Sqrt(macro.r * macro.r + b1 * b1);
                    }
                    else
                    {
                        b1 = macro.r;
                        xc = macro.a;
                        yc = macro.b - macro.r;
                    }
                }
                else
                {
                    b1 = macro.r;
                    xc = macro.a;
                    yc = macro.b - macro.r;
                }
                
                b2 = macro.a + Math.Cos(a2 * Math.PI / 180) * b1;
                b3 = macro.b + Math.Sin(a2 * Math.PI / 180) * b1;

                un_point((Niveau)niv, edge, macro.a, y + sgn * yc);

                // An r of zero skips the r-dependent point and (b2, b3).
                if (macro.r != 0)
                {
                    if (isTrue2)
                    {
                        // On this num == 1 path, the arc point is emitted about (xc, yc), as on
                        // the first face. The tangent end at 572 follows.
                        if (num == 1)
                        {
                            switch (edge)
                            {
                                case 0:
                                    ad = 270 + a1;
                                    aa = 0;

                                    break;
                                case 1:
                                    ad = 180;
                                    aa = 270 - a1;

                                    break;
                                case 2:
                                    ad = 90 + a1;
                                    aa = 180;

                                    break;
                                case 3:
                                    ad = 0;
                                    aa = 90 - a1;

                                    break;
                            }

                            un_point((Niveau)niv, edge, xc, y + sgn * yc, macro.r, ad, aa);
                        }
                        else
                        {
                            switch (edge)
                            {
                                case 0:
                                    ad = 180 + a1;
                                    aa = 90;

                                    break;
                                case 1:
                                    ad = 90;
                                    aa = 360 - a1;

                                    break;
                                case 2:
                                    ad = 0 + a1;
                                    aa = 270;

                                    break;
                                case 3:
                                    ad = 270;
                                    aa = 180 - a1;

                                    break;
                            }

                            // A parsed sstyp other than 1 passes (a, b) itself with r and the
                            // a1-based ad and aa from the table.
                            un_point((Niveau)niv, edge, macro.a, y + sgn * macro.b, macro.r, ad, aa);
                        }
                    }
                    else
                    {
                        switch (edge)
                        {
                            case 0:
                                ad = 180 + a1;
                                aa = 90;
                                
                                break;
                            case 1:
                                ad = 90;
                                aa = 360 - a1;
                                
                                break;
                            case 2:
                                ad = 0 + a1;
                                aa = 270;
                                
                                break;
                            case 3:
                                ad = 270;
                                aa = 180 - a1;
                                
                                break;
                        }

                        un_point((Niveau)niv, edge, macro.a, y + sgn * macro.b, macro.r, ad, aa);
                    }

                    un_point((Niveau)niv, edge, b2, y + sgn * b3);
                }
                
                // A nonzero e takes precedence over n, as l does on the first side. The path goes
                // to x = e on the line y = d - x*tan(a1), then to (0, d + c).
                if (macro.e != 0)
                {
                    un_point((Niveau)niv, edge, macro.e, y + sgn * (macro.d - macro.e * Math.Tan(a1 * Math.PI / 180)));
                    un_point((Niveau)niv, edge, 0, y + sgn * (macro.d + macro.c));
                }
                else
                {
                    // Here the num == 1 path only sets ad and aa and emits no extra point at (xc,
                    // yc). All three paths then emit (n, d), (n, d + n) carrying n with ad and aa,
                    // and (0, d + n).
                    if (macro.n != 0)
                    {
                        if (isTrue2)
                        {
                            if (num == 1)
                            {
                                switch (edge)
                                {
                                    case 0:
                                        ad = 90;
                                        aa = 180;

                                        break;
                                    case 1:
                                        ad = 0;
                                        aa = 90;

                                        break;
                                    case 2:
                                        ad = 270;
                                        aa = 0;

                                        break;
                                    case 3:
                                        ad = 180;
                                        aa = 270;

                                        break;
                                }
                            }
                            else
                            {
                                switch (edge)
                                {
                                    case 0:
                                        ad = 180;
                                        aa = 270;

                                        break;
                                    case 1:
                                        ad = 270;
                                        aa = 0;

                                        break;
                                    case 2:
                                        ad = 0;
                                        aa = 90;

                                        break;
                                    case 3:
                                        ad = 90;
                                        aa = 180;

                                        break;
                                }
                            }
                        }
                        else
                        {
                            switch (edge)
                            {
                                case 0:
                                    ad = 180;
                                    aa = 270;

                                    break;
                                case 1:
                                    ad = 270;
                                    aa = 0;

                                    break;
                                case 2:
                                    ad = 0;
                                    aa = 90;

                                    break;
                                case 3:
                                    ad = 90;
                                    aa = 180;

                                    break;
                            }
                        }

                        // For example, n = 15 and d = 150 give (15, 150), then (15, 165) carrying
                        // 15, then (0, 165), each y mirrored by sgn from the toggled y.
                        un_point((Niveau)niv, edge, macro.n, y + sgn * macro.d);
                        un_point((Niveau)niv, edge, macro.n, y + sgn * (macro.d + macro.n), macro.n, ad, aa);
                        un_point((Niveau)niv, edge, 0, y + sgn * (macro.d + macro.n));
                    }
                    else
                    {
                        // With e and n both zero, the second side ends at (0, d + c).
                        un_point((Niveau)niv, edge, 0, y + sgn * (macro.d + macro.c));
                    }
                }
            }

            // Only categ values equal to the strings from Ini.MsgStx(3230), 3289 or 3287 go on to
            // set interaction flags; all others return with the flags untouched.
            if (!(categ == Ini.MsgStx(3230) || categ == Ini.MsgStx(3289) || categ == Ini.MsgStx(3287)))
            {
                return;
            }

            // Tests the mirrored edge of the second side: 0 or 3 sets bInteraction0 and
            // bInteraction3, and any other value sets bInteraction1 and bInteraction2. A
            // matched-3230 category whose first side ran on edge 1 mirrors to 2 here and sets
            // bInteraction1 and bInteraction2.
            bool flag5 = edge == 0 || edge == 3;
            
            if (flag5)
            {
                bInteraction3 = true;
                // bInteraction3 is set first, so copying it makes bInteraction0 true as well; the
                // other pair is chained the same way.
                bInteraction0 = bInteraction3;
            }
            else
            {
                bInteraction2 = true;
                bInteraction1 = bInteraction2;
            }
        }
    }
}
