/*
 * Builds one closed cut contour on the front web plane and pairs it with a top-flange region that
 * holds a single line at point3's x. Three more front-web regions cover the band from Height -
 * BottomFlangeThickness to Height: a rectangle from x = 0 to A, and two triangles against x = A
 * whose slanted edges lean ALFA and BETA degrees. Each triangle and the rectangle get a top-flange
 * region with one line at their x, and all eight regions are added to regions at the end.
 */
using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G2F29")]
    internal sealed class G2F29 : MacroManagerBase
    {

        protected override void Draw2D()
        {
            var postWeldGeometry = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

            #region Calculation of points

            Point2D point1 = new Point2D(0, Height - BottomFlangeThickness - C);
            Point2D point2 = new Point2D(D, Height - BottomFlangeThickness - C);
            // Angles are converted from degrees to radians for Math.Tan. point3, weldEnd and
            // point11 lie on one line tilted BETA from vertical: R below weldEnd adds R *
            // tan(BETA) to x, and E above it takes E * tan(BETA) away.
            Point2D point3 = new Point2D(A + (E + R) * Math.Tan(BETA * Math.PI / 180), Height - BottomFlangeThickness - R);
            // Left at the default point unless R is nonzero, the only case where it is drawn.
            Point2D point4 = new Point2D();
            Point2D point5 = new Point2D(A, Height - BottomFlangeThickness - R);
            Point2D weldEnd = new Point2D(A + E * Math.Tan(BETA * Math.PI / 180), Height - BottomFlangeThickness);

            Point2D point6 = new Point2D(0, Height);
            Point2D point7 = new Point2D(0, Height - BottomFlangeThickness);
            Point2D point8 = new Point2D(A, Height - BottomFlangeThickness);
            // point9 is BottomFlangeThickness - E - F above point12, so the edge between them
            // leans ALFA degrees from vertical.
            Point2D point9 = new Point2D(A + (BottomFlangeThickness - E - F) * Math.Tan(ALFA * Math.PI / 180), Height);
            Point2D point10 = new Point2D(A, Height);
            Point2D point11 = new Point2D(A, Height - BottomFlangeThickness + E);
            Point2D point12 = new Point2D(A, Height - BottomFlangeThickness + E + F);

            #endregion

            // Computed for every input but used only when S and R are both nonzero, where its
            // start, arc and end replace the corner at point3.
            Arc2D arc = MacroRegion.GetArcFromLines(point5, point3, weldEnd, S);

            postWeldGeometry.DrawLine(point1, point2);

            // With R zero the path runs straight to weldEnd, and both branches below are skipped
            // because each needs R nonzero.
            if (R == 0)
            {
                postWeldGeometry.DrawLine(point2, weldEnd);
            }
            else
            {
                // point4 and point5 both lie on the circle of radius R centred at (A, Height -
                // BottomFlangeThickness). For R = 10 and B = 6, the sine of Acos(0.6) is 0.8, so
                // point4 is 8 left of A. Math.Acos returns NaN if B/R is outside -1 to 1.
                point4 = new Point2D(A - R * Math.Sin(Math.Acos(B / R)), Height - BottomFlangeThickness - B);

                postWeldGeometry.DrawLine(point2, point4);
                postWeldGeometry.DrawArc(point4, point5, R);
            }

            if (S != 0 && R != 0)
            {
                postWeldGeometry.DrawLine(point5, arc.StartPoint);
                postWeldGeometry.DrawArc(arc.StartPoint, arc.EndPoint, arc.Radius);
                postWeldGeometry.DrawLine(arc.EndPoint, weldEnd);
            }
            else if(S == 0 && R != 0)
            {
                postWeldGeometry.DrawLine(point5, point3);
                postWeldGeometry.DrawLine(point3, weldEnd);
            }

            postWeldGeometry.DrawLine(weldEnd, point7);
            postWeldGeometry.DrawLine(point7, point1);

            #region Forming Top Flange Region

            var postWeldBasement = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, postWeldGeometry);

            // The line is centred on TopFlangeWidth / 2 and spans WebThickness + 2 * WebRadius.
            postWeldBasement.DrawLine(point3.X, TopFlangeWidth / 2 - WebThickness / 2 - WebRadius, point3.X, TopFlangeWidth / 2 + WebThickness / 2 + WebRadius);

            #endregion

            #region Second part (right side)

            MacroRegion flangeRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            flangeRegion.DrawLine(point7, point8);
            flangeRegion.DrawLine(point8, point10);
            flangeRegion.DrawLine(point10, point6);
            flangeRegion.DrawLine(point6, point7);

            MacroRegion flangeBasement = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, flangeRegion);
            // Unlike postWeldBasement, the lines for these three regions run the full 0 to
            // BottomFlangeWidth.
            flangeBasement.DrawLine(point8.X, 0, point8.X, BottomFlangeWidth);

            MacroRegion upperWeldRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            upperWeldRegion.DrawLine(point12, point9);
            upperWeldRegion.DrawLine(point9, point10);
            upperWeldRegion.DrawLine(point10, point12);

            MacroRegion upperWeldBasement = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, upperWeldRegion);
            upperWeldBasement.DrawLine(point9.X, 0, point9.X, BottomFlangeWidth);

            MacroRegion lowerWeldRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            lowerWeldRegion.DrawLine(point8, weldEnd);
            lowerWeldRegion.DrawLine(weldEnd, point11);
            lowerWeldRegion.DrawLine(point11, point8);

            MacroRegion lowerWeldBasement = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, lowerWeldRegion);
            lowerWeldBasement.DrawLine(weldEnd.X, 0, weldEnd.X, BottomFlangeWidth);

            #endregion

            regions.Add(postWeldGeometry);
            regions.Add(postWeldBasement);
            regions.Add(upperWeldRegion);
            regions.Add(lowerWeldRegion);
            regions.Add(flangeRegion);
            regions.Add(upperWeldBasement);
            regions.Add(lowerWeldBasement);
            regions.Add(flangeBasement);
        }
    }
}
