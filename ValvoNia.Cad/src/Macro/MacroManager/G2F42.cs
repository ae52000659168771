/*
 * Draws a closed five-sided web profile and a separate closed five-sided top-flange outline made
 * only of straight lines. The web profile's corner P3 can be rounded by an R arc. The web runs
 * from P1 on the left edge to P2, then along a sloped line to P3 at x = A. From there it goes up
 * to y = Height - TopFlangeThickness and back along that height to the left edge. The flange
 * outline starts at its region's origin and steps out by F between P6 and P7. Both regions are
 * appended.
 */
using ValvoNia.Cad.Macro.Ini;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Cam3D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    /// <summary>
    /// The macro is compatible with the G2F42 function of the G2F files.
    /// </summary>
    [MacroModeler(RobotName = "G2F42")]
    internal sealed class G2F42 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion R_web = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion R_topFlange;
            Point2D P1 = null, P2 = null, P3 = null, P4 = null, P5 = null, P6 = null, P7 = null, P8 = null;
            Arc2D arc1 = null;

            #region Auxiliary calculations

            R_topFlange = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, TopFlangeThickness + WebRadius);

            P1 = new Point2D(0d, Height - D - C);
            // P2 is at x = E on the line from (0, Height - D) to P3 at (A, Height - B), so A must
            // be nonzero; Height = 300, D = 50, B = 30, A = 100 and E = 40 give y = 20 * 40 / 100
            // + 250 = 258.
            P2 = new Point2D(E, (D - B) * E / A + Height - D);
            P3 = new Point2D(A, Height - B);
            P4 = new Point2D(A, Height - TopFlangeThickness);
            P5 = new Point2D(0d, Height - TopFlangeThickness);
            // TL and TR are the flange outline's corners at y = 0, while P6 to P8 are measured
            // with BottomFlangeWidth even though they are drawn in the top-flange region.
            Point2D TL = new Point2D(0, 0);
            Point2D TR = new Point2D(A, 0d);
            P6 = new Point2D(A, BottomFlangeWidth / 2d + G);
            P7 = new Point2D(A + F, BottomFlangeWidth);
            P8 = new Point2D(0d, BottomFlangeWidth);

            // The arc is computed regardless of R but used only when R is nonzero, where its end
            // points replace corner P3 in the outline.
            arc1 = MacroRegion.GetArcFromLines(P2, P3, P4, R);

            #endregion

            #region Draw lines and arc
            R_web.DrawLine(P1, P2);

            if (R != 0)
            {
                R_web.DrawLine(P2, arc1.StartPoint);
                R_web.DrawArc(arc1.StartPoint, arc1.EndPoint, arc1.Radius, false);
                R_web.DrawLine(arc1.EndPoint, P4);
            }
            else
            {
                R_web.DrawLine(P2, P3);
                R_web.DrawLine(P3, P4);
            }

            R_web.DrawLine(P4, P5);
            R_web.DrawLine(P5, P1);

            // The flange outline walks TL, TR, P6, P7 and P8 and closes back at TL.
            R_topFlange.DrawLine(TL, TR);
            R_topFlange.DrawLine(TR, P6);
            R_topFlange.DrawLine(P6, P7);
            R_topFlange.DrawLine(P7, P8);
            R_topFlange.DrawLine(P8, TL);

            #endregion

            regions.Add(R_web);
            regions.Add(R_topFlange);
        }
    }
}
