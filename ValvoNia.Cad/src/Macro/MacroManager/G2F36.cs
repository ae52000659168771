/*
 * Draws a cut outline on the web, its lower strip again in a second front-web region built with
 * WebThickness + WebRadius, and a six-sided outline on the top flange. The flange shape's
 * orientation is chosen by the macro name. The web's vertical edge at WebEndCutPt4 is tied to the
 * flange's slanted edge, so both shapes follow the same dimensions.
 */
using System.Reflection.Emit;
using System.Security.Permissions;
using System.Windows.Forms;

using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Extensions;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;


namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G2F36")]
    sealed class G2F36 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion Web = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion TopFlange = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, Web);
            MacroRegion FrontWeb = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, WebThickness + WebRadius);

            Point2D WebBeginCutPt = new Point2D(R, Height - C - D);
            Point2D WebBeginCutPt1 = new Point2D(0, Height - C - D - R);
            Point2D WebEndCutPt = new Point2D(E, Height - C);

            Point2D WebEndCutPt4 = new Point2D((A - B) * (TopFlangeWidth - WebThickness) / ( 2 * (H - TopFlangeWidth + I)) - H * (A - B) / (H - TopFlangeWidth + I) + A, Height - C);
            Point2D WebEndCutPt5 = new Point2D((A - B) * (TopFlangeWidth - WebThickness) / (2 * (H - TopFlangeWidth + I)) - H * (A - B) / (H - TopFlangeWidth + I) + A, Height);
            Point2D WebEndCutPt6 = new Point2D(0, Height);

            Point2D StartPt1 = new Point2D();
            Point2D StartPt2 = new Point2D();
            Point2D BottomLeftPt = new Point2D();
            Point2D BottomRightPt1 = new Point2D();
            Point2D TopRightPt = new Point2D();
            Point2D TopLeftPt = new Point2D();

            // The points keep their parameterless-constructor values unless a name test matches.
            // When both names match, the REV block runs last and its values stand.
            if (macro.Name.Contains("PLACEHOLDER"))
            {
                StartPt1 = new Point2D(0, 0);
                StartPt2 = new Point2D(A + F, 0);
                BottomLeftPt = new Point2D(A, H);
                BottomRightPt1 = new Point2D(B, TopFlangeWidth - I);
                TopRightPt = new Point2D(B + G, TopFlangeWidth);
                TopLeftPt = new Point2D(0, TopFlangeWidth);
            }

            // REV mirrors every Y across the flange centreline, so y becomes TopFlangeWidth - y.
            if (macro.Name.Contains("REV"))
            {
                StartPt1 = new Point2D(0, TopFlangeWidth);
                StartPt2 = new Point2D(A + F, TopFlangeWidth);
                BottomLeftPt = new Point2D(A, TopFlangeWidth - H);
                BottomRightPt1 = new Point2D(B, I);
                TopRightPt = new Point2D(B + G, 0);
                TopLeftPt = new Point2D(0, 0);
            }

            // When R is zero, WebBeginCutPt and WebBeginCutPt1 coincide at (0, Height - C - D), so
            // leaving out the arc still closes the contour.
            if (R != 0)
            {
                Web.DrawArc(WebBeginCutPt, WebBeginCutPt1, R, false);
            }
            Web.DrawLine(WebBeginCutPt, WebEndCutPt);
            Web.DrawLine(WebEndCutPt, WebEndCutPt4);
            Web.DrawLine(WebEndCutPt4, WebEndCutPt5);
            Web.DrawLine(WebEndCutPt5, WebEndCutPt6);
            Web.DrawLine(WebEndCutPt6, WebBeginCutPt1);

            if (R != 0)
            {
                FrontWeb.DrawArc(WebBeginCutPt, WebBeginCutPt1, R, false);
            }
            FrontWeb.DrawLine(WebBeginCutPt, WebEndCutPt);
            // FrontWeb closes the strip with a line at Height - C back to X = 0, then down to
            // WebBeginCutPt1.
            FrontWeb.DrawLine(WebEndCutPt.X, WebEndCutPt.Y, 0, WebEndCutPt.Y);
            FrontWeb.DrawLine(0, WebEndCutPt.Y, WebBeginCutPt1.X, WebBeginCutPt1.Y);

            TopFlange.DrawLine(StartPt1, StartPt2);
            TopFlange.DrawLine(StartPt2, BottomLeftPt);
            TopFlange.DrawLine(BottomLeftPt, BottomRightPt1);
            TopFlange.DrawLine(BottomRightPt1, TopRightPt);
            TopFlange.DrawLine(TopRightPt, TopLeftPt);
            TopFlange.DrawLine(TopLeftPt, StartPt1);

            regions.Add(Web);
            regions.Add(FrontWeb);
            regions.Add(TopFlange);
        }
    }
}
