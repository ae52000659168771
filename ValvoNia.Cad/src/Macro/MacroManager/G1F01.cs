/*
 * Builds the 2D cut outlines of the G1F01 macro for I, L and U profiles. Draw2D checks the
 * profile's section type and computes corner points from the base-class values A to S, ALFA and
 * BETA and from the profile dimensions. It then traces closed contours into MacroRegion objects,
 * each tied to a part plane with a bottom-left origin. Where a radius value is non-zero, a corner
 * is drawn as a line to the arc's start, the arc, and a line from its end. Finished regions go
 * into the inherited regions list, and a profile of any other type adds nothing.
 */
namespace ValvoNia.Cad.Macro.MacroManager
{
    using System;
    using Cad.Geometry.Geometry2D;
    using Cad.Cam3D;
    using Cad.GXF.Section;
    using Ini;
    /// <summary>
    /// Draw2D is the only override here; every parameter it reads and the regions list it fills
    /// come from MacroManagerBase.
    /// </summary>
    [MacroModeler(RobotName =  "G1F01" )]
    internal sealed class G1F01 : MacroManagerBase
    {
        /// <summary>
        /// Each branch creates its regions, computes all points and arcs first, then draws every
        /// contour segment by segment so that each segment starts where the previous one ended and
        /// the last one returns to the first point.
        /// </summary>
        protected override void Draw2D()
        {

            // The three type checks are separate ifs, but the section type can match only one of
            // them, so at most one branch adds regions.
            if (macro.Part.GetProfile().Type == SectionType.I)
            {
                MacroRegion mr1 = new MacroRegion(PartPlane.FrontWeb,OriginType.BottomLeft);
                // mr2 and mr4 take mr1 and mr3 as an extra constructor argument, unlike the other
                // regions.
                MacroRegion mr2 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, mr1);
                MacroRegion mr3 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                MacroRegion mr4 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, mr3);
                MacroRegion mr5 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
                MacroRegion mr6 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);

