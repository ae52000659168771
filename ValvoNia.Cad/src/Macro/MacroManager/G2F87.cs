/*
 * Builds four 2D contours for a macro, all with a bottom-left origin: two on the front web and two
 * on the top flange. Each top-flange region takes a web region as its third argument, which pairs
 * flangeExtra with sidePlate and flange with sidePlateExtraPart. The points are computed from the
 * part dimensions and then joined by lines, with one optional arc, and the regions are added in
 * order.
 */
using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    /// <summary>
    /// M.G4F87.032
    /// </summary>
    [MacroModeler(RobotName = "G2F87")]
    internal sealed class G2F87 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            var sidePlate = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            var flangeExtra = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, sidePlate);
            var sidePlateExtraPart = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            var flange = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, sidePlateExtraPart);

            // point0 to point3 bound a strip of height R directly below the level Height -
            // BottomFlangeThickness, from x = 0 to x = A.
            var point0 = new Point2D(0, Height - BottomFlangeThickness - R);
            var point1 =
                new Point2D(A - R, Height - BottomFlangeThickness - R);
            var point2 = new Point2D(A, Height - BottomFlangeThickness);
            var point3 = new Point2D(0, Height - BottomFlangeThickness);
            var point4 = new Point2D(0, Height);

            var point5 = new Point2D(C, Height - BottomFlangeThickness + E);
            // The angle is given in degrees and converted to radians for Math.Tan. With
            // BottomFlangeThickness 20, E 5, D 5 and ALFA 45, the x is C + 10.
            var point6 = new Point2D(C + (BottomFlangeThickness - E - D) * Math.Tan(ALFA * Math.PI / 180), Height);

            var point7 = new Point2D(C, Height - BottomFlangeThickness + E + D);
            var point8 = new Point2D(C + E * Math.Tan(BETA * Math.PI / 180), Height - BottomFlangeThickness);

            var point9 = new Point2D(0, 0);
            var point10 = new Point2D(C, 0);

            var point11 = new Point2D(0, BottomFlangeWidth);

            var point13 = new Point2D(B, BottomFlangeWidth - F);
            var point14 = new Point2D(B, BottomFlangeWidth);

            var point16 = new Point2D(C, G);

            sidePlate.DrawLine(point0, point1);

            // When R is 0, point1 and point2 coincide at (A, Height - BottomFlangeThickness), so
            // skipping the arc still leaves a closed outline.
            if (R != 0)
            {
                sidePlate.DrawArc(point1, point2, R);
            }

            sidePlate.DrawLine(point2, point3);
            sidePlate.DrawLine(point3, point0);

            flange.DrawLine(point9, point10);
            flange.DrawLine(point10, point16);
            flange.DrawLine(point16, point13);
            flange.DrawLine(point13, point14);
            flange.DrawLine(point14, point11);
            flange.DrawLine(point11, point9);

            // The outline runs right along y = Height - BottomFlangeThickness to point8, up
            // through point5 and point7 at x = C, across to point6 on y = Height, and back along
            // the left edge.
            sidePlateExtraPart.DrawLine(point3, point8);
            sidePlateExtraPart.DrawLine(point8, point5);
            sidePlateExtraPart.DrawLine(point5, point7);
            sidePlateExtraPart.DrawLine(point7, point6);
            sidePlateExtraPart.DrawLine(point6, point4);
            sidePlateExtraPart.DrawLine(point4, point3);

            // This is a single line at x = 0, centred on half the top flange width. With
            // TopFlangeWidth 200, WebThickness 10 and WebRadius 15, it runs from 80 to 120.
            flangeExtra.DrawLine(0, TopFlangeWidth / 2 - WebThickness / 2 - WebRadius,
                0, TopFlangeWidth / 2 + WebThickness / 2 + WebRadius);

            regions.Add(sidePlate);
            regions.Add(flangeExtra);
            regions.Add(sidePlateExtraPart);
            regions.Add(flange);
        }
    }
}
