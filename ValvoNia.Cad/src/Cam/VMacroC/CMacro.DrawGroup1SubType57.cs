/*
 * Turns the macro parameters and the Cam.Shape dimensions B, H and E into ordered runs of un_point
 * calls for the levels AILE_SUP, AILE_INF and AME, one method per subtype. Every method reads
 * shared instance state: the macro fields, edge, categ, y and sgn. The first two methods also
 * write the ad and aa fields, and the first sets bInteraction flags. Edge 3 - edge is the mirrored
 * edge (0↔3, 1↔2), so each level's run starts on one edge and ends on the opposite one. The calls
 * within each level are emitted in a fixed sequence, so reordering them changes the output.
 */
using System;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;

namespace ValvoNia.Cad.Cam.VMacroC
{
    internal partial class CMacro
    {
        #region subType 3 005.8
        /// <summary>
        /// Emits nothing unless the chord depth alpha computed below is positive and macro.r is
        /// non-negative; alpha is the sagitta of a circle of radius macro.r cut by a chord of width
        /// B (or 2·B for "Droit").
        /// </summary>
        internal void DrawGroup1SubType57(CCam Cam)
        {
            // r is the distance from the centre of a circle of radius macro.r to a chord of length
            // B. Example: macro.r = 10 and B = 12 give r = 8. If B/2 exceeds macro.r the result is
            // NaN, alpha becomes NaN, and the alpha > 0 test fails, so nothing is drawn.
            double r = Math.Sqrt(this.macro.r * this.macro.r - Cam.Shape.B * Cam.Shape.B / 4);

            if (this.categ == "Droit")
            {
                // For "Droit" the full B is used as the half-chord. With macro.r = 10, B = 6 gives
                // r = 8, but B = 12 gives NaN and the method exits without output.
                r = Math.Sqrt(Math.Pow(this.macro.r, 2) - Math.Pow(Cam.Shape.B, 2));
            }
            // The local alpha is a length and is distinct from macro.alpha, which is an angle in
            // degrees that is converted to radians at each Math.Tan call.
            var alpha = this.macro.r - r;
            // beta and gamma are opposite angles in degrees. With r = 8 and macro.r = 10,
            // acos(0.8) ≈ 36.87, so beta = -36.87 and gamma = 36.87.
            var beta = -Math.Acos(r / this.macro.r) * 180 / Math.PI;
            var gamma = -beta;

            if (alpha > 0 && this.macro.r >= 0)
            {
                // On edges 1 and 2 the angle pair is moved to the other side: beta -36.87 becomes
                // 143.13, and gamma becomes 360 - 143.13 = 216.87.
                if (edge > 0 && edge < 3)
                {
                    beta = 180 + beta;
                    gamma = 360 - beta;
                }

                // In the "Droit" case one end of the angle pair is fixed instead: beta is set to 0
                // on edges 0 and 3, and gamma is set to 180 on edges 1 and 2.
                if (this.categ == "Droit")
                {
                    if (edge == 0 || edge == 3)
                    {
                        beta = 0;
                    }
                    else
                    {
                        gamma = 180;
                    }

                    un_point(Niveau.AILE_SUP, edge, alpha, 0, 0, 0, 0, ContourChamfer.None);
                    un_point(Niveau.AILE_SUP, edge, (alpha - this.macro.r), 0, this.macro.r, beta, gamma, ContourChamfer.None);
                    // The opposite-edge point sits at -B, which matches the doubled chord width
                    // used for r in this branch.
                    un_point(Niveau.AILE_SUP, (3 - edge), 0, -Cam.Shape.B, 0, 0, 0, ContourChamfer.None);
                    // H·tan(macro.alpha) is the lateral shift across the full height. With H = 200
                    // and macro.alpha = 5°, tan ≈ 0.0875, so the shift is about 17.5.
                    un_point(Niveau.AILE_INF, edge, Cam.Shape.H * Math.Tan(this.macro.alpha * Math.PI / 180), -Cam.Shape.B, 0, 0, 0, ContourChamfer.None);
                    // The two calls differ only in the sign of the last angle argument: beta on
                    // edges 0 and 3, and -beta on edges 1 and 2.
                    if (edge == 0 || edge == 3)
                    {
                        un_point(Niveau.AILE_INF, edge, ((alpha + (Cam.Shape.H * Math.Tan(this.macro.alpha * Math.PI / 180))) - this.macro.r), 0, this.macro.r, -gamma, beta, ContourChamfer.None);
                    }
                    else
                    {
                        un_point(Niveau.AILE_INF, edge, ((alpha + (Cam.Shape.H * Math.Tan(this.macro.alpha * Math.PI / 180))) - this.macro.r), 0, this.macro.r, -gamma, -beta, ContourChamfer.None);
                    }
                    un_point(Niveau.AILE_INF, (3 - edge), (alpha + (Cam.Shape.H * Math.Tan(this.macro.alpha * Math.PI / 180))), 0, 0, 0, 0, ContourChamfer.None);
                }
                else
                {
                    // Negative angles are wrapped into 0–360. On edge 0, beta -36.87 becomes
                    // 323.13 and gamma stays 36.87; on edges 1 and 2 both are already positive.
                    if (beta < 0)
                    {
                        beta += 360;
                    }
                    if (gamma < 0)
                    {
                        gamma += 360;
                    }
                    un_point(Niveau.AILE_SUP, edge, (Cam.Shape.H * Math.Tan(this.macro.alpha * Math.PI / 180)), (-Cam.Shape.B / 2), 0, 0, 0, ContourChamfer.None);
                    un_point(Niveau.AILE_SUP, edge, ((alpha + (Cam.Shape.H * Math.Tan(this.macro.alpha * Math.PI / 180))) - this.macro.r), 0, this.macro.r, beta, gamma, ContourChamfer.None);
                    un_point(Niveau.AILE_SUP, (3 - edge), (Cam.Shape.H * Math.Tan(this.macro.alpha * Math.PI / 180)), (Cam.Shape.B / 2), 0, 0, 0, ContourChamfer.None);
                    un_point(Niveau.AILE_INF, edge, 0, (Cam.Shape.B / 2), 0, 0, 0, ContourChamfer.None);
                    // The AILE_INF point steps back by -r, while the AILE_SUP point adds the H·tan
                    // shift to alpha - macro.r.
                    un_point(Niveau.AILE_INF, edge, -r, 0, this.macro.r, beta, gamma, ContourChamfer.None);
                    un_point(Niveau.AILE_INF, (3 - edge), 0, (-Cam.Shape.B / 2), 0, 0, 0, ContourChamfer.None);
                }

                // The first AME point uses the same x, alpha + H·tan(macro.alpha), that ends the
                // AILE_INF run in the "Droit" branch.
                un_point(Niveau.AME, edge, (alpha + (Cam.Shape.H * Math.Tan(this.macro.alpha * Math.PI / 180))), (this.y + 0), 0, 0, 0, ContourChamfer.None);
                // The extra AME points are emitted only for a positive macro.s. The ad and aa
                // fields are set by switches that cover only edges 0 to 3, so any other edge value
                // keeps whatever ad and aa held before.
                if (this.macro.s > 0)
                {
                    un_point(Niveau.AME, edge, alpha, (this.y + (this.sgn * Cam.Shape.E)), 0, 0, 0, ContourChamfer.None);
                    un_point(Niveau.AME, edge, (alpha + this.macro.s), (this.y + (this.sgn * Cam.Shape.E)), 0, 0, 0, ContourChamfer.None);
                    if (this.categ == "Droit")
                    {
                        switch (edge)
                        {
                            case 0:
                            case 3:
                                {
                                    ad = 0;
                                    this.aa = 90 + this.macro.alpha;
                                    break;
                                }
                            case 1:
                            case 2:
                                {
                                    ad = 90 - this.macro.alpha;
                                    this.aa = 180;
                                    break;
                                }
                        }
                    }
                    else
                    {
                        switch (edge)
                        {
                            case 0:
                            case 3:
                                {
                                    ad = 270 - this.macro.alpha;
                                    this.aa = 0;
                                    break;
                                }

                            case 1:
                            case 2:
                                {
                                    ad = 180;
                                    this.aa = 270 + this.macro.alpha;
                                    break;
                                }
                        }
                    }
                    un_point(Niveau.AME, edge, alpha, (this.y + (this.sgn * Cam.Shape.E)), this.macro.s, ad, this.aa, ContourChamfer.None);
                    // The y value advances past E by macro.s·cos(macro.alpha). Example: s = 10 and
                    // alpha = 60° add 5.
                    un_point(Niveau.AME, edge, alpha, (this.y + (this.sgn * (Cam.Shape.E + (this.macro.s * Math.Cos(this.macro.alpha * Math.PI / 180))))), 0, 0, 0, ContourChamfer.None);
                    // This mirrors the previous point from the far side, at H - E minus the same
                    // s·cos amount.
                    un_point(Niveau.AME, edge, alpha, (this.y + (this.sgn * ((Cam.Shape.H - Cam.Shape.E) - (this.macro.s * Math.Cos(this.macro.alpha * Math.PI / 180))))), 0, 0, 0, ContourChamfer.None);
                    // The second switch uses the mirror image of the first pair. For example,
                    // non-"Droit" edge 0 goes from 270 - alpha / 0 to 0 / 90 - alpha.
                    if (this.categ == "Droit")
                    {
                        switch (edge)
                        {
                            case 0:
                            case 3:
                                {
                                    ad = 270 + this.macro.alpha;
                                    this.aa = 0;
                                    break;
                                }
                            case 1:
                            case 2:
                                {
                                    ad = 180;
                                    this.aa = 270 - this.macro.alpha;
                                    break;
                                }
                        }
                    }
                    else
                    {
                        switch (edge)
                        {
                            case 0:
                            case 3:
                                {
                                    ad = 0;
                                    this.aa = 90 - this.macro.alpha;
                                    break;
                                }
                            case 1:
                            case 2:
                                {
                                    ad = 90 + this.macro.alpha;
                                    this.aa = 180;
                                    break;
                                }
                        }
                    }
                    un_point(Niveau.AME, edge, alpha, (this.y + (this.sgn * (Cam.Shape.H - Cam.Shape.E))), this.macro.s, ad, this.aa, ContourChamfer.None);
                    un_point(Niveau.AME, edge, (alpha + this.macro.s), (this.y + (this.sgn * (Cam.Shape.H - Cam.Shape.E))), 0, 0, 0, ContourChamfer.None);
                    un_point(Niveau.AME, edge, alpha, (this.y + (this.sgn * (Cam.Shape.H - Cam.Shape.E))), 0, 0, 0, ContourChamfer.None);
                }
                // The closing AME point on the opposite edge, at y + sgn·H, is emitted whether or
                // not macro.s is positive.
                un_point(Niveau.AME, (3 - edge), alpha, (this.y + (this.sgn * Cam.Shape.H)), 0, 0, 0, ContourChamfer.None);

                // The flags are set only when the guarded branch ran. Edges 0 and 3 set
                // bInteraction0 and bInteraction3; any other edge sets bInteraction1 and
                // bInteraction2.
                if (edge == 0 || edge == 3)
                {
                    this.bInteraction3 = this.bInteraction0 = true;
                }
                else
                {
                    this.bInteraction2 = this.bInteraction1 = true;
                }
            }
        }
        #endregion