                Point2D p1 = new Point2D(0, BottomFlangeThickness);
                Point2D p2 = new Point2D(A, BottomFlangeThickness);
                Point2D p3 = new Point2D(A, B);
                Point2D p4 = new Point2D(0, 0);
                // p4 is the point at x = E on the straight line through (0, D) and (A, B); for A =
                // 100, B = 60, D = 20, E = 50 it is (50, 20 + 40 * 50 / 100) = (50, 40). When A is
                // 0 the division is skipped and p4 stays at the origin.
                if (A != 0)
                    p4 = new Point2D(E, ((B - D) * E / A) + D);
                Point2D p5 = new Point2D(0, D + C);
                Point2D p6 = new Point2D(0, Height - I - H);
                Point2D p7 = new Point2D();
                // When F is 0 the division is skipped and p7 keeps the default Point2D().
                if (F != 0)
                    p7 = new Point2D(L, ((G - I) * L / F) + Height - I);
                Point2D p8 = new Point2D(F, Height - G);
                Point2D p9 = new Point2D(F, Height - TopFlangeThickness);
                Point2D p10 = new Point2D(0, Height - TopFlangeThickness);
                Point2D p11 = new Point2D(0, 0);
                // ALFA is converted from degrees to radians, and the edge p12 to p13 is offset by
                // half the flange width each way around x = A. For BottomFlangeWidth = 200 and
                // ALFA = 45, tan is 1, so p12 = (A + 100, 0) and p13 = (A - 100, 200).
                Point2D p12 = new Point2D(A + 0.5 * BottomFlangeWidth * Math.Tan((ALFA * Math.PI) / 180), 0);
                Point2D p13 = new Point2D(A - 0.5 * BottomFlangeWidth * Math.Tan((ALFA * Math.PI) / 180), BottomFlangeWidth);
                Point2D p14 = new Point2D(0, BottomFlangeWidth);
                Point2D p15 = new Point2D(0, 0);
                Point2D p16 = new Point2D(F - 0.5 * TopFlangeWidth * Math.Tan((BETA * Math.PI) / 180), 0);
                Point2D p17 = new Point2D(F + 0.5 * TopFlangeWidth * Math.Tan((BETA * Math.PI) / 180), TopFlangeWidth);
                Point2D p18 = new Point2D(0, TopFlangeWidth);
                // All four arcs are computed up front, even when their radius is 0; each one is
                // drawn only in the branch where its radius is non-zero.
                Arc2D arc1 = MacroRegion.GetArcFromLines(p2, p3, p4, R);
                Arc2D arc2 = MacroRegion.GetArcFromLines(p3, p4, p5, N);
                Arc2D arc3 = MacroRegion.GetArcFromLines(p6, p7, p8, O);
                Arc2D arc4 = MacroRegion.GetArcFromLines(p7, p8, p9, S);
                //PRVO
                mr1.DrawLine(p1, p2);
                // The four R/N combinations give four versions of the same contour from p2 to p5;
                // a zero radius keeps the sharp corner at p3 or p4.
                if (R != 0)
                {
                    mr1.DrawLine(p2, arc1.StartPoint);
                    mr1.DrawArc(arc1.StartPoint, arc1.EndPoint, arc1.Radius, false);
                    if (N != 0)
                    {
                        mr1.DrawLine(arc1.EndPoint, arc2.StartPoint);
                        mr1.DrawArc(arc2.StartPoint, arc2.EndPoint, arc2.Radius, false);
                        mr1.DrawLine(arc2.EndPoint, p5);
                    }
                    else
                    {
                        mr1.DrawLine(arc1.EndPoint, p4);
                        mr1.DrawLine(p4, p5);
                    }
                }
                else
                {
                    mr1.DrawLine(p2, p3);
                    if (N != 0)
                    {
                        mr1.DrawLine(p3, arc2.StartPoint);
                        mr1.DrawArc(arc2.StartPoint, arc2.EndPoint, arc2.Radius, false);
                        mr1.DrawLine(arc2.EndPoint, p5);
                    }
                    else
                    {
                        mr1.DrawLine(p3, p4);
                        mr1.DrawLine(p4, p5);
                    }
                }
                // This segment closes the first web contour back to its starting point p1.
                mr1.DrawLine(p5, p1);
                //DRUGO
                if (O != 0)
                {
                    // The line from p6 meets arc3 at its EndPoint, and the next segment leaves
                    // from its StartPoint, so this contour runs against the arc's own direction.
                    mr3.DrawLine(p6, arc3.EndPoint);
                    mr3.DrawArc(arc3.StartPoint, arc3.EndPoint, arc3.Radius, false);
                    if (S != 0)
                    {
                        mr3.DrawLine(arc3.StartPoint, arc4.StartPoint);
                        mr3.DrawArc(arc4.StartPoint, arc4.EndPoint, arc4.Radius, false);
                        mr3.DrawLine(arc4.EndPoint, p9);
                    }
                    else
                    {
                        mr3.DrawLine(arc3.StartPoint, p8);
                        mr3.DrawLine(p8, p9);
                    }
                }
                else
                {
                    mr3.DrawLine(p6, p7);
                    if (S != 0)
                    {
                        mr3.DrawLine(p7, arc4.StartPoint);
                        mr3.DrawArc(arc4.StartPoint, arc4.EndPoint, arc4.Radius, false);
                        mr3.DrawLine(arc4.EndPoint, p9);
                    }
                    else
                    {
                        mr3.DrawLine(p7, p8);
                        mr3.DrawLine(p8, p9);
                    }
                }
                // These two segments close the second contour along y = Height -
                // TopFlangeThickness and then down the x = 0 edge to p6.
                mr3.DrawLine(p9, p10);
                mr3.DrawLine(p10,p6);
                //TRECE
                mr5.DrawLine(p11, p12);
                mr5.DrawLine(p12, p13);
                mr5.DrawLine(p13, p14);
                mr5.DrawLine(p14, p11);
                //CETIRI
                mr6.DrawLine(p15, p16);
                mr6.DrawLine(p16, p17);
                mr6.DrawLine(p17, p18);
                mr6.DrawLine(p18, p15);
                // Each flange gets a vertical line at x = 0, centred on half the flange width and
                // spanning the web thickness plus WebRadius on each side. For a width of 200, web
                // thickness 10 and radius 20, it runs from y = 75 to y = 125.
                mr2.DrawLine(0, BottomFlangeWidth / 2 - WebThickness / 2 - WebRadius, 0, BottomFlangeWidth / 2 + WebThickness / 2 + WebRadius);
                mr4.DrawLine(0, TopFlangeWidth / 2 - WebThickness / 2 - WebRadius, 0, TopFlangeWidth / 2 + WebThickness / 2 + WebRadius);

