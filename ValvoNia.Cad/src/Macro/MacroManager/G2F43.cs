/*
 * Draws three regions around the position x = D. The first is a web rectangle A wide whose two
 * corners at y = Height - B can be rounded with R arcs. The second is a six-sided bottom-flange
 * outline on the top-flange plane. Its two sides, WebThickness long, lie at x = D - A / 2 and x =
 * D + A / 2 and are centred on BottomFlangeWidth / 2. Peaks at P7 and P10, C below and above that
 * centre, join them and can be rounded with S arcs. The third is one short line in a top-flange
 * region at the rectangle's right edge. A radius of zero replaces its arcs with straight segments
 * through the corner points, and the regions are appended as web, top flange, bottom flange.
 */
using ValvoNia.Cad.Macro.Ini;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Cam3D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    /// <summary>
    /// The macro is compatible with the G2F43 function of the G2F files.
    /// </summary>
    [MacroModeler(RobotName = "G2F43")]
    internal sealed class G2F43 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion R_web = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion R_topFlange, R_bottomFlange;
            Point2D P1 = null, P2 = null, P3 = null, P4 = null, P5 = null, P6 = null, P7 = null, P8 = null, P9 = null, P10 = null;
            Arc2D arc1 = null, arc2 = null, arc3 = null, arc4 = null;

            #region Auxiliary calculations

            R_topFlange = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, R_web);
            R_bottomFlange = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);

            // P1 to P4 form a rectangle from x = D - A / 2 to x = D + A / 2 between y = Height - B
            // and y = Height - BottomFlangeThickness; arc1's end points replace corner P2 and
            // arc2's replace corner P3.
            P1 = new Point2D(D - A / 2d, Height - BottomFlangeThickness);
            P2 = new Point2D(D - A / 2d, Height - B);
            P3 = new Point2D(D + A / 2d, Height - B);
            P4 = new Point2D(D + A / 2d, Height - BottomFlangeThickness);
            // For example BottomFlangeWidth = 200, WebThickness = 10, C = 30, D = 100 and A = 40
            // give P5 (80, 205), P6 (80, 195), P7 (100, 170), P8 (120, 195), P9 (120, 205) and P10
            // (100, 230).
            P5 = new Point2D(D - A / 2d, BottomFlangeWidth / 2d + WebThickness / 2d);
            P6 = new Point2D(D - A / 2d, BottomFlangeWidth / 2d - WebThickness / 2d);
            P7 = new Point2D(D, BottomFlangeWidth / 2d - C);
            P8 = new Point2D(D + A / 2d, BottomFlangeWidth / 2d - WebThickness / 2d);
            P9 = new Point2D(D + A / 2d, BottomFlangeWidth / 2d + WebThickness / 2d);
            P10 = new Point2D(D, BottomFlangeWidth / 2d + C);

            arc1 = MacroRegion.GetArcFromLines(P1, P2, P3, R);
            arc2 = MacroRegion.GetArcFromLines(P2, P3, P4, R);
            arc3 = MacroRegion.GetArcFromLines(P6, P7, P8, S);
            // arc4 takes P9 and P5 as neighbours because the outline walks P9, P10 and P5 on its
            // way back to the start.
            arc4 = MacroRegion.GetArcFromLines(P9, P10, P5, S);

            #endregion

            #region Draw lines and arc

            if (R != 0)
            {
                R_web.DrawLine(P1, arc1.StartPoint);
                R_web.DrawArc(arc1.StartPoint, arc1.EndPoint, arc1.Radius, false);
                // With both arcs drawn, the rectangle's edge at y = Height - B is only the segment
                // between arc1's end and arc2's start.
                R_web.DrawLine(arc1.EndPoint, arc2.StartPoint);
                R_web.DrawArc(arc2.StartPoint, arc2.EndPoint, arc2.Radius, false);
                R_web.DrawLine(arc2.EndPoint, P4);
            }
            else
            {
                R_web.DrawLine(P1, P2);
                R_web.DrawLine(P2, P3);
                R_web.DrawLine(P3, P4);
            }

            R_web.DrawLine(P4, P1);

            // The bottom-flange outline starts and ends at P5, running P5, P6, the lower peak, P8,
            // P9 and the upper peak.
            R_bottomFlange.DrawLine(P5, P6);

            if (S != 0)
            {
                R_bottomFlange.DrawLine(P6, arc3.StartPoint);
                R_bottomFlange.DrawArc(arc3.StartPoint, arc3.EndPoint, arc3.Radius, false);
                R_bottomFlange.DrawLine(arc3.EndPoint, P8);
            }
            else
            {
                R_bottomFlange.DrawLine(P6, P7);
                R_bottomFlange.DrawLine(P7, P8);
            }

            R_bottomFlange.DrawLine(P8, P9);

            if (S != 0)
            {
                R_bottomFlange.DrawLine(P9, arc4.StartPoint);
                R_bottomFlange.DrawArc(arc4.StartPoint, arc4.EndPoint, arc4.Radius, false);
                R_bottomFlange.DrawLine(arc4.EndPoint, P5);
            }
            else
            {
                R_bottomFlange.DrawLine(P9, P10);
                R_bottomFlange.DrawLine(P10, P5);
            }

            // The line sits at x = D + A / 2, the rectangle's right edge, and spans
            // BottomFlangeWidth / 2 plus and minus WebThickness / 2 + WebRadius.
            R_topFlange.DrawLine(P4.X, BottomFlangeWidth / 2d - WebThickness / 2d - WebRadius, P4.X, BottomFlangeWidth / 2d + WebThickness / 2d + WebRadius);

            #endregion

            regions.Add(R_web);
            regions.Add(R_topFlange);
            regions.Add(R_bottomFlange);
        }
    }
}
