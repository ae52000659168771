/*
 * Draws three closed outlines, one on the front web and one on each flange, whose slanted edges
 * come from the angles ALFA and BETA given in degrees. The inherited values are first copied into
 * locals. Each angle is then turned into radians inline and passed to Math.Tan, and the resulting
 * offsets are added to the distances A to D. The web, bottom-flange and top-flange regions are
 * added to regions in that order.
 */
using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F79A")]
    internal sealed class G1F79A : MacroManagerBase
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
            // Degrees become radians through × π/180. The web's bottom-right x is Height·tan(ALFA)
            // + A·tan(BETA), and its top-right x is C·tan(BETA).
            point2D2 = new Point2D(base.Height * Math.Tan(ALFA * 3.1415926535897931 / 180.0) + A * Math.Tan(BETA * 3.1415926535897931 / 180.0), 0.0);
            point2D3 = new Point2D(C * Math.Tan(BETA * 3.1415926535897931 / 180.0), base.Height);
            point2D4 = new Point2D(0.0, base.Height);
            macroRegion.DrawLine(point2D, point2D2);
            macroRegion.DrawLine(point2D2, point2D3);
            macroRegion.DrawLine(point2D3, point2D4);
            macroRegion.DrawLine(point2D4, point2D);

            point2D = new Point2D(0, 0);
            // This x equals the web's bottom-right x plus (BottomFlangeWidth/2)·tan(BETA). For
            // example, with ALFA=0, BETA=45, A=20 and BottomFlangeWidth=100, the edge runs from
            // (70, 0) to (0, 70), a 45° line.
            point2D2 = new Point2D(base.Height * Math.Tan(ALFA * 3.1415926535897931 / 180.0) + (A + BottomFlangeWidth / 2.0) * Math.Tan(BETA * 3.1415926535897931 / 180.0), 0.0);
            // The notch vertex sits at x = Height·tan(ALFA), A above the flange's mid-width. From
            // there the outline runs out by B to the far edge.
            point2D3 = new Point2D(base.Height * Math.Tan(ALFA * 3.1415926535897931 / 180.0), BottomFlangeWidth / 2.0 + A);
            point2D4 = new Point2D(base.Height * Math.Tan(ALFA * 3.1415926535897931 / 180.0) + B, BottomFlangeWidth);
            point2D5 = new Point2D(0.0, BottomFlangeWidth);
            param2.DrawLine(point2D, point2D2);
            param2.DrawLine(point2D2, point2D3);
            param2.DrawLine(point2D3, point2D4);
            param2.DrawLine(point2D4, point2D5);
            param2.DrawLine(point2D5, point2D);

            point2D = new Point2D(0, 0);
            point2D2 = new Point2D(D, 0.0);
            // The top-flange outline drops straight from (D, 0) to the left edge at C below
            // mid-width. It then slants out to (C + BottomFlangeWidth/2)·tan(BETA) on the far
            // edge.
            point2D3 = new Point2D(0.0, base.TopFlangeWidth / 2.0 - C);
            point2D4 = new Point2D((C + BottomFlangeWidth / 2.0) * Math.Tan(BETA * 3.1415926535897931 / 180.0), base.TopFlangeWidth);
            point2D5 = new Point2D(0.0, base.TopFlangeWidth);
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
