/*
 * Draw2D builds a macro's 2D outlines and appends them to the inherited regions list: three closed
 * contours on the front web, and one straight line on each of two bottom-flange regions and on the
 * top-flange region. Each flange region is given one of the web contour regions as its third
 * constructor argument. The sign of the local copy of C chooses the geometry. When it is positive,
 * the contours are measured up from the bottom flange, and the code also adds a closed
 * bottom-flange outline (regionMate) and a front-web region built on it. Otherwise a mirrored
 * layout measured down from the top is drawn with |C|. All angles are in degrees and are converted
 * to radians with PI/180.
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
    [MacroModeler(RobotName = "G1F54")]
    internal sealed class G1F54 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion regionSection1 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion regionSection2 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion regionSection3 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion regionBFL1 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, regionSection1);
            MacroRegion regionBFL2 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, regionSection2);
            MacroRegion regionTFL = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, regionSection3);
            MacroRegion regionMate = null;
            MacroRegion regionFrombot = null;

            // The field C is copied and negated for the Final position, so the same stored angle
            // selects opposite branches at the two ends of the part.
            double C = this.C;
            if (macro.GetPosition() == PartMacroPosition.Final)
                C = C * -1;
            // A C of exactly zero falls into the else branch, where Abs(C) is 0, tan is 0 and p1.X
            // reduces to R.
            if (C > 0)
            {
                regionMate = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
                regionFrombot = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, regionMate);
                Point2D p = new Point2D(0, BottomFlangeThickness);
                // For example, Height 300, TopFlangeThickness 10, C 10° and R 5 give (300 − 20) ×
                // tan 10° ≈ 280 × 0.1763 ≈ 49.4, so p1.X ≈ 54.4.
                Point2D p1 = new Point2D((Height - 2 * TopFlangeThickness) * Math.Tan(C * Math.PI / 180) + R, BottomFlangeThickness);
                Point2D p2 = new Point2D((Height - 2 * TopFlangeThickness) * Math.Tan(C * Math.PI / 180) - R * Math.Sin(C * Math.PI / 180), BottomFlangeThickness + R * Math.Cos(C * Math.PI / 180));
                Point2D p3 = new Point2D(R * Math.Sin(C * Math.PI / 180), Height - BottomFlangeThickness - R * Math.Cos(C * Math.PI / 180));
                Point2D p4 = new Point2D(R, Height - BottomFlangeThickness);
                Point2D p5 = new Point2D(0, Height - BottomFlangeThickness);
                Point2D p6 = new Point2D(0, 0);
                Point2D p7 = new Point2D((Height - TopFlangeThickness) * Math.Tan(C * Math.PI / 180), 0);
                Point2D p8 = new Point2D(p7.X + BottomFlangeThickness * Math.Tan(B * Math.PI / 180), BottomFlangeThickness);
                Point2D p9 = new Point2D(0, BottomFlangeThickness);
                Point2D p10 = new Point2D(0, Height - BottomFlangeThickness);
                Point2D p11 = new Point2D(TopFlangeThickness * Math.Tan(A * Math.PI / 180), Height);
                Point2D p12 = new Point2D(0, Height);
                Point2D p13 = new Point2D(p1.X - R - 0.1, BottomFlangeWidth / 2d + WebThickness / 2d);
                Point2D p14 = new Point2D(p1.X - R - 0.1 + D * Math.Tan(ALFA * Math.PI / 180), BottomFlangeWidth / 2d + WebThickness / 2d);
                Point2D p15 = new Point2D(p1.X - R - 0.1, BottomFlangeWidth / 2d + WebThickness / 2d - D);
                Point2D p16 = new Point2D(p1.X - R - 0.1, BottomFlangeWidth / 2d + WebThickness / 2d - D - E);
                Point2D p17 = new Point2D(p1.X - R - 0.1 + (WebThickness - D - E) * Math.Tan(BETA * Math.PI / 180), BottomFlangeWidth / 2d - WebThickness / 2d);
                Point2D p18 = new Point2D(p1.X - R - 0.1, BottomFlangeWidth / 2d - WebThickness / 2d);
                // When R is 0, p1 coincides with p2 and p3 with p4, so skipping the arcs still
                // leaves p → p1 → p3 → p5 → p as a closed outline.
                regionSection1.DrawLine(p, p1);
                if (R != 0)
                    regionSection1.DrawArc(p1, p2, R, false);
                regionSection1.DrawLine(p2, p3);
                if (R != 0)
                    regionSection1.DrawArc(p3, p4, R, false);
                regionSection1.DrawLine(p4, p5);
                regionSection1.DrawLine(p5, p);
                regionSection2.DrawLine(p6, p7);
                regionSection2.DrawLine(p7, p8);
                regionSection2.DrawLine(p8, p9);
                regionSection2.DrawLine(p9, p6);
                regionSection3.DrawLine(p10, p11);
                regionSection3.DrawLine(p11, p12);
                regionSection3.DrawLine(p12, p10);
                // regionMate is a closed six-edge outline p18 → p17 → p16 → p15 → p14 → p13 → p18,
                // placed 0.1 left of p1.X − R. With BottomFlangeWidth 200, WebThickness 10, D 3
                // and E 2, its y values run from 95 to 105, with p15 at 102 and p16 at 100.
                regionMate.DrawLine(p18, p17);
                regionMate.DrawLine(p17, p16);
                regionMate.DrawLine(p16, p15);
                regionMate.DrawLine(p15, p14);
                regionMate.DrawLine(p14, p13);
                regionMate.DrawLine(p13, p18);
                // The line at p1.X covers the web thickness plus WebRadius on each side. With
                // BottomFlangeWidth 200, WebThickness 10 and WebRadius 12, it runs from y 83 to y
                // 117.
                regionBFL1.DrawLine(p1.X, BottomFlangeWidth / 2d - WebThickness / 2d - WebRadius, p1.X, BottomFlangeWidth / 2d + WebThickness / 2d + WebRadius);
                regionBFL2.DrawLine(p7.X, 0, p7.X, BottomFlangeWidth);
                regionTFL.DrawLine(p11.X, 0, p11.X, BottomFlangeWidth);
                // This line uses the field this.C rather than the local copy. Cosine is even, so a
                // sign flip from the Final position does not change R × cos.
                regionFrombot.DrawLine(0, -BottomFlangeThickness, -p1.X + p3.X + R, Height - 3 * TopFlangeThickness - R * Math.Cos(this.C * Math.PI / 180), 0, 0, 0, 0);
                // In this branch these two regions are added before the six regions that both
                // branches add.
                this.regions.Add(regionMate);
                regions.Add(regionFrombot);
            }
            else
            {
                // The mirrored layout starts at the underside of the top flange and uses Abs(C),
                // so a negative C produces the same offsets as its positive value.
                Point2D p = new Point2D(0, Height - TopFlangeThickness);
                Point2D p1 = new Point2D((Height - 2 * TopFlangeThickness) * Math.Tan(System.Math.Abs(C) * Math.PI / 180) + R, Height - TopFlangeThickness);
                Point2D p2 = new Point2D((Height - 2 * TopFlangeThickness) * Math.Tan(System.Math.Abs(C) * Math.PI / 180) - R * Math.Sin(System.Math.Abs(C) * Math.PI / 180), Height - TopFlangeThickness - R * Math.Cos(System.Math.Abs(C) * Math.PI / 180));
                Point2D p3 = new Point2D(R * Math.Sin(System.Math.Abs(C) * Math.PI / 180), BottomFlangeThickness + R * Math.Cos(System.Math.Abs(C) * Math.PI / 180));
                Point2D p4 = new Point2D(R, BottomFlangeThickness);
                Point2D p5 = new Point2D(0, BottomFlangeThickness);
                Point2D p6 = new Point2D(0, Height);
                Point2D p7 = new Point2D((Height - TopFlangeThickness) * Math.Tan(System.Math.Abs(C) * Math.PI / 180), Height);
                Point2D p8 = new Point2D(p7.X + TopFlangeThickness * Math.Tan(A * Math.PI / 180), Height - TopFlangeThickness);
                Point2D p9 = new Point2D(0, Height - TopFlangeThickness);
                Point2D p10 = new Point2D(0, BottomFlangeThickness);
                Point2D p11 = new Point2D(TopFlangeThickness * Math.Tan(B * Math.PI / 180), 0);
                Point2D p12 = new Point2D(0, 0);
                regionSection1.DrawLine(p, p1);
                // The arc endpoints are passed in the reverse order from the positive branch (p2
                // before p1, p4 before p3).
                if (R != 0)
                    regionSection1.DrawArc(p2, p1, R, false);
                regionSection1.DrawLine(p2, p3);
                if (R != 0)
                    regionSection1.DrawArc(p4, p3, R, false);
                regionSection1.DrawLine(p4, p5);
                regionSection1.DrawLine(p5, p);
                regionSection2.DrawLine(p6, p7);
                regionSection2.DrawLine(p7, p8);
                regionSection2.DrawLine(p8, p9);
                regionSection2.DrawLine(p9, p6);
                regionSection3.DrawLine(p10, p11);
                regionSection3.DrawLine(p11, p12);
                regionSection3.DrawLine(p12, p10);
                regionBFL1.DrawLine(p1.X, BottomFlangeWidth / 2 - WebThickness / 2 - WebRadius, p1.X, BottomFlangeWidth / 2 + WebThickness / 2 + WebRadius);
                regionBFL2.DrawLine(p7.X, 0, p7.X, BottomFlangeWidth);
                regionTFL.DrawLine(p11.X, 0, p11.X, BottomFlangeWidth);
            }
            this.regions.Add(regionSection1);
            this.regions.Add(regionSection2);
            this.regions.Add(regionSection3);
            this.regions.Add(regionBFL1);
            this.regions.Add(regionBFL2);
            this.regions.Add(regionTFL);
        }
    }
}
