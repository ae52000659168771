/*
 * Draws a closed profile on the front-web plane and one straight line in a second region on the
 * top-flange plane. The profile runs along y = C with a notch centred at x = B, 2R wide and
 * reaching down to y = D, whose entry corners can be rounded by S arcs. It then turns up at x = A
 * through an optional E arc, runs across at Height and comes back down to the start. A radius of
 * zero replaces its arc with a straight segment that skips that arc's points. Both regions are
 * appended to the inherited regions list.
 */
using ValvoNia.Cad.Macro.Ini;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Cam3D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    /// <summary>
    /// The macro is compatible with the G2F40 function of the G2F files.
    /// </summary>
    [MacroModeler(RobotName = "G2F40")]
    internal sealed class G2F40 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion R_bottomFlange = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            Point2D P1 = null, P2 = null, P3 = null, P4 = null, P5 = null, P6 = null, P7 = null, P8 = null, P9 = null, P10 = null, P11 = null;

            #region Auxiliary calculations

            MacroRegion R_web = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, R_bottomFlange);

            P1 = new Point2D(0d, C);
            // With S = 0, P2 and P3 both sit at (B - R, C), so the S = 0 branch can draw straight
            // from P2 to P4; for example B = 50, R = 10 and D = 5 give a notch from x = 40 to x =
            // 60 reaching down to y = 5.
            P2 = new Point2D(B - R - S, C);
            P3 = new Point2D(B - R, C - S);
            P4 = new Point2D(B - R, D);
            P5 = new Point2D(B + R, D);
            P6 = new Point2D(B + R, C - S);
            P7 = new Point2D(B + R + S, C);
            P8 = new Point2D(A - E, C);
            P9 = new Point2D(A, C + E);
            P10 = new Point2D(A, Height);
            P11 = new Point2D(0d, Height);

            #endregion

            #region Draw lines and arc

            R_bottomFlange.DrawLine(P1, P2);

            if (S != 0)
            {
                // The arc's points are passed as P3 then P2, the reverse of the walk direction,
                // and the matching arc at P7 and P6 is passed the same way.
                R_bottomFlange.DrawArc(P3, P2, S, false);

                if (R != 0)
                {
                    R_bottomFlange.DrawLine(P3, P4);
                    R_bottomFlange.DrawArc(P4, P5, R, false);
                    R_bottomFlange.DrawLine(P5, P6);
                }
                else
                {
                    R_bottomFlange.DrawLine(P3, P6);
                }

                R_bottomFlange.DrawArc(P7, P6, S, false);
            }
            else
            {
                if (R != 0)
                {
                    R_bottomFlange.DrawLine(P2, P4);
                    R_bottomFlange.DrawArc(P4, P5, R, false);
                    R_bottomFlange.DrawLine(P5, P7);
                }
                else
                {
                    R_bottomFlange.DrawLine(P2, P7);
                }
            }

            R_bottomFlange.DrawLine(P7, P8);

            if (E != 0)
            {
                // With E = 0, P8 and P9 both fall at (A, C), so the else branch goes straight from
                // P8 up to P10.
                R_bottomFlange.DrawArc(P8, P9, E, false);
                R_bottomFlange.DrawLine(P9, P10);
            }
            else
            {
                R_bottomFlange.DrawLine(P8, P10);
            }

            R_bottomFlange.DrawLine(P10, P11);
            R_bottomFlange.DrawLine(P11, P1);

            // The line sits at the profile's right edge x = A and spans the top-flange plane from
            // 0 to TopFlangeWidth.
            R_web.DrawLine(P10.X, 0d, P10.X, TopFlangeWidth);

            #endregion

            regions.Add(R_bottomFlange);
            regions.Add(R_web);
        }
    }
}
