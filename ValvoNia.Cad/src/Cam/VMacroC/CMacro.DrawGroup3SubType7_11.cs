/*
 * Emits the outline of one machining contour for a CAM macro as a run of un_entraxe calls. Each
 * call takes a face, the contour number num_entr, an X and a Y. The next three arguments hold a
 * radius and two angles in degrees on arc points, and are zero on straight points. When niv is
 * zero and sstyp matches the value from jm.fwd, it traces a symmetric notched profile, rotated by
 * macro.alpha about (macro.e, macro.f), on face 0, face 3 or both, as macro.i selects. Otherwise
 * it draws a rectangle on the web and a full circle on each flange. num_entr is shared state that
 * rises between faces and once more at the end.
 */
using System;

namespace ValvoNia.Cad.Cam.VMacroC
{
    internal partial class CMacro
    {
        /// <summary>
        /// Reads every dimension from macro, and the branch from niv, sstyp and macro.i. Cam
        /// supplies only Shape.H, Shape.B and Shape.E. It returns nothing; its effect is the
        /// ordered un_entraxe calls plus the change it leaves in num_entr.
        /// </summary>
        internal void DrawGroup3SubType7_11(CCam Cam)
        {
            // A zero niv selects the rotated profile, which is further gated by sstyp and macro.i.
            // Any other value selects the fixed web-and-flange layout, which has no further test
            // and always emits seven points.
            if (niv == 0)
            {
                // macro.i picks the face: 0 gives the web only, 1 gives Niveau 3 only, and 2 gives
                // both. With 2, the counter advances between the two faces, so each face gets its
                // own num_entr.
                if (sstyp == jm.fwd(88079) && (macro.i == 0d || macro.i == 2d))
                {
                    // Every point in this block applies one transform to a local offset (u, v),
                    // with alpha in degrees converted to radians: X = e + u·cos α + v·sin α, and Y
                    // = H − (f − v·cos α + u·sin α). Here u = a/2 and v = b/2, the outer corner.
                    // Example with e = 100, f = 50, a = 80, b = 40 and H = 300. At alpha 0 this
                    // gives X = 140 and Y = 300 − 30 = 270. At alpha 90 it gives X = 120 and Y =
                    // 300 − 90 = 210.
                    un_entraxe((Niveau)0, num_entr, macro.e + macro.a / 2.0 * Math.Cos(macro.alpha * Math.PI / 180.0) + macro.b / 2.0 * Math.Sin(macro.alpha * Math.PI / 180.0), Cam.Shape.H - (macro.f - macro.b / 2.0 * Math.Cos(macro.alpha * Math.PI / 180.0) + macro.a / 2.0 * Math.Sin(macro.alpha * Math.PI / 180.0)), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    // Steps inward along u by macro.d to (a/2 − d, b/2), where the inset begins on
                    // this side of the profile.
                    un_entraxe((Niveau)0, num_entr, macro.e + (macro.a / 2.0 - macro.d) * Math.Cos(macro.alpha * Math.PI / 180.0) + macro.b / 2.0 * Math.Sin(macro.alpha * Math.PI / 180.0), Cam.Shape.H - (macro.f - macro.b / 2.0 * Math.Cos(macro.alpha * Math.PI / 180.0) + (macro.a / 2.0 - macro.d) * Math.Sin(macro.alpha * Math.PI / 180.0)), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    // Moves in v to c/2 + r rather than c/2, so the straight wall stops r short
                    // and the fillet can cover the last stretch.
                    un_entraxe((Niveau)0, num_entr, macro.e + (macro.a / 2.0 - macro.d) * Math.Cos(macro.alpha * Math.PI / 180.0) + (macro.c / 2.0 + macro.r) * Math.Sin(macro.alpha * Math.PI / 180.0), Cam.Shape.H - (macro.f - (macro.c / 2.0 + macro.r) * Math.Cos(macro.alpha * Math.PI / 180.0) + (macro.a / 2.0 - macro.d) * Math.Sin(macro.alpha * Math.PI / 180.0)), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    // (a/2 − d − r, c/2 + r) lies exactly r from both neighbours, (a/2 − d, c/2 +
                    // r) and (a/2 − d − r, c/2), so it is the centre of a quarter-circle fillet of
                    // radius macro.r. Its 0 to 90 angles are shifted by alpha so the arc turns
                    // with the profile. With r = 0 the centre coincides with both neighbours and
                    // the arc has no size.
                    un_entraxe((Niveau)0, num_entr, macro.e + (macro.a / 2.0 - macro.d - macro.r) * Math.Cos(macro.alpha * Math.PI / 180.0) + (macro.c / 2.0 + macro.r) * Math.Sin(macro.alpha * Math.PI / 180.0), Cam.Shape.H - (macro.f - (macro.c / 2.0 + macro.r) * Math.Cos(macro.alpha * Math.PI / 180.0) + (macro.a / 2.0 - macro.d - macro.r) * Math.Sin(macro.alpha * Math.PI / 180.0)), macro.r, 0.0 + macro.alpha, 90.0 + macro.alpha, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    // Tangent end of the first fillet, lying on the line v = c/2 that forms the
                    // narrow band of the profile.
                    un_entraxe((Niveau)0, num_entr, macro.e + (macro.a / 2.0 - macro.d - macro.r) * Math.Cos(macro.alpha * Math.PI / 180.0) + macro.c / 2.0 * Math.Sin(macro.alpha * Math.PI / 180.0), Cam.Shape.H - (macro.f - macro.c / 2.0 * Math.Cos(macro.alpha * Math.PI / 180.0) + (macro.a / 2.0 - macro.d - macro.r) * Math.Sin(macro.alpha * Math.PI / 180.0)), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    // Crosses to u = −(a/2 − d − r). The profile is symmetric about the v axis, so
                    // this point and every later one on this side is an earlier point with u
                    // negated.
                    un_entraxe((Niveau)0, num_entr, macro.e - (macro.a / 2.0 - macro.d - macro.r) * Math.Cos(macro.alpha * Math.PI / 180.0) + macro.c / 2.0 * Math.Sin(macro.alpha * Math.PI / 180.0), Cam.Shape.H - (macro.f - macro.c / 2.0 * Math.Cos(macro.alpha * Math.PI / 180.0) - (macro.a / 2.0 - macro.d - macro.r) * Math.Sin(macro.alpha * Math.PI / 180.0)), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    // Second fillet, with its centre mirrored in u. Its span is 90 to 180 plus
                    // alpha, so it continues the sweep where the first fillet ended.
                    un_entraxe((Niveau)0, num_entr, macro.e - (macro.a / 2.0 - macro.d - macro.r) * Math.Cos(macro.alpha * Math.PI / 180.0) + (macro.c / 2.0 + macro.r) * Math.Sin(macro.alpha * Math.PI / 180.0), Cam.Shape.H - (macro.f - (macro.c / 2.0 + macro.r) * Math.Cos(macro.alpha * Math.PI / 180.0) - (macro.a / 2.0 - macro.d - macro.r) * Math.Sin(macro.alpha * Math.PI / 180.0)), macro.r, 90.0 + macro.alpha, 180.0 + macro.alpha, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_entraxe((Niveau)0, num_entr, macro.e - (macro.a / 2.0 - macro.d) * Math.Cos(macro.alpha * Math.PI / 180.0) + (macro.c / 2.0 + macro.r) * Math.Sin(macro.alpha * Math.PI / 180.0), Cam.Shape.H - (macro.f - (macro.c / 2.0 + macro.r) * Math.Cos(macro.alpha * Math.PI / 180.0) - (macro.a / 2.0 - macro.d) * Math.Sin(macro.alpha * Math.PI / 180.0)), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_entraxe((Niveau)0, num_entr, macro.e - (macro.a / 2.0 - macro.d) * Math.Cos(macro.alpha * Math.PI / 180.0) + macro.b / 2.0 * Math.Sin(macro.alpha * Math.PI / 180.0), Cam.Shape.H - (macro.f - macro.b / 2.0 * Math.Cos(macro.alpha * Math.PI / 180.0) - (macro.a / 2.0 - macro.d) * Math.Sin(macro.alpha * Math.PI / 180.0)), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    // Reaches the far outer corner (−a/2, b/2). The next point drops straight to
                    // (−a/2, −b/2), which forms the whole end edge on this side.
                    un_entraxe((Niveau)0, num_entr, macro.e - macro.a / 2.0 * Math.Cos(macro.alpha * Math.PI / 180.0) + macro.b / 2.0 * Math.Sin(macro.alpha * Math.PI / 180.0), Cam.Shape.H - (macro.f - macro.b / 2.0 * Math.Cos(macro.alpha * Math.PI / 180.0) - macro.a / 2.0 * Math.Sin(macro.alpha * Math.PI / 180.0)), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    // From here the upper half repeats with v negated, so each remaining point
                    // mirrors one already emitted across the u axis.
                    un_entraxe((Niveau)0, num_entr, macro.e - macro.a / 2.0 * Math.Cos(macro.alpha * Math.PI / 180.0) - macro.b / 2.0 * Math.Sin(macro.alpha * Math.PI / 180.0), Cam.Shape.H - (macro.f + macro.b / 2.0 * Math.Cos(macro.alpha * Math.PI / 180.0) - macro.a / 2.0 * Math.Sin(macro.alpha * Math.PI / 180.0)), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_entraxe((Niveau)0, num_entr, macro.e - (macro.a / 2.0 - macro.d) * Math.Cos(macro.alpha * Math.PI / 180.0) - macro.b / 2.0 * Math.Sin(macro.alpha * Math.PI / 180.0), Cam.Shape.H - (macro.f + macro.b / 2.0 * Math.Cos(macro.alpha * Math.PI / 180.0) - (macro.a / 2.0 - macro.d) * Math.Sin(macro.alpha * Math.PI / 180.0)), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_entraxe((Niveau)0, num_entr, macro.e - (macro.a / 2.0 - macro.d) * Math.Cos(macro.alpha * Math.PI / 180.0) - (macro.c / 2.0 + macro.r) * Math.Sin(macro.alpha * Math.PI / 180.0), Cam.Shape.H - (macro.f + (macro.c / 2.0 + macro.r) * Math.Cos(macro.alpha * Math.PI / 180.0) - (macro.a / 2.0 - macro.d) * Math.Sin(macro.alpha * Math.PI / 180.0)), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    // Third fillet centre, at (−(a/2 − d − r), −(c/2 + r)), spanning 180 to 270
                    // plus alpha.
                    un_entraxe((Niveau)0, num_entr, macro.e - (macro.a / 2.0 - macro.d - macro.r) * Math.Cos(macro.alpha * Math.PI / 180.0) - (macro.c / 2.0 + macro.r) * Math.Sin(macro.alpha * Math.PI / 180.0), Cam.Shape.H - (macro.f + (macro.c / 2.0 + macro.r) * Math.Cos(macro.alpha * Math.PI / 180.0) - (macro.a / 2.0 - macro.d - macro.r) * Math.Sin(macro.alpha * Math.PI / 180.0)), macro.r, 180.0 + macro.alpha, 270.0 + macro.alpha, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_entraxe((Niveau)0, num_entr, macro.e - (macro.a / 2.0 - macro.d - macro.r) * Math.Cos(macro.alpha * Math.PI / 180.0) - macro.c / 2.0 * Math.Sin(macro.alpha * Math.PI / 180.0), Cam.Shape.H - (macro.f + macro.c / 2.0 * Math.Cos(macro.alpha * Math.PI / 180.0) - (macro.a / 2.0 - macro.d - macro.r) * Math.Sin(macro.alpha * Math.PI / 180.0)), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_entraxe((Niveau)0, num_entr, macro.e + (macro.a / 2.0 - macro.d - macro.r) * Math.Cos(macro.alpha * Math.PI / 180.0) - macro.c / 2.0 * Math.Sin(macro.alpha * Math.PI / 180.0), Cam.Shape.H - (macro.f + macro.c / 2.0 * Math.Cos(macro.alpha * Math.PI / 180.0) + (macro.a / 2.0 - macro.d - macro.r) * Math.Sin(macro.alpha * Math.PI / 180.0)), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    // Fourth fillet, at (a/2 − d − r, −(c/2 + r)). It runs from 270 + alpha to
                    // alpha, so its end angle is numerically smaller than its start because the
                    // quarter crosses the 0/360 mark.
                    un_entraxe((Niveau)0, num_entr, macro.e + (macro.a / 2.0 - macro.d - macro.r) * Math.Cos(macro.alpha * Math.PI / 180.0) - (macro.c / 2.0 + macro.r) * Math.Sin(macro.alpha * Math.PI / 180.0), Cam.Shape.H - (macro.f + (macro.c / 2.0 + macro.r) * Math.Cos(macro.alpha * Math.PI / 180.0) + (macro.a / 2.0 - macro.d - macro.r) * Math.Sin(macro.alpha * Math.PI / 180.0)), macro.r, 270.0 + macro.alpha, 0.0 + macro.alpha, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_entraxe((Niveau)0, num_entr, macro.e + (macro.a / 2.0 - macro.d) * Math.Cos(macro.alpha * Math.PI / 180.0) - (macro.c / 2.0 + macro.r) * Math.Sin(macro.alpha * Math.PI / 180.0), Cam.Shape.H - (macro.f + (macro.c / 2.0 + macro.r) * Math.Cos(macro.alpha * Math.PI / 180.0) + (macro.a / 2.0 - macro.d) * Math.Sin(macro.alpha * Math.PI / 180.0)), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_entraxe((Niveau)0, num_entr, macro.e + (macro.a / 2.0 - macro.d) * Math.Cos(macro.alpha * Math.PI / 180.0) - macro.b / 2.0 * Math.Sin(macro.alpha * Math.PI / 180.0), Cam.Shape.H - (macro.f + macro.b / 2.0 * Math.Cos(macro.alpha * Math.PI / 180.0) + (macro.a / 2.0 - macro.d) * Math.Sin(macro.alpha * Math.PI / 180.0)), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    // The face-0 run ends at (a/2, −b/2), on the same u = a/2 end as its first
                    // point. Twenty points are passed in all, and four of them are fillet centres
                    // carrying macro.r.
                    un_entraxe((Niveau)0, num_entr, macro.e + macro.a / 2.0 * Math.Cos(macro.alpha * Math.PI / 180.0) - macro.b / 2.0 * Math.Sin(macro.alpha * Math.PI / 180.0), Cam.Shape.H - (macro.f + macro.b / 2.0 * Math.Cos(macro.alpha * Math.PI / 180.0) + macro.a / 2.0 * Math.Sin(macro.alpha * Math.PI / 180.0)), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                if (sstyp == jm.fwd(88079) && (macro.i == 1d || macro.i == 2d))
                {
                    if (macro.i == 2d)
                        num_entr++;
                    // The same twenty-point profile and transform as face 0, except Y is measured
                    // from Cam.Shape.B instead of Cam.Shape.H. With the earlier values at alpha 0
                    // and B = 200, the first point keeps X = 140 and gets Y = 200 − 30 = 170.
                    un_entraxe((Niveau)3, num_entr, macro.e + macro.a / 2.0 * Math.Cos(macro.alpha * Math.PI / 180.0) + macro.b / 2.0 * Math.Sin(macro.alpha * Math.PI / 180.0), Cam.Shape.B - (macro.f - macro.b / 2.0 * Math.Cos(macro.alpha * Math.PI / 180.0) + macro.a / 2.0 * Math.Sin(macro.alpha * Math.PI / 180.0)), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_entraxe((Niveau)3, num_entr, macro.e + (macro.a / 2.0 - macro.d) * Math.Cos(macro.alpha * Math.PI / 180.0) + macro.b / 2.0 * Math.Sin(macro.alpha * Math.PI / 180.0), Cam.Shape.B - (macro.f - macro.b / 2.0 * Math.Cos(macro.alpha * Math.PI / 180.0) + (macro.a / 2.0 - macro.d) * Math.Sin(macro.alpha * Math.PI / 180.0)), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_entraxe((Niveau)3, num_entr, macro.e + (macro.a / 2.0 - macro.d) * Math.Cos(macro.alpha * Math.PI / 180.0) + (macro.c / 2.0 + macro.r) * Math.Sin(macro.alpha * Math.PI / 180.0), Cam.Shape.B - (macro.f - (macro.c / 2.0 + macro.r) * Math.Cos(macro.alpha * Math.PI / 180.0) + (macro.a / 2.0 - macro.d) * Math.Sin(macro.alpha * Math.PI / 180.0)), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    // Fillet centre for face 3, built exactly as on face 0: r from both
                    // neighbours, with angles 0 to 90 plus alpha.
                    un_entraxe((Niveau)3, num_entr, macro.e + (macro.a / 2.0 - macro.d - macro.r) * Math.Cos(macro.alpha * Math.PI / 180.0) + (macro.c / 2.0 + macro.r) * Math.Sin(macro.alpha * Math.PI / 180.0), Cam.Shape.B - (macro.f - (macro.c / 2.0 + macro.r) * Math.Cos(macro.alpha * Math.PI / 180.0) + (macro.a / 2.0 - macro.d - macro.r) * Math.Sin(macro.alpha * Math.PI / 180.0)), macro.r, 0.0 + macro.alpha, 90.0 + macro.alpha, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_entraxe((Niveau)3, num_entr, macro.e + (macro.a / 2.0 - macro.d - macro.r) * Math.Cos(macro.alpha * Math.PI / 180.0) + macro.c / 2.0 * Math.Sin(macro.alpha * Math.PI / 180.0), Cam.Shape.B - (macro.f - macro.c / 2.0 * Math.Cos(macro.alpha * Math.PI / 180.0) + (macro.a / 2.0 - macro.d - macro.r) * Math.Sin(macro.alpha * Math.PI / 180.0)), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_entraxe((Niveau)3, num_entr, macro.e - (macro.a / 2.0 - macro.d - macro.r) * Math.Cos(macro.alpha * Math.PI / 180.0) + macro.c / 2.0 * Math.Sin(macro.alpha * Math.PI / 180.0), Cam.Shape.B - (macro.f - macro.c / 2.0 * Math.Cos(macro.alpha * Math.PI / 180.0) - (macro.a / 2.0 - macro.d - macro.r) * Math.Sin(macro.alpha * Math.PI / 180.0)), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_entraxe((Niveau)3, num_entr, macro.e - (macro.a / 2.0 - macro.d - macro.r) * Math.Cos(macro.alpha * Math.PI / 180.0) + (macro.c / 2.0 + macro.r) * Math.Sin(macro.alpha * Math.PI / 180.0), Cam.Shape.B - (macro.f - (macro.c / 2.0 + macro.r) * Math.Cos(macro.alpha * Math.PI / 180.0) - (macro.a / 2.0 - macro.d - macro.r) * Math.Sin(macro.alpha * Math.PI / 180.0)), macro.r, 90.0 + macro.alpha, 180.0 + macro.alpha, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_entraxe((Niveau)3, num_entr, macro.e - (macro.a / 2.0 - macro.d) * Math.Cos(macro.alpha * Math.PI / 180.0) + (macro.c / 2.0 + macro.r) * Math.Sin(macro.alpha * Math.PI / 180.0), Cam.Shape.B - (macro.f - (macro.c / 2.0 + macro.r) * Math.Cos(macro.alpha * Math.PI / 180.0) - (macro.a / 2.0 - macro.d) * Math.Sin(macro.alpha * Math.PI / 180.0)), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_entraxe((Niveau)3, num_entr, macro.e - (macro.a / 2.0 - macro.d) * Math.Cos(macro.alpha * Math.PI / 180.0) + macro.b / 2.0 * Math.Sin(macro.alpha * Math.PI / 180.0), Cam.Shape.B - (macro.f - macro.b / 2.0 * Math.Cos(macro.alpha * Math.PI / 180.0) - (macro.a / 2.0 - macro.d) * Math.Sin(macro.alpha * Math.PI / 180.0)), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_entraxe((Niveau)3, num_entr, macro.e - macro.a / 2.0 * Math.Cos(macro.alpha * Math.PI / 180.0) + macro.b / 2.0 * Math.Sin(macro.alpha * Math.PI / 180.0), Cam.Shape.B - (macro.f - macro.b / 2.0 * Math.Cos(macro.alpha * Math.PI / 180.0) - macro.a / 2.0 * Math.Sin(macro.alpha * Math.PI / 180.0)), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_entraxe((Niveau)3, num_entr, macro.e - macro.a / 2.0 * Math.Cos(macro.alpha * Math.PI / 180.0) - macro.b / 2.0 * Math.Sin(macro.alpha * Math.PI / 180.0), Cam.Shape.B - (macro.f + macro.b / 2.0 * Math.Cos(macro.alpha * Math.PI / 180.0) - macro.a / 2.0 * Math.Sin(macro.alpha * Math.PI / 180.0)), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_entraxe((Niveau)3, num_entr, macro.e - (macro.a / 2.0 - macro.d) * Math.Cos(macro.alpha * Math.PI / 180.0) - macro.b / 2.0 * Math.Sin(macro.alpha * Math.PI / 180.0), Cam.Shape.B - (macro.f + macro.b / 2.0 * Math.Cos(macro.alpha * Math.PI / 180.0) - (macro.a / 2.0 - macro.d) * Math.Sin(macro.alpha * Math.PI / 180.0)), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_entraxe((Niveau)3, num_entr, macro.e - (macro.a / 2.0 - macro.d) * Math.Cos(macro.alpha * Math.PI / 180.0) - (macro.c / 2.0 + macro.r) * Math.Sin(macro.alpha * Math.PI / 180.0), Cam.Shape.B - (macro.f + (macro.c / 2.0 + macro.r) * Math.Cos(macro.alpha * Math.PI / 180.0) - (macro.a / 2.0 - macro.d) * Math.Sin(macro.alpha * Math.PI / 180.0)), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    // Third fillet on face 3, spanning 180 to 270 plus alpha, with both u and v
                    // negated from the first fillet centre.
                    un_entraxe((Niveau)3, num_entr, macro.e - (macro.a / 2.0 - macro.d - macro.r) * Math.Cos(macro.alpha * Math.PI / 180.0) - (macro.c / 2.0 + macro.r) * Math.Sin(macro.alpha * Math.PI / 180.0), Cam.Shape.B - (macro.f + (macro.c / 2.0 + macro.r) * Math.Cos(macro.alpha * Math.PI / 180.0) - (macro.a / 2.0 - macro.d - macro.r) * Math.Sin(macro.alpha * Math.PI / 180.0)), macro.r, 180.0 + macro.alpha, 270.0 + macro.alpha, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_entraxe((Niveau)3, num_entr, macro.e - (macro.a / 2.0 - macro.d - macro.r) * Math.Cos(macro.alpha * Math.PI / 180.0) - macro.c / 2.0 * Math.Sin(macro.alpha * Math.PI / 180.0), Cam.Shape.B - (macro.f + macro.c / 2.0 * Math.Cos(macro.alpha * Math.PI / 180.0) - (macro.a / 2.0 - macro.d - macro.r) * Math.Sin(macro.alpha * Math.PI / 180.0)), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_entraxe((Niveau)3, num_entr, macro.e + (macro.a / 2.0 - macro.d - macro.r) * Math.Cos(macro.alpha * Math.PI / 180.0) - macro.c / 2.0 * Math.Sin(macro.alpha * Math.PI / 180.0), Cam.Shape.B - (macro.f + macro.c / 2.0 * Math.Cos(macro.alpha * Math.PI / 180.0) + (macro.a / 2.0 - macro.d - macro.r) * Math.Sin(macro.alpha * Math.PI / 180.0)), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    // Fourth fillet on face 3, again wrapping from 270 + alpha down to alpha.
                    un_entraxe((Niveau)3, num_entr, macro.e + (macro.a / 2.0 - macro.d - macro.r) * Math.Cos(macro.alpha * Math.PI / 180.0) - (macro.c / 2.0 + macro.r) * Math.Sin(macro.alpha * Math.PI / 180.0), Cam.Shape.B - (macro.f + (macro.c / 2.0 + macro.r) * Math.Cos(macro.alpha * Math.PI / 180.0) + (macro.a / 2.0 - macro.d - macro.r) * Math.Sin(macro.alpha * Math.PI / 180.0)), macro.r, 270.0 + macro.alpha, 0.0 + macro.alpha, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_entraxe((Niveau)3, num_entr, macro.e + (macro.a / 2.0 - macro.d) * Math.Cos(macro.alpha * Math.PI / 180.0) - (macro.c / 2.0 + macro.r) * Math.Sin(macro.alpha * Math.PI / 180.0), Cam.Shape.B - (macro.f + (macro.c / 2.0 + macro.r) * Math.Cos(macro.alpha * Math.PI / 180.0) + (macro.a / 2.0 - macro.d) * Math.Sin(macro.alpha * Math.PI / 180.0)), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_entraxe((Niveau)3, num_entr, macro.e + (macro.a / 2.0 - macro.d) * Math.Cos(macro.alpha * Math.PI / 180.0) - macro.b / 2.0 * Math.Sin(macro.alpha * Math.PI / 180.0), Cam.Shape.B - (macro.f + macro.b / 2.0 * Math.Cos(macro.alpha * Math.PI / 180.0) + (macro.a / 2.0 - macro.d) * Math.Sin(macro.alpha * Math.PI / 180.0)), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    // Face 3 ends at (a/2, −b/2), as face 0 does. When macro.i is 2, both profiles
                    // have now been passed under two consecutive contour numbers.
                    un_entraxe((Niveau)3, num_entr, macro.e + macro.a / 2.0 * Math.Cos(macro.alpha * Math.PI / 180.0) - macro.b / 2.0 * Math.Sin(macro.alpha * Math.PI / 180.0), Cam.Shape.B - (macro.f + macro.b / 2.0 * Math.Cos(macro.alpha * Math.PI / 180.0) + macro.a / 2.0 * Math.Sin(macro.alpha * Math.PI / 180.0)), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
            }
            else
            {
                // Nothing here is rotated, and macro.e, macro.f and macro.alpha are not read.
                // macro.a is the centre X and macro.b the width, and the rectangle is inset by
                // Shape.E from both ends of Shape.H. Example with a = 500, b = 60, H = 300 and E =
                // 10. The corners come out in this order: (530, 10), (530, 290), (470, 290), (470,
                // 10).
                un_entraxe(Niveau.AME, num_entr, macro.a + macro.b / 2.0, Cam.Shape.E, 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_entraxe(Niveau.AME, num_entr, macro.a + macro.b / 2.0, Cam.Shape.H - Cam.Shape.E, 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // Switches to the a − b/2 side at the same Y, so the four corners are visited in
                // one direction around the rectangle.
                un_entraxe(Niveau.AME, num_entr, macro.a - macro.b / 2.0, Cam.Shape.H - Cam.Shape.E, 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_entraxe(Niveau.AME, num_entr, macro.a - macro.b / 2.0, Cam.Shape.E, 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // Advances the number so the upper flange contour is kept apart from the web
                // rectangle.
                num_entr++;
                // First of three upper-flange points: a start on the circle at (a + b/2, 0), then
                // the circle call, then the same start point again.
                un_entraxe(Niveau.AILE_SUP, num_entr, macro.a + macro.b / 2.0, 0.0, 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // Centre (a, 0) with radius b/2 swept from 0 to 360, a full circle of diameter b.
                // That diameter spans X = a ± b/2, the same range as the web rectangle's sides.
                un_entraxe(Niveau.AILE_SUP, num_entr, macro.a, 0.0, macro.b / 2.0, 0.0, 360.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // Repeats the start point, so the contour begins and ends at the same spot on the
                // circle.
                un_entraxe(Niveau.AILE_SUP, num_entr, macro.a + macro.b / 2.0, 0.0, 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // Advances again so the lower flange circle gets a number of its own.
                num_entr++;
                // Lower flange repeats the three-call circle with the same X and Y = 0, so both
                // flange circles sit at the same position along the part.
                un_entraxe(Niveau.AILE_INF, num_entr, macro.a + macro.b / 2.0, 0.0, 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_entraxe(Niveau.AILE_INF, num_entr, macro.a, 0.0, macro.b / 2.0, 0.0, 360.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_entraxe(Niveau.AILE_INF, num_entr, macro.a + macro.b / 2.0, 0.0, 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            // Runs after either branch, even when the niv-zero branch emitted nothing because
            // sstyp did not match or macro.i was not 0, 1 or 2. Starting from n, a nonzero niv
            // uses n, n + 1 and n + 2 and leaves n + 3. With niv zero, macro.i of 2 uses n and n +
            // 1 and leaves n + 2, while 0 or 1 leaves n + 1.
            num_entr++;
        }
    }
}
