/*
 * Two macro managers turn the macro's A to E and R parameters and the part's profile dimensions
 * into closed 2D cut outlines, which they add as MacroRegion objects to the inherited regions
 * list. Draw2D branches on the profile's SectionType, picks a plane and origin, computes the
 * corner points and draws one loop of segments that ends where it started. G2F05 rounds the corner
 * near x=A with an arc of radius R from MacroRegion.GetArcFromLines. G2F06 keeps that corner sharp
 * and puts a circle of radius R centred on it in a second region.
 */
using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    /// <summary>
    /// The outline's slanted edge runs from x=0 to the corner at x=A and passes through a point at
    /// x=E; the corner gets a radius R fillet when R is nonzero, and each Draw2D branch adds
    /// exactly one region.
    /// </summary>
    [MacroModeler(RobotName = "G2F05", MillName = "SAAI01", DDXName = "SAAI01", BreakTranslation = true)]
    internal sealed class G2F05 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            // The U branch measures heights down from BottomFlangeWidth. p1 lies on the line from
            // (0, BottomFlangeWidth - D) to p2, and p0 sits C above that line's start. Example:
            // BottomFlangeWidth 100, A 50, B 20, C 5, D 40 and E 25 give p0 (0,65), p1 (25,70) and
            // p2 (50,80).
            if (macro.Part.GetProfile().Type == SectionType.U)
            {
                MacroRegion temp = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft,
                    TopFlangeThickness + WebRadius);
                Point2D p0 = new Point2D(0,   BottomFlangeWidth - D + C),
                        p1 = new Point2D(E,  (D - B) * E / A + BottomFlangeWidth - D),
                        p2 = new Point2D(A,   BottomFlangeWidth - B),
                        p3 = new Point2D(A,   0),
                        p4 = new Point2D(0,   0);

                // The arc is computed before the R check but only used when R is nonzero; the
                // drawing joins StartPoint to the first point passed (p3) and EndPoint to the
                // third (p1), so the arc stands in for the corner p2.
                Arc2D spline = MacroRegion.GetArcFromLines(p3, p2, p1, R);
                temp.DrawLine(p0, p1);
                // With a fillet the loop goes from p1 to the arc's end, along the arc to its
                // start, then to p3; without one it passes through the sharp corner p2.
                if (R != 0)
                {
                    temp.DrawLine(p1, spline.EndPoint);

                    temp.DrawArc(spline.StartPoint, spline.EndPoint, spline.Radius);

                    temp.DrawLine(spline.StartPoint, p3);
                }
                else
                {
                    temp.DrawLine(p1, p2);
                    temp.DrawLine(p2, p3);
                }

                temp.DrawLine(p3, p4);
                temp.DrawLine(p4, p0);
                regions.Add(temp);
            }
            else if (macro.Part.GetProfile().Type == SectionType.BF)
            {
                // The BF branch draws on the front web with Height as the top reference and no
                // third constructor argument; its p1 is the corner at x=A and p2 the point at x=E,
                // the reverse of the U branch naming.
                MacroRegion temp = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

                Point2D p0 = new Point2D(0,  Height - D + C),
                        p1 = new Point2D(A,  Height - B),
                        p2 = new Point2D(E,  (D - B) * E / A + Height - D),
                        p3 = new Point2D(A,  0),
                        p4 = new Point2D(0,  0);

                Arc2D spline = MacroRegion.GetArcFromLines(p3, p1, p2, R);
                temp.DrawLine(p0, p2);
                if (R != 0)
                {
                    temp.DrawLine(p2, spline.EndPoint);
                    temp.DrawArc(spline.StartPoint, spline.EndPoint, spline.Radius);
                    temp.DrawLine(spline.StartPoint, p3);
                }
                else
                {
                    temp.DrawLine(p2, p1);
                    temp.DrawLine(p1, p3);
                }
                temp.DrawLine(p3, p4);
                temp.DrawLine(p4, p0);
                regions.Add(temp);
            }
            else if (macro.Part.GetProfile().Type == SectionType.L)
            {
                // The L branch measures B, C and D upward from y=0 and closes along the top at
                // Height. p4 lies on the line from (0, D) to p3 and p5 sits C below it; A 50, B
                // 20, C 5, D 40 and E 25 give p5 (0,35), p4 (25,30) and p3 (50,20).
                MacroRegion temp = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft,
                    TopFlangeWidth);

                Point2D p5 = new Point2D(0,   D - C),
                        p4 = new Point2D(E,  (B - D) * E / A + D),
                        p3 = new Point2D(A,   B),
                        p2 = new Point2D(A, Height),
                        p1 = new Point2D(0, Height);

                // Here StartPoint is joined to p4 and EndPoint to p2, so the segments around the
                // arc are drawn in the opposite order from the U branch.
                Arc2D spline = MacroRegion.GetArcFromLines(p4, p3, p2, R);

                temp.DrawLine(p5, p4);
                if (R != 0)
                {
                    temp.DrawLine(p4, spline.StartPoint);
                    temp.DrawArc(spline.StartPoint, spline.EndPoint, spline.Radius);
                    temp.DrawLine(spline.EndPoint, p2);
                }
                else
                {
                    temp.DrawLine(p4, p3);
                    temp.DrawLine(p3, p2);
                }
                temp.DrawLine(p2, p1);
                temp.DrawLine(p1, p5);

                regions.Add(temp);
            }
            else
            {
                // Other section types use the Default origin and put the top edge at half of
                // BottomFlangeWidth, with the same point layout as the L branch.
                MacroRegion temp = new MacroRegion(PartPlane.TopFlange, OriginType.Default,
                    TopFlangeThickness + WebRadius);
                Point2D p5 = new Point2D(0,   D - C),
                        p4 = new Point2D(E,  (B - D) * E / A + D),
                        p3 = new Point2D(A, B),
                        p2 = new Point2D(A,  BottomFlangeWidth / 2),
                        p1 = new Point2D(0,  BottomFlangeWidth / 2);

                Arc2D spline = MacroRegion.GetArcFromLines(p4, p3, p2, R);
                temp.DrawLine(p5, p4);
                if (R != 0)
                {
                    temp.DrawLine(p4, spline.StartPoint);
                    temp.DrawArc(spline.StartPoint, spline.EndPoint, spline.Radius);
                    temp.DrawLine(spline.EndPoint, p2);
                }
                else
                {
                    temp.DrawLine(p4, p3);
                    temp.DrawLine(p3, p2);
                }
                temp.DrawLine(p2, p1);
                temp.DrawLine(p1, p5);
                regions.Add(temp); 
            }
        }

        /// <summary>
        /// Builds one bottom flange region from raw coordinates, with TopFlangeWidth / 2 as the
        /// outer edge; the fillet is skipped when GetArcFromLines returns null or the absolute
        /// value of R is not above 1e-06.
        /// </summary>
        private void Draw2D22X()
        {
            MacroRegion mCenter = new MacroRegion(PartPlane.BottomFlange, OriginType.Default);
            Arc2D spline = null;
            if (macro.Part.GetProfile().Type == SectionType.U)
            {
                // For U sections the corner at (A, TopFlangeWidth / 2 - B) is rounded, and the
                // loop closes along the bottom edge at -TopFlangeWidth / 2.
                spline = MacroRegion.GetArcFromLines(A, -TopFlangeWidth / 2, A, TopFlangeWidth / 2 - B,
                    0, TopFlangeWidth / 2 - B, R);
                if (spline != null && Math.Abs(R) > 1e-06)
                {
                    mCenter.DrawLine(0, TopFlangeWidth / 2 - (double)B, spline.EndPoint.X, spline.EndPoint.Y);
                    mCenter.DrawArc(spline.StartPoint, spline.EndPoint, spline.Radius);
                    mCenter.DrawLine(spline.StartPoint.X, spline.StartPoint.Y, A, -TopFlangeWidth / 2);
                    mCenter.DrawLine(A, -TopFlangeWidth / 2, (double)0, -TopFlangeWidth / 2);
                }
                else
                {
                    mCenter.DrawLine(0, TopFlangeWidth /2 - (double)B, A, TopFlangeWidth /2 - (double)B);
                    mCenter.DrawLine(A, TopFlangeWidth /2 - (double)B, A, -TopFlangeWidth /2);
                    mCenter.DrawLine(A, -TopFlangeWidth /2, (double)0, -TopFlangeWidth / 2);
                }

                mCenter.DrawLine(0, -TopFlangeWidth / 2, 0, TopFlangeWidth /2 - (double)B);
            }
            else
            {
                spline = MacroRegion.GetArcFromLines(0, B, A, B, A, TopFlangeWidth /2, R);
                mCenter.DrawLine(0, TopFlangeWidth / 2, A, TopFlangeWidth / 2);
                if (spline != null && Math.Abs(R) > 1e-06)
                {
                    // Starts from the path's current end, which is (A, TopFlangeWidth / 2) after
                    // the line drawn above.
                    mCenter.DrawLine(mCenter.Path.EndPoint.X, mCenter.Path.EndPoint.Y, spline.EndPoint.X, spline.EndPoint.Y);
                    mCenter.DrawArc(spline.StartPoint, spline.EndPoint, spline.Radius);
                    mCenter.DrawLine(spline.StartPoint.X, spline.StartPoint.Y, 0, B);
                }
                else
                {
                    mCenter.DrawLine(A, TopFlangeWidth / 2, A, B);
                    mCenter.DrawLine(A, B, 0, B);
                }
                mCenter.DrawLine(0, B, 0, TopFlangeWidth / 2);
            }

            regions.Add(mCenter);

        }

    }


    /// <summary>
    /// Draws the same outlines as G2F05 but leaves corner p3 sharp. Each branch adds two regions,
    /// and nothing is drawn into the second one when R is zero.
    /// </summary>
    [MacroModeler(RobotName = "G2F06", MillName = "SAAI02", DDXName = "SAAI02", BreakTranslation = true)]
    internal sealed class G2F06 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            if (macro.Part.GetProfile().Type == SectionType.U)
            {
                MacroRegion temp1 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft,
                    TopFlangeThickness + WebRadius);
                MacroRegion temp2 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft,
                    TopFlangeThickness + WebRadius);
                // p2 gives the same height as G2F05's p1, BottomFlangeWidth - D + (D - B) * E / A,
                // written as BottomFlangeWidth minus the L branch height.
                Point2D p1 = new Point2D(0,   BottomFlangeWidth - D + C),
                        p2 = new Point2D(E,   BottomFlangeWidth - ((B - D) * E / A + D)),
                        p3 = new Point2D(A,   BottomFlangeWidth - B),
                        p4 = new Point2D(A,   0),
                        p5 = new Point2D(0,   0);

                temp1.DrawLine(p1, p2);
                temp1.DrawLine(p2, p3);
                temp1.DrawLine(p3, p4);
                temp1.DrawLine(p4, p5);
                temp1.DrawLine(p5, p1);

                if (R != 0)
                {
                    temp2.DrawCircle(p3, R);
                }

                regions.Add(temp1);
                regions.Add(temp2);
            }
            else if (macro.Part.GetProfile().Type == SectionType.L)
            {
                // Unlike the L branch in G2F05, this one passes BottomFlangeThickness + WebRadius
                // to both regions and closes the top at TopFlangeWidth rather than Height.
                MacroRegion temp1 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft,
                    BottomFlangeThickness + WebRadius);
                MacroRegion temp2 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft,
                    BottomFlangeThickness + WebRadius);
                Point2D p5 = new Point2D(0, D - C),
                        p4 = new Point2D(E, (B - D) * E / A + D),
                        p3 = new Point2D(A, B),
                        p2 = new Point2D(A, TopFlangeWidth),
                        p1 = new Point2D(0,TopFlangeWidth);

                temp1.DrawLine(p5, p4);
                temp1.DrawLine(p4, p3);
                temp1.DrawLine(p3, p2);
                temp1.DrawLine(p2, p1);
                temp1.DrawLine(p1, p5);

                if (R != 0)
                {
                    temp2.DrawCircle(p3, R);
                }
                regions.Add(temp1);
                regions.Add(temp2);
            }
            else
            {
                MacroRegion temp1 = new MacroRegion(PartPlane.TopFlange, OriginType.Default,
                    TopFlangeThickness + WebRadius);
                MacroRegion temp2 = new MacroRegion(PartPlane.TopFlange, OriginType.Default,
                    TopFlangeThickness + WebRadius);
                Point2D p5 = new Point2D(0,  D - C),
                        p4 = new Point2D(E,  (B - D) * E / A + D),
                        p3 = new Point2D(A,  B),
                        p2 = new Point2D(A,  BottomFlangeWidth / 2),
                        p1 = new Point2D(0,  BottomFlangeWidth / 2);
                temp1.DrawLine(p5, p4);
                temp1.DrawLine(p4, p3);
                temp1.DrawLine(p3, p2);
                temp1.DrawLine(p2, p1);
                temp1.DrawLine(p1, p5);
                if (R != 0)
                {
                    temp2.DrawCircle(p3, R);
                }
                regions.Add(temp1);
                regions.Add(temp2);
            }
        }
    }
}
