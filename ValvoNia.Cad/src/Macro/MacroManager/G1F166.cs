/*
 * Draws the 2D outlines of a milled end cut on a flanged profile, in an angled or a straight
 * variant. Draw2D picks a path from the macro type. For milling, Draw2DMilling takes the web angle
 * from the part's breaks on the side that matches the macro position, and hands off to
 * DrawStraightMilling when that angle is zero. Both paths build the same top and bottom corner
 * geometry from the macro dimensions, draw closed outlines into MacroRegion objects and add each
 * one to the inherited regions list. Each flange region is built against the web region passed to
 * it.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry2D;
using System;
using System.Collections.Generic;

namespace ValvoNia.Cad.Macro.MacroManager
{
	[MacroModeler(MillName = "EST166")]
    sealed class G1F166 : MacroManagerBase
    {

        protected override void Draw2D()
        {
            if (macro.Type == PartMacroType.Drilling)
            {
                DrawHoles();
                return;
            }
            if (macro.Type == PartMacroType.Milling)
            {
                Draw2DMilling();
            }
        }

        private void Draw2DMilling()
        {

            // Skips drawing when both radii are zero or when S is more than half of R. The second
            // test keeps R*R − 2*R*S non-negative for non-negative R, so the square root below
            // stays real; for example, R = 20 and S = 11 would give 400 − 440 < 0.
            if (R == 0 && S == 0 || S > R / 2)
            {
                return;
            }

            List<PartBreak> breaks = macro.GetPart().GetToolings().Breaks;
            double angle = 0;
            if (breaks != null && breaks.Count > 0)
            {
                // Keeps the web angle of the last break whose side matches the macro's end, Back
                // for Final and Front for Initial. When no break matches, the angle stays 0.
                foreach (PartBreak breakpoint in breaks)
                {
                    if (macro.GetPosition() == PartMacroPosition.Final && breakpoint.Side == PartBreakSide.Back
                        || macro.GetPosition() == PartMacroPosition.Initial && breakpoint.Side == PartBreakSide.Front)
                    {
                        angle = breakpoint.WebAngle;
                    }
                }
            }

            // The negated comparison sends a NaN angle to the straight variant as well as a zero
            // one.
            if (!(Math.Abs(angle) > 0))
            {
                DrawStraightMilling();
                return;
            }

            // Extra horizontal run added to the R arc's end. For example, R = 20 and S = 5 give
            // sqrt(400 − 200) ≈ 14.14, so cj = J − 19.14.
            double offsetC = Math.Sqrt(R * R - 2 * R * S);


            // Top corner: ptA ends the drop at x = J − S, the S arc runs to p1 at x = J, and the R
            // arc runs back to p2 at x = cj on the cope's lower edge hi.
            double c2 = J - S;
            double h15 = -TopFlangeThickness - Q;

            double c2j = J;
            double hj = -TopFlangeThickness - Q - S;

            double cj = J - (S + offsetC);
            double hi = -TopFlangeThickness - R - Q;

            // Flips the angle at the final end so the same formulas lean the cut the other way.
            if (macro.GetPosition() == PartMacroPosition.Final)
            {
                angle *= -1;
            }

            double ruteInsert = 0 ;

            // For a negative angle the whole outline shifts right by Height·tan|angle|. The
            // Height·tan term at y = −Height then cancels this shift and brings that edge back to
            // x = 0. For example, Height = 300 and −10° give about 52.9.
            if (angle < 0)
            {
                ruteInsert = Height * Math.Tan(Math.Abs(angle) * Math.PI / 180);
            }

            double tan = Math.Tan(angle * Math.PI / 180);


            Point2D p1, p2;
            Point2D ptA = new Point2D(c2 + ruteInsert, h15);


            p1 = new Point2D(c2j + ruteInsert, hj);
            p2 = new Point2D(cj + ruteInsert, hi);

            double d1 = (TopFlangeThickness - M - L) * Math.Tan(N * Math.PI / 180);
            double w1 = M * Math.Tan(O * Math.PI / 180);


            MacroRegion macroRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.TopLeft);

            // Every x here is ruteInsert plus depth·tan, so the chamfers follow the slanted web
            // line. d1 and w1 are the horizontal runs of the N° and O° chamfers; for example,
            // TopFlangeThickness − M − L = 10 with N = 45 gives d1 = 10.
            macroRegion.DrawLine(0, 0, ruteInsert + d1 + (TopFlangeThickness - M - L) * tan, 0, 0, 0, 0, 0);
            macroRegion.DrawLine(ruteInsert + d1 + (TopFlangeThickness - M - L) * tan, 0, ruteInsert + (TopFlangeThickness - M - L) * tan, -TopFlangeThickness + L + M, 0, 0, 0, 0);
            macroRegion.DrawLine(ruteInsert + (TopFlangeThickness - M - L) * tan, -TopFlangeThickness + L + M, ruteInsert + (TopFlangeThickness - M) * tan, -TopFlangeThickness + M, 0, 0, 0, 0);
            macroRegion.DrawLine(ruteInsert + (TopFlangeThickness - M) * tan, -TopFlangeThickness + M, w1 + ruteInsert + (TopFlangeThickness - M) * tan, -TopFlangeThickness, 0, 0, 0, 0);
            macroRegion.DrawLine(w1 + ruteInsert + (TopFlangeThickness - M) * tan, -TopFlangeThickness, J - S + ruteInsert, -TopFlangeThickness, 0, 0, 0, 0);
            macroRegion.DrawLine(J - S + ruteInsert, -TopFlangeThickness, c2 + ruteInsert, h15, 0, 0, 0, 0);

            macroRegion.DrawArc(p1, ptA, S, false);
            macroRegion.DrawArc(p2, p1, R, false);

            // The slanted cut edge starts at depth TopFlangeThickness + B.
            macroRegion.DrawLine(cj + ruteInsert, hi, ruteInsert + (TopFlangeThickness + B) * tan, hi, 0, 0, 0, 0);

            // Keeps the top cope's lower edge, because hi is reused for the bottom corner.
            double topLimit = hi;

            // The bottom corner uses C, P and BottomFlangeThickness, measured up from the bottom.
            // Its points are then shifted by −Height in y and by Height·tan in x, because this
            // region's origin is at the top.
            c2 = C - S;
            h15 = BottomFlangeThickness + P;

            c2j = C;
            hj = BottomFlangeThickness + S + P;

            cj = C - (S + offsetC);
            hi = BottomFlangeThickness + R + P;

            ptA = new Point2D(Height * tan + c2 + ruteInsert, h15 - Height);
            p1 = new Point2D(Height * tan + c2j + ruteInsert, hj - Height);
            p2 = new Point2D(Height * tan + cj + ruteInsert, hi - Height);

            double d2 = (BottomFlangeThickness - F - E) * Math.Tan(G * Math.PI / 180);
            w1 = F * Math.Tan(H * Math.PI / 180);

            // Slanted edge from the top cope down to the bottom cope, following the web angle
            // between them.
            macroRegion.DrawLine(ruteInsert + (TopFlangeThickness + B) * tan, topLimit, ruteInsert + (Height - TopFlangeThickness - B) * tan, hi - Height, 0, 0, 0, 0);
            macroRegion.DrawLine(ruteInsert + (Height - TopFlangeThickness - B) * tan, hi - Height, cj + ruteInsert + Height * tan, hi - Height, 0, 0, 0, 0);

            macroRegion.DrawArc(p1, p2, R, false);
            macroRegion.DrawArc(ptA, p1, S, false);

            // Drops straight down from the S arc's end to the bottom flange's inner face. The
            // bottom chamfers then run out to y = −Height.
            macroRegion.DrawLine(ptA.X, ptA.Y, ptA.X, BottomFlangeThickness - Height, 0, 0, 0, 0);
            macroRegion.DrawLine(ptA.X, BottomFlangeThickness - Height, ruteInsert + (Height - TopFlangeThickness + F) * tan + w1, BottomFlangeThickness - Height, 0, 0, 0, 0);
            macroRegion.DrawLine(ruteInsert + (Height - TopFlangeThickness + F) * tan + w1, BottomFlangeThickness - Height, ruteInsert + (Height - TopFlangeThickness + F) * tan, -Height + BottomFlangeThickness - F, 0, 0, 0, 0);
            macroRegion.DrawLine(ruteInsert + (Height - TopFlangeThickness + F) * tan, -Height + BottomFlangeThickness - F, ruteInsert + (Height - TopFlangeThickness + F + E) * tan, -Height + BottomFlangeThickness - F - E, 0, 0, 0, 0);
            macroRegion.DrawLine(ruteInsert + (Height - TopFlangeThickness + F + E) * tan, -Height + BottomFlangeThickness - F - E, ruteInsert + (Height - TopFlangeThickness + F + E) * tan + d2, -Height, 0, 0, 0, 0);
            macroRegion.DrawLine(ruteInsert + (Height - TopFlangeThickness + F + E) * tan + d2, -Height, 0, -Height, 0, 0, 0, 0);

            // Closes the outline up the x = 0 edge, back to the origin.
            macroRegion.DrawLine(0, -Height, 0, 0, 0, 0, 0, 0);
            regions.Add(macroRegion);

            // Tied to the web region. Its width is d1, the top chamfer value.
            MacroRegion flangeRegion = new MacroRegion(PartPlane.TopFlange, OriginType.Default, macroRegion);
            // Closed rectangle spanning the full flange width, symmetric about y = 0.
            flangeRegion.DrawLine(0, TopFlangeWidth / 2, d1, TopFlangeWidth / 2, 0, 0, 0, 0);
            flangeRegion.DrawLine(d1, TopFlangeWidth / 2, d1, -TopFlangeWidth / 2, 0, 0, 0, 0);
            flangeRegion.DrawLine(d1, -TopFlangeWidth / 2, 0, -TopFlangeWidth / 2, 0, 0, 0, 0);
            flangeRegion.DrawLine(0, -TopFlangeWidth / 2, 0, TopFlangeWidth / 2, 0, 0, 0, 0);
            regions.Add(flangeRegion);

        }

        /// <summary>
        /// Unlike the angled path, this draws the top and bottom copes as separate web regions. The
        /// top one is measured from the top-left corner with negative y, and the bottom one from
        /// the bottom-left with positive y. Each is followed by its own flange rectangle tied to
        /// it.
        /// </summary>
        private void DrawStraightMilling()
        {
            double offsetC = Math.Sqrt(R * R - 2 * R * S);

            double c2, h2, c2j, hj, cj, hi;
            double d1, w1;
            Point2D ptA, ptB, ptC;

            c2 = J - S;
            h2 = -TopFlangeThickness - Q;

            c2j = J;
            hj = -TopFlangeThickness - Q - S;

            cj = J - (S + offsetC);
            hi = -TopFlangeThickness - R - Q;

            ptA = new Point2D(c2, h2);
            ptB = new Point2D(c2j, hj);
            ptC = new Point2D(cj, hi);

            d1 = (TopFlangeThickness - M - L) * Math.Tan(N * Math.PI / 180);
            w1 = M * Math.Tan(O * Math.PI / 180);

            MacroRegion macroRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.TopLeft);
            macroRegion.DrawLine(0, 0, d1, 0, 0, 0, 0, 0);
            // The chamfer runs back from (d1, 0) to x = 0 at depth TopFlangeThickness − L − M. The
            // outline then goes L straight down and takes the O° chamfer out to the flange's inner
            // face.
            macroRegion.DrawLine(d1, 0, 0, -TopFlangeThickness + L + M, 0, 0, 0, 0);
            macroRegion.DrawLine(0, -TopFlangeThickness + L + M, 0, -TopFlangeThickness + M, 0, 0, 0, 0);
            macroRegion.DrawLine(0, -TopFlangeThickness + M, w1, -TopFlangeThickness, 0, 0, 0, 0);
            macroRegion.DrawLine(w1, -TopFlangeThickness, J - S, -TopFlangeThickness, 0, 0, 0, 0);
            macroRegion.DrawLine(J - S, -TopFlangeThickness, c2, h2, 0, 0, 0, 0);

            macroRegion.DrawArc(ptB, ptA, S, false);
            macroRegion.DrawArc(ptC, ptB, R, false);

            // Closes back along the cope's lower edge hi and up the x = 0 edge.
            macroRegion.DrawLine(cj, hi, 0, hi, 0, 0, 0, 0);
            macroRegion.DrawLine(0, hi, 0, 0, 0, 0, 0, 0);
            regions.Add(macroRegion);

            MacroRegion topRegion = new MacroRegion(PartPlane.TopFlange, OriginType.Default, macroRegion);
            topRegion.DrawLine(0, TopFlangeWidth / 2, d1, TopFlangeWidth / 2, 0, 0, 0, 0);
            topRegion.DrawLine(d1, TopFlangeWidth / 2, d1, -TopFlangeWidth / 2, 0, 0, 0, 0);
            topRegion.DrawLine(d1, -TopFlangeWidth / 2, 0, -TopFlangeWidth / 2, 0, 0, 0, 0);
            topRegion.DrawLine(0, -TopFlangeWidth / 2, 0, TopFlangeWidth / 2, 0, 0, 0, 0);
            regions.Add(topRegion);

            c2 = C - S;
            h2 = BottomFlangeThickness + P;

            c2j = C;
            hj = BottomFlangeThickness + S + P;

            cj = C - (S + offsetC);
            hi = BottomFlangeThickness + R + P;

            ptA = new Point2D(c2, h2);
            ptB = new Point2D(c2j, hj);
            ptC = new Point2D(cj, hi);

            // Reuses d1 and w1 for the bottom chamfers, built from G, H, E and F.
            d1 = (BottomFlangeThickness - F - E) * Math.Tan(G * Math.PI / 180);
            w1 = F * Math.Tan(H * Math.PI / 180);

            MacroRegion macroRegion2 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            macroRegion2.DrawLine(0, 0, d1, 0, 0, 0, 0, 0);
            macroRegion2.DrawLine(d1, 0, 0, BottomFlangeThickness - F - E, 0, 0, 0, 0);
            macroRegion2.DrawLine(0, BottomFlangeThickness - F - E, 0, BottomFlangeThickness - F, 0, 0, 0, 0);
            macroRegion2.DrawLine(0, BottomFlangeThickness - F, w1, BottomFlangeThickness, 0, 0, 0, 0);
            macroRegion2.DrawLine(w1, BottomFlangeThickness, C - S, BottomFlangeThickness, 0, 0, 0, 0);
            macroRegion2.DrawLine(C - S, BottomFlangeThickness, c2, h2, 0, 0, 0, 0);

            // The arc endpoints are in the reverse order of the top region's, matching the
            // vertically mirrored coordinates.
            macroRegion2.DrawArc(ptA, ptB, S, false);
            macroRegion2.DrawArc(ptB, ptC, R, false);

            macroRegion2.DrawLine(cj, hi, 0, hi, 0, 0, 0, 0);
            macroRegion2.DrawLine(0, hi, 0, 0, 0, 0, 0, 0);
            regions.Add(macroRegion2);

            MacroRegion bottomRegion = new MacroRegion(PartPlane.TopFlange, OriginType.Default, macroRegion2);
            bottomRegion.DrawLine(0, BottomFlangeWidth / 2, d1, BottomFlangeWidth / 2, 0, 0, 0, 0);
            bottomRegion.DrawLine(d1, BottomFlangeWidth / 2, d1, -BottomFlangeWidth / 2, 0, 0, 0, 0);
            bottomRegion.DrawLine(d1, -BottomFlangeWidth / 2, 0, -BottomFlangeWidth / 2, 0, 0, 0, 0);
            bottomRegion.DrawLine(0, -BottomFlangeWidth / 2, 0, BottomFlangeWidth / 2, 0, 0, 0, 0);
            regions.Add(bottomRegion);
        }

        private void DrawHoles()
        {
        }

    }
}
