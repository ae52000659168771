/*
 * Builds cut contours at a profile end from a macro's dimensions and the section sizes in
 * Cam.Shape. Each method reads the shared fields macro, edge, y and sgn and passes points one by
 * one to un_point, so the order of calls is the contour order. Heights are y plus sgn times a
 * distance on the web level. Every contour ends with a point filed under 3 - edge, which swaps 0
 * with 3 and 1 with 2. Calls that pass macro.r as a radius take their angles from the shared ad
 * and aa fields, so those fields are set just before each such call.
 */
using System;
using ValvoNia.Cad.Cam.Blocs;

namespace ValvoNia.Cad.Cam.VMacroC
{
    internal partial class CMacro
    {
        /// <summary>
        /// Draws a web contour with two rounded corners, one near each flange, joined by a line
        /// tilted by macro.c degrees. It then records end codes and angles for face[1] and face[2]
        /// from the signs of macro.a and macro.b.
        /// </summary>
        internal void DrawGroup1SubType54(CCam Cam)
        {
            // A null Cam returns at once, so no point is drawn and no face data is changed.
            if ((Cam == null ? 0 : 1) == 0)
            {
                return;
            }
            double angle = macro.c;
            // Edges 1 and 2 flip the sign of macro.c, so the branch at the test below depends on
            // both c and edge. For example, c = 5 on edge 2 gives angle -5, which takes the else
            // branch.
            if (edge == 1 || edge == 2)
            {
                angle *= -1.0;
            }
            double offsetA = 0.0;
            double offsetB = 0.0;
            double webOffset = 0.0;
            // Each offset is a thickness times the tangent of an absolute angle. With E = 10 and a
            // = 45, offsetA = 10. With H = 200, E = 10 and c = 5, webOffset = 180 × tan 5° ≈
            // 15.75.
            offsetA = Cam.Shape.E * Math.Tan(Math.Abs(macro.a) * Math.PI / 180.0);
            offsetB = Cam.Shape.E * Math.Tan(Math.Abs(macro.b) * Math.PI / 180.0);
            webOffset = (Cam.Shape.H - 2.0 * Cam.Shape.E) * Math.Tan(Math.Abs(angle) * Math.PI / 180.0);
            // usi is consumed by the chamfered point in either branch before it is reused for the
            // face codes further down. Any new use of the chamfer value must come before that
            // reuse.
            int usi = GetStandardChamferUsiFromValue(macro.alpha, macro.beta, Cam.Shape.A - macro.e - macro.d, macro.e, Cam.Shape.A);
            int edgeCase;
            int firstEdge;
            // An angle of exactly zero takes the else branch, and there webOffset is 0.
            if (angle > 0.0)
            {
                // The path runs from offsetA on y to the inner corner at (0, E), then to (r, E).
                // That last point lies r from the arc centre (0, E) used below.
                un_point(Niveau.AME, edge, offsetA, y + 0.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point(Niveau.AME, edge, 0.0, y + (double)sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point(Niveau.AME, edge, macro.r, y + (double)sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                edgeCase = edge;
                switch (edgeCase)
                {
                    case 0:
                    case 3:
                        // For edges 0 and 3 the start angle is 270 + (270 - X), with X the
                        // Angle_2_Points result, which mirrors X about 270. Edges 1 and 2 start at
                        // 180 and end at X itself.
                        ad = 270.0 + (270.0 - Angle_2_Points(0.0, Cam.Shape.E, macro.r * Math.Sin(Math.Abs(angle) * Math.PI / 180.0), Cam.Shape.E + macro.r * Math.Cos(Math.Abs(angle) * Math.PI / 180.0)));
                        aa = 0.0;
                        break;
                    case 1:
                    case 2:
                        ad = 180.0;
                        aa = 270.0 - (270.0 - Angle_2_Points(0.0, Cam.Shape.E, macro.r * Math.Sin(Math.Abs(angle) * Math.PI / 180.0), Cam.Shape.E + macro.r * Math.Cos(Math.Abs(angle) * Math.PI / 180.0)));
                        break;
                }
                un_point(Niveau.AME, edge, 0.0, y + (double)sgn * Cam.Shape.E, macro.r, ad, aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // The arc ends at (r sin θ, E + r cos θ), which is also r from (0, E). With r =
                // 10, θ = 30° and E = 10 this gives (5, 18.66). This point alone carries the
                // chamfer code and its four values.
                un_point(Niveau.AME, edge, macro.r * Math.Sin(Math.Abs(angle) * Math.PI / 180.0), y + (double)sgn * (Cam.Shape.E + macro.r * Math.Cos(Math.Abs(angle) * Math.PI / 180.0)), 0.0, 0.0, 0.0, (ContourChamfer)usi, macro.alpha, macro.beta, Cam.Shape.A - macro.d - macro.e, macro.e);
                // This starts the second arc, the mirror of the first about the web middle. Its
                // centre is (webOffset, H - E), and the point lies r from that centre.
                un_point(Niveau.AME, edge, webOffset - macro.r * Math.Sin(Math.Abs(angle) * Math.PI / 180.0), y + (double)sgn * (Cam.Shape.H - Cam.Shape.E - macro.r * Math.Cos(Math.Abs(angle) * Math.PI / 180.0)), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                edgeCase = edge;
                switch (edgeCase)
                {
                    case 0:
                    case 3:
                        ad = 0.0;
                        // Here the angle is mirrored about 90 instead: edges 0 and 3 end at 180 -
                        // X and start at 0. Edges 1 and 2 start at X and end at 180.
                        aa = 90.0 + (90.0 - Angle_2_Points(webOffset, Cam.Shape.H - Cam.Shape.E, webOffset - macro.r * Math.Sin(Math.Abs(angle) * Math.PI / 180.0), Cam.Shape.H - Cam.Shape.E - macro.r * Math.Cos(Math.Abs(angle) * Math.PI / 180.0)));
                        break;
                    case 1:
                    case 2:
                        aa = 180.0;
                        ad = 90.0 - (90.0 - Angle_2_Points(webOffset, Cam.Shape.H - Cam.Shape.E, webOffset - macro.r * Math.Sin(Math.Abs(angle) * Math.PI / 180.0), Cam.Shape.H - Cam.Shape.E - macro.r * Math.Cos(Math.Abs(angle) * Math.PI / 180.0)));
                        break;
                }
                un_point(Niveau.AME, edge, webOffset, y + (double)sgn * (Cam.Shape.H - Cam.Shape.E), macro.r, ad, aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point(Niveau.AME, edge, webOffset + macro.r, y + (double)sgn * (Cam.Shape.H - Cam.Shape.E), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // The run continues to webOffset + offsetB on the H - E line, then closes at full
                // height on the opposite edge.
                un_point(Niveau.AME, edge, webOffset + offsetB, y + (double)sgn * (Cam.Shape.H - Cam.Shape.E), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point(Niveau.AME, 3 - edge, webOffset, y + (double)sgn * Cam.Shape.H, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // firstEdge is 1 only for edge 0, so the test below is true for edges 0 and 3 and
                // false for edges 1 and 2.
                if (edge != 0)
                {
                    firstEdge = 0;
                }
                else
                {
                    firstEdge = 1;
                }
                if (firstEdge != 0 || edge == 3)
                {
                    // The code for a is 1 when a > 0, 2 when a < 0 and 0 when a is zero. The code
                    // for b uses the opposite sign mapping. Edges 0 and 3 fill the Deb fields, and
                    // edges 1 and 2 fill the Fin fields.
                    usi = 0;
                    if (macro.a > 0.0)
                    {
                        usi = 1;
                    }
                    else if (macro.a < 0.0)
                    {
                        usi = 2;
                    }
                    face[1].usiDeb = usi;
                    face[1].v0Deb = Math.Abs(macro.a);
                    face[1].v1Deb = Math.Abs(macro.a);
                    usi = 0;
                    if (macro.b < 0.0)
                    {
                        usi = 1;
                    }
                    else if (macro.b > 0.0)
                    {
                        usi = 2;
                    }
                    face[2].usiDeb = usi;
                    face[2].v0Deb = Math.Abs(macro.b);
                    face[2].v1Deb = Math.Abs(macro.b);
                }
                else
                {
                    usi = 0;
                    if (macro.a > 0.0)
                    {
                        usi = 1;
                    }
                    else if (macro.a < 0.0)
                    {
                        usi = 2;
                    }
                    face[1].usiFin = usi;
                    face[1].v0Fin = Math.Abs(macro.a);
                    face[1].v1Fin = Math.Abs(macro.a);
                    usi = 0;
                    if (macro.b < 0.0)
                    {
                        usi = 1;
                    }
                    else if (macro.b > 0.0)
                    {
                        usi = 2;
                    }
                    face[2].usiFin = usi;
                    face[2].v0Fin = Math.Abs(macro.b);
                    face[2].v1Fin = Math.Abs(macro.b);
                }
            }
            else
            {
                // This mirrors the branch above. It starts at webOffset and ends at offsetA, with
                // arcs centred at (webOffset, E) and (0, H - E).
                un_point(Niveau.AME, edge, webOffset, y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point(Niveau.AME, edge, webOffset + offsetB, y + (double)sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point(Niveau.AME, edge, webOffset + macro.r, y + (double)sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                edgeCase = edge;
                switch (edgeCase)
                {
                    case 0:
                    case 3:
                        // The mirroring about 270 is the same as before, but X is now measured
                        // from the centre (webOffset, E).
                        ad = 270.0 + (270.0 - Angle_2_Points(webOffset, Cam.Shape.E, webOffset - macro.r * Math.Sin(Math.Abs(angle) * Math.PI / 180.0), Cam.Shape.E + macro.r * Math.Cos(Math.Abs(angle) * Math.PI / 180.0)));
                        aa = 0.0;
                        break;
                    case 1:
                    case 2:
                        ad = 180.0;
                        aa = 270.0 - (270.0 - Angle_2_Points(webOffset, Cam.Shape.E, webOffset - macro.r * Math.Sin(Math.Abs(angle) * Math.PI / 180.0), Cam.Shape.E + macro.r * Math.Cos(Math.Abs(angle) * Math.PI / 180.0)));
                        break;
                }
                un_point(Niveau.AME, edge, webOffset, y + (double)sgn * Cam.Shape.E, macro.r, ad, aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // The chamfered end of the lower arc lies at webOffset - r sin θ, which is r from
                // (webOffset, E).
                un_point(Niveau.AME, edge, webOffset - macro.r * Math.Sin(Math.Abs(angle) * Math.PI / 180.0), y + (double)sgn * (Cam.Shape.E + macro.r * Math.Cos(Math.Abs(angle) * Math.PI / 180.0)), 0.0, 0.0, 0.0, (ContourChamfer)usi, macro.alpha, macro.beta, Cam.Shape.A - macro.d - macro.e, macro.e);
                un_point(Niveau.AME, edge, macro.r * Math.Sin(Math.Abs(angle) * Math.PI / 180.0), y + (double)sgn * (Cam.Shape.H - Cam.Shape.E - macro.r * Math.Cos(Math.Abs(angle) * Math.PI / 180.0)), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                edgeCase = edge;
                switch (edgeCase)
                {
                    case 0:
                    case 3:
                        ad = 0.0;
                        // The angle is mirrored about 90 around the centre (0, H - E).
                        aa = 90.0 + (90.0 - Angle_2_Points(0.0, Cam.Shape.H - Cam.Shape.E, macro.r * Math.Sin(Math.Abs(angle) * Math.PI / 180.0), Cam.Shape.H - Cam.Shape.E - macro.r * Math.Cos(Math.Abs(angle) * Math.PI / 180.0)));
                        break;
                    case 1:
                    case 2:
                        aa = 180.0;
                        ad = 90.0 - (90.0 - Angle_2_Points(0.0, Cam.Shape.H - Cam.Shape.E, macro.r * Math.Sin(Math.Abs(angle) * Math.PI / 180.0), Cam.Shape.H - Cam.Shape.E - macro.r * Math.Cos(Math.Abs(angle) * Math.PI / 180.0)));
                        break;
                }
                un_point(Niveau.AME, edge, 0.0, y + (double)sgn * (Cam.Shape.H - Cam.Shape.E), macro.r, ad, aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point(Niveau.AME, edge, macro.r, y + (double)sgn * (Cam.Shape.H - Cam.Shape.E), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point(Niveau.AME, edge, 0.0, y + (double)sgn * (Cam.Shape.H - Cam.Shape.E), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point(Niveau.AME, 3 - edge, offsetA, y + (double)sgn * Cam.Shape.H, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                if (edge != 0)
                {
                    firstEdge = 0;
                }
                else
                {
                    firstEdge = 1;
                }
                if (firstEdge != 0 || edge == 3)
                {
                    // The sign mappings are swapped from the angle > 0 branch: a < 0 gives 1 and a
                    // > 0 gives 2, while b > 0 gives 1 and b < 0 gives 2.
                    usi = 0;
                    if (macro.a < 0.0)
                    {
                        usi = 1;
                    }
                    else if (macro.a > 0.0)
                    {
                        usi = 2;
                    }
                    face[1].usiDeb = usi;
                    face[1].v0Deb = Math.Abs(macro.a);
                    face[1].v1Deb = Math.Abs(macro.a);
                    usi = 0;
                    if (macro.b > 0.0)
                    {
                        usi = 1;
                    }
                    else if (macro.b < 0.0)
                    {
                        usi = 2;
                    }
                    face[2].usiDeb = usi;
                    face[2].v0Deb = Math.Abs(macro.b);
                    face[2].v1Deb = Math.Abs(macro.b);
                }
                else
                {
                    usi = 0;
                    if (macro.a < 0.0)
                    {
                        usi = 1;
                    }
                    else if (macro.a > 0.0)
                    {
                        usi = 2;
                    }
                    face[1].usiFin = usi;
                    face[1].v0Fin = Math.Abs(macro.a);
                    face[1].v1Fin = Math.Abs(macro.a);
                    usi = 0;
                    if (macro.b > 0.0)
                    {
                        usi = 1;
                    }
                    else if (macro.b < 0.0)
                    {
                        usi = 2;
                    }
                    face[2].usiFin = usi;
                    face[2].v0Fin = Math.Abs(macro.b);
                    face[2].v1Fin = Math.Abs(macro.b);
                }
            }
        }
        /// <summary>
        /// Draws a web cut at webX, with optional rounded corners at heights b and H - b and an
        /// inner segment between them. It then adds a straight line on each flange, tilted by
        /// macro.alpha, and sets two interaction flags.
        /// </summary>
        internal void DrawGroup1SubType55(CCam Cam)
        {
            if ((Cam == null ? 0 : 1) == 0)
            {
                return;
            }
            double webX = 0.0;
            int firstEdge;
            if (edge != 0)
            {
                firstEdge = 0;
            }
            else
            {
                firstEdge = 1;
            }
            // Edges 0 and 3 subtract the tilt and edges 1 and 2 add it. With a = 100, A = 20 and
            // alpha = 10°, A/2 × tan 10° ≈ 1.76, which gives webX ≈ 98.24 or 101.76.
            if (firstEdge != 0 || edge == 3)
            {
                webX = macro.a - Cam.Shape.A / 2.0 * Math.Tan(macro.alpha * Math.PI / 180.0);
            }
            else
            {
                webX = macro.a + Cam.Shape.A / 2.0 * Math.Tan(macro.alpha * Math.PI / 180.0);
            }
            double betaOffset = 0.0;
            // betaOffset stays 0 unless beta is positive, so a negative beta gives a vertical
            // inner segment at x = 0.
            if (macro.beta > 0.0)
            {
                betaOffset = Cam.Shape.A * Math.Tan(Math.Abs(macro.beta) * Math.PI / 180.0);
            }
            un_point(Niveau.AME, edge, webX, y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // A zero radius gives a square corner at (webX, b) instead of three arc points.
            if (macro.r != 0.0)
            {
                int lowerFirstEdge;
                if (edge != 0)
                {
                    lowerFirstEdge = 0;
                }
                else
                {
                    lowerFirstEdge = 1;
                }
                // Edges 0 and 3 sweep the lower arc from 270 to 0. Edges 1 and 2 sweep it from 180
                // to 270.
                if (lowerFirstEdge != 0 || edge == 3)
                {
                    ad = 270.0;
                    aa = 0.0;
                }
                else
                {
                    ad = 180.0;
                    aa = 270.0;
                }
                // Both ends of the arc, (webX, b - r) and (webX - r, b), lie r from the centre
                // (webX - r, b - r).
                un_point(Niveau.AME, edge, webX, y + (double)sgn * (macro.b - macro.r), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point(Niveau.AME, edge, webX - macro.r, y + (double)sgn * (macro.b - macro.r), macro.r, ad, aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point(Niveau.AME, edge, webX - macro.r, y + (double)sgn * macro.b, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            else
            {
                un_point(Niveau.AME, edge, webX, y + (double)sgn * macro.b, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            // A positive d adds a step point at x = d on the same height before the line to the
            // inner segment.
            if (macro.d > 0.0)
            {
                un_point(Niveau.AME, edge, macro.d, y + (double)sgn * macro.b, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            // The inner segment runs at betaOffset from height b + c up to H - (b + c), symmetric
            // about the web middle.
            un_point(Niveau.AME, edge, betaOffset, y + (double)sgn * (macro.b + macro.c), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point(Niveau.AME, edge, betaOffset, y + (double)sgn * (Cam.Shape.H - (macro.b + macro.c)), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            if (macro.d > 0.0)
            {
                un_point(Niveau.AME, edge, macro.d, y + (double)sgn * (Cam.Shape.H - macro.b), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            // The upper corner mirrors the lower one. Its centre is (webX - r, H - b + r), and it
            // meets the points (webX - r, H - b) and (webX, H - b + r).
            if (macro.r != 0.0)
            {
                int upperFirstEdge;
                if (edge != 0)
                {
                    upperFirstEdge = 0;
                }
                else
                {
                    upperFirstEdge = 1;
                }
                if (upperFirstEdge != 0 || edge == 3)
                {
                    ad = 0.0;
                    aa = 90.0;
                }
                else
                {
                    ad = 90.0;
                    aa = 180.0;
                }
                un_point(Niveau.AME, edge, webX - macro.r, y + (double)sgn * (Cam.Shape.H - macro.b), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point(Niveau.AME, edge, webX - macro.r, y + (double)sgn * (Cam.Shape.H - macro.b + macro.r), macro.r, ad, aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point(Niveau.AME, edge, webX, y + (double)sgn * (Cam.Shape.H - macro.b + macro.r), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            else
            {
                un_point(Niveau.AME, edge, webX, y + (double)sgn * (Cam.Shape.H - macro.b), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            // The web run closes at full height H on the opposite edge.
            un_point(Niveau.AME, 3 - edge, webX, y + (double)sgn * Cam.Shape.H, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            int flangeFirstEdge;
            if (edge != 0)
            {
                flangeFirstEdge = 0;
            }
            else
            {
                flangeFirstEdge = 1;
            }
            // Each flange gets one line from -B/2 to B/2, shifted by ±B/2 × tan alpha about
            // macro.a, with the slope reversed between the two flanges. With a = 100, B = 100 and
            // alpha = 10°, the edge-0 upper line runs from (108.82, -50) to (91.18, 50).
            if (flangeFirstEdge != 0 || edge == 3)
            {
                un_point(Niveau.AILE_SUP, edge, macro.a + Cam.Shape.B / 2.0 * Math.Tan(macro.alpha * Math.PI / 180.0), (0.0 - Cam.Shape.B) / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point(Niveau.AILE_SUP, 3 - edge, macro.a - Cam.Shape.B / 2.0 * Math.Tan(macro.alpha * Math.PI / 180.0), Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point(Niveau.AILE_INF, edge, macro.a - Cam.Shape.B / 2.0 * Math.Tan(macro.alpha * Math.PI / 180.0), Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point(Niveau.AILE_INF, 3 - edge, macro.a + Cam.Shape.B / 2.0 * Math.Tan(macro.alpha * Math.PI / 180.0), (0.0 - Cam.Shape.B) / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            else
            {
                un_point(Niveau.AILE_SUP, edge, macro.a - Cam.Shape.B / 2.0 * Math.Tan(macro.alpha * Math.PI / 180.0), (0.0 - Cam.Shape.B) / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point(Niveau.AILE_SUP, 3 - edge, macro.a + Cam.Shape.B / 2.0 * Math.Tan(macro.alpha * Math.PI / 180.0), Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point(Niveau.AILE_INF, edge, macro.a + Cam.Shape.B / 2.0 * Math.Tan(macro.alpha * Math.PI / 180.0), Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point(Niveau.AILE_INF, 3 - edge, macro.a - Cam.Shape.B / 2.0 * Math.Tan(macro.alpha * Math.PI / 180.0), (0.0 - Cam.Shape.B) / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            // Only edge 0 sets flags 0 and 3. Every other edge value, including 3, sets flags 1
            // and 2.
            if ((edge == 0 ? 0 : 1) == 0)
            {
                bInteraction0 = true;
                bInteraction3 = true;
            }
            else
            {
                bInteraction1 = true;
                bInteraction2 = true;
            }
        }
        /// <summary>
        /// Draws a rectangular notch of depth macro.a and height macro.c, centred at height H - b
        /// along the web edge.
        /// </summary>
        internal void DrawGroup1SubType56(CCam Cam)
        {
            if ((Cam == null ? 0 : 1) == 0)
            {
                return;
            }
            // The chamfer code is 1 only for a positive alpha. A zero or negative alpha gives code
            // 0, though alpha is still passed.
            int chamferUsi = macro.alpha > 0.0 ? 1 : 0;
            un_point(Niveau.AME, edge, 0.0, y, 0.0, 0.0, 0.0, (ContourChamfer)chamferUsi, macro.alpha, 0.0, 0.0, 0.0);
            // With H = 300, b = 100 and c = 40, the notch runs from height 180 to 220. Only its
            // two vertical lines at x = 0 and the closing point carry no chamfer on the inner
            // corner point (a, 180).
            un_point(Niveau.AME, edge, 0.0, y + (double)sgn * (Cam.Shape.H - macro.b - macro.c / 2.0), 0.0, 0.0, 0.0, (ContourChamfer)chamferUsi, macro.alpha, 0.0, 0.0, 0.0);
            un_point(Niveau.AME, edge, macro.a, y + (double)sgn * (Cam.Shape.H - macro.b - macro.c / 2.0), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point(Niveau.AME, edge, macro.a, y + (double)sgn * (Cam.Shape.H - macro.b + macro.c / 2.0), 0.0, 0.0, 0.0, (ContourChamfer)chamferUsi, macro.alpha, 0.0, 0.0, 0.0);
            un_point(Niveau.AME, edge, 0.0, y + (double)sgn * (Cam.Shape.H - macro.b + macro.c / 2.0), 0.0, 0.0, 0.0, (ContourChamfer)chamferUsi, macro.alpha, 0.0, 0.0, 0.0);
            // The final point sits at full height on the opposite edge and carries no chamfer.
            un_point(Niveau.AME, 3 - edge, 0.0, y + (double)sgn * Cam.Shape.H, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        }
    }
}
