/*
 * Draws flange profiles as separate closed regions, one on each side of the x axis for both the
 * bottom and the top flange. Each profile is bounded by a straight edge, a corner rounded with
 * radius R and an edge inclined by ALFA that reaches the flange half-width. The value of G then
 * adds more regions: near 1 or 3 a grooved profile and a stepped profile on the bottom flange, and
 * near 2 or 3 their mirror images on the top flange. Corners come from
 * MacroRegion.GetArcFromLines, and each region is drawn as a loop of lines and arcs that ends
 * where it began before it is appended to regions.
 */
using System;

using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Macro;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Cam3D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F91")]
    sealed internal class G1F91 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            // ALFA is converted from degrees here, and every tangent below uses the radian value,
            // so an inclined edge that rises by h shifts sideways by h·tan(ALFA).
            double ALFArad = Utility.DegreesToRadians(ALFA);

            Point2D w0, w1, w2, w3, w4, p0, p1, p2, p3, p4, p5, p6, p7, p9, p10, p11, p12, p13;
            Arc2D arc_0;

            // DU holds the y offset of the corner for the region being drawn; it starts at D and
            // is reassigned before region 4.
            double DU = D;

            //-----------------
            // 2 Region
            MacroRegion region_2 = new MacroRegion(PartPlane.BottomFlange, OriginType.Default);
            // The fillet sits at the corner (A, B), between the edge along y = B and an edge
            // leaning right by ALFA up to y = BottomFlangeWidth/2. With BottomFlangeWidth 200, B
            // 30, A 50 and ALFA 10°, that far end lands at x ≈ 50 + 70·0.176 ≈ 62.3. The drawing
            // below treats StartPoint as the arc end toward the first point and EndPoint as the
            // end toward the third.
            arc_0 = MacroRegion.GetArcFromLines(0, B, A, B, A + (BottomFlangeWidth / 2 - B) * Math.Tan(ALFArad), BottomFlangeWidth / 2, R);
            region_2.DrawLine(0, BottomFlangeWidth / 2, 0, B);
            region_2.DrawLine(0, B, arc_0.StartPoint.X, arc_0.StartPoint.Y);
            region_2.DrawArc(arc_0.StartPoint, arc_0.EndPoint, R, false);
            region_2.DrawLine(arc_0.EndPoint.X, arc_0.EndPoint.Y, A + (BottomFlangeWidth / 2 - B) * Math.Tan(ALFArad), BottomFlangeWidth / 2);
            region_2.DrawLine(A + (BottomFlangeWidth / 2 - B) * Math.Tan(ALFArad), BottomFlangeWidth / 2, 0, BottomFlangeWidth / 2);
            regions.Add(region_2);
            // With D 20, H 5 and G equal to 1, region 3's corner moves from y = -20 to y = -25,
            // the same height as the step at -D - H in the extra bottom region drawn later.
            if (Math.Abs(G - 1) < 0.0001 || Math.Abs(G - 3) < 0.0001) DU += H;    // Bisogna tener in conto dell'arco aggiuntivo

            //-----------------
            // 3 Region
            arc_0 = MacroRegion.GetArcFromLines(C + (BottomFlangeWidth / 2 - DU) * Math.Tan(ALFArad), -BottomFlangeWidth / 2, C, -DU, 0, -DU, R);
            // Region 3 mirrors region 2 below the x axis with its corner at (C, -DU). Because the
            // arc is computed from the inclined end toward (0, -DU), the path from (0, -DU) enters
            // it at EndPoint and leaves from StartPoint.
            MacroRegion region_3 = new MacroRegion(PartPlane.BottomFlange, OriginType.Default);
            region_3.DrawLine(0, -BottomFlangeWidth / 2, 0, -DU);
            region_3.DrawLine(0, -DU, arc_0.EndPoint.X, arc_0.EndPoint.Y);
            region_3.DrawArc(arc_0.StartPoint, arc_0.EndPoint, R, false);
            region_3.DrawLine(arc_0.StartPoint.X, arc_0.StartPoint.Y, C + (BottomFlangeWidth / 2 - DU) * Math.Tan(ALFArad), -BottomFlangeWidth / 2);
            region_3.DrawLine(C + (BottomFlangeWidth / 2 - DU) * Math.Tan(ALFArad), -BottomFlangeWidth / 2, 0, -BottomFlangeWidth / 2);
            regions.Add(region_3);
            // DU is reset to F for the top flange; here the H increment depends on G being near 2
            // or 3 rather than 1 or 3.
            DU = F;
            if (Math.Abs(G - 2) < 0.0001 || Math.Abs(G - 3) < 0.0001) DU += H;  // Bisogna tener in conto dell'arco aggiuntivo

            //-----------------
            // 4 Region
            arc_0 = MacroRegion.GetArcFromLines(0, DU, E, DU, E + (TopFlangeWidth / 2 - DU) * Math.Tan(ALFArad), TopFlangeWidth / 2, R);
            // Region 4 has the same layout as region 2 but lies on the top flange, with its corner
            // at (E, DU).
            MacroRegion region_4 = new MacroRegion(PartPlane.TopFlange, OriginType.Default);
            region_4.DrawLine(0, TopFlangeWidth / 2, 0, DU);
            region_4.DrawLine(0, DU, arc_0.StartPoint.X, arc_0.StartPoint.Y);
            region_4.DrawArc(arc_0.StartPoint, arc_0.EndPoint, R, false);
            region_4.DrawLine(arc_0.EndPoint.X, arc_0.EndPoint.Y, E + (TopFlangeWidth / 2 - DU) * Math.Tan(ALFArad), TopFlangeWidth / 2);
            region_4.DrawLine(E + (TopFlangeWidth / 2 - DU) * Math.Tan(ALFArad), TopFlangeWidth / 2, 0, TopFlangeWidth / 2);
            regions.Add(region_4);

            //-----------------
            // 5 Region
            arc_0 = MacroRegion.GetArcFromLines(P + (TopFlangeWidth / 2 - Q) * Math.Tan(ALFArad), -TopFlangeWidth / 2, P, -Q, 0, -Q, R);
            // Region 5 mirrors region 3 on the top flange with its corner at (P, -Q); Q is used
            // directly, so no G-dependent H offset applies on this side.
            MacroRegion region_5 = new MacroRegion(PartPlane.TopFlange, OriginType.Default);
            region_5.DrawLine(0, -TopFlangeWidth / 2, 0, -Q);
            region_5.DrawLine(0, -Q, arc_0.EndPoint.X, arc_0.EndPoint.Y);
            region_5.DrawArc(arc_0.StartPoint, arc_0.EndPoint, R, false);
            region_5.DrawLine(arc_0.StartPoint.X, arc_0.StartPoint.Y, P + (TopFlangeWidth / 2 - Q) * Math.Tan(ALFArad), -TopFlangeWidth / 2);
            region_5.DrawLine(P + (TopFlangeWidth / 2 - Q) * Math.Tan(ALFArad), -TopFlangeWidth / 2, 0, -TopFlangeWidth / 2);
            regions.Add(region_5);

            // When G is zero or below, or when it is near none of 1, 2 and 3 (for example 1.5),
            // only regions 2 to 5 are produced.
            if (G > 0)
            {
                // Here G counts as 1, 2 or 3 within 0.01, a wider tolerance than the 0.0001 used
                // when DU was adjusted.
                if (Math.Abs(G - 1) < 0.01 || Math.Abs(G - 3) < 0.01)
                {
                    //-----------------
                    // 6 Region
                    Arc2D arc_0_, arc_1_, arc_2_, arc_3_;

                    // The profile runs along y = B from x = 0 and dips by N between x = M and the
                    // end of the groove, with walls leaning by ALFA. It then returns to y = B and
                    // stops at x = A - R before closing up to the half-width. With M 10, N 5, K 20
                    // and ALFA 10°, p3, p4 and p5 fall at x ≈ 10.9, 30.9 and 31.8.
                    p0 = new Point2D(0, BottomFlangeWidth / 2);
                    p1 = new Point2D(0, B);
                    p2 = new Point2D(M, B);
                    p3 = new Point2D(M + N * Math.Tan(ALFArad), B - N);
                    p4 = new Point2D(M + N * Math.Tan(ALFArad) + K, B - N);
                    p5 = new Point2D(M + N * Math.Tan(ALFArad) + K + N * Math.Tan(ALFArad), B);
                    p6 = new Point2D(A - R, B);
                    p7 = new Point2D(A - R, BottomFlangeWidth / 2);

                    // All four fillets are computed up front, even when the branches below keep
                    // some corners sharp: radius L at the groove mouth corners p2 and p5, and
                    // radius S at the groove floor corners p3 and p4.
                    arc_0_ = MacroRegion.GetArcFromLines(p3, p2, p1, L);
                    arc_1_ = MacroRegion.GetArcFromLines(p2, p3, p4, S);
                    arc_2_ = MacroRegion.GetArcFromLines(p3, p4, p5, S);
                    arc_3_ = MacroRegion.GetArcFromLines(p6, p5, p4, L);

                    MacroRegion region_6 = new MacroRegion(PartPlane.BottomFlange, OriginType.Default);
                    region_6.DrawLine(p0, p1, 0, 0, 0, 0);
                    // L and S near zero each choose sharp corners on their own, which gives four
                    // path variants; every variant starts at p1 and reaches p6, so the closing
                    // edges after the branch are shared.
                    if (Math.Abs(L) < 0.0001)
                    {
                        region_6.DrawLine(p1, p2, 0, 0, 0, 0);
                        if (Math.Abs(S) < 0.0001) // se spessore è nullo segli direttamente
                        {
                            region_6.DrawLine(p2, p3, 0, 0, 0, 0);
                            region_6.DrawLine(p3, p4, 0, 0, 0, 0);
                            region_6.DrawLine(p4, p5, 0, 0, 0, 0);
                        }
                        else
                        {
                            // in caso contrario usa gli archi di transizione
                            region_6.DrawLine(p2, arc_1_.StartPoint, 0, 0, 0, 0);
                            region_6.DrawArc(arc_1_.StartPoint, arc_1_.EndPoint, S, false);
                            region_6.DrawLine(arc_1_.EndPoint, arc_2_.StartPoint, 0, 0, 0, 0);
                            region_6.DrawArc(arc_2_.StartPoint, arc_2_.EndPoint, S, false);
                            region_6.DrawLine(arc_2_.EndPoint, p5, 0, 0, 0, 0);
                        }
                        region_6.DrawLine(p5, p6, 0, 0, 0, 0);
                    }
                    else
                    {
                        // arc_0_ was built from p3 toward p1, so the path coming from p1 enters it
                        // at EndPoint and carries on from StartPoint toward the groove.
                        region_6.DrawLine(p1, arc_0_.EndPoint, 0, 0, 0, 0);
                        region_6.DrawArc(arc_0_.StartPoint, arc_0_.EndPoint, L, false);

                        if (Math.Abs(S) < 0.0001) // se spessore è nullo segli direttamente
                        {
                            region_6.DrawLine(arc_0_.StartPoint, p3, 0, 0, 0, 0);
                            region_6.DrawLine(p3, p4, 0, 0, 0, 0);
                            region_6.DrawLine(p4, arc_3_.EndPoint, 0, 0, 0, 0);
                            region_6.DrawArc(arc_3_.StartPoint, arc_3_.EndPoint, L, false);
                            region_6.DrawLine(arc_3_.StartPoint, p6, 0, 0, 0, 0);
                        }
                        else
                        {
                            // in caso contrario usa gli archi di transizione
                            region_6.DrawLine(arc_0_.StartPoint, arc_1_.StartPoint, 0, 0, 0, 0);
                            region_6.DrawArc(arc_1_.StartPoint, arc_1_.EndPoint, S, false);
                            region_6.DrawLine(arc_1_.EndPoint, arc_2_.StartPoint, 0, 0, 0, 0);
                            region_6.DrawArc(arc_2_.StartPoint, arc_2_.EndPoint, S, false);
                            region_6.DrawLine(arc_2_.EndPoint, arc_3_.EndPoint, 0, 0, 0, 0);
                            region_6.DrawArc(arc_3_.StartPoint, arc_3_.EndPoint, L, false);
                            region_6.DrawLine(arc_3_.StartPoint, p6, 0, 0, 0, 0);
                        }
                    }
                    region_6.DrawLine(p6, p7, 0, 0, 0, 0);
                    region_6.DrawLine(p7, p0, 0, 0, 0, 0);
                    regions.Add(region_6);

                    //-----------------
                    // 7_2 Region
                    p3 = new Point2D(BETA, -BottomFlangeWidth / 2);
                    // p3 to p7 are reassigned to new points for a second region, which leaves the
                    // points already passed to region_6 as they were. This region rises from y =
                    // -D - H at x = BETA to y = -D over a run of J, follows y = -D to x = C, then
                    // takes the inclined edge down to -BottomFlangeWidth/2 and closes back to x =
                    // BETA.
                    p4 = new Point2D(BETA, -D - H);
                    p5 = new Point2D(BETA + J, -D);
                    p6 = new Point2D(C, -D);
                    p7 = new Point2D(C + (BottomFlangeWidth / 2 - D) * Math.Tan(ALFArad), -BottomFlangeWidth / 2);
                    arc_0 = MacroRegion.GetArcFromLines(p7, p6, p5, R);
                    MacroRegion region_8 = new MacroRegion(PartPlane.BottomFlange, OriginType.Default);
                    region_8.DrawLine(p3, p4, 0, 0, 0, 0);
                    region_8.DrawLine(p4, p5, 0, 0, 0, 0);
                    // The corner at p6 is rounded with radius R whenever S is not near zero, and
                    // it is left sharp otherwise.
                    if (Math.Abs(S) < 0.0001)
                    {
                        region_8.DrawLine(p5, p6, 0, 0, 0, 0);
                        region_8.DrawLine(p6, p7, 0, 0, 0, 0);
                    }
                    else
                    {
                        region_8.DrawLine(p5, arc_0.EndPoint, 0, 0, 0, 0);
                        region_8.DrawArc(arc_0.StartPoint, arc_0.EndPoint, R, false);
                        region_8.DrawLine(arc_0.StartPoint, p7, 0, 0, 0, 0);
                    }
                    region_8.DrawLine(p7, p3, 0, 0, 0, 0);
                    regions.Add(region_8);
                }

                //-----------------
                //9_2 Region
                if (Math.Abs(G - 2) < 0.01 || Math.Abs(G - 3) < 0.01)
                {
                    // Region 9 mirrors region 6 onto the negative side of the top flange: y = -Q
                    // takes the place of y = B, the groove rises by N toward -Q + N, and the
                    // profile stops at x = P - R.
                    w0 = new Point2D(0, -TopFlangeWidth / 2);
                    w1 = new Point2D(0, -Q);
                    w2 = new Point2D(M, -Q);
                    w3 = new Point2D(M + N * Math.Tan(ALFArad), -Q + N);
                    w4 = new Point2D(M + N * Math.Tan(ALFArad) + K, -Q + N);
                    var w5 = new Point2D(M + N * Math.Tan(ALFArad) + K + N * Math.Tan(ALFArad), -Q);
                    var w6 = new Point2D(P - R, -Q);
                    var w7 = new Point2D(P - R, -TopFlangeWidth / 2);

                    arc_0 = MacroRegion.GetArcFromLines(w1, w2, w3, L);
                    // The floor fillets are built with the later point first, so the path below
                    // enters arc_1 and arc_2 at EndPoint and leaves at StartPoint, while it enters
                    // arc_0 and arc_3 at StartPoint.
                    var arc_1 = MacroRegion.GetArcFromLines(w4, w3, w2, S);
                    var arc_2 = MacroRegion.GetArcFromLines(w5, w4, w3, S);
                    var arc_3 = MacroRegion.GetArcFromLines(w4, w5, w6, L);

                    MacroRegion region_9 = new MacroRegion(PartPlane.TopFlange, OriginType.Default);
                    region_9.DrawLine(w0, w1, 0, 0, 0, 0);

                    // The same four sharp-or-rounded combinations as in region 6 apply here, and
                    // each of them runs from w1 to w6 before the shared closing edges.
                    if (Math.Abs(L) < 0.0001)
                    {
                        region_9.DrawLine(w1, w2, 0, 0, 0, 0);
                        if (Math.Abs(S) < 0.0001) // se spessore è nullo segli direttamente
                        {
                            region_9.DrawLine(w2, w3, 0, 0, 0, 0);
                            region_9.DrawLine(w3, w4, 0, 0, 0, 0);
                            region_9.DrawLine(w4, w5, 0, 0, 0, 0);
                            region_9.DrawLine(w5, w6, 0, 0, 0, 0);
                        }
                        else
                        {
                            region_9.DrawLine(w2, arc_1.EndPoint, 0, 0, 0, 0);
                            region_9.DrawArc(arc_1.StartPoint, arc_1.EndPoint, S, false);
                            region_9.DrawLine(arc_1.StartPoint, arc_2.EndPoint, 0, 0, 0, 0);
                            region_9.DrawArc(arc_2.StartPoint, arc_2.EndPoint, S, false);
                            region_9.DrawLine(arc_2.StartPoint, w5, 0, 0, 0, 0);
                            region_9.DrawLine(w5, w6, 0, 0, 0, 0);
                        }
                    }
                    else
                    {
                        region_9.DrawLine(w1, arc_0.StartPoint, 0, 0, 0, 0);
                        region_9.DrawArc(arc_0.StartPoint, arc_0.EndPoint, L, false);

                        if (Math.Abs(S) < 0.0001) // se spessore è nullo segli direttamente
                        {
                            region_9.DrawLine(arc_0.EndPoint, w3, 0, 0, 0, 0);
                            region_9.DrawLine(w3, w4, 0, 0, 0, 0);
                            region_9.DrawLine(w4, arc_3.StartPoint, 0, 0, 0, 0);
                            region_9.DrawArc(arc_3.StartPoint, arc_3.EndPoint, L, false);
                            region_9.DrawLine(arc_3.EndPoint, w6, 0, 0, 0, 0);
                        }
                        else
                        {
                            region_9.DrawLine(arc_0.EndPoint, arc_1.EndPoint, 0, 0, 0, 0);
                            region_9.DrawArc(arc_1.StartPoint, arc_1.EndPoint, S, false);
                            region_9.DrawLine(arc_1.StartPoint, arc_2.EndPoint, 0, 0, 0, 0);
                            region_9.DrawArc(arc_2.StartPoint, arc_2.EndPoint, S, false);
                            region_9.DrawLine(arc_2.StartPoint, arc_3.StartPoint, 0, 0, 0, 0);
                            region_9.DrawArc(arc_3.StartPoint, arc_3.EndPoint, L, false);
                            region_9.DrawLine(arc_3.EndPoint, w6, 0, 0, 0, 0);
                        }
                    }

                    region_9.DrawLine(w6, w7, 0, 0, 0, 0);
                    region_9.DrawLine(w7, w0, 0, 0, 0, 0);
                    regions.Add(region_9);


                    //-----------------
                    //8_2 Region
                    p9 = new Point2D(BETA, TopFlangeWidth / 2);
                    // Region 10 mirrors region 8 on the top flange: it drops from y = F + H at x =
                    // BETA to y = F over J, runs along y = F to the corner at (E, F), then follows
                    // the inclined edge up to the half-width. The height of p10 equals region 4's
                    // corner height when G is near 2 or 3.
                    p10 = new Point2D(BETA, F + H);
                    p11 = new Point2D(BETA + J, F);
                    p12 = new Point2D(E, F);
                    p13 = new Point2D(E + (TopFlangeWidth / 2 - F) * Math.Tan(ALFArad), TopFlangeWidth / 2);
                    // This arc is built from p11 through the corner p12 toward p13, so the path
                    // enters it at StartPoint, unlike region 8, whose arc was built starting from
                    // the inclined end.
                    arc_0 = MacroRegion.GetArcFromLines(p11, p12, p13, R);

                    MacroRegion region_10 = new MacroRegion(PartPlane.TopFlange, OriginType.Default);
                    region_10.DrawLine(p9, p10, 0, 0, 0, 0);
                    region_10.DrawLine(p10, p11, 0, 0, 0, 0);
                    if (Math.Abs(S) < 0.0001)
                    {
                        region_10.DrawLine(p11, p12, 0, 0, 0, 0);
                        region_10.DrawLine(p12, p13, 0, 0, 0, 0);
                    }
                    else
                    {
                        region_10.DrawLine(p11, arc_0.StartPoint, 0, 0, 0, 0);
                        region_10.DrawArc(arc_0.StartPoint, arc_0.EndPoint, R, false);
                        region_10.DrawLine(arc_0.EndPoint, p13, 0, 0, 0, 0);
                    }
                    region_10.DrawLine(p13, p9, 0, 0, 0, 0);
                    regions.Add(region_10);
                }
            }
        }
    }
}
