/*
 * Builds the G1F88B geometry as the y-mirror of G1F88A, with every point's y reflected. The
 * five-sided outline moves to the top flange and the single slanted line moves to the bottom
 * flange. The five regions are still added in the same order. The vertical line on the bottom
 * flange keeps G1F88A's coordinates.
 */
using System;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Cam3D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F88B")]

    sealed class G1F88B : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion mainContour = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

            MacroRegion topContour1 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion topContour2 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, Height - B);
            MacroRegion topContour3 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, topContour1);

            MacroRegion leftContour = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, mainContour);

            Point2D t0right;
            Point2D t0left;
            Point2D t2right1;
            Point2D t2right2;
            Point2D t3right1;
            Point2D t3right2;
            Point2D t4right1;
            Point2D t4right2;
            Point2D t5right1;
            Point2D t5right2;
            Point2D f5;
            Point2D f4;
            Point2D f0right;
            Point2D f0left;
            Point2D f1;

            Point2D v0left;

            // The outline's y values are measured down from TopFlangeWidth, so the slanted edge
            // runs from f4 at the top to f0left at TopFlangeWidth - D.
            f5 = new Point2D(0, TopFlangeWidth);
            f4 = new Point2D(E, TopFlangeWidth);

            f0left = new Point2D(0, TopFlangeWidth - D);
            f0right = new Point2D(C, 0);
            f1 = new Point2D(0, 0);

            // v0left sits BottomFlangeThickness below Height, so the profile hangs from the top
            // and ends at y = B - R.
            v0left = new Point2D(0, Height - BottomFlangeThickness);

            // Here the x term is where the edge f4–f0left crosses y = TopFlangeWidth -
            // BottomFlangeWidth / 2 - WebThickness / 2, which is the same offset taken from the
            // upper edge. D is again a divisor and must not be zero.
            t5right1 = new Point2D((D - BottomFlangeWidth / 2 - WebThickness / 2) * (E / D) + S, Height - BottomFlangeThickness);
            t5right2 = new Point2D((D - BottomFlangeWidth / 2 - WebThickness / 2) * (E / D), Height - BottomFlangeThickness - S);

            t4right1 = new Point2D((D - BottomFlangeWidth / 2 - WebThickness / 2) * (E / D), B + S);
            t4right2 = new Point2D((D - BottomFlangeWidth / 2 - WebThickness / 2) * (E / D) + S, B);

            t2right1 = new Point2D(A - R, B);
            t2right2 = new Point2D(A, B - R);

            t3right1 = new Point2D(0, B - R);
            t3right2 = new Point2D(A, TopFlangeThickness);

            t0right = new Point2D(A + TopFlangeThickness * Math.Tan(BETA * Math.PI / 180), 0);
            t0left = new Point2D(0, 0);

            topContour2.DrawLine(f5, f4);
            topContour2.DrawLine(f4, f0left);
            topContour2.DrawLine(f0left, f0right);
            topContour2.DrawLine(f0right, f1);
            topContour2.DrawLine(f1, f5);

            mainContour.DrawLine(v0left, t5right1);
            // Each arc is passed with its end point first, the reverse of the line order, while
            // the direction flag keeps G1F88A's value.
            mainContour.DrawArc(t5right2, t5right1, S, false);
            mainContour.DrawLine(t5right2, t4right1);
            mainContour.DrawArc(t4right2, t4right1, S, false);
            mainContour.DrawLine(t4right2, t2right1);
            mainContour.DrawArc(t2right2, t2right1, R, true);
            mainContour.DrawLine(t2right2, t3right1);
            mainContour.DrawLine(t3right1, v0left);

            topContour1.DrawLine(t3right1, t2right2);
            topContour1.DrawLine(t2right2, t3right2);
            topContour1.DrawLine(t3right2, t0right);
            topContour1.DrawLine(t0right, t0left);
            topContour1.DrawLine(t0left, t3right1);

            // The line runs from y = BottomFlangeWidth down to 0, so its tilt is the reverse of
            // G1F88A's, and it spans BottomFlangeWidth rather than TopFlangeWidth.
            topContour3.DrawLine(t0right.X - BottomFlangeWidth / 2 * Math.Tan(ALFA * Math.PI / 180), BottomFlangeWidth, t0right.X + BottomFlangeWidth / 2 * Math.Tan(ALFA * Math.PI / 180), 0);

            leftContour.DrawLine(t5right1.X, TopFlangeWidth / 2 - WebThickness / 2 - WebRadius, t5right1.X, TopFlangeWidth / 2 + WebThickness / 2 + WebRadius);

            regions.Add(mainContour);
            regions.Add(topContour2);
            regions.Add(topContour1);
            regions.Add(topContour3);
            regions.Add(leftContour);
        }
    }
}
