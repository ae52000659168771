/*
 * Draws two outlines on the front web, each paired with a top-flange line running from 0 to
 * BottomFlangeWidth, at x = 0 and at P5.X. The upper outline is a triangle reaching Height. The
 * lower one runs down a slant, across to a rounded end and back along x = 0.
 */
using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G2F12")]
    internal sealed class G2F12 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion front = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion top = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, front);
            MacroRegion front2 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion top2 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, front2);

            var P1 = new Point2D(0, Height - BottomFlangeThickness - D - B);
            var P2 = new Point2D(0, Height);
            var P3 = new Point2D(0, Height - BottomFlangeThickness + E);
            var P4 = new Point2D(0, Height - BottomFlangeThickness + E + C);
            var P5 = new Point2D((BottomFlangeThickness - E - C) * Math.Tan(ALFA * Math.PI / 180), Height);
            // P6 and P7 lie B apart vertically, so the arc of radius B/2 between them spans its
            // full diameter and is a half circle; B 10 gives a rounded end 10 high.
            var P6 = new Point2D(A - B / 2, Height - BottomFlangeThickness - D);
            var P7 = new Point2D(A - B / 2, Height - BottomFlangeThickness - D - B);
            // P8's run (E + D)·tan(BETA) matches its drop of E + D below P3, so BETA is the slant
            // of P3→P8 from vertical.
            var P8 = new Point2D((E + D) * Math.Tan(BETA * Math.PI / 180), Height - BottomFlangeThickness - D);

            // front's vertical leg is BottomFlangeThickness − E − C, which leaves a gap of C on x
            // = 0 between P4 and P3.
            front.DrawLine(P2, P4, 0, 0, 0, 0);
            front.DrawLine(P4, P5, 0, 0, 0, 0);
            front.DrawLine(P5, P2, 0, 0, 0, 0);

            front2.DrawLine(P3, P8, 0, 0, 0, 0);
            front2.DrawLine(P8, P6, 0, 0, 0, 0);
            front2.DrawArc(P7, P6, B / 2, false, 0, 0, 0, 0);
            front2.DrawLine(P7, P1, 0, 0, 0, 0);
            front2.DrawLine(P1, P3, 0, 0, 0, 0);

            top2.DrawLine(0, 0, 0, BottomFlangeWidth, 0, 0, 0, 0);
            top.DrawLine(P5.X, 0, P5.X, BottomFlangeWidth, 0, 0, 0, 0);

            regions.Add(front2);
            regions.Add(front);
            regions.Add(top2);
            regions.Add(top);
        }
    }
}
