/*
 * Builds one cut outline for a profile by handing a fixed sequence of points to un_point, selected
 * by type (0, or any other value). Each branch first places four points on AILE_SUP and AILE_INF,
 * offset by B·tan(|alpha|), so the cut slants by macro.alpha degrees. It then places points on
 * level niv that trace the notch from macro.a, macro.b, macro.c, macro.d and macro.r. The class
 * fields edge, niv and macro are read here. The fields a1, ad and aa are written here before they
 * are passed on, so each must be set before the un_point calls that use it.
 */
using ValvoNia.Cad.Cam.Blocs;
using System;

namespace ValvoNia.Cad.Cam.VMacroC
{
    internal partial class CMacro
    {
        private void DrawGroup1SubType22(CCam Cam, int type)
        {
            // Stays 0 when macro.alpha is exactly 0, so no chamfer angle is passed for a square
            // cut.
            int chamfer = 0;
            switch (type)
            {
                case 0:
                    // Edges 0 and 3 take the opposite chamfer code from edges 1 and 2 for the same
                    // sign of alpha. For example, alpha = 10 gives 2 on edge 0 and 1 on edge 1.
                    if (edge == 0 || edge == 3)
                    {
                        if (macro.alpha > 0)
                        {
                            chamfer = 2;
                        }
                        else if (macro.alpha < 0)
                        {
                            chamfer = 1;
                        }
                    }
                    else if (macro.alpha > 0)
                    {
                        chamfer = 1;
                    }
                    else if (macro.alpha < 0)
                    {
                        chamfer = 2;
                    }

                    // XOR flips the slant side for edge 1 only. For example, alpha = 10 with edge
                    // 0 gives true ^ false, so this branch runs. With edge 1 it gives true ^ true
                    // and the else branch runs. Alpha = -5 with edge 1 gives false ^ true and this
                    // branch runs. Edges 2 and 3 act like edge 0 here.
                    if ((macro.alpha >= 0) ^ (edge == 1))
                    {
                        // 3 - edge maps 0↔3 and 1↔2, so the flange points alternate between an
                        // edge and its opposite. With B = 100 and alpha = 10°, the slanted points
                        // sit 100·tan(10°) ≈ 17.63 along.
                        un_point(Niveau.AILE_SUP, (3 - edge), 0, Cam.Shape.B / 2, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                        un_point(Niveau.AILE_SUP, edge, Cam.Shape.B * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180.0), -Cam.Shape.B / 2, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                        un_point(Niveau.AILE_INF, edge, 0, Cam.Shape.B / 2, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                        un_point(Niveau.AILE_INF, (3 - edge), Cam.Shape.B * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180.0), -Cam.Shape.B / 2, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                        // Shift of the notch depth caused by the slant across the flange. For
                        // example, B = 100, A = 6 and alpha = 10° give 47·0.1763 ≈ 8.29. The other
                        // branch uses (B + A)/2 and gives ≈ 9.34.
                        a1 = (Cam.Shape.B - Cam.Shape.A) / 2 * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180.0);
                    }
                    else
                    {
                        un_point(Niveau.AILE_SUP, (3 - edge), Cam.Shape.B * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180.0), Cam.Shape.B / 2, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                        un_point(Niveau.AILE_SUP, edge, 0, -Cam.Shape.B / 2, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                        un_point(Niveau.AILE_INF, edge, Cam.Shape.B * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180.0), Cam.Shape.B / 2, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                        un_point(Niveau.AILE_INF, (3 - edge), 0, -Cam.Shape.B / 2, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                        a1 = (Cam.Shape.B + Cam.Shape.A) / 2 * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180.0);
                    }

                    // ad and aa are passed with the arc point. An edge outside 0–3 leaves them at
                    // their previous values. A zero r takes the else branch.
                    if (macro.r > 0)
                    {
                        switch (edge)
                        {
                            case 0:
                            case 3:
                                ad = 180;
                                aa = 90;
                                break;
                            case 1:
                            case 2:
                                ad = 90;
                                aa = 360;
                                break;
                        }
                    }
                    else
                    {
                        switch (edge)
                        {
                            case 0:
                            case 3:
                                ad = 270;
                                aa = 0;
                                break;
                            case 1:
                            case 2:
                                ad = 180;
                                aa = 270;
                                break;
                        }
                    }

                    // Outline on level niv starts at height H on the opposite edge. It then runs
                    // down to 0 and back up on edge, at x = macro.a − a1.
                    un_point((Niveau)niv, 3 - edge, 0, Cam.Shape.H, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    // Chamfer code 1 puts alpha in the first angle slot and code 2 in the second.
                    // Code 0 passes neither.
                    un_point((Niveau)niv, edge, macro.a - a1, 0, 0, 0, 0, (ContourChamfer)chamfer, chamfer == 1 ? macro.alpha : 0, chamfer == 2 ? macro.alpha : 0, 0, 0);
                    // Stops |r| short of H − b to leave room for the rounded corner. For example,
                    // H = 200, b = 30, r = −10, a = 50 and a1 = 8.29 give (41.71, 160).
                    un_point((Niveau)niv, edge, macro.a - a1, Cam.Shape.H - macro.b - Math.Abs(macro.r), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    // A negative r moves the arc point inward by |r| on x. A positive r puts it at
                    // the corner (a − a1, H − b). Both carry radius |r|.
                    if (macro.r < 0)
                    {
                        un_point((Niveau)niv, edge, macro.a - a1 - Math.Abs(macro.r), Cam.Shape.H - macro.b - Math.Abs(macro.r), Math.Abs(macro.r), ad, aa, ContourChamfer.None, 0, 0, 0, 0);
                    }
                    else
                    {
                        un_point((Niveau)niv, edge, macro.a - a1, Cam.Shape.H - macro.b, Math.Abs(macro.r), ad, aa, ContourChamfer.None, 0, 0, 0, 0);
                    }

                    // Arc end, |r| before a − a1 along the H − b line. In the example above this
                    // is (31.71, 170).
                    un_point((Niveau)niv, edge, macro.a - a1 - Math.Abs(macro.r), Cam.Shape.H - macro.b, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    // Extra point at x = macro.d only when both d and c are positive.
                    if (macro.d > 0 && macro.c > 0)
                    {
                        un_point((Niveau)niv, edge, macro.d, Cam.Shape.H - macro.b, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    }

                    // Closes on x = 0, c above the H − b line, with the same chamfer as the first
                    // edge point.
                    un_point((Niveau)niv, edge, 0, Cam.Shape.H - macro.b + macro.c, 0, 0, 0, (ContourChamfer)chamfer, chamfer == 1 ? macro.alpha : 0, chamfer == 2 ? macro.alpha : 0, 0, 0);
                    break;
                default:
                    // c1 and the two angle slots are chosen once and reused at the start and end
                    // of the niv outline.
                    ContourChamfer c1 = ContourChamfer.None;
                    double alpha1 = 0;
                    double alpha2 = 0;
                    // Same slant test as type 0. This branch maps to Type2 with alpha in the
                    // second slot, and the other branch maps to Type1 with alpha in the first
                    // slot.
                    if ((macro.alpha >= 0) ^ (edge == 1))
                    {
                        un_point(Niveau.AILE_SUP, (3 - edge), 0, Cam.Shape.B / 2, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                        un_point(Niveau.AILE_SUP, edge, Cam.Shape.B * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180.0), -Cam.Shape.B / 2, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                        un_point(Niveau.AILE_INF, edge, 0, Cam.Shape.B / 2, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                        un_point(Niveau.AILE_INF, (3 - edge), Cam.Shape.B * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180.0), -Cam.Shape.B / 2, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                        c1 = ContourChamfer.Type2;
                        alpha2 = macro.alpha;
                    }
                    else
                    {
                        un_point(Niveau.AILE_SUP, (3 - edge), Cam.Shape.B * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180.0), Cam.Shape.B / 2, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                        un_point(Niveau.AILE_SUP, edge, 0, -Cam.Shape.B / 2, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                        un_point(Niveau.AILE_INF, edge, Cam.Shape.B * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180.0), Cam.Shape.B / 2, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                        un_point(Niveau.AILE_INF, (3 - edge), 0, -Cam.Shape.B / 2, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                        c1 = ContourChamfer.Type1;
                        alpha1 = macro.alpha;
                    }

                    // Same value for both slant sides, unlike type 0, which uses (B + A)/2 on its
                    // second side.
                    a1 = (Cam.Shape.B / 2 - Cam.Shape.A / 2) * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180.0);
                    un_point((Niveau)niv, edge, 0, 0, 0, 0, 0, c1, alpha1, alpha2, 0, 0);
                    // Profile rises from 0 to b − d on x = 0 before any step at c.
                    un_point((Niveau)niv, edge, 0, macro.b - macro.d, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    if (macro.c > 0)
                    {
                        un_point((Niveau)niv, edge, macro.c, macro.b, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    }

                    // With r = 0 a single sharp corner at (a − a1, b) is emitted.
                    if (Math.Abs(macro.r) > 0)
                    {
                        if (macro.r > 0)
                        {
                            // 3 − edge keeps the same grouping as edge here: 0/3 and 1/2. The
                            // angle pairs differ from type 0 because this outline runs from b
                            // upward instead of down from H.
                            switch (3 - edge)
                            {
                                case 0:
                                case 3:
                                    ad = 270;
                                    aa = 180;
                                    break;
                                case 1:
                                case 2:
                                    ad = 0;
                                    aa = 270;
                                    break;
                            }

                            un_point((Niveau)niv, edge, macro.a - a1 - Math.Abs(macro.r), macro.b, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                            // A positive r puts the arc point at the corner (a − a1, b). A
                            // negative r puts it at (a − a1 − |r|, b + |r|). Both arcs run from (a
                            // − a1 − |r|, b) to (a − a1, b + |r|).
                            un_point((Niveau)niv, edge, macro.a - a1, macro.b, Math.Abs(macro.r), ad, aa, ContourChamfer.None, 0, 0, 0, 0);
                            un_point((Niveau)niv, edge, macro.a - a1, macro.b + Math.Abs(macro.r), 0, 0, 0, c1, alpha1, alpha2, 0, 0);
                        }
                        else
                        {
                            switch (3 - edge)
                            {
                                case 0:
                                case 3:
                                    ad = 0;
                                    aa = 90;
                                    break;
                                case 1:
                                case 2:
                                    ad = 90;
                                    aa = 180;
                                    break;
                            }

                            un_point((Niveau)niv, edge, macro.a - a1 - Math.Abs(macro.r), macro.b, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                            un_point((Niveau)niv, edge, macro.a - a1 - Math.Abs(macro.r), macro.b + Math.Abs(macro.r), Math.Abs(macro.r), ad, aa, ContourChamfer.None, 0, 0, 0, 0);
                            un_point((Niveau)niv, edge, macro.a - a1, macro.b + Math.Abs(macro.r), 0, 0, 0, c1, alpha1, alpha2, 0, 0);
                        }
                    }
                    else
                    {
                        un_point((Niveau)niv, edge, macro.a - a1, macro.b, 0, 0, 0, c1, alpha1, alpha2, 0, 0);
                    }

                    // Ends at height H on the opposite edge, mirroring type 0's starting point.
                    un_point((Niveau)niv, (3 - edge), macro.a - a1, Cam.Shape.H, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    break;
            }
        }
    }
}
