/*
 * Builds cut contours on a profile as ordered vertex sequences. DrawGroup1SubType4 traces a notch
 * whose edges sit at Cam.Shape.H - macro.b ± macro.c/2, macro.a deep, with optional corner radius
 * macro.r. DrawGroup1SubType11 traces a contour running from y to y + sgn*Cam.Shape.H, with angled
 * ends and rounded inner corners. Each vertex goes out through un_point (addressed by edge) or
 * un_insert (addressed by EsbMax and a Niveau), in walking order, so reordering calls changes the
 * path. Arc vertices carry macro.r plus a start/end angle pair in the shared ad and aa members,
 * set just before each arc call.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam.Blocs;
using System;

namespace ValvoNia.Cad.Cam
{
    namespace VMacroC
    {
        partial class CMacro
        {
            /// <summary>
            /// Emits one of three vertex sequences, chosen first by categ and then by
            /// Cam.Shape.Category. In every variant the notch edges are at offsets H - b - c/2 and
            /// H - b + c/2 from y, scaled by sgn. Example: H=100, b=30, c=20 puts them at 60 and
            /// 80.
            /// </summary>
            internal void DrawGroup1SubType4(CCam Cam)
            {
                // Guards every later Cam.Shape access; a null Cam emits no vertices.
                if (Cam == null)
                    return;
                //Esb
                bool EsbMax = edge == 0 || edge == 3;
                #region categ==ML_ESP
                // The ML_ESP path uses un_point and edge directly, ignoring Profile_Category and
                // macro.d. It returns early, so none of the un_insert logic below runs for it.
                if (categ == "ML_ESP")
                {
                    // The path is 0 → lower edge → depth a → rounded corners → upper edge → back
                    // to 0. With y=0, sgn=1, H=100, b=30, c=20, a=15, r=5, the vertices are (0,0),
                    // (0,60), (15,60), arc (15,65), (20,65), (20,75), arc (15,75), (15,80) and
                    // (0,80).
                    un_point((Niveau)niv, edge, 0, y, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_point((Niveau)niv, edge, 0, y + sgn * (Cam.Shape.H - macro.b - macro.c / 2), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_point((Niveau)niv, edge, macro.a, y + sgn * (Cam.Shape.H - macro.b - macro.c / 2), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    // With r = 0 no arc vertex is emitted. The neighbouring points then coincide
                    // with plain corners, since a+r = a and ±r adds nothing.
                    if (macro.r != 0)
                    {
                        // Each edge gets a quarter-turn angle pair rotated by 90° per edge number.
                        // For any edge outside 0–3, ad and aa keep whatever values they already
                        // held.
                        switch (edge)
                        {
                            case 0:
                                ad = 0;
                                aa = 90;
                                break;
                            case 1:
                                ad = 90;
                                aa = 180;
                                break;
                            case 2:
                                ad = 180;
                                aa = 270;
                                break;
                            case 3:
                                ad = 270;
                                aa = 0;
                                break;
                        }
                        // This vertex lies exactly r from both neighbouring points, (a, lower) and
                        // (a+r, lower+r). The radius and angle pair describe the quarter arc
                        // joining them.
                        un_point((Niveau)niv, edge, macro.a, y + sgn * (Cam.Shape.H - macro.b - macro.c / 2 + macro.r), macro.r, ad, aa, ContourChamfer.None, 0, 0, 0, 0);
                    }
                    un_point((Niveau)niv, edge, macro.a + macro.r, y + sgn * (Cam.Shape.H - macro.b - macro.c / 2 + macro.r), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_point((Niveau)niv, edge, macro.a + macro.r, y + sgn * (Cam.Shape.H - macro.b + macro.c / 2 - macro.r), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    // The second corner uses the pair one quarter-turn back from the first
                    // corner's pair for the same edge. For edge 0, the first corner is 0–90 and
                    // this one is 270–0.
                    if (macro.r != 0)
                    {
                        switch (edge)
                        {
                            case 0:
                                ad = 270;
                                aa = 0;
                                break;
                            case 1:
                                ad = 180;
                                aa = 270;
                                break;
                            case 2:
                                ad = 90;
                                aa = 180;
                                break;
                            case 3:
                                ad = 0;
                                aa = 90;
                                break;
                        }
                        un_point((Niveau)niv, edge, macro.a, y + sgn * (Cam.Shape.H - macro.b + macro.c / 2 - macro.r), macro.r, ad, aa, ContourChamfer.None, 0, 0, 0, 0);
                    }
                    // Closing at u=0 on the upper notch edge ends the sequence where the next
                    // contour segment is expected to resume.
                    un_point((Niveau)niv, edge, macro.a, y + sgn * (Cam.Shape.H - macro.b + macro.c / 2), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_point((Niveau)niv, edge, 0, y + sgn * (Cam.Shape.H - macro.b + macro.c / 2), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    return;
                }
                #endregion

                // level replaces niv only in the P2/P8 branch below. The AME/AME_ARRIERE branch
                // uses fixed levels, so the VDOOR override has no effect there.
                int level = niv;
                if (categ == "VDOOR" && macro.d == 1)
                    level = 3;
                double uStart = 0;
                double dir = 1;
                // Edges 1 and 2 draw toward negative u, so every depth offset below is multiplied
                // by dir. In the ML_ESP path, un_point receives edge itself instead.
                if (edge == 1 || edge == 2)
                    dir = -1;

                // For categories other than P2 and P8, macro.d selects which sides are cut: 0
                // gives the front (AME) only, 1 the back (AME_ARRIERE) only, and 2 both. Any other
                // value emits nothing.
                if (Cam.Shape.Category != Profile_Category.P2 && Cam.Shape.Category != Profile_Category.P8)
                {
                    if (macro.d == 0 || macro.d == 2)
                    {
                        // The front sequence walks from the lower notch edge to the upper one, the
                        // opposite order to the P2/P8 branch.
                        un_insert(Niveau.AME, EsbMax, 0, y + sgn * (Cam.Shape.H - macro.b - macro.c / 2), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                        if (macro.r != 0)
                        {
                            // String.Contains does a substring test. The VENT branch is therefore
                            // taken for any category whose enum name appears inside "VENT", not
                            // only for an exact match.
                            string categoryList = "VENT";
                            if (EsbMax)
                            {
                                // The angle pair depends on two things: whether the edge is
                                // EsbMax, and whether the category matched "VENT". That gives four
                                // quarter-arc choices for the first corner.
                                if (categoryList.Contains(Cam.Shape.Category.ToString()))
                                {
                                    ad = 270;
                                    aa = 360;
                                }
                                else
                                {
                                    ad = 0;
                                    aa = 90;
                                }
                            }
                            else
                            {
                                if (categoryList.Contains(Cam.Shape.Category.ToString()))
                                {
                                    ad = 180;
                                    aa = 270;
                                }
                                else
                                {
                                    ad = 90;
                                    aa = 180;
                                }
                            }
                            un_insert(Niveau.AME, EsbMax, dir * macro.a, y + sgn * (Cam.Shape.H - macro.b - macro.c / 2), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                            // The arc vertex is offset r along the notch axis from the preceding
                            // point (dir*a, lower). The following point then steps r further in
                            // depth to dir*(a+r).
                            un_insert(Niveau.AME, EsbMax, dir * macro.a, y + sgn * (Cam.Shape.H - macro.b - macro.c / 2 + macro.r), macro.r, ad, aa, ContourChamfer.None, 0, 0, 0, 0);
                            un_insert(Niveau.AME, EsbMax, dir * (macro.a + macro.r), y + sgn * (Cam.Shape.H - macro.b - macro.c / 2 + macro.r), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                            // The second-corner pairs mirror the first: each EsbMax/VENT
                            // combination gets the pair used by the other category for the first
                            // corner.
                            if (EsbMax)
                            {
                                if (categoryList.Contains(Cam.Shape.Category.ToString()))
                                {
                                    ad = 0;
                                    aa = 90;
                                }
                                else
                                {
                                    ad = 270;
                                    aa = 360;
                                }
                            }
                            else
                            {
                                if (categoryList.Contains(Cam.Shape.Category.ToString()))
                                {
                                    ad = 90;
                                    aa = 180;
                                }
                                else
                                {
                                    ad = 180;
                                    aa = 270;
                                }
                            }
                            un_insert(Niveau.AME, EsbMax, dir * (macro.a + macro.r), y + sgn * (Cam.Shape.H - macro.b + macro.c / 2 - macro.r), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                            un_insert(Niveau.AME, EsbMax, dir * macro.a, y + sgn * (Cam.Shape.H - macro.b + macro.c / 2 - macro.r), macro.r, ad, aa, ContourChamfer.None, 0, 0, 0, 0);
                            un_insert(Niveau.AME, EsbMax, dir * macro.a, y + sgn * (Cam.Shape.H - macro.b + macro.c / 2), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                        }
                        else
                        {
                            // Without a radius, the notch bottom is a straight segment at depth
                            // dir*a between the two edge offsets.
                            un_insert(Niveau.AME, EsbMax, dir * macro.a, y + sgn * (Cam.Shape.H - macro.b - macro.c / 2), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                            un_insert(Niveau.AME, EsbMax, dir * macro.a, y + sgn * (Cam.Shape.H - macro.b + macro.c / 2), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                        }
                        un_insert(Niveau.AME, EsbMax, 0, y + sgn * (Cam.Shape.H - macro.b + macro.c / 2), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    }
                    // With macro.d == 2 this block runs after the front block, so the front
                    // contour is emitted completely before any back vertex.
                    if (macro.d == 1 || macro.d == 2)
                    {
                        // Back-side offsets are the front ones negated: -H + b ± c/2. This places
                        // the notch symmetrically on the opposite side of y.
                        un_insert(Niveau.AME_ARRIERE, EsbMax, 0, y + sgn * (-Cam.Shape.H + macro.b + macro.c / 2), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                        if (macro.r != 0)
                        {
                            // These pairs are given to un_insert negated and swapped (-aa, -ad).
                            // That is the reflection of the sweep ad→aa in the horizontal axis;
                            // for example, 270→0 becomes 0→-270.
                            if (EsbMax)
                            {
                                ad = 270;
                                aa = 0;
                            }
                            else
                            {
                                ad = 180;
                                aa = 270;
                            }
                            un_insert(Niveau.AME_ARRIERE, EsbMax, dir * macro.a, y + sgn * (-Cam.Shape.H + macro.b + macro.c / 2), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                            // The arc vertex sits r below the preceding point (dir*a, -H+b+c/2),
                            // consistent with the back contour walking toward more negative
                            // offsets.
                            un_insert(Niveau.AME_ARRIERE, EsbMax, dir * macro.a, y + sgn * (-Cam.Shape.H + macro.b + macro.c / 2 - macro.r), macro.r, -aa, -ad, ContourChamfer.None, 0, 0, 0, 0);
                            un_insert(Niveau.AME_ARRIERE, EsbMax, dir * (macro.a + macro.r), y + sgn * (-Cam.Shape.H + macro.b + macro.c / 2 - macro.r), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                            if (EsbMax)
                            {
                                ad = 0;
                                aa = 90;
                            }
                            else
                            {
                                ad = 90;
                                aa = 180;
                            }
                            // The second back corner sits r above the lower notch edge -H + b -
                            // c/2, which is the mirror image of the front's upper corner.
                            un_insert(Niveau.AME_ARRIERE, EsbMax, dir * (macro.a + macro.r), y + sgn * (-Cam.Shape.H + macro.b - macro.c / 2 + macro.r), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                            un_insert(Niveau.AME_ARRIERE, EsbMax, dir * macro.a, y + sgn * (-Cam.Shape.H + macro.b - macro.c / 2 + macro.r), macro.r, -aa, -ad, ContourChamfer.None, 0, 0, 0, 0);
                            un_insert(Niveau.AME_ARRIERE, EsbMax, dir * macro.a, y + sgn * (-Cam.Shape.H + macro.b - macro.c / 2), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                        }
                        else
                        {
                            un_insert(Niveau.AME_ARRIERE, EsbMax, dir * macro.a, y + sgn * (-Cam.Shape.H + macro.b + macro.c / 2), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                            un_insert(Niveau.AME_ARRIERE, EsbMax, dir * macro.a, y + sgn * (-Cam.Shape.H + macro.b - macro.c / 2), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                        }
                        // The back contour closes at u=0 on -H + b - c/2, the mirror of the front
                        // closing point.
                        un_insert(Niveau.AME_ARRIERE, EsbMax, 0, y + sgn * (-Cam.Shape.H + macro.b - macro.c / 2), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    }
                }
                else
                {
                    // P2/P8 profiles get a single contour at the chosen level. It walks from the
                    // upper notch edge down to the lower one, starting at uStart (always 0 here).
                    un_insert((Niveau)level, EsbMax, uStart, y + sgn * (Cam.Shape.H - macro.b + macro.c / 2), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_insert((Niveau)level, EsbMax, uStart + dir * macro.a, y + sgn * (Cam.Shape.H - macro.b + macro.c / 2), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    // When 2r equals c within 0.001, the notch end is one semicircle instead of
                    // two quarter arcs. Example: c=20 and r=10 put a single arc vertex at offset H
                    // - b, the notch centre.
                    if (Math.Abs(2.0 * macro.r - macro.c) < 0.001)
                    {
                        if (macro.r != 0)
                        {
                            // The semicircle sweeps 270→90 for edges 0 and 3 and 90→270 for edges
                            // 1 and 2, covering 180° in each case.
                            switch (edge)
                            {
                                case 0:
                                case 3:
                                    ad = 270;
                                    aa = 90;
                                    break;
                                case 1:
                                case 2:
                                    ad = 90;
                                    aa = 270;
                                    break;
                            }
                            un_insert((Niveau)level, EsbMax, uStart + dir * macro.a, y + sgn * (Cam.Shape.H - macro.b - macro.c / 2 + macro.r), macro.r, ad, aa, ContourChamfer.None, 0, 0, 0, 0);
                        }
                    }
                    else if (macro.r != 0)
                    {
                        // When 2r differs from c, two quarter arcs at depth a+r join a straight
                        // segment between upper-r and lower+r. With r = 0, neither this block nor
                        // the semicircle runs, and the path goes straight from the upper to the
                        // lower edge.
                        if (macro.r != 0)
                        {
                            switch (edge)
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
                            un_insert((Niveau)level, EsbMax, uStart + dir * macro.a, y + sgn * (Cam.Shape.H - macro.b + macro.c / 2 - macro.r), macro.r, ad, aa, ContourChamfer.None, 0, 0, 0, 0);
                        }
                        // These two points bound the straight notch bottom between the corner
                        // arcs. If 2r exceeds c, the upper-r point lies below the lower+r point.
                        un_insert((Niveau)level, EsbMax, uStart + dir * (macro.a + macro.r), y + sgn * (Cam.Shape.H - macro.b + macro.c / 2 - macro.r), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                        un_insert((Niveau)level, EsbMax, uStart + dir * (macro.a + macro.r), y + sgn * (Cam.Shape.H - macro.b - macro.c / 2 + macro.r), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                        if (macro.r != 0)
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
                            un_insert((Niveau)level, EsbMax, uStart + dir * macro.a, y + sgn * (Cam.Shape.H - macro.b - macro.c / 2 + macro.r), macro.r, ad, aa, ContourChamfer.None, 0, 0, 0, 0);
                        }
                    }
                    // Both branches finish by returning to the lower notch edge at depth a and
                    // then to uStart.
                    un_insert((Niveau)level, EsbMax, uStart + dir * macro.a, y + sgn * (Cam.Shape.H - macro.b - macro.c / 2), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_insert((Niveau)level, EsbMax, uStart, y + sgn * (Cam.Shape.H - macro.b - macro.c / 2), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                }
            }

            /// <summary>
            /// Emits the contour along edge from y to y + sgn*H. Both ends use the same layout: a
            /// bevel over the flange thickness E, a rounded step to depth i+n, and a middle section
            /// at depth i or i+k. Afterwards, the start-end parameters (e, f, g, h) and finish-end
            /// parameters (a, b, c, d) are stored on face[1] and face[2].
            /// </summary>
            internal void DrawGroup1SubType11(CCam Cam)
            {
                if (Cam == null)
                    return;
                int chamfer = 0;
                bool EsbMax = edge == 0 || edge == 3;

                // Angles are given in degrees and converted for Math.Tan. Example: E=10, h=2, g=3,
                // e=45° gives a u of (10-2-3)*tan(45°) = 5.
                un_point((Niveau)niv, edge, (Cam.Shape.E - macro.h - macro.g) * Math.Tan(macro.e * Math.PI / 180), y, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                // The vertical points at u=0 are skipped when their length is zero, which avoids
                // emitting duplicate vertices.
                if (macro.g != 0)
                    un_point((Niveau)niv, edge, 0, y + sgn * (Cam.Shape.E - macro.h - macro.g), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                if (macro.h != 0)
                    un_point((Niveau)niv, edge, 0, y + sgn * (Cam.Shape.E - macro.h), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                un_point((Niveau)niv, edge, macro.h * Math.Tan(macro.f * Math.PI / 180), y + sgn * Cam.Shape.E, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);

                // The first inner corner sweeps 270–0 on EsbMax edges and 180–270 otherwise. The
                // later corner at H - E uses the adjacent quarter, 0–90 or 90–180.
                if (EsbMax)
                {
                    ad = 270;
                    aa = 0;
                }
                else
                {
                    ad = 180;
                    aa = 270;
                }
                // The arc vertex (i+n, E) lies r from both (i+n+r, E) and (i+n, E+r). It rounds
                // the step from the flange line down to depth i+n.
                un_point((Niveau)niv, edge, macro.i + macro.n + macro.r, y + sgn * Cam.Shape.E, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                un_point((Niveau)niv, edge, macro.i + macro.n, y + sgn * Cam.Shape.E, macro.r, ad, aa, ContourChamfer.None, 0, 0, 0, 0);
                un_point((Niveau)niv, edge, macro.i + macro.n, y + sgn * (Cam.Shape.E + macro.r), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                // The chamfer code is computed once from beta, alpha, l and s against Cam.Shape.A.
                // It is attached only to the vertex that starts the middle section.
                chamfer = GetStandardChamferUsiFromValue(macro.beta, macro.alpha, macro.l, macro.s, Cam.Shape.A);

                // The middle section gets a tapered transition only when both j and k are
                // non-zero. The depth then moves from i+k to i over a length j at each end, and
                // the chamfer is placed on the vertex at depth i.
                if (macro.j != 0 && macro.k != 0)
                {
                    un_point((Niveau)niv, edge, macro.i + macro.k, y + sgn * (Cam.Shape.E + macro.r), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_point((Niveau)niv, edge, macro.i, y + sgn * (Cam.Shape.E + macro.r + macro.j), 0, 0, 0, (ContourChamfer)chamfer, macro.beta, macro.alpha, macro.s, macro.l);
                    un_point((Niveau)niv, edge, macro.i, y + sgn * (Cam.Shape.H - Cam.Shape.E - macro.r - macro.j), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_point((Niveau)niv, edge, macro.i + macro.k, y + sgn * (Cam.Shape.H - Cam.Shape.E - macro.r), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                }
                else
                {
                    // Without the taper, the middle section is a straight run at depth i+k. The
                    // chamfer then goes on its first vertex.
                    un_point((Niveau)niv, edge, macro.i + macro.k, y + sgn * (Cam.Shape.E + macro.r), 0, 0, 0, (ContourChamfer)chamfer, macro.beta, macro.alpha, macro.s, macro.l);
                    un_point((Niveau)niv, edge, macro.i + macro.k, y + sgn * (Cam.Shape.H - Cam.Shape.E - macro.r), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                }

                if (EsbMax)
                {
                    ad = 0;
                    aa = 90;
                }
                else
                {
                    ad = 90;
                    aa = 180;
                }
                // Distances here are measured from the far end, at H - E, mirroring the start-end
                // corner at E.
                un_point((Niveau)niv, edge, macro.i + macro.n, y + sgn * (Cam.Shape.H - Cam.Shape.E - macro.r), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                un_point((Niveau)niv, edge, macro.i + macro.n, y + sgn * (Cam.Shape.H - Cam.Shape.E), macro.r, ad, aa, ContourChamfer.None, 0, 0, 0, 0);
                un_point((Niveau)niv, edge, macro.i + macro.n + macro.r, y + sgn * (Cam.Shape.H - Cam.Shape.E), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                // The finish-end bevel mirrors the start-end one: b and d play the roles of f and
                // h, and the zero-length checks on d and c again skip duplicate points.
                un_point((Niveau)niv, edge, macro.d * Math.Tan(macro.b * Math.PI / 180), y + sgn * (Cam.Shape.H - Cam.Shape.E), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                if (macro.d != 0)
                    un_point((Niveau)niv, edge, 0, y + sgn * (Cam.Shape.H - Cam.Shape.E + macro.d), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                if (macro.c != 0)
                    un_point((Niveau)niv, edge, 0, y + sgn * (Cam.Shape.H - Cam.Shape.E + macro.d + macro.c), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                // 3 - edge maps 0↔3 and 1↔2, so the last point stays on an edge with the same
                // EsbMax value while being addressed from the opposite side.
                un_point((Niveau)niv, 3 - edge, (Cam.Shape.E - macro.d - macro.c) * Math.Tan(macro.a * Math.PI / 180), y + sgn * Cam.Shape.H, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);

                // EsbMax edges write the face start (Deb) fields and return, so the finish (Fin)
                // fields below are written only for edges 1 and 2. The chamfer lookups use
                // Cam.Shape.E, unlike the middle-section lookup, which uses Cam.Shape.A.
                if (EsbMax)
                {
                    face[1].usiDeb = GetStandardChamferUsiFromValue(macro.e, macro.f, macro.h, macro.g, Cam.Shape.E);
                    face[1].v0Deb = macro.e;
                    face[1].v1Deb = macro.f;
                    face[1].v2Deb = macro.g;
                    face[1].v3Deb = macro.h;
                    face[2].usiDeb = GetStandardChamferUsiFromValue(macro.a, macro.b, macro.d, macro.c, Cam.Shape.E);
                    face[2].v0Deb = macro.a;
                    face[2].v1Deb = macro.b;
                    face[2].v2Deb = macro.c;
                    face[2].v3Deb = macro.d;
                    return;
                }
                // This is the same mapping as the Deb block: face[1] takes e, f, g, h and face[2]
                // takes a, b, c, d, each with a chamfer code derived from those values.
                face[1].usiFin = GetStandardChamferUsiFromValue(macro.e, macro.f, macro.h, macro.g, Cam.Shape.E);
                face[1].v0Fin = macro.e;
                face[1].v1Fin = macro.f;
                face[1].v2Fin = macro.g;
                face[1].v3Fin = macro.h;
                face[2].usiFin = GetStandardChamferUsiFromValue(macro.a, macro.b, macro.d, macro.c, Cam.Shape.E);
                face[2].v0Fin = macro.a;
                face[2].v1Fin = macro.b;
                face[2].v2Fin = macro.c;
                face[2].v3Fin = macro.d;
            }
        }
    }
}
