/*
 * Builds the 2D cut outlines for one macro on a beam part. It computes corner points from the
 * profile dimensions and the macro's angle parameters, draws lines and arcs into MacroRegion
 * objects bound to part planes, and appends them to the inherited regions collection. Draw2D takes
 * one of two paths. I-section profiles get seven regions whose shape depends on the sign of ALFA
 * and on whether the macro is in the final position. Every other profile gets ten regions, some of
 * which change with the initial position. Angles are in degrees and are converted to radians
 * before each Math.Tan, Math.Sin or Math.Cos call.
 */
using System;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Cam3D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    /// <summary>
    /// Declares no fields: every dimension, angle parameter, macro and regions reference it uses is
    /// inherited from MacroManagerBase.
    /// </summary>
    [MacroModeler(RobotName = "G1F53")]
    sealed class G1F53 : MacroManagerBase
    {
        /// <summary>
        /// Appends regions on every call and does not clear the collection itself.
        /// </summary>
        protected override void Draw2D()
        {
            // Read once here; it selects the mirrored I-section branch and, inside that branch,
            // the direction of the flange cut lines.
            bool IsMacroFinal = false;
            if (macro.GetPosition() == PartMacroPosition.Final)
            {
                IsMacroFinal = true;
            }

            // I-sections take this path and return at its end, so the block after it serves every
            // other profile type.
            if (macro.Part.GetProfile().Type == SectionType.I)
            {

                #region setting up regions
                // All seven regions are created before any branch, so all of them are added at the
                // end even when nothing is drawn into them; RightTopCut and RightBottomCut stay
                // empty on the ALFA > 0 path.
                MacroRegion FrontWeb = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                MacroRegion BackWeb = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                MacroRegion BottomCutWeb = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                MacroRegion LeftBottomCut = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, BackWeb);
                MacroRegion LeftTopCut = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, BottomCutWeb);
                MacroRegion RightTopCut = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);
                MacroRegion RightBottomCut = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, RightTopCut);
                #endregion
                // Neither branch runs when ALFA is exactly zero and the macro is not final, which
                // leaves all seven regions empty. Example for this branch: BottomFlangeWidth 200,
                // BETA 45, Height 300, BottomFlangeThickness 20, ALFA 45 and R 0 give
                // W/2·tan(BETA) = 100 and (Height−2·BFT)·tan(ALFA) = 260, so b.X = c.X = 360 and
                // d.X = e.X = 100.
                if (ALFA > 0 && !IsMacroFinal)
                {
                    Point2D a = new Point2D(0, BottomFlangeThickness);
                    // b and c are the endpoints of the lower arc, and c is offset from b by R
                    // along the slant, so with R = 0 the two points coincide.
                    Point2D b = new Point2D(R + BottomFlangeWidth / 2 * Math.Tan(BETA * Math.PI / 180) + (Height - 2 * BottomFlangeThickness) * Math.Tan(ALFA * Math.PI / 180), BottomFlangeThickness);
                    Point2D c = new Point2D(BottomFlangeWidth / 2 * Math.Tan(BETA * Math.PI / 180) + (Height - 2 * BottomFlangeThickness) * Math.Tan(ALFA * Math.PI / 180) - R * Math.Sin(ALFA * Math.PI / 180), BottomFlangeThickness + R * Math.Cos(ALFA * Math.PI / 180));
                    Point2D d = new Point2D(BottomFlangeWidth / 2 * Math.Tan(BETA * Math.PI / 180) + R * Math.Sin(ALFA * Math.PI / 180), Height - TopFlangeThickness - R * Math.Cos(ALFA * Math.PI / 180));
                    Point2D e = new Point2D(BottomFlangeWidth / 2 * Math.Tan(BETA * Math.PI / 180) + R, Height - TopFlangeThickness);
                    Point2D f = new Point2D(0, Height - TopFlangeThickness);
                    Point2D g = new Point2D(0, 0);
                    // h, i and j take b.X plus another BottomFlangeWidth/2·tan(BETA) minus R, so
                    // in the example i.X = j.X = 460; h also adds (BFT−D)·tan(C) on the y = 0
                    // edge.
                    Point2D h = new Point2D(b.X + BottomFlangeWidth / 2 * Math.Tan(BETA * Math.PI / 180) + (BottomFlangeThickness - D) * Math.Tan(C * Math.PI / 180) - R, 0);
                    Point2D i = new Point2D(b.X + BottomFlangeWidth / 2 * Math.Tan(BETA * Math.PI / 180) - R, BottomFlangeThickness - D);
                    Point2D j = new Point2D(b.X + BottomFlangeWidth / 2 * Math.Tan(BETA * Math.PI / 180) - R, BottomFlangeThickness);
                    Point2D k = new Point2D(0, BottomFlangeThickness);
                    Point2D l = new Point2D(0, Height);
                    // m, n and o mirror h, i and j vertically but are offset from e.X instead of
                    // b.X, which gives n.X = o.X = 200 in the example.
                    Point2D m = new Point2D(e.X + BottomFlangeWidth / 2 * Math.Tan(BETA * Math.PI / 180) + (BottomFlangeThickness - D) * Math.Tan(C * Math.PI / 180) - R, Height);
                    Point2D n = new Point2D(e.X + BottomFlangeWidth / 2 * Math.Tan(BETA * Math.PI / 180) - R, Height - BottomFlangeThickness + D);
                    Point2D o = new Point2D(e.X + BottomFlangeWidth / 2 * Math.Tan(BETA * Math.PI / 180) - R, Height - BottomFlangeThickness);
                    Point2D p = new Point2D(0, Height - BottomFlangeThickness);
                    // FrontWeb
                    FrontWeb.DrawLine(a, b);
                    // The arcs are skipped when R is zero because b then equals c and d equals e,
                    // and the straight lines alone close the loop a-b-c-d-e-f.
                    if (R != 0)
                    {
                        FrontWeb.DrawArc(b, c, R, false);
                    }
                    FrontWeb.DrawLine(c, d);
                    if (R != 0)
                    {
                        FrontWeb.DrawArc(d, e, R, false);
                    }
                    FrontWeb.DrawLine(e, f);
                    FrontWeb.DrawLine(f, a);

                    // BackWeb
                    BackWeb.DrawLine(g, h);
                    BackWeb.DrawLine(h, i);
                    BackWeb.DrawLine(i, j);
                    BackWeb.DrawLine(j, k);
                    BackWeb.DrawLine(k, g);

                    // BottomCutWeb
                    BottomCutWeb.DrawLine(l, m);
                    BottomCutWeb.DrawLine(m, n);
                    BottomCutWeb.DrawLine(n, o);
                    BottomCutWeb.DrawLine(o, p);
                    BottomCutWeb.DrawLine(p, l);

                    // LeftBottomCut
                    LeftBottomCut.DrawLine(i.X, 0, b.X - BottomFlangeWidth / 2 * Math.Tan(BETA * Math.PI / 180) - R, BottomFlangeWidth);

                    // LeftTopCut
                    LeftTopCut.DrawLine(n.X, BottomFlangeWidth, e.X - BottomFlangeWidth / 2 * Math.Tan(BETA * Math.PI / 180) - R, 0);
                }
                else if (ALFA < 0 | IsMacroFinal)
                {
                    // Reached for a negative ALFA or for any final macro. Math.Abs(ALFA) makes a
                    // positive ALFA in the final position produce the same shape as its negative.
                    // Each y here is Height minus the matching y in the branch above, with
                    // TopFlangeThickness and BottomFlangeThickness swapping roles in the web
                    // outline.
                    Point2D a = new Point2D(0, Height - BottomFlangeThickness);
                    Point2D b = new Point2D(R + BottomFlangeWidth / 2 * Math.Tan(BETA * Math.PI / 180) + (Height - 2 * BottomFlangeThickness) * Math.Tan(Math.Abs(ALFA) * Math.PI / 180), Height - BottomFlangeThickness);
                    Point2D c = new Point2D(BottomFlangeWidth / 2 * Math.Tan(BETA * Math.PI / 180) + (Height - 2 * BottomFlangeThickness) * Math.Tan(Math.Abs(ALFA) * Math.PI / 180) - R * Math.Sin(Math.Abs(ALFA) * Math.PI / 180), Height - BottomFlangeThickness - R * Math.Cos(Math.Abs(ALFA) * Math.PI / 180));
                    Point2D d = new Point2D(BottomFlangeWidth / 2 * Math.Tan(BETA * Math.PI / 180) + R * Math.Sin(Math.Abs(ALFA) * Math.PI / 180), TopFlangeThickness + R * Math.Cos(Math.Abs(ALFA) * Math.PI / 180));
                    Point2D e = new Point2D(BottomFlangeWidth / 2 * Math.Tan(BETA * Math.PI / 180) + R, TopFlangeThickness);
                    Point2D f = new Point2D(0, TopFlangeThickness);
                    Point2D g = new Point2D(0, Height);
                    Point2D h = new Point2D(b.X + BottomFlangeWidth / 2 * Math.Tan(BETA * Math.PI / 180) + (BottomFlangeThickness - D) * Math.Tan(C * Math.PI / 180) - R, Height);
                    Point2D i = new Point2D(b.X + BottomFlangeWidth / 2 * Math.Tan(BETA * Math.PI / 180) - R, Height - BottomFlangeThickness + D);
                    Point2D j = new Point2D(b.X + BottomFlangeWidth / 2 * Math.Tan(BETA * Math.PI / 180) - R, Height - BottomFlangeThickness);
                    Point2D k = new Point2D(0, Height - BottomFlangeThickness);
                    Point2D l = new Point2D(0, 0);
                    Point2D m = new Point2D(e.X + BottomFlangeWidth / 2 * Math.Tan(BETA * Math.PI / 180) + (BottomFlangeThickness - D) * Math.Tan(C * Math.PI / 180) - R, 0);
                    Point2D n = new Point2D(e.X + BottomFlangeWidth / 2 * Math.Tan(BETA * Math.PI / 180) - R, BottomFlangeThickness - D);
                    Point2D o = new Point2D(e.X + BottomFlangeWidth / 2 * Math.Tan(BETA * Math.PI / 180) - R, BottomFlangeThickness);
                    Point2D p = new Point2D(0, BottomFlangeThickness);
                    #region FrontWeb
                    FrontWeb.DrawLine(a, b);
                    if (R != 0)
                    {
                        // The arc endpoints are passed in reverse order (c to b, and e to d below)
                        // with the same false flag, to match the mirrored y coordinates.
                        FrontWeb.DrawArc(c, b, R, false);
                    }
                    FrontWeb.DrawLine(c, d);
                    if (R!=0)
                    {
                        FrontWeb.DrawArc(e, d, R, false);
                    }
                    FrontWeb.DrawLine(e, f);
                    FrontWeb.DrawLine(f, a);
                    #endregion
                    #region BackWeb
                    BackWeb.DrawLine(g, h);
                    BackWeb.DrawLine(h, i);
                    BackWeb.DrawLine(i, j);
                    BackWeb.DrawLine(j, k);
                    BackWeb.DrawLine(k, g);
                    #endregion
                    #region BottomCutWeb
                    BottomCutWeb.DrawLine(l, m);
                    BottomCutWeb.DrawLine(m, n);
                    BottomCutWeb.DrawLine(n, o);
                    BottomCutWeb.DrawLine(o, p);
                    BottomCutWeb.DrawLine(p, l);
                    #endregion
                    // These Point_40..43 terms use Math.Abs(ALFA) like the points above, so a
                    // negative ALFA moves these corners forward by BottomFlangeThickness *
                    // tan(|ALFA|).
                    Point2D Point_40 = new Point2D(b.X - BottomFlangeWidth / 2 * Math.Tan(BETA * Math.PI / 180) + BottomFlangeThickness * Math.Tan(Math.Abs(ALFA) * Math.PI / 180) - R, BottomFlangeWidth);
                    Point2D Point_41 = new Point2D(b.X + BottomFlangeWidth / 2 * Math.Tan(BETA * Math.PI / 180) + BottomFlangeThickness * Math.Tan(Math.Abs(ALFA) * Math.PI / 180) - R, 0);
                    Point2D Point_42 = new Point2D(-BottomFlangeWidth / 2 * Math.Tan(BETA * Math.PI / 180) - R, 0);
                    Point2D Point_43 = new Point2D(-BottomFlangeWidth / 2 * Math.Tan(BETA * Math.PI / 180) - R, BottomFlangeWidth);

                    // RightTopCut is a closed rectangle across the whole flange width, from the
                    // negative-x edge at Point_42/43 to the Point_40/41 edge; that edge's x
                    // changes by BottomFlangeWidth·tan(BETA) between y = 0 and y =
                    // BottomFlangeWidth.
                    RightTopCut.DrawLine(Point_40, Point_41);
                    RightTopCut.DrawLine(Point_41, Point_42);
                    RightTopCut.DrawLine(Point_42, Point_43);
                    RightTopCut.DrawLine(Point_43, Point_40);
                    // Final macros reverse the y direction of both flange lines and add a
                    // RightBottomCut line from b to e; a non-final negative ALFA uses the same
                    // flange lines as the ALFA > 0 branch.
                    if (IsMacroFinal)
                    {
                        // The end x is −i.X + 3·(W/2·tan(BETA) − R). With ALFA −45 and the other
                        // example values, b.X = 360 and i.X = 460, so the line runs from (260,200)
                        // to (−160,0).
                        LeftBottomCut.DrawLine(b.X - BottomFlangeWidth / 2 * Math.Tan(BETA * Math.PI / 180) - R, BottomFlangeWidth, -i.X + 3 * (BottomFlangeWidth / 2 * Math.Tan(BETA * Math.PI / 180) - R), 0);
                        LeftTopCut.DrawLine(n.X, 0, e.X - BottomFlangeWidth / 2 * Math.Tan(BETA * Math.PI / 180) - R, BottomFlangeWidth);
                        RightBottomCut.DrawLine(b, e);
                    }
                    else
                    {
                        LeftBottomCut.DrawLine(i.X, 0, b.X - BottomFlangeWidth / 2 * Math.Tan(BETA * Math.PI / 180) - R, BottomFlangeWidth);
                        LeftTopCut.DrawLine(n.X, BottomFlangeWidth, e.X - BottomFlangeWidth / 2 * Math.Tan(BETA * Math.PI / 180) - R, 0);
                    }
                }
                // The seven regions are added in a fixed order whichever branch ran, and the
                // method returns before the non-I block.
                regions.Add(FrontWeb);
                regions.Add(BackWeb);
                regions.Add(BottomCutWeb);
                regions.Add(LeftBottomCut);
                regions.Add(LeftTopCut);
                regions.Add(RightTopCut);
                regions.Add(RightBottomCut);
                return;
            }
            {
            // Non-I profiles use ten regions, several passed as the third constructor argument of
            // another: FrontWeb takes Global, BottomCut_1 takes FrontWeb_01, TopCut_1 takes
            // FrontWeb_02, FrontWeb_03 takes TopCut_2 and BackWeb takes TopCut_3.
            MacroRegion Global = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
            MacroRegion FrontWeb = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, Global);
            MacroRegion FrontWeb_01 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion BottomCut_1 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, FrontWeb_01);
            MacroRegion FrontWeb_02 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion TopCut_1 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, FrontWeb_02);
            MacroRegion TopCut_2 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);
            MacroRegion FrontWeb_03 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, TopCut_2);
            MacroRegion TopCut_3 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);
            MacroRegion BackWeb = new MacroRegion(PartPlane.BackWeb, OriginType.BottomLeft, TopCut_3);

            Point2D Point_01 = new Point2D(0, 0);
            // Most later points reuse Point_02.X, which is Height·tan(ALFA); Height 300 and ALFA
            // 10 give about 52.9, and a negative ALFA makes it negative.
            Point2D Point_02 = new Point2D(Height * Math.Tan(ALFA * Math.PI / 180), 0);
            Point2D Point_03 = new Point2D(0, Height);
            Point2D Point_04 = new Point2D(0, 0);
            // Math.Abs keeps Point_05.X non-negative; with BottomFlangeWidth 200 and BETA 0 it
            // equals Point_02.X, about 52.9 in the example.
            Point2D Point_05 = new Point2D(Math.Abs(Point_02.X + BottomFlangeWidth * Math.Tan(BETA * Math.PI / 180)), 0);
            Point2D Point_06 = new Point2D(Point_02.X, BottomFlangeWidth);
            Point2D Point_07 = new Point2D(0, BottomFlangeWidth);
            Point2D Point_08 = new Point2D(Point_02.X, 0);
            // Point_08 to Point_10 form a triangle at the foot of the web, with legs
            // (BFT−B)·tan(A) along y = 0 and BFT−B upward; Point_11 to Point_13 build the same
            // shape downward from y = Height, using C and D.
            Point2D Point_09 = new Point2D(Point_02.X + (BottomFlangeThickness - B) * Math.Tan(A * Math.PI / 180), 0);
            Point2D Point_10 = new Point2D(Point_02.X, BottomFlangeThickness - B);
            Point2D Point_11 = new Point2D(0, Height);
            Point2D Point_12 = new Point2D((BottomFlangeThickness - D) * Math.Tan(C * Math.PI / 180), Height);
            Point2D Point_13 = new Point2D(0, Height - BottomFlangeThickness + D);
            Point2D Point_14 = new Point2D(0, 0);
            // Point_14 to Point_16 and Point_17 to Point_19 are matching triangles sized from
            // WebThickness, with G/F and I/H. The second sits on y = BottomFlangeWidth, shifted
            // back from Point_05.X along BETA.
            Point2D Point_15 = new Point2D((WebThickness - G) * Math.Tan(F * Math.PI / 180), 0);
            Point2D Point_16 = new Point2D(0, WebThickness - G);
            Point2D Point_17 = new Point2D(Point_05.X - (WebThickness - I) * Math.Tan(BETA * Math.PI / 180), BottomFlangeWidth);
            Point2D Point_18 = new Point2D(Point_05.X - (WebThickness - I) * Math.Tan(BETA * Math.PI / 180) + (WebThickness - I) * Math.Tan(H * Math.PI / 180), BottomFlangeWidth);
            Point2D Point_19 = new Point2D(Point_05.X - (WebThickness - I) * Math.Tan(BETA * Math.PI / 180), BottomFlangeWidth - WebThickness + I);
            // Initial macros get a closed triangle with corners (0,0), (Point_02.X,0) and
            // (0,Height); every other position gets a single line shifted right by Point_05.X.
            if (macro.GetPosition() == PartMacroPosition.Initial)
            {
                FrontWeb.DrawLine(Point_01, Point_02);
                FrontWeb.DrawLine(Point_02, Point_03);
                FrontWeb.DrawLine(Point_03, Point_01);
            }
            else
            {
                // Point_03.X is 0, so this line runs from (Point_02.X+Point_05.X, 0) to
                // (Point_05.X, Height); with the example values that is about (105.8,0) to
                // (52.9,300).
                Point2D Point_20 = new Point2D(Point_02.X + Point_05.X, 0);
                Point2D Point_21 = new Point2D(Point_03.X + Point_05.X, Height);
                FrontWeb.DrawLine(Point_20, Point_21);
            }
            // Global is a closed quadrilateral over the flange width with corners (0,0),
            // (Point_05.X,0), (Point_02.X,W) and (0,W).
            Global.DrawLine(Point_04, Point_05);
            Global.DrawLine(Point_05, Point_06);
            Global.DrawLine(Point_06, Point_07);
            Global.DrawLine(Point_07, Point_04);

            FrontWeb_01.DrawLine(Point_08, Point_09);
            FrontWeb_01.DrawLine(Point_09, Point_10);
            FrontWeb_01.DrawLine(Point_10, Point_08);

            FrontWeb_02.DrawLine(Point_11, Point_12);
            FrontWeb_02.DrawLine(Point_12, Point_13);
            FrontWeb_02.DrawLine(Point_13, Point_11);

            TopCut_2.DrawLine(Point_14, Point_15);
            TopCut_2.DrawLine(Point_15, Point_16);
            TopCut_2.DrawLine(Point_16, Point_14);

            TopCut_3.DrawLine(Point_17, Point_18);
            TopCut_3.DrawLine(Point_18, Point_19);
            TopCut_3.DrawLine(Point_19, Point_17);

            // The start x equals Point_02.X + (BFT−B)·(tan(A) − tan(ALFA)), so it is Point_02.X
            // when A equals ALFA; the end at y = 0 is that start plus Point_05.X − Point_02.X.
            BottomCut_1.DrawLine(Point_09.X - (BottomFlangeThickness - B) * Math.Tan(ALFA * Math.PI / 180), BottomFlangeWidth, Point_05.X + Point_09.X - Point_02.X - (BottomFlangeThickness - B) * Math.Tan(ALFA * Math.PI / 180), 0);

            // Position changes only the lean of TopCut_1: +TopFlangeWidth·tan(BETA) for Initial
            // and the negative amount otherwise, always starting at Point_12.X on y = 0.
            if (macro.GetPosition() == PartMacroPosition.Initial)
            {
                TopCut_1.DrawLine(Point_12.X, 0, Point_12.X + TopFlangeWidth * Math.Tan(BETA * Math.PI / 180), TopFlangeWidth);
            }
            else
            {
                TopCut_1.DrawLine(Point_12.X, 0, Point_12.X - TopFlangeWidth * Math.Tan(BETA * Math.PI / 180), TopFlangeWidth);
            }

            // FrontWeb_03 runs from (−Point_02.X, Height) to the origin. BackWeb's start x reduces
            // to Point_02.X whenever Point_02.X + BottomFlangeWidth·tan(BETA) is not negative.
            FrontWeb_03.DrawLine(-Point_02.X, Height, 0, 0);
            BackWeb.DrawLine(Point_05.X - BottomFlangeWidth * Math.Tan(BETA * Math.PI / 180), 0, 0, Height);

            // All ten regions are added in this order whatever the position.
            regions.Add(Global);
            regions.Add(FrontWeb);
            regions.Add(FrontWeb_01);
            regions.Add(FrontWeb_02);
            regions.Add(BottomCut_1);
            regions.Add(TopCut_1);
            regions.Add(TopCut_2);
            regions.Add(FrontWeb_03);
            regions.Add(TopCut_3);
            regions.Add(BackWeb);
            }
        }
    }
}
