/*
 * Builds three profile-end contours by sending points and arcs, in contour order, to un_point.
 * Each call passes a level, an edge, x, y, an arc radius with start and end angles, and a chamfer
 * kind with two chamfer angles. Dimensions come from macro and Cam.Shape. DrawGroup1SubType171 and
 * DrawGroup1SubType172 place their depths at y offset by sgn, while DrawGroup1SubType173 uses
 * absolute heights. All three return early when Cam is null. They also change shared state (edge,
 * ad, aa, the interaction flags, coupe and face), so later code sees those values, and reordering
 * the un_point calls changes the outline that is drawn.
 */
using System;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Macro;
using ValvoNia.Cad.Macro.Ini;
using ValvoNia.Cad.Macro.MacroManager;

namespace ValvoNia.Cad.Cam.VMacroC
{
    internal partial class CMacro
    {
        /// <summary>
        /// Draws two points each on AILE_SUP and AILE_INF, then a contour on level niv: from (c, y)
        /// down to depth d, across to webOffset, down to depth H - b, across to a and out to depth
        /// H. Both corners are rounded with radius r when r is positive.
        /// </summary>
        internal void DrawGroup1SubType171(CCam Cam)
        {
            // Lengths are in the units of Cam.Shape, and every angle passed to Math.Tan is
            // converted from degrees first.
            double halfDiff,
                halfSum,
                startAngle,
                endAngle,
                webOffset;
            ContourChamfer chamfer;

            if (Cam == null)
                return;

            // The interaction flags are set from edge as passed in, before the remapping below; a
            // nonzero alpha marks the pair 0 and 3 for edge 0 or 3, and the pair 1 and 2
            // otherwise.
            if (macro.alpha != 0)
            {
                if (edge == 0 || edge == 3)
                    bInteraction0 = bInteraction3 = true;
                else
                    bInteraction1 = bInteraction2 = true;
            }
            // Edge is folded to 0 or 2 so that 3 - edge names the opposite edge for the paired
            // points below (3 for edge 0, 1 for edge 2).
            if (edge == 1)
                edge = 2;
            if (edge == 3)
                edge = 0;

            halfDiff = 0;
            halfSum = 0;
            // With B = 200 and A = 10, halfDiff is 95 and halfSum is 105; multiplied by tan(alpha)
            // they give the x shift of the points placed at +B/2 and -B/2.
            halfDiff = Cam.Shape.B / 2 - Cam.Shape.A / 2;
            halfSum = Cam.Shape.B / 2 + Cam.Shape.A / 2;

            // On AILE_SUP the two points at sgn·(+B/2) and sgn·(-B/2) move away from c in opposite
            // directions by these shifts, and the sign pattern swaps between edge 0 and edge 2;
            // with alpha = 0 both sit at x = c.
            if (macro.c != 0)
            {
                if (edge == 0 || edge == 3)
                {
                    un_point(Niveau.AILE_SUP, edge, macro.c + (halfSum * Math.Tan(macro.alpha * Math.PI / 180)), y + (sgn * (-Cam.Shape.B / 2)), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_point(Niveau.AILE_SUP, 3 - edge, macro.c - (halfDiff * Math.Tan(macro.alpha * Math.PI / 180)), y + (sgn * (Cam.Shape.B / 2)), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                }
                else
                {
                    un_point(Niveau.AILE_SUP, edge, macro.c + (halfDiff * Math.Tan(macro.alpha * Math.PI / 180)), y + (sgn * (Cam.Shape.B / 2)), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_point(Niveau.AILE_SUP, 3 - edge, macro.c - (halfSum * Math.Tan(macro.alpha * Math.PI / 180)), y + (sgn * (-Cam.Shape.B / 2)), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                }
            }
            // AILE_INF uses a in place of c with the opposite signs, so for edge 0 the point at
            // +B/2 gets a - halfDiff·tan(alpha) and the point at -B/2 gets a + halfSum·tan(alpha).
            if (macro.a != 0)
            {
                if (edge == 1 || edge == 2)
                {
                    un_point(Niveau.AILE_INF, edge, macro.a - (halfSum * Math.Tan(macro.alpha * Math.PI / 180)), y + (sgn * (-Cam.Shape.B / 2)), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_point(Niveau.AILE_INF, 3 - edge, macro.a + (halfDiff * Math.Tan(macro.alpha * Math.PI / 180)), y + (sgn * (Cam.Shape.B / 2)), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                }
                else
                {
                    un_point(Niveau.AILE_INF, edge, macro.a - (halfDiff * Math.Tan(macro.alpha * Math.PI / 180)), y + (sgn * (Cam.Shape.B / 2)), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_point(Niveau.AILE_INF, 3 - edge, macro.a + (halfSum * Math.Tan(macro.alpha * Math.PI / 180)), y + (sgn * (-Cam.Shape.B / 2)), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                }
            }
            startAngle = 0;
            endAngle = 0;
            // For A = 10 and alpha = 30 this is 10·0.57735 = 5.7735 before the Round call, to
            // which 2 and false are passed; the sign of alpha is dropped by Math.Abs.
            webOffset = ValvoNia.Base.Tools.Math.Round(Math.Abs(Cam.Shape.A * Math.Tan(macro.alpha * Math.PI / 180)), 2, false);
            // Edge 2 becomes 1, so for inputs 0 to 3 the contour below is drawn on edge 0 or edge
            // 1.
            if (edge == 2)
                edge = 1;
            chamfer = ContourChamfer.None;
            var chamferAngle1 = 0d;
            var chamferAngle2 = 0d;
            // Alpha within 0.01 of zero gives no chamfer. Otherwise Type1 with chamferAngle1 =
            // |alpha| is used for edge 0 with negative alpha or edge 1 with positive alpha, and
            // Type2 with chamferAngle2 = |alpha| for the other two cases; edge 0 with alpha = 15
            // gives Type2 and chamferAngle2 = 15.
            if (Math.Abs(macro.alpha) < 0.01)
            {
                chamfer = ContourChamfer.None;
                chamferAngle1 = 0;
                chamferAngle2 = 0;
            }
            else
            {
                if (
                    (macro.alpha < 0.01 && (edge == 0 || edge == 3))
                    || (macro.alpha > -0.01 && (edge == 1 || edge == 2))
                )
                {
                    chamfer = ContourChamfer.Type1;
                    chamferAngle1 = Math.Abs(macro.alpha);
                }
                else
                {
                    chamfer = ContourChamfer.Type2;
                    chamferAngle2 = Math.Abs(macro.alpha);
                }
            }

            // webOffset stays nonzero only on edge 1 with positive alpha, moving the middle
            // vertical segment from x = 0 to x = |A·tan(alpha)|.
            if (edge == 0 || edge == 3)
                webOffset = 0;
            else if (edge == 1 || edge == 2)
            {
                if (macro.alpha < 0)
                    webOffset = 0;
            }
            // The first point carries the chamfer chosen above; the same chamfer is sent again on
            // the web point at depth d and on the point at x = a, while the corner and arc points
            // get none.
            un_point((Niveau)niv, edge, macro.c, y, 0, 0, 0, chamfer, chamferAngle1, chamferAngle2, 0.0, 0.0);
            // With r > 0 the corner at (c, d) is replaced by a point at depth d - r, an arc of
            // radius r centred at (c - r, d - r), and its end point at (c - r, d). The angle pair
            // is 270 to 0 on edge 0 and 180 to 270 on edge 1.
            if (macro.r > 0)
            {
                if (edge == 0 || edge == 3)
                {
                    startAngle = 270;
                    endAngle = 0;
                }
                else
                {
                    startAngle = 180;
                    endAngle = 270;
                }
                un_point(
                    (Niveau)niv,
                    edge,
                    macro.c,
                    y + (sgn * (macro.d - macro.r)),
                    0,
                    0,
                    0,
                    ContourChamfer.None,
                    0,
                    0,
                    0,
                    0
                );

                // An arc is sent as its centre with radius and angles, with its end points as the
                // calls before and after, so these three calls must stay together and in this
                // order.
                un_point(
                    (Niveau)niv,
                    edge,
                    macro.c - macro.r,
                    y + (sgn * (macro.d - macro.r)),
                    macro.r,
                    startAngle,
                    endAngle,
                    ContourChamfer.None,
                    0,
                    0,
                    0,
                    0
                );
                un_point(
                    (Niveau)niv,
                    edge,
                    macro.c - macro.r,
                    y + (sgn * (macro.d)),
                    0,
                    0,
                    0,
                    ContourChamfer.None,
                    0,
                    0,
                    0,
                    0
                );
            }
            else
                un_point(
                    (Niveau)niv,
                    edge,
                    macro.c,
                    y + (sgn * (macro.d)),
                    0,
                    0,
                    0,
                    ContourChamfer.None,
                    0,
                    0,
                    0,
                    0
                );

            // Moves across at depth d to the web line at webOffset, which then runs down to depth
            // H - b.
            un_point((Niveau)niv, edge, webOffset, y + (sgn * (macro.d)), 0, 0, 0, chamfer, chamferAngle1, chamferAngle2, 0.0, 0.0);

            un_point(
                (Niveau)niv,
                edge,
                webOffset,
                y + (sgn * (Cam.Shape.H - macro.b)),
                0,
                0,
                0,
                ContourChamfer.None,
                0,
                0,
                0,
                0
            );
            // The second corner is rounded around (a - r, H - b + r) with angles 0 to 90 on edge 0
            // and 90 to 180 on edge 1; with a = 30, r = 5, H = 100 and b = 20 the centre is at x =
            // 25, depth 85.
            if (macro.r > 0)
            {
                if (edge == 0 || edge == 3)
                {
                    startAngle = 0;
                    endAngle = 90;
                }
                else
                {
                    startAngle = 90;
                    endAngle = 180;
                }
                un_point(
                    (Niveau)niv,
                    edge,
                    macro.a - macro.r,
                    y + (sgn * (Cam.Shape.H - macro.b)),
                    0,
                    0,
                    0,
                    ContourChamfer.None,
                    0,
                    0,
                    0,
                    0
                );
                un_point(
                    (Niveau)niv,
                    edge,
                    macro.a - macro.r,
                    y + (sgn * (Cam.Shape.H - macro.b + macro.r)),
                    macro.r,
                    startAngle,
                    endAngle,
                    ContourChamfer.None,
                    0,
                    0,
                    0,
                    0
                );
                un_point(
                    (Niveau)niv,
                    edge,
                    macro.a,
                    y + (sgn * (Cam.Shape.H - macro.b + macro.r)),
                    0,
                    0,
                    0,
                    chamfer,
                    chamferAngle1,
                    chamferAngle2,
                    0.0,
                    0.0
                );
            }
            else
                un_point(
                    (Niveau)niv,
                    edge,
                    macro.a,
                    y + (sgn * (Cam.Shape.H - macro.b)),
                    0,
                    0,
                    0,
                    chamfer,
                    chamferAngle1,
                    chamferAngle2,
                    0.0,
                    0.0
                );
            // The closing point at depth H is sent with 3 - edge, the edge opposite the one used
            // for the rest of the contour.
            un_point(
                (Niveau)niv,
                3 - edge,
                macro.a,
                y + (sgn * (Cam.Shape.H)),
                0,
                0,
                0,
                ContourChamfer.None,
                0,
                0,
                0,
                0
            );
        }

        /// <summary>
        /// Draws a contour whose reference line runs straight from x = H·tan(cutAngle1) at depth 0
        /// to x = H·tan(cutAngle2) at depth H. It has a top notch of width c and depth d rounded by
        /// s, and a bottom notch of width a and height b rounded by r, with depths offset from y by
        /// sgn.
        /// </summary>
        internal void DrawGroup1SubType172(CCam Cam)
        {
            double cutAngle1,
                cutAngle2,
                offset1,
                offset2;

            if (Cam == null)
                return;
            cutAngle1 = 0;
            cutAngle2 = 0;
            // Only the cut for the current edge is read: cut[0,0] for edge 0 and cut[0,1] for edge
            // 1. Edge 0 with a negative cut, or edge 1 with a positive one, gives cutAngle1; the
            // opposite signs give cutAngle2, and the matching coupe entry has x1 and x2 set to 0.
            // A zero cut, or any other edge, leaves both angles 0 and coupe unchanged.
            if (edge == 0 && Cam.Break.cut[0, 0] < 0)
            {
                cutAngle1 = Math.Abs(Cam.Break.cut[0, 0]);
                coupe[0, 0].x2 = coupe[0, 0].x1 = 0;
            }
            else if (edge == 1 && Cam.Break.cut[0, 1] > 0)
            {
                cutAngle1 = Cam.Break.cut[0, 1];
                cutAngle2 = 0;
                coupe[0, 1].x2 = coupe[0, 1].x1 = 0;
            }
            else if (edge == 0 && Cam.Break.cut[0, 0] > 0)
            {
                cutAngle1 = 0;
                cutAngle2 = Cam.Break.cut[0, 0];
                coupe[0, 0].x2 = coupe[0, 0].x1 = 0;
            }
            else if (edge == 1 && Cam.Break.cut[0, 1] < 0)
            {
                cutAngle1 = 0;
                cutAngle2 = Math.Abs(Cam.Break.cut[0, 1]);
                coupe[0, 1].x2 = coupe[0, 1].x1 = 0;
            }
            // The mirroring happens after the cut lookup, so the cut is chosen from the edge as
            // passed in, while all points go on the mirrored edge; the ad and aa pairs below are
            // swapped for this category as well.
            if (categ == "CHAMF_CONT")
                edge = 3 - edge;

            // offset1 is the line's x at depth 0; H = 100 and cutAngle1 = 10 give 100·0.17633 =
            // 17.63, so the top notch starts at x = 17.63 + c.
            offset1 = Cam.Shape.H * Math.Tan(cutAngle1 * Math.PI / 180);
            un_point(
                (Niveau)niv,
                edge,
                offset1 + macro.c,
                y,
                0,
                0,
                0,
                ContourChamfer.None,
                0,
                0,
                0,
                0
            );
            // With c at or below 0 the notch side and its rounding are skipped, and the contour
            // goes straight from (offset1 + c, y) to the line point at depth d.
            if (macro.c > 0)
            {
                un_point(
                    (Niveau)niv,
                    edge,
                    offset1 + macro.c,
                    y + (sgn * (macro.d - macro.s)),
                    0,
                    0,
                    0,
                    ContourChamfer.None,
                    0,
                    0,
                    0,
                    0
                );
                // Rounds the corner at (offset1 + c, d) with an arc of radius s centred at
                // (offset1 + c - s, d - s); ad and aa are shared fields set here just before the
                // arc call.
                if (macro.s > 0)
                {
                    if (categ == "CHAMF_CONT")
                    {
                        if (edge == 0 || edge == 3)
                        {
                            ad = 0;
                            aa = 90;
                        }
                        else if (edge == 1 || edge == 2)
                        {
                            ad = 90;
                            aa = 180;
                        }
                    }
                    else
                    {
                        if (edge == 0 || edge == 3)
                        {
                            ad = 270;
                            aa = 0;
                        }
                        else if (edge == 1 || edge == 2)
                        {
                            ad = 180;
                            aa = 270;
                        }
                    }
                    un_point(
                        (Niveau)niv,
                        edge,
                        offset1 + macro.c - macro.s,
                        y + (sgn * (macro.d - macro.s)),
                        macro.s,
                        ad,
                        aa,
                        ContourChamfer.None,
                        0,
                        0,
                        0,
                        0
                    );
                    un_point(
                        (Niveau)niv,
                        edge,
                        offset1 + macro.c - macro.s,
                        y + (sgn * (macro.d)),
                        0,
                        0,
                        0,
                        ContourChamfer.None,
                        0,
                        0,
                        0,
                        0
                    );
                }
            }
            // This is the line's x at depth d, (H - d)·tan(cutAngle1) + d·tan(cutAngle2), which
            // equals offset1 at depth 0 and offset2 at depth H; H = 100, d = 20, cutAngle1 = 45
            // and cutAngle2 = 0 give 80.
            un_point(
                (Niveau)niv,
                edge,
                ((Cam.Shape.H - macro.d) * Math.Tan(cutAngle1 * Math.PI / 180))
                    + (macro.d * Math.Tan(cutAngle2 * Math.PI / 180)),
                y + (sgn * (macro.d)),
                0,
                0,
                0,
                ContourChamfer.None,
                0,
                0,
                0,
                0
            );

            // The same line at depth H - b works out to b·tan(cutAngle1) + (H - b)·tan(cutAngle2).
            un_point(
                (Niveau)niv,
                edge,
                macro.b * Math.Tan(cutAngle1 * Math.PI / 180)
                    + (Cam.Shape.H - macro.b) * Math.Tan(cutAngle2 * Math.PI / 180),
                y + (sgn * (Cam.Shape.H - macro.b)),
                0,
                0,
                0,
                ContourChamfer.None,
                0,
                0,
                0,
                0
            );

            // offset2 is the line's x at depth H and is the base from which the bottom notch width
            // a is measured.
            offset2 = Cam.Shape.H * Math.Tan(cutAngle2 * Math.PI / 180);
            // With a > 0 the bottom notch goes to (offset2 + a - r, H - b), then round an arc of
            // radius r centred at (offset2 + a - r, H - b + r) to (offset2 + a, H - b + r); with r
            // = 0 only the first of these points is drawn.
            if (macro.a > 0)
            {
                un_point(
                    (Niveau)niv,
                    edge,
                    offset2 + macro.a - macro.r,
                    y + (sgn * (Cam.Shape.H - macro.b)),
                    0,
                    0,
                    0,
                    ContourChamfer.None,
                    0,
                    0,
                    0,
                    0
                );
                if (macro.r > 0)
                {
                    if (categ == "CHAMF_CONT")
                    {
                        if (edge == 0 || edge == 3)
                        {
                            ad = 270;
                            aa = 0;
                        }
                        else if (edge == 1 || edge == 2)
                        {
                            ad = 180;
                            aa = 270;
                        }
                    }
                    else
                    {
                        if (edge == 0 || edge == 3)
                        {
                            ad = 0;
                            aa = 90;
                        }
                        else if (edge == 1 || edge == 2)
                        {
                            ad = 90;
                            aa = 180;
                        }
                    }
                    un_point(
                        (Niveau)niv,
                        edge,
                        offset2 + macro.a - macro.r,
                        y + (sgn * (Cam.Shape.H - macro.b + macro.r)),
                        macro.r,
                        ad,
                        aa,
                        ContourChamfer.None,
                        0,
                        0,
                        0,
                        0
                    );
                    un_point(
                        (Niveau)niv,
                        edge,
                        offset2 + macro.a,
                        y + (sgn * (Cam.Shape.H - macro.b + macro.r)),
                        0,
                        0,
                        0,
                        ContourChamfer.None,
                        0,
                        0,
                        0,
                        0
                    );
                }
            }
            // The closing point at depth H goes on 3 - edge at offset2 + a, whether or not the
            // bottom notch was drawn.
            un_point(
                (Niveau)niv,
                3 - edge,
                offset2 + macro.a,
                y + (sgn * (Cam.Shape.H)),
                0,
                0,
                0,
                ContourChamfer.None,
                0,
                0,
                0,
                0
            );
        }

        /// <summary>
        /// Draws one polyline on level niv through (a, 0), (d, b) and (c, H), and one on
        /// AME_ARRIERE through (g, 0), (h, -f) and (e, -H). The middle corner of each is rounded
        /// with radius r when r is at least 0.001, and the slopes of the niv segments are then
        /// written to face[1] and face[2].
        /// </summary>
        internal void DrawGroup1SubType173(CCam Cam)
        {
            CMacroVar.INTERSECTIONLINES myIntersectionLinesInstance;

            CMacroVar.ARCDATA arcDataInstance;

            double startAngle,
                endAngle;

            // The flag is set before the null check, so it is set even when Cam is null and
            // nothing is drawn.
            bIntersectionAmeArriere = true;

            if (Cam == null)
                return;

            // A radius below 0.001 counts as zero and both polylines keep sharp corners.
            // Coordinates here are absolute and use neither y nor sgn, and the last point of each
            // polyline goes on 3 - edge.
            if (macro.r < 0.001)
            {
                un_point((Niveau)niv, edge, macro.a, 0, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                un_point(
                    (Niveau)niv,
                    edge,
                    macro.d,
                    macro.b,
                    0,
                    0,
                    0,
                    ContourChamfer.None,
                    0,
                    0,
                    0,
                    0
                );
                un_point(
                    (Niveau)niv,
                    3 - edge,
                    macro.c,
                    Cam.Shape.H,
                    0,
                    0,
                    0,
                    ContourChamfer.None,
                    0,
                    0,
                    0,
                    0
                );
                un_point(
                    Niveau.AME_ARRIERE,
                    edge,
                    macro.g,
                    0,
                    0,
                    0,
                    0,
                    ContourChamfer.None,
                    0,
                    0,
                    0,
                    0
                );
                un_point(
                    Niveau.AME_ARRIERE,
                    edge,
                    macro.h,
                    -macro.f,
                    0,
                    0,
                    0,
                    ContourChamfer.None,
                    0,
                    0,
                    0,
                    0
                );
                un_point(
                    Niveau.AME_ARRIERE,
                    3 - edge,
                    macro.e,
                    -Cam.Shape.H,
                    0,
                    0,
                    0,
                    ContourChamfer.None,
                    0,
                    0,
                    0,
                    0
                );
            }
            else
            {
                un_point((Niveau)niv, edge, macro.a, 0, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);

                // The two segments meeting at (d, b) are given to GetArcFromIntersectingLines with
                // radius r. It returns a centre and two tangent points, and the polyline is drawn
                // as tangent point 1, the arc, then tangent point 2, so the corner (d, b) itself
                // is not emitted.
                myIntersectionLinesInstance = new CMacroVar.INTERSECTIONLINES();

                myIntersectionLinesInstance.radius = macro.r;

                myIntersectionLinesInstance.line1.point1.X = macro.a;
                myIntersectionLinesInstance.line1.point1.Y = 0;
                myIntersectionLinesInstance.line1.point2.X = macro.d;
                myIntersectionLinesInstance.line1.point2.Y = macro.b;

                myIntersectionLinesInstance.line2.point1.X = macro.d;
                myIntersectionLinesInstance.line2.point1.Y = macro.b;
                myIntersectionLinesInstance.line2.point2.X = macro.c;
                myIntersectionLinesInstance.line2.point2.Y = Cam.Shape.H;

                GetArcFromIntersectingLines(Cam, myIntersectionLinesInstance, out arcDataInstance);

                // The arc angles come from Angle_2_Points between each tangent point and the
                // centre. For results of 30 and 60, edge 0 or 3 gives ad = 330 and aa = 300; other
                // edges give aa = 210 and ad = 240, with the points swapped between ad and aa.
                if (edge == 0 || edge == 3)
                {
                    ad =
                        360d
                        - Angle_2_Points(
                            arcDataInstance.tangentPoint1.X,
                            arcDataInstance.tangentPoint1.Y,
                            arcDataInstance.center.X,
                            arcDataInstance.center.Y
                        );
                    aa =
                        360d
                        - Angle_2_Points(
                            arcDataInstance.tangentPoint2.X,
                            arcDataInstance.tangentPoint2.Y,
                            arcDataInstance.center.X,
                            arcDataInstance.center.Y
                        );
                }
                else
                {
                    aa =
                        180d
                        + Angle_2_Points(
                            arcDataInstance.tangentPoint1.X,
                            arcDataInstance.tangentPoint1.Y,
                            arcDataInstance.center.X,
                            arcDataInstance.center.Y
                        );
                    ad =
                        180d
                        + Angle_2_Points(
                            arcDataInstance.tangentPoint2.X,
                            arcDataInstance.tangentPoint2.Y,
                            arcDataInstance.center.X,
                            arcDataInstance.center.Y
                        );
                }

                un_point(
                    (Niveau)niv,
                    edge,
                    arcDataInstance.tangentPoint1.X,
                    arcDataInstance.tangentPoint1.Y,
                    0,
                    0,
                    0,
                    ContourChamfer.None,
                    0,
                    0,
                    0,
                    0
                );
                // The arc is sent with aa as start and ad as end, so with the values above it runs
                // 300 to 330 on edge 0 and 210 to 240 on edge 1.
                un_point(
                    (Niveau)niv,
                    edge,
                    arcDataInstance.center.X,
                    arcDataInstance.center.Y,
                    macro.r,
                    aa,
                    ad,
                    ContourChamfer.None,
                    0,
                    0,
                    0,
                    0
                );
                un_point(
                    (Niveau)niv,
                    edge,
                    arcDataInstance.tangentPoint2.X,
                    arcDataInstance.tangentPoint2.Y,
                    0,
                    0,
                    0,
                    ContourChamfer.None,
                    0,
                    0,
                    0,
                    0
                );

                un_point(
                    (Niveau)niv,
                    3 - edge,
                    macro.c,
                    Cam.Shape.H,
                    0,
                    0,
                    0,
                    ContourChamfer.None,
                    0,
                    0,
                    0,
                    0
                );
                un_point(
                    Niveau.AME_ARRIERE,
                    edge,
                    macro.g,
                    0,
                    0,
                    0,
                    0,
                    ContourChamfer.None,
                    0,
                    0,
                    0,
                    0
                );

                // A fresh INTERSECTIONLINES is built for the back polyline, whose y values are
                // negated so that it lies between 0 and -H; it uses the same radius r.
                myIntersectionLinesInstance = new CMacroVar.INTERSECTIONLINES();

                myIntersectionLinesInstance.radius = macro.r;

                myIntersectionLinesInstance.line1.point1.X = macro.g;
                myIntersectionLinesInstance.line1.point1.Y = 0;
                myIntersectionLinesInstance.line1.point2.X = macro.h;
                myIntersectionLinesInstance.line1.point2.Y = -macro.f;

                myIntersectionLinesInstance.line2.point1.X = macro.h;
                myIntersectionLinesInstance.line2.point1.Y = -macro.f;
                myIntersectionLinesInstance.line2.point2.X = macro.e;
                myIntersectionLinesInstance.line2.point2.Y = -Cam.Shape.H;

                // ad and aa are overwritten here, so after the method they hold the AME_ARRIERE
                // angles, not the niv ones.
                GetArcFromIntersectingLines(Cam, myIntersectionLinesInstance, out arcDataInstance);

                if (edge == 0 || edge == 3)
                {
                    ad =
                        360d
                        - Angle_2_Points(
                            arcDataInstance.tangentPoint1.X,
                            arcDataInstance.tangentPoint1.Y,
                            arcDataInstance.center.X,
                            arcDataInstance.center.Y
                        );
                    aa =
                        360d
                        - Angle_2_Points(
                            arcDataInstance.tangentPoint2.X,
                            arcDataInstance.tangentPoint2.Y,
                            arcDataInstance.center.X,
                            arcDataInstance.center.Y
                        );
                }
                else
                {
                    aa =
                        180d
                        + Angle_2_Points(
                            arcDataInstance.tangentPoint1.X,
                            arcDataInstance.tangentPoint1.Y,
                            arcDataInstance.center.X,
                            arcDataInstance.center.Y
                        );
                    ad =
                        180d
                        + Angle_2_Points(
                            arcDataInstance.tangentPoint2.X,
                            arcDataInstance.tangentPoint2.Y,
                            arcDataInstance.center.X,
                            arcDataInstance.center.Y
                        );
                }

                un_point(
                    Niveau.AME_ARRIERE,
                    edge,
                    arcDataInstance.tangentPoint1.X,
                    arcDataInstance.tangentPoint1.Y,
                    0,
                    0,
                    0,
                    ContourChamfer.None,
                    0,
                    0,
                    0,
                    0
                );

                // Start and end angles are negated for the back level, so 300 and 330 become -300
                // and -330.
                un_point(
                    Niveau.AME_ARRIERE,
                    edge,
                    arcDataInstance.center.X,
                    arcDataInstance.center.Y,
                    macro.r,
                    -aa,
                    -ad,
                    ContourChamfer.None,
                    0,
                    0,
                    0,
                    0
                );
                un_point(
                    Niveau.AME_ARRIERE,
                    edge,
                    arcDataInstance.tangentPoint2.X,
                    arcDataInstance.tangentPoint2.Y,
                    0,
                    0,
                    0,
                    ContourChamfer.None,
                    0,
                    0,
                    0,
                    0
                );

                un_point(
                    Niveau.AME_ARRIERE,
                    3 - edge,
                    macro.e,
                    -Cam.Shape.H,
                    0,
                    0,
                    0,
                    ContourChamfer.None,
                    0,
                    0,
                    0,
                    0
                );
            }
            // Each niv segment's tilt from vertical, in degrees, is stored with usi set to 2, in
            // the start fields for edge 0 or 3 and in the end fields otherwise. face[2] gets
            // atan(|d - c| / |H - b|) and face[1] gets atan(|d - a| / |b|), so d - c = 10 with H -
            // b = 10 gives 45. When b is 0 and d differs from a, the double division gives
            // infinity and face[1] gets 90, or NaN if d equals a; the values do not depend on r.
            if (edge == 0 || edge == 3)
            {
                startAngle = Math.Atan(Math.Abs(macro.d - macro.c) / Math.Abs(Cam.Shape.H - macro.b));
                face[2].usiDeb = 2;
                face[2].v1Deb = Math.Abs((startAngle * 180) / Math.PI);

                startAngle = Math.Atan(Math.Abs(macro.d - macro.a) / Math.Abs(macro.b));
                face[1].usiDeb = 2;
                face[1].v1Deb = Math.Abs((startAngle * 180) / Math.PI);
            }
            else
            {
                endAngle = Math.Atan(Math.Abs(macro.d - macro.c) / Math.Abs(Cam.Shape.H - macro.b));
                face[2].usiFin = 2;
                face[2].v1Fin = Math.Abs((endAngle * 180) / Math.PI);

                endAngle = Math.Atan(Math.Abs(macro.d - macro.a) / Math.Abs(macro.b));
                face[1].usiFin = 2;
                face[1].v1Fin = Math.Abs((endAngle * 180) / Math.PI);
            }
        }
    }
}
