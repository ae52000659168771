/*
 * Generates cutting contours for three group 1 macro subtypes (180, 185 and 186) on a profile
 * section. Each method derives coordinates from the macro's parameters and the Cam.Shape
 * dimensions, then feeds them in order to un_point, grouped by level (Niveau) and by edge. Every
 * coordinate along the section is written as y + sgn * value, so y sets the base position and sgn
 * sets the direction. Within one level, the points are issued in sequence and the last one is
 * passed 3 - edge, which pairs edge 0 with 3 and edge 1 with 2. Each method ends by setting the
 * shared bInteraction flags that the rest of the class reads.
 */
using System;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Cam.VMacroC
{
    internal partial class CMacro
    {
        /// <summary>
        /// Chooses one of three layouts, based on where the ellipse described by macro.a, b, c and
        /// r sits relative to the web height H and thickness E. It then emits the web contour on
        /// level niv and the flange points on AILE_SUP and AILE_INF. If none of the three
        /// conditions holds, no points are emitted, but the interaction flags are still set at the
        /// end.
        /// </summary>
        internal void DrawGroup1SubType180(CCam Cam)
        {
            double topX;
            double lowerY;
            double centerX;
            double centerY;
            Arc2D arc;
            double bottomX;
            double upperY;
            // Horizontal shift produced by the bevel angle beta. The degrees are converted to
            // radians before taking the tangent. For example, with B = 100, A = 10 and beta = 45
            // the result is (50 - 5) * 1 = 45. With beta = -45 it is (50 + 5) * 1 = 55. The sign
            // of beta selects which half-width is added.
            double webOffset = 0d;
            if (macro.beta >= 0.0)
            {
                webOffset = (Cam.Shape.B / 2.0 - Cam.Shape.A / 2.0) * Math.Tan(Math.Abs(macro.beta) / 180.0 * Math.PI);
            }
            else
            {
                webOffset = (Cam.Shape.B / 2.0 + Cam.Shape.A / 2.0) * Math.Tan(Math.Abs(macro.beta) / 180.0 * Math.PI);
            }

            double chordOffset;
            double halfChord;
            double webArcCenterX;
            double webArcCenterY;
            Arc2D webArc;
            // First case: the ellipse reaches above H (a + r > H) while its lower end stays above
            // E.
            if (macro.a + macro.r > Cam.Shape.H && macro.a - macro.r > Cam.Shape.E)
            {
                // Square root of one minus the squared normalised distance between H - E and the
                // centre height a. It is scaled by c and offset by b. The square root is NaN if
                // that distance exceeds r.
                chordOffset = macro.b + macro.c * Math.Sqrt(1.0 - (Cam.Shape.H - Cam.Shape.E - macro.a) * (Cam.Shape.H - Cam.Shape.E - macro.a) / (macro.r * macro.r));
                // Horizontal coordinate where the ellipse meets the height H, taking the side at b
                // + c rather than b - c.
                topX = macro.b + macro.c * Math.Sqrt(1.0 - (Cam.Shape.H - macro.a) * (Cam.Shape.H - macro.a) / (macro.r * macro.r));
                // Height on the lower half of the ellipse at the horizontal position a1. It is
                // used below as H - lowerY.
                lowerY = macro.a - macro.r * Math.Sqrt(1.0 - (a1 - macro.b) * (a1 - macro.b) / (macro.c * macro.c));
                // The arc passes through three points: both ends lie on the vertical line x =
                // webOffset, and the apex lies at (b + c, a). Center3Points returns its centre.
                CAnalyse.Center3Points(webOffset, y + sgn * (macro.a - chordOffset), macro.b + macro.c, y + sgn * macro.a, webOffset, y + sgn * (macro.a + chordOffset), out centerX, out centerY);
                arc = new Arc2D(new Point2D(centerX, centerY), new Point2D(webOffset, y + sgn * (macro.a - chordOffset)), new Point2D(webOffset, y + sgn * (macro.a + chordOffset)), 0.01);
                // The angles are stored in the shared ad and aa fields. The points emitted in this
                // case carry radius 0 with zero angles, so they do not use these values.
                ad = arc.StartAngleInDegrees;
                aa = arc.EndAngleInDegrees;
                // The web contour in this case is straight: it starts at topX on the base line,
                // drops to H - lowerY and closes at H.
                un_point((Niveau)niv, edge, topX, y + sgn * 0.0, 0.0, 0.0, 0.0);
                un_point((Niveau)niv, edge, webOffset, y + sgn * (Cam.Shape.H - lowerY), 0.0, 0.0, 0.0);
                un_point((Niveau)niv, 3 - edge, webOffset, y + sgn * Cam.Shape.H, 0.0, 0.0, 0.0);
                // For the flange points, tan(beta) shifts the x position by the half-widths B/2 ±
                // A/2, measured from topX. The sign of beta decides which side gets the sum and
                // which gets the difference.
                if (macro.beta >= 0.0)
                {
                    un_point(Niveau.AILE_SUP, edge, topX + (Cam.Shape.B / 2.0 + Cam.Shape.A / 2.0) * Math.Tan(Math.Abs(macro.beta) / 180.0 * Math.PI), -Cam.Shape.B / 2.0, 0.0, 0.0, 0.0);
                    un_point(Niveau.AILE_SUP, 3 - edge, topX - (Cam.Shape.B / 2.0 - Cam.Shape.A / 2.0) * Math.Tan(Math.Abs(macro.beta) / 180.0 * Math.PI), Cam.Shape.B / 2.0, 0.0, 0.0, 0.0);
                    un_point(Niveau.AILE_INF, edge, 0.0, Cam.Shape.B / 2.0, 0.0, 0.0, 0.0);
                    un_point(Niveau.AILE_INF, 3 - edge, Cam.Shape.B * Math.Tan(Math.Abs(macro.beta) / 180.0 * Math.PI), -Cam.Shape.B / 2.0, 0.0, 0.0, 0.0);
                }
                else
                {
                    un_point(Niveau.AILE_SUP, edge, topX - (Cam.Shape.B / 2.0 + Cam.Shape.A / 2.0) * Math.Tan(Math.Abs(macro.beta) / 180.0 * Math.PI), -Cam.Shape.B / 2.0, 0.0, 0.0, 0.0);
                    un_point(Niveau.AILE_SUP, 3 - edge, topX + (Cam.Shape.B / 2.0 - Cam.Shape.A / 2.0) * Math.Tan(Math.Abs(macro.beta) / 180.0 * Math.PI), Cam.Shape.B / 2.0, 0.0, 0.0, 0.0);
                    un_point(Niveau.AILE_INF, edge, Cam.Shape.B * Math.Tan(Math.Abs(macro.beta) / 180.0 * Math.PI), Cam.Shape.B / 2.0, 0.0, 0.0, 0.0);
                    un_point(Niveau.AILE_INF, edge, 0.0, -Cam.Shape.B / 2.0, 0.0, 0.0, 0.0);
                }
            }
            else if (macro.a + macro.r < Cam.Shape.H - Cam.Shape.E && macro.a - macro.r > Cam.Shape.E)
            {
                // Second case: the ellipse lies fully between E and H - E. halfChord is half the
                // ellipse's vertical extent at x = webOffset. For example, r = 20, c = 30 and b =
                // webOffset = 45 give halfChord = 20, which is the full semi-axis.
                halfChord = macro.r * Math.Sqrt(1.0 - (webOffset - macro.b) * (webOffset - macro.b) / (macro.c * macro.c));
                CAnalyse.Center3Points(webOffset, y + sgn * (macro.a - halfChord), macro.b + macro.c, y + sgn * macro.a, webOffset, y + sgn * (macro.a + halfChord), out webArcCenterX, out webArcCenterY);
                webArc = new Arc2D(new Point2D(webArcCenterX, webArcCenterY), new Point2D(webOffset, y + sgn * (macro.a - halfChord)), new Point2D(webOffset, y + sgn * (macro.a + halfChord)), 0.01);
                // Edges 0 and 3 keep the arc's own angles. Edges 1 and 2 reflect them about the
                // vertical axis (180 - angle). Reflection reverses the direction of travel, so the
                // start and end are swapped.
                if (edge == 0 || edge == 3)
                {
                    ad = webArc.StartAngleInDegrees;
                    aa = webArc.EndAngleInDegrees;
                }
                else
                {
                    ad = 180.0 - webArc.EndAngleInDegrees;
                    aa = 180.0 - webArc.StartAngleInDegrees;
                }

                // The web contour is a straight run to the lower end of the chord, then the arc,
                // then a straight run from the upper end of the chord to H.
                un_point((Niveau)niv, edge, webOffset, y + sgn * 0.0, 0.0, 0.0, 0.0);
                un_point((Niveau)niv, edge, webOffset, y + sgn * (Cam.Shape.H - macro.a - halfChord), 0.0, 0.0, 0.0);
                // This is the only point in this case with a non-zero radius. It carries the arc
                // centre, the radius and the chosen start and end angles.
                un_point((Niveau)niv, edge, webArcCenterX, Cam.Shape.H - webArcCenterY, webArc.Radius, ad, aa);
                un_point((Niveau)niv, edge, webOffset, y + sgn * (Cam.Shape.H - macro.a + halfChord), 0.0, 0.0, 0.0);
                un_point((Niveau)niv, 3 - edge, webOffset, y + sgn * Cam.Shape.H, 0.0, 0.0, 0.0);
                if (macro.beta >= 0.0)
                {
                    un_point(Niveau.AILE_SUP, edge, Cam.Shape.B * Math.Tan(Math.Abs(macro.beta) / 180.0 * Math.PI), -Cam.Shape.B / 2.0, 0.0, 0.0, 0.0);
                    un_point(Niveau.AILE_SUP, 3 - edge, 0.0, Cam.Shape.B / 2.0, 0.0, 0.0, 0.0);
                    un_point(Niveau.AILE_INF, edge, 0.0, Cam.Shape.B / 2.0, 0.0, 0.0, 0.0);
                    un_point(Niveau.AILE_INF, 3 - edge, Cam.Shape.B * Math.Tan(Math.Abs(macro.beta) / 180.0 * Math.PI), -Cam.Shape.B / 2.0, 0.0, 0.0, 0.0);
                }
                else
                {
                    un_point(Niveau.AILE_SUP, edge, 0.0, -Cam.Shape.B / 2.0, 0.0, 0.0, 0.0);
                    un_point(Niveau.AILE_SUP, 3 - edge, Cam.Shape.B * Math.Tan(Math.Abs(macro.beta / 180.0 * Math.PI)), Cam.Shape.B / 2.0, 0.0, 0.0, 0.0);
                    un_point(Niveau.AILE_INF, edge, Cam.Shape.B * Math.Tan(Math.Abs(macro.beta / 180.0 * Math.PI)), Cam.Shape.B / 2.0, 0.0, 0.0, 0.0);
                    un_point(Niveau.AILE_INF, edge, 0.0, -Cam.Shape.B / 2.0, 0.0, 0.0, 0.0);
                }
            }
            else if (macro.a + macro.r < Cam.Shape.H - Cam.Shape.E && macro.a - macro.r < 0.0)
            {
                // Third case: the ellipse crosses the base line (a - r < 0). bottomX is the x
                // where the ellipse meets height 0, on the b + c side.
                bottomX = macro.b + macro.c * Math.Sqrt(1.0 - macro.a * macro.a / (macro.r * macro.r));
                // Height on the upper half of the ellipse at x = a1. It becomes the web break
                // point H - upperY.
                upperY = macro.a + macro.r * Math.Sqrt(1.0 - (a1 - macro.b) * (a1 - macro.b) / (macro.c * macro.c));
                // Both angles are measured from the point (bottomX - c, 0), which is also the
                // horizontal centre of the arc emitted below.
                ad = Angle_2_Points(bottomX, 0.0, bottomX - macro.c, 0.0);
                aa = Angle_2_Points(webOffset, upperY, bottomX - macro.c, 0.0);
                un_point((Niveau)niv, edge, webOffset, y + sgn * 0.0, 0.0, 0.0, 0.0);
                un_point((Niveau)niv, edge, webOffset, y + sgn * (Cam.Shape.H - upperY), 0.0, 0.0, 0.0);
                // Arc with radius c centred at bottomX - c at the full height H. It is emitted
                // between the web break point and bottomX.
                un_point((Niveau)niv, edge, bottomX - macro.c, y + sgn * Cam.Shape.H, macro.c, ad, aa);
                un_point((Niveau)niv, edge, bottomX, y + sgn * Cam.Shape.H, 0.0, 0.0, 0.0);
                un_point((Niveau)niv, 3 - edge, bottomX, y + sgn * Cam.Shape.H, 0.0, 0.0, 0.0);
                if (macro.beta >= 0.0)
                {
                    un_point(Niveau.AILE_SUP, edge, Cam.Shape.B * Math.Tan(Math.Abs(macro.beta) / 180.0 * Math.PI), -Cam.Shape.B / 2.0, 0.0, 0.0, 0.0);
                    un_point(Niveau.AILE_SUP, 3 - edge, 0.0, Cam.Shape.B / 2.0, 0.0, 0.0, 0.0);
                    un_point(Niveau.AILE_INF, edge, bottomX - (Cam.Shape.B / 2.0 - Cam.Shape.A / 2.0) * Math.Tan(Math.Abs(macro.beta) / 180.0 * Math.PI), Cam.Shape.B / 2.0, 0.0, 0.0, 0.0);
                    un_point(Niveau.AILE_INF, 3 - edge, bottomX + (Cam.Shape.B / 2.0 + Cam.Shape.A / 2.0) * Math.Tan(Math.Abs(macro.beta) / 180.0 * Math.PI), -Cam.Shape.B / 2.0, 0.0, 0.0, 0.0);
                }
                else
                {
                    un_point(Niveau.AILE_SUP, edge, 0.0, -Cam.Shape.B / 2.0, 0.0, 0.0, 0.0);
                    un_point(Niveau.AILE_SUP, 3 - edge, Cam.Shape.B * Math.Tan(Math.Abs(macro.beta / 180.0 * Math.PI)), Cam.Shape.B / 2.0, 0.0, 0.0, 0.0);
                    un_point(Niveau.AILE_INF, edge, bottomX + (Cam.Shape.B / 2.0 - Cam.Shape.A / 2.0) * Math.Tan(Math.Abs(macro.beta) / 180.0 * Math.PI), Cam.Shape.B / 2.0, 0.0, 0.0, 0.0);
                    un_point(Niveau.AILE_INF, 3 - edge, bottomX - (Cam.Shape.B / 2.0 + Cam.Shape.A / 2.0) * Math.Tan(Math.Abs(macro.beta) / 180.0 * Math.PI), -Cam.Shape.B / 2.0, 0.0, 0.0, 0.0);
                }
            }

            // Edges 0 and 3 flag interactions 0 and 3; every other edge value flags 1 and 2. The
            // early return keeps the two pairs exclusive.
            if (edge == 0 || edge == 3)
            {
                bInteraction3 = (bInteraction0 = true);
                return;
            }

            bInteraction2 = (bInteraction1 = true);
        }

        /// <summary>
        /// Emits straight contours on all four levels, including the rear web AME_ARRIERE, and
        /// marks that rear web and every interaction flag as active. Parameters j, i, h, m, g and n
        /// set optional chamfer sizes at specific corners.
        /// </summary>
        internal void DrawGroup1SubType185(CCam Cam)
        {
            bIntersectionAmeArriere = true;
            bInteraction1 = (bInteraction2 = (bInteraction0 = (bInteraction3 = true)));
            // A chamfer is requested (enum value 1) only when its size is positive. Otherwise
            // value 0 is passed along with the size. This pattern repeats for each chamfered
            // corner below.
            un_point(Niveau.AME, edge, macro.e, y + sgn * 0.0, 0.0, 0.0, 0.0, (ContourChamfer)((macro.j > 0.0) ? 1 : 0), macro.j);
            un_point(Niveau.AME, 3 - edge, macro.c, y + sgn * Cam.Shape.H, 0.0, 0.0, 0.0);
            un_point(Niveau.AILE_SUP, edge, macro.d, y + sgn * -Cam.Shape.B, 0.0, 0.0, 0.0, (ContourChamfer)((macro.i > 0.0) ? 1 : 0), macro.i);
            un_point(Niveau.AILE_SUP, 3 - edge, macro.e, y + sgn * 0.0, 0.0, 0.0, 0.0);
            un_point(Niveau.AILE_INF, edge, macro.c, y + sgn * 0.0, 0.0, 0.0, 0.0, (ContourChamfer)((macro.h > 0.0) ? 1 : 0), macro.h);
            // The lower flange gets a second corner at x = 0, offset by macro.b from -B, with its
            // own chamfer macro.m.
            un_point(Niveau.AILE_INF, edge, 0.0, y + sgn * (-Cam.Shape.B + macro.b), 0.0, 0.0, 0.0, (ContourChamfer)((macro.m > 0.0) ? 1 : 0), macro.m);
            un_point(Niveau.AILE_INF, 3 - edge, macro.l, y + sgn * -Cam.Shape.B, 0.0, 0.0, 0.0);
            un_point(Niveau.AME_ARRIERE, edge, macro.d, y + sgn * 0.0, 0.0, 0.0, 0.0, (ContourChamfer)((macro.g > 0.0) ? 1 : 0), macro.g);
            un_point(Niveau.AME_ARRIERE, edge, 0.0, y + sgn * (-Cam.Shape.H + macro.a), 0.0, 0.0, 0.0, (ContourChamfer)((macro.n > 0.0) ? 1 : 0), macro.n);
            un_point(Niveau.AME_ARRIERE, 3 - edge, macro.l, y + sgn * -Cam.Shape.H, 0.0, 0.0, 0.0);
        }

        /// <summary>
        /// Same four-level layout as subtype 185, but with optional rounded corners instead of
        /// chamfers. Each radius (r, m, s, n) adds an arc only when it is positive and
        /// GetArcFrom2Points returns a contour. A null result skips just that arc and keeps the
        /// straight points.
        /// </summary>
        internal void DrawGroup1SubType186(CCam Cam)
        {
            CamContour upperFlangeArc;
            CamContour lowerFlangeArc;
            CamContour backWebArc;
            bIntersectionAmeArriere = true;
            bInteraction1 = (bInteraction2 = (bInteraction0 = (bInteraction3 = true)));
            un_point(Niveau.AME, edge, macro.d, y + sgn * 0.0, 0.0, 0.0, 0.0);
            if (macro.r > 0.0)
            {
                // The web fillet lies between the corner (c, b) and the point (d, H). Its returned
                // centre Y is converted to H - Y to match the web's height convention.
                CamContour camContour = GetArcFrom2Points(edge, macro.c, macro.b, macro.d, Cam.Shape.H, macro.r, false);
                if (camContour != null)
                {
                    un_point(Niveau.AME, edge, camContour.X, y + sgn * (Cam.Shape.H - camContour.Y), macro.r, camContour.StartAngle, camContour.EndAngle);
                }
            }

            un_point(Niveau.AME, edge, macro.c, y + sgn * (Cam.Shape.H - macro.b), 0.0, 0.0, 0.0);
            un_point(Niveau.AME, 3 - edge, macro.a, y + sgn * Cam.Shape.H, 0.0, 0.0, 0.0);
            un_point(Niveau.AILE_SUP, edge, macro.h, y + sgn * -Cam.Shape.B, 0.0, 0.0, 0.0);
            un_point(Niveau.AILE_SUP, edge, macro.j, y + sgn * (-Cam.Shape.B + macro.i), 0.0, 0.0, 0.0);
            if (macro.m > 0.0)
            {
                // The upper flange arc lies between (d, 0) and (j, B - i). Its centre Y is negated
                // because this flange runs toward -B.
                upperFlangeArc = GetArcFrom2Points(edge, macro.d, 0.0, macro.j, Cam.Shape.B - macro.i, macro.m, false);
                if (upperFlangeArc != null)
                {
                    un_point(Niveau.AILE_SUP, edge, upperFlangeArc.X, y + sgn * -upperFlangeArc.Y, macro.m, upperFlangeArc.StartAngle, upperFlangeArc.EndAngle);
                }
            }

            un_point(Niveau.AILE_SUP, 3 - edge, macro.d, y + sgn * 0.0, 0.0, 0.0, 0.0);
            un_point(Niveau.AILE_INF, edge, macro.a, y + sgn * 0.0, 0.0, 0.0, 0.0);
            un_point(Niveau.AILE_INF, edge, macro.f, y + sgn * -macro.e, 0.0, 0.0, 0.0);
            if (macro.s > 0.0)
            {
                // The lower flange arc is computed with distances measured from -B, so its centre
                // Y is shifted by -B before emission.
                lowerFlangeArc = GetArcFrom2Points(edge, macro.g, 0.0, macro.f, Cam.Shape.B - macro.e, macro.s, false);
                if (lowerFlangeArc != null)
                {
                    un_point(Niveau.AILE_INF, edge, lowerFlangeArc.X, y + sgn * (-Cam.Shape.B + lowerFlangeArc.Y), macro.s, lowerFlangeArc.StartAngle, lowerFlangeArc.EndAngle);
                }
            }

            un_point(Niveau.AILE_INF, 3 - edge, macro.g, y + sgn * -Cam.Shape.B, 0.0, 0.0, 0.0);
            un_point(Niveau.AME_ARRIERE, edge, macro.h, y + sgn * 0.0, 0.0, 0.0, 0.0);
            un_point(Niveau.AME_ARRIERE, edge, macro.l, y + sgn * -macro.k, 0.0, 0.0, 0.0);
            if (macro.n > 0.0)
            {
                // This is the only call that passes true as the final flag. The rear web arc is
                // then emitted with EndAngle and StartAngle swapped, and its Y is used as
                // returned, since the inputs are already negative heights.
                backWebArc = GetArcFrom2Points(edge, macro.l, -macro.k, macro.g, -Cam.Shape.H, macro.n, true);
                if (backWebArc != null)
                {
                    un_point(Niveau.AME_ARRIERE, edge, backWebArc.X, y + sgn * backWebArc.Y, macro.n, backWebArc.EndAngle, backWebArc.StartAngle);
                }
            }

            un_point(Niveau.AME_ARRIERE, 3 - edge, macro.g, y + sgn * -Cam.Shape.H, 0.0, 0.0, 0.0);
        }
    }
}
