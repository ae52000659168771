/*
 * Draws one closed outline on the front web, mirrored about x = E, and one top-flange line at the
 * outline's upper right corner. Left-side points sit at E minus an offset and right-side points at
 * E plus the same offset. When R is non-zero, the two inner corners at Height − B are rounded with
 * arcs of radius R; otherwise sharp corners at P2 and P10 are used. ALFA, in degrees, sets the
 * slant of both upper edges.
 */
using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G2F11", MillName = "SCAI06", DDXName = "SCAI06")]
    internal sealed class G2F11 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion front = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion top = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, front);

            // P1 and P5 lie R from corner P2 along its two edges, so the arc between them replaces
            // that corner.
            var P1 = new Point2D(E - A / 2, Height - B + R);
            var P2 = new Point2D(E - A / 2, Height - B);
            var P3 = new Point2D(E - H / 2 - G, Height - B);
            var P4 = new Point2D(E - H / 2, Height - B - F);
            var P5 = new Point2D(E - A / 2 + R, Height - B);
            var P6 = new Point2D(E - A / 2, Height - BottomFlangeThickness + I);
            // P7 and P8 widen the outline at Height by (BottomFlangeThickness − I)·tan(ALFA) each
            // side: E 100, A 40, BottomFlangeThickness 20, I 5 and ALFA 45 give P7.X 65 and P8.X
            // 135.
            var P7 = new Point2D(E - A / 2 - (BottomFlangeThickness - I) * Math.Tan(ALFA * Math.PI / 180), Height);

            var P8 = new Point2D(E + A / 2 + (BottomFlangeThickness - I) * Math.Tan(ALFA * Math.PI / 180), Height);
            var P9 = new Point2D(E + A / 2, Height - BottomFlangeThickness + I);
            var P10 = new Point2D(E + A / 2, Height - B);
            var P11 = new Point2D(E + H / 2, Height - B - F);
            var P12 = new Point2D(E + H / 2 + G, Height - B);
            var P13 = new Point2D(E + A / 2 - R, Height - B);
            var P14 = new Point2D(E + A / 2, Height - B + R);

            // Each segment starts where the one before ended, tracing one loop from P7 round to P8
            // and back to P7.
            front.DrawLine(P7, P6, 0, 0, 0, 0);

            if (R != 0)
            {
                front.DrawLine(P6, P1, 0, 0, 0, 0);
                front.DrawArc(P1, P5, R, false, 0, 0, 0, 0);
                front.DrawLine(P5, P3, 0, 0, 0, 0);
            }
            else
            {
                front.DrawLine(P6, P2, 0, 0, 0, 0);
                front.DrawLine(P2, P3, 0, 0, 0, 0);
            }

            front.DrawLine(P3, P4, 0, 0, 0, 0);
            // The bottom edge spans H at Height − B − F, with slanted edges of run G rising back
            // to Height − B.
            front.DrawLine(P4, P11, 0, 0, 0, 0);
            front.DrawLine(P11, P12, 0, 0, 0, 0);

            if (R != 0)
            {
                front.DrawLine(P12, P13, 0, 0, 0, 0);
                front.DrawArc(P13, P14, R, false, 0, 0, 0, 0);
                front.DrawLine(P14, P9, 0, 0, 0, 0);
            }
            else
            {
                front.DrawLine(P12, P10, 0, 0, 0, 0);
                front.DrawLine(P10, P9, 0, 0, 0, 0);
            }

            front.DrawLine(P9, P8, 0, 0, 0, 0);
            front.DrawLine(P8, P7, 0, 0, 0, 0);

            // The top-flange line at P8.X runs from 0 across the full BottomFlangeWidth.
            top.DrawLine(P8.X, 0, P8.X, BottomFlangeWidth, 0, 0, 0, 0);

            regions.Add(front);
            regions.Add(top);
        }
    }
}
