/*
 * Draw2D builds the 2D outlines for one macro and appends three regions. The first is a closed
 * front-web contour that is symmetric about mid-height, with optional corner arcs of radius R. The
 * second is a closed contour on a bottom-flange region whose edges slant by the angle d. The third
 * is a bottom-flange line at x = A. The local d is ALFA, negated for the Final position, so the
 * two ends of a part slant in opposite directions. BETA is used without that sign flip.
 */
using System;

using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Macro;
using ValvoNia.Cad.Macro.Ini;
using ValvoNia.Cad.Macro.MacroManager;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F55")]
    internal sealed class G1F55 : MacroManagerBase
    {
        protected override void Draw2D()
        {

            MacroRegion regionSection1 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion regionBFL = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, regionSection1);
            MacroRegion regionSection3 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, Height);

            double d = ALFA;
            if (macro.GetPosition() == PartMacroPosition.Final)
                d = d * -1;
            // The web contour runs (0,BFT) → (A,BFT) → (A,B−R) → arc → (A−R,B) → (D,B) → (0,B+C),
            // then repeats that shape mirrored about mid-height back down to the start.
            Point2D p = new Point2D(0, BottomFlangeThickness);
            Point2D p1 = new Point2D(A, BottomFlangeThickness);
            Point2D p2 = new Point2D(A, B - R);
            Point2D p3 = new Point2D(A - R, B);
            Point2D p4 = new Point2D(D, B);
            Point2D p5 = new Point2D(0, B + C);
            Point2D p6 = new Point2D(0, Height - B - C);
            Point2D p7 = new Point2D(D, Height - B);
            Point2D p8 = new Point2D(A - R, Height - B);
            Point2D p9 = new Point2D(A, Height - B + R);
            Point2D p10 = new Point2D(A, Height - TopFlangeThickness);
            Point2D p11 = new Point2D(0, Height - TopFlangeThickness);
            Point2D p12 = new Point2D(0, 0);
            // Example: BottomFlangeWidth 200, WebThickness 10, E 5 and d 15° (tan ≈ 0.268) give
            // p13.X ≈ A + 26.8, p14 ≈ (A + 2.7, 90), p17 ≈ (A − 2.7, 110) and p18 ≈ (A − 26.8,
            // 200). A negative d reverses each of these offsets.
            Point2D p13 = new Point2D(A + BottomFlangeWidth / 2d * Math.Tan(d * Math.PI / 180), 0);
            Point2D p14 = new Point2D(A + (WebThickness / 2 + E) * Math.Tan(d * Math.PI / 180), BottomFlangeWidth / 2 - WebThickness / 2 - E);
            Point2D p15 = new Point2D(0, BottomFlangeWidth / 2d - WebThickness / 2d - E);
            Point2D p16 = new Point2D((WebThickness + 2 * E) * Math.Tan(BETA * Math.PI / 180), BottomFlangeWidth / 2d + WebThickness / 2d + E);
            Point2D p17 = new Point2D(A - (WebThickness / 2 + E) * Math.Tan(d * Math.PI / 180), BottomFlangeWidth / 2 + WebThickness / 2 + E);
            Point2D p18 = new Point2D(A - BottomFlangeWidth / 2 * Math.Tan(d * Math.PI / 180), BottomFlangeWidth);
            Point2D p19 = new Point2D(0, BottomFlangeWidth);
            regionSection1.DrawLine(p, p1, 0, 0, 0, 0);
            regionSection1.DrawLine(p1, p2, 0, 0, 0, 0);
            // When R is 0, p2 and p3 both become (A,B), and p8 and p9 both become (A,Height−B), so
            // skipping the arcs keeps the contour closed.
            if (R != 0)
                regionSection1.DrawArc(p2, p3, R, false, 0, 0, 0, 0);
            regionSection1.DrawLine(p3, p4, 0, 0, 0, 0);
            regionSection1.DrawLine(p4, p5, 0, 0, 0, 0);
            regionSection1.DrawLine(p5, p6, 0, 0, 0, 0);
            regionSection1.DrawLine(p6, p7, 0, 0, 0, 0);
            regionSection1.DrawLine(p7, p8, 0, 0, 0, 0);
            if (R != 0)
                regionSection1.DrawArc(p8, p9, R, false, 0, 0, 0, 0);
            regionSection1.DrawLine(p9, p10, 0, 0, 0, 0);
            regionSection1.DrawLine(p10, p11, 0, 0, 0, 0);
            regionSection1.DrawLine(p11, p, 0, 0, 0, 0);
            regionSection3.DrawLine(p12, p13, 0, 0, 0, 0);
            regionSection3.DrawLine(p13, p14, 0, 0, 0, 0);
            regionSection3.DrawLine(p14, p15, 0, 0, 0, 0);
            regionSection3.DrawLine(p15, p16, 0, 0, 0, 0);
            regionSection3.DrawLine(p16, p17, 0, 0, 0, 0);
            regionSection3.DrawLine(p17, p18, 0, 0, 0, 0);
            regionSection3.DrawLine(p18, p19, 0, 0, 0, 0);
            regionSection3.DrawLine(p19, p12, 0, 0, 0, 0);
            // The line covers the web thickness plus WebRadius on each side of the flange centre,
            // at the x of the contour's right edge.
            regionBFL.DrawLine(p1.X, BottomFlangeWidth / 2 - WebRadius - WebThickness / 2, p1.X, BottomFlangeWidth / 2 + WebRadius + WebThickness / 2, 0, 0, 0, 0);

            this.regions.Add(regionSection1);
            this.regions.Add(regionSection3);
            this.regions.Add(regionBFL);
        }
    }
}
