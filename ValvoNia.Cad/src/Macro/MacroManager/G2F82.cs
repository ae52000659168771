using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G2F82")]
    internal sealed class G2F82 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            var web = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            var webCut = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, web);
            var topFlange = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, BottomFlangeThickness);

            var cornerStart = new Point2D();
            var cornerEnd = new Point2D();
            var webTopInner = new Point2D(A, Height - B);
            var webFlangeInner = new Point2D(A, Height - TopFlangeThickness);
            var webFlangeOuter = new Point2D(0d, Height - TopFlangeThickness);
            var flangeOrigin = new Point2D(0, 0);
            var flangeBottomRight = new Point2D(A + C + E, 0d);
            var lowerStepOuter = new Point2D(A + C, TopFlangeWidth / 2 - F);
            var lowerStepInner = new Point2D(A + C, TopFlangeWidth / 2 - D / 2);
            var lowerSlotEnd = new Point2D(A, TopFlangeWidth / 2 - D / 2);
            var upperSlotEnd = new Point2D(A, TopFlangeWidth / 2 + D / 2);
            var upperStepInner = new Point2D(A + C, TopFlangeWidth / 2 + D / 2);
            var upperStepOuter = new Point2D(A + C, TopFlangeWidth / 2 + H);
            var flangeTopRight = new Point2D(A + C + G, TopFlangeWidth);
            var flangeTopLeft = new Point2D(0d, TopFlangeWidth);

            if (R != 0 && I == 0 && J == 0)
            {
                cornerStart = new Point2D(0d, Height - B - R);
                cornerEnd = new Point2D(R, Height - B);
                web.DrawArc(cornerEnd, cornerStart, R);
            }
            else if (R == 0)
            {
                cornerStart = new Point2D(0d, Height - B - J);
                cornerEnd = new Point2D(I, Height - B);
                web.DrawLine(cornerStart, cornerEnd);
            }

            // These four lines run from the end of the corner cut back to its start, so with the
            // arc or line above they close the web contour.
            web.DrawLine(cornerEnd, webTopInner);
            web.DrawLine(webTopInner, webFlangeInner);
            web.DrawLine(webFlangeInner, webFlangeOuter);
            web.DrawLine(webFlangeOuter, cornerStart);

            // The ten lines close back on flangeOrigin, and the slot edge at x = A spans
            // TopFlangeWidth / 2 ± D / 2; for example, a width of 100 and D of 20 give 40 to 60.
            topFlange.DrawLine(flangeOrigin, flangeBottomRight);
            topFlange.DrawLine(flangeBottomRight, lowerStepOuter);
            topFlange.DrawLine(lowerStepOuter, lowerStepInner);
            topFlange.DrawLine(lowerStepInner, lowerSlotEnd);
            topFlange.DrawLine(lowerSlotEnd, upperSlotEnd);
            topFlange.DrawLine(upperSlotEnd, upperStepInner);
            topFlange.DrawLine(upperStepInner, upperStepOuter);
            topFlange.DrawLine(upperStepOuter, flangeTopRight);
            topFlange.DrawLine(flangeTopRight, flangeTopLeft);
            topFlange.DrawLine(flangeTopLeft, flangeOrigin);

            // The line at x = 0 spans TopFlangeWidth / 2 ± (WebThickness / 2 + WebRadius), so a
            // width of 100, web thickness of 10 and radius of 5 give 40 to 60.
            webCut.DrawLine(0, TopFlangeWidth / 2 - WebThickness / 2 - WebRadius, 0, TopFlangeWidth / 2 + WebThickness / 2 + WebRadius);

            regions.Add(web);
            regions.Add(webCut);
            regions.Add(topFlange);
        }
    }
}
