/*
 * Emits contour points through un_point for three group-1 macro subtypes, each built from the
 * current macro's dimensions, Cam.Shape sizes and the shared edge field, and in
 * DrawGroup1SubType103 also the shared y and sgn fields. Every method walks one Niveau level at a
 * time and calls un_point in a fixed sequence for it. Some calls pass 3 - edge instead of edge,
 * which maps 0 to 3 and 1 to 2. DrawGroup1SubType101 rounds flange corners with CadFilletArc when
 * macro.r is nonzero. It and DrawGroup1SubType102_L finish by setting the bInteraction flag pair
 * that matches the edge.
 */
using System;

namespace ValvoNia.Cad.Cam.VMacroC
{
    internal partial class CMacro
    {
        /// <summary>
        /// Emits the upper flange, web, rear web and lower flange in that order, and returns
        /// without output when Cam is null. A flange corner becomes three plain points when macro.r
        /// is zero. Otherwise it becomes a start point, the two tangent points around a fillet arc
        /// of radius r, and a closing point. The web and rear web each get one bevelled point and
        /// one end point.
        /// </summary>
        internal void DrawGroup1SubType101(global::ValvoNia.Cad.Cam.CCam Cam)
        {
            if (Cam == null)
            {
                return;
            }

            // With zero radius the upper flange is the polyline (g, -B), (h, -f), then (e, 0) on
            // the opposite edge.
            if (macro.r == 0.0)
            {
                un_point(Niveau.AILE_SUP, edge, macro.g, -Cam.Shape.B, 0, 0, 0, global::ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
                un_point(Niveau.AILE_SUP, edge, macro.h, -macro.f, 0, 0, 0, global::ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
                un_point(Niveau.AILE_SUP, 3 - edge, macro.e, 0, 0, 0, 0, global::ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
            }
            else
            {
                // These three points are the corner being rounded; point2D2 at (h, -f) is the
                // vertex between the incoming and outgoing segments.
                global::ValvoNia.Cad.Geometry.Geometry2D.Point2D point2D = new global::ValvoNia.Cad.Geometry.Geometry2D.Point2D(macro.g, -Cam.Shape.B);
                global::ValvoNia.Cad.Geometry.Geometry2D.Point2D point2D2 = new global::ValvoNia.Cad.Geometry.Geometry2D.Point2D(macro.h, -macro.f);
                global::ValvoNia.Cad.Geometry.Geometry2D.Point2D point2D3 = new global::ValvoNia.Cad.Geometry.Geometry2D.Point2D(macro.e, 0.0);
                global::ValvoNia.Cad.Geometry.Geometry2D.Arc2D arc2D = new global::ValvoNia.Cad.Geometry.Geometry2D.Arc2D();
                // CadFilletArc fills arc2D; when it returns false no upper-flange point is emitted
                // at all, not even the start or closing point.
                if (CadFilletArc(point2D, point2D2, point2D3, macro.r, arc2D, true))
                {
                    un_point(Niveau.AILE_SUP, edge, point2D.X, point2D.Y, 0, 0, 0, global::ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
                    // The centre's side of the vertex picks the traversal: right of it, the
                    // contour goes start point, EndPoint, arc, StartPoint.
                    if (arc2D.Center.X > point2D2.X)
                    {
                        un_point(Niveau.AILE_SUP, edge, arc2D.EndPoint.X, arc2D.EndPoint.Y, 0, 0, 0, global::ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
                        // Edges 0 and 3 take the arc angles as computed. Edges 1 and 2 shift both
                        // angles by 180 degrees; the bottom flange uses -180 at the matching place.
                        if (edge == 0 || edge == 3)
                        {
                            un_point(Niveau.AILE_SUP, edge, arc2D.Center.X, arc2D.Center.Y, macro.r, arc2D.StartAngleInDegrees, arc2D.EndAngleInDegrees, global::ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
                        }
                        else
                        {
                            un_point(Niveau.AILE_SUP, edge, arc2D.Center.X, arc2D.Center.Y, macro.r, arc2D.StartAngleInDegrees + 180.0, arc2D.EndAngleInDegrees + 180.0, global::ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
                        }

                        un_point(Niveau.AILE_SUP, edge, arc2D.StartPoint.X, arc2D.StartPoint.Y, 0, 0, 0, global::ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
                    }
                    else
                    {
                        // arc2D is passed as both source and target, so CadMirrorArc overwrites it
                        // in place before use; this branch then walks StartPoint, arc, EndPoint,
                        // the reverse of the other branch.
                        CadMirrorArc(arc2D, TMirror: false, Cam.Shape.B, arc2D, OnlyMirrorAngle: true);
                        un_point(Niveau.AILE_SUP, edge, arc2D.StartPoint.X, arc2D.StartPoint.Y, 0, 0, 0, global::ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
                        if (edge == 0 || edge == 3)
                        {
                            un_point(Niveau.AILE_SUP, edge, arc2D.Center.X, arc2D.Center.Y, macro.r, arc2D.StartAngleInDegrees, arc2D.EndAngleInDegrees, global::ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
                        }
                        else
                        {
                            un_point(Niveau.AILE_SUP, edge, arc2D.Center.X, arc2D.Center.Y, macro.r, arc2D.StartAngleInDegrees + 180.0, arc2D.EndAngleInDegrees + 180.0, global::ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
                        }

                        un_point(Niveau.AILE_SUP, edge, arc2D.EndPoint.X, arc2D.EndPoint.Y, 0, 0, 0, global::ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
                    }

                    // Both fillet branches close at (e, 0) on the opposite edge, the same closing
                    // point as the zero-radius path.
                    un_point(Niveau.AILE_SUP, 3 - edge, macro.e, 0, 0, 0, 0, global::ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
                }
            }

            int num = 0;
            // The web bevel is the absolute angle in degrees of the vector (b, a - d); for example
            // a = 30, d = 20, b = 10 gives atan2(10, 10) = 45 degrees.
            double num2 = Math.Abs(Math.Atan2(macro.a - macro.d, macro.b) / Math.PI * 180.0);
            double num3 = Math.Tan(num2 * Math.PI / 180.0);
            _ = Cam.Shape.E;
            // Edges 1 and 2 pass the angle as the first of the four trailing values with chamfer
            // code 1; edges 0 and 3 pass it as the second with code 2, the integer being cast to
            // ContourChamfer.
            if (edge == 1 || edge == 2)
            {
                num = 1;
                un_point(Niveau.AME, edge, macro.e, y, 0, 0, 0, (global::ValvoNia.Cad.Cam.Blocs.ContourChamfer)num, num2, 0, 0, 0);
                // The web ends at (a, H) on the opposite edge with no chamfer.
                un_point(Niveau.AME, 3 - edge, macro.a, Cam.Shape.H, 0, 0, 0, global::ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
            }
            else
            {
                num = 2;
                un_point(Niveau.AME, edge, macro.e, y, 0, 0, 0, (global::ValvoNia.Cad.Cam.Blocs.ContourChamfer)num, 0, num2, 0, 0);
                un_point(Niveau.AME, 3 - edge, macro.a, Cam.Shape.H, 0, 0, 0, global::ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
            }

            // The rear web angle comes from the vector (B - f, g - h); for example g - h = 5 and B
            // - f = 5 give 45 degrees. Its chamfer codes are swapped against the web: 2 for edges
            // 1 and 2, 1 for edges 0 and 3.
            num2 = Math.Abs(Math.Atan2(macro.g - macro.h, Cam.Shape.B - macro.f) / Math.PI * 180.0);
            num3 = Math.Tan(num2 * Math.PI / 180.0);
            _ = Cam.Shape.E;
            if (edge == 1 || edge == 2)
            {
                num = 2;
                un_point(Niveau.AME_ARRIERE, edge, macro.g, y, 0, 0, 0, (global::ValvoNia.Cad.Cam.Blocs.ContourChamfer)num, 0, num2, 0, 0);
                // The rear web ends at x = c with y = -H, the negated height the web uses.
                un_point(Niveau.AME_ARRIERE, 3 - edge, macro.c, -Cam.Shape.H, 0, 0, 0, global::ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
            }
            else
            {
                num = 1;
                un_point(Niveau.AME_ARRIERE, edge, macro.g, y, 0, 0, 0, (global::ValvoNia.Cad.Cam.Blocs.ContourChamfer)num, num2, 0, 0, 0);
                un_point(Niveau.AME_ARRIERE, 3 - edge, macro.c, -Cam.Shape.H, 0, 0, 0, global::ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
            }

            // The lower flange follows the upper one with the corner (a, 0), (d, -b), (c, -B).
            if (macro.r == 0.0)
            {
                un_point(Niveau.AILE_INF, edge, macro.a, 0, 0, 0, 0, global::ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
                un_point(Niveau.AILE_INF, edge, macro.d, -macro.b, 0, 0, 0, global::ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
                un_point(Niveau.AILE_INF, 3 - edge, macro.c, -Cam.Shape.B, 0, 0, 0, global::ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
            }
            else
            {
                global::ValvoNia.Cad.Geometry.Geometry2D.Point2D point2D4 = new global::ValvoNia.Cad.Geometry.Geometry2D.Point2D(macro.a, 0.0);
                global::ValvoNia.Cad.Geometry.Geometry2D.Point2D point2D5 = new global::ValvoNia.Cad.Geometry.Geometry2D.Point2D(macro.d, -macro.b);
                global::ValvoNia.Cad.Geometry.Geometry2D.Point2D point2D6 = new global::ValvoNia.Cad.Geometry.Geometry2D.Point2D(macro.c, -Cam.Shape.B);
                global::ValvoNia.Cad.Geometry.Geometry2D.Arc2D arc2D2 = new global::ValvoNia.Cad.Geometry.Geometry2D.Arc2D();
                // As above, a false result from CadFilletArc leaves the lower flange without any
                // points.
                if (CadFilletArc(point2D4, point2D5, point2D6, macro.r, arc2D2, true))
                {
                    un_point(Niveau.AILE_INF, edge, point2D4.X, point2D4.Y, 0, 0, 0, global::ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
                    // The branch order is reversed against the upper flange: a centre right of the
                    // vertex is walked StartPoint, arc, EndPoint, and the mirrored case EndPoint,
                    // arc, StartPoint.
                    if (arc2D2.Center.X > point2D5.X)
                    {
                        un_point(Niveau.AILE_INF, edge, arc2D2.StartPoint.X, arc2D2.StartPoint.Y, 0, 0, 0, global::ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
                        if (edge == 0 || edge == 3)
                        {
                            un_point(Niveau.AILE_INF, edge, arc2D2.Center.X, arc2D2.Center.Y, macro.r, arc2D2.StartAngleInDegrees, arc2D2.EndAngleInDegrees, global::ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
                        }
                        else
                        {
                            un_point(Niveau.AILE_INF, edge, arc2D2.Center.X, arc2D2.Center.Y, macro.r, arc2D2.StartAngleInDegrees - 180.0, arc2D2.EndAngleInDegrees - 180.0, global::ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
                        }

                        un_point(Niveau.AILE_INF, edge, arc2D2.EndPoint.X, arc2D2.EndPoint.Y, 0, 0, 0, global::ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
                    }
                    else
                    {
                        CadMirrorArc(arc2D2, TMirror: false, Cam.Shape.B, arc2D2, OnlyMirrorAngle: true);
                        un_point(Niveau.AILE_INF, edge, arc2D2.EndPoint.X, arc2D2.EndPoint.Y, 0, 0, 0, global::ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
                        if (edge == 0 || edge == 3)
                        {
                            un_point(Niveau.AILE_INF, edge, arc2D2.Center.X, arc2D2.Center.Y, macro.r, arc2D2.StartAngleInDegrees, arc2D2.EndAngleInDegrees, global::ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
                        }
                        else
                        {
                            un_point(Niveau.AILE_INF, edge, arc2D2.Center.X, arc2D2.Center.Y, macro.r, arc2D2.StartAngleInDegrees - 180.0, arc2D2.EndAngleInDegrees - 180.0, global::ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
                        }

                        un_point(Niveau.AILE_INF, edge, arc2D2.StartPoint.X, arc2D2.StartPoint.Y, 0, 0, 0, global::ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
                    }

                    un_point(Niveau.AILE_INF, 3 - edge, macro.c, -Cam.Shape.B, 0, 0, 0, global::ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
                }
            }

            // These flags mark which corners and faces this macro has already claimed. Edges 0 and
            // 3 set flags 0 and 3; every other edge sets 1 and 2.
            bIntersectionAmeArriere = true;
            if (edge == 0 || edge == 3)
            {
                bInteraction3 = (bInteraction0 = true);
            }
            else
            {
                bInteraction2 = (bInteraction1 = true);
            }
        }

        /// <summary>
        /// Draws a rounded notch on the web and the upper flange, then sets the same flag pair as
        /// DrawGroup1SubType101. Cam must be non-null because Cam.Shape is read at once. num is the
        /// flange end offset (A - c)·tan(alpha), and num4 is the web end offset (A - d)·tan(beta).
        /// For example, A = 200, c = 100 and alpha = 45 give num = 100.
        /// </summary>
        internal void DrawGroup1SubType102_L(global::ValvoNia.Cad.Cam.CCam Cam)
        {
            double num = (Cam.Shape.A - macro.c) * Math.Tan(macro.alpha * Math.PI / 180.0);
            double num4 = (Cam.Shape.A - macro.d) * Math.Tan(macro.beta * Math.PI / 180.0);
            double num2 = 0.0;
            double num3 = 0.0;
            // The shared fields ad and aa hold the web arc angles, and num2 and num3 hold the
            // flange arc angles. Edges 0 and 3 give 270 to 360 on the web and 0 to 90 on the
            // flange. Edges 1 and 2 give 180 to 270 and 90 to 180. Any other edge leaves ad and aa
            // unchanged and both flange angles at 0.
            if (edge == 0 || edge == 3)
            {
                ad = 360;
                aa = 270;
                num3 = 90;
                num2 = 0;
            }
            else if (edge == 1 || edge == 2)
            {
                ad = 270;
                aa = 180;
                num3 = 180;
                num2 = 90;
            }

            un_point(Niveau.AME, 3 - edge, macro.a, 0, 0, 0, 0, global::ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
            // The straight point above the arc is added only when b exceeds r; for example b = 10
            // and r = 4 add (a, 6), while r ≥ b goes straight to the arc.
            if (-macro.b + macro.r < 0.0)
            {
                un_point(Niveau.AME, 3 - edge, macro.a, macro.b - macro.r, 0, 0, 0, global::ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
            }

            // The arc centred at (a - r, b - r) and its end point are added only when a ≥ r; when
            // a < r both are skipped and the contour runs on to (num4, b).
            if (macro.a - macro.r >= 0.0)
            {
                un_point(Niveau.AME, 3 - edge, macro.a - macro.r, macro.b - macro.r, macro.r, aa, ad, global::ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
                un_point(Niveau.AME, 3 - edge, macro.a - macro.r, macro.b, 0, 0, 0, global::ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
            }

            un_point(Niveau.AME, 3 - edge, num4, macro.b, 0, 0, 0, global::ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
            // This web point is on edge rather than 3 - edge, unlike the earlier web points.
            un_point(Niveau.AME, edge, num4, Cam.Shape.H, 0, 0, 0, global::ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
            // The upper flange repeats the web pattern with y negated: centre (a - r, -b + r), end
            // (a - r, -b), out to (num, -b), then across to (num, -B) on the opposite edge.
            un_point(Niveau.AILE_SUP, edge, macro.a, 0, 0, 0, 0, global::ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
            if (-macro.b + macro.r < 0.0)
            {
                un_point(Niveau.AILE_SUP, edge, macro.a, -macro.b + macro.r, 0, 0, 0, global::ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
            }

            if (macro.a - macro.r >= 0.0)
            {
                un_point(Niveau.AILE_SUP, edge, macro.a - macro.r, -macro.b + macro.r, macro.r, num2, num3, global::ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
                un_point(Niveau.AILE_SUP, edge, macro.a - macro.r, -macro.b, 0, 0, 0, global::ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
            }

            un_point(Niveau.AILE_SUP, edge, num, -macro.b, 0, 0, 0, global::ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
            un_point(Niveau.AILE_SUP, 3 - edge, num, -Cam.Shape.B, 0, 0, 0, global::ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
            if (edge == 0 || edge == 3)
            {
                bInteraction3 = (bInteraction0 = true);
            }
            else
            {
                bInteraction2 = (bInteraction1 = true);
            }
        }

        /// <summary>
        /// Draws a web profile whose x offsets come from tangents of macro angles, plus optional
        /// chamfered flange points, and returns without output when Cam is null. Web heights start
        /// at y and step by sgn times a distance, so one sequence serves either sign of sgn.
        /// </summary>
        internal void DrawGroup1SubType103(global::ValvoNia.Cad.Cam.CCam Cam)
        {
            if (Cam == null)
            {
                return;
            }

            // The first point lies at x = l + (E - h - g)·tan(e); for example E = 20, h = 5, g = 5
            // and e = 45 give l + 10.
            un_point(Niveau.AME, edge, macro.l + (Cam.Shape.E - macro.h - macro.g) * Math.Tan(macro.e * Math.PI / 180.0), y, 0, 0, 0, global::ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
            un_point(Niveau.AME, edge, macro.l, y + (double)sgn * (Cam.Shape.E - macro.h - macro.g), 0, 0, 0, global::ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
            un_point(Niveau.AME, edge, macro.l, y + (double)sgn * (Cam.Shape.E - macro.h), 0, 0, 0, global::ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
            un_point(Niveau.AME, edge, macro.l + macro.h * Math.Tan(macro.f * Math.PI / 180.0), y + (double)sgn * Cam.Shape.E, 0, 0, 0, global::ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
            // When r is zero the arc call is skipped and this point and the next both reduce to
            // (beta, E), giving a sharp corner.
            un_point(Niveau.AME, edge, macro.beta + macro.r, y + (double)sgn * Cam.Shape.E, 0, 0, 0, global::ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
            if (macro.r != 0.0)
            {
                un_point(Niveau.AME, edge, macro.beta, y + (double)sgn * Cam.Shape.E, macro.r, 270, 0, global::ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
            }

            un_point(Niveau.AME, edge, macro.beta, y + (double)sgn * (Cam.Shape.E + macro.r), 0, 0, 0, global::ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
            // The second corner works the same way at (alpha, H - E); with r = 0 its arc is
            // skipped and the surrounding points meet there.
            un_point(Niveau.AME, edge, macro.alpha, y + (double)sgn * (Cam.Shape.H - Cam.Shape.E - macro.r), 0, 0, 0, global::ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
            if (macro.r != 0.0)
            {
                un_point(Niveau.AME, edge, macro.alpha, y + (double)sgn * (Cam.Shape.H - Cam.Shape.E), macro.r, 0, 90, global::ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
            }

            un_point(Niveau.AME, edge, macro.alpha + macro.r, y + (double)sgn * (Cam.Shape.H - Cam.Shape.E), 0, 0, 0, global::ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
            // The run at height H - E ends at x = i + d·tan(b), then steps down to x = i.
            un_point(Niveau.AME, edge, macro.i + macro.d * Math.Tan(macro.b * Math.PI / 180.0), y + (double)sgn * (Cam.Shape.H - Cam.Shape.E), 0, 0, 0, global::ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
            un_point(Niveau.AME, edge, macro.i, y + (double)sgn * (Cam.Shape.H - Cam.Shape.E + macro.d), 0, 0, 0, global::ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
            un_point(Niveau.AME, edge, macro.i, y + (double)sgn * (Cam.Shape.H - Cam.Shape.E + macro.d + macro.c), 0, 0, 0, global::ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
            // The last web point sits at full height H on the opposite edge.
            un_point(Niveau.AME, 3 - edge, macro.i + (Cam.Shape.E - macro.c - macro.d) * Math.Tan(macro.a * Math.PI / 180.0), y + (double)sgn * Cam.Shape.H, 0, 0, 0, global::ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
            // Flange points are added only when j is nonzero and at least one of k and n is
            // nonzero; for example j = 5 with k = n = 0 adds none.
            if (macro.j != 0.0 && (macro.k != 0.0 || macro.n != 0.0))
            {
                // The integer from GetStandardChamferUsiFromValue is cast to ContourChamfer and,
                // with e, f, g and h, sent on both chamfered upper-flange points. The closing
                // point on 3 - edge carries no chamfer.
                int contourChamfer = GetStandardChamferUsiFromValue(macro.e, macro.f, macro.h, macro.g, Cam.Shape.E);
                un_point(Niveau.AILE_SUP, edge, macro.n + (Cam.Shape.E - macro.h - macro.g) * Math.Tan(macro.a * Math.PI / 180.0), -Cam.Shape.B / 2.0, 0, 0, 0, (global::ValvoNia.Cad.Cam.Blocs.ContourChamfer)contourChamfer, macro.e, macro.f, macro.g, macro.h);
                un_point(Niveau.AILE_SUP, edge, 0, -Cam.Shape.B / 2.0 + macro.j, 0, 0, 0, (global::ValvoNia.Cad.Cam.Blocs.ContourChamfer)contourChamfer, macro.e, macro.f, macro.g, macro.h);
                un_point(Niveau.AILE_SUP, 3 - edge, macro.k + (Cam.Shape.E - macro.h - macro.g) * Math.Tan(macro.a * Math.PI / 180.0), Cam.Shape.B / 2.0, 0, 0, 0, global::ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
                // The lower flange recomputes the code from a, b, d and c. It runs the other way:
                // it starts at x from k at +B/2, passes the j point, and ends at x from n at -B/2.
                contourChamfer = GetStandardChamferUsiFromValue(macro.a, macro.b, macro.d, macro.c, Cam.Shape.E);
                un_point(Niveau.AILE_INF, edge, macro.k + (Cam.Shape.E - macro.c - macro.d) * Math.Tan(macro.a * Math.PI / 180.0), Cam.Shape.B / 2.0, 0, 0, 0, (global::ValvoNia.Cad.Cam.Blocs.ContourChamfer)contourChamfer, macro.a, macro.b, macro.c, macro.d);
                un_point(Niveau.AILE_INF, edge, 0, -Cam.Shape.B / 2.0 + macro.j, 0, 0, 0, (global::ValvoNia.Cad.Cam.Blocs.ContourChamfer)contourChamfer, macro.a, macro.b, macro.c, macro.d);
                un_point(Niveau.AILE_INF, 3 - edge, macro.n + (Cam.Shape.E - macro.c - macro.d) * Math.Tan(macro.a * Math.PI / 180.0), -Cam.Shape.B / 2.0, 0, 0, 0, global::ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0, 0);
            }
        }
    }
}
