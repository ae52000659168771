/*
 * Builds the 2D outlines for the G1F104A robot macro, a rectangle on the front web plus a notched
 * profile, a strip, a circle and one line on the flanges, and adds the five regions to the
 * inherited regions list. Every region is positioned from X, which is derived from R, E and
 * TopFlangeWidth, so they share the reference line x = X. LeftColumn takes woodStripeRegion as its
 * third constructor argument, so the web region must be created first.
 */
using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    /// <summary>
    /// Профнастил
    /// </summary>
    [MacroModeler(RobotName = "G1F104A")]
    sealed class G1F104A : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion woodStripeRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

            MacroRegion LeftColumn = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, woodStripeRegion);
            MacroRegion LeftStipeBottom = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, (TopFlangeThickness + WebRadius));

            MacroRegion leftStripeTop = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
            MacroRegion leftCircle = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);

            // Xr is the distance from the centre of a circle of radius R to a chord of length
            // TopFlangeWidth, so the circle centred at p15 = (-Xr, TopFlangeWidth / 2) crosses x =
            // 0 at exactly y = 0 and y = TopFlangeWidth; TopFlangeWidth must not exceed 2 * R,
            // since Math.Asin returns NaN above 1, and when they are equal Xr is 0 and X is R + E.
            double Xr = R * Math.Cos(Math.Asin(TopFlangeWidth / (2 * R)));
            // R - Xr is how far the circle reaches to the right of x = 0, so X lies E beyond the
            // circle's rightmost point.
            double X = ((double)R - Xr + (double)E);
            
            
            Point2D p1 = new Point2D(0, Height - BottomFlangeThickness);
            Point2D p2 = new Point2D(X, Height - BottomFlangeThickness);
            Point2D p3 = new Point2D(X, 0);
            Point2D p4 = new Point2D(0, 0);

            // The profile is symmetric about BottomFlangeWidth / 2: a slot 2 * C wide runs from X
            // to X + A, widens by D on each side, then slants to the full width at X + A + B;
            // BottomFlangeWidth = 100, C = 5 and D = 10 put the slot at y 45 to 55 and the slant
            // starts at 35 and 65.
            Point2D p5 = new Point2D(0, BottomFlangeWidth);
            Point2D p6 = new Point2D(X + A + B, BottomFlangeWidth);
            Point2D p7 = new Point2D(X + A, BottomFlangeWidth / 2 + D + C);
            Point2D p8 = new Point2D(X + A, BottomFlangeWidth / 2 + C);
            Point2D p9 = new Point2D(X, BottomFlangeWidth / 2 + C);
            Point2D p10 = new Point2D(X, BottomFlangeWidth / 2 - C);
            Point2D p11 = new Point2D(X + A, BottomFlangeWidth / 2 - C);
            Point2D p12 = new Point2D(X + A, BottomFlangeWidth / 2 - D - C);
            Point2D p13 = new Point2D(X + A + B, 0);
            Point2D p14 = new Point2D(0, 0);

            Point2D p15 = new Point2D(-Xr, TopFlangeWidth / 2);
            // leftStripeTop is a strip of height F centred on TopFlangeWidth / 2, running from x =
            // 0 to X.
            Point2D p16 = new Point2D(0, TopFlangeWidth / 2 - F / 2);
            Point2D p17 = new Point2D(X, TopFlangeWidth / 2 - F / 2);
            Point2D p18 = new Point2D(X, TopFlangeWidth / 2 + F / 2);
            Point2D p19 = new Point2D(0, TopFlangeWidth / 2 + F / 2);


            woodStripeRegion.DrawLine(p1, p2);
            woodStripeRegion.DrawLine(p2, p3);
            woodStripeRegion.DrawLine(p3, p4);
            woodStripeRegion.DrawLine(p4, p1);

            LeftStipeBottom.DrawLine(p5, p6);
            LeftStipeBottom.DrawLine(p6, p7);
            LeftStipeBottom.DrawLine(p7, p8);
            LeftStipeBottom.DrawLine(p8, p9);
            LeftStipeBottom.DrawLine(p9, p10);
            LeftStipeBottom.DrawLine(p10, p11);
            LeftStipeBottom.DrawLine(p11, p12);
            LeftStipeBottom.DrawLine(p12, p13);
            LeftStipeBottom.DrawLine(p13, p14);
            LeftStipeBottom.DrawLine(p14, p5);

            leftStripeTop.DrawLine(p16, p17);
            leftStripeTop.DrawLine(p17, p18);
            leftStripeTop.DrawLine(p18, p19);
            leftStripeTop.DrawLine(p19, p16);

            leftCircle.DrawCircle(p15, R);

            // One line at x = X, centred on BottomFlangeWidth / 2, whose length is WebThickness +
            // 2 * WebRadius.
            LeftColumn.DrawLine(p2.X, BottomFlangeWidth / 2 - WebThickness / 2 - WebRadius, p2.X, BottomFlangeWidth / 2 + WebThickness / 2 + WebRadius);

            regions.Add(woodStripeRegion);
            regions.Add(LeftStipeBottom);
            regions.Add(leftStripeTop);
            regions.Add(leftCircle);
            regions.Add(LeftColumn);

        }
    }

    

}
