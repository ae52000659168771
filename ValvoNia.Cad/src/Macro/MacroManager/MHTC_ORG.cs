/*
 * Cuts a rectangle whose place depends on the sign of A. Negative A adds a top-flange rectangle,
 * positive A adds a front-web rectangle with a matching top-flange line, and zero A adds nothing.
 */
using System;

using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Extensions;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(Name = "MHTC_ORG")]
    internal sealed class MHTC_ORG : MacroManagerBase
    {
        protected override void Draw2D()
        {
            if (A < 0)
            {
                // With A = -30 and TopFlangeWidth 200, the closed rectangle spans x 0 to 30 and y
                // -100 to 100 about the flange's default origin.
                var r1 = new MacroRegion(PartPlane.TopFlange, OriginType.Default);
                r1.DrawLine(0, -TopFlangeWidth / 2, 0, TopFlangeWidth / 2, 0, 0, 0, 0);
                r1.DrawLine(0, TopFlangeWidth / 2, Math.Abs(A), TopFlangeWidth / 2, 0, 0, 0, 0);
                r1.DrawLine(Math.Abs(A), TopFlangeWidth / 2, Math.Abs(A), -TopFlangeWidth / 2, 0, 0, 0, 0);
                r1.DrawLine(Math.Abs(A), -TopFlangeWidth / 2, 0, -TopFlangeWidth / 2, 0, 0, 0, 0);
                regions.Add(r1);
            }

            if (A > 0)
            {
                var r1 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                var r2 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, r1);
                var points1 = new Point2D(0, 0);
                var points2 = new Point2D(A, 0);
                // The web rectangle is A wide and stops BottomFlangeThickness short of Height,
                // measured up from the bottom-left origin.
                var points3 = new Point2D(A, Height - BottomFlangeThickness);
                var points4 = new Point2D(0, Height - BottomFlangeThickness);
                r1.DrawLine(points1, points2, 0);
                r1.DrawLine(points2, points3, 0);
                r1.DrawLine(points3, points4, 0);
                r1.DrawLine(points4, points1, 0);

                // The flange line is placed at the web rectangle's far edge, from 0 to
                // TopFlangeWidth because this region uses the bottom-left origin and not the
                // centred default.
                r2.DrawLine(points2.X, 0, points2.X, TopFlangeWidth, 0, 0, 0, 0);
                // r1 is added before r2, the region r2 was built with.
                regions.Add(r1);
                regions.Add(r2);
            }
        }
    }
}
