/*
 * Draws one front-web plate path, mirror-symmetric about y = Height / 2, with bevelled ends near x
 * = A + C. BottomFlangeThickness is used at both the top and the bottom. A B-by-D pocket lies just
 * inside each flange thickness, and the path detours to x = 0 between heights E and Height - E. A
 * bottom-flange line and two optional web edges go into separate regions, and all four regions are
 * appended even when the web ones hold nothing.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F149")]
    internal sealed class G1F149 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion plate = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion flange = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, plate);
            MacroRegion web_1 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion web_2 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

            Point2D point2d5 = new Point2D(0, 0);
            Point2D point2d1 = new Point2D(A + B, BottomFlangeThickness + D - R);
            Point2D point2d2 = new Point2D(A + B, BottomFlangeThickness);
            Point2D point2d3 = new Point2D(A + C, BottomFlangeThickness - J);
            // Bevel run J·tan(I°); J = 3 and I = 45 put point2d4 at x = A + C + 3.
            Point2D point2d4 = new Point2D(A + C + J * Math.Tan(I * Math.PI / 180.0), BottomFlangeThickness);
            // With BottomFlangeThickness 10, G 2, J 3 and H 45, the offset is 5·1 = 5, so the
            // lower bevel meets y = 0 at A + C + 5; point2d9 repeats it at y = Height.
            Point2D point2d6 = new Point2D(A + C + (BottomFlangeThickness - G - J) * Math.Tan(H * Math.PI / 180.0), 0);
            Point2D point2d7 = new Point2D(A + C, BottomFlangeThickness - G - J);
            Point2D point2d8 = new Point2D(A, E);
            Point2D point2d9 = new Point2D(A + C + (BottomFlangeThickness - G - J) * Math.Tan(H * Math.PI / 180.0), Height);
            Point2D point2d10 = new Point2D(A + C, Height - BottomFlangeThickness + G + J);
            Point2D point2d11 = new Point2D(A + C + J * Math.Tan(I * Math.PI / 180.0), Height - BottomFlangeThickness);
            Point2D point2d12 = new Point2D(A, Height - E);
            // Points 13/14 and 16/17 sit R in from the pocket walls and meet wall points 24/1 and
            // 15/18 through arcs when R > 0.
            Point2D point2d13 = new Point2D(A + R, BottomFlangeThickness + D);
            Point2D point2d14 = new Point2D(A + B - R, BottomFlangeThickness + D);
            Point2D point2d15 = new Point2D(A, Height - BottomFlangeThickness - D + R);
            Point2D point2d16 = new Point2D(A + R, Height - BottomFlangeThickness - D);
            Point2D point2d17 = new Point2D(A + B - R, Height - BottomFlangeThickness - D);
            Point2D point2d18 = new Point2D(A + B, Height - BottomFlangeThickness - D + R);
            Point2D point2d19 = new Point2D(A + B, Height - BottomFlangeThickness);
            Point2D point2d20 = new Point2D(0, Height);
            Point2D point2d22 = new Point2D(0, Height - E - F);
            Point2D point2d23 = new Point2D(0, E + F);
            Point2D point2d24 = new Point2D(A, BottomFlangeThickness + D - R);
            Point2D point2d25 = new Point2D(A + C, Height - BottomFlangeThickness + J);

            plate.DrawLine(point2d5, point2d6);
            plate.DrawLine(point2d6, point2d7);
            plate.DrawLine(point2d7, point2d3);
            plate.DrawLine(point2d3, point2d4);
            plate.DrawLine(point2d4, point2d2);
            plate.DrawLine(point2d2, point2d1);

            // With R zero, point2d1 and point2d14 are both (A + B, BottomFlangeThickness + D), so
            // this line has zero length; the other three corners behave alike.
            if (R != 0)
            {
                plate.DrawArc(point2d1, point2d14, R, false);
            }
            else
            {
                plate.DrawLine(point2d1, point2d14);
            }

            plate.DrawLine(point2d14, point2d13);

            if (R != 0)
            {
                plate.DrawArc(point2d13, point2d24, R, false);
            }
            else
            {
                plate.DrawLine(point2d13, point2d24);
            }

            // From the lower pocket wall the path drops to (A, E), slants out to x = 0 at E + F,
            // climbs x = 0, and slants back to (A, Height - E).
            plate.DrawLine(point2d24, point2d8);
            plate.DrawLine(point2d8, point2d23);
            plate.DrawLine(point2d23, point2d22);
            plate.DrawLine(point2d22, point2d12);
            plate.DrawLine(point2d12, point2d15);

            if (R != 0)
            {
                plate.DrawArc(point2d15, point2d16, R, false);
            }
            else
            {
                plate.DrawLine(point2d15, point2d16);
            }

            plate.DrawLine(point2d16, point2d17);

            if (R != 0)
            {
                plate.DrawArc(point2d17, point2d18, R, false);
            }
            else
            {
                plate.DrawLine(point2d17, point2d18);
            }

            plate.DrawLine(point2d18, point2d19);
            plate.DrawLine(point2d19, point2d11);
            plate.DrawLine(point2d11, point2d25);
            plate.DrawLine(point2d25, point2d10);
            plate.DrawLine(point2d10, point2d9);
            plate.DrawLine(point2d9, point2d20);
            plate.DrawLine(point2d20, point2d5);

            // Holds a single cross line at the lower bevel's foot, from 0 to BottomFlangeWidth.
            flange.DrawLine(point2d6.X, 0, point2d6.X, BottomFlangeWidth);

            // Both ALFA and BETA must exceed 0.0001, or web_1 and web_2 stay empty.
            if (ALFA > 0.0001 && BETA > 0.0001)
            {
                web_1.DrawLine(point2d8, point2d23, ALFA, BETA, K, L);
                web_2.DrawLine(point2d22, point2d12, ALFA, BETA, K, L);
            }

            regions.Add(plate);
            regions.Add(flange);
            regions.Add(web_1);
            regions.Add(web_2);
        }  
    }
}
