/*
 * Draws the G2F19 cut as 2D outlines. Draw2D builds MacroRegion objects on the front web and top
 * flange planes, fills them with lines and arcs taken from the A–H, R and S parameters and the
 * profile sizes, and adds them to regions. The section type of the profile selects the layout. A U
 * section gets a web outline plus one flange piece that runs past BottomFlangeWidth by
 * WebThickness. Any other section gets an optional rounded lower corner and two small triangles
 * placed symmetrically about the web.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Macro.Ini;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G2F19")]
    internal sealed class G2F19 : MacroManagerBase
    {
        protected override void Draw2D()

        {
            if (macro.Part.GetProfile().Type == SectionType.U)
            {
                var webRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                var topFlagRegion = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, webRegion);
                // This region lies on the TopFlange plane and receives BottomFlangeThickness +
                // WebRadius as its third argument, whereas the top-flange region receives
                // webRegion.
                var bottomflagRegion = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, BottomFlangeThickness + WebRadius);

                //Make outer Geometry
                {
                    Point2D p1 = new Point2D(0, Height - D - C);
                    // p2 lies on the line from (0, Height - D) to p3, at x = E. For A = 100, B =
                    // 10, D = 30, E = 50 and Height = 200, its y is 20 * 50 / 100 + 170 = 180,
                    // halfway between 170 and 190.
                    Point2D p2 = new Point2D(E, (D - B) * E / A + Height - D);
                    Point2D p3 = new Point2D(A, Height - B);
                    Point2D p4 = new Point2D(A, Height);
                    Point2D p5 = new Point2D(0, Height);
                    Point2D p6 = new Point2D(A, H);
                    Point2D p7 = new Point2D(A + F, BottomFlangeWidth);
                    Point2D p10 = new Point2D(A, BottomFlangeWidth);

                    Point2D p8 = new Point2D(A, BottomFlangeWidth + WebThickness);
                    Point2D p9 = new Point2D(A + F, BottomFlangeWidth + WebThickness);
                    // The arc replaces the corner at p3 between the segments p2–p3 and p3–p4. It
                    // is computed in every case but is only drawn when R is non-zero.
                    Arc2D ar1 = MacroRegion.GetArcFromLines(p2, p3, p4, R);



                    webRegion.DrawLine(p1, p2);

                    if (R == 0)
                    {
                        webRegion.DrawLine(p2, p3);
                        webRegion.DrawLine(p3, p4);
                    }
                    else
                    {
                        webRegion.DrawLine(p2, ar1.StartPoint);
                        webRegion.DrawArc(ar1.StartPoint, ar1.EndPoint, R);
                        webRegion.DrawLine(ar1.EndPoint, p4);
                    }



                    webRegion.DrawLine(p4, p5);
                    webRegion.DrawLine(p5, p1);

                    // This closed outline runs from (A, H) along a slanted edge out to (A + F,
                    // BottomFlangeWidth). It continues as a strip WebThickness wide and returns
                    // along x = A.
                    bottomflagRegion.DrawLine(p6, p7);
                    bottomflagRegion.DrawLine(p7, p9);
                    bottomflagRegion.DrawLine(p9, p8);
                    bottomflagRegion.DrawLine(p8, p10);
                    bottomflagRegion.DrawLine(p10, p6);

                    // The cut line at x = A overshoots both ends of the range 0..BottomFlangeWidth
                    // by WebThickness.
                    topFlagRegion.DrawLine(A, -WebThickness, A, BottomFlangeWidth + WebThickness);

                    regions.Add(webRegion);
                    regions.Add(bottomflagRegion);
                    regions.Add(topFlagRegion);
                }


            }
            else
            {
                var webRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                var uShapeTop = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, webRegion);

                //Ushpe U Region
                var uShapeRegion = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, BottomFlangeThickness + WebRadius);
                var uShapeBottom = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, BottomFlangeThickness + WebRadius);

                //Make outer Geometry
                {
                    Point2D cutPoint = new Point2D(0, 0);

                    Point2D p1 = new Point2D(0, Height - D - C);
                    Point2D p2 = new Point2D(E, (D - B) * E / A + Height - D);
                    Point2D p3 = new Point2D(A, Height - B);
                    Point2D p4 = new Point2D(A, Height);

                    Point2D cutRegion = new Point2D(0, Height);
                    Point2D cutRegion2 = new Point2D(A, 0);

                    Point2D p6 = new Point2D(A + F, 0);
                    // p7 and p9 sit H below and H above the web faces, measured about the flange
                    // centre. With BottomFlangeWidth 200, WebThickness 10 and H 20, they are at y
                    // = 75 and y = 125.
                    Point2D p7 = new Point2D(A, BottomFlangeWidth / 2 - WebThickness / 2 - H);

                    Point2D p9 = new Point2D(A, BottomFlangeWidth / 2 + WebThickness / 2 + H);
                    Point2D p8 = new Point2D(A + G, BottomFlangeWidth);
                    Point2D p10 = new Point2D(A, BottomFlangeWidth);

                    Arc2D ar1 = MacroRegion.GetArcFromLines(p2, p3, p4, R);
                    // ar2 rounds the corner at p1, between the line toward p3 and the left edge
                    // toward (0, 0), with radius S. The drawing below treats its start as the p3
                    // side and its end as the left-edge side.
                    Arc2D ar2 = MacroRegion.GetArcFromLines(p3, p1, cutPoint, S);

                    // When C or E is zero and S is non-zero, the p1–p2 chamfer is skipped. The
                    // outline then runs down the left edge from (0, Height) straight into the S
                    // arc.
                    if ((C == 0 || E == 0) && S != 0)
                    {
                        webRegion.DrawLine(cutRegion, ar2.EndPoint);
                        webRegion.DrawArc(ar2.StartPoint, ar2.EndPoint, ar2.Radius);

                        if (R != 0)
                        {
                            webRegion.DrawLine(ar2.StartPoint, ar1.StartPoint);
                            webRegion.DrawArc(ar1.StartPoint, ar1.EndPoint, R);
                            webRegion.DrawLine(ar1.EndPoint, p4);
                        }
                        else
                        {
                            webRegion.DrawLine(ar2.StartPoint, p3);
                            webRegion.DrawLine(p3, p4);
                        }
                    }
                    else
                    {
                        webRegion.DrawLine(cutRegion, p1);
                        webRegion.DrawLine(p1, p2);

                        if (R != 0)
                        {
                            webRegion.DrawLine(p2, ar1.StartPoint);
                            webRegion.DrawArc(ar1.StartPoint, ar1.EndPoint, R);
                            webRegion.DrawLine(ar1.EndPoint, p4);
                        }
                        else
                        {
                            webRegion.DrawLine(p2, p3);
                            webRegion.DrawLine(p3, p4);
                        }
                    }

                    webRegion.DrawLine(p4, cutRegion);




                    //Ushape flag
                    {
                        uShapeRegion.DrawLine(cutRegion2, p6);
                        uShapeRegion.DrawLine(p6, p7);
                        uShapeRegion.DrawLine(p7, cutRegion2);
                    }

                    //Ushape bottom
                    {
                        // This triangle mirrors the one above on the far flange edge, but its
                        // horizontal reach is G rather than F.
                        uShapeBottom.DrawLine(p9, p8);
                        uShapeBottom.DrawLine(p8, p10);
                        uShapeBottom.DrawLine(p10, p9);
                    }

                    //Ushape top
                    {
                        // In this branch the cut line overshoots each flange edge by a fixed 1,
                        // instead of by WebThickness as in the U branch.
                        uShapeTop.DrawLine(A, -1, A, BottomFlangeWidth + 1);
                    }

                    regions.Add(webRegion);
                    regions.Add(uShapeRegion);
                    regions.Add(uShapeBottom);
                    regions.Add(uShapeTop);
                    return;
                }
            }
        }
    }
}
