/*
 * Draws a closed front-web outline of straight lines, a top-flange cut line linked to it, and a
 * separate closed six-sided top-flange outline, then adds all three to regions. The web outline
 * runs from (0, Height - L) through the listed points to p22 and back up the left edge. The flange
 * outline spans from 0 to TopFlangeWidth across the flange.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G2F62")]
    internal sealed class G2F62 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            var regionFront = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion regionBottom = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, regionFront);
            // Unlike regionBottom, this flange region is created without a linked web region.
            MacroRegion regionBottom2 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);
            Point2D p11, p12, p13, p14, p15, p16, p17, p18, p19, p20, p21, p22, p171, p181;

            p11 = new Point2D(D, Height - I);
            p12 = new Point2D(C, Height - H);
            p13 = new Point2D(B, Height - G);
            p14 = new Point2D(F, Height - K);
            p15 = new Point2D(E, Height - J);
            p16 = new Point2D(0, Height - TopFlangeThickness);
            p17 = new Point2D(0, Height - L);
            p18 = new Point2D(M, Q);
            p19 = new Point2D(N, TopFlangeWidth - R);
            p20 = new Point2D(N + P, TopFlangeWidth);
            p21 = new Point2D(0, TopFlangeWidth);
            p171 = new Point2D(0, 0);
            p181 = new Point2D(M + O, 0);
            // p22 is where the line through (A, Height) and p13 crosses Height -
            // TopFlangeThickness, at x = A - (A - B) * TopFlangeThickness / G. With A 10, B 20, G
            // 5 and TopFlangeThickness 10, that gives 30.
            p22 = new Point2D(((A - B) * TopFlangeThickness - A * G) / -G, Height - TopFlangeThickness);

            regionFront.DrawLine(p17, p14);
            regionFront.DrawLine(p14, p15);
            regionFront.DrawLine(p15, p11);
            regionFront.DrawLine(p11, p12);
            regionFront.DrawLine(p12, p13);
            regionFront.DrawLine(p13, p22);
            regionFront.DrawLine(p22, p16);
            regionFront.DrawLine(p16, p17);

            regionBottom2.DrawLine(p171, p181);
            regionBottom2.DrawLine(p181, p18);
            regionBottom2.DrawLine(p18, p19);
            regionBottom2.DrawLine(p19, p20);
            regionBottom2.DrawLine(p20, p21);
            regionBottom2.DrawLine(p21, p171);

            // The flange cut is placed at p22.X, where that extended line meets Height -
            // TopFlangeThickness in the web outline.
            regionBottom.DrawLine(p22.X, 0, p22.X, TopFlangeWidth);
            regions.Add(regionFront);
            regions.Add(regionBottom);
            regions.Add(regionBottom2);
        }
    }
}
