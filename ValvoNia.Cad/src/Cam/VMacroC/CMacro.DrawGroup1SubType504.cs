/*
 * Builds contour geometry for several macro sub-types on a CCam shape by passing points, arcs and
 * chamfers to un_point on the web (AME), upper and lower flange (AILE_SUP, AILE_INF) and rear web
 * levels. Each method returns first when Cam is null. It then reads dimensions from the shared
 * macro fields a, b, c, d, e and r and from the shape's B and H. It uses edge together with 3 -
 * edge to pick a pair of corner indices, so the same code serves opposite ends. Some methods also
 * set face[1] start or end bevel codes and angles, and raise the four bInteraction flags.
 */
using System;
using System.Windows.Forms;

namespace ValvoNia.Cad.Cam.VMacroC
{
    internal partial class CMacro
    {
        /// <summary>
        /// Reconciles each angle with its offset before drawing. A nonzero alpha takes precedence
        /// and rewrites b as tan(alpha)·a; otherwise a nonzero b rewrites alpha. Beta and d pair
        /// with c in the same way. For example, alpha 30 with a 100 gives b ≈ 57.74, while alpha 0
        /// with b 100 and a 100 gives alpha 45.
        /// </summary>
        internal void DrawGroup1SubType504(CCam Cam)
        {
           
                if ((Cam == null) )
                {
                    return;
                }
                if ((macro.alpha != 0))
                {
                    // Converts degrees to radians for Math.Tan.
                    double R = macro.alpha / 180 * Math.PI;
                    macro.b = Math.Tan(R) * macro.a;
                }
                
                else if ((macro.b != 0))
                {
                    macro.alpha = Math.Atan(macro.b / macro.a) * 180 / Math.PI;
                }
                if ((macro.beta != 0))
                {
                    double R = macro.beta / 180 * Math.PI;
                    macro.d = Math.Tan(R) * macro.c;
                }
                else if ((macro.d != 0))
                {
                    macro.beta = Math.Atan(macro.d / macro.c) * 180 / Math.PI;
                }

                // Writes the reconciled values back by replacing the first Cam.Macro entry whose
                // nom matches with a new CamMacro built from macro. Later entries with the same
                // nom keep their old values, and nothing is added when no entry matches.
                for (int i = 0; i < Cam.Macro.Count; i++)
                {
                    if ((Cam.Macro[i].nom != macro.nom))
                    { continue; }
                    else
                    {
                        Cam.Macro[i] = new Blocs.CamMacro(macro);
                        break;
                    }
                }

            // Only edges 3 and 2 get points here. For edge 3 the partner index 3 - edge is 0, and
            // for edge 2 it is 1; the remaining web corners are listed explicitly in each branch.
            // Edges 0 and 1 add no points but still get the flags and face settings below.
            if ((edge == 3))
            {
                un_point(Niveau.AME, 3 - edge, 0, macro.a, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
                un_point(Niveau.AME, edge, macro.b, 0, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
                un_point(Niveau.AME, 1, macro.d, macro.c, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
                un_point(Niveau.AME, 2, 0, 0, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
                // Upper-flange points sit at X = b on either side of the centre line, at ±B/2.
                un_point(Niveau.AILE_SUP, 3, macro.b, Cam.Shape.B / 2, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
                un_point(Niveau.AILE_SUP, 0, macro.b, -Cam.Shape.B / 2, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
            }
            else if ((edge == 2))
            {
                un_point(Niveau.AME, 3 - edge, 0, macro.a, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
                un_point(Niveau.AME, edge, macro.b, 0, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
                un_point(Niveau.AME, 0, macro.d, macro.c, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
                un_point(Niveau.AME, 3, 0, 0, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
                un_point(Niveau.AILE_SUP, 2, macro.b, Cam.Shape.B / 2, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
                un_point(Niveau.AILE_SUP, 1, macro.b, -Cam.Shape.B / 2, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
            }

            bInteraction2 = bInteraction1 = bInteraction0 = bInteraction3 = true;
            // Edges 0 and 3 put the b-side bevel on the face start (Deb) and the d-side bevel on
            // the end (Fin); edges 1 and 2 swap them. Each code is 1 or 2 only when its offset is
            // positive, else 0. Each angle is recomputed in degrees from the reconciled offsets.
            if ((edge == 0 | edge == 3))
            {
                face[1].usiDeb = (byte)((macro.b > 0) ? 1 : 0);
                face[1].v0Deb = Math.Atan(macro.b / macro.a) * 180 / Math.PI;
                face[1].usiFin = (byte)((macro.d > 0) ? 2 : 0);
                face[1].v1Fin = Math.Atan(macro.d / macro.c) * 180 / Math.PI;
            }
            else
            {
                face[1].usiFin = (byte)((macro.b > 0) ? 1 : 0);
                face[1].v0Fin = Math.Atan(macro.b / macro.a) * 180 / Math.PI;
                face[1].usiDeb = (byte)((macro.d > 0) ? 2 : 0);
                face[1].v1Deb = Math.Atan(macro.d / macro.c) * 180 / Math.PI;
            }
        }
       
        /// <summary>
        /// Adds the eight-point outline only for category G1L26A: four points on the web and two on
        /// each flange, alternating edge and 3 - edge. The interaction flags are set for any
        /// category once Cam is non-null.
        /// </summary>
        internal void DrawGroup1SubType129(CCam Cam)
        {
            if ((Cam == null))
            {
                return;
            }
            if ((categ == "G1L26A"))
            {
                un_point(Niveau.AME, edge, macro.c, Cam.Shape.H, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
                un_point(Niveau.AME, edge, macro.c, macro.e, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
                un_point(Niveau.AME, edge, macro.a, macro.e, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
                un_point(Niveau.AME, 3 - edge, macro.a, 0, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
                un_point(Niveau.AILE_SUP, 3 - edge, macro.b, -Cam.Shape.B, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
                un_point(Niveau.AILE_SUP, edge, macro.a, 0, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
                un_point(Niveau.AILE_INF, edge, macro.d, -Cam.Shape.B, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
                un_point(Niveau.AILE_INF, 3 - edge, macro.c, 0, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
            }
            bInteraction2 = bInteraction1 = bInteraction0 = bInteraction3 = true;
       }
        /// <summary>
        /// For category G1L26B, cuts both flanges from X = c at the far side, through (0, -b), to
        /// (a, 0). It then adds a rear-web edge whose first point carries a Type1 chamfer. Unlike
        /// the neighbouring methods, it leaves the bInteraction flags untouched.
        /// </summary>
        internal void DrawGroup1SubType130(CCam Cam)
        {
            if ((Cam == null))
            {
                return;
            }
            if ((categ == "G1L26B"))
            {
                un_point(Niveau.AILE_SUP, edge, macro.c, -Cam.Shape.B, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
                un_point(Niveau.AILE_SUP, edge, 0, -macro.b, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
                un_point(Niveau.AILE_SUP, 3 - edge, macro.a, 0, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
                un_point(Niveau.AILE_INF, edge, macro.a, 0, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
                un_point(Niveau.AILE_INF, edge, 0, -macro.b, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
                un_point(Niveau.AILE_INF, 3 - edge, macro.c, -Cam.Shape.B, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);

                // Chamfer angle in degrees from the flange cut's rise c over its run B - b; for
                // example, c 30 with B 100 and b 70 gives 45.
                double angle = Math.Atan(macro.c / (Cam.Shape.B - macro.b)) * 180 / Math.PI;
                un_point(Niveau.AME_ARRIERE, 3 - edge, macro.c - macro.a, -Cam.Shape.H, 0, 0, 0, Blocs.ContourChamfer.Type1, angle, 0, 0, 0);
                un_point(Niveau.AME_ARRIERE, edge, macro.c - macro.a, 0, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);

                // The start (Deb) gets the bevel for edges 0 and 3 and the end (Fin) otherwise,
                // with the angle atan(a/b) in degrees.
                if ((edge == 0 | edge ==3))
                {
                    face[1].usiDeb = 1;
                    face[1].v0Deb = Math.Atan(macro.a / macro.b) * 180 / Math.PI;

                }
                else
                {
                    face[1].usiFin = 1;
                    face[1].v0Fin = Math.Atan(macro.a / macro.b) * 180 / Math.PI;
                }

            }
        }
        
        /// <summary>
        /// For category G1L37A, joins (0, -B + b) and (a, 0) on each flange with an arc of radius
        /// r, then adds a straight web edge at X = a.
        /// </summary>
        internal void DrawGroup1SubType131(CCam Cam)
        {
            if ((Cam == null))
            {
                return;
            }
            if ((categ == "G1L37A"))
            {
                double x0 = 0.0;
                double y0 = -Cam.Shape.B + macro.b;
                double x1 = macro.a;
                double y1 = 0.0;
                double slope = Math.Atan(macro.a / (Cam.Shape.B - macro.b));
                // Half the straight distance between the two end points; an arc of radius r can
                // pass through both only when r is at least this value.
                double halfChord = Math.Sqrt(Math.Pow(x0 - x1, 2.0) + Math.Pow(y0 - y1, 2.0)) / 2.0;
                // Locates the arc centre from r, halfChord and the chord's slope. Worked example:
                // B 100, b 40 and a 80 give halfChord 50. With r 50 the root term is 0 and the
                // slope is atan(80/60), so its cosine is 0.6. That makes offset -30 and distance
                // 40, so the centre lands at (40, -30), the chord midpoint.
                double offset = (Math.Sqrt((macro.r * macro.r) - (halfChord * halfChord)) * Math.Sin(slope)) - (halfChord * Math.Cos(slope));
                double distance = Math.Sqrt((macro.r * macro.r) - (offset * offset));
                double centerY = offset;
                double centerX = x1 - distance;
                double startAngle;
                double endAngle;

                // The two edge pairs derive the arc angles differently. Edges 0 and 3 measure from
                // each end point to the centre and subtract from 360, while the others measure
                // from the centre to each end point.
                if ((edge == 0 | edge == 3))
                {
                    startAngle = 360.0 - Angle_2_Points(x1, y1, centerX, centerY);
                    endAngle = 360.0 - Angle_2_Points(x0, y0, centerX, centerY);
                }
                else
                {
                    startAngle = Angle_2_Points(centerX, centerY, x0, y0);
                    endAngle = Angle_2_Points(centerX, centerY, x1, y1);
                }
                un_point(Niveau.AILE_SUP, edge, 0.0, -Cam.Shape.B, 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point(Niveau.AILE_SUP, edge, 0.0, -Cam.Shape.B + macro.b, 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // When r is shorter than halfChord, the square roots above have no real value, so
                // the arc is skipped and the outline goes straight from (0, -B + b) to (a, 0).
                if ((macro.r >= halfChord))
                {
                    un_point(Niveau.AILE_SUP, edge, centerX, centerY, macro.r, startAngle, endAngle, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                un_point(Niveau.AILE_SUP, 3 - edge, macro.a, 0.0, 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);

                // The lower flange uses its own angle derivation per edge pair and visits the same
                // end points in reverse, from (a, 0) back to (0, -B + b).
                if ((edge == 0 | edge == 3))
                {
                    startAngle = Angle_2_Points(x0, y0, centerX, centerY);
                    endAngle = Angle_2_Points(x1, y1, centerX, centerY);
                }
                else
                {
                    startAngle = 180.0 - Angle_2_Points(x1, y1, centerX, centerY);
                    endAngle = -Angle_2_Points(centerX, centerY, x0, y0);
                }
                un_point(Niveau.AILE_INF, edge, macro.a, 0.0, 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point(Niveau.AILE_INF, edge, macro.a, 0.0, 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                if ((macro.r >= halfChord))
                {
                    un_point(Niveau.AILE_INF, edge, centerX, centerY, macro.r, startAngle, endAngle, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                un_point(Niveau.AILE_INF, edge, 0.0, -Cam.Shape.B + macro.b, 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);

                // The web edge is a line at X = a from 0 to the shape height H; the flags below
                // are set only when this category matched.
                un_point(Niveau.AME, edge, macro.a, 0.0, 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point(Niveau.AME, 3 - edge, macro.a, Cam.Shape.H, 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);

                bInteraction2 = bInteraction1 = bInteraction0 = bInteraction3 = true;
            }
        }
    }
}
