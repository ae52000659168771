/*
 * Builds contour points for four macro subtypes on the current cam profile. Each method reads its
 * dimensions from macro and the section sizes from Cam.Shape, then hands every vertex or arc to
 * un_point in drawing order. The edge field picks the side. Edges 0 and 3 write face data into the
 * Deb fields, and edges 1 and 2 write it into the Fin fields. The final point or points of each
 * run use 3 - edge, which swaps 0 with 3 and 1 with 2. The methods read the shared fields niv,
 * edge, y, sgn and macro, and write face, ad, aa and the bInteraction flags.
 */
using System;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;

namespace ValvoNia.Cad.Cam.VMacroC;

internal partial class CMacro
{
    /// <summary>
    /// Emits five points from e to a, each at y plus sgn times its height: d, c and b sit at H
    /// minus h, g and f, and a sits at the full H. It then gives faces 2 and 1 usi 1 and stores the
    /// complement of a slope in degrees, atan(|H - h| / |e - d|) for face 2 and atan(|f| / |a - b|)
    /// for face 1, as |90 - angle|. For example, H - h = 10 and e - d = 10 give 45 degrees and a
    /// stored 45, while e - d = 5.77 gives 60 and a stored 30.
    /// </summary>
    internal void DrawGroup1SubType175(CCam Cam)
    {
        // Without a cam there is no shape height to measure from, so nothing is drawn and no face
        // is changed.
        if (Cam == null)
        {
            return;
        }
        this.un_point((Niveau)niv, edge, macro.e, this.y + 0.0 * (double)sgn, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        un_point((Niveau)niv, edge, macro.d, (double)sgn * (Cam.Shape.H - macro.h) + this.y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        un_point((Niveau)niv, edge, macro.c, (double)sgn * (Cam.Shape.H - macro.g) + this.y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        un_point((Niveau)niv, edge, macro.b, (double)sgn * (Cam.Shape.H - macro.f) + this.y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        // Only this last point uses 3 - edge, so the run ends on the opposite edge code.
        un_point((Niveau)niv, 3 - edge, macro.a, (double)sgn * Cam.Shape.H + this.y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        double angle;
        // Edges 0 and 3 write the Deb fields and return; edges 1 and 2 fall through and write the
        // same values into the Fin fields.
        if (edge == 0 || edge == 3)
        {
            // If e equals d and H - h is not zero, the division gives infinity, Atan returns pi/2
            // and the stored value is 0.
            angle = Math.Atan(Math.Abs(Cam.Shape.H - macro.h) / Math.Abs(macro.e - macro.d));
            face[2].usiDeb = 1;
            face[2].v0Deb = Math.Abs(90.0 - angle * 180.0 / Math.PI);
            angle = Math.Atan(Math.Abs(macro.f) / Math.Abs(macro.a - macro.b));
            face[1].usiDeb = 1;
            face[1].v0Deb = Math.Abs(90.0 - angle * 180.0 / Math.PI);
            return;
        }
        angle = Math.Atan(Math.Abs(Cam.Shape.H - macro.h) / Math.Abs(macro.e - macro.d));
        face[2].usiFin = 1;
        face[2].v0Fin = Math.Abs(90.0 - angle * 180.0 / Math.PI);
        angle = Math.Atan(Math.Abs(macro.f) / Math.Abs(macro.a - macro.b));
        face[1].usiFin = 1;
        face[1].v0Fin = Math.Abs(90.0 - angle * 180.0 / Math.PI);
    }

    /// <summary>
    /// Draws an eight-point stepped profile: a bevel start at y, a vertical at b from E - f to E, a
    /// step across to c, a vertical at c up to H - E, back across to a, up by d, and a closing
    /// bevel point at H. Each bevel offset is its depth times the tangent of its angle in degrees.
    /// For example, E = 10, f = 4 and g = 30 give 6 * tan 30 deg = 3.46, so the first point sits at
    /// b + 3.46. Face 1 keeps the g/f chamfer and face 2 the e/d chamfer.
    /// </summary>
    internal void DrawGroup1SubType177(CCam Cam)
    {
        // Math.Abs on g makes a negative angle bevel the same way as a positive one.
        this.un_point((Niveau)niv, edge, macro.b + (Cam.Shape.E - macro.f) * Math.Tan(Math.Abs(macro.g) * Math.PI / 180.0), this.y + 0.0 * (double)sgn, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        un_point((Niveau)niv, edge, macro.b, Cam.Shape.E - macro.f, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        un_point((Niveau)niv, edge, macro.b, Cam.Shape.E, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        un_point((Niveau)niv, edge, macro.c, Cam.Shape.E, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        un_point((Niveau)niv, edge, macro.c, Cam.Shape.H - Cam.Shape.E, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        un_point((Niveau)niv, edge, macro.a, Cam.Shape.H - Cam.Shape.E, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        un_point((Niveau)niv, edge, macro.a, Cam.Shape.H - Cam.Shape.E + macro.d, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        un_point((Niveau)niv, 3 - edge, macro.a + (Cam.Shape.E - macro.d) * Math.Tan(Math.Abs(macro.e) * Math.PI / 180.0), Cam.Shape.H, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        if (edge == 0 || edge == 3)
        {
            // The usi code comes from GetStandardChamferUsiFromValue, given the angle, two zero
            // slots, the depth and E; v0 keeps the angle and v2 the depth.
            face[1].usiDeb = GetStandardChamferUsiFromValue(macro.g, 0.0, 0.0, macro.f, Cam.Shape.E);
            face[1].v0Deb = macro.g;
            face[1].v2Deb = macro.f;
            face[2].usiDeb = GetStandardChamferUsiFromValue(macro.e, 0.0, 0.0, macro.d, Cam.Shape.E);
            face[2].v0Deb = macro.e;
            face[2].v2Deb = macro.d;
            return;
        }
        face[1].usiFin = GetStandardChamferUsiFromValue(macro.g, 0.0, 0.0, macro.f, Cam.Shape.E);
        face[1].v0Fin = macro.g;
        face[1].v2Fin = macro.f;
        face[2].usiFin = GetStandardChamferUsiFromValue(macro.e, 0.0, 0.0, macro.d, Cam.Shape.E);
        face[2].v0Fin = macro.e;
        face[2].v2Fin = macro.d;
    }

    /// <summary>
    /// Draws a profile with chamfered ends on the f side (angles j and k) and on the a side (angles
    /// alpha and beta). It then adds optional arcs of radius r and s across width B on the AILE_INF
    /// and AILE_SUP levels, and records both chamfers on faces 1 and 2.
    /// </summary>
    internal void DrawGroup1SubType178(CCam Cam)
    {
        // chordR is the distance from the arc centre to a chord of length B, so r must be at least
        // B/2 or the root is NaN; r = 10 and B = 12 give 8.
        double chordR = System.Math.Sqrt(macro.r * macro.r - Cam.Shape.B * Cam.Shape.B / 4.0);
        // This is the half-angle the chord subtends, negated, so in the r = 10, B = 12 example the
        // arc runs from -36.87 to 36.87 degrees.
        double startR = -System.Math.Acos(chordR / macro.r) * 180.0 / System.Math.PI;
        double endR = 0.0 - startR;
        double chordS = System.Math.Sqrt(macro.s * macro.s - Cam.Shape.B * Cam.Shape.B / 4.0);
        double startS = -System.Math.Acos(chordS / macro.s) * 180.0 / System.Math.PI;
        double endS = 0.0 - startS;
        // Edges 1 and 2 centre the arc on 180 degrees instead of 0, so the start becomes 143.13
        // and the end 216.87.
        if (edge > 0 && edge < 3)
        {
            startR = 180.0 + startR;
            endR = 360.0 - startR;
            startS = 180.0 + startS;
            endS = 360.0 - startS;
        }
        un_point((Niveau)niv, edge, macro.f + (Cam.Shape.E - macro.h - macro.i) * System.Math.Tan(System.Math.Abs(macro.j) * System.Math.PI / 180.0), y + (double)sgn * 0.0, 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        un_point((Niveau)niv, edge, macro.f, Cam.Shape.E - macro.h - macro.i, 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        un_point((Niveau)niv, edge, macro.f, Cam.Shape.E - macro.i, 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        un_point((Niveau)niv, edge, macro.f + macro.i * System.Math.Tan(System.Math.Abs(macro.k) * System.Math.PI / 180.0), y + (double)sgn * Cam.Shape.E, 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        un_point((Niveau)niv, edge, macro.f, Cam.Shape.E, 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        un_point((Niveau)niv, edge, macro.f, macro.g - macro.p, 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        un_point((Niveau)niv, edge, macro.f - macro.o, macro.g, 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        un_point((Niveau)niv, edge, macro.l, macro.g, 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        un_point((Niveau)niv, 3 - edge, macro.a + (Cam.Shape.E - macro.c - macro.d) * System.Math.Tan(System.Math.Abs(macro.alpha) * System.Math.PI / 180.0), Cam.Shape.H, 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        un_point((Niveau)niv, 3 - edge, macro.a, Cam.Shape.H - Cam.Shape.E + macro.c + macro.d, 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        un_point((Niveau)niv, 3 - edge, macro.a, Cam.Shape.H - Cam.Shape.E + macro.d, 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        un_point((Niveau)niv, 3 - edge, macro.a + macro.d * System.Math.Tan(System.Math.Abs(macro.beta) * System.Math.PI / 180.0), y + (double)sgn * (Cam.Shape.H - Cam.Shape.E), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        un_point((Niveau)niv, 3 - edge, macro.a, Cam.Shape.H - Cam.Shape.E, 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        un_point((Niveau)niv, 3 - edge, macro.a, Cam.Shape.H - macro.b + macro.n, 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        un_point((Niveau)niv, 3 - edge, macro.a - macro.m, Cam.Shape.H - macro.b, 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        un_point((Niveau)niv, 3 - edge, macro.e, Cam.Shape.H - macro.b, 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        // A start angle below zero is lifted into 0 to 360, so -36.87 is passed as 323.13.
        if (startR < 0.0)
        {
            startR += 360.0;
        }
        if (endR < 0.0)
        {
            endR += 360.0;
        }
        // A zero radius skips the arc, so the NaN angles a zero r produces are never passed on.
        if (macro.r > 0.0)
        {
            // The side picks the flag: edges 0 and 3 set interaction 3 and edges 1 and 2 set
            // interaction 2, while the s arc below uses 0 and 1.
            if (edge == 0 || edge == 3)
            {
                bInteraction3 = true;
            }
            else
            {
                bInteraction2 = true;
            }
            // offsetR is the sagitta r - chordR, 2 in the example. The chord ends sit offsetR
            // short of the x of the point drawn at H, and the centre sits chordR further back, so
            // centre + r lands exactly on that x.
            double offsetR = System.Math.Abs(chordR - macro.r);
            // Three entries follow: the chord end at +B/2, the arc with its centre at y 0, radius
            // r and the computed angles, then the other chord end at -B/2 on the opposite edge
            // code.
            un_point(Niveau.AILE_INF, edge, 0.0 - offsetR + macro.a + (Cam.Shape.E - macro.c - macro.d) * System.Math.Tan(System.Math.Abs(macro.alpha) * System.Math.PI / 180.0), Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point(Niveau.AILE_INF, edge, 0.0 - offsetR + macro.a + (Cam.Shape.E - macro.c - macro.d) * System.Math.Tan(System.Math.Abs(macro.alpha) * System.Math.PI / 180.0) - chordR, 0.0, macro.r, startR, endR, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point(Niveau.AILE_INF, 3 - edge, 0.0 - offsetR + macro.a + (Cam.Shape.E - macro.c - macro.d) * System.Math.Tan(System.Math.Abs(macro.alpha) * System.Math.PI / 180.0), 0.0 - Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        }
        if (macro.s > 0.0)
        {
            if (edge == 0 || edge == 3)
            {
                bInteraction0 = true;
            }
            else
            {
                bInteraction1 = true;
            }
            double offsetS = System.Math.Abs(chordS - macro.s);
            // This uses the same construction as the r arc, measured from the x of the first top
            // point, with the chord ends running from -B/2 to +B/2.
            un_point(Niveau.AILE_SUP, edge, 0.0 - offsetS + macro.f + (Cam.Shape.E - macro.h - macro.i) * System.Math.Tan(System.Math.Abs(macro.j) * System.Math.PI / 180.0), 0.0 - Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point(Niveau.AILE_SUP, edge, 0.0 - offsetS + macro.f + (Cam.Shape.E - macro.h - macro.i) * System.Math.Tan(System.Math.Abs(macro.j) * System.Math.PI / 180.0) - chordS, 0.0, macro.s, startS, endS, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point(Niveau.AILE_SUP, 3 - edge, 0.0 - offsetS + macro.f + (Cam.Shape.E - macro.h - macro.i) * System.Math.Tan(System.Math.Abs(macro.j) * System.Math.PI / 180.0), Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        }
        // Face 1 stores j, k, h, i and face 2 stores beta, alpha, c, d; the usi call receives the
        // two depths in the reverse order (i before h, d before c) from the v2 and v3 slots.
        if (edge == 0 || edge == 3)
        {
            face[1].usiDeb = GetStandardChamferUsiFromValue(macro.j, macro.k, macro.i, macro.h, Cam.Shape.E);
            face[1].v0Deb = macro.j;
            face[1].v1Deb = macro.k;
            face[1].v2Deb = macro.h;
            face[1].v3Deb = macro.i;
            face[2].usiDeb = GetStandardChamferUsiFromValue(macro.beta, macro.alpha, macro.d, macro.c, Cam.Shape.E);
            face[2].v0Deb = macro.beta;
            face[2].v1Deb = macro.alpha;
            face[2].v2Deb = macro.c;
            face[2].v3Deb = macro.d;
            return;
        }
        face[1].usiFin = GetStandardChamferUsiFromValue(macro.j, macro.k, macro.i, macro.h, Cam.Shape.E);
        face[1].v0Fin = macro.j;
        face[1].v1Fin = macro.k;
        face[1].v2Fin = macro.h;
        face[1].v3Fin = macro.i;
        face[2].usiFin = GetStandardChamferUsiFromValue(macro.beta, macro.alpha, macro.d, macro.c, Cam.Shape.E);
        face[2].v0Fin = macro.beta;
        face[2].v1Fin = macro.alpha;
        face[2].v2Fin = macro.c;
        face[2].v3Fin = macro.d;
    }

    internal void DrawGroup1SubType179(CCam Cam)
    {
        if (macro.a + macro.r > Cam.Shape.H)
        {
            if (macro.a - macro.r > Cam.Shape.E)
            {
                // endX is where the circle meets Y = H, at b + sqrt(r² - (a - H)²), and startY is
                // where it meets x = 0 below the centre, at a - sqrt(r² - b²); both give NaN
                // unless r is at least |a - H| and |b|.
                double endX = macro.b + Math.Sqrt(macro.r * macro.r - (macro.a - Cam.Shape.H) * (macro.a - Cam.Shape.H));
                double startY = macro.a - Math.Sqrt(macro.r * macro.r - macro.b * macro.b);
                if (edge == 0 || edge == 3)
                {
                    ad = Angle_2_Points(0.0, startY, macro.b, macro.a);
                    aa = Angle_2_Points(endX, Cam.Shape.H, macro.b, macro.a);
                }
                else
                {
                    // Edges 1 and 2 take the angles with the centre as the first point and add 90
                    // degrees.
                    ad = 90.0 + Angle_2_Points(macro.b, macro.a, 0.0, startY);
                    aa = 90.0 + Angle_2_Points(macro.b, macro.a, endX, Cam.Shape.H);
                }
                // The run starts at endX on Y = H, passes through the arc, reaches startY on x = 0
                // and ends at Y = 0 with the opposite edge code.
                un_point(Niveau.AME, edge, endX, this.y + (double)sgn * 0.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point(Niveau.AME, edge, macro.b, this.y + (double)sgn * (Cam.Shape.H - macro.a), macro.r, ad, aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point(Niveau.AME, edge, 0.0, this.y + (double)sgn * (Cam.Shape.H - startY), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point(Niveau.AME, 3 - edge, 0.0, y + (double)sgn * Cam.Shape.H, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                return;
            }
        }
        // Here the circle lies wholly inside the band from E to H - E and cuts x = 0 at a ±
        // halfChord; for example, r = 5 and b = 3 give a halfChord of 4.
        if (macro.a + macro.r < Cam.Shape.H - Cam.Shape.E && macro.a - macro.r > Cam.Shape.E)
        {
            double halfChord = Math.Sqrt(macro.r * macro.r - macro.b * macro.b);
            if (edge == 0 || edge == 3)
            {
                ad = Angle_2_Points(0.0, macro.a - halfChord, macro.b, macro.a);
                aa = Angle_2_Points(0.0, macro.a + halfChord, macro.b, macro.a);
            }
            else
            {
                ad = Angle_2_Points(macro.b, macro.a, 0.0, macro.a - halfChord);
                aa = Angle_2_Points(macro.b, macro.a, 0.0, macro.a + halfChord);
            }
            // This case draws on the niv level, while the other two cases use AME.
            un_point((Niveau)niv, edge, 0.0, this.y + (double)sgn * 0.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point((Niveau)niv, edge, 0.0, y + (double)sgn * (Cam.Shape.H - macro.a - halfChord), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point((Niveau)niv, edge, macro.b, y + (double)sgn * (Cam.Shape.H - macro.a), macro.r, ad, aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point((Niveau)niv, edge, 0.0, y + (double)sgn * (Cam.Shape.H - macro.a + halfChord), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point((Niveau)niv, 3 - edge, 0.0, y + (double)sgn * Cam.Shape.H, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            return;
        }
        // Here the circle crosses Y = 0: endX = b + sqrt(r² - a²) is that crossing, and startY = a
        // + sqrt(r² - b²) is its upper crossing with x = 0.
        if (macro.a + macro.r < Cam.Shape.H - Cam.Shape.E && macro.a - macro.r < 0.0)
        {
            double endX = macro.b + Math.Sqrt(macro.r * macro.r - macro.a * macro.a);
            double startY = macro.a + Math.Sqrt(Math.Pow(macro.r, 2.0) - Math.Pow(macro.b, 2.0));
            if (edge == 0 || edge == 3)
            {
                aa = Angle_2_Points(0.0, startY, macro.b, macro.a);
                ad = Angle_2_Points(endX, 0.0, macro.b, macro.a);
            }
            else
            {
                // 90 - (x - 90) equals 180 - x, which mirrors each angle about 90 degrees; here ad
                // comes from the startY point, whereas on edges 0 and 3 it comes from the endX
                // point.
                ad = 90.0 - (Angle_2_Points(0.0, startY, macro.b, macro.a) - 90.0);
                aa = 90.0 - (Angle_2_Points(endX, 0.0, macro.b, macro.a) - 90.0);
            }
            un_point(Niveau.AME, edge, 0.0, this.y + (double)sgn * 0.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point(Niveau.AME, edge, 0.0, this.y + (double)sgn * (Cam.Shape.H - startY), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point(Niveau.AME, edge, macro.b, this.y + (double)sgn * (Cam.Shape.H - macro.a), macro.r, ad, aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point(Niveau.AME, 3 - edge, endX, this.y + (double)sgn * Cam.Shape.H, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        }
    }
}
