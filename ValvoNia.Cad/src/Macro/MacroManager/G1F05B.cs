/*
 * Builds the same nine cut regions as the I-section case of G1F05A without checking the profile
 * type. punto_2 sits B below the bottom-flange mid-width rather than above it. When R is nonzero
 * the rounded corner is at point (A, BottomFlangeWidth) instead of punto_1. The web outlines, the
 * shifted and mirrored flange lines, and the order in which regions are added are the same as in
 * that case.
 */
namespace ValvoNia.Cad.Macro.MacroManager
{
    using System;

    using ValvoNia.Cad.Cam3D;
    using ValvoNia.Cad.Geometry.Geometry2D;

    /// <summary>
    /// Registered through MacroModeler with RobotName G1F05B; its only output is what Draw2D adds
    /// to the inherited regions list.
    /// </summary>
    [MacroModeler(RobotName = "G1F05B")]
    internal sealed class G1F05B : MacroManagerBase
    {
        /// <summary>
        /// Every call adds nine regions, whatever the profile type.
        /// </summary>
        protected override void Draw2D()
        {
            MacroRegion perno = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, Height);
            MacroRegion macroRegion5 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion macroRegion6 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion macroRegion7 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, macroRegion5);
            MacroRegion macroRegion8 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, macroRegion6);
            MacroRegion macroRegion9 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, Height);
            MacroRegion macroRegion10 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion macroRegion11 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, macroRegion9);
            MacroRegion macroRegion12 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, macroRegion10);

            // punto_fine lies on the far flange edge, y = BottomFlangeWidth, so it defines the
            // line through point used for the arc.
            Point2D punto_fine = new Point2D(Length, BottomFlangeWidth);
            Point2D punto_iniziale = new Point2D(0, 0);
            Point2D punto_1 = new Point2D(this.C, 0);
            // BottomFlangeWidth 200 and B 20 give y = 80, below the mid-width.
            Point2D punto_2 = new Point2D(0, BottomFlangeWidth / 2 - B);
            Point2D point = new Point2D(A, this.BottomFlangeWidth);
            Point2D point2 = new Point2D(0, this.BottomFlangeWidth);
            Point2D point1 = new Point2D(0, 0);
            Point2D point4 = new Point2D(A + (BottomFlangeThickness - D) * Math.Tan(ALFA * (Math.PI / 180)), 0);
            Point2D point3 = new Point2D(A, BottomFlangeThickness - D);
            Point2D point5 = new Point2D(A, BottomFlangeThickness - E);
            Point2D point6 = new Point2D(A + E * Math.Tan(BETA * (Math.PI / 180)), BottomFlangeThickness + 0.1);
            Point2D point7 = new Point2D(0, BottomFlangeThickness + 0.1);
            Point2D point8 = new Point2D(0, Height - BottomFlangeThickness - 0.05);
            Point2D point9 = new Point2D(A + H * Math.Tan(G * (Math.PI / 180)), Height - BottomFlangeThickness - 0.05);
            Point2D point10 = new Point2D(A, Height - BottomFlangeThickness + H);
            Point2D point11 = new Point2D(A, Height - TopFlangeThickness + L);
            Point2D point12 = new Point2D(A + (TopFlangeThickness - L) * Math.Tan(F * (Math.PI / 180)), Height);
            Point2D point13 = new Point2D(0, Height);
            // The arc is taken from the lines meeting at point; it is computed even when R is 0.
            Arc2D arc2D = MacroRegion.GetArcFromLines(punto_fine, point, punto_2, R);

            // The edges from the origin through punto_1 to punto_2 are always straight here.
            perno.DrawLine(punto_iniziale, punto_1, 0, 0, 0, 0);
            perno.DrawLine(punto_1, punto_2, 0, 0, 0, 0);

            // Without a radius the outline keeps a sharp corner at point.
            if (R == 0)
            {
                perno.DrawLine(punto_2, point, 0, 0, 0, 0);
                perno.DrawLine(point, point2, 0, 0, 0, 0);
            }
            else
            {
                // The edge reaches the arc's EndPoint, the arc is passed StartPoint then EndPoint,
                // and the outline resumes from StartPoint to point2.
                perno.DrawLine(punto_2, arc2D.EndPoint, 0, 0, 0, 0);
                perno.DrawArc(arc2D.StartPoint, arc2D.EndPoint, arc2D.Radius, false, 0, 0, 0, 0);
                perno.DrawLine(arc2D.StartPoint, point2, 0, 0, 0, 0);
            }
            // Closes perno back to the origin in both branches.
            perno.DrawLine(point2, punto_iniziale, 0, 0, 0, 0);

            // The web loops are built from the same formulas as in G1F05A; the two regions in each
            // pair get identical edges.
            macroRegion5.DrawLine(point1, point4, 0, 0, 0, 0);
            macroRegion5.DrawLine(point4, point3, 0, 0, 0, 0);
            macroRegion5.DrawLine(point3, point5, 0, 0, 0, 0);
            macroRegion5.DrawLine(point5, point6, 0, 0, 0, 0);
            macroRegion5.DrawLine(point6, point7, 0, 0, 0, 0);
            macroRegion5.DrawLine(point7, point1, 0, 0, 0, 0);

            macroRegion6.DrawLine(point1, point4, 0, 0, 0, 0);
            macroRegion6.DrawLine(point4, point3, 0, 0, 0, 0);
            macroRegion6.DrawLine(point3, point5, 0, 0, 0, 0);
            macroRegion6.DrawLine(point5, point6, 0, 0, 0, 0);
            macroRegion6.DrawLine(point6, point7, 0, 0, 0, 0);
            macroRegion6.DrawLine(point7, point1, 0, 0, 0, 0);

            macroRegion9.DrawLine(point8, point9, 0, 0, 0, 0);
            macroRegion9.DrawLine(point9, point10, 0, 0, 0, 0);
            macroRegion9.DrawLine(point10, point11, 0, 0, 0, 0);
            macroRegion9.DrawLine(point11, point12, 0, 0, 0, 0);
            macroRegion9.DrawLine(point12, point13, 0, 0, 0, 0);
            macroRegion9.DrawLine(point13, point8, 0, 0, 0, 0);

            macroRegion10.DrawLine(point8, point9, 0, 0, 0, 0);
            macroRegion10.DrawLine(point9, point10, 0, 0, 0, 0);
            macroRegion10.DrawLine(point10, point11, 0, 0, 0, 0);
            macroRegion10.DrawLine(point11, point12, 0, 0, 0, 0);
            macroRegion10.DrawLine(point12, point13, 0, 0, 0, 0);
            macroRegion10.DrawLine(point13, point8, 0, 0, 0, 0);

            // Offsets by point4.X - A as in G1F05A, but punto_2.Y now uses the minus-B value, e.g.
            // A 50, point4.X 58, width 200 and B 20 give a line from (58, 200) to (8, 80).
            macroRegion7.DrawLine(point4.X, point.Y, punto_2.X + point4.X - A, punto_2.Y, 0, 0, 0, 0);
            macroRegion8.DrawLine(punto_2.X + point4.X - A, punto_2.Y, punto_1.X + point4.X - A, punto_1.Y, 0, 0, 0, 0);

            // Top-flange lines mirror y as TopFlangeWidth - y, using the point9 and point12
            // offsets respectively.
            macroRegion11.DrawLine(point9.X, TopFlangeWidth - point.Y, punto_2.X + point9.X - A, TopFlangeWidth - punto_2.Y, 0, 0, 0, 0);
            macroRegion12.DrawLine(punto_2.X + point12.X - A, TopFlangeWidth - punto_2.Y, punto_1.X + point12.X - A, TopFlangeWidth - punto_1.Y, 0, 0, 0, 0);

            // Each web region is added before the flange region built from it.
            regions.Add(perno);
            regions.Add(macroRegion5);
            regions.Add(macroRegion6);
            regions.Add(macroRegion9);
            regions.Add(macroRegion10);
            regions.Add(macroRegion7);
            regions.Add(macroRegion8);
            regions.Add(macroRegion11);
            regions.Add(macroRegion12);
        }
    }
}