        #region BBBBBSubType 4 006.8

        /// <summary>
        /// Returns early on a null Cam, and emits nothing unless macro.r exceeds macro.a.
        /// </summary>
        internal void DrawGroup1SubType58(CCam Cam)
        {
            if (Cam == null)
            {
                return;
            }
            if ((this.macro.r - this.macro.a) > 0)
            {
                // Example: r = 5 and a = 3 give angle = acos(0.6) ≈ 53.13 and chord = 4.
                double angle = Math.Acos(this.macro.a / this.macro.r) * 180 / Math.PI;
                double chord = Math.Sqrt(Math.Abs((this.macro.r * this.macro.r) - (this.macro.a * this.macro.a)));
                // offset is the distance from the edge at 0 to where the chord of the arc begins.
                // With B = 20 and chord 4, offset = 6.
                double offset = (Cam.Shape.B / 2) - chord;

                // Only edge 0 gets the first pair (306.87 / 53.13 in the example); edges 1, 2 and
                // 3 all get the second pair (126.87 / 233.13).
                if (edge == 0)
                {
                    ad = 360 - angle;
                    this.aa = angle;
                }
                else
                {
                    ad = 180 - angle;
                    this.aa = 180 + angle;
                }

                // The AILE_SUP run starts on 3 - edge and ends on edge, while AILE_INF uses the
                // reverse, so both levels trace the same profile from opposite sides.
                un_point(Niveau.AILE_SUP, (3 - edge), ((Cam.Shape.E - this.macro.b) * Math.Tan(this.macro.alpha * Math.PI / 180)), 0, 0, 0, 0, ContourChamfer.None);
                // The intermediate points at -E + b and -B + E - c are added only when b or c is
                // non-zero. Otherwise the tan-shifted point connects directly to the offset point.
                if (this.macro.b != 0)
                {
                    un_point(Niveau.AILE_SUP, (3 - edge), 0, -Cam.Shape.E + this.macro.b, 0, 0, 0, ContourChamfer.None);
                }

                // The y values -offset, -B/2 and -(B - offset) are symmetric about mid-width. With
                // the example they are -6, -10 and -14.
                un_point(Niveau.AILE_SUP, (3 - edge), 0, -offset, 0, 0, 0, ContourChamfer.None);
                un_point(Niveau.AILE_SUP, (3 - edge), -this.macro.a, (-Cam.Shape.B / 2), this.macro.r, (ad), (this.aa), ContourChamfer.None);
                un_point(Niveau.AILE_SUP, (3 - edge), 0, (-(Cam.Shape.B - offset)), 0, 0, 0, ContourChamfer.None);
                if (this.macro.c != 0)
                {
                    un_point(Niveau.AILE_SUP, (3 - edge), 0, -Cam.Shape.B + Cam.Shape.E - this.macro.c, 0, 0, 0, ContourChamfer.None);
                }
                un_point(Niveau.AILE_SUP, edge, ((Cam.Shape.E - this.macro.c) * Math.Tan(this.macro.beta * Math.PI / 180)), -Cam.Shape.B, 0, 0, 0, ContourChamfer.None);

                un_point(Niveau.AILE_INF, edge, ((Cam.Shape.E - this.macro.b) * Math.Tan(this.macro.alpha * Math.PI / 180)), 0, 0, 0, 0, ContourChamfer.None);
                if (this.macro.b != 0)
                {
                    un_point(Niveau.AILE_INF, edge, 0, -Cam.Shape.E + this.macro.b, 0, 0, 0, ContourChamfer.None);
                }
                un_point(Niveau.AILE_INF, edge, 0, -offset, 0, 0, 0, ContourChamfer.None);
                un_point(Niveau.AILE_INF, edge, -this.macro.a, (-Cam.Shape.B / 2), this.macro.r, (ad), (this.aa), ContourChamfer.None);
                un_point(Niveau.AILE_INF, edge, 0, -Cam.Shape.B + offset, 0, 0, 0, ContourChamfer.None);
                if (this.macro.c != 0)
                {
                    un_point(Niveau.AILE_INF, edge, 0, -Cam.Shape.B + Cam.Shape.E - this.macro.c, 0, 0, 0, ContourChamfer.None);
                }
                un_point(Niveau.AILE_INF, (3 - edge), ((Cam.Shape.E - this.macro.c) * Math.Tan(this.macro.beta * Math.PI / 180)), -Cam.Shape.B, 0, 0, 0, ContourChamfer.None);
            }
        }
        #endregion
        #region BBBBBSubType 5 007_8

