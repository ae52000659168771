/*
 * Draws the G1F74 bottom-flange outline as one closed region. The path runs from the origin via
 * (D, F) to a point E below the top edge, runs along that level, and rises to the corner (A,
 * BottomFlangeWidth). It then returns along the top edge and down the left edge. The corner at end
 * is either sharp or replaced by an arc of radius R.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F74")]
    internal sealed class G1F74 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion flange = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, Height);

            Point2D origin = new Point2D(0, 0);
            Point2D p1 = new Point2D(D, F);
            Point2D start = new Point2D(A - C - B, BottomFlangeWidth - E);
            Point2D end = new Point2D(A - B, BottomFlangeWidth - E);
            Point2D flangepoint = new Point2D(A, BottomFlangeWidth);
            Point2D linepoint = new Point2D(0d, BottomFlangeWidth);

            // The arc is computed before the branch, but it is used only when R is non-zero. In
            // that case its endpoints take the place of end, so the two lines meet the arc instead
            // of the sharp corner.
            Arc2D arc = MacroRegion.GetArcFromLines(start, end, flangepoint, R);

            flange.DrawLine(origin, p1, 0d, 0d, 0d, 0d);
            flange.DrawLine(p1, start, 0d, 0d, 0d, 0d);

            if (R == 0d)
            {
                flange.DrawLine(start, end, 0d, 0d, 0d, 0d);
                flange.DrawLine(end, flangepoint, 0d, 0d, 0d, 0d);
            }
            else
            {
                flange.DrawLine(start, arc.StartPoint, 0d, 0d, 0d, 0d);
                flange.DrawArc(arc.StartPoint, arc.EndPoint, arc.Radius, false, 0d, 0d, 0d, 0d);
                flange.DrawLine(arc.EndPoint, flangepoint, 0d, 0d, 0d, 0d);
            }

            flange.DrawLine(flangepoint, linepoint, 0d, 0d, 0d, 0d);
            flange.DrawLine(linepoint, origin, 0d, 0d, 0d, 0d);

            regions.Add(flange);
        }
    }
}
