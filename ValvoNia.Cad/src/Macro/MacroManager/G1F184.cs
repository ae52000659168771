/*
 * Draws the G1F184 cut as one closed shape in a top flange region with a bottom-left origin, whose
 * constructor also receives Height. The shape has a bottom edge, a step at x = A + B whose corner
 * is rounded by R when R is positive, a slanted edge up to (0, TopFlangeWidth) and a left edge
 * back to the origin.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F184")]
    internal sealed class G1F184 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion flangeRegion = new MacroRegion(PartPlane.TopFlange,
                OriginType.BottomLeft, Height);

            flangeRegion.DrawLine(0, 0, A + B, 0);

            //Boca Cobre-junta
            if (R > 0)
            {
                // The step level is TopFlangeWidth / 2 - WebThickness / 2 - C. With 200, 10 and 20
                // that is 75, so R = 10 stops this vertical at 65 and the arc ends at (A + B - 10,
                // 75).
                flangeRegion.DrawLine(A + B, 0,
                    A + B, TopFlangeWidth / 2 - WebThickness / 2 - C - R);

                flangeRegion.DrawArc(A + B, TopFlangeWidth / 2 - WebThickness / 2 - C - R,
                    A + B - R, TopFlangeWidth / 2 - WebThickness / 2 - C, R);
                flangeRegion.DrawLine(A + B - R, TopFlangeWidth / 2 - WebThickness / 2 - C,
                    A, TopFlangeWidth / 2 - WebThickness / 2 - C);
            }
            else
            {
                flangeRegion.DrawLine(A + B, 0,
                    A + B, TopFlangeWidth / 2 - WebThickness / 2 - C);

                flangeRegion.DrawLine(A + B, TopFlangeWidth / 2 - WebThickness / 2 - C,
                    A, TopFlangeWidth / 2 - WebThickness / 2 - C);
            }

            flangeRegion.DrawLine(A, TopFlangeWidth / 2 - WebThickness / 2 - C,
                0, TopFlangeWidth);

            flangeRegion.DrawLine(0, TopFlangeWidth, 0, 0);

            regions.Add(flangeRegion);
        }
    }
}
