/*
 * Builds the 2D outlines for the G1F103 robot macro as six MacroRegion objects, one on the front
 * web and the rest on the top and bottom flanges, then adds them all to the inherited regions
 * list. All points are computed first from the part dimensions and the single-letter parameters.
 * Then each region is traced as a closed polygon, with arcs possible in the web outline, except
 * LeftStripe, which is one line. Values multiplied by Math.PI / 180 go into Math.Tan, so those
 * parameters are taken in degrees.
 */
using System;

using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    
    /// <summary>
    /// Швеллер
    /// </summary>
    [MacroModeler(RobotName = "G1F103")]
    sealed class G1F103 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion woodStripeRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

            MacroRegion LeftColumn = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            // topTrapeze gets LeftColumn as its third constructor argument, so LeftColumn has to
            // be declared and created before this line or the code does not compile; BottomStripe
            // depends on rightStripe the same way.
            MacroRegion topTrapeze = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, LeftColumn);

            MacroRegion rightStripe = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion BottomStripe = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, rightStripe);

            MacroRegion LeftStripe = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);

            Point2D p1 = new Point2D(0, BottomFlangeThickness);
            // Points p2 to p8 all add the same x shift (J - BottomFlangeWidth / 2 - WebThickness /
            // 2) * (N / J); for example J = 20, BottomFlangeWidth = 30, WebThickness = 4 and N =
            // 40 give (20 - 15 - 2) * 2 = 6, and J must be nonzero for N / J to be defined.
            Point2D p2 = new Point2D(I + (J - BottomFlangeWidth / 2 - WebThickness / 2) * (N / J), BottomFlangeThickness);
            // p3 is p24 moved by that shift, and p6 and p8 are likewise p30 and the x = L edge of
            // LeftColumn moved by it, so the web outline follows the flange profiles' x positions;
            // B = 45 gives a tangent of 1, putting p3 exactly D to the right of p2.
            Point2D p3 = new Point2D(I + D * Math.Tan(B * Math.PI / 180) + (J - BottomFlangeWidth / 2 - WebThickness / 2) * (N / J), BottomFlangeThickness);
            // p4 and p5 sit R above the bottom edge and R below the top edge of the web outline,
            // and are used only when R is nonzero.
            Point2D p4 = new Point2D(ALFA + (J - BottomFlangeWidth / 2 - WebThickness / 2) * (N / J), BottomFlangeThickness + R);
            Point2D p5 = new Point2D(BETA + (J - BottomFlangeWidth / 2 - WebThickness / 2) * (N / J), Height - TopFlangeThickness - R);
            Point2D p6 = new Point2D(L + H * Math.Tan(F * Math.PI / 180) + (J - BottomFlangeWidth / 2 - WebThickness / 2) * (N / J), Height - TopFlangeThickness - R);
            Point2D p7 = new Point2D(L + R + (J - BottomFlangeWidth / 2 - WebThickness / 2) * (N / J), Height - TopFlangeThickness);
            Point2D p8 = new Point2D(L + (J - BottomFlangeWidth / 2 - WebThickness / 2) * (N / J), Height - TopFlangeThickness);
            Point2D p9 = new Point2D(0, Height - TopFlangeThickness);

            Point2D p10 = new Point2D(0, 0);
            // The term (BottomFlangeThickness - C - D) * Math.Tan(A * Math.PI / 180) is the
            // horizontal run of the slanted edge p21 to p22; with BottomFlangeThickness = 10, C =
            // 2, D = 3 and A = 45 it equals 5, so p11, p12, p13 and p21 all move right by 5.
            Point2D p11 = new Point2D(I + N + (BottomFlangeThickness - C - D) * Math.Tan(A * Math.PI / 180), 0);
            Point2D p12 = new Point2D(I + (BottomFlangeThickness - C - D) * Math.Tan(A * Math.PI / 180), J);
            Point2D p13 = new Point2D(I + K + (BottomFlangeThickness - C - D) * Math.Tan(A * Math.PI / 180), BottomFlangeWidth);
            Point2D p14 = new Point2D(0, BottomFlangeWidth);

            // topTrapeze mirrors BottomStripe across the flange width: p16 and p18 swap the y
            // values 0 and the width, p17 sits J below TopFlangeWidth instead of J above 0, and
            // the run term uses H, G and E in place of D, C and A.
            Point2D p15 = new Point2D(0, TopFlangeWidth);
            Point2D p16 = new Point2D(L + N + (BottomFlangeThickness - H - G) * Math.Tan(E * Math.PI / 180), TopFlangeWidth);
            Point2D p17 = new Point2D(L + (BottomFlangeThickness - H - G) * Math.Tan(E * Math.PI / 180), TopFlangeWidth - J);
            Point2D p18 = new Point2D(L + K + (BottomFlangeThickness - H - G) * Math.Tan(E * Math.PI / 180), 0);
            Point2D p19 = new Point2D(0, 0);

            // From p21 the edge rises at angle A to height BottomFlangeThickness - C - D at x = I,
            // goes straight up by C, then slopes at angle B over the last D to reach y =
            // BottomFlangeThickness at p24.
            Point2D p20 = new Point2D(0, 0);
            Point2D p21 = new Point2D(I + (BottomFlangeThickness - C - D) * Math.Tan(A * Math.PI / 180), 0);
            Point2D p22 = new Point2D(I, BottomFlangeThickness - C - D);
            Point2D p23 = new Point2D(I, BottomFlangeThickness - D);
            Point2D p24 = new Point2D(I + D * Math.Tan(B * Math.PI / 180), BottomFlangeThickness);
            Point2D p25 = new Point2D(0, BottomFlangeThickness);

            // LeftColumn repeats the rightStripe profile downward from Height, with H, G, E and F
            // taking the roles of D, C, A and B, so p28 to p30 are measured from Height -
            // BottomFlangeThickness.
            Point2D p26 = new Point2D(0, Height);
            Point2D p27 = new Point2D(L + (BottomFlangeThickness - H - G) * Math.Tan(E * Math.PI / 180), Height);
            Point2D p28 = new Point2D(L, Height - BottomFlangeThickness + H + G);
            Point2D p29 = new Point2D(L, Height - BottomFlangeThickness + H);
            Point2D p30 = new Point2D(L + H * Math.Tan(F * Math.PI / 180), Height - BottomFlangeThickness);
            Point2D p31 = new Point2D(0, Height - BottomFlangeThickness);

            woodStripeRegion.DrawLine(p1, p2);
            woodStripeRegion.DrawLine(p2, p3);
            // With R of zero no arcs are drawn and the outline runs straight from p2 to p8,
            // leaving p4 to p7 unused; otherwise the turns at p3 to p4 and p6 to p7 are drawn as
            // arcs of radius R.
            if (R == 0)
            {
                woodStripeRegion.DrawLine(p2, p8);
            }
            else
            {
                woodStripeRegion.DrawArc(p3, p4, R);
                woodStripeRegion.DrawLine(p4, p5);
                woodStripeRegion.DrawLine(p5, p6);
                woodStripeRegion.DrawArc(p6, p7, R);
                woodStripeRegion.DrawLine(p7, p8);
            }
            woodStripeRegion.DrawLine(p8, p9);
            woodStripeRegion.DrawLine(p9, p1);

            BottomStripe.DrawLine(p10, p11);
            BottomStripe.DrawLine(p11, p12);
            BottomStripe.DrawLine(p12, p13);
            BottomStripe.DrawLine(p13, p14);
            BottomStripe.DrawLine(p14, p10);

            topTrapeze.DrawLine(p15, p16);
            topTrapeze.DrawLine(p16, p17);
            topTrapeze.DrawLine(p17, p18);
            topTrapeze.DrawLine(p18, p19);
            topTrapeze.DrawLine(p19, p15);

            LeftStripe.DrawLine(I, 0, I, TopFlangeWidth);

            rightStripe.DrawLine(p20, p21);
            rightStripe.DrawLine(p21, p22);
            rightStripe.DrawLine(p22, p23);
            rightStripe.DrawLine(p23, p24);
            rightStripe.DrawLine(p24, p25);
            rightStripe.DrawLine(p25, p20);

            LeftColumn.DrawLine(p26, p27);
            LeftColumn.DrawLine(p27, p28);
            LeftColumn.DrawLine(p28, p29);
            LeftColumn.DrawLine(p29, p30);
            LeftColumn.DrawLine(p30, p31);
            LeftColumn.DrawLine(p31, p26);

            // Every region built above, including the single-line LeftStripe, goes into the
            // inherited regions list; no geometry is added to any region after this point.
            regions.Add(woodStripeRegion);
            regions.Add(BottomStripe);
            regions.Add(rightStripe);
            regions.Add(topTrapeze);
            regions.Add(LeftColumn);
            regions.Add(LeftStripe);
        }
    }
}
