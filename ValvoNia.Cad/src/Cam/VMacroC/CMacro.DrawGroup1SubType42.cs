/*
 * Builds one cut profile by emitting points and arcs through un_point, placing each local Y value
 * as y + sgn·value from the base line of the current edge, where the shared fields edge, y and sgn
 * hold that edge's state. The profile starts at x = a on one base line and passes a corner at (a −
 * b, c), which is rounded when r > 0. It then runs through two segments at right angles derived
 * from a1 = atan(b/c) and a second corner that may also be rounded, and closes at x = e on the
 * opposite base line after edge, y and sgn are flipped. When categ equals the literal string, it
 * also emits chamfered AILE_SUP and AILE_INF points, sets bInteraction flags and writes angles
 * into face[1] and face[2]. Type 0 flips the edge before drawing and emits the flange points last;
 * any other type emits them first and draws from the unflipped edge.
 */
using SX;
using System;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Cam.VMacroC;

[System.Reflection.Obfuscation(Exclude = true, Feature = "controlflow")]
internal partial class CMacro
{
    /// <summary>
    /// Both branches compute the same geometry in a different order, and Cam.Shape.H and
    /// Cam.Shape.B are the only values read from Cam.
    /// </summary>
    private void DrawGroup1SubType42(CCam Cam, int type)
    {
        // A null Cam returns before any shared field changes, so edge, y and sgn keep their
        // values.
        if (Cam == null)
        {
            return;
        }

        if (type == 0)
        {
            // 3 − edge maps 0↔3 and 1↔2; edges 0 and 1 sit at y = 0 and edges 2 and 3 at y =
            // Cam.Shape.H, so edge 0 becomes 3 and the base line moves from 0 to H.
            edge = 3 - edge;
            if (edge < 2)
            {
                y = 0.0;
            }
            else
            {
                y = Cam.Shape.H;
            }

            // sgn flips with the edge so that offsets added as y + sgn·value run the other way
            // from the new base line; this branch flips twice, so sgn ends as it came in.
            sgn *= -1;
            // a1 is the slope angle in radians of the sloped segments, forced to zero when c is
            // zero; b = 10 and c = 10 give a1 = π/4 and tan(a1) = 1.
            if (macro.c != 0)
            {
                a1 = Math.Atan(macro.b / macro.c);
            }
            else
            {
                a1 = 0.0;
            }

            // a2 is the local Y at x = f: start at the corner height c, follow slope tan(a1) to x
            // = d, then slope −1/tan(a1) to x = f. With tan(a1) = 1, c = 10, a − b − d = 40 and d
            // − f = 20, a2 = 10 − 40 + 20 = −10.
            a2 = macro.c - (macro.a - macro.b - macro.d) * Math.Tan(a1) + (macro.d - macro.f) / Math.Tan(a1);
            // a3 is chosen so the sloped segment from (f, a2) ends at (e + a3, H − a3/tan(a1)),
            // from where slope −1/tan(a1) reaches local Y = H exactly at x = e, the closing point
            // emitted after the second flip; with tan(a1) = 1 the divisor is 2.
            a3 = (Cam.Shape.H - a2 - (macro.e - macro.f) * Math.Tan(a1)) / (Math.Tan(a1) + 1 / Math.Tan(a1));
            // First profile point, on the base line at x = a.
            un_point((Niveau)niv, edge, macro.a, y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // With r > 0 the corner at (a − b, c) becomes a quarter arc; otherwise the sharp
            // corner point is emitted.
            if (macro.r > 0.0)
            {
                // Start and end lie at offsets (r·cos a1, r·sin a1) and (−r·sin a1, r·cos a1) from
                // the center, both at distance r and 90 degrees apart.
                double startX = macro.a - macro.b + macro.r * Math.Sin(a1);
                double endX = macro.a - macro.b - macro.r * Math.Cos(a1);
                double centerX = macro.a - macro.b + macro.r * Math.Sin(a1) - macro.r * Math.Cos(a1);
                double startY = macro.c - macro.r * Math.Cos(a1);
                double endY = macro.c - macro.r * Math.Sin(a1);
                double centerY = macro.c - macro.r * Math.Cos(a1) - macro.r * Math.Sin(a1);
                // Y values stay local in these variables and are mapped only when passed to
                // un_point, so Angle_2_Points below works on local values.
                un_point((Niveau)niv, edge, startX, y + sgn * startY, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // aa and ad are the Angle_2_Points results for start and end against the center,
                // before the remapping that depends on edge and categ.
                aa = Angle_2_Points(startX, startY, centerX, centerY);
                ad = Angle_2_Points(endX, endY, centerX, centerY);
                // Edges 1 and 2 take one remapping of the arc angles and edges 0 and 3 another,
                // each split again on categ.
                if (edge == 2 || edge == 1)
                {
                    if (categ == "VMACROsens_horaire_H3B0L0")
                    {
                        // Both angles turn by 180 degrees; aa = 30, ad = 120 become 210 and 300.
                        aa = 180.0 + aa;
                        ad = 180.0 + ad;
                    }
                    else
                    {
                        // Without the categ match the angles are mirrored about 180 and exchanged:
                        // aa = 30, ad = 120 become aa = 60, ad = 150, keeping a 90 degree span.
                        double swap = aa;
                        aa = 180.0 - ad;
                        ad = 180.0 - swap;
                    }

                    un_point((Niveau)niv, edge, centerX, y + sgn * centerY, macro.r, aa, ad, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                else
                {
                    if (categ == "VMACROsens_horaire_H3B0L0")
                    {
                        // ad is set first because it reads the old aa; the span ad − aa is kept
                        // while the start moves to 270 − aa, so aa = 30, ad = 120 give ad = 330,
                        // aa = 240.
                        ad = 270.0 - aa + ad - aa;
                        aa = 270.0 - aa;
                    }

                    un_point((Niveau)niv, edge, centerX, y + sgn * centerY, macro.r, aa, ad, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }

                // End of the first arc, where the sloped segment begins.
                un_point((Niveau)niv, edge, endX, y + sgn * endY, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            else
            {
                // Sharp corner used when r is zero or negative.
                un_point((Niveau)niv, edge, macro.a - macro.b, y + sgn * macro.c, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }

            // Point at x = d on the line through (a − b, c) with slope tan(a1).
            un_point((Niveau)niv, edge, macro.d, y + sgn * (macro.c - (macro.a - macro.b - macro.d) * Math.Tan(a1)), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // Point at x = f reached by the perpendicular segment from x = d; its local Y is a2.
            un_point((Niveau)niv, edge, macro.f, y + sgn * a2, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // endPoint will hold the last profile point and edgePoint the closing point, both in
            // global coordinates; in this branch they are read only for the categ match on closing
            // edges 1 and 2.
            var endPoint = new Point2D();
            var edgePoint = new Point2D();
            // Second rounding, around the corner at (e + a3, H − a3/tan(a1)) in local terms.
            if (macro.r > 0.0)
            {
                // Start and end sit at offsets (r·sin a1, −r·cos a1) and (r·cos a1, r·sin a1) from
                // the center, again radius r and 90 degrees apart.
                double startX = macro.e + a3 - macro.r * Math.Cos(a1);
                double endX = macro.e + a3 - macro.r * Math.Sin(a1);
                double centerX = macro.e + a3 - macro.r * Math.Sin(a1) - macro.r * Math.Cos(a1);
                double startY = a2 + (a3 + (macro.e - macro.f)) * Math.Tan(a1) - macro.r * Math.Sin(a1);
                double endY = a2 + (a3 + (macro.e - macro.f)) * Math.Tan(a1) + macro.r * Math.Cos(a1);
                double centerY = a2 + (a3 + (macro.e - macro.f)) * Math.Tan(a1) + macro.r * Math.Cos(a1) - macro.r * Math.Sin(a1);
                un_point((Niveau)niv, edge, startX, y + sgn * startY, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                aa = Angle_2_Points(startX, startY, centerX, centerY);
                ad = Angle_2_Points(endX, endY, centerX, centerY);
                if (edge == 2 || edge == 1)
                {
                    // Mirroring about 360 here, followed by the 180 − x passed below, yields aa −
                    // 180 and ad − 180 from the originals; without the categ match the arc gets
                    // 180 − ad and 180 − aa.
                    if (categ == "VMACROsens_horaire_H3B0L0")
                    {
                        double swap = aa;
                        aa = 360.0 - ad;
                        ad = 360.0 - swap;
                    }

                    un_point((Niveau)niv, edge, centerX, y + sgn * centerY, macro.r, 180.0 - ad, 180.0 - aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                else
                {
                    if (categ == "VMACROsens_horaire_H3B0L0")
                    {
                        // The swap reads the already changed aa, so the arc starts at −ad and ends
                        // at aa − 180 − 2·ad from the originals; aa = 0, ad = 90 give −90 and
                        // −360.
                        aa = aa - 180.0 - 2.0 * ad;
                        ad = -ad;
                        double swap = aa;
                        aa = ad;
                        ad = swap;
                    }

                    un_point((Niveau)niv, edge, centerX, y + sgn * centerY, macro.r, aa, ad, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }

                un_point((Niveau)niv, edge, endX, y + sgn * endY, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // Stored after applying y and sgn, so endPoint is in global coordinates.
                endPoint.X = endX;
                endPoint.Y = y + sgn * endY;
            }
            else
            {
                // Sharp corner at (e + a3, H − a3/tan(a1)) in local terms, stored globally in
                // endPoint.
                un_point((Niveau)niv, edge, macro.e + a3, y + sgn * (a2 + (a3 + (macro.e - macro.f)) * Math.Tan(a1)), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                endPoint.X = macro.e + a3;
                endPoint.Y = y + sgn * (a2 + (a3 + (macro.e - macro.f)) * Math.Tan(a1));
            }

            // The second flip restores edge, y and sgn to their entry values, so the profile drawn
            // on the flipped edge closes on the edge the method was called with.
            edge = 3 - edge;
            if (edge < 2)
            {
                y = 0.0;
            }
            else
            {
                y = Cam.Shape.H;
            }

            sgn *= -1;
            // Closing point of the profile, at x = e on the restored base line.
            un_point((Niveau)niv, edge, macro.e, y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            edgePoint.X = macro.e;
            edgePoint.Y = y;
            // Face values are written only with the categ match; edges 0 and 3 set the Deb fields,
            // edges 1 and 2 the Fin fields.
            if (categ == "VMACROsens_horaire_H3B0L0")
            {
                if (edge == 0 || edge == 3)
                {
                    face[1].usiDeb = 1;
                    // Same slope as a1, atan(b/c), passed through Utility.RadiansToDegrees.
                    face[1].v0Deb = Utility.RadiansToDegrees(Math.Atan(macro.b / macro.c));
                    face[1].v1Deb = 0.0;
                    face[1].v2Deb = 0.0;
                    face[1].v3Deb = 0.0;
                    face[2].usiDeb = 2;
                    face[2].v0Deb = 0.0;
                    face[2].v1Deb = Utility.RadiansToDegrees(Math.Atan(macro.b / macro.c));
                    face[2].v2Deb = 0.0;
                    face[2].v3Deb = 0.0;
                }
                else
                {
                    face[1].usiFin = 1;
                    face[1].v0Fin = Utility.RadiansToDegrees(Math.Atan(macro.b / macro.c));
                    face[1].v1Fin = 0.0;
                    face[1].v2Fin = 0.0;
                    face[1].v3Fin = 0.0;
                    face[2].usiFin = 1;
                    // Angle of the last cut segment: 90 minus the magnitude of CadAngle for the
                    // closing point and the last profile point.
                    face[2].v0Fin = 90.0 - Math.Abs(CadAngle(edgePoint, endPoint));
                    face[2].v1Fin = 0.0;
                    face[2].v2Fin = 0.0;
                    face[2].v3Fin = 0.0;
                }
            }
            if (categ == "VMACROsens_horaire_H3B0L0")
            {
                // chamferAngle is atan(b/c) in degrees, or 0 when c is not positive; b = 10, c =
                // 10 give 45.
                double chamferAngle = 0.0;
                if (macro.c > 0.0)
                {
                    chamferAngle = Math.Atan(macro.b / macro.c) * 180.0 / Math.PI;
                }

                // g and h choose the point count per AILE level: 4 each when both are positive, 3
                // each when only one is, 2 each when neither is; points sit at ±B/2 and ±i around
                // y, and each level's last point carries the opposite edge 3 − edge.
                if (macro.g > 0.0 && macro.h > 0.0)
                {
                    // In this branch AILE_SUP runs at x = e and AILE_INF at x = a; the other
                    // branch swaps them.
                    un_point(Niveau.AILE_SUP, edge, macro.e + macro.h, y + sgn * (-Cam.Shape.B / 2.0), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    // Type2 chamfers carry chamferAngle in the second angle slot after the chamfer
                    // kind, Type1 chamfers in the first.
                    un_point(Niveau.AILE_SUP, edge, macro.e, y + sgn * (0.0 - macro.i), 0.0, 0.0, 0.0, ContourChamfer.Type2, 0.0, chamferAngle, 0.0, 0.0);
                    un_point(Niveau.AILE_SUP, edge, macro.e, y + sgn * macro.i, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_point(Niveau.AILE_SUP, 3 - edge, macro.e + macro.g, y + sgn * (Cam.Shape.B / 2.0), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_point(Niveau.AILE_INF, edge, macro.a + macro.g, y + sgn * (Cam.Shape.B / 2.0), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_point(Niveau.AILE_INF, edge, macro.a, y + sgn * macro.i, 0.0, 0.0, 0.0, ContourChamfer.Type1, chamferAngle, 0.0, 0.0, 0.0);
                    un_point(Niveau.AILE_INF, edge, macro.a, y + sgn * (0.0 - macro.i), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_point(Niveau.AILE_INF, 3 - edge, macro.a + macro.h, y + sgn * (-Cam.Shape.B / 2.0), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                else if (macro.g > 0.0)
                {
                    un_point(Niveau.AILE_SUP, edge, macro.e, y + sgn * (-Cam.Shape.B / 2.0), 0.0, 0.0, 0.0, ContourChamfer.Type2, 0.0, chamferAngle, 0.0, 0.0);
                    un_point(Niveau.AILE_SUP, edge, macro.e, y + sgn * macro.i, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_point(Niveau.AILE_SUP, 3 - edge, macro.e + macro.g, y + sgn * (Cam.Shape.B / 2.0), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_point(Niveau.AILE_INF, edge, macro.a + macro.g, y + sgn * (Cam.Shape.B / 2.0), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_point(Niveau.AILE_INF, edge, macro.a, y + sgn * macro.i, 0.0, 0.0, 0.0, ContourChamfer.Type1, chamferAngle, 0.0, 0.0, 0.0);
                    un_point(Niveau.AILE_INF, 3 - edge, macro.a, y + sgn * (-Cam.Shape.B / 2.0), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                else if (macro.h > 0.0)
                {
                    un_point(Niveau.AILE_SUP, edge, macro.e + macro.h, y + sgn * (-Cam.Shape.B / 2.0), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_point(Niveau.AILE_SUP, edge, macro.e, y + sgn * (0.0 - macro.i), 0.0, 0.0, 0.0, ContourChamfer.Type2, 0.0, chamferAngle, 0.0, 0.0);
                    un_point(Niveau.AILE_SUP, 3 - edge, macro.e, y + sgn * (Cam.Shape.B / 2.0), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_point(Niveau.AILE_INF, edge, macro.a, y + sgn * (Cam.Shape.B / 2.0), 0.0, 0.0, 0.0, ContourChamfer.Type1, chamferAngle, 0.0, 0.0, 0.0);
                    un_point(Niveau.AILE_INF, edge, macro.a, y + sgn * (0.0 - macro.i), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_point(Niveau.AILE_INF, 3 - edge, macro.a + macro.h, y + sgn * (-Cam.Shape.B / 2.0), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                else
                {
                    un_point(Niveau.AILE_SUP, edge, macro.e, y + sgn * (-Cam.Shape.B / 2.0), 0.0, 0.0, 0.0, ContourChamfer.Type2, 0.0, chamferAngle, 0.0, 0.0);
                    un_point(Niveau.AILE_SUP, 3 - edge, macro.e, y + sgn * (Cam.Shape.B / 2.0), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_point(Niveau.AILE_INF, edge, macro.a, y + sgn * (Cam.Shape.B / 2.0), 0.0, 0.0, 0.0, ContourChamfer.Type1, chamferAngle, 0.0, 0.0, 0.0);
                    un_point(Niveau.AILE_INF, 3 - edge, macro.a, y + sgn * (-Cam.Shape.B / 2.0), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }

                // Edge 0 sets interactions 0 and 3, edge 1 sets 1 and 2; edges 2 and 3 leave the
                // flags as they are, and no flag is cleared here.
                if (edge == 0)
                {
                    bInteraction0 = true;
                    bInteraction3 = true;
                }
                else if (edge == 1)
                {
                    bInteraction1 = true;
                    bInteraction2 = true;
                }
            }
        }
        else
        {
            // Any other type emits the flange points first, from the current unflipped edge, with
            // a on AILE_SUP and e on AILE_INF.
            if (categ == "VMACROsens_horaire_H3B0L0")
            {
                double chamferAngle = 0.0;
                if (macro.c > 0.0)
                {
                    chamferAngle = Math.Atan(macro.b / macro.c) * 180.0 / Math.PI;
                }

                // Same four cases on g and h as in the type 0 flange, with a and e exchanged
                // between the levels.
                if (macro.g > 0.0 && macro.h > 0.0)
                {
                    un_point(Niveau.AILE_SUP, edge, macro.a + macro.h, y + sgn * (-Cam.Shape.B / 2.0), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_point(Niveau.AILE_SUP, edge, macro.a, y + sgn * (0.0 - macro.i), 0.0, 0.0, 0.0, ContourChamfer.Type1, chamferAngle, 0.0, 0.0, 0.0);
                    un_point(Niveau.AILE_SUP, edge, macro.a, y + sgn * macro.i, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_point(Niveau.AILE_SUP, 3 - edge, macro.a + macro.g, y + sgn * (Cam.Shape.B / 2.0), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_point(Niveau.AILE_INF, edge, macro.e + macro.g, y + sgn * (Cam.Shape.B / 2.0), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_point(Niveau.AILE_INF, edge, macro.e, y + sgn * macro.i, 0.0, 0.0, 0.0, ContourChamfer.Type2, 0.0, chamferAngle, 0.0, 0.0);
                    un_point(Niveau.AILE_INF, edge, macro.e, y + sgn * (0.0 - macro.i), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_point(Niveau.AILE_INF, 3 - edge, macro.e + macro.h, y + sgn * (-Cam.Shape.B / 2.0), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                else if (macro.g > 0.0)
                {
                    un_point(Niveau.AILE_SUP, edge, macro.a, y + sgn * (-Cam.Shape.B / 2.0), 0.0, 0.0, 0.0, ContourChamfer.Type1, chamferAngle, 0.0, 0.0, 0.0);
                    un_point(Niveau.AILE_SUP, edge, macro.a, y + sgn * macro.i, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_point(Niveau.AILE_SUP, 3 - edge, macro.a + macro.g, y + sgn * (Cam.Shape.B / 2.0), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_point(Niveau.AILE_INF, edge, macro.e + macro.g, y + sgn * (Cam.Shape.B / 2.0), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_point(Niveau.AILE_INF, edge, macro.e, y + sgn * macro.i, 0.0, 0.0, 0.0, ContourChamfer.Type2, 0.0, chamferAngle, 0.0, 0.0);
                    un_point(Niveau.AILE_INF, 3 - edge, macro.e + macro.h, y + sgn * (-Cam.Shape.B / 2.0), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                else if (macro.h > 0.0)
                {
                    un_point(Niveau.AILE_SUP, edge, macro.a + macro.h, y + sgn * (-Cam.Shape.B / 2.0), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_point(Niveau.AILE_SUP, edge, macro.a, y + sgn * (0.0 - macro.i), 0.0, 0.0, 0.0, ContourChamfer.Type1, chamferAngle, 0.0, 0.0, 0.0);
                    un_point(Niveau.AILE_SUP, 3 - edge, macro.a + macro.g, y + sgn * (Cam.Shape.B / 2.0), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_point(Niveau.AILE_INF, edge, macro.e, y + sgn * (Cam.Shape.B / 2.0), 0.0, 0.0, 0.0, ContourChamfer.Type2, 0.0, chamferAngle, 0.0, 0.0);
                    un_point(Niveau.AILE_INF, edge, macro.e, y + sgn * (0.0 - macro.i), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_point(Niveau.AILE_INF, 3 - edge, macro.e + macro.h, y + sgn * (-Cam.Shape.B / 2.0), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                else
                {
                    un_point(Niveau.AILE_SUP, edge, macro.a, y + sgn * (-Cam.Shape.B / 2.0), 0.0, 0.0, 0.0, ContourChamfer.Type1, chamferAngle, 0.0, 0.0, 0.0);
                    un_point(Niveau.AILE_SUP, 3 - edge, macro.a, y + sgn * (Cam.Shape.B / 2.0), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_point(Niveau.AILE_INF, edge, macro.e, y + sgn * (Cam.Shape.B / 2.0), 0.0, 0.0, 0.0, ContourChamfer.Type2, 0.0, chamferAngle, 0.0, 0.0);
                    un_point(Niveau.AILE_INF, 3 - edge, macro.e, y + sgn * (-Cam.Shape.B / 2.0), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }

                // Same flag rule as in type 0, applied to the unflipped edge.
                if (edge == 0)
                {
                    bInteraction0 = true;
                    bInteraction3 = true;
                }
                else if (edge == 1)
                {
                    bInteraction1 = true;
                    bInteraction2 = true;
                }
            }

            // From here the profile repeats the type 0 geometry on the current edge, with one flip
            // at the end, so edge, y and sgn leave the method changed.
            if (macro.c != 0)
            {
                a1 = Math.Atan(macro.b / macro.c);
            }
            else
            {
                a1 = 0.0;
            }

            a2 = macro.c - (macro.a - macro.b - macro.d) * Math.Tan(a1) + (macro.d - macro.f) / Math.Tan(a1);
            a3 = (Cam.Shape.H - a2 - (macro.e - macro.f) * Math.Tan(a1)) / (Math.Tan(a1) + 1 / Math.Tan(a1));
            // First profile point, on the unflipped base line at x = a.
            un_point((Niveau)niv, edge, macro.a, y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            if (macro.r > 0.0)
            {
                double startX = macro.a - macro.b + macro.r * Math.Sin(a1);
                double endX = macro.a - macro.b - macro.r * Math.Cos(a1);
                double centerX = macro.a - macro.b + macro.r * Math.Sin(a1) - macro.r * Math.Cos(a1);
                double startY = macro.c - macro.r * Math.Cos(a1);
                double endY = macro.c - macro.r * Math.Sin(a1);
                double centerY = macro.c - macro.r * Math.Cos(a1) - macro.r * Math.Sin(a1);
                un_point((Niveau)niv, edge, startX, y + sgn * startY, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                aa = Angle_2_Points(startX, startY, centerX, centerY);
                ad = Angle_2_Points(endX, endY, centerX, centerY);
                if (edge == 1 || edge == 2)
                {
                    if (categ == "VMACROsens_horaire_H3B0L0")
                    {
                        // ad is set from the old aa, keeping the span ad − aa while the start
                        // moves to 90 − aa; aa = 30, ad = 120 give aa = 60, ad = 150.
                        ad = 90.0 - aa + ad - aa;
                        aa = 90.0 - aa;
                    }
                    else if (categ == "VMACROsens_horaire_H3B0L0")
                    {
                        aa -= 180.0;
                        ad -= 180.0;
                    }

                    un_point((Niveau)niv, edge, centerX, y + sgn * centerY, macro.r, aa, ad, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                else
                {
                    if (categ == "VMACROsens_horaire_H3B0L0")
                    {
                        // Mirrored about 360 and exchanged: aa = 30, ad = 120 become 240 and 330.
                        double swap = aa;
                        aa = 360.0 - ad;
                        ad = 360.0 - swap;
                    }

                    un_point((Niveau)niv, edge, centerX, y + sgn * centerY, macro.r, aa, ad, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }

                un_point((Niveau)niv, edge, endX, y + sgn * endY, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            else
            {
                un_point((Niveau)niv, edge, macro.a - macro.b, y + sgn * macro.c, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }

            un_point((Niveau)niv, edge, macro.d, y + sgn * (macro.c - (macro.a - macro.b - macro.d) * Math.Tan(a1)), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point((Niveau)niv, edge, macro.f, y + sgn * a2, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // In this branch endPoint and edgePoint feed the face angle for every closing edge
            // when categ matches.
            var endPoint = new Point2D();
            var edgePoint = new Point2D();
            if (macro.r > 0.0)
            {
                double startX = macro.e + a3 - macro.r * Math.Cos(a1);
                double endX = macro.e + a3 - macro.r * Math.Sin(a1);
                double centerX = macro.e + a3 - macro.r * Math.Sin(a1) - macro.r * Math.Cos(a1);
                double startY = a2 + (a3 + macro.e - macro.f) * Math.Tan(a1) - macro.r * Math.Sin(a1);
                double endY = a2 + (a3 + macro.e - macro.f) * Math.Tan(a1) + macro.r * Math.Cos(a1);
                double centerY = a2 + (a3 + macro.e - macro.f) * Math.Tan(a1) + macro.r * Math.Cos(a1) - macro.r * Math.Sin(a1);
                un_point((Niveau)niv, edge, startX, y + sgn * startY, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                aa = Angle_2_Points(startX, startY, centerX, centerY);
                ad = Angle_2_Points(endX, endY, centerX, centerY);
                if (edge == 1 || edge == 2)
                {
                    if (categ == "VMACROsens_horaire_H3B0L0")
                    {
                        // swap holds the old aa, so the new start is 180 − old ad and the new end
                        // is old aa − 90 + old ad.
                        double swap = aa;
                        aa = 180.0 - ad;
                        ad = swap - 90.0 + ad;
                    }
                    else if (categ == "VMACROsens_horaire_H3B0L0")
                    {
                        aa += 180.0;
                        ad += 180.0;
                    }

                    un_point((Niveau)niv, edge, centerX, y + sgn * centerY, macro.r, aa, ad, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                else
                {
                    if (categ == "VMACROsens_horaire_H3B0L0")
                    {
                        // Mirrored about 360 and exchanged, as for the first arc on edges 0 and 3.
                        double swap = aa;
                        aa = 360.0 - ad;
                        ad = 360.0 - swap;
                    }

                    un_point((Niveau)niv, edge, centerX, y + sgn * centerY, macro.r, aa, ad, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }

                un_point((Niveau)niv, edge, endX, y + sgn * endY, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // Stored after applying y and sgn, in global coordinates.
                endPoint.X = endX;
                endPoint.Y = y + sgn * endY;
            }
            else
            {
                un_point((Niveau)niv, edge, macro.e + a3, y + sgn * (a2 + (a3 + (macro.e - macro.f)) * Math.Tan(a1)), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                endPoint.X = macro.e + a3;
                endPoint.Y = y + sgn * (a2 + (a3 + (macro.e - macro.f)) * Math.Tan(a1));
            }

            // The only flip in this branch: the closing point lands on the opposite edge, and
            // edge, y and sgn stay flipped for later calls.
            edge = 3 - edge;
            if (edge < 2)
            {
                y = 0.0;
            }
            else
            {
                y = Cam.Shape.H;
            }

            sgn *= -1;
            un_point((Niveau)niv, edge, macro.e, y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            edgePoint.X = macro.e;
            edgePoint.Y = y;
            // With the categ match, edges 0 and 3 fill the Deb fields and return; edges 1 and 2
            // fall through to the Fin fields.
            if (categ == "VMACROsens_horaire_H3B0L0")
            {
                if (edge == 0 || edge == 3)
                {
                    face[1].usiDeb = 1;
                    // 90 minus the magnitude of Point2D.GetAngle for the closing point and the
                    // last profile point.
                    face[1].v0Deb = 90.0 - Math.Abs(Point2D.GetAngle(edgePoint, endPoint));
                    face[1].v1Deb = 0.0;
                    face[1].v2Deb = 0.0;
                    face[1].v3Deb = 0.0;
                    face[2].usiDeb = 1;
                    face[2].v0Deb = Utility.RadiansToDegrees(Math.Atan(macro.b / macro.c));
                    face[2].v1Deb = 0.0;
                    face[2].v2Deb = 0.0;
                    face[2].v3Deb = 0.0;
                    // Returning skips the Fin writes below, so each call writes only one of the
                    // two sets.
                    return;
                }

                // Reached for closing edges 1 and 2, with the same two angles as the Deb case.
                face[1].usiFin = 1;
                face[1].v0Fin = 90.0 - Math.Abs(Point2D.GetAngle(edgePoint, endPoint));
                face[1].v1Fin = 0.0;
                face[1].v2Fin = 0.0;
                face[1].v3Fin = 0.0;
                face[2].usiFin = 1;
                face[2].v0Fin = Utility.RadiansToDegrees(Math.Atan(macro.b / macro.c));
                face[2].v1Fin = 0.0;
                face[2].v2Fin = 0.0;
                face[2].v3Fin = 0.0;
            }
        }
    }
}
