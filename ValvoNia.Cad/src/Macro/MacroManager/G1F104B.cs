/*
 * Builds the G1F104A outlines with the part turned over. The front rectangle spans from
 * BottomFlangeThickness to Height instead of from 0 to Height - BottomFlangeThickness. The notched
 * profile moves to the bottom flange plane, and the strip and circle move to the top flange plane.
 * X and Xr are derived the same way, so all five regions again share the line x = X before being
 * added to the inherited regions list. LeftColumn, built with woodStripeRegion as its third
 * argument, needs that region created first.
 */
using System;
                                                    using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    /// <summary>
    /// Профнастил перевернутый
    /// </summary>
    [MacroModeler(RobotName = "G1F104B")]
    sealed class G1F104B : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion woodStripeRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

            MacroRegion LeftColumn = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, woodStripeRegion);
            MacroRegion LeftStipeBottom = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, (TopFlangeThickness + WebRadius));

            MacroRegion leftStripeTop = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);
            MacroRegion leftCircle = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);


            // Xr places the circle centre so that the circle of radius R meets x = 0 at y = 0 and
            // y = TopFlangeWidth, which requires TopFlangeWidth to be no more than 2 * R; X then
            // sits E beyond the circle's rightmost point at R - Xr.
            double Xr = R * Math.Cos(Math.Asin(TopFlangeWidth / (2 * R)));
            double X = ((double)R - Xr + (double)E);


            Point2D p1 = new Point2D(0, BottomFlangeThickness);
            Point2D p2 = new Point2D(X, BottomFlangeThickness);
            Point2D p3 = new Point2D(X, Height);
            Point2D p4 = new Point2D(0, Height);

            // The notched profile uses the same points as in G1F104A but is traced upward from y =
            // 0, in the opposite direction; the shape stays symmetric about BottomFlangeWidth / 2,
            // with the slot between BottomFlangeWidth / 2 - C and BottomFlangeWidth / 2 + C.
            Point2D p5 = new Point2D(0, 0);
            Point2D p6 = new Point2D(X + A + B, 0);
            Point2D p7 = new Point2D(X + A, BottomFlangeWidth / 2 - D - C);
            Point2D p8 = new Point2D(X + A, BottomFlangeWidth / 2 - C);
            Point2D p9 = new Point2D(X, BottomFlangeWidth / 2 - C);
            Point2D p10 = new Point2D(X, BottomFlangeWidth / 2 + C);
            Point2D p11 = new Point2D(X + A, BottomFlangeWidth / 2 + C);
            Point2D p12 = new Point2D(X + A, BottomFlangeWidth / 2 + D + C);
            Point2D p13 = new Point2D(X + A + B, BottomFlangeWidth);
            Point2D p14 = new Point2D(0, BottomFlangeWidth);


            // The circle centre and the strip of height F centred on TopFlangeWidth / 2 are the
            // same as in G1F104A; only the plane they are drawn on differs.
            Point2D p15 = new Point2D(-Xr, TopFlangeWidth / 2);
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

            // As in G1F104A, one line at x = X, centred on BottomFlangeWidth / 2, of length
            // WebThickness + 2 * WebRadius.
            LeftColumn.DrawLine(p2.X, BottomFlangeWidth / 2 - WebThickness / 2 - WebRadius, p2.X, BottomFlangeWidth / 2 + WebThickness / 2 + WebRadius);

            regions.Add(woodStripeRegion);
            regions.Add(LeftStipeBottom);
            regions.Add(leftStripeTop);
            regions.Add(leftCircle);
            regions.Add(LeftColumn);
        }
    }
}
