/*
 * Builds one closed 2D outline on the top flange and picks its shape from the profile's section
 * type: U, L, or any other type, which uses the last branch. Each branch works out its corner
 * points from A, B, C, D, E, ALFA and the profile dimensions. It then draws the lines in order, so
 * each one starts where the one before ended and the last returns to the first point. When R is
 * not zero, the sharp corner is replaced by the arc from MacroRegion.GetArcFromLines.
 */
using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Macro.Ini;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G2F07", MillName = "SAAI03", BreakTranslation = true)]
    internal sealed class G2F07 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            if (macro.Part.GetProfile().Type == SectionType.U)
            {
                // The walk is point3, point2, the corner (point4 or the arc), point0, point1,
                // point5, then back to point3.
                MacroRegion region0 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, TopFlangeThickness + WebRadius);
                MacroRegion region1;
                Point2D point0;
                Point2D point1;
                // ALFA is turned from degrees into radians. Because tan(0) is 0, this branch gives
                // the same points as the general formula and only skips the trigonometry.
                if (ALFA == 0)
                {
                    point0 = new Point2D(A, 0);
                    point1 = new Point2D(A, -10);
                }
                else
                {
                    // X is shifted by tan(ALFA) times the height BottomFlangeWidth - B between
                    // point4 and point0. For example, ALFA 45, BottomFlangeWidth 100 and B 20 give
                    // an offset of 80, so X = A + 80.
                    point0 = new Point2D(A + Math.Tan(ALFA * Math.PI / 180) * (BottomFlangeWidth - B), 0);
                    point1 = new Point2D(A + Math.Tan(ALFA * Math.PI / 180) * (BottomFlangeWidth - B), -10);
                }
                // point2 lies on the line from (0, BottomFlangeWidth - D) to point4. For example,
                // D 30, B 20, E 10, A 50 and BottomFlangeWidth 100 give Y = 2 + 70 = 72.
                Point2D point2 = new Point2D(E, (D - B) * E / A + BottomFlangeWidth - D);
                Point2D point3 = new Point2D(0, BottomFlangeWidth - D + C);
                Point2D point4 = new Point2D(A, BottomFlangeWidth - B);
                Point2D point5 = new Point2D(0, -10);
                // The walk joins point2 to the arc's EndPoint and its StartPoint to point0. This
                // is the reverse of the L and default branches, which pass their points the other
                // way round.
                Arc2D arc0 = MacroRegion.GetArcFromLines(point0, point4, point2, R);
                region0.DrawLine(point3, point2);
                if (R != 0)
                {
                    region0.DrawLine(point2, arc0.EndPoint);
                    region0.DrawArc(arc0.StartPoint, arc0.EndPoint, arc0.Radius, false);
                    region0.DrawLine(arc0.StartPoint, point0);
                }
                else
                {
                    region0.DrawLine(point2, point4);
                    region0.DrawLine(point4, point0);
                }
                // point1 and point5 sit at Y = -10, so the outline reaches 10 below the zero line
                // before it closes on the Y axis.
                region0.DrawLine(point0, point1);
                region0.DrawLine(point1, point5);
                region0.DrawLine(point5, point3);
                // A second region, a circle of radius 1 at the origin, is added next to the
                // outline.
                region1 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);
                region1.DrawCircle(0, 0, 1);
                regions.Add(region0);
                regions.Add(region1);
            }
            else if (macro.Part.GetProfile().Type == SectionType.L)
            {
                // This follows the same walk as the default branch, but the slanted side rises to
                // Height, and the outline closes 10 above it.
                MacroRegion region0 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, TopFlangeWidth);
                Point2D point0 = new Point2D(0, D - C);
                Point2D point1 = new Point2D(E, (D - B) * E / A + D);
                Point2D point2 = new Point2D(A, B);
                Point2D point3;
                Point2D point4;
                if (ALFA != 0)
                {
                    point3 = new Point2D(A + Math.Tan(ALFA * Math.PI / 180) * (Height - B), Height);
                    point4 = new Point2D(A + Math.Tan(ALFA * Math.PI / 180) * (Height - B), Height + 10);
                }
                else
                {
                    point3 = new Point2D(A, Height);
                    point4 = new Point2D(A, Height + 10);
                }
                Point2D point5 = new Point2D(0, Height + 10);
                Arc2D arc0 = MacroRegion.GetArcFromLines(point1, point2, point3, R);
                region0.DrawLine(point0, point1);
                if (R != 0)
                {
                    region0.DrawLine(point1, arc0.StartPoint);
                    region0.DrawArc(arc0.StartPoint, arc0.EndPoint, arc0.Radius, false);
                    region0.DrawLine(arc0.EndPoint, point3);
                }
                else
                {
                    region0.DrawLine(point1, point2);
                    region0.DrawLine(point2, point3);
                }
                region0.DrawLine(point3, point4);
                region0.DrawLine(point4, point5);
                region0.DrawLine(point5, point0);
                regions.Add(region0);
            }
            else
            {
                // With OriginType.Default the outline stops at half of BottomFlangeWidth. For
                // example, 100 puts point3 at Y = 50 and the closing edge at Y = 60.
                MacroRegion region0 = new MacroRegion(PartPlane.TopFlange, OriginType.Default, TopFlangeThickness + WebRadius);
                Point2D point0 = new Point2D(0, D - C);
                Point2D point1 = new Point2D(E, (D - B) * E / A + D);
                Point2D point2 = new Point2D(A, B);
                Point2D point3;
                Point2D point4;
                if (ALFA == 0)
                {
                    point3 = new Point2D(A, BottomFlangeWidth / 2);
                    point4 = new Point2D(A, BottomFlangeWidth / 2 + 10);
                }
                else
                {
                    point3 = new Point2D(A + Math.Tan(ALFA * Math.PI / 180) * (BottomFlangeWidth / 2 - B), BottomFlangeWidth / 2);
                    point4 = new Point2D(A + Math.Tan(ALFA * Math.PI / 180) * (BottomFlangeWidth / 2 - B), BottomFlangeWidth / 2 + 10);
                }
                Point2D point5 = new Point2D(0, BottomFlangeWidth / 2 + 10);
                Arc2D arc0 = MacroRegion.GetArcFromLines(point1, point2, point3, R);
                region0.DrawLine(point0, point1);
                if (R != 0)
                {
                    region0.DrawLine(point1, arc0.StartPoint);
                    region0.DrawArc(arc0.StartPoint, arc0.EndPoint, arc0.Radius, false);
                    region0.DrawLine(arc0.EndPoint, point3);
                }
                else
                {
                    region0.DrawLine(point1, point2);
                    region0.DrawLine(point2, point3);
                }
                region0.DrawLine(point3, point4);
                region0.DrawLine(point4, point5);
                region0.DrawLine(point5, point0);
                regions.Add(region0);
            }
        }
    }

}