                // Regions are added in a different order from their creation: both web contours
                // first, then the two flange lines, then the two flange outlines.
                regions.Add(mr1);
                regions.Add(mr3);
                regions.Add(mr2);
                regions.Add(mr4);
                regions.Add(mr5);
                regions.Add(mr6);
            }
            if (macro.Part.GetProfile().Type == SectionType.L)
            {
                MacroRegion mr1 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                MacroRegion mr2 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                MacroRegion mr3 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                MacroRegion mr4 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, mr1);

                // In this branch the first contour is measured down from the top edge at Height,
                // and the second up from y = 0.
                Point2D p1 = new Point2D(0, Height);
                Point2D p2 = new Point2D(A, Height);
                Point2D p3 = new Point2D(A, Height - B);
                // p4 is the point at x = E on the line through (0, Height - D) and (A, Height -
                // B). For Height = 300, A = 100, B = 60, D = 20, E = 50 it is (50, -40 * 50 / 100
                // + 280) = (50, 260).
                Point2D p4 = new Point2D(E, (D - B) * E / A + Height - D);
                Point2D p5 = new Point2D(0, Height - D - C);
                Point2D p6 = new Point2D(0, 0);
                Point2D p7 = new Point2D(F, 0);
                Point2D p8 = new Point2D(F, G);
                Point2D p9 = new Point2D(L, (I - G) * L / F + I);
                Point2D p10 = new Point2D(0, I + H);
                Point2D p11 = new Point2D(0, 0);
                Point2D p12 = new Point2D(A, 0);
                // Here the whole flange width is used for the offset, so the slanted edge pivots
                // at (A, 0) instead of at mid-width.
                Point2D p13 = new Point2D(A - BottomFlangeWidth * Math.Tan((ALFA * Math.PI) / 180), BottomFlangeWidth);
                Point2D p14 = new Point2D(0, BottomFlangeWidth);
                // arc1 is built from the points in reverse order (p4, p3, p2). The contour
                // therefore reaches it at EndPoint coming from p2 and leaves from StartPoint
                // toward p4.
                Arc2D arc1 = MacroRegion.GetArcFromLines(p4, p3, p2, R);
                Arc2D arc2 = MacroRegion.GetArcFromLines(p7, p8, p9, S);
                // cutX extends the line from p5, which has x = 0, through p4 to a height 4 units
                // above p4. For p4 = (50, 40) and p5 = (0, 20), cutX = 50 * 24 / 20 = 60. This
                // requires p4.Y to differ from p5.Y.
                double cutX = p4.X * (p4.Y - p5.Y + 4) / (p4.Y - p5.Y);
                // mr2 is a small triangle: from p5 up the extended slope to (cutX, p4.Y + 4), then
                // back across to x = 0.
                mr2.DrawLine(p5.X, p5.Y, cutX, p4.Y + 4);
                mr2.DrawLine(cutX, p4.Y + 4, 0, p4.Y + 4);
                // Closes the small extension region back down the end edge from (0, p4.Y + 4) to p5.
                mr2.DrawLine(0, p4.Y + 4, p5.X, p5.Y);
                //PRVO
                mr1.DrawLine(p1, p2);
                if (R != 0)
                {
                    mr1.DrawLine(p2, arc1.EndPoint);
                    mr1.DrawArc(arc1.StartPoint, arc1.EndPoint, arc1.Radius, false);
                    mr1.DrawLine(arc1.StartPoint, p4);
                }
                else
                {
                    mr1.DrawLine(p2, p3);
                    mr1.DrawLine(p3, p4);
                }
                mr1.DrawLine(p4, p5);
                mr1.DrawLine(p5, p1);
                //DRUGO
                mr3.DrawLine(p6, p7);
                if (S != 0)
                {
                    mr3.DrawLine(p7, arc2.StartPoint);
                    mr3.DrawArc(arc2.StartPoint, arc2.EndPoint, arc2.Radius, false);
                    mr3.DrawLine(arc2.EndPoint, p9);
                }
                else
                {
                    mr3.DrawLine(p7, p8);
                    mr3.DrawLine(p8, p9);
                }
                mr3.DrawLine(p9, p10);
                mr3.DrawLine(p10, p6);
                mr4.DrawLine(p11, p12);
                mr4.DrawLine(p12, p13);
                mr4.DrawLine(p13, p14);
                mr4.DrawLine(p14, p11);
                // Only four regions exist for L profiles, added as both web contours, the small
                // extension triangle, then the flange outline.
                regions.Add(mr1);
                regions.Add(mr3);
                regions.Add(mr2);
                regions.Add(mr4);
            }
            if (macro.Part.GetProfile().Type == SectionType.U)
            {
                MacroRegion mr1 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                MacroRegion mr2 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
                MacroRegion mr3 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                MacroRegion mr4 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);
                MacroRegion mr5 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, mr3);
                MacroRegion mr6 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, mr1);

                Point2D p1 = new Point2D(0, Height);
                Point2D p2 = new Point2D(A, Height);
                Point2D p3 = new Point2D(A, Height - B);
                Point2D p4 = new Point2D();
                // The guard uses a 0.0001 tolerance instead of an exact zero test; below it, p4
                // keeps the default Point2D(). The same tolerance protects the division by F for
                // p9.
                if(A > 0.0001)
                    p4 = new Point2D(E, ((D - B) * E / A) + Height - D);
                Point2D p5 = new Point2D(0, Height - D - C);
                Point2D p6 = new Point2D(0, 0);
                Point2D p7 = new Point2D(F, 0);
                Point2D p8 = new Point2D(F ,G);
                Point2D p9 = new Point2D();
                if (F > 0.0001)
                    p9 = new Point2D(L, (I - G) * L / F + I);
                Point2D p10 = new Point2D(0, I + H);
                Point2D p11 = new Point2D(0, BottomFlangeWidth);
                Point2D p12 = new Point2D(F, BottomFlangeWidth);
                Point2D p13 = new Point2D();
                // The slant direction depends on the macro position. For BottomFlangeWidth = 100
                // and ALFA = 30, the offset is about 57.7, giving p13 = (F - 57.7, 0) for Initial
                // and (F + 57.7, 0) otherwise. p17 below follows the same rule around A.
                if (macro.GetPosition() == PartMacroPosition.Initial)
                    p13 = new Point2D(F - BottomFlangeWidth * Math.Tan((ALFA * Math.PI) / 180), 0);
                else
                    p13 = new Point2D(F + BottomFlangeWidth * Math.Tan((ALFA * Math.PI) / 180), 0);
                Point2D p14 = new Point2D(0, 0);
                Point2D p15 = new Point2D(0, 0);
                Point2D p16 = new Point2D(A, 0);
                Point2D p17 = new Point2D();
                if (macro.GetPosition() == PartMacroPosition.Initial)
                    p17 = new Point2D(A - BottomFlangeWidth * Math.Tan((ALFA * Math.PI) / 180), BottomFlangeWidth);
                else
                    p17 = new Point2D(A + BottomFlangeWidth * Math.Tan((ALFA * Math.PI) / 180), BottomFlangeWidth);
                Point2D p18 = new Point2D(0, BottomFlangeWidth);
                // As in the L branch, arc1 takes its points in reverse order, so the first contour
                // joins it at EndPoint and leaves from StartPoint.
                Arc2D arc1 = MacroRegion.GetArcFromLines(p4, p3, p2, R);
                Arc2D arc2 = MacroRegion.GetArcFromLines(p3, p4, p5, N);
                Arc2D arc3 = MacroRegion.GetArcFromLines(p8, p9, p10, O);
                Arc2D arc4 = MacroRegion.GetArcFromLines(p7, p8, p9, S);
                //PRVO
                mr1.DrawLine(p1, p2);
                if (R != 0)
                {
                    mr1.DrawLine(p2, arc1.EndPoint);
                    mr1.DrawArc(arc1.StartPoint, arc1.EndPoint, arc1.Radius, false);
                    if (N != 0)
                    {
                        mr1.DrawLine(arc1.StartPoint, arc2.StartPoint);
                        mr1.DrawArc(arc2.StartPoint, arc2.EndPoint, arc2.Radius, false);
                        mr1.DrawLine(arc2.EndPoint, p5);
                    }
                    else
                    {
                        mr1.DrawLine(arc1.StartPoint, p4);
                        mr1.DrawLine(p4, p5);
                    }
                }
                else
                {
                    mr1.DrawLine(p2, p3);
                    if (N != 0)
                    {
                        mr1.DrawLine(p3, arc2.StartPoint);
                        mr1.DrawArc(arc2.StartPoint, arc2.EndPoint, arc2.Radius, false);
                        mr1.DrawLine(arc2.EndPoint, p5);
                    }
                    else
                    {
                        mr1.DrawLine(p3, p4);
                        mr1.DrawLine(p4, p5);
                    }
                }
                mr1.DrawLine(p5, p1);
                //DRUGO
                mr3.DrawLine(p6, p7);
                // The second contour runs from p7 toward p10. With both S and O non-zero, the
                // segment between the two arcs links arc4's EndPoint to arc3's EndPoint, and arc3
                // is then left from its StartPoint.
                if (S != 0)
                {
                    mr3.DrawLine(p7, arc4.StartPoint);
                    mr3.DrawArc(arc4.StartPoint, arc4.EndPoint, arc4.Radius, false);
                    if (O != 0)
                    {
                        mr3.DrawLine(arc4.EndPoint, arc3.EndPoint);
                        mr3.DrawArc(arc3.StartPoint, arc3.EndPoint, arc3.Radius, false);
                        mr3.DrawLine(arc3.StartPoint, p10);
                    }
                    else
                    {
                        mr3.DrawLine(arc4.EndPoint,p9);
                        mr3.DrawLine(p9, p10);
                    }
                }
                else
                {
                    mr3.DrawLine(p7, p8);
                    if (O != 0)
                    {
                        mr3.DrawLine(p8, arc3.EndPoint);
                        mr3.DrawArc(arc3.StartPoint, arc3.EndPoint, arc3.Radius, false);
                        mr3.DrawLine(arc3.StartPoint, p10);
                    }
                    else
                    {
                        mr3.DrawLine(p8, p9);
                        mr3.DrawLine(p9, p10);
                    }
                }
                mr3.DrawLine(p10, p6);
                // mr5 outlines the flange from y = BottomFlangeWidth down to y = 0, with the
                // position-dependent slanted edge from p12 to p13. mr6 does the same around x = A,
                // with the slant running from p16 to p17.
                mr5.DrawLine(p11, p12);
                mr5.DrawLine(p12, p13);
                mr5.DrawLine(p13, p14);
                mr5.DrawLine(p14, p11);
                mr6.DrawLine(p15, p16);
                mr6.DrawLine(p16, p17);
                mr6.DrawLine(p17, p18);
                mr6.DrawLine(p18, p15);
                // Both flange lines here are centred on BottomFlangeWidth / 2, spanning the web
                // thickness plus WebRadius on each side.
                mr2.DrawLine(0, BottomFlangeWidth / 2 - WebThickness / 2 - WebRadius, 0, BottomFlangeWidth / 2 + WebThickness / 2 + WebRadius);
                mr4.DrawLine(0, BottomFlangeWidth / 2 - WebThickness / 2 - WebRadius, 0, BottomFlangeWidth / 2 + WebThickness / 2 + WebRadius);
                // Web contours are added first, then the two flange lines, then the two flange
                // outlines, matching the I-profile order.
                regions.Add(mr1);
                regions.Add(mr3);
                regions.Add(mr2);
                regions.Add(mr4);
                regions.Add(mr5);
                regions.Add(mr6);
            }
        }
    }
}
