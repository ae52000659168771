/*
 * Three macro modelers build 2D cut outlines for a part by overriding Draw2D. Each creates
 * MacroRegion objects bound to a part plane, draws closed outlines or single lines into them from
 * the inherited dimensions, and appends them to the inherited regions list. G2F13 and G2F14 branch
 * on the profile's section type, and each branch returns after adding its regions, so one call
 * adds regions from only one branch. Where R is nonzero, a corner is replaced by the arc
 * MacroRegion.GetArcFromLines returns for the three points around it: a line to the arc start, the
 * arc, then a line on from the arc end.
 */
using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
namespace ValvoNia.Cad.Macro.MacroManager
{
    /// <summary>
    /// Picks one of three layouts by section type: a front triangle for B/BF, a front quadrilateral
    /// with a top-flange rectangle for U/L, and the quadrilateral plus two bottom outlines for
    /// every other type.
    /// </summary>
    [MacroModeler(RobotName = "G2F13")]
    internal sealed class G2F13 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            if (macro.Part.GetProfile().Type == SectionType.B || macro.Part.GetProfile().Type == SectionType.BF)
            {
                MacroRegion front = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                MacroRegion topFlange = new MacroRegion(PartPlane.TopFlange, OriginType.Default, front);
                // Triangle with a vertical edge of length B at x = 0 and a top edge of length A
                // along y = Height.
                Point2D point1 = new Point2D(0, Height);
                Point2D point2 = new Point2D(0, Height - B);
                Point2D point3 = new Point2D(A, Height);

                front.DrawLine(point1, point2, default, default, default, default);
                front.DrawLine(point2, point3, default, default, default, default);
                front.DrawLine(point3, point1, default, default, default, default);
                // The vertical line at x = A runs from WebThickness / 2 down to -TopFlangeWidth,
                // below the flange's zero coordinate; with WebThickness 10 and TopFlangeWidth 150
                // it spans 5 to -150.
                topFlange.DrawLine(point3.X, WebThickness / 2, point3.X, -TopFlangeWidth, default, default, default, default);

                regions.Add(front);
                regions.Add(topFlange);
                return;
            }
            else if (macro.Part.GetProfile().Type == SectionType.U || macro.Part.GetProfile().Type == SectionType.L)
            {
                MacroRegion front = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                MacroRegion topFlange = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, front);
                Point2D point1 = new Point2D(0, Height);
                Point2D point2 = new Point2D(0, Height - B);
                // point3 lies on the sloped edge from point2 toward (A, Height), cut off where y =
                // Height - BottomFlangeThickness; with A 60, B 40 and thickness 10 its x is 60 /
                // 40 * 30 = 45.
                Point2D point3 = new Point2D(A / B * (B - BottomFlangeThickness), Height - BottomFlangeThickness);
                Point2D point4 = new Point2D(A + C, Height);
                // The top-flange rectangle spans the same length A + C as the front outline's top
                // edge and the full flange width.
                Point2D point5 = new Point2D(0, 0);
                Point2D point6 = new Point2D(A + C, 0);
                Point2D point7 = new Point2D(A + C, TopFlangeWidth);
                Point2D point8 = new Point2D(0, TopFlangeWidth);

                front.DrawLine(point1, point2, default, default, default, default);
                front.DrawLine(point2, point3, default, default, default, default);
                front.DrawLine(point3, point4, default, default, default, default);
                front.DrawLine(point4, point1, default, default, default, default);

                topFlange.DrawLine(point5, point6, default, default, default, default);
                topFlange.DrawLine(point6, point7, default, default, default, default);
                topFlange.DrawLine(point7, point8, default, default, default, default);
                topFlange.DrawLine(point8, point5, default, default, default, default);

