/*
 * Builds an ordered list of contour points for one edge of a Cam's shape and hands each point to
 * un_point, then raises the bInteraction flag that matches that edge. Both methods read the same
 * shared state: the macro values, the current edge (0 to 3), y, sgn and niv. Angles in macro are
 * in degrees and are turned into radians before each Math.Tan call. Edges 0 and 1 emit their
 * flange points on Niveau.AILE_SUP and edges 2 and 3 on Niveau.AILE_INF. Each branch mirrors its
 * neighbour by swapping the signs of the tangent offsets. Neither method emits a point when Cam is
 * null.
 */
using System;
using System.Runtime.CompilerServices;
using ValvoNia.Cad.Cam.Blocs;

namespace ValvoNia.Cad.Cam.VMacroC
{
    internal partial class CMacro
    {
        internal void DrawGroup2WebSubType38(CCam Cam)
        {
            // A null Cam means no point is emitted and no interaction flag is set.
            if (Cam == null)
            {
                return;
            }
            // num is the x position shifted back by the alpha slope over half of Shape.A. For
            // example, a=100, A=200 and alpha=45 give 100 - 100*1 = 0.
            double num = macro.a - Cam.Shape.A / 2d * Math.Tan(macro.alpha * Math.PI / 180.0);
            // Nine points go to un_point at level niv whatever the edge is. Their y values grow
            // from y by sgn times a distance, so sgn=-1 lays them out on the negative side. In
            // this first point the x value leans by |i| over the height E-h-g. With E=20, h=5, g=5
            // and i=45, x becomes num+10.
            un_point((Niveau)niv, edge, num + (Cam.Shape.E - macro.h - macro.g) * Math.Tan(Math.Abs(macro.i) * Math.PI / 180.0), y, 0d, 0d, 0d, ContourChamfer.None);
            un_point((Niveau)niv, edge, num, (double)sgn * (Cam.Shape.E - macro.h - macro.g) + y, 0d, 0d, 0d, ContourChamfer.None);
            // With sgn=-1, y=0, E=20 and g=5, this point sits at y=-15.
            un_point((Niveau)niv, edge, num, (double)sgn * (Cam.Shape.E - macro.g) + y, 0d, 0d, 0d, ContourChamfer.None);
            // Only this point shifts x by the |l| slope over the height g. The next point, on the
            // same y, returns to num.
            un_point((Niveau)niv, edge, num + macro.g * Math.Tan(Math.Abs(macro.l) * Math.PI / 180.0), (double)sgn * Cam.Shape.E + y, 0d, 0d, 0d, ContourChamfer.None);
            un_point((Niveau)niv, edge, num, (double)sgn * Cam.Shape.E + y, 0d, 0d, 0d, ContourChamfer.None);
            un_point((Niveau)niv, edge, num, (double)sgn * macro.b + y, 0d, 0d, 0d, ContourChamfer.None);
            // The last three points leave num behind and step x down through c+e, then e, then 0.
            // At the same time y grows by d and then by f.
            un_point((Niveau)niv, edge, macro.c + macro.e, (double)sgn * macro.b + y, 0d, 0d, 0d, ContourChamfer.None);
            un_point((Niveau)niv, edge, macro.e, (double)sgn * (macro.b + macro.d) + y, 0d, 0d, 0d, ContourChamfer.None);
            un_point((Niveau)niv, edge, 0d, (double)sgn * (macro.b + macro.d + macro.f) + y, 0d, 0d, 0d, ContourChamfer.None);
            // The two codes are computed with h and g swapped. A later test of g>0 picks which
            // code, and which argument order, goes with the chamfered point.
            int standardChamferUsiFromValue = GetStandardChamferUsiFromValue(macro.i, macro.l, macro.h, macro.g, Cam.Shape.E);
            int standardChamferUsiFromValue2 = GetStandardChamferUsiFromValue(macro.i, macro.l, macro.g, macro.h, Cam.Shape.E);
            // num2 and num3 are the alpha offsets at half of Shape.A and half of Shape.B. num4 is
            // the |i| offset over |E-h|, and it is added to every flange x coordinate below.
            double num2 = Cam.Shape.A / 2d * Math.Tan(macro.alpha * Math.PI / 180.0);
            double num3 = Cam.Shape.B / 2d * Math.Tan(macro.alpha * Math.PI / 180.0);
            double num4 = Math.Abs(Cam.Shape.E - macro.h) * Math.Tan(Math.Abs(macro.i) * Math.PI / 180.0);
            // In each branch the final call passes 3 - edge as the edge argument, so 0 maps to 3,
            // 1 to 2, 2 to 1 and 3 to 0. An edge outside 0..3 skips every flange point and sets no
            // flag.
            if (edge == 0)
            {
                // When m is positive the contour reaches out to ±(A/2+m) and emits six points.
                // Otherwise it emits only the two points at ±B/2.
                if (macro.m > 0d)
                {
                    un_point(Niveau.AILE_SUP, edge, macro.a - num3 + num4, 0d - Cam.Shape.B / 2d);
                    un_point(Niveau.AILE_SUP, edge, macro.a - num2 + num4, -(Cam.Shape.A / 2d + macro.m));
                    // The chamfer code goes on the point at x=0, y=-(A/2+m). When g is positive
                    // the first code is used with g before h. Otherwise the second code is used
                    // with h before g.
                    if (macro.g > 0d)
                    {
                        un_point(Niveau.AILE_SUP, edge, 0d, -(Cam.Shape.A / 2d + macro.m), 0d, 0d, 0d, (ContourChamfer)standardChamferUsiFromValue, macro.i, macro.l, macro.g, macro.h);
                    }
                    else
                    {
                        un_point(Niveau.AILE_SUP, edge, 0d, -(Cam.Shape.A / 2d + macro.m), 0d, 0d, 0d, (ContourChamfer)standardChamferUsiFromValue2, macro.i, macro.l, macro.h, macro.g);
                    }
                    un_point(Niveau.AILE_SUP, edge, 0d, Cam.Shape.A / 2d + macro.m);
                    un_point(Niveau.AILE_SUP, edge, macro.a + num2 + num4, Cam.Shape.A / 2d + macro.m);
                    un_point(Niveau.AILE_SUP, 3 - edge, macro.a + num3 + num4, Cam.Shape.B / 2d);
                }
                else
                {
                    // Without the m extension, a positive g pulls both x coordinates back by g.
                    // The chamfer then sits on the first point, at -B/2.
                    if (macro.g > 0d)
                    {
                        un_point(Niveau.AILE_SUP, edge, macro.a - num3 + num4 - macro.g, 0d - Cam.Shape.B / 2d, 0d, 0d, 0d, (ContourChamfer)standardChamferUsiFromValue, macro.i, macro.l, macro.g, macro.h);
                    }
                    else
                    {
                        un_point(Niveau.AILE_SUP, edge, macro.a - num3 + num4, 0d - Cam.Shape.B / 2d, 0d, 0d, 0d, (ContourChamfer)standardChamferUsiFromValue2, macro.i, macro.l, macro.h, macro.g);
                    }
                    un_point(Niveau.AILE_SUP, 3 - edge, macro.a + num3 + num4 - macro.g, Cam.Shape.B / 2d);
                }
            }
            else if (edge == 1)
            {
                if (macro.m > 0d)
                {
                    // This branch mirrors edge 0: num3 and num2 are added where edge 0 subtracts
                    // them, and subtracted where it adds them.
                    un_point(Niveau.AILE_SUP, edge, macro.a + num3 + num4, 0d - Cam.Shape.B / 2d);
                    un_point(Niveau.AILE_SUP, edge, macro.a + num2 + num4, -(Cam.Shape.A / 2d + macro.m));
                    if (macro.g > 0d)
                    {
                        un_point(Niveau.AILE_SUP, edge, 0d, -(Cam.Shape.A / 2d + macro.m), 0d, 0d, 0d, (ContourChamfer)standardChamferUsiFromValue, macro.i, macro.l, macro.g, macro.h);
                    }
                    else
                    {
                        un_point(Niveau.AILE_SUP, edge, 0d, -(Cam.Shape.A / 2d + macro.m), 0d, 0d, 0d, (ContourChamfer)standardChamferUsiFromValue2, macro.i, macro.l, macro.h, macro.g);
                    }
                    un_point(Niveau.AILE_SUP, edge, 0d, Cam.Shape.A / 2d + macro.m);
                    un_point(Niveau.AILE_SUP, edge, macro.a - num2 + num4, Cam.Shape.A / 2d + macro.m);
                    un_point(Niveau.AILE_SUP, 3 - edge, macro.a - num3 + num4, Cam.Shape.B / 2d);
                }
                else
                {
                    if (macro.g > 0d)
                    {
                        // As with edge 0, when g is positive both points are pulled back by g.
                        un_point(Niveau.AILE_SUP, edge, macro.a + num3 + num4 - macro.g, 0d - Cam.Shape.B / 2d, 0d, 0d, 0d, (ContourChamfer)standardChamferUsiFromValue, macro.i, macro.l, macro.g, macro.h);
                    }
                    else
                    {
                        un_point(Niveau.AILE_SUP, edge, macro.a + num3 + num4, 0d - Cam.Shape.B / 2d, 0d, 0d, 0d, (ContourChamfer)standardChamferUsiFromValue2, macro.i, macro.l, macro.h, macro.g);
                    }
                    un_point(Niveau.AILE_SUP, 3 - edge, macro.a - num3 + num4 - macro.g, Cam.Shape.B / 2d);
                }
            }
            else if (edge == 2)
            {
                // Edges 2 and 3 emit the x=0, y=-(A/2+m) point plainly. They place the chamfer on
                // the x=0, y=+(A/2+m) point instead.
                if (macro.m > 0d)
                {
                    un_point(Niveau.AILE_INF, edge, macro.a + num3 + num4, 0d - Cam.Shape.B / 2d);
                    un_point(Niveau.AILE_INF, edge, macro.a + num2 + num4, -(Cam.Shape.A / 2d + macro.m));
                    un_point(Niveau.AILE_INF, edge, 0d, -(Cam.Shape.A / 2d + macro.m));
                    if (macro.g > 0d)
                    {
                        un_point(Niveau.AILE_INF, edge, 0d, Cam.Shape.A / 2d + macro.m, 0d, 0d, 0d, (ContourChamfer)standardChamferUsiFromValue, macro.i, macro.l, macro.g, macro.h);
                    }
                    else
                    {
                        un_point(Niveau.AILE_INF, edge, 0d, Cam.Shape.A / 2d + macro.m, 0d, 0d, 0d, (ContourChamfer)standardChamferUsiFromValue2, macro.i, macro.l, macro.h, macro.g);
                    }
                    un_point(Niveau.AILE_INF, edge, macro.a - num2 + num4, Cam.Shape.A / 2d + macro.m);
                    un_point(Niveau.AILE_INF, 3 - edge, macro.a - num3 + num4, Cam.Shape.B / 2d);
                }
                else if (macro.g > 0d)
                {
                    un_point(Niveau.AILE_INF, edge, macro.a + num3 + num4 - macro.g, 0d - Cam.Shape.B / 2d);
                    un_point(Niveau.AILE_INF, 3 - edge, macro.a - num3 + num4 - macro.g, Cam.Shape.B / 2d, 0d, 0d, 0d, (ContourChamfer)standardChamferUsiFromValue, macro.i, macro.l, macro.g, macro.h);
                }
                else
                {
                    un_point(Niveau.AILE_INF, edge, macro.a + num3 + num4, 0d - Cam.Shape.B / 2d);
                    un_point(Niveau.AILE_INF, 3 - edge, macro.a - num3 + num4, Cam.Shape.B / 2d, 0d, 0d, 0d, (ContourChamfer)standardChamferUsiFromValue2, macro.i, macro.l, macro.h, macro.g);
                }
            }
            else if (edge == 3)
            {
                // This branch mirrors edge 2 with the signs of num2 and num3 swapped.
                if (macro.m > 0d)
                {
                    un_point(Niveau.AILE_INF, edge, macro.a - num3 + num4, 0d - Cam.Shape.B / 2d);
                    un_point(Niveau.AILE_INF, edge, macro.a - num2 + num4, -(Cam.Shape.A / 2d + macro.m));
                    un_point(Niveau.AILE_INF, edge, 0d, -(Cam.Shape.A / 2d + macro.m));
                    if (macro.g > 0d)
                    {
                        un_point(Niveau.AILE_INF, edge, 0d, Cam.Shape.A / 2d + macro.m, 0d, 0d, 0d, (ContourChamfer)standardChamferUsiFromValue, macro.i, macro.l, macro.g, macro.h);
                    }
                    else
                    {
                        un_point(Niveau.AILE_INF, edge, 0d, Cam.Shape.A / 2d + macro.m, 0d, 0d, 0d, (ContourChamfer)standardChamferUsiFromValue2, macro.i, macro.l, macro.h, macro.g);
                    }
                    un_point(Niveau.AILE_INF, edge, macro.a + num2 + num4, Cam.Shape.A / 2d + macro.m);
                    un_point(Niveau.AILE_INF, 3 - edge, macro.a + num3 + num4, Cam.Shape.B / 2d);
                }
                else if (macro.g > 0d)
                {
                    // Both points are shifted back by g here, and the chamfer code again rides on
                    // the second point.
                    un_point(Niveau.AILE_INF, edge, macro.a - num3 + num4 - macro.g, 0d - Cam.Shape.B / 2d);
                    un_point(Niveau.AILE_INF, 3 - edge, macro.a + num3 + num4 - macro.g, Cam.Shape.B / 2d, 0d, 0d, 0d, (ContourChamfer)standardChamferUsiFromValue, macro.i, macro.l, macro.g, macro.h);
                }
                else
                {
                    un_point(Niveau.AILE_INF, edge, macro.a - num3 + num4, 0d - Cam.Shape.B / 2d);
                    un_point(Niveau.AILE_INF, 3 - edge, macro.a + num3 + num4, Cam.Shape.B / 2d, 0d, 0d, 0d, (ContourChamfer)standardChamferUsiFromValue2, macro.i, macro.l, macro.h, macro.g);
                }
            }
            // Only the flag that matches the current edge is set. The flags of the other edges
            // keep whatever value they already had.
            switch (edge)
            {
                case 0:
                    bInteraction0 = true;
                    break;
                case 1:
                    bInteraction1 = true;
                    break;
                case 2:
                    bInteraction2 = true;
                    break;
                case 3:
                    bInteraction3 = true;
                    break;
            }
        }

