/*
 * Draws one top-flange contour: a slot B wide reaching from x = 0 to x = A. It is centred at y =
 * -C or y = +C, depending on which of two strings the macro name contains. Both outer corners at x
 * = A can be rounded with radius R. The cut edges are drawn with the extra arguments ALFA, 0, F,
 * 0, while the closing edge along x = 0 is drawn without them.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G2F68")]
    sealed class G2F68 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            var topRegion = new MacroRegion(PartPlane.TopFlange, OriginType.Default);

            // The corner points are only set by the name checks that follow. When both strings are
            // found, the second check overwrites the first.
            Point2D center0pt1 = null, topLeftPt = null, topRightPt = null, center0pt3 = null;

            if (macro.Name.Contains(jm.fwd(22839)))
            {
                // Example: C = 50 and B = 20 put the slot between y = -60 and y = -40.
                center0pt1 = new Point2D(0, -C - B / 2);
                topLeftPt = new Point2D(A, -C - B / 2);
                topRightPt = new Point2D(A, -C + B / 2);
                center0pt3 = new Point2D(0, -C + B / 2);
            }

            if (macro.Name.Contains(jm.fwd(22853)))
            {
                center0pt1 = new Point2D(0, C - B / 2);
                topLeftPt = new Point2D(A, C - B / 2);
                topRightPt = new Point2D(A, C + B / 2);
                center0pt3 = new Point2D(0, C + B / 2);
            }

            // arc1 rounds topLeftPt and arc3 rounds topRightPt. Both are computed before R is
            // checked and are only used when R is nonzero.
            var arc1 = MacroRegion.GetArcFromLines(center0pt1, topLeftPt, topRightPt, R);
            var arc3 = MacroRegion.GetArcFromLines(topLeftPt, topRightPt, center0pt3, R);

            if (R != 0)
            {
                topRegion.DrawLine(center0pt1, arc1.StartPoint, ALFA, 0, F, 0);
                topRegion.DrawArc(arc1.StartPoint, arc1.EndPoint, arc1.Radius, false, ALFA, 0, F, 0);
                topRegion.DrawLine(arc1.EndPoint, arc3.StartPoint, ALFA, 0, F, 0);
                topRegion.DrawArc(arc3.StartPoint, arc3.EndPoint, arc3.Radius, false, ALFA, 0, F, 0);
                topRegion.DrawLine(arc3.EndPoint, center0pt3, ALFA, 0, F, 0);
            }
            else
            {
                topRegion.DrawLine(center0pt1, topLeftPt, ALFA, 0, F, 0);
                topRegion.DrawLine(topLeftPt, topRightPt, ALFA, 0, F, 0);
                topRegion.DrawLine(topRightPt, center0pt3, ALFA, 0, F, 0);
            }

            topRegion.DrawLine(center0pt3, center0pt1);

            regions.Add(topRegion);
        }
    }
}
