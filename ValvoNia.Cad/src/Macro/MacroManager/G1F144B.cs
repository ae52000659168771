using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F144B")]
    internal sealed class G1F144B : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion TopFlangePlane = new(PartPlane.FrontWeb, OriginType.BottomLeft);

            // Draw lower flange
            MacroRegion BottomFlangePlaneLeft = new(PartPlane.BottomFlange, OriginType.BottomLeft, TopFlangePlane);
            MacroRegion BottomFlangePlaneRight = new(PartPlane.BottomFlange, OriginType.BottomLeft);
            MacroRegion WebPlaneRight = new(PartPlane.FrontWeb, OriginType.BottomLeft, BottomFlangePlaneRight);

            Point2D p1 = new(0, Height);                                        // A
            // Angles D, H, I, BETA and ALFA are in degrees and are converted to radians for
            // Math.Tan, so each horizontal offset is a vertical depth times the tangent of the
            // bevel angle. Example: depth 10 at 30 degrees gives about 5.77.
            Point2D p2 = new((BottomFlangeThickness - G - F) * Math.Tan((D * Math.PI) / 180), Height);      // A z J_a
            Point2D p3 = new(0, Height - BottomFlangeThickness + G + F);        // A z J_a
            Point2D p4 = new(0, Height - BottomFlangeThickness + G);        // B
            Point2D p5 = new((G) * Math.Tan((D * Math.PI) / 180), Height - BottomFlangeThickness);
            Point2D p6 = new(A, Height - BottomFlangeThickness);            // B
            Point2D p7 = new(A, C);                                         // C
            // Where R is nonzero, the X offset is B minus the horizontal leg of a chord at height
            // C - TopFlangeThickness on a circle of radius R, so |C - TopFlangeThickness| must not
            // exceed R or Asin returns NaN. Example: R = 20, C - TopFlangeThickness = 12 gives 20
            // * cos(asin(0.6)) = 16, so X = A + B - 16.
            Point2D p8 = new(A + B - (R != 0 ? R * Math.Cos(Math.Asin((C - TopFlangeThickness) / R)) : 0), C);      // D
            Point2D p9 = new(A + B + R, TopFlangeThickness);                                          // E
            Point2D p10 = new(A + B + K * Math.Tan((I * Math.PI) / 180), BottomFlangeThickness);    // I
            Point2D p11 = new(A + B, BottomFlangeThickness - K);            // F
            Point2D p12 = new(A + B, BottomFlangeThickness - K - J);        // G
            Point2D p13 = new(A + B + (BottomFlangeThickness - K - J) * Math.Tan((H * Math.PI) / 180), 0);      // G
            Point2D p14 = new(0, 0);                                        // L
            // The X of A - 0.2 places the closing edge of the web-zone contour 0.2 left of the cut
            // line at A.
            Point2D p17 = new(A - 0.2, BottomFlangeWidth / 2 - WebThickness / 2);                                 // T
            Point2D p16 = new(A + (WebThickness - M - L) * Math.Tan((BETA * Math.PI) / 180), ((BottomFlangeWidth / 2)) - (WebThickness / 2));     // T z K_b
            Point2D p15 = new(A - 0.2, (BottomFlangeWidth / 2) + (WebThickness / 2) - L - M);         // T z K_b
            Point2D p18 = new(A - 0.2, (BottomFlangeWidth / 2) + (WebThickness / 2) - L);    // s
            Point2D p19 = new(A + (L) * Math.Tan((ALFA * Math.PI) / 180), (BottomFlangeWidth / 2) + (WebThickness / 2));      // s EUT
            Point2D p20 = new(A - 0.2, (BottomFlangeWidth / 2) + (WebThickness / 2));                         // s EUT

            // With R equal to zero the asin term would divide by zero, so the D to E step becomes
            // a straight line instead of an arc.
            if (R != 0)
            {
                // Flange Exterior Profile
                TopFlangePlane.DrawLine(p1, p2); // A -> J_a
                TopFlangePlane.DrawLine(p2, p3); // J_a -> J_p

                TopFlangePlane.DrawLine(p3, p4); // J_p -> Continue
                TopFlangePlane.DrawLine(p4, p5);
                TopFlangePlane.DrawLine(p5, p6); // J_p -> B

                TopFlangePlane.DrawLine(p6, p7); // B -> C
                TopFlangePlane.DrawLine(p7, p8); // C -> D
                // The arc is drawn from E back to D with radius R, and the remaining flags are
                // passed as zero.
                TopFlangePlane.DrawArc(p9, p8, R, false, 0, 0, 0, 0); // D -arc-> E

                TopFlangePlane.DrawLine(p9, p10); // E -> I
                TopFlangePlane.DrawLine(p10, p11); // I -> F
                TopFlangePlane.DrawLine(p11, p12); // F -> G
            }
            else
            {
                // Flange Exterior Profile
                TopFlangePlane.DrawLine(p1, p2); // A -> J_a
                TopFlangePlane.DrawLine(p2, p3); // J_a -> J_p

                TopFlangePlane.DrawLine(p3, p4); // J_p -> Continue
                TopFlangePlane.DrawLine(p4, p5);
                TopFlangePlane.DrawLine(p5, p6); // J_p -> B

                TopFlangePlane.DrawLine(p6, p7); // B -> C
                TopFlangePlane.DrawLine(p7, p8); // C -> D
                TopFlangePlane.DrawLine(p8, p9); // D -> E
                TopFlangePlane.DrawLine(p9, p10); // E -> I
                TopFlangePlane.DrawLine(p10, p11); // I -> F
                TopFlangePlane.DrawLine(p11, p12); // F -> G
            }

            TopFlangePlane.DrawLine(p12, p13); // G -> G
            TopFlangePlane.DrawLine(p13, p14); // G -> L
            TopFlangePlane.DrawLine(p14, p1); // L -> A

            // This line marks the cut position p13.X across the full flange width, in a region
            // placed relative to TopFlangePlane.
            BottomFlangePlaneLeft.DrawLine(p13.X, 0, p13.X, BottomFlangeWidth);

            BottomFlangePlaneRight.DrawLine(p17, p16); // T -> T z K_b
            BottomFlangePlaneRight.DrawLine(p16, p15); // T z K_b -> T z K_b
            BottomFlangePlaneRight.DrawLine(p15, p18); // T z K_b -> s
            BottomFlangePlaneRight.DrawLine(p18, p19); // s -> s EUT
            BottomFlangePlaneRight.DrawLine(p19, p20); // s EUT -> s EUT
            BottomFlangePlaneRight.DrawLine(p20, p17); // s EUT -> T

            // DimensioningOfTheBeamThickness
            WebPlaneRight.DrawLine(p16.X, 0, p16.X, Height - BottomFlangeThickness);

            // The regions are added in this order, and every region built above is added so that
            // its contour is emitted.
            regions.Add(TopFlangePlane);
            regions.Add(BottomFlangePlaneRight);
            regions.Add(WebPlaneRight);
            regions.Add(BottomFlangePlaneLeft);
        }
    }
}
