/*
 * Builds the 2D outlines of the G1F168B profile as seven MacroRegion objects on the FrontWeb,
 * BottomFlange and TopFlange planes, then appends them to the inherited regions collection. Draw2D
 * computes corner points from the inherited dimensions and single-letter parameters. On the
 * BottomFlange and TopFlange regions, the stepped and slanted outlines are measured down from the
 * far edge (BottomFlangeWidth or TopFlangeWidth) toward y = 0. Each region is drawn as a closed
 * chain of lines.
 */
using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{

    [MacroModeler(MillName = "G1F168B")]
    internal sealed class G1F168B : MacroManagerBase
    {
        protected override void Draw2D()
        {
            var frontWeb = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

            MacroRegion topFrontWeb, bottomFlange, leftBottomFlange, rightBottomFlange, topFlange1, topFlange;
            topFrontWeb = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            bottomFlange = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, Height);
            rightBottomFlange = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, Height);
            topFlange1 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, Height);
            // frontWeb and topFrontWeb must exist before these two lines, because they are passed
            // as the third constructor argument.
            leftBottomFlange = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, frontWeb);
            topFlange = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, topFrontWeb);

            // Here the ratio only offsets bottomFlange; it has no finite value when
            // BottomFlangeWidth equals B.
            var webSlope = A / (BottomFlangeWidth - B);
            Point2D limPon1 = new Point2D(0, 0);
            Point2D limPon2 = new Point2D((BottomFlangeThickness - D) * Math.Tan(C * Math.PI / 180), 0);
            Point2D limPon3 = new Point2D(0, BottomFlangeThickness - D);

            var frontWebPon6 = new Point2D(0, Height);
            var frontWebPon7 = new Point2D((BottomFlangeThickness - F) * Math.Tan(E * Math.PI / 180), Height);
            var frontWebPon8 = new Point2D(0, Height - BottomFlangeThickness + F);

            var bottomFlangePon1 = new Point2D(0, BottomFlangeWidth);
            // With A 5, webSlope 0.1 and WebThickness 12, bottomFlangePon3 sits at x = 5 − 1.2 =
            // 3.8, and bottomFlangePon2 lies further out by (12 − H)·tan G°, with G taken in
            // degrees.
            var bottomFlangePon2 = new Point2D(A + (WebThickness - H) * Math.Tan(G * Math.PI / 180) - WebThickness * webSlope, BottomFlangeWidth);
            var bottomFlangePon3 = new Point2D(A-WebThickness*webSlope, BottomFlangeWidth - WebThickness + H);
            var bottomFlangePon4 = new Point2D(0, BottomFlangeWidth - WebThickness + H);

            var rightBottomFlangePon1 = new Point2D(0, 0);
            // A right triangle at the origin with a horizontal leg of (WebThickness − J)·tan I°
            // and a vertical leg of BottomFlangeThickness − J.
            var rightBottomFlangePon2 = new Point2D((WebThickness - J) * Math.Tan(I * Math.PI / 180), 0);
            var rightBottomFlangePon3 = new Point2D(0, BottomFlangeThickness - J);

            // Pentagon starting at y = BottomFlangeWidth: the top edge reaches A plus the limPon2
            // offset, a slanted edge drops to x = limPon2.X at y = B, then the outline goes
            // straight down to y = 0 and back along the left edge.
            var leftBottomFlangePon1 = new Point2D(0, BottomFlangeWidth);
            var leftBottomFlangePon2 = new Point2D(A + limPon2.X, BottomFlangeWidth);
            var leftBottomFlangePon3 = new Point2D(limPon2.X, B);
            var leftBottomFlangePon4 = new Point2D(limPon2.X, 0);
            var leftBottomFlangePon5 = new Point2D(0, 0);

            // The top flange starts at y = TopFlangeWidth, steps down to TopFlangeWidth − B at the
            // frontWebPon7 offset, then slants out by A to y = 0.
            var topFlangePon1 = new Point2D(0, TopFlangeWidth);
            var topFlangePon2 = new Point2D(frontWebPon7.X, TopFlangeWidth);
            var rightTopFlangePon1 = new Point2D(
                frontWebPon7.X,  TopFlangeWidth- B);
            var rightTopFlangePon2 = new Point2D(A+ frontWebPon7.X, 0);
            var rightTopFlangePon3 = new Point2D(0, 0);

            // A right triangle with legs A and BottomFlangeWidth − B, hanging from y =
            // BottomFlangeWidth.
            var topFlange1Pon1 = new Point2D(0, BottomFlangeWidth);
            var topFlange1Pon2 = new Point2D(A, BottomFlangeWidth);
            var topFlange1Pon3 = new Point2D(0, B);

            // Every DrawLine sequence returns to its first point, closing the outline.
            frontWeb.DrawLine(limPon1, limPon2);
            frontWeb.DrawLine(limPon2, limPon3);
            frontWeb.DrawLine(limPon3, limPon1);

            topFrontWeb.DrawLine(frontWebPon6, frontWebPon7);
            topFrontWeb.DrawLine(frontWebPon7, frontWebPon8);
            topFrontWeb.DrawLine(frontWebPon8, frontWebPon6);

            bottomFlange.DrawLine(bottomFlangePon1, bottomFlangePon2);
            bottomFlange.DrawLine(bottomFlangePon2, bottomFlangePon3);
            bottomFlange.DrawLine(bottomFlangePon3, bottomFlangePon4);
            bottomFlange.DrawLine(bottomFlangePon4, bottomFlangePon1);

            rightBottomFlange.DrawLine(rightBottomFlangePon1, rightBottomFlangePon2);
            rightBottomFlange.DrawLine(rightBottomFlangePon2, rightBottomFlangePon3);
            rightBottomFlange.DrawLine(rightBottomFlangePon3, rightBottomFlangePon1);

            leftBottomFlange.DrawLine(leftBottomFlangePon1, leftBottomFlangePon2);
            leftBottomFlange.DrawLine(leftBottomFlangePon2, leftBottomFlangePon3);
            leftBottomFlange.DrawLine(leftBottomFlangePon3, leftBottomFlangePon4);
            leftBottomFlange.DrawLine(leftBottomFlangePon4, leftBottomFlangePon5);
            leftBottomFlange.DrawLine(leftBottomFlangePon5, leftBottomFlangePon1);

            topFlange.DrawLine(topFlangePon1, topFlangePon2);
            topFlange.DrawLine(topFlangePon2, rightTopFlangePon1);
            topFlange.DrawLine(rightTopFlangePon1, rightTopFlangePon2);
            topFlange.DrawLine(rightTopFlangePon2, rightTopFlangePon3);
            topFlange.DrawLine(rightTopFlangePon3, topFlangePon1);

            topFlange1.DrawLine(topFlange1Pon1, topFlange1Pon2);
            topFlange1.DrawLine(topFlange1Pon2, topFlange1Pon3);
            topFlange1.DrawLine(topFlange1Pon3, topFlange1Pon1);

            // All seven regions are appended, including frontWeb and topFrontWeb, which the other
            // regions also reference.
            regions.Add(frontWeb);
            regions.Add(topFrontWeb);
            regions.Add(bottomFlange);
            regions.Add(rightBottomFlange);
            regions.Add(leftBottomFlange);
            regions.Add(topFlange);
            regions.Add(topFlange1);
        }
    }
}
