/*
 * Emits the point sequences for three web sub-types by passing coordinates built from macro
 * members and Cam.Shape dimensions to un_entraxe and un_point. Each method returns at once on a
 * null Cam, then makes a fixed run of calls in which x comes from macro values and y is the field
 * y offset by sgn times a macro distance, so one sequence serves both signs of sgn. The methods
 * share class fields: edge (expected in 0..3 by every switch), niv (cast to Niveau), and the angle
 * pair ad/aa, which each switch overwrites before the calls that pass it. DrawGroup2WebSubType58
 * also raises one bInteraction flag per edge and emits a second run at a level picked from edge.
 * DrawGroup2WebSubType59 ends by storing a chamfer code and its four values on face[1] or face[2].
 * The calls in each method must keep their order, because each sequence is emitted one point after
 * another.
 */
using ValvoNia.Cad.Macro;
using ValvoNia.Cad;
using System;
using System.Diagnostics.CodeAnalysis;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Macro.MacroManager;

namespace ValvoNia.Cad.Cam.VMacroC
{
    partial class CMacro
    {
        #region Méthodes
        /// <summary>
        /// Places four points with un_entraxe, measured either forward from x = 0 or back from
        /// Cam.Shape.Length depending on edge, so the two layouts mirror each other along the
        /// length. Every call passes Convert.ToInt32(edge &lt; 2), which is 1 for edges 0 and 1 and
        /// 0 for edges 2 and 3, and zeros for all the trailing values.
        /// </summary>
        internal void DrawGroup2WebSubType57(CCam Cam)
        {
            // Without a Cam there is no Shape.Length to measure from, so nothing is emitted.
            if (Cam == null)
                return;

            // The x field is overwritten here, so any value it held before this call is lost;
            // edges other than 1 and 2 measure from this zero.
            x = 0.0;
            // Edges 1 and 2 mirror the pattern from the far end. With Length = 1000, a = 50, b =
            // 100, c = 30, d = 40, the x values are 850, 930, 970 and 950 for these edges, against
            // 50, 30, 70 and 150 for edges 0 and 3.
            if (edge == 1
                || edge == 2)
            {
                x = Cam.Shape.Length;

                // The first mirrored point is a + b back from the end and stays on the base line
                // y, matching the last point of the forward layout.
                un_entraxe(
                    (Niveau)niv
                    , Convert.ToInt32(edge < 2)
                    , x - (macro.a + macro.b)
                    , y
                    , 0
                    , 0
                    , 0
                    , ContourChamfer.None
                    , 0
                    , 0
                    , 0
                    , 0);

                // The two middle points are the only ones moved off y, by sgn times f and sgn
                // times e, so flipping sgn flips them to the other side of the base line.
                un_entraxe(
                    (Niveau)niv
                    , Convert.ToInt32(edge < 2)
                    , x - (macro.d + macro.c)
                    , y + sgn * macro.f
                    , 0
                    , 0
                    , 0
                    , ContourChamfer.None
                    , 0
                    , 0
                    , 0
                    , 0);

                un_entraxe(
                    (Niveau)niv
                    , Convert.ToInt32(edge < 2)
                    , x - macro.c
                    , y + sgn * macro.e
                    , 0
                    , 0
                    , 0
                    , ContourChamfer.None
                    , 0
                    , 0
                    , 0
                    , 0);

                un_entraxe(
                    (Niveau)niv
                    , Convert.ToInt32(edge < 2)
                    , x - macro.a
                    , y
                    , 0
                    , 0
                    , 0
                    , ContourChamfer.None
                    , 0
                    , 0
                    , 0
                    , 0);

                // The return keeps the forward layout below from also being emitted for edges 1
                // and 2.
                return;
            }

            // Reached for edges 0 and 3 and for any other edge value, with x still 0, so these x
            // values are plain offsets from the start.
            un_entraxe(
                (Niveau)niv
                , Convert.ToInt32(edge < 2)
                , x + macro.a
                , y
                , 0
                , 0
                , 0
                , ContourChamfer.None
                , 0
                , 0
                , 0
                , 0);

            un_entraxe(
                (Niveau)niv
                , Convert.ToInt32(edge < 2)
                , x + macro.c
                , y + sgn * macro.e
                , 0
                , 0
                , 0
                , ContourChamfer.None
                , 0
                , 0
                , 0
                , 0);

            un_entraxe(
                (Niveau)niv
                , Convert.ToInt32(edge < 2)
                , x + (macro.c + macro.d)
                , y + sgn * macro.f
                , 0
                , 0
                , 0
                , ContourChamfer.None
                , 0
                , 0
                , 0
                , 0);

            un_entraxe(
                (Niveau)niv
                , Convert.ToInt32(edge < 2)
                , x + (macro.a + macro.b)
                , y
                , 0
                , 0
                , 0
                , ContourChamfer.None
                , 0
                , 0
                , 0
                , 0);
        }

