/*
 * Builds the G2F76 outlines: a closed front web profile and a separate four-sided notch on the
 * front web. Each of those also gets a top flange region, created with it, that holds one vertical
 * line across TopFlangeWidth. The web's corner comes from S, D and E, and its pocket near x = A
 * comes from the sign of K together with J and R. The lower part of the web steps through p9, p10,
 * p14, p15 and p16 before closing at p1.
 */
using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G2F76")]
    internal sealed class G2F76 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            var region = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

            var topTrapezoid = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, region);

            var notchRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

            var notchTrapezoid = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, notchRegion);

            var p1 = new Point2D();
            var p2 = new Point2D();

            // p3 to p8 trace a pocket of depth K and width J that ends at x = A, with R at both
            // lower corners. For example, A = 100, J = 30 and R = 5 put p4 and p5 at x = 70 and
            // 75, and p6 and p7 at x = 95 and 100.
            var p3 = new Point2D(A - J, Height - B);
            var p4 = new Point2D(A - J, Height - B - K + R);
            var p5 = new Point2D(A - J + R, Height - B - K);
            var p6 = new Point2D(A - R, Height - B - K);
            var p7 = new Point2D(A, Height - B - K + R);
            var p8 = new Point2D(A, Height - B);

            var p9 = new Point2D(A, Height - BottomFlangeThickness - L);
            var p10 = new Point2D(C, Height - BottomFlangeThickness - L);

            var p11 = new Point2D(C, Height - BottomFlangeThickness);
            var p12 = new Point2D(C + F * Math.Tan(I * Math.PI / 180), Height - BottomFlangeThickness);
            var p13 = new Point2D(C, Height - BottomFlangeThickness + F);
            var p14 = new Point2D(C, Height - BottomFlangeThickness + F + G);
            var p15 = new Point2D(C + (BottomFlangeThickness - G - F) * Math.Tan(H * Math.PI / 180), Height);
            var p16 = new Point2D(0, Height);
            var p17 = new Point2D(p11.X, p10.Y);
            var p18 = new Point2D(p12.X, p10.Y);

            if (S == 0.0)
            {
                p1 = new Point2D(0, Height - B - D);
                p2 = new Point2D(E, Height - B);
                region.DrawLine(p1, p2);
            }
            else if (D == 0.0 && E == 0.0)
            {
                p1 = new Point2D(0, Height - B - S);
                p2 = new Point2D(S, Height - B);
                region.DrawArc(p2, p1, S);
            }

            // For negative K, p4, p6 and p8 are rebuilt: p4 and p6 sit at Height−B−K, and an arc
            // of argument R leads from p6 up to p8.
            if (K < 0.0)
            {
                region.DrawLine(p2, p3);

                p4 = new Point2D(A - J, Height - B - K);
                p6 = new Point2D(A - R, Height - B - K);
                p8 = new Point2D(A, Height - B - K + R);

                region.DrawLine(p3, p4);
                region.DrawLine(p4, p6);
                region.DrawArc(p6, p8, R);
                region.DrawLine(p8, p9);
            }
            else if (K > 0.0)
            {
                region.DrawLine(p2, p3);
                region.DrawLine(p3, p4);
                // When R = 0 each corner arc becomes a straight line, so the path still passes
                // through p4 to p7.
                if (R != 0.0)
                    region.DrawArc(p4, p5, R);
                else
                    region.DrawLine(p4, p5);
                region.DrawLine(p5, p6);
                if (R != 0.0)
                    region.DrawArc(p6, p7, R);
                else
                    region.DrawLine(p6, p7);
                region.DrawLine(p7, p8);
                region.DrawLine(p8, p9);
            }
            else if (K == 0.0 && J == 0.0)
            {
                // With K and J both zero, p3 and p4 are moved so that a single arc of argument R
                // turns up at x = A.
                p3 = new Point2D(A - R, Height - B);
                p4 = new Point2D(A, Height - B + R);

                region.DrawLine(p2, p3);
                region.DrawArc(p3, p4, R);
                region.DrawLine(p4, p9);
            }
            else
            {
                region.DrawLine(p2, p8);
                region.DrawLine(p8, p9);
            }

            // The closing run goes from p9 across to x = C, up that line to p14, slopes to p15 on
            // the top edge and returns along Height to p1.
            region.DrawLine(p9, p10);
            region.DrawLine(p10, p14);
            region.DrawLine(p14, p15);
            region.DrawLine(p15, p16);
            region.DrawLine(p16, p1);

            notchRegion.DrawLine(p17, p18);
            notchRegion.DrawLine(p18, p12);
            notchRegion.DrawLine(p12, p13);
            notchRegion.DrawLine(p13, p17);

            // Each flange line sits at the x of its web shape's slanted point: p12 for the notch
            // and p15 for the main profile.
            notchTrapezoid.DrawLine(p12.X, 0, p12.X, TopFlangeWidth);

            //Add Trapezoid
            topTrapezoid.DrawLine(p15.X, 0, p15.X, TopFlangeWidth);

            regions.Add(region);
            regions.Add(topTrapezoid);
            regions.Add(notchRegion);
            regions.Add(notchTrapezoid);
        }
    }
}
