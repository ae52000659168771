/*
 * Builds the 2D outlines of the G1F168A profile as seven MacroRegion objects on the FrontWeb,
 * BottomFlange and TopFlange planes. Draw2D overrides the base hook: it computes corner points
 * from the inherited dimensions and single-letter parameters, draws each region as a closed chain
 * of lines, and appends every region to the inherited regions collection. All coordinates are
 * relative to each region's bottom-left origin.
 */
using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    /// <summary>
    /// A profile of G1 F-168 type
    /// </summary>
    [MacroModeler(MillName = "G1F168A")]
    internal sealed class G1F168A : MacroManagerBase

    {
        protected override void Draw2D()
        {
            var frontWeb = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

            MacroRegion topFrontWeb, bottomFlange, rightBottomFlange, topFlange1, leftBottomFlange, topFlange;
            topFrontWeb = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            bottomFlange = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, Height);
            rightBottomFlange = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, Height);
            topFlange1 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, Height);
            // leftBottomFlange and topFlange take frontWeb and topFrontWeb as their third
            // argument, so those two regions must be constructed first; the other BottomFlange
            // regions take Height there instead.
            leftBottomFlange = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, frontWeb);
            topFlange = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, topFrontWeb);

            // Pulls the slanted edge of rightBottomFlange back by BottomFlangeThickness times this
            // ratio; for example, A 5, BottomFlangeWidth 60 and B 10 give 0.1. The divisor is zero
            // when BottomFlangeWidth equals B.
            var webSlope = A / (BottomFlangeWidth - B);
            Point2D limPon1 = new Point2D(0, 0);
            // C is multiplied by π/180 before Math.Tan, so it is taken in degrees; with
            // BottomFlangeThickness 10, D 2 and C 45 the leg is 8 × tan 45° = 8, giving the
            // triangle (0,0), (8,0), (0,8). limPon2.X is reused as the offset of leftBottomFlange.
            Point2D limPon2 = new Point2D((BottomFlangeThickness - D) * Math.Tan(C * Math.PI / 180) , 0);
            Point2D limPon3 = new Point2D(0, BottomFlangeThickness - D);

            var frontWebPon4 = new Point2D(0,Height);
            // The same triangle built downward from y = Height, with a vertical leg of
            // BottomFlangeThickness − F; frontWebPon5.X later shifts the top flange outline.
            var frontWebPon5 = new Point2D((BottomFlangeThickness - F) * Math.Tan(E * Math.PI / 180), Height);
            var frontWebPon3 = new Point2D(0, Height- BottomFlangeThickness+F);

            var bottomFlangePon1 = new Point2D(0, BottomFlangeWidth);
            var bottomFlangePon2 = new Point2D((WebThickness-H)*Math.Tan(G*Math.PI/180), BottomFlangeWidth);
            var bottomFlangePon3 = new Point2D(0, BottomFlangeWidth - WebThickness + H);

            var rightBottomFlangePon1 = new Point2D(0, 0);
            // With A 5, webSlope 0.1 and BottomFlangeThickness 10, the top edge at y = 10 − J ends
            // at x = 4, and the bottom edge reaches further by (WebThickness − J)·tan I°, which
            // slants one side.
            var rightBottomFlangePon2 = new Point2D(A + (WebThickness - J) * Math.Tan(I * Math.PI / 180) - BottomFlangeThickness * webSlope, 0);
            var rightBottomFlangePon3 = new Point2D(A - BottomFlangeThickness * webSlope, BottomFlangeThickness - J);
            var rightBottomFlangePon4 = new Point2D(0, BottomFlangeThickness - J);

            var leftBottomFlangePon1 = new Point2D(0, 0);
            // Pentagon: from the origin along y = 0 to A plus the limPon2 offset, slanting back to
            // x = limPon2.X at BottomFlangeWidth − B, straight up to BottomFlangeWidth, then back
            // to the origin.
            var leftBottomFlangePon2 = new Point2D(A + limPon2.X, 0);
            var leftBottomFlangePon3 = new Point2D(limPon2.X, BottomFlangeWidth - B);
            var leftBottomFlangePon4 = new Point2D(limPon2.X, BottomFlangeWidth);
            var leftBottomFlangePon5 = new Point2D(0, BottomFlangeWidth);

            var topFlangePon1 = new Point2D(0, 0);
            var topFlangePon2 = new Point2D(frontWebPon5.X, 0);
            // The top flange runs along y = 0 to the frontWebPon5 offset, rises to y = B, then
            // slants out by A to TopFlangeWidth.
            var rightTopFlangePon1 = new Point2D(
                    frontWebPon5.X,  B);
            var rightTopFlangePon2 = new Point2D(A+frontWebPon5.X, TopFlangeWidth);
            var rightTopFlangePon3 = new Point2D(0   , TopFlangeWidth);

            var topFlange1Pon1 = new Point2D(0, 0);
            var topFlange1Pon2 = new Point2D(A, 0);
            var topFlange1Pon3 = new Point2D(0, BottomFlangeWidth - B);

            // Each group of DrawLine calls ends on its starting point, so every outline is closed.
            frontWeb.DrawLine(limPon1, limPon2);
            frontWeb.DrawLine(limPon2, limPon3);
            frontWeb.DrawLine(limPon3, limPon1);

            topFrontWeb.DrawLine(frontWebPon4, frontWebPon5);
            topFrontWeb.DrawLine(frontWebPon5, frontWebPon3);
            topFrontWeb.DrawLine(frontWebPon3, frontWebPon4);

            bottomFlange.DrawLine(bottomFlangePon1, bottomFlangePon2);
            bottomFlange.DrawLine(bottomFlangePon2, bottomFlangePon3);
            bottomFlange.DrawLine(bottomFlangePon3, bottomFlangePon1);

            rightBottomFlange.DrawLine(rightBottomFlangePon1, rightBottomFlangePon2);
            rightBottomFlange.DrawLine(rightBottomFlangePon2, rightBottomFlangePon3);
            rightBottomFlange.DrawLine(rightBottomFlangePon3, rightBottomFlangePon4);
            rightBottomFlange.DrawLine(rightBottomFlangePon4, rightBottomFlangePon1);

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