        /// <summary>
        /// Emits an outline on level niv, then raises the interaction flag for edge and emits a
        /// second run of points at level 1 for edges 0 and 1 or level 2 for edges 2 and 3. The
        /// outline's rounded corner and its closing step both depend on macro values. The second
        /// run uses absolute y values from Cam.Shape and macro, not y and sgn, so it is not
        /// mirrored by sgn.
        /// </summary>
        internal void DrawGroup2WebSubType58(CCam Cam)
        {
            if (Cam == null)
                return;

            // Edges outside 0..3 match no case and leave ad and aa as an earlier call set them.
            switch (edge)// définition des angles
            {
                case 0:
                case 1:
                    ad = 180.0;
                    aa = 0.0;
                    break;
                case 2:
                case 3:
                    ad = 0.0;
                    aa = 180.0;
                    break;
            }

            // xTemp and yTemp are the point that carries radius r, set in from (a, b) by r on both
            // axes.
            double xTemp = 0, yTemp = 0;
            xTemp = macro.a - macro.r;
            yTemp = macro.b - macro.r;

            // The outline starts at x = a on the base line and rises along x = a to b - r.
            un_point(
                (Niveau)niv
                , edge
                , macro.a
                , y
                , 0
                , 0
                , 0
                , ContourChamfer.None
                , 0
                , 0
                , 0
                , 0);

            un_point(
                (Niveau)niv
                , edge
                , macro.a
                , y + sgn * (macro.b - macro.r)
                , 0
                , 0
                , 0
                , ContourChamfer.None
                , 0
                , 0
                , 0
                , 0);

            // This point carries radius r and the ad/aa pair. Its neighbours, (a, b - r) before
            // and (a - 2r, b - r) after, both lie r from it on the same y, so with r = 5 and a =
            // 40 they sit at x = 40 and x = 30 around x = 35.
            un_point(
                (Niveau)niv
                , edge
                , xTemp
                , y + sgn * yTemp
                , macro.r
                , ad
                , aa
                , ContourChamfer.None
                , 0
                , 0
                , 0
                , 0);

            un_point(
                (Niveau)niv
                , edge
                , macro.a - 2 * macro.r
                , y + sgn * (macro.b - macro.r)
                , 0
                , 0
                , 0
                , ContourChamfer.None
                , 0
                , 0
                , 0
                , 0);

            // After the round-off, the outline runs at x = a - 2r out to the offset c.
            un_point(
                (Niveau)niv
                , edge
                , macro.a - 2 * macro.r
                , y + sgn * macro.c
                , 0
                , 0
                , 0
                , ContourChamfer.None
                , 0
                , 0
                , 0
                , 0);

            // A non-zero s closes the outline with a rounded corner of radius s. A zero s closes
            // it with two straight points through e.
            if (macro.s != 0.0)
            {
                // Each edge gets a 90° pair here, unlike the 180° pairs set above; the four pairs
                // cover the four quadrants, one per edge.
                switch (edge)
                {
                    case 0:
                        ad = 90.0;
                        aa = 180.0;
                        break;
                    case 1:
                        ad = 0.0;
                        aa = 90.0;
                        break;
                    case 2:
                        ad = 270.0;
                        aa = 360.0;
                        break;
                    case 3:
                        ad = 180.0;
                        aa = 270.0;
                        break;
                }

                un_point(
                    (Niveau)niv
                    , edge
                    , macro.s
                    , y + sgn * macro.c
                    , 0
                    , 0
                    , 0
                    , ContourChamfer.None
                    , 0
                    , 0
                    , 0
                    , 0);

                // Its neighbours (s, c) and (0, c + s) are each s from (s, c + s), one below it
                // and one to the left, so the outline reaches x = 0 at height c + s. With s = 3
                // and c = 20 it ends at (0, 23).
                un_point(
                    (Niveau)niv
                    , edge
                    , macro.s
                    , y + sgn * (macro.c + macro.s)
                    , macro.s
                    , ad
                    , aa
                    , ContourChamfer.None
                    , 0
                    , 0
                    , 0
                    , 0);

                un_point(
                    (Niveau)niv
                    , edge
                    , 0
                    , y + sgn * (macro.c + macro.s)
                    , 0
                    , 0
                    , 0
                    , ContourChamfer.None
                    , 0
                    , 0
                    , 0
                    , 0);
            }
            else
            {
                // With no round-off, the outline steps to x = e at height c and then to x = 0 at
                // height c + d.
                un_point(
                    (Niveau)niv
                    , edge
                    , macro.e
                    , y + sgn * macro.c
                    , 0
                    , 0
                    , 0
                    , ContourChamfer.None
                    , 0
                    , 0
                    , 0
                    , 0);

                un_point(
                    (Niveau)niv
                    , edge
                    , 0
                    , y + sgn * (macro.c + macro.d)
                    , 0
                    , 0
                    , 0
                    , ContourChamfer.None
                    , 0
                    , 0
                    , 0
                    , 0);
            }

            // Only the flag for the current edge is raised; flags set by earlier calls for other
            // edges stay as they were.
            switch (edge)
            {
                case 0: bInteraction0 = true; break;
                case 1: bInteraction1 = true; break;
                case 2: bInteraction2 = true; break;
                case 3: bInteraction3 = true; break;
            }

            // The level is computed from edge here instead of taken from niv. The first point sits
            // at x = a + f on the -B/2 side of the shape.
            un_point(
                (Niveau)(edge < 2 ? 1 : 2)
                , edge
                , macro.a + macro.f
                , - Cam.Shape.B / 2
                , 0
                , 0
                , 0
                , ContourChamfer.None
                , 0
                , 0
                , 0
                , 0);

            un_point(
                (Niveau)(edge < 2 ? 1 : 2)
                , edge
                , macro.a
                , - macro.g
                , 0
                , 0
                , 0
                , ContourChamfer.None
                , 0
                , 0
                , 0
                , 0);

            // The middle points all share x = a and run from -g through -A/2 and A/2 to h.
            un_point(
                (Niveau)(edge < 2 ? 1 : 2)
                , edge
                , macro.a
                , -Cam.Shape.A / 2
                , 0
                , 0
                , 0
                , ContourChamfer.None
                , 0
                , 0
                , 0
                , 0);

            un_point(
                (Niveau)(edge < 2 ? 1 : 2)
                , edge
                , macro.a
                , Cam.Shape.A / 2
                , 0
                , 0
                , 0
                , ContourChamfer.None
                , 0
                , 0
                , 0
                , 0);

            un_point(
                (Niveau)(edge < 2 ? 1 : 2)
                , edge
                , macro.a
                , macro.h
                , 0
                , 0
                , 0
                , ContourChamfer.None
                , 0
                , 0
                , 0
                , 0);

            // This point is emitted for the opposite edge: 3 - edge maps 0 to 3, 1 to 2, 2 to 1
            // and 3 to 0. Its x, a + i, lies on the +B/2 side.
            un_point(
                (Niveau)(edge < 2 ? 1 : 2)
                , 3 - edge
                , macro.a + macro.i
                , + Cam.Shape.B / 2
                , 0
                , 0
                , 0
                , ContourChamfer.None
                , 0
                , 0
                , 0
                , 0);
        }