        /// <summary>
        /// Returns early on a null Cam. The flange points depend on whether the sign of macro.alpha
        /// matches the edge side, and the AME run is the same in both cases.
        /// </summary>
        internal void DrawGroup1SubType59(CCam Cam)
        {
            if (Cam == null)
            {
                return;
            }
            // True when the sign of alpha and the mirrored-edge state disagree. On edges 1/2,
            // a local copy of alpha is negated, so macro.alpha keeps its value for later uses.
            var alpha = this.macro.alpha;
            // When this branch runs, the local alpha is positive on edges 0 and 3, and
            // non-negative after negation on edges 1 and 2. Its tan shift goes on the first point
            // of each flange level here, and on the second point in the else branch.
            if ((alpha > 0) ^ ((edge == 1) || (edge == 2)))
            {
                if ((edge == 1) || (edge == 2))
                {
                    alpha *= -1;
                }
                // The chamfer helper gets e, f, h, g, while un_point gets e, f, g, h. Keep both
                // orders when editing. The returned int is cast to ContourChamfer.
                int chamfer = GetStandardChamferUsiFromValue(this.macro.e, this.macro.f, this.macro.h, this.macro.g, Cam.Shape.E);
                un_point(Niveau.AILE_SUP, edge, (Cam.Shape.B * Math.Tan(alpha * Math.PI / 180)), (-Cam.Shape.B / 2), 0, 0, 0, (ContourChamfer)chamfer, this.macro.e, this.macro.f, this.macro.g, this.macro.h);
                un_point(Niveau.AILE_SUP, (3 - edge), 0, (Cam.Shape.B / 2), 0, 0, 0, ContourChamfer.None);
                chamfer = GetStandardChamferUsiFromValue(this.macro.a, this.macro.b, this.macro.d, this.macro.c, Cam.Shape.E);
                un_point(Niveau.AILE_INF, edge, 0, Cam.Shape.B / 2, 0, 0, 0, (ContourChamfer)chamfer, this.macro.a, this.macro.b, this.macro.c, this.macro.d);
                un_point(Niveau.AILE_INF, (3 - edge), Cam.Shape.B * Math.Tan(alpha * Math.PI / 180), -Cam.Shape.B / 2, 0, 0, 0, ContourChamfer.None);
            }
            else
            {
                // The else branch uses Math.Abs(macro.alpha), so the shift B·tan|alpha| is
                // positive. Example: B = 100 and 10° give about 17.63.
                int chamfer = GetStandardChamferUsiFromValue(this.macro.e, this.macro.f, this.macro.h, this.macro.g, Cam.Shape.E);
                un_point(Niveau.AILE_SUP, edge, 0, (-Cam.Shape.B / 2), 0, 0, 0, (ContourChamfer)chamfer, this.macro.e, this.macro.f, this.macro.g, this.macro.h);
                un_point(Niveau.AILE_SUP, (3 - edge), Cam.Shape.B * Math.Tan(Math.Abs(this.macro.alpha) * Math.PI / 180), Cam.Shape.B / 2, 0, 0, 0, ContourChamfer.None);
                chamfer = GetStandardChamferUsiFromValue(this.macro.a, this.macro.b, this.macro.d, this.macro.c, Cam.Shape.E);
                un_point(Niveau.AILE_INF, edge, Cam.Shape.B * Math.Tan(Math.Abs(this.macro.alpha) * Math.PI / 180), Cam.Shape.B / 2, 0, 0, 0, (ContourChamfer)chamfer, this.macro.a, this.macro.b, this.macro.c, this.macro.d);
                un_point(Niveau.AILE_INF, (3 - edge), 0, -Cam.Shape.B / 2, 0, 0, 0, ContourChamfer.None);
            }
            // The AME run climbs from y to y + sgn·H. Near y it uses g, h, e and f, near H it uses
            // d, c, b and a, and e, f, b and a are used as angles in degrees.
            un_point(Niveau.AME, edge, (((Cam.Shape.E - this.macro.g) - this.macro.h) * Math.Tan(Math.Abs(this.macro.e) * Math.PI / 180)), this.y, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_point(Niveau.AME, edge, 0, (this.y + (this.sgn * (Cam.Shape.E - this.macro.g - this.macro.h))), 0, 0, 0, ContourChamfer.None);
            un_point(Niveau.AME, edge, 0, (this.y + (this.sgn * (Cam.Shape.E - this.macro.h))), 0, 0, 0, ContourChamfer.None);
            un_point(Niveau.AME, edge, this.macro.h * Math.Tan(Math.Abs(this.macro.f) * Math.PI / 180), (this.y + (this.sgn * Cam.Shape.E)), 0, 0, 0, ContourChamfer.None);
            un_point(Niveau.AME, edge, this.macro.r, (this.y + (this.sgn * Cam.Shape.E)), 0, 0, 0, ContourChamfer.None);
            // The arc of radius macro.r at height E uses 270/0 on edge 0 and 180/270 on any other
            // edge.
            un_point(Niveau.AME, edge, 0, (this.y + (this.sgn * Cam.Shape.E)), this.macro.r, (edge == 0 ? 270 : 180), (edge == 0 ? 0 : 270), ContourChamfer.None, 0, 0, 0, 0);
            un_point(Niveau.AME, edge, 0, (this.y + (this.sgn * (Cam.Shape.E + this.macro.r))), 0, 0, 0, ContourChamfer.None);
            un_point(Niveau.AME, edge, 0, (this.y + (this.sgn * ((Cam.Shape.H - Cam.Shape.E) - this.macro.r))), 0, 0, 0, ContourChamfer.None);
            // The arc at H - E uses 0/90 on edge 0 and 90/180 otherwise, mirroring the arc at E.
            un_point(Niveau.AME, edge, 0, (this.y + (this.sgn * (Cam.Shape.H - Cam.Shape.E))), this.macro.r, (edge == 0 ? 0 : 90), (edge == 0 ? 90 : 180), ContourChamfer.None);
            un_point(Niveau.AME, edge, this.macro.r, (this.y + (this.sgn * (Cam.Shape.H - Cam.Shape.E))), 0, 0, 0, ContourChamfer.None);
            un_point(Niveau.AME, edge, this.macro.d * Math.Tan(Math.Abs(this.macro.b) * Math.PI / 180), (this.y + (this.sgn * (Cam.Shape.H - Cam.Shape.E))), 0, 0, 0, ContourChamfer.None);
            un_point(Niveau.AME, edge, 0, (this.y + (this.sgn * (Cam.Shape.H - Cam.Shape.E + this.macro.d))), 0, 0, 0, ContourChamfer.None);
            un_point(Niveau.AME, edge, 0, (this.y + (this.sgn * (Cam.Shape.H - Cam.Shape.E + this.macro.d + this.macro.c))), 0, 0, 0, ContourChamfer.None);
            // The last point, on the opposite edge at y + sgn·H, is shifted by (E - c - d)·tan|a|,
            // which matches the (E - g - h)·tan|e| shift of the first AME point.
            un_point(Niveau.AME, (3 - edge), (((Cam.Shape.E - this.macro.c) - this.macro.d) * Math.Tan(Math.Abs(this.macro.a) * Math.PI / 180)), (this.y + (this.sgn * Cam.Shape.H)), 0, 0, 0, ContourChamfer.None);
        }
        #endregion
    }
}