                regions.Add(front);
                regions.Add(topFlange);
                return;
            }
            // Reached for any section type other than B, BF, U and L.
            MacroRegion front3 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion topFlange3 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, front3);
            // The fourth constructor argument is the same for botFlange and botLin. Both use
            // the bottom flange thickness plus WebRadius.
            MacroRegion botFlange = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, BottomFlangeThickness + WebRadius);
            MacroRegion botLin = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, BottomFlangeThickness + WebRadius);
            Point2D p1 = new Point2D(0, Height);
            Point2D p2 = new Point2D(0, Height - B);
            Point2D p3 = new Point2D(A / B * (B - BottomFlangeThickness), Height - BottomFlangeThickness);
            Point2D p4 = new Point2D(A + C, Height);
            Point2D p5 = new Point2D(0, 0);
            // The edge from p7 to p6 leans by ALFA degrees from the flange's cross direction; with
            // BottomFlangeWidth 200, E 20, ALFA 10 and C + A + D 300, p7 is (300, 80) and p6 is
            // about (314.1, 0).
            Point2D p6 = new Point2D(C + A + D + (BottomFlangeWidth / 2 - E) * Math.Tan(ALFA * Math.PI / 180), 0);
            Point2D p7 = new Point2D(C + A + D, BottomFlangeWidth / 2 - E);
            Point2D p8 = new Point2D(C + A, BottomFlangeWidth / 2 - E);
            Point2D p9 = new Point2D(0, BottomFlangeWidth / 2 - E);
            // p10 to p14 mirror p5 to p9 on the far side of the flange, offset by G instead of E
            // from BottomFlangeWidth / 2, with the lean set by BETA.
            Point2D p10 = new Point2D(0, BottomFlangeWidth / 2 + G);
            Point2D p11 = new Point2D(A, BottomFlangeWidth / 2 + G);
            Point2D p12 = new Point2D(A + F, BottomFlangeWidth / 2 + G);
            // The tangent is multiplied by BottomFlangeWidth / 2 - G, the y distance from p12 up
            // to p13, so BETA is measured over that edge.
            Point2D p13 = new Point2D(A + F + (BottomFlangeWidth / 2 - G) * Math.Tan(BETA * Math.PI / 180), BottomFlangeWidth);
            Point2D p14 = new Point2D(0, BottomFlangeWidth);
            // Both arcs are built before R is checked, but they are only drawn when R is nonzero.
            Arc2D topArc = MacroRegion.GetArcFromLines(p6, p7, p8, R);
            Arc2D botArc = MacroRegion.GetArcFromLines(p11, p12, p13, R);

            front3.DrawLine(p1, p2, default, default, default, default);
            front3.DrawLine(p2, p3, default, default, default, default);
            front3.DrawLine(p3, p4, default, default, default, default);
            front3.DrawLine(p4, p1, default, default, default, default);

            // The bottom outlines are drawn only when D, E, F and G all exceed 0.0001; otherwise
            // botFlange and botLin are still added to regions, but empty.
            if (D > 0.0001 && E > 0.0001 && F > 0.0001 && G > 0.0001)
            {
                botFlange.DrawLine(p5, p6, default, default, default, default);
                if (R != 0)
                {
                    // Replaces the corner at p7 with the fillet.
                    botFlange.DrawLine(p6, topArc.StartPoint, default, default, default, default);
                    botFlange.DrawArc(topArc.StartPoint, topArc.EndPoint, topArc.Radius, false, default, default, default, default);
                    botFlange.DrawLine(topArc.EndPoint, p8, default, default, default, default);
                }
                else
                {
                    botFlange.DrawLine(p6, p7, default, default, default, default);
                    botFlange.DrawLine(p7, p8, default, default, default, default);
                }
                // Closes the outline along y = BottomFlangeWidth / 2 - E back to x = 0 and down to
                // the origin.
                botFlange.DrawLine(p8, p9, default, default, default, default);
                botFlange.DrawLine(p9, p5, default, default, default, default);

                // p10 to p11 and p11 to p12 lie on the same line y = BottomFlangeWidth / 2 + G;
                // p11 serves as the incoming direction for the fillet at p12.
                botLin.DrawLine(p10, p11, default, default, default, default);
                if (R != 0)
                {
                    botLin.DrawLine(p11, botArc.StartPoint, default, default, default, default);
                    botLin.DrawArc(botArc.StartPoint, botArc.EndPoint, botArc.Radius, false, default, default, default, default);
                    botLin.DrawLine(botArc.EndPoint, p13, default, default, default, default);
                }
                else
                {
                    botLin.DrawLine(p11, p12, default, default, default, default);
                    botLin.DrawLine(p12, p13, default, default, default, default);
                }
                botLin.DrawLine(p13, p14, default, default, default, default);
                botLin.DrawLine(p14, p10, default, default, default, default);
            }

            // The top-flange line does not depend on the test above: with TopFlangeWidth 200, E 20
            // and G 30 it runs from 80 to 130, and if only one of E or G is positive the other end
            // stays at the flange centre.
            if (E > 0.0001 || G > 0.0001)
            {
                topFlange3.DrawLine(A + C, TopFlangeWidth / 2 - E, A + C, TopFlangeWidth / 2 + G, default, default, default, default);
            }
            else
            {
                topFlange3.DrawLine(A + C, 0, A + C, TopFlangeWidth, default, default, default, default);
            }

            // All four regions are added in every case, front first.
            regions.Add(front3);
            regions.Add(topFlange3);
            regions.Add(botFlange);
            regions.Add(botLin);
        }
    }
    /// <summary>
    /// U and L profiles get only a front triangle; every other type also gets a short top-flange
    /// line.
    /// </summary>
    [MacroModeler(RobotName = "G2F14")]
    internal sealed class G2F14 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            if (macro.Part.GetProfile().Type == SectionType.U || macro.Part.GetProfile().Type == SectionType.L)
            {
                // Unlike the other front regions, this one takes a numeric third argument,
                // WebThickness + WebRadius, rather than a parent region.
                MacroRegion front = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, WebThickness + WebRadius);
                // The triangle matches G2F13's B/BF triangle, lowered by C.
                Point2D point1 = new Point2D(0, Height - C);
                Point2D point2 = new Point2D(0, Height - B - C);
                Point2D point3 = new Point2D(A, Height - C);

                front.DrawLine(point1, point2, default, default, default, default);
                front.DrawLine(point2, point3, default, default, default, default);
                front.DrawLine(point3, point1, default, default, default, default);

                regions.Add(front);
                return;
            }
            MacroRegion front2 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion topFlange = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, front2);
            Point2D point4 = new Point2D(0, Height - C);
            Point2D point5 = new Point2D(0, Height - B - C);
            Point2D point6 = new Point2D(A, Height - C);

            front2.DrawLine(point4, point5, default, default, default, default);
            front2.DrawLine(point5, point6, default, default, default, default);
            front2.DrawLine(point6, point4, default, default, default, default);
            // The line at x = 0 is centred on BottomFlangeWidth / 2 and spans WebThickness + 2 *
            // WebRadius; with width 200, thickness 10 and radius 12 it runs from 83 to 117.
            topFlange.DrawLine(0, BottomFlangeWidth / 2 - WebThickness / 2 - WebRadius, 0, BottomFlangeWidth / 2 + WebThickness / 2 + WebRadius, default, default, default, default);

            regions.Add(front2);
            regions.Add(topFlange);
        }
    }
    /// <summary>
    /// Draws a stepped front outline with an optional rounded inner corner, plus a top-flange line
    /// at x = A.
    /// </summary>
    [MacroModeler(RobotName = "G2F15")]
    internal sealed class G2F15 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion front = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion topFlange = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, front);
            // The outline starts at y = BottomFlangeThickness, not 0, and goes right to x = C, up
            // to Height - B, right to A, up to Height, then back along the top edge and down the
            // left side.
            Point2D point1 = new Point2D(0, BottomFlangeThickness);
            Point2D point2 = new Point2D(C, BottomFlangeThickness);
            Point2D point3 = new Point2D(C, Height - B);
            Point2D point4 = new Point2D(A, Height - B);
            Point2D point5 = new Point2D(A, Height);
            Point2D point6 = new Point2D(0, Height);
            // The fillet is for the corner at point4, between the horizontal step and the vertical
            // edge up to point5.
            Arc2D arc = MacroRegion.GetArcFromLines(point3, point4, point5, R);

            front.DrawLine(point1, point2, default, default, default, default);
            front.DrawLine(point2, point3, default, default, default, default);
            if (R == 0)
            {
                front.DrawLine(point3, point4, default, default, default, default);
                front.DrawLine(point4, point5, default, default, default, default);
            }
            else
            {
                front.DrawLine(point3, arc.StartPoint, default, default, default, default);
                front.DrawArc(arc.StartPoint, arc.EndPoint, arc.Radius, false, default, default, default, default);
                front.DrawLine(arc.EndPoint, point5, default, default, default, default);
            }
            front.DrawLine(point5, point6, default, default, default, default);
            front.DrawLine(point6, point1, default, default, default, default);
            // The line spans the full BottomFlangeWidth at x = A, the outline's right edge, though
            // the region is the top flange.
            topFlange.DrawLine(A, 0, A, BottomFlangeWidth, default, default, default, default);

            regions.Add(front);
            regions.Add(topFlange);
        }
    }
}