        internal void DrawGroup2WebSubType39(CCam Cam)
        {
            if (Cam == null)
            {
                return;
            }
            // The locals copy b, c, e and d, in that order, into c, c2, d and d2. This lets the
            // alpha fallback below overwrite them without touching macro.
            double c = macro.b;
            double c2 = macro.c;
            double d = macro.e;
            double d2 = macro.d;
            // The call receives the locals in the order c, c2, d2, d, which is b, c, d, e.
            int standardChamferUsiFromValue = GetStandardChamferUsiFromValue(c, c2, d2, d, Cam.Shape.E);
            // When that gives code 0 but alpha is non-zero, all four locals are zeroed. Then
            // |alpha| alone is passed: as c with code 1 for edges 0 and 1, or as c2 with code 2
            // for edges 2 and 3. For example, alpha=-30 on edge 2 gives code 2 with c2=30.
            if (standardChamferUsiFromValue == 0 && Math.Abs(macro.alpha) > 0.0)
            {
                d2 = (d = (c2 = (c = 0.0)));
                if (edge < 2)
                {
                    standardChamferUsiFromValue = 1;
                    c = Math.Abs(macro.alpha);
                }
                else
                {
                    standardChamferUsiFromValue = 2;
                    c2 = Math.Abs(macro.alpha);
                }
            }
            // num and num2 are the beta offsets at half of Shape.B and half of Shape.A. Each edge
            // adds them on one side and subtracts them on the other.
            double num = Cam.Shape.B / 2d * Math.Tan(macro.beta * Math.PI / 180.0);
            double num2 = Cam.Shape.A / 2d * Math.Tan(macro.beta * Math.PI / 180.0);
            // Two Niveau.AME points go out for every edge. The second point moves y by a times
            // tan(|90-alpha|). With a=50 and alpha=45 it lands at y+sgn*50. With alpha=90 it stays
            // at y. With alpha=0 the tangent is taken at 90 degrees, so the offset becomes very
            // large.
            un_point(Niveau.AME, edge, macro.a, y);
            un_point(Niveau.AME, edge, 0, y + (double)sgn * (macro.a * Math.Tan(Math.Abs(90.0 - macro.alpha) * Math.PI / 180.0)));
            // These are separate if statements rather than else-if, but edge can match only one of
            // them.
            if (edge == 0)
            {
                un_point(Niveau.AILE_SUP, edge, macro.a + num, 0 - Cam.Shape.B / 2d);
                un_point(Niveau.AILE_SUP, edge, macro.a + num2, 0 - Cam.Shape.A / 2d);
                // On the upper flange the chamfer code goes on the point at -A/2.
                un_point(Niveau.AILE_SUP, edge, 0d, 0 - Cam.Shape.A / 2d, 0d, 0d, 0d, (ContourChamfer)standardChamferUsiFromValue, c, c2, d, d2);
                un_point(Niveau.AILE_SUP, edge, 0, Cam.Shape.A / 2d);
                un_point(Niveau.AILE_SUP, edge, macro.a - num2, Cam.Shape.A / 2d);
                un_point(Niveau.AILE_SUP, 3 - edge, macro.a - num, Cam.Shape.B / 2d);
            }
            if (edge == 1)
            {
                un_point(Niveau.AILE_SUP, edge, macro.a - num, 0 - Cam.Shape.B / 2d);
                un_point(Niveau.AILE_SUP, edge, macro.a - num2, 0 - Cam.Shape.A / 2d);
                un_point(Niveau.AILE_SUP, edge, 0d, 0 - Cam.Shape.A / 2d, 0d, 0d, 0d, (ContourChamfer)standardChamferUsiFromValue, c, c2, d, d2);
                un_point(Niveau.AILE_SUP, edge, 0d, Cam.Shape.A / 2d);
                un_point(Niveau.AILE_SUP, edge, macro.a + num2, Cam.Shape.A / 2d);
                un_point(Niveau.AILE_SUP, 3 - edge, macro.a + num, Cam.Shape.B / 2d);
            }
            if (edge == 2)
            {
                un_point(Niveau.AILE_INF, edge, macro.a - num, 0 - Cam.Shape.B / 2d);
                un_point(Niveau.AILE_INF, edge, macro.a - num2, 0 - Cam.Shape.A / 2d);
                // On the lower flange the point at -A/2 is plain, and the chamfer code moves to
                // the point at +A/2.
                un_point(Niveau.AILE_INF, edge, 0d, 0 - Cam.Shape.A / 2d);
                un_point(Niveau.AILE_INF, edge, 0d, Cam.Shape.A / 2d, 0d, 0d, 0d, (ContourChamfer)standardChamferUsiFromValue, c, c2, d, d2);
                un_point(Niveau.AILE_INF, edge, macro.a + num2, Cam.Shape.A / 2d);
                un_point(Niveau.AILE_INF, 3 - edge, macro.a + num, Cam.Shape.B / 2d);
            }
            if (edge == 3)
            {
                un_point(Niveau.AILE_INF, edge, macro.a + num, 0 - Cam.Shape.B / 2d);
                un_point(Niveau.AILE_INF, edge, macro.a + num2, 0 - Cam.Shape.A / 2d);
                un_point(Niveau.AILE_INF, edge, 0d, 0 - Cam.Shape.A / 2d);
                un_point(Niveau.AILE_INF, edge, 0d, Cam.Shape.A / 2d, 0d, 0d, 0d, (ContourChamfer)standardChamferUsiFromValue, c, c2, d, d2);
                un_point(Niveau.AILE_INF, edge, macro.a - num2, Cam.Shape.A / 2d);
                un_point(Niveau.AILE_INF, 3 - edge, macro.a - num, Cam.Shape.B / 2d);
            }
            // As in subtype 38, only the flag for the current edge is set.
            switch (edge)
            {
                case 0:
                    bInteraction0 = true;
                    break;
                case 1:
                    bInteraction1 = true;
                    break;
                case 2:
                    bInteraction2 = true;
                    break;
                case 3:
                    bInteraction3 = true;
                    break;
            }
        }
    }
}
