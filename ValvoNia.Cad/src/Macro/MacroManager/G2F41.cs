/*
 * Draws a four-sided profile and a circle as two separate front-web regions, plus the same short
 * line in each of two top-flange regions. The profile's top edge lies at y = Height -
 * TopFlangeThickness - C. Its left edge drops B below that, and its right edge drops 2R. The
 * circle of radius R is centred halfway down the right edge, so it spans exactly from P2 to P3.
 * All four regions are appended.
 */
using ValvoNia.Cad.Macro.Ini;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Cam3D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    /// <summary>
    /// The macro is compatible with the G2F41 function of the G2F files.
    /// </summary>
    [MacroModeler(RobotName = "G2F41")]
    internal sealed class G2F41 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion R_bottomFlange = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion R_topFlange, R_web1, R_web2;
            Point2D P1 = null, P2 = null, P3 = null, P4 = null, circleCenter = null;

            #region Auxiliary calculations

            R_topFlange = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, R_bottomFlange);
            R_web1 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            R_web2 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, R_web1);

            // For example Height = 300, TopFlangeThickness = 10, C = 20, B = 40 and R = 15 place
            // the top edge at y = 270, P1 at y = 230, P2 at y = 240 and the circle centre at (A,
            // 255).
            P1 = new Point2D(0d, Height - TopFlangeThickness - C - B);
            P2 = new Point2D(A, Height - TopFlangeThickness - C - 2d * R);
            P3 = new Point2D(A, Height - TopFlangeThickness - C);
            P4 = new Point2D(0d, Height - TopFlangeThickness - C);
            circleCenter = new Point2D(A, Height - TopFlangeThickness - C - R);

            #endregion

            #region Draw lines and arc

            R_bottomFlange.DrawLine(P1, P2);
            R_bottomFlange.DrawLine(P2, P3);
            R_bottomFlange.DrawLine(P3, P4);
            R_bottomFlange.DrawLine(P4, P1);
            // The circle goes into R_web1 rather than the profile's region, so the two shapes stay
            // separate.
            R_web1.DrawCircle(circleCenter, R);
            // The line lies at x = 0 and is centred on BottomFlangeWidth / 2 with half-length
            // WebThickness / 2 + WebRadius, so BottomFlangeWidth = 200, WebThickness = 10 and
            // WebRadius = 12 give y from 83 to 117.
            R_topFlange.DrawLine(0d, BottomFlangeWidth / 2d - WebThickness / 2d - WebRadius, 0d, BottomFlangeWidth / 2d + WebThickness / 2d + WebRadius);
            R_web2.DrawLine(0d, BottomFlangeWidth / 2d - WebThickness / 2d - WebRadius, 0d, BottomFlangeWidth / 2d + WebThickness / 2d + WebRadius);

            #endregion

            regions.Add(R_bottomFlange);
            regions.Add(R_web1);
            regions.Add(R_topFlange);
            regions.Add(R_web2);
        }
    }
}
