/*
 * Builds four regions from the inherited parameters: a closed front-web contour, a straight line
 * across the bottom flange, a six-sided contour on a second bottom-flange region, and a vertical
 * line on a second web region. Each flange region is paired with a web region through its
 * constructor. All points are computed first, then the web contour is drawn as one closed walk
 * from p14 through p1 to p12 and back to p14. In that walk, arcs or straight lines are chosen by
 * R, S and the flange-thickness ratios.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F28")]
    sealed class G1F28 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion webRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion BottomRegion = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, webRegion);
            MacroRegion TopRegion = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
            MacroRegion TopWebRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, TopRegion);
            #region POINTS
            // p1 is where the circle of radius R centred at (A, B) meets y =
            // BottomFlangeThickness, with k = (B - BottomFlangeThickness)/R. Example: A 50, R 10,
            // B 16 and BottomFlangeThickness 10 give k 0.6, cos(asin 0.6) 0.8 and p1 (58, 10); p2
            // (40, 16) lies on the same circle.
            Point2D p1 = new Point2D(A + R * Math.Cos(Math.Asin((B - BottomFlangeThickness) / R)), BottomFlangeThickness);
            // When k is 1 or more, the circle's lowest point is on or above the flange line. p1
            // then falls back to (A + R, BottomFlangeThickness), and the branch further down draws
            // a straight line to p2 instead of an arc.
            if ((B - BottomFlangeThickness) / R >= 1) p1 = new Point2D(A + R, BottomFlangeThickness);
            Point2D p2 = new Point2D(A - R, B);
            // p3 to p6 cut the left corners at (0, B) and (0, Height - B) back by |S|. The sign of
            // S only affects how each cut is drawn.
            Point2D p3 = new Point2D(Math.Abs(S), B);
            Point2D p4 = new Point2D(0, B + Math.Abs(S));
            Point2D p5 = new Point2D(0, Height - B - Math.Abs(S));
            Point2D p6 = new Point2D(Math.Abs(S), Height - B);
            Point2D p7 = new Point2D(A - R, Height - B);
            Point2D p8 = new Point2D();
            // p8 mirrors p1 at the top flange, using the top-flange ratio and the same
            // fallback at A + R.
            if ((B - TopFlangeThickness) / R < 1) p8 = new Point2D(A + R * Math.Cos(Math.Asin((B - TopFlangeThickness) / R)), Height - TopFlangeThickness);
            else p8 = new Point2D(A + R, Height - TopFlangeThickness);
            Point2D p9 = new Point2D(A + C * Math.Tan(BETA * Math.PI / 180), Height - TopFlangeThickness);
            Point2D p10 = new Point2D(A, Height - TopFlangeThickness + C + D);
            Point2D p11 = new Point2D(A, Height - TopFlangeThickness + C);
            // p12 and p14 put the contour's left edge at x = -1, one unit left of the origin.
            Point2D p12 = new Point2D(-1, Height);
            // p13 and p15 share the same x, so the slanted edges at the top and bottom of the
            // contour end at equal offsets from A.
            Point2D p13 = new Point2D(A + (BottomFlangeThickness - C - D) * Math.Tan(ALFA * Math.PI / 180), Height);
            Point2D p14 = new Point2D(-1, 0);
            Point2D p15 = new Point2D(A + (BottomFlangeThickness - C - D) * Math.Tan(ALFA * Math.PI / 180), 0);
            Point2D p16 = new Point2D(A, BottomFlangeThickness - C);
            Point2D p17 = new Point2D(A, BottomFlangeThickness - C - D);
            Point2D p18 = new Point2D(A + C * Math.Tan(BETA * Math.PI / 180), BottomFlangeThickness);
            // p20 to p25 repeat the six-point pattern with H, I, F and G. p20 and p25 sit
            // WebThickness/2 either side of the flange centre line, and p22 and p21 step down from
            // p20 by H and by H + I.
            Point2D p20 = new Point2D(0, BottomFlangeWidth / 2.0 + WebThickness / 2.0);
            Point2D p21 = new Point2D(0, BottomFlangeWidth / 2.0 + WebThickness / 2.0 - H - I);
            Point2D p22 = new Point2D(0, BottomFlangeWidth / 2.0 + WebThickness / 2.0 - H);
            Point2D p23 = new Point2D(H * Math.Tan(F * Math.PI / 180), BottomFlangeWidth / 2.0 + WebThickness / 2.0);
            Point2D p24 = new Point2D((WebThickness - H - I) * Math.Tan(G * Math.PI / 180), BottomFlangeWidth / 2.0 - WebThickness / 2.0);
            Point2D p25 = new Point2D(0, BottomFlangeWidth / 2.0 - WebThickness / 2.0);
            #endregion
            webRegion.DrawLine(p14, p15, 0, 0);
            webRegion.DrawLine(p15, p17, 0, 0);
            webRegion.DrawLine(p17, p16, 0, 0);
            webRegion.DrawLine(p16, p18, 0, 0);
            webRegion.DrawLine(p18, p1, 0, 0);
            if ((B - BottomFlangeThickness) / R < 1)
            {
                // With R equal to 0, nothing is drawn between p1 and p2.
                if (R != 0) webRegion.DrawArc(p1, p2, R, false, 0, 0, 0, 0);
            }
            else webRegion.DrawLine(p1, p2, 0, 0);
            webRegion.DrawLine(p2, p3, 0, 0);
            // Both arc branches pass the same direction flag but swap the endpoints, so the sign
            // of S decides which end each arc starts from. An S of 0 gives a straight chamfer.
            if (S < 0)
                webRegion.DrawArc(p3, p4, Math.Abs(S), false, 0, 0, 0, 0);
            else if (S > 0)
            {
                webRegion.DrawArc(p4, p3, Math.Abs(S), false, 0, 0, 0, 0);
            }
            else
                webRegion.DrawLine(p3, p4, 0, 0);
            webRegion.DrawLine(p4, p5, 0, 0);
            if (S < 0)
                webRegion.DrawArc(p5, p6, Math.Abs(S), false, 0, 0, 0, 0);
            else if (S > 0)
            {
                webRegion.DrawArc(p6, p5, Math.Abs(S), false, 0, 0, 0, 0);
            }
            else
                webRegion.DrawLine(p5, p6, 0, 0);
            webRegion.DrawLine(p6, p7, 0, 0);
            if ((B - TopFlangeThickness) / R < 1)
            {
                if (R != 0) webRegion.DrawArc(p7, p8, R, false, 0, 0, 0, 0);
            }
            else webRegion.DrawLine(p7, p8, 0, 0);
            webRegion.DrawLine(p8, p9, 0, 0);
            webRegion.DrawLine(p9, p11, 0, 0);
            webRegion.DrawLine(p11, p10, 0, 0);
            webRegion.DrawLine(p10, p13, 0, 0);
            webRegion.DrawLine(p13, p12, 0, 0);
            webRegion.DrawLine(p12, p14, 0, 0);
            #region Stopka
            // The flange line spans the full BottomFlangeWidth at p15's x, where the web contour
            // meets the bottom edge.
            BottomRegion.DrawLine(p15.X, 0, p15.X, BottomFlangeWidth, 0, 0);
            #endregion

            #region Stopka
            TopRegion.DrawLine(p25, p24, 0, 0);
            TopRegion.DrawLine(p24, p21, 0, 0);
            TopRegion.DrawLine(p21, p22, 0, 0);
            TopRegion.DrawLine(p22, p23, 0, 0);
            TopRegion.DrawLine(p23, p20, 0, 0);
            TopRegion.DrawLine(p20, p25, 0, 0);
            #endregion
            TopWebRegion.DrawLine(0, -B - Math.Abs(S), 0, Height - 3 * (B + Math.Abs(S)));
            regions.Add(webRegion);
            regions.Add(BottomRegion);
            regions.Add(TopRegion);
            regions.Add(TopWebRegion);
        }
    }
}
