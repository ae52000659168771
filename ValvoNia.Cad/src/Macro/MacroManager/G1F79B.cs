/*
 * Draws the same three ALFA/BETA-driven outlines on the front web and both flanges, mirrored
 * across the flange mid-width. The web outline uses exactly the same points. Each flange outline
 * is the reflection y → width − y of the other variant's outline, so A and C move to the other
 * side of mid-width. The inherited values are copied into locals, degrees are turned into radians
 * inline, and the web, bottom-flange and top-flange regions are added to regions in that order.
 */
using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F79B")]
    internal sealed class G1F79B : MacroManagerBase     
    {
        protected override void Draw2D()
        {
            // Alfa
            double ALFA = base.ALFA;
            // Beta
            double BETA = base.BETA;
            // A
            double A = base.A;
            // B
            double B = base.B;
            // C
            double C = base.C;
            // D
            double D = base.D;
            // Ancho base
            double BottomFlangeWidth = base.BottomFlangeWidth;

            // ==================================================================
            Point2D point2D;
            Point2D point2D2 = default(Point2D);
            Point2D point2D3 = default(Point2D);
            Point2D point2D4 = default(Point2D);
            Point2D point2D5 = default(Point2D);

            MacroRegion macroRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion param2 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, macroRegion);
            MacroRegion param3 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);

            point2D = new Point2D(0, 0);
            point2D2 = new Point2D(base.Height * Math.Tan(ALFA * 3.1415926535897931 / 180.0) + A * Math.Tan(BETA * 3.1415926535897931 / 180.0), 0.0);
            point2D3 = new Point2D(C * Math.Tan(BETA * 3.1415926535897931 / 180.0), base.Height);
            point2D4 = new Point2D(0.0, base.Height);
            macroRegion.DrawLine(point2D, point2D2);
            macroRegion.DrawLine(point2D2, point2D3);
            macroRegion.DrawLine(point2D3, point2D4);
            macroRegion.DrawLine(point2D4, point2D);

            // The bottom-flange outline starts at the far edge y = BottomFlangeWidth and ends at y
            // = 0, which reflects each vertex across the mid-width.
            point2D = new Point2D(0.0, BottomFlangeWidth);
            point2D2 = new Point2D(base.Height * Math.Tan(ALFA * 3.1415926535897931 / 180.0) + (A + BottomFlangeWidth / 2.0) * Math.Tan(BETA * 3.1415926535897931 / 180.0), BottomFlangeWidth);
            // Because of the mirroring, the notch vertex sits A below the mid-width, at
            // BottomFlangeWidth/2 − A.
            point2D3 = new Point2D(base.Height * Math.Tan(ALFA * 3.1415926535897931 / 180.0), BottomFlangeWidth / 2.0 - A);
            point2D4 = new Point2D(base.Height * Math.Tan(ALFA * 3.1415926535897931 / 180.0) + B, 0.0);
            // The fifth point (0, 0) and the closing segment back to (0, BottomFlangeWidth) run
            // along the left edge.
            point2D5 = new Point2D(0, 0);
            param2.DrawLine(point2D, point2D2);
            param2.DrawLine(point2D2, point2D3);
            param2.DrawLine(point2D3, point2D4);
            param2.DrawLine(point2D4, point2D5);
            param2.DrawLine(point2D5, point2D);

            // The top flange is mirrored across TopFlangeWidth/2 in the same way, so the first
            // edge runs along y = TopFlangeWidth out to D.
            point2D = new Point2D(0.0, base.TopFlangeWidth);
            point2D2 = new Point2D(D, base.TopFlangeWidth);
            // The drop from (D, TopFlangeWidth) meets the left edge C above the mid-width.
            point2D3 = new Point2D(0.0, base.TopFlangeWidth / 2.0 + C);
            // The slanted edge ends on y = 0 at x = (C + BottomFlangeWidth/2)·tan(BETA).
            point2D4 = new Point2D((C + BottomFlangeWidth / 2.0) * Math.Tan(BETA * 3.1415926535897931 / 180.0), 0.0);
            point2D5 = new Point2D(0, 0);
            param3.DrawLine(point2D, point2D2);
            param3.DrawLine(point2D2, point2D3);
            param3.DrawLine(point2D3, point2D4);
            param3.DrawLine(point2D4, point2D5);
            param3.DrawLine(point2D5, point2D);
            regions.Add(macroRegion);
            regions.Add(param2);
            regions.Add(param3);
        }
    }
}
