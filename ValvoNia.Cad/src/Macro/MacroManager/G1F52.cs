/*
 * Builds the G1F52 cut: a closed end profile on the front web with optional radiused corners at
 * the bottom and top, two quadrilateral bevel outlines covering the bottom and top flange
 * thickness bands, single bevel lines on the bottom and top flanges, and a web-band mark on the
 * bottom flange. The flange bevel angle ALFA is negated for the final macro position. Every bevel
 * point is shifted along x by half the flange width times that angle's tangent. Both arcs are
 * computed up front but drawn only when their radius is non-zero.
 */
using System;

using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Macro.Ini;
using ValvoNia.Cad.Cam3D;


namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F52")]
    internal sealed class G1F52 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            double topFlangeAngle = ALFA;
            // Negating the angle at the Final position mirrors the skew of every bevel derived
            // from topFlangeAngle below.
            if (macro.GetPosition() == PartMacroPosition.Final)
            {
                topFlangeAngle *= -1;
            }
            MacroRegion frontWeb = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion bottomFlange = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, frontWeb);
            MacroRegion lowerWebBevel = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion bottomFlangeBevel = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, lowerWebBevel);
            MacroRegion topWebBevel = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion topFlangeBevel = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, topWebBevel);
            Point2D point0 = new Point2D(0, BottomFlangeThickness);
            Point2D point1 = new Point2D(A + C, 0);
            Point2D point2 = new Point2D(A + C - BottomFlangeThickness * Math.Tan(BETA * Math.PI / 180), BottomFlangeThickness);
            Point2D point3 = new Point2D(A, B);
            Point2D point4 = new Point2D(0, D);

            Point2D point5 = new Point2D(0, Height - I);
            Point2D point6 = new Point2D(F, Height - G);
            // This shift uses the top flange thickness with BETA, applied at the top
            // flange.
            Point2D point7 = new Point2D(F + H - TopFlangeThickness * Math.Tan(BETA * Math.PI / 180), Height - TopFlangeThickness);
            Point2D point8 = new Point2D(F + H, Height);
            Point2D point9 = new Point2D(0, Height - TopFlangeThickness);

            Point2D point10 = new Point2D(0, 0);
            // The shift is measured at the flange mid-width; e.g. BottomFlangeWidth 200 and
            // topFlangeAngle 10° move point1 by 100 · tan 10° ≈ 17.63, or by −17.63 at the Final
            // position.
            Point2D point11 = new Point2D(point1.X + BottomFlangeWidth / 2 * Math.Tan(topFlangeAngle * Math.PI / 180), 0);
            Point2D point12 = new Point2D(point2.X + BottomFlangeWidth / 2 * Math.Tan(topFlangeAngle * Math.PI / 180), point2.Y);
            Point2D point13 = new Point2D(0, BottomFlangeThickness);
            Point2D point14 = new Point2D(0, Height - TopFlangeThickness);
            Point2D point15 = new Point2D(point7.X + BottomFlangeWidth / 2 * Math.Tan(topFlangeAngle * Math.PI / 180), point7.Y);
            Point2D point16 = new Point2D(point8.X + BottomFlangeWidth / 2 * Math.Tan(topFlangeAngle * Math.PI / 180), point8.Y);
            Point2D point17 = new Point2D(0, Height);

            // Both arcs are built from the corner points and radii even when a radius is 0; only
            // the drawing steps check the radius.
            Arc2D arc = MacroRegion.GetArcFromLines(point1, point3, point4, R);
            Arc2D arc2 = MacroRegion.GetArcFromLines(point5, point6, point8, S);
            frontWeb.DrawLine(point0, point2);
            if (R != 0)
            {
                // With a radius, the outline leaves point2 straight for the arc start, so point1
                // serves only to define the arc, and the sharp corner at point3 is replaced.
                frontWeb.DrawLine(point2, arc.StartPoint);
                frontWeb.DrawArc(arc.StartPoint, arc.EndPoint, arc.Radius);
                frontWeb.DrawLine(arc.EndPoint, point4);
            }
            else
            {
                frontWeb.DrawLine(point2, point3);
                frontWeb.DrawLine(point3, point4);
            }
            frontWeb.DrawLine(point4, point5);
            if (S != 0)
            {
                frontWeb.DrawLine(point5, arc2.StartPoint);
                frontWeb.DrawArc(arc2.StartPoint, arc2.EndPoint, arc2.Radius);
                frontWeb.DrawLine(arc2.EndPoint, point7);
            }
            else
            {
                frontWeb.DrawLine(point5, point6);
                frontWeb.DrawLine(point6, point7);
            }
            frontWeb.DrawLine(point7, point9);
            frontWeb.DrawLine(point9, point0);

            // Covers the bottom flange thickness band from x = 0 out to the shifted bottom edge
            // points.
            lowerWebBevel.DrawLine(point10, point11);
            lowerWebBevel.DrawLine(point11, point12);
            lowerWebBevel.DrawLine(point12, point13);
            lowerWebBevel.DrawLine(point13, point10);

            topWebBevel.DrawLine(point14, point15);
            topWebBevel.DrawLine(point15, point16);
            topWebBevel.DrawLine(point16, point17);
            topWebBevel.DrawLine(point17, point14);

            // Spans the web thickness plus WebRadius on each side, centred on the flange's
            // mid-width.
            bottomFlange.DrawLine(point2.X, BottomFlangeWidth / 2 - WebThickness / 2 - WebRadius, point2.X, BottomFlangeWidth / 2 + WebThickness / 2 + WebRadius);
            // The line starts at point11.X and drops by BottomFlangeWidth times the tangent over
            // the full width, so at mid-width it is back at point1.X, the unshifted point.
            bottomFlangeBevel.DrawLine(point11.X, 0, point11.X - BottomFlangeWidth * Math.Tan(topFlangeAngle * Math.PI / 180), BottomFlangeWidth);
            // The top flange's width axis runs the other way, so its bevel starts at the far edge
            // to keep the bottom bevel's skew, placed at the top web bevel's edge.
            topFlangeBevel.DrawLine(point16.X, BottomFlangeWidth, point16.X - BottomFlangeWidth * Math.Tan(topFlangeAngle * Math.PI / 180), 0);
            regions.Add(frontWeb);
            regions.Add(lowerWebBevel);
            regions.Add(topWebBevel);
            regions.Add(bottomFlange);
            regions.Add(bottomFlangeBevel);
            regions.Add(topFlangeBevel);
        }
    }
}
