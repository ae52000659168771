/*
 * Decides whether a run of points matches the notch shape selected by `num`, using only coordinate
 * comparisons against the profile's dimensions. The caller passes a level `niv`, a shape code
 * `num` and a start position `p`. Each case reads the points `anl[ind[p]]`, `anl[ind[p+1]]` and so
 * on, so `ind` maps consecutive positions to entries of `anl`. Most cases require named points to
 * lie on the outline: X at zero or `Cam.Shape.Length`, and Y at zero, `Cam.Shape.B` or
 * `Cam.Shape.H`, each within `VMacro.M_PRECISION`. Many cases also require the field `cat` to
 * equal a `jm.fwd` value, and some add slope limits. The method assigns no field and returns only
 * the boolean.
 */
using System;

namespace ValvoNia.Cad.Cam.VMacroC
{
    internal partial class CAnalyse
    {
        /// <summary>
        /// Returns true only when `num` has a case below and every condition of that case holds. In
        /// most cases the `niv` comparison comes first, and `&amp;&amp;` short-circuits, so a wrong
        /// level returns false before any point is read. A case reads points up to `p+4`, or up to
        /// `p+15` in case 149. `ind` must hold entries through that offset, or the access throws
        /// once evaluation reaches it.
        /// </summary>
        private bool verif_notch(int niv,int num,int p)
        {
            // Starts false so that any `num` without a case, for example 114 or 121, falls through
            // the switch and returns false.
            bool gn = false;
            switch (num)
            {
                case 0:
                case 44:
                    // Level 0 and category `jm.fwd(74352)`: the first two points must both sit on
                    // X = 0, with Y left free. For example, (0, 3) and (0, 40) pass, while (0.5,
                    // 3) fails once 0.5 exceeds the tolerance.
                    gn = (niv == 0 && cat == jm.fwd(74352) && Math.Abs(anl[ind[p]].X) < VMacro.M_PRECISION && Math.Abs(anl[ind[p + 1]].X) < VMacro.M_PRECISION) ? true : false;

                    break;

                case 1:
                case 45:
                    // Level 1: the third point must sit at the origin and the first point at Y =
                    // `Cam.Shape.B`. The first point's X and the second point are not tested.
                    gn= (niv == 1 && Math.Abs(anl[ind[p + 2]].Y) < VMacro.M_PRECISION && Math.Abs(anl[ind[p]].Y-Cam.Shape.B) < VMacro.M_PRECISION && Math.Abs(anl[ind[p + 2]].X) < VMacro.M_PRECISION) ? true :false;
                    break;

                case 2:
                case 46:
                    // Same test as codes 1 and 45, but the origin point is the second point rather
                    // than the third, for a shape with one fewer point in the run.
                    gn=(niv==1 && Math.Abs(anl[ind[p + 1]].Y)<VMacro.M_PRECISION && Math.Abs(anl[ind[p]].Y-Cam.Shape.B)<VMacro.M_PRECISION && Math.Abs(anl[ind[p + 1]].X)<VMacro.M_PRECISION) ?true:false;
                    break;

                case 3:
                case 47:
                    // Mirror of codes 0 and 44 at the far end: both of the first two points must
                    // have X equal to `Cam.Shape.Length`.
                    gn= (niv == 0 && cat == jm.fwd(74352) && Math.Abs(anl[ind[p]].X - Cam.Shape.Length) < VMacro.M_PRECISION && Math.Abs(anl[ind[p + 1]].X - Cam.Shape.Length) < VMacro.M_PRECISION) ?true:false;
                    break;

                case 4:
                case 48:
                    // Level 1: the first point must be at (Length, 0) and the third point at Y =
                    // `Cam.Shape.B`. This is the far-end counterpart of codes 1 and 45.
                    gn=(niv==1 && Math.Abs(anl[ind[p]].Y)<VMacro.M_PRECISION && Math.Abs(anl[ind[p + 2]].Y - Cam.Shape.B) < VMacro.M_PRECISION && Math.Abs(anl[ind[p]].X - Cam.Shape.Length) < VMacro.M_PRECISION) ?true:false;
                    break;

                case 5:
                case 49:
                    // Same as codes 4 and 48, with the Y = B point moved from the third to the
                    // second position.
                    gn=(niv==1 && Math.Abs(anl[ind[p]].Y) < VMacro.M_PRECISION && Math.Abs(anl[ind[p + 1]].Y - Cam.Shape.B) < VMacro.M_PRECISION && Math.Abs(anl[ind[p]].X - Cam.Shape.Length) < VMacro.M_PRECISION) ?true:false;
                    break;

                case 6:
                case 32:
                    // Level 0 uses `Cam.Shape.H` where the level-1 cases use B. The third point
                    // must be at the origin and the first at Y = H.
                    gn=(niv==0 && Math.Abs(anl[ind[p + 2]].Y) < VMacro.M_PRECISION && Math.Abs(anl[ind[p]].Y-Cam.Shape.H) < VMacro.M_PRECISION && Math.Abs(anl[ind[p + 2]].X) < VMacro.M_PRECISION) ?true:false;
                    break;

                case 7:
                    // Same as codes 6 and 32, with the origin point at the second position.
                    gn=(niv==0 && Math.Abs(anl[ind[p + 1]].Y)<VMacro.M_PRECISION && Math.Abs(anl[ind[p]].Y-Cam.Shape.H)<VMacro.M_PRECISION && Math.Abs(anl[ind[p + 1]].X) < VMacro.M_PRECISION) ? true : false;
                    break;

                case 8:
                case 13:
                    // The nested `Abs` makes the check direction-free: the vertical distance
                    // between the first two points must equal B. For example, Y values 5 and 5 + B
                    // give |−B| − B = 0 and pass, and so do 5 + B followed by 5.
                    gn=(niv==1 && cat==jm.fwd(74352) && Math.Abs(anl[ind[p]].X)<VMacro.M_PRECISION && Math.Abs(Math.Abs(anl[ind[p]].Y-anl[ind[p + 1]].Y)-Cam.Shape.B) < VMacro.M_PRECISION) ?true:false;
                    break;

                case 9:
                case 39:
                    // First point at (Length, 0) and third point at Y = H; only level 0 with
                    // category `jm.fwd(74352)` qualifies.
                    gn=(niv==0 && cat==jm.fwd(74352) && Math.Abs(anl[ind[p]].Y)<VMacro.M_PRECISION && Math.Abs(anl[ind[p + 2]].Y - Cam.Shape.H) < VMacro.M_PRECISION && Math.Abs(anl[ind[p]].X - Cam.Shape.Length) < VMacro.M_PRECISION) ?true:false;
                    break;

                case 10:
                    // Same position tests as codes 9 and 39, with the Y = H point at the second
                    // position and no category check.
                    gn=(niv==0 && Math.Abs(anl[ind[p]].Y)<VMacro.M_PRECISION && Math.Abs(anl[ind[p + 1]].Y - Cam.Shape.H) < VMacro.M_PRECISION && Math.Abs(anl[ind[p]].X - Cam.Shape.Length) < VMacro.M_PRECISION) ?true:false;
                    break;

                case 11:
                case 15:
                    // Far-end counterpart of codes 8 and 13: first point at X = Length, with a
                    // vertical distance of B to the second point in either direction.
                    gn=(niv==1 && cat==jm.fwd(74352) && Math.Abs(anl[ind[p]].X - Cam.Shape.Length) < VMacro.M_PRECISION && Math.Abs(Math.Abs(anl[ind[p]].Y - anl[ind[p + 1]].Y) - Cam.Shape.B) < VMacro.M_PRECISION) ?true:false;
                    break;

                case 12:
                    // Level 0: the fourth point must be at the origin and the first at Y = H, so
                    // the run spans at least four points.
                    gn=(niv==0 && Math.Abs(anl[ind[p + 3]].Y) < VMacro.M_PRECISION && Math.Abs(anl[ind[p]].Y - Cam.Shape.H) < VMacro.M_PRECISION && Math.Abs(anl[ind[p + 3]].X) < VMacro.M_PRECISION) ?true:false;
                    break;

                case 14:
                    // First point at (Length, 0) and fourth point at Y = H; the two middle points
                    // are not tested.
                    gn=(niv==0 && Math.Abs(anl[ind[p]].Y) < VMacro.M_PRECISION && Math.Abs(anl[ind[p+3]].Y - Cam.Shape.H) < VMacro.M_PRECISION && Math.Abs(anl[ind[p]].X - Cam.Shape.Length) < VMacro.M_PRECISION) ? true : false;
                    break;

                case 16:
                case 30:
                    // Only the third point's Y is pinned to zero, and its X is left free. The
                    // first point must be at (0, H).
                    gn=(niv==0 && Math.Abs(anl[ind[p+2]].Y)<VMacro.M_PRECISION && Math.Abs(anl[ind[p]].X)<VMacro.M_PRECISION && Math.Abs(anl[ind[p]].Y - Cam.Shape.H) < VMacro.M_PRECISION) ? true : false;
                    break;

                case 17:
                    // Like codes 16 and 30, but X = 0 is required of the second point instead of
                    // the first.
                    gn=(niv==0 && Math.Abs(anl[ind[p + 2]].Y)<VMacro.M_PRECISION && Math.Abs(anl[ind[p+1]].X)<VMacro.M_PRECISION && Math.Abs(anl[ind[p]].Y-Cam.Shape.H)<VMacro.M_PRECISION) ? true : false;
                    break;

                case 18:
                case 112:
                    // The first point's X is compared to half the length without tolerance, which
                    // separates a notch in the near half from codes 21 and 115 in the far half.
                    // With Length 200, an X of 60 passes and an X of 140 fails.
                    gn=(niv==1 && cat==jm.fwd(74352) && Math.Abs(anl[ind[p]].X) < (Cam.Shape.Length/2) && Math.Abs(Math.Abs(anl[ind[p]].Y-anl[ind[p + 1]].Y)-Cam.Shape.B) < VMacro.M_PRECISION) ?true:false;
                    break;

                case 19:
                case 37:
                    // Level 0: first point at Y = 0, third point exactly at the corner (Length,
                    // H).
                    gn=(niv==0 && Math.Abs(anl[ind[p]].Y)<VMacro.M_PRECISION && Math.Abs(anl[ind[p+2]].X-Cam.Shape.Length)<VMacro.M_PRECISION && Math.Abs(anl[ind[p+2]].Y-Cam.Shape.H)<VMacro.M_PRECISION) ?true:false;
                    break;

                case 20:
                case 38:
                    // First point at Y = 0, second at X = Length and fourth at Y = H; the third
                    // point is not checked.
                    gn=(niv==0 && Math.Abs(anl[ind[p]].Y)<VMacro.M_PRECISION && Math.Abs(anl[ind[p+1]].X-Cam.Shape.Length)<VMacro.M_PRECISION && Math.Abs(anl[ind[p+3]].Y-Cam.Shape.H)<VMacro.M_PRECISION) ?true:false;
                    break;

                case 21:
                case 115:
                    // Far-half counterpart of codes 18 and 112: \|X\| must exceed Length / 2, with
                    // the same direction-free vertical distance of B.
                    gn=(niv==1 && cat==jm.fwd(74352) && Math.Abs(anl[ind[p]].X) > (Cam.Shape.Length/2) && Math.Abs(Math.Abs(anl[ind[p]].Y-anl[ind[p+1]].Y)-Cam.Shape.B) < VMacro.M_PRECISION) ?true:false;
                    break;

                case 110:
                    // Same three conditions as case 17: third point Y = 0, second point X = 0 and
                    // first point Y = H.
                    gn=(niv==0 && Math.Abs(anl[ind[p+2]].Y)<VMacro.M_PRECISION && Math.Abs(anl[ind[p+1]].X)<VMacro.M_PRECISION && Math.Abs(anl[ind[p]].Y-Cam.Shape.H)<VMacro.M_PRECISION) ?true:false;
                    break;

                case 113:
                    // First point at Y = 0, second at X = Length and third at Y = H; this is code
                    // 20 shortened by one point.
                    gn=(niv==0 && Math.Abs(anl[ind[p]].Y)<VMacro.M_PRECISION && Math.Abs(anl[ind[p+1]].X-Cam.Shape.Length)<VMacro.M_PRECISION && Math.Abs(anl[ind[p+2]].Y-Cam.Shape.H)<VMacro.M_PRECISION) ? true : false;
                    break;

                case 22:
                    // Level-0 form of codes 8 and 13: the first point must be at X = 0, and the
                    // vertical distance to the second point must equal H rather than B.
                    gn=(niv==0 && cat==jm.fwd(74352) && Math.Abs(anl[ind[p]].X)<VMacro.M_PRECISION && Math.Abs(Math.Abs(anl[ind[p]].Y-anl[ind[p + 1]].Y)-Cam.Shape.H)<VMacro.M_PRECISION) ? true : false;
                    break;

                case 23:
                case 25:
                    // Level 1: the fourth point must be at the origin and the first at Y = B.
                    gn=(niv==1 && Math.Abs(anl[ind[p + 3]].X) < VMacro.M_PRECISION && Math.Abs(anl[ind[p + 3]].Y) < VMacro.M_PRECISION && Math.Abs(anl[ind[p]].Y - Cam.Shape.B) < VMacro.M_PRECISION) ? true : false;
                    break;

                case 24:
                    // Same as codes 23 and 25 with the origin point one position later, at `p+4`.
                    gn=(niv==1 && Math.Abs(anl[ind[p + 4]].X) < VMacro.M_PRECISION && Math.Abs(anl[ind[p + 4]].Y) < VMacro.M_PRECISION && Math.Abs(anl[ind[p]].Y - Cam.Shape.B) < VMacro.M_PRECISION) ? true : false;
                    break;

                case 26:
                    // Far-end counterpart of case 22: X = Length, with a vertical distance of H
                    // between the first two points.
                    gn=(niv==0 && cat==jm.fwd(74352) && Math.Abs(anl[ind[p]].X - Cam.Shape.Length) < VMacro.M_PRECISION && Math.Abs(Math.Abs(anl[ind[p]].Y-anl[ind[p + 1]].Y)-Cam.Shape.H)<VMacro.M_PRECISION) ? true : false;
                    break;

                case 27:
                case 29:
                    // First point at (Length, 0) and fourth point at Y = B, at level 1.
                    gn=(niv==1 && Math.Abs(anl[ind[p]].Y) < VMacro.M_PRECISION && Math.Abs(anl[ind[p + 3]].Y - Cam.Shape.B) < VMacro.M_PRECISION && Math.Abs(anl[ind[p]].X - Cam.Shape.Length) < VMacro.M_PRECISION) ?true:false;
                    break;

                case 28:
                    // Same as codes 27 and 29 with the Y = B point at `p+4`.
                    gn=(niv==1 && Math.Abs(anl[ind[p]].Y)<VMacro.M_PRECISION && Math.Abs(anl[ind[p+4]].Y- Cam.Shape.B) < VMacro.M_PRECISION && Math.Abs(anl[ind[p]].X - Cam.Shape.Length) < VMacro.M_PRECISION) ? true : false;
                    break;

                case 33:
                case 35:
                    // The fourth point must lie at X ≈ `macro.g` and Y = 0. The X tolerance is ten
                    // times `VMacro.M_PRECISION`, looser than the other tests in this method.
                    gn=(niv==1 && Math.Abs(anl[ind[p + 3]].X - macro.g) < (VMacro.M_PRECISION*10) && Math.Abs(anl[ind[p + 3]].Y) < VMacro.M_PRECISION && Math.Abs(anl[ind[p]].Y - Cam.Shape.B) < VMacro.M_PRECISION) ? true : false;
                    break;

                case 34:
                    // Same as codes 33 and 35, with the point at X ≈ `macro.g` moved to `p+4`.
                    gn=(niv==1 && Math.Abs(anl[ind[p + 4]].X- macro.g) < (VMacro.M_PRECISION*10) && Math.Abs(anl[ind[p + 4]].Y)<VMacro.M_PRECISION && Math.Abs(anl[ind[p]].Y-Cam.Shape.B)<VMacro.M_PRECISION) ? true : false;
                    break;

                case 36:
                    // Same as codes 33 and 35, with the point at X ≈ `macro.g` at `p+2`.
                    gn=(niv==1 && Math.Abs(anl[ind[p + 2]].X - macro.g) < (VMacro.M_PRECISION*10) && Math.Abs(anl[ind[p + 2]].Y)<VMacro.M_PRECISION && Math.Abs(anl[ind[p]].Y-Cam.Shape.B)<VMacro.M_PRECISION) ? true : false;
                    break;

                case 40:
                case 42:
                    // `X − Length + macro.g` near zero means X ≈ Length − `macro.g`. For example,
                    // with Length 100 and `macro.g` 8, the first point's X must be near 92, within
                    // ten times the precision.
                    gn=(niv==1 && Math.Abs(anl[ind[p]].Y)<VMacro.M_PRECISION && Math.Abs(anl[ind[p+3]].Y-Cam.Shape.B)<VMacro.M_PRECISION && Math.Abs(anl[ind[p]].X-Cam.Shape.Length+macro.g)<(VMacro.M_PRECISION*10)) ?true:false;
                    break;

                case 41:
                    // Same as codes 40 and 42, with the Y = B point at `p+4`.
                    gn=(niv==1 && Math.Abs(anl[ind[p]].Y)<VMacro.M_PRECISION && Math.Abs(anl[ind[p+4]].Y-Cam.Shape.B)<VMacro.M_PRECISION && Math.Abs(anl[ind[p]].X-Cam.Shape.Length+macro.g)<(VMacro.M_PRECISION*10)) ?true:false;
                    break;

                case 43:
                    // Same as codes 40 and 42, with the Y = B point at `p+2`.
                    gn=(niv==1 && Math.Abs(anl[ind[p]].Y)<VMacro.M_PRECISION && Math.Abs(anl[ind[p+2]].Y-Cam.Shape.B)<VMacro.M_PRECISION && Math.Abs(anl[ind[p]].X-Cam.Shape.Length+macro.g)<(VMacro.M_PRECISION*10)) ?true:false;
                    break;

                case 50:
                    // Category `jm.fwd(74354)` starts here. The first and fourth points must share
                    // a Y, and that Y must be zero.
                    gn=(niv==0 && cat==jm.fwd(74354) && Math.Abs(anl[ind[p]].Y-anl[ind[p+3]].Y)<VMacro.M_PRECISION && Math.Abs(anl[ind[p]].Y)<VMacro.M_PRECISION) ?true:false;
                    break;

                case 51:
                    // Same shape test as case 50, but the shared Y of the first and fourth points
                    // must be H.
                    gn=(niv==0 && cat==jm.fwd(74354) && Math.Abs(anl[ind[p]].Y-anl[ind[p+3]].Y)<VMacro.M_PRECISION && Math.Abs(anl[ind[p]].Y-Cam.Shape.H)<VMacro.M_PRECISION) ?true:false;
                    break;

                case 52:
                    // Third point at Y = 0 and first point at X = 0; all other coordinates are
                    // free.
                    gn=(niv==0 && cat==jm.fwd(74354) && Math.Abs(anl[ind[p+2]].Y)<VMacro.M_PRECISION && Math.Abs(anl[ind[p]].X)<VMacro.M_PRECISION) ?true:false;
                    break;

                case 53:
                    // First point at Y = 0 and third point at X = Length.
                    gn=(niv==0 && cat==jm.fwd(74354) && Math.Abs(anl[ind[p]].Y)<VMacro.M_PRECISION && Math.Abs(anl[ind[p+2]].X-Cam.Shape.Length)<VMacro.M_PRECISION) ?true:false;
                    break;

                case 54:
                    // First point at Y = H and third point at X = 0.
                    gn=(niv==0 && cat==jm.fwd(74354) && Math.Abs(anl[ind[p]].Y-Cam.Shape.H)<VMacro.M_PRECISION && Math.Abs(anl[ind[p+2]].X)<VMacro.M_PRECISION) ?true:false;
                    break;

                case 55:
                    // Third point at Y = H and first point at X = Length.
                    gn=(niv==0 && cat==jm.fwd(74354) && Math.Abs(anl[ind[p+2]].Y-Cam.Shape.H)<VMacro.M_PRECISION && Math.Abs(anl[ind[p]].X-Cam.Shape.Length)<VMacro.M_PRECISION) ?true:false;
                    break;

                case 56:
                    // Both the first and fourth points must be at X = 0.
                    gn=(niv==0 && cat==jm.fwd(74354) && Math.Abs(anl[ind[p]].X)<VMacro.M_PRECISION && Math.Abs(anl[ind[p+3]].X)<VMacro.M_PRECISION) ?true:false;
                    break;

                case 57:
                    // Both the first and fourth points must be at X = Length.
                    gn=(niv==0 && cat==jm.fwd(74354) && Math.Abs(anl[ind[p]].X-Cam.Shape.Length)<VMacro.M_PRECISION && Math.Abs(anl[ind[p+3]].X-Cam.Shape.Length)<VMacro.M_PRECISION) ?true:false;
                    break;

                case 58:
                    // Fifth point at Y = H and first point at X = Length.
                    gn=(niv==0 && cat==jm.fwd(74354) && Math.Abs(anl[ind[p+4]].Y-Cam.Shape.H)<VMacro.M_PRECISION && Math.Abs(anl[ind[p]].X-Cam.Shape.Length)<VMacro.M_PRECISION) ?true:false;
                    break;

                case 59:
                    // First point at Y = H and fifth point at X = 0.
                    gn=(niv==0 && cat==jm.fwd(74354) && Math.Abs(anl[ind[p]].Y-Cam.Shape.H)<VMacro.M_PRECISION && Math.Abs(anl[ind[p+4]].X)<VMacro.M_PRECISION) ?true:false;
                    break;

                case 60:
                case 116:
                    // First point at Y = 0 and second at Y = H. The first point's \|X\| must be
                    // strictly beyond half the length, with no tolerance applied to that
                    // half-length test.
                    gn=(niv==0 && cat==jm.fwd(74352) && Math.Abs(anl[ind[p+1]].Y-Cam.Shape.H)<VMacro.M_PRECISION && Math.Abs(anl[ind[p]].Y)<VMacro.M_PRECISION && Math.Abs(anl[ind[p]].X)>(Cam.Shape.Length/2)) ?true:false;
                    break;

                case 61:
                case 62:
                case 67:
                case 68:
                    // Four codes share one test: first point at Y = 0, second at X = Length and
                    // third at Y = B.
                    gn=(niv==1 && Math.Abs(anl[ind[p]].Y)<VMacro.M_PRECISION && Math.Abs(anl[ind[p+1]].X-Cam.Shape.Length)<VMacro.M_PRECISION && Math.Abs(anl[ind[p+2]].Y-Cam.Shape.B)<VMacro.M_PRECISION) ?true:false;
                    break;

                case 63:
                case 119:
                    // Near-half counterpart of codes 60 and 116: first point at Y = H, second at Y
                    // = 0, and the first point's \|X\| below half the length.
                    gn=(niv==0 && cat==jm.fwd(74352) && Math.Abs(anl[ind[p]].Y-Cam.Shape.H)<VMacro.M_PRECISION && Math.Abs(anl[ind[p+1]].Y)<VMacro.M_PRECISION && Math.Abs(anl[ind[p]].X)<(Cam.Shape.Length/2)) ?true:false;
                    break;

                case 64:
                case 65:
                case 70:
                case 71:
                    // Four codes share one test: third point at Y = 0, second at X = 0 and first
                    // at Y = B.
                    gn=(niv==1 && Math.Abs(anl[ind[p+2]].Y)<VMacro.M_PRECISION && Math.Abs(anl[ind[p+1]].X)<VMacro.M_PRECISION && Math.Abs(anl[ind[p]].Y-Cam.Shape.B)<VMacro.M_PRECISION) ?true:false;
                    break;

                case 117:
                    // Like codes 61 to 68, but the second and third points must both be at X =
                    // Length, and the Y = B point moves to `p+3`.
                    gn=(niv==1 && Math.Abs(anl[ind[p]].Y)<VMacro.M_PRECISION && Math.Abs(anl[ind[p+1]].X-Cam.Shape.Length)<VMacro.M_PRECISION && Math.Abs(anl[ind[p+2]].X-Cam.Shape.Length)<VMacro.M_PRECISION && Math.Abs(anl[ind[p+3]].Y-Cam.Shape.B)<VMacro.M_PRECISION) ?true:false;
                    break;

                case 120:
                    // Both middle points must be at X = 0, with the fourth point at Y = 0 and the
                    // first at Y = B.
                    gn=(niv==1 && Math.Abs(anl[ind[p+3]].Y)<VMacro.M_PRECISION && Math.Abs(anl[ind[p+1]].X)<VMacro.M_PRECISION && Math.Abs(anl[ind[p+2]].X)<VMacro.M_PRECISION && Math.Abs(anl[ind[p]].Y-Cam.Shape.B)<VMacro.M_PRECISION) ?true:false;
                    break;

                case 66:
                case 104:
                    // Unlike codes 60 and 116, this compares the signed X with half the length, so
                    // a negative X never passes. With Length 200, X = 120 passes and X = −120
                    // fails.
                    gn=(niv==0 && cat==jm.fwd(74352) && anl[ind[p]].X>(Cam.Shape.Length/2) && Math.Abs(anl[ind[p]].Y)<VMacro.M_PRECISION && Math.Abs(anl[ind[p+2]].Y-Cam.Shape.H)<VMacro.M_PRECISION) ?true:false;
                    break;

                case 69:
                case 107:
                    // No category check. The signed X of the first point must be below half the
                    // length, with the first point at Y = H and the third at Y = 0.
                    gn=(niv==0 && anl[ind[p]].X<(Cam.Shape.Length/2) && Math.Abs(anl[ind[p]].Y-Cam.Shape.H)<VMacro.M_PRECISION && Math.Abs(anl[ind[p+2]].Y)<VMacro.M_PRECISION) ?true:false;
                    break;

                case 105:
                    // Same four conditions as case 117.
                    gn=(niv==1 && Math.Abs(anl[ind[p]].Y)<VMacro.M_PRECISION && Math.Abs(anl[ind[p+1]].X-Cam.Shape.Length)<VMacro.M_PRECISION && Math.Abs(anl[ind[p+2]].X-Cam.Shape.Length)<VMacro.M_PRECISION && Math.Abs(anl[ind[p+3]].Y-Cam.Shape.B)<VMacro.M_PRECISION) ?true:false;
                    break;

                case 108:
                    // Same four conditions as case 120.
                    gn=(niv==1 && Math.Abs(anl[ind[p+3]].Y)<VMacro.M_PRECISION && Math.Abs(anl[ind[p+1]].X)<VMacro.M_PRECISION && Math.Abs(anl[ind[p+2]].X)<VMacro.M_PRECISION && Math.Abs(anl[ind[p]].Y-Cam.Shape.B)<VMacro.M_PRECISION) ?true:false;
                    break;

                case 72:
                    // Equal horizontal and vertical spans mean a 45° segment from the first point
                    // at Y = 0 to the second at X = Length, with a rise of at most 22. For
                    // example, (Length − 15, 0) to (Length, 15) gives spans 15 and 15 and passes.
                    gn=(niv==0 && cat==jm.fwd(74354) && Math.Abs(anl[ind[p+1]].X-Cam.Shape.Length)<VMacro.M_PRECISION && Math.Abs(anl[ind[p]].Y)<VMacro.M_PRECISION && Math.Abs(Math.Abs(anl[ind[p+1]].X-anl[ind[p]].X)-Math.Abs(anl[ind[p+1]].Y-anl[ind[p]].Y))<VMacro.M_PRECISION && Math.Abs(anl[ind[p+1]].Y-anl[ind[p]].Y)<=22) ?true:false;
                    break;

                case 73:
                    // Mirror of case 72 at X = 0: the first point is on X = 0 and the second on Y
                    // = 0, with the same 45° and at-most-22 span limits.
                    gn=(niv==0 && cat==jm.fwd(74354) && Math.Abs(anl[ind[p]].X)<VMacro.M_PRECISION && Math.Abs(anl[ind[p+1]].Y)<VMacro.M_PRECISION && Math.Abs(Math.Abs(anl[ind[p+1]].X-anl[ind[p]].X)-Math.Abs(anl[ind[p+1]].Y-anl[ind[p]].Y))<VMacro.M_PRECISION && Math.Abs(anl[ind[p+1]].Y-anl[ind[p]].Y)<=22) ?true:false;
                    break;

                case 74:
                    {
                        // `atan(|dx| / |dy|)` measures the first segment's angle from the
                        // vertical. For example, dy = 10 and dx = 17.32 gives about 60°. If dy is
                        // zero, the division gives infinity and the angle is 90°. If both spans
                        // are zero, NaN makes the angle test below false.
                        double temp_60 = Math.Atan(Math.Abs(anl[ind[p+1]].X-anl[ind[p]].X)/Math.Abs(anl[ind[p+1]].Y-anl[ind[p]].Y));
                        temp_60=(temp_60*180)/Math.PI;
                        // Besides the end points (second at X = Length, first at Y = 0, third at Y
                        // = H), the angle must be within 2 degrees of 60. This tolerance is fixed
                        // and does not scale with `VMacro.M_PRECISION`.
                        gn=(niv==0 && cat==jm.fwd(74354) && Math.Abs(anl[ind[p+1]].X-Cam.Shape.Length)<VMacro.M_PRECISION && Math.Abs(anl[ind[p]].Y)<VMacro.M_PRECISION && Math.Abs(anl[ind[p+2]].Y-Cam.Shape.H)<VMacro.M_PRECISION && Math.Abs(temp_60-60)<2) ?true:false;
                        break;
                    }

                case 75:
                    {
                        // Here the angle is taken on the segment from the second to the third
                        // point. The first point is the one required to sit at (Length, 0).
                        double temp_61 = Math.Atan(Math.Abs (anl[ind[p+1]].X - anl[ind[p+2]].X) / Math.Abs (anl[ind[p+1]].Y - anl[ind[p+2]].Y));
                        temp_61 = (temp_61 * 180) / Math.PI;
                        gn=(niv==0 && cat==jm.fwd(74354) && Math.Abs(anl[ind[p]].X-Cam.Shape.Length)<VMacro.M_PRECISION && Math.Abs(anl[ind[p]].Y)<VMacro.M_PRECISION && Math.Abs(anl[ind[p+2]].Y-Cam.Shape.H)<VMacro.M_PRECISION && Math.Abs(temp_61-60)<2) ?true:false;
                        break;
                    }

                case 76:
                    {
                        // Two angles are measured: the first segment (p to p+1) and the last (p+2
                        // to p+3). Both must be near 60° for the test below to pass.
                        double temp_62 = Math.Atan(Math.Abs (anl[ind[p+1]].X - anl[ind[p]].X) / Math.Abs (anl[ind[p+1]].Y - anl[ind[p]].Y));
                        temp_62 = (temp_62 * 180) / Math.PI;
                        double temp_63 = Math.Atan(Math.Abs (anl[ind[p+3]].X - anl[ind[p+2]].X) / Math.Abs (anl[ind[p+3]].Y - anl[ind[p+2]].Y));
                        temp_63 = (temp_63 * 180) / Math.PI;
                        // The middle two points must both be on X = Length, running from Y = 0 at
                        // the first point to Y = H at the fourth.
                        gn=(niv==0 && cat==jm.fwd(74354) && Math.Abs(anl[ind[p+1]].X-Cam.Shape.Length)<VMacro.M_PRECISION && Math.Abs(anl[ind[p+2]].X-Cam.Shape.Length)<VMacro.M_PRECISION && Math.Abs(anl[ind[p]].Y)<VMacro.M_PRECISION && Math.Abs(anl[ind[p+3]].Y-Cam.Shape.H)<VMacro.M_PRECISION && Math.Abs(temp_62-60)<2 && Math.Abs(temp_63-60)<2) ?true:false;
                        break;
                    }

                case 77:
                case 83:
                    {
                        // `Atan2(|dx|, |dy|)` gives the same angle from the vertical as
                        // `atan(dx/dy)`, but does not divide. When dy is zero it yields 90, and
                        // when both spans are zero it yields 0.
                        double cano1 = Math.Atan2(Math.Abs(anl[ind[p]].X - anl[ind[p + 1]].X), Math.Abs(anl[ind[p]].Y - anl[ind[p + 1]].Y))*180/Math.PI;
                        // Codes 77 and 83 share these end-point conditions: second point at X =
                        // Length, first at Y = 0 and third at Y = H.
                        gn = (niv == 0 && cat == jm.fwd(74354) && Math.Abs(anl[ind[p+1]].X - Cam.Shape.Length) < VMacro.M_PRECISION && Math.Abs(anl[ind[p]].Y) < VMacro.M_PRECISION && Math.Abs(anl[ind[p+2]].Y - Cam.Shape.H) < VMacro.M_PRECISION) ? true : false;

                        // Code 77 ends here with only the position test. Code 83 continues only
                        // when that test passed, adding a 45° and span check on the first segment.
                        if (gn == false || num != 83) break;
                        // The angle tolerance is `VMacro.M_PRECISION` degrees, much tighter than
                        // the 2 degrees used for the 60° cases.
                        if (Math.Abs(cano1 - 45) > VMacro.M_PRECISION)
                            gn = false;

                        // The horizontal span of the 45° segment may not exceed 22. For example,
                        // dx = dy = 20 passes, while dx = dy = 25 sets `gn` false.
                        if (num == 83 && Math.Abs(anl[ind[p]].X - anl[ind[p + 1]].X) > 22)
                            gn = false;

                        break;
                    }

                case 78:
                case 84:
                    {
                        double cano2 = Math.Atan2(Math.Abs(anl[ind[p + 2]].X - anl[ind[p + 1]].X), Math.Abs(anl[ind[p + 2]].Y - anl[ind[p + 1]].Y))*180/Math.PI;
                        // Codes 78 and 84 share the end points: first point at (Length, 0) and
                        // third point at Y = H. The 45° segment checked for 84 runs from the
                        // second to the third point.
                        gn = (niv == 0 && cat == jm.fwd(74354) && Math.Abs(anl[ind[p]].X - Cam.Shape.Length) < VMacro.M_PRECISION && Math.Abs(anl[ind[p]].Y) < VMacro.M_PRECISION && Math.Abs(anl[ind[p + 2]].Y - Cam.Shape.H) < VMacro.M_PRECISION) ? true : false;

                        // Only code 84 goes on to the angle and span limits; code 78 returns the
                        // position test alone.
                        if (gn == false || num != 84) break;
                        if (Math.Abs(cano2 - 45) > VMacro.M_PRECISION)
                            gn = false;

                        if (num == 84 && Math.Abs(anl[ind[p + 2]].X - anl[ind[p+1]].X) > 22)
                            gn = false;

                        break;
                    }

                case 79:
                case 85:
                    {
                        // `cano2` is the angle of the first segment and `cano3` the angle of the
                        // last segment (p+2 to p+3), both measured from the vertical.
                        double cano2 = Math.Atan2(Math.Abs(anl[ind[p+1]].X - anl[ind[p]].X), Math.Abs(anl[ind[p+1]].Y - anl[ind[p]].Y))*180/Math.PI;
                        double cano3 = Math.Atan2(Math.Abs(anl[ind[p + 2]].X - anl[ind[p+3]].X), Math.Abs(anl[ind[p + 2]].Y - anl[ind[p + 3]].Y))*180/Math.PI;
                        // Both middle points must be on X = Length, with the first point at Y = 0
                        // and the fourth at Y = H.
                        gn = (niv == 0 && cat == jm.fwd(74354) && Math.Abs(anl[ind[p + 1]].X - Cam.Shape.Length) < VMacro.M_PRECISION && Math.Abs(anl[ind[p + 2]].X - Cam.Shape.Length) < VMacro.M_PRECISION && Math.Abs(anl[ind[p]].Y) < VMacro.M_PRECISION && Math.Abs(anl[ind[p + 3]].Y - Cam.Shape.H) < VMacro.M_PRECISION) ? true : false;

                        if (gn == false) break;
                        // Only code 85 requires the first segment to be at 45° with a horizontal
                        // span of at most 22.
                        if (num == 85)
                        {
                            if (Math.Abs(cano2 - 45) > VMacro.M_PRECISION)
                                gn = false;

                            if (Math.Abs(anl[ind[p]].X - anl[ind[p + 1]].X) > 22)
                                gn = false;
                        }

                        // Reached with `gn` true for both codes. For code 79 the last segment's
                        // angle is still tested, so 79 requires 45° there as well.
                        if (gn == false) break;
                        if (Math.Abs(cano3 - 45) > VMacro.M_PRECISION)
                            gn = false;

                        // The at-most-22 span limit on the last segment applies only to code 85;
                        // code 79 accepts any span at 45°.
                        if (num == 85 && Math.Abs(anl[ind[p + 2]].X - anl[ind[p+3]].X) > 22)
                            gn = false;

                        break;
                    }

                case 80:
                    {
                        double cano3 = Math.Atan2(Math.Abs(anl[ind[p]].X - anl[ind[p+1]].X), Math.Abs (anl[ind[p]].Y - anl[ind[p+1]].Y))*180/Math.PI;
                        // Near-end form of code 77: second point at X = 0, first at Y = 0 and
                        // third at Y = H. Here the angle and span checks always follow.
                        gn = (niv == 0 && cat == jm.fwd(74354) && Math.Abs(anl[ind[p+1]].X) < VMacro.M_PRECISION && Math.Abs(anl[ind[p]].Y) < VMacro.M_PRECISION && Math.Abs(anl[ind[p+2]].Y - Cam.Shape.H) < VMacro.M_PRECISION) ? true : false;

                        if (gn == false) break;
                        if (Math.Abs(cano3 - 45) > VMacro.M_PRECISION)
                            gn = false;

                        // The first segment's horizontal span must be at most 22, as in code 83.
                        if (Math.Abs(anl[ind[p]].X - anl[ind[p + 1]].X) > 22)
                            gn = false;

                        break;
                    }

                case 81:
                    {
                        double cano1 = Math.Atan2(Math.Abs(anl[ind[p+2]].X - anl[ind[p+1]].X), Math.Abs(anl[ind[p+2]].Y - anl[ind[p+1]].Y))*180/Math.PI;
                        // First point at the origin and third at Y = H. The 45° segment runs from
                        // the second to the third point.
                        gn = (niv == 0 && cat == jm.fwd(74354) && Math.Abs(anl[ind[p]].X) < VMacro.M_PRECISION && Math.Abs(anl[ind[p]].Y) < VMacro.M_PRECISION && Math.Abs(anl[ind[p+2]].Y - Cam.Shape.H) < VMacro.M_PRECISION) ? true : false;

                        if (gn == false) break;
                        if (Math.Abs(cano1 - 45) > VMacro.M_PRECISION)
                            gn = false;

                        // The second-to-third segment is limited to a horizontal span of 22.
                        if (Math.Abs(anl[ind[p + 2]].X - anl[ind[p + 1]].X) > 22)
                            gn = false;

                        break;
                    }

                case 82:
                    {
                        // Same two angles as codes 79 and 85, but for the near end. Both segments
                        // must be at 45° and each may span at most 22.
                        double cano2 = Math.Atan2(Math.Abs(anl[ind[p]].X - anl[ind[p+1]].X), Math.Abs(anl[ind[p]].Y - anl[ind[p+1]].Y))*180/Math.PI;
                        double cano3 = Math.Atan2(Math.Abs(anl[ind[p+2]].X - anl[ind[p+3]].X), Math.Abs(anl[ind[p+2]].Y - anl[ind[p+3]].Y))*180/Math.PI;
                        // Both middle points must be on X = 0, with the first point at Y = 0 and
                        // the fourth at Y = H.
                        gn = (niv == 0 && cat == jm.fwd(74354) && Math.Abs(anl[ind[p+1]].X) < VMacro.M_PRECISION && Math.Abs(anl[ind[p+2]].X) < VMacro.M_PRECISION && Math.Abs(anl[ind[p]].Y) < VMacro.M_PRECISION && Math.Abs(anl[ind[p+3]].Y - Cam.Shape.H) < VMacro.M_PRECISION) ? true : false;

                        if (gn == false) break;
                        if (Math.Abs(cano2 - 45) > VMacro.M_PRECISION)
                            gn = false;

                        if (Math.Abs(anl[ind[p]].X - anl[ind[p + 1]].X) > 22)
                            gn = false;

                        // Reached only if the first segment passed both limits; the last segment
                        // is then held to the same two limits.
                        if (gn == false) break;
                        if (Math.Abs(cano3 - 45) > VMacro.M_PRECISION)
                            gn = false;

                        if (Math.Abs(anl[ind[p + 2]].X - anl[ind[p + 3]].X) > 22)
                            gn = false;

                        break;

                    }

                case 31:
                case 86:
                    // Accepts either of two categories. The path starts at Y = H, steps left to a
                    // second point with X below the tolerance (negative X also passes), runs along
                    // that X to the third point, then steps right and ends at Y = 0.
                    gn=(niv==0 && (cat==jm.fwd(74356) || cat==jm.fwd(74352)) && anl[ind[p]].X>anl[ind[p+1]].X && anl[ind[p+1]].X<VMacro.M_PRECISION && Math.Abs(anl[ind[p+1]].X-anl[ind[p+2]].X)<VMacro.M_PRECISION && anl[ind[p+3]].X>anl[ind[p+2]].X && Math.Abs(anl[ind[p]].Y-Cam.Shape.H)<VMacro.M_PRECISION && Math.Abs(anl[ind[p+3]].Y)<VMacro.M_PRECISION) ?true:false;

                    break;

                case 87:
                    // Level-1 variant: the first two points share a positive X and the third point
                    // lies further right. The run goes from Y = 0 at the first point to Y = B at
                    // the third.
                    gn=(niv==1 && (cat==jm.fwd(74356) || cat==jm.fwd(74352)) && anl[ind[p]].X>VMacro.M_PRECISION && anl[ind[p+1]].X>VMacro.M_PRECISION && Math.Abs(anl[ind[p]].X-anl[ind[p+1]].X)<VMacro.M_PRECISION && anl[ind[p+2]].X>anl[ind[p+1]].X && Math.Abs(anl[ind[p]].Y)<VMacro.M_PRECISION && Math.Abs(anl[ind[p+2]].Y-Cam.Shape.B)<VMacro.M_PRECISION) ?true:false;
                    break;

                case 88:
                    // Far-end mirror of codes 31 and 86: the path goes right to X = Length, runs
                    // along that edge, steps back left, and runs from Y = 0 to Y = H.
                    gn=(niv==0 && (cat==jm.fwd(74356) || cat==jm.fwd(74352)) && anl[ind[p]].X<anl[ind[p+1]].X && Math.Abs(anl[ind[p+1]].X-Cam.Shape.Length)<VMacro.M_PRECISION && Math.Abs(anl[ind[p+2]].X-Cam.Shape.Length)<VMacro.M_PRECISION && anl[ind[p+3]].X<anl[ind[p+2]].X && Math.Abs(anl[ind[p]].Y)<VMacro.M_PRECISION && Math.Abs(anl[ind[p+3]].Y-Cam.Shape.H)<VMacro.M_PRECISION) ? true : false;
                    break;

                case 89:
                    // Level 1: the second and third points are on X = Length and the first lies
                    // left of them. The run goes from Y = 0 to Y = B.
                    gn=(niv==1 && (cat==jm.fwd(74356) || cat==jm.fwd(74352)) && Math.Abs(anl[ind[p+1]].X-Cam.Shape.Length)<VMacro.M_PRECISION && Math.Abs(anl[ind[p+2]].X-Cam.Shape.Length)<VMacro.M_PRECISION && anl[ind[p]].X<anl[ind[p+1]].X && Math.Abs(anl[ind[p]].Y)<VMacro.M_PRECISION && Math.Abs(anl[ind[p+2]].Y-Cam.Shape.B)<VMacro.M_PRECISION) ?true:false;
                    break;

                case 90:
                case 92:
                    // No category check: the fourth point must be at the origin and the first at Y
                    // = H.
                    gn=(niv==0 && Math.Abs(anl[ind[p+3]].X)<VMacro.M_PRECISION && Math.Abs(anl[ind[p+3]].Y)<VMacro.M_PRECISION && Math.Abs(anl[ind[p]].Y-Cam.Shape.H)<VMacro.M_PRECISION) ? true : false;
                    break;

                case 91:
                    // Same as codes 90 and 92, with the origin point at `p+4`.
                    gn=(niv==0 && Math.Abs(anl[ind[p+4]].X)<VMacro.M_PRECISION && Math.Abs(anl[ind[p+4]].Y)<VMacro.M_PRECISION && Math.Abs(anl[ind[p]].Y-Cam.Shape.H)<VMacro.M_PRECISION) ?true:false;
                    break;

                case 93:
                    // Same conditions as codes 8 and 13: X = 0 with a vertical distance of B
                    // between the first two points.
                    gn=(niv==1 && cat==jm.fwd(74352) && Math.Abs(anl[ind[p]].X)<VMacro.M_PRECISION && Math.Abs(Math.Abs(anl[ind[p]].Y-anl[ind[p+1]].Y)-Cam.Shape.B)<VMacro.M_PRECISION) ? true : false;
                    break;

                case 94:
                case 96:
                    // First point at (Length, 0) and fourth point at Y = H, with no category
                    // check.
                    gn=(niv==0 && Math.Abs(anl[ind[p]].Y)<VMacro.M_PRECISION && Math.Abs(anl[ind[p+3]].Y-Cam.Shape.H)<VMacro.M_PRECISION && Math.Abs(anl[ind[p]].X-Cam.Shape.Length)<VMacro.M_PRECISION) ?true:false;
                    break;

                case 95:
                    // Same as codes 94 and 96, with the Y = H point at `p+4`.
                    gn=(niv==0 && Math.Abs(anl[ind[p]].Y)<VMacro.M_PRECISION && Math.Abs(anl[ind[p+4]].Y-Cam.Shape.H)<VMacro.M_PRECISION && Math.Abs(anl[ind[p]].X-Cam.Shape.Length)<VMacro.M_PRECISION) ?true:false;
                    break;

                case 97:
                    // Far-end form of case 93, at X = Length.
                    gn=(niv==1 && cat==jm.fwd(74352) && Math.Abs(anl[ind[p]].X-Cam.Shape.Length)<VMacro.M_PRECISION && Math.Abs(Math.Abs(anl[ind[p]].Y-anl[ind[p+1]].Y)-Cam.Shape.B)<VMacro.M_PRECISION) ?true:false;
                    break;

                case 98:
                    // Compares Y against the field `bas` instead of a shape dimension: the first
                    // and fourth points must both sit at Y = `bas`.
                    gn=(niv==1 && Math.Abs(anl[ind[p]].Y-bas)<VMacro.M_PRECISION && Math.Abs(anl[ind[p+3]].Y-bas)<VMacro.M_PRECISION) ?true:false;
                    break;

                case 99:
                    // First and fourth points both at Y = H; X is not constrained.
                    gn=(niv==0 && Math.Abs(anl[ind[p]].Y-Cam.Shape.H)<VMacro.M_PRECISION && Math.Abs(anl[ind[p+3]].Y-Cam.Shape.H)<VMacro.M_PRECISION) ?true:false;
                    break;

                case 100:
                case 101:
                    // Second point at X = Length and third point strictly left of Length with no
                    // tolerance, running from Y = 0 at the first point to Y = H at the third.
                    gn=(niv==0 && cat==jm.fwd(74354) && Math.Abs(anl[ind[p+1]].X-Cam.Shape.Length)<VMacro.M_PRECISION && anl[ind[p+2]].X<Cam.Shape.Length && Math.Abs(anl[ind[p]].Y)<VMacro.M_PRECISION && Math.Abs(anl[ind[p+2]].Y-Cam.Shape.H)<VMacro.M_PRECISION) ?true:false;
                    break;

                case 102:
                    // The Y test on the first point is one-sided, so any Y below the tolerance
                    // passes, negative values included. The second point must be at Y = H.
                    gn=(niv==0 && cat==jm.fwd(74354) && Math.Abs(anl[ind[p]].X-Cam.Shape.Length)<VMacro.M_PRECISION && anl[ind[p]].Y<VMacro.M_PRECISION && Math.Abs(anl[ind[p+1]].Y-Cam.Shape.H)<VMacro.M_PRECISION) ? true : false;
                    break;

                case 103:
                    // Same as case 102, except X = Length is required of the second point instead
                    // of the first.
                    gn=(niv==0 && cat==jm.fwd(74354) && Math.Abs(anl[ind[p+1]].X-Cam.Shape.Length)<VMacro.M_PRECISION && anl[ind[p]].Y<VMacro.M_PRECISION && Math.Abs(anl[ind[p+1]].Y-Cam.Shape.H)<VMacro.M_PRECISION) ? true : false;
                    break;

                case 122:
                    // Third point at the origin and first at Y = H, with no category check.
                    gn=(niv==0 && Math.Abs(anl[ind[p+2]].Y)<VMacro.M_PRECISION && Math.Abs(anl[ind[p]].Y-Cam.Shape.H)<VMacro.M_PRECISION && Math.Abs(anl[ind[p+2]].X)<VMacro.M_PRECISION) ?true:false;
                    break;

                case 124:
                    // Same conditions as codes 8 and 13.
                    gn=(niv==1 && cat==jm.fwd(74352) && Math.Abs(anl[ind[p]].X)<VMacro.M_PRECISION && Math.Abs(Math.Abs(anl[ind[p]].Y-anl[ind[p+1]].Y)-Cam.Shape.B)<VMacro.M_PRECISION) ?true:false;
                    break;

                case 125:
                    // First point at (Length, 0) and third at Y = H.
                    gn=(niv==0 && Math.Abs(anl[ind[p]].Y)<VMacro.M_PRECISION && Math.Abs(anl[ind[p+2]].Y-Cam.Shape.H)<VMacro.M_PRECISION && Math.Abs(anl[ind[p]].X-Cam.Shape.Length)<VMacro.M_PRECISION) ? true : false;
                    break;

                case 126:
                    // Like case 125, but the first point only needs \|X\| strictly below Length
                    // rather than equal to it.
                    gn=(niv==0 && Math.Abs(anl[ind[p]].Y)<VMacro.M_PRECISION && Math.Abs(anl[ind[p+2]].Y-Cam.Shape.H)<VMacro.M_PRECISION && Math.Abs(anl[ind[p]].X)<Cam.Shape.Length) ?true:false;
                    break;

                case 127:
                    // Same conditions as case 97.
                    gn=(niv==1 && cat==jm.fwd(74352) && Math.Abs(anl[ind[p]].X-Cam.Shape.Length)<VMacro.M_PRECISION && Math.Abs(Math.Abs(anl[ind[p]].Y-anl[ind[p+1]].Y)-Cam.Shape.B)<VMacro.M_PRECISION) ?true:false;
                    break;

                case 128:
                    // Extends case 98: the first pair and the last pair of points must each differ
                    // in X by more than the tolerance, so neither pair may be vertical.
                    gn=(niv==1 && Math.Abs(anl[ind[p]].Y-bas)<VMacro.M_PRECISION && Math.Abs(anl[ind[p+3]].Y-bas)<VMacro.M_PRECISION && Math.Abs(anl[ind[p]].X-anl[ind[p+1]].X)>VMacro.M_PRECISION && Math.Abs(anl[ind[p+2]].X-anl[ind[p+3]].X)>VMacro.M_PRECISION) ?true:false;
                    break;

                case 129:
                    // Both middle points on X = 0, the first at Y = 0 and the fourth at Y = H.
                    gn=(niv==0 && Math.Abs(anl[ind[p]].Y)<VMacro.M_PRECISION && Math.Abs(anl[ind[p+3]].Y-Cam.Shape.H)<VMacro.M_PRECISION && Math.Abs(anl[ind[p + 2]].X) < VMacro.M_PRECISION && Math.Abs(anl[ind[p+1]].X) < VMacro.M_PRECISION) ? true : false;
                    break;

                case 130:
                    // One-sided test: it passes whenever the first point's \|X\| is at least
                    // `macro.c` minus the tolerance. The vertical distance of B is measured to the
                    // third point rather than the second.
                    gn=(niv==1 && cat==jm.fwd(74352) && (macro.c-Math.Abs(anl[ind[p]].X))<VMacro.M_PRECISION && Math.Abs(Math.Abs(anl[ind[p]].Y-anl[ind[p+2]].Y)-Cam.Shape.B)<VMacro.M_PRECISION) ?true:false;
                    break;

                case 131:
                    // Both middle points on X = Length, the fourth at Y = 0 and the first at Y =
                    // H.
                    gn=(niv==0 && Math.Abs(anl[ind[p+3]].Y)<VMacro.M_PRECISION && Math.Abs(anl[ind[p]].Y-Cam.Shape.H)<VMacro.M_PRECISION && Math.Abs(anl[ind[p+1]].X-Cam.Shape.Length)<VMacro.M_PRECISION && Math.Abs(anl[ind[p+2]].X-Cam.Shape.Length)<VMacro.M_PRECISION) ? true : false;
                    break;

                case 132:
                    // Same conditions as case 130.
                    gn=(niv==1 && cat==jm.fwd(74352) && (macro.c-Math.Abs(anl[ind[p]].X))<VMacro.M_PRECISION && Math.Abs(Math.Abs(anl[ind[p]].Y-anl[ind[p+2]].Y)-Cam.Shape.B)<VMacro.M_PRECISION) ?true:false;
                    break;

                case 133:
                    // First two points on X = 0, with the first at Y = H and the third at Y = 0.
                    gn=(niv==0 && Math.Abs(anl[ind[p + 2]].Y) < VMacro.M_PRECISION && Math.Abs(anl[ind[p+1]].X)<VMacro.M_PRECISION && Math.Abs(anl[ind[p]].X)<VMacro.M_PRECISION && Math.Abs(anl[ind[p]].Y-Cam.Shape.H)<VMacro.M_PRECISION) ? true : false;
                    break;

                case 134:
                    // Like codes 33 and 35, but X ≈ `macro.g` uses the ordinary tolerance instead
                    // of ten times it.
                    gn=(niv==1 && Math.Abs(anl[ind[p+3]].X - macro.g) < VMacro.M_PRECISION && Math.Abs(anl[ind[p+3]].Y)<VMacro.M_PRECISION && Math.Abs(anl[ind[p]].Y-Cam.Shape.B)<VMacro.M_PRECISION) ? true : false;
                    break;

                case 135:
                    // First point at Y = 0, second and third on X = Length, and third at Y = H.
                    gn=(niv==0 && Math.Abs(anl[ind[p]].Y)<VMacro.M_PRECISION && Math.Abs(anl[ind[p+1]].X-Cam.Shape.Length)<VMacro.M_PRECISION && Math.Abs(anl[ind[p+2]].X-Cam.Shape.Length)<VMacro.M_PRECISION && Math.Abs(anl[ind[p+2]].Y-Cam.Shape.H)<VMacro.M_PRECISION) ? true : false;
                    break;

                case 136:
                    // Like codes 40 and 42, with the ordinary tolerance on X ≈ Length − `macro.g`.
                    gn=(niv==1 && Math.Abs(anl[ind[p]].Y)<VMacro.M_PRECISION && Math.Abs(anl[ind[p+3]].Y-Cam.Shape.B)<VMacro.M_PRECISION && Math.Abs(anl[ind[p]].X-Cam.Shape.Length+macro.g)<VMacro.M_PRECISION) ?true:false;
                    break;

                case 137:
                    // A five-point run: third and fourth points on X = 0, Y from 0 at the first
                    // point to H at the fifth, and a first segment within the tolerance of 45°.
                    // Here the angle bound is inclusive (`<=`).
                    gn=(niv==0 && cat==jm.fwd(74354) && Math.Abs(anl[ind[p+2]].X)<VMacro.M_PRECISION && Math.Abs(anl[ind[p]].Y)<VMacro.M_PRECISION && Math.Abs(anl[ind[p+4]].Y-Cam.Shape.H)<VMacro.M_PRECISION && Math.Abs(anl[ind[p+3]].X)<VMacro.M_PRECISION && Math.Abs(Math.Atan2(Math.Abs(anl[ind[p]].X-anl[ind[p+1]].X),Math.Abs(anl[ind[p]].Y-anl[ind[p+1]].Y))*180/Math.PI-45)<=VMacro.M_PRECISION) ?true:false;
                    break;

                case 138:
                    // Runs from Y = H at the first point down to Y = 0 at the fifth, with the
                    // second point on X = Length and a first segment within the tolerance of 45°.
                    gn=(niv==0 && cat==jm.fwd(74354) && Math.Abs(anl[ind[p+1]].X-Cam.Shape.Length)<VMacro.M_PRECISION && Math.Abs(anl[ind[p]].Y-Cam.Shape.H)<VMacro.M_PRECISION && Math.Abs(anl[ind[p+4]].Y)<VMacro.M_PRECISION && Math.Abs(Math.Atan2(Math.Abs(anl[ind[p]].X-anl[ind[p+1]].X),Math.Abs(anl[ind[p]].Y-anl[ind[p+1]].Y))*180/Math.PI-45)<=VMacro.M_PRECISION) ?true:false;
                    break;

                case 139:
                    // Ordering tests without tolerance: the second point must lie below the third
                    // and the fourth must lie left of the third. The fourth and fifth must share
                    // an X, the fifth must be at Y = H, and the second at X = Length.
                    gn=(niv==0 && cat==jm.fwd(74352) && anl[ind[p]].Y<VMacro.M_PRECISION && anl[ind[p+1]].Y<anl[ind[p+2]].Y && anl[ind[p+3]].X<anl[ind[p+2]].X && Math.Abs(anl[ind[p+4]].Y-Cam.Shape.H)<VMacro.M_PRECISION && Math.Abs(anl[ind[p+4]].X-anl[ind[p+3]].X)<VMacro.M_PRECISION && Math.Abs(anl[ind[p+1]].X-Cam.Shape.Length)<VMacro.M_PRECISION) ?true:false;
                    break;

                case 140:
                case 141:
                    // Level 1 but measured against H, with no category check. The second and third
                    // points share an X, the fourth and fifth share an X, and the first segment
                    // has equal spans, so it runs at 45°.
                    gn=(niv==1 && anl[ind[p+4]].Y<VMacro.M_PRECISION && Math.Abs(anl[ind[p]].Y-Cam.Shape.H)<VMacro.M_PRECISION && Math.Abs(anl[ind[p+1]].X-anl[ind[p+2]].X)<VMacro.M_PRECISION && Math.Abs(anl[ind[p+3]].X-anl[ind[p+4]].X)<VMacro.M_PRECISION && Math.Abs(Math.Abs(anl[ind[p]].Y-anl[ind[p+1]].Y)-Math.Abs(anl[ind[p]].X-anl[ind[p+1]].X))<VMacro.M_PRECISION) ?true:false;
                    break;

                case 142:
                    // First and fourth points at Y = H and the second and third at one common Y.
                    // Each pair steps left, because X decreases from the first to the second and
                    // from the third to the fourth.
                    gn=(niv==0 && cat==jm.fwd(74352) && Math.Abs(anl[ind[p]].Y-Cam.Shape.H)<VMacro.M_PRECISION && Math.Abs(anl[ind[p]].Y-anl[ind[p+3]].Y)<VMacro.M_PRECISION && Math.Abs(anl[ind[p+1]].Y-anl[ind[p+2]].Y)<VMacro.M_PRECISION && anl[ind[p]].X>anl[ind[p+1]].X && anl[ind[p+2]].X>anl[ind[p+3]].X) ?true:false;
                    break;

                case 143:
                    // From Y = H at the first point down to a fifth point below the tolerance,
                    // with vertical segments from the second to the third and from the fourth to
                    // the fifth, joined at a common Y.
                    gn=(niv==0 && cat==jm.fwd(74352) && Math.Abs(anl[ind[p]].Y-Cam.Shape.H)<VMacro.M_PRECISION && anl[ind[p+4]].Y<VMacro.M_PRECISION && Math.Abs(anl[ind[p+3]].X-anl[ind[p+4]].X)<VMacro.M_PRECISION && Math.Abs(anl[ind[p+1]].X-anl[ind[p+2]].X)<VMacro.M_PRECISION && Math.Abs(anl[ind[p+3]].Y-anl[ind[p+2]].Y)<VMacro.M_PRECISION) ?true:false;
                    break;

                case 144:
                case 145:
                    // Level 1: both middle points on X = 0, the first at Y = 0 and the fourth at Y
                    // = B.
                    gn=(niv==1 && Math.Abs(anl[ind[p]].Y)<VMacro.M_PRECISION && Math.Abs(anl[ind[p+1]].X)<VMacro.M_PRECISION && Math.Abs(anl[ind[p+2]].X)<VMacro.M_PRECISION && Math.Abs(anl[ind[p+3]].Y-Cam.Shape.B)<VMacro.M_PRECISION) ?true:false;
                    break;

                case 146:
                    // First point on X = Length, second point strictly to its left, and third
                    // point at Y = H.
                    gn=(niv==0 && cat==jm.fwd(74352) && Math.Abs(anl[ind[p]].X-Cam.Shape.Length)<VMacro.M_PRECISION && Math.Abs(anl[ind[p+2]].Y-Cam.Shape.H)<VMacro.M_PRECISION && anl[ind[p+1]].X<anl[ind[p]].X) ?true:false;
                    break;

                case 147:
                    // Here the category is tested before the level, so `jm.fwd` is evaluated even
                    // when `niv` is not 1.
                    gn=(cat==jm.fwd(74352) && niv==1 && Math.Abs(anl[ind[p]].X - Cam.Shape.Length) < VMacro.M_PRECISION && Math.Abs(anl[ind[p+1]].Y - Cam.Shape.B) < VMacro.M_PRECISION && anl[ind[p+1]].X < anl[ind[p]].X) ? true : false;
                    break;

                case 148:
                    // The second point must be on X = 0 with \|Y\| strictly greater than
                    // `Cam.Shape.A`, and the first point at Y = B.
                    gn=(cat==jm.fwd(74352) && niv==1 && Math.Abs(anl[ind[p]].Y-Cam.Shape.B)<VMacro.M_PRECISION && Math.Abs(anl[ind[p+1]].X)<VMacro.M_PRECISION && Math.Abs(anl[ind[p+1]].Y)>Cam.Shape.A) ?true:false;
                    break;

                case 149:
                {
                    // Reads points as far as `p+15`, so `ind` needs at least p + 16 entries. The
                    // first and sixteenth points must both be at Y = H, the fourth and thirteenth
                    // must share a Y, and the first must lie right of the sixteenth.
                    gn = (niv == 0 && cat == jm.fwd(74352) && Math.Abs(anl[ind[p]].Y - Cam.Shape.H) < VMacro.M_PRECISION &&
                          Math.Abs(anl[ind[p + 15]].Y - Cam.Shape.H) < VMacro.M_PRECISION &&
                          Math.Abs(anl[ind[p + 3]].Y - anl[ind[p + 12]].Y) < VMacro.M_PRECISION &&
                          anl[ind[p + 0]].X > anl[ind[p + 15]].X)
                        ? true
                        : false;
                    break;
                }
            }

            // Returns false for any `num` without a case, and otherwise returns the outcome of
            // that case's test.
            return gn;
        }
    }
}