        /// <summary>Dessine le contour : plat standard avec chanfrein</summary>
        internal void DrawGroup2WebSubType59(CCam Cam)
        {
            if (Cam == null)
                return;

            // Both tangents convert degrees to radians by multiplying by π/180. With c = 10, E =
            // 20, f = 5, g = 5 and h = 45°, tan is 1, so x = 10 + 10 × 1 = 20 at the base line.
            // The next point, (10, 10), then makes a slope at h degrees from the x = c line.
            un_point(
                (Niveau)niv
                , edge
                , macro.c + (Cam.Shape.E - macro.f - macro.g) * Math.Tan(macro.h * Math.PI / 180.0)
                , y + sgn * (0)
                , 0
                , 0
                , 0
                , ContourChamfer.None
                , 0
                , 0
                , 0
                , 0);

            un_point(
                (Niveau)niv
                , edge
                , macro.c
                , y + sgn * (Cam.Shape.E - macro.f - macro.g)
                , 0
                , 0
                , 0
                , ContourChamfer.None
                , 0
                , 0
                , 0
                , 0);

            // At height E - f the outline leaves x = c on a second slope set by i. It reaches
            // height E at c + |f tan i|, which is 15 with f = 5 and i = 45°. Math.Abs keeps that x
            // at or beyond c for negative i.
            un_point(
                (Niveau)niv
                , edge
                , macro.c
                , y + sgn * (Cam.Shape.E - macro.f)
                , 0
                , 0
                , 0
                , ContourChamfer.None
                , 0
                , 0
                , 0
                , 0);

            un_point(
                (Niveau)niv
                , edge
                , macro.c + Math.Abs(macro.f * Math.Tan(macro.i * Math.PI / 180.0))
                , y + sgn * (Cam.Shape.E)
                , 0
                , 0
                , 0
                , ContourChamfer.None
                , 0
                , 0
                , 0
                , 0);

            // A non-zero l adds three points that return to x = c and rise to E + l. When l is
            // zero this block is skipped, and the next point at E + l is simply at height E.
            if (macro.l != 0.0)
            {
                un_point(
                    (Niveau)niv
                    , edge
                    , macro.c
                    , y + sgn * (Cam.Shape.E)
                    , 0
                    , 0
                    , 0
                    , ContourChamfer.None
                    , 0
                    , 0
                    , 0
                    , 0);

                un_point(
                    (Niveau)niv
                    , edge
                    , macro.c
                    , y + sgn * (Cam.Shape.E - macro.f)
                    , 0
                    , 0
                    , 0
                    , ContourChamfer.None
                    , 0
                    , 0
                    , 0
                    , 0);

                un_point(
                    (Niveau)niv
                    , edge
                    , macro.c
                    , y + sgn * (Cam.Shape.E + macro.l)
                    , 0
                    , 0
                    , 0
                    , ContourChamfer.None
                    , 0
                    , 0
                    , 0
                    , 0);
            }

            // The outline runs across to x = a at height E + l before the corner shaping that
            // follows.
            un_point(
                (Niveau)niv
                , edge
                , macro.a
                , y + sgn * (Cam.Shape.E + macro.l)
                , 0
                , 0
                , 0
                , ContourChamfer.None
                , 0
                , 0
                , 0
                , 0);

            // The corner at (a, b) is shaped in one of three ways. With j and k both zero it gets
            // a single radius r. With j positive and k negative it gets a notch. Every other mix
            // of j and k gets a step of width j and depth k.
            if (macro.j == 0.0
                && macro.k == 0.0)
            {
                switch (edge)
                {
                    case 0:
                        ad = 270.0;
                        aa = 0.0;
                        break;
                    case 1:
                        ad = 180.0;
                        aa = 270.0;
                        break;
                    case 2:
                        ad = 90.0;
                        aa = 180.0;
                        break;
                    case 3:
                        ad = 0.0;
                        aa = 90.0;
                        break;
                }
                // As in DrawGroup2WebSubType58, the r-carrying point is inset by r on both axes
                // from (a, b). Here its neighbours differ, (a, b - r) and (a - r, b): one is r to
                // the right of it and one r above it.
                double xTemp = 0, yTemp = 0;
                xTemp = macro.a - macro.r;
                yTemp = macro.b - macro.r;
                un_point(
                    (Niveau)niv
                    , edge
                    , macro.a
                    , y + sgn * (macro.b - macro.r)
                    , 0
                    , 0
                    , 0
                    , ContourChamfer.None
                    , 0
                    , 0
                    , 0
                    , 0);

                un_point(
                    (Niveau)niv
                    , edge
                    , xTemp
                    , y + sgn * yTemp
                    , macro.r
                    , ad
                    , aa
                    , ContourChamfer.None
                    , 0
                    , 0
                    , 0
                    , 0);

                un_point(
                    (Niveau)niv
                    , edge
                    , macro.a - macro.r
                    , y + sgn * (macro.b)
                    , 0
                    , 0
                    , 0
                    , ContourChamfer.None
                    , 0
                    , 0
                    , 0
                    , 0);
            }
            else if ((macro.j > 0.0) && (macro.k < 0.0))
            {
                // The same four 90° pairs as the plain corner are used, one per edge.
                switch (edge)
                {
                    case 0:
                        ad = 270.0;
                        aa = 0.0;
                        break;
                    case 1:
                        ad = 180.0;
                        aa = 270.0;
                        break;
                    case 2:
                        ad = 90.0;
                        aa = 180.0;
                        break;
                    case 3:
                        ad = 0.0;
                        aa = 90.0;
                        break;
                }

                // In the notch case the r-carrying point sits at height E, not b. The outline then
                // rises to E + r on the same x before moving to the notch at (a - j, b + k).
                // Because k is negative, b + k is below b.
                un_point(
                    (Niveau)niv
                    , edge
                    , macro.a - macro.r
                    , y + sgn * Cam.Shape.E
                    , macro.r
                    , ad
                    , aa
                    , ContourChamfer.None
                    , 0
                    , 0
                    , 0
                    , 0);

                un_point(
                    (Niveau)niv
                    , edge
                    , macro.a - macro.r
                    , y + sgn * (Cam.Shape.E + macro.r)
                    , 0
                    , 0
                    , 0
                    , ContourChamfer.None
                    , 0
                    , 0
                    , 0
                    , 0);

                un_point(
                    (Niveau)niv
                    , edge
                    , macro.a - macro.j
                    , y + sgn * (macro.b + macro.k)
                    , 0
                    , 0
                    , 0
                    , ContourChamfer.None
                    , 0
                    , 0
                    , 0
                    , 0);

                un_point(
                    (Niveau)niv
                    , edge
                    , macro.a - macro.j
                    , y + sgn * (macro.b)
                    , 0
                    , 0
                    , 0
                    , ContourChamfer.None
                    , 0
                    , 0
                    , 0
                    , 0);

                // This branch finishes the outline to x = 0 itself, using the same s and e rules
                // as the closing block after the three branches. That block is skipped for this
                // case.
                if (macro.s != 0.0)
                {
                    switch (edge)
                    {
                        case 0:
                            ad = 90.0;
                            aa = 180.0;
                            break;
                        case 1:
                            ad = 0.0;
                            aa = 90.0;
                            break;
                        case 2:
                            ad = 270.0;
                            aa = 360.0;
                            break;
                        case 3:
                            ad = 180.0;
                            aa = 270.0;
                            break;
                    }

                    un_point(
                        (Niveau)niv
                        , edge
                        , macro.s
                        , y + sgn * macro.b
                        , 0
                        , 0
                        , 0
                        , ContourChamfer.None
                        , 0
                        , 0
                        , 0
                        , 0);

                    un_point(
                        (Niveau)niv
                        , edge
                        , macro.s
                        , y + sgn * (macro.b + macro.s)
                        , macro.s
                        , ad
                        , aa
                        , ContourChamfer.None
                        , 0
                        , 0
                        , 0
                        , 0);

                    un_point(
                        (Niveau)niv
                        , edge
                        , 0
                        , y + sgn * (macro.b + macro.s)
                        , 0
                        , 0
                        , 0
                        , ContourChamfer.None
                        , 0
                        , 0
                        , 0
                        , 0);
                }
                else
                {
                    un_point(
                        (Niveau)niv
                        , edge
                        , macro.e
                        , y + sgn * macro.b
                        , 0
                        , 0
                        , 0
                        , ContourChamfer.None
                        , 0
                        , 0
                        , 0
                        , 0);

                    un_point(
                        (Niveau)niv
                        , edge
                        , 0
                        , y + sgn * (macro.b + macro.d)
                        , 0
                        , 0
                        , 0
                        , ContourChamfer.None
                        , 0
                        , 0
                        , 0
                        , 0);
                }
            }
            else
            {
                // a and a1 are a second angle pair for the step's inner round-off. For edges 0 and
                // 2 it is ad/aa turned back by 90°, and for edges 1 and 3 it is ad/aa turned
                // forward by 90°.
                double a, a1;

                a = 0.0;
                a1 = 0.0;
                switch (edge)
                {
                    case 0:
                        ad = 270.0;
                        aa = 0.0;
                        a = 180.0;
                        a1 = 270.0;
                        break;
                    case 1:
                        ad = 180.0;
                        aa = 270.0;
                        a = 270.0;
                        a1 = 360.0;
                        break;
                    case 2:
                        ad = 90.0;
                        aa = 180.0;
                        a = 0.0;
                        a1 = 90.0;
                        break;
                    case 3:
                        ad = 0.0;
                        aa = 90.0;
                        a = 90.0;
                        a1 = 180.0;
                        break;
                }

                // Both step variants start by rising along x = a to b + k - r.
                un_point(
                    (Niveau)niv
                    , edge
                    , macro.a
                    , y + sgn * (macro.b + macro.k - macro.r)
                    , 0
                    , 0
                    , 0
                    , ContourChamfer.None
                    , 0
                    , 0
                    , 0
                    , 0);

                // With j zero and k not zero, the step has no width, so a single round-off of
                // radius r joins x = a to x = a - 2r. The round-off uses the 180° pairs from
                // DrawGroup2WebSubType58. The outline then drops along x = a - 2r back to height
                // b.
                if (macro.j == 0.0)
                {
                    switch (edge)
                    {
                        case 0:
                        case 1:
                            ad = 180.0;
                            aa = 0.0;
                            break;
                        case 2:
                        case 3:
                            ad = 0.0;
                            aa = 180.0;
                            break;
                    }

                    // Here ad/aa are overwritten, replacing the 90° pair set a few lines above.
                    un_point(
                        (Niveau)niv
                        , edge
                        , macro.a - macro.r
                        , y + sgn * (macro.b + macro.k - macro.r)
                        , macro.r
                        , ad
                        , aa
                        , ContourChamfer.None
                        , 0
                        , 0
                        , 0
                        , 0);

                    un_point(
                        (Niveau)niv
                        , edge
                        , macro.a - 2 * macro.r
                        , y + sgn * (macro.b + macro.k - macro.r)
                        , 0
                        , 0
                        , 0
                        , ContourChamfer.None
                        , 0
                        , 0
                        , 0
                        , 0);

                    un_point(
                        (Niveau)niv
                        , edge
                        , macro.a - 2 * macro.r
                        , y + sgn * (macro.b)
                        , 0
                        , 0
                        , 0
                        , ContourChamfer.None
                        , 0
                        , 0
                        , 0
                        , 0);
                }
                else
                {
                    // With j not zero, the step has two corners of radius r. The outer one is
                    // centred at (a - r, b + k - r) and uses ad/aa. The inner one is centred at (a
                    // - j + r, b + k - r) and uses a/a1. With a = 50, j = 12, r = 2 and b + k =
                    // 30, the top edge runs at height 30 from x = 48 to x = 40.
                    un_point(
                        (Niveau)niv
                        , edge
                        , macro.a - macro.r
                        , y + sgn * (macro.b + macro.k - macro.r)
                        , macro.r
                        , ad
                        , aa
                        , ContourChamfer.None
                        , 0
                        , 0
                        , 0
                        , 0);

                    un_point(
                        (Niveau)niv
                        , edge
                        , macro.a - macro.r
                        , y + sgn * (macro.b + macro.k)
                        , 0
                        , 0
                        , 0
                        , ContourChamfer.None
                        , 0
                        , 0
                        , 0
                        , 0);

                    un_point(
                        (Niveau)niv
                        , edge
                        , macro.a - macro.j + macro.r
                        , y + sgn * (macro.b + macro.k)
                        , 0
                        , 0
                        , 0
                        , ContourChamfer.None
                        , 0
                        , 0
                        , 0
                        , 0);

                    un_point(
                        (Niveau)niv
                        , edge
                        , macro.a - macro.j + macro.r
                        , y + sgn * (macro.b + macro.k - macro.r)
                        , macro.r
                        , a
                        , a1
                        , ContourChamfer.None
                        , 0
                        , 0
                        , 0
                        , 0);

                    // After the inner corner the outline drops along x = a - j to height b. The
                    // closing block below continues it from there.
                    un_point(
                        (Niveau)niv
                        , edge
                        , macro.a - macro.j
                        , y + sgn * (macro.b + macro.k - macro.r)
                        , 0
                        , 0
                        , 0
                        , ContourChamfer.None
                        , 0
                        , 0
                        , 0
                        , 0);

                    un_point(
                        (Niveau)niv
                        , edge
                        , macro.a - macro.j
                        , y + sgn * macro.b
                        , 0
                        , 0
                        , 0
                        , ContourChamfer.None
                        , 0
                        , 0
                        , 0
                        , 0);
                }
            }

            // Outside the notch case, when s is non-zero, the outline ends with a quarter-arc of
            // radius s, centred at (s, b + s), and then reaches x = 0 at b + s. When s is zero, it
            // ends with a straight line through e to x = 0 at b + d.
            if ((macro.j > 0.0) && (macro.k < 0.0))
            {
                // The notch branch has already closed the outline to x = 0.
            }
            else if (macro.s != 0.0)
            {
                switch (edge)
                {
                    case 0:
                        ad = 90.0;
                        aa = 180.0;
                        break;
                    case 1:
                        ad = 0.0;
                        aa = 90.0;
                        break;
                    case 2:
                        ad = 270.0;
                        aa = 360.0;
                        break;
                    case 3:
                        ad = 180.0;
                        aa = 270.0;
                        break;
                }

                un_point(
                    (Niveau)niv
                    , edge
                    , macro.s
                    , y + sgn * (macro.b)
                    , 0
                    , 0
                    , 0
                    , ContourChamfer.None
                    , 0
                    , 0
                    , 0
                    , 0);

                un_point(
                    (Niveau)niv
                    , edge
                    , macro.s
                    , y + sgn * (macro.b + macro.s)
                    , macro.s
                    , ad
                    , aa
                    , ContourChamfer.None
                    , 0
                    , 0
                    , 0
                    , 0);

                un_point(
                    (Niveau)niv
                    , edge
                    , 0
                    , y + sgn * (macro.b + macro.s)
                    , 0
                    , 0
                    , 0
                    , ContourChamfer.None
                    , 0
                    , 0
                    , 0
                    , 0);
            }
            else
            {
                un_point(
                    (Niveau)niv
                    , edge
                    , macro.e
                    , y + sgn * (macro.b)
                    , 0
                    , 0
                    , 0
                    , ContourChamfer.None
                    , 0
                    , 0
                    , 0
                    , 0);

                un_point(
                    (Niveau)niv
                    , edge
                    , 0
                    , y + sgn * (macro.b + macro.d)
                    , 0
                    , 0
                    , 0
                    , ContourChamfer.None
                    , 0
                    , 0
                    , 0
                    , 0);
            }

            // These locals feed the chamfer code and are stored as-is. d takes macro.i, not a
            // member named d, and g and f are passed to the lookup in the order f, g.
            double h, d, g, f;
            int A;

            h = macro.h;
            d = macro.i;
            g = macro.g;
            f = macro.f;

            // The chamfer code comes from h, i, f and g together with the shape's E, the same
            // values that shaped the sloped points at the start of this method.
            A = GetStandardChamferUsiFromValue(h, d, f, g, Cam.Shape.E);

            // Edge 0 fills the start values of face[1] and edge 1 its end values. Edge 3 fills the
            // start values of face[2] and edge 2 its end values. Any other edge stores nothing, so
            // the computed A is unused.
            switch (edge)
            {
                case 0:
                    face[1].usiDeb = A;
                    face[1].v0Deb = h;
                    face[1].v1Deb = d;
                    face[1].v2Deb = g;
                    face[1].v3Deb = f;
                    break;
                case 1:
                    face[1].usiFin = A;
                    face[1].v0Fin = h;
                    face[1].v1Fin = d;
                    face[1].v2Fin = g;
                    face[1].v3Fin = f;
                    break;
                case 2:
                    face[2].usiFin = A;
                    face[2].v0Fin = h;
                    face[2].v1Fin = d;
                    face[2].v2Fin = g;
                    face[2].v3Fin = f;
                    break;
                case 3:
                    face[2].usiDeb = A;
                    face[2].v0Deb = h;
                    face[2].v1Deb = d;
                    face[2].v2Deb = g;
                    face[2].v3Deb = f;
                    break;
            }
        }
        #endregion
    }
}
