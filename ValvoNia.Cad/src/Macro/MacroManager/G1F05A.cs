/*
 * Builds the 2D cut outlines for one macro from the part's profile section type: the I, U, L and
 * BF cases each create MacroRegion objects on named part planes. Each region is traced with
 * DrawLine and DrawArc calls and appended to the inherited regions list. Point coordinates come
 * from inherited dimensions such as Height, Length, BottomFlangeWidth and the flange thicknesses,
 * combined with the macro parameters. A profile of any other type leaves regions unchanged.
 */
namespace ValvoNia.Cad.Macro.MacroManager
{
    using System;

    using ValvoNia.Cad.Cam3D;
    using ValvoNia.Cad.Geometry.Geometry2D;

    /// <summary>
    /// Registered through MacroModeler with RobotName G1F05A; Draw2D is the only member, and its
    /// whole result is what it adds to the inherited regions list.
    /// </summary>
    [MacroModeler(RobotName = "G1F05A")]
    internal sealed class G1F05A : MacroManagerBase
    {
        /// <summary>
        /// Calls GetProfile() again for each type test; the I, U and L branches return early, so at
        /// most one branch adds regions per call.
        /// </summary>
        protected override void Draw2D()
        {
            if (this.macro.Part.GetProfile().Type == SectionType.I)
            {
                // Nine regions: perno on the bottom flange, four on the front web, and four flange
                // regions. Each flange region is built with one of the web regions as its third
                // argument: macroRegion7 and macroRegion8 from macroRegion5 and macroRegion6,
                // macroRegion11 and macroRegion12 from macroRegion9 and macroRegion10.
                MacroRegion perno = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, Height);
                MacroRegion macroRegion5 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                MacroRegion macroRegion6 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                MacroRegion macroRegion7 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, macroRegion5);
                MacroRegion macroRegion8 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, macroRegion6);
                MacroRegion macroRegion9 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, Height);
                MacroRegion macroRegion10 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                MacroRegion macroRegion11 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, macroRegion9);
                MacroRegion macroRegion12 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, macroRegion10);

                Point2D punto_fine = new Point2D(Length, 0);
                Point2D punto_iniziale = new Point2D(0, 0);
                Point2D punto_1 = new Point2D(this.C, 0);
                // punto_2 sits B past the flange mid-width, e.g. BottomFlangeWidth 200 and B 20
                // give y = 120.
                Point2D punto_2 = new Point2D(0, this.BottomFlangeWidth / 2 + B);
                Point2D point = new Point2D(A, this.BottomFlangeWidth);
                Point2D point2 = new Point2D(0, this.BottomFlangeWidth);
                Point2D point1 = new Point2D(0, 0);
                // ALFA is turned from degrees to radians before Math.Tan, so the bevel foot moves
                // right by the remaining height times the tangent: BottomFlangeThickness 10, D 2
                // and ALFA 45 give point4.X = A + 8.
                Point2D point4 = new Point2D(A + (BottomFlangeThickness - D) * Math.Tan(ALFA * (Math.PI / 180)), 0);
                Point2D point3 = new Point2D(A, BottomFlangeThickness - D);
                Point2D point5 = new Point2D(A, BottomFlangeThickness - E);
                // The bevel top is lifted 0.1 above the bottom flange thickness so the web region
                // overlaps the flange line.
                Point2D point6 = new Point2D(A + E * Math.Tan(BETA * (Math.PI / 180)), BottomFlangeThickness + 0.1);
                Point2D point7 = new Point2D(0, BottomFlangeThickness + 0.1);
                // The top-end web outline starts 0.05 below Height minus BottomFlangeThickness,
                // e.g. Height 300 and thickness 10 give y = 289.95; point9 adds H times the
                // tangent of G, converted the same way.
                Point2D point8 = new Point2D(0, Height - this.BottomFlangeThickness - 0.05);
                Point2D point9 = new Point2D(A + H * Math.Tan(G * (Math.PI / 180)), Height - this.BottomFlangeThickness - 0.05);
                Point2D point10 = new Point2D(A, Height - BottomFlangeThickness + H);
                Point2D point11 = new Point2D(A, Height - TopFlangeThickness + L);
                Point2D point12 = new Point2D(A + (TopFlangeThickness - L) * Math.Tan(F * (Math.PI / 180)), Height);
                Point2D point13 = new Point2D(0, Height);
                // The arc is requested even when R is 0, but only the nonzero branch uses it; it
                // takes the place of the corner at punto_1.
                Arc2D arc2D = MacroRegion.GetArcFromLines(punto_2, punto_1, punto_fine, R);

                // With no radius the outline keeps a sharp corner at punto_1.
                if (R == 0)
                {
                    perno.DrawLine(punto_iniziale, punto_1, 0, 0, 0, 0);
                    perno.DrawLine(punto_1, punto_2, 0, 0, 0, 0);
                }
                else
                {
                    // The straight edge stops at the arc's EndPoint, the arc is passed StartPoint
                    // then EndPoint, and the next edge resumes from StartPoint to punto_2.
                    perno.DrawLine(punto_iniziale, arc2D.EndPoint, 0, 0, 0, 0);
                    perno.DrawArc(arc2D.StartPoint, arc2D.EndPoint, arc2D.Radius, false, 0, 0, 0, 0);
                    perno.DrawLine(arc2D.StartPoint, punto_2, 0, 0, 0, 0);
                }
                // These three edges close perno back to punto_iniziale, so the outline is a closed
                // loop in either branch.
                perno.DrawLine(punto_2, point, 0, 0, 0, 0);
                perno.DrawLine(point, point2, 0, 0, 0, 0);
                perno.DrawLine(point2, punto_iniziale, 0, 0, 0, 0);

                // Closed six-edge loop point1, point4, point3, point5, point6, point7;
                // macroRegion6 receives exactly the same edges.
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

                // Top-end counterpart of the web loop, repeated unchanged in macroRegion10.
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

                // Both flange lines are shifted right by point4.X - A, the bevel offset: with A 50
                // and point4.X 58 this line runs from (58, BottomFlangeWidth) to (8,
                // BottomFlangeWidth/2 + B), and macroRegion8 continues from there to (C + 8, 0).
                macroRegion7.DrawLine(point4.X, point.Y, punto_2.X + point4.X - A, punto_2.Y, 0, 0, 0, 0);
                macroRegion8.DrawLine(punto_2.X + point4.X - A, punto_2.Y, punto_1.X + point4.X - A, punto_1.Y, 0, 0, 0, 0);

                // Y values are mirrored as TopFlangeWidth - y; the first line is shifted by
                // point9.X - A and the second by point12.X - A.
                macroRegion11.DrawLine(point9.X, TopFlangeWidth - point.Y, punto_2.X + point9.X - A, TopFlangeWidth - punto_2.Y, 0, 0, 0, 0);
                macroRegion12.DrawLine(punto_2.X + point12.X - A, TopFlangeWidth - punto_2.Y, punto_1.X + point12.X - A, TopFlangeWidth - punto_1.Y, 0, 0, 0, 0);

                // Every web region is added before the flange region that was built from it.
                regions.Add(perno);
                regions.Add(macroRegion5);
                regions.Add(macroRegion6);
                regions.Add(macroRegion9);
                regions.Add(macroRegion10);
                regions.Add(macroRegion7);
                regions.Add(macroRegion8);
                regions.Add(macroRegion11);
                regions.Add(macroRegion12);
                return;
            }
            // U section: one closed five-edge outline on the top flange, from point through fine1,
            // fine2 and point2 to the origin and back.
            if (this.macro.Part.GetProfile().Type == SectionType.U)
            {
                MacroRegion perno = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, Height);
                Point2D point = new Point2D(0, this.BottomFlangeWidth);
                Point2D fine1 = new Point2D(A, BottomFlangeWidth);
                Point2D fine2 = new Point2D(0, B);
                Point2D point2 = new Point2D(C, 0);
                Point2D punto_iniziale = new Point2D(0, 0);
                // num and num2 are both 0, so every DrawLine call here passes zeros for its last
                // four arguments.
                MacroRegion result = perno;
                double num2;
                double num = num2 = 0;
                result.DrawLine(point, fine1, 0, 0, num, num2);
                result.DrawLine(fine1, fine2, 0, 0, num, num2);
                result.DrawLine(fine2, point2, 0, 0, num, num2);
                result.DrawLine(point2, punto_iniziale, 0, 0, num, num2);
                result.DrawLine(punto_iniziale, point, 0, 0, num, num2);

                regions.Add(perno);
                return;
            }
            // L section draws the same five-edge outline as the U case; only the slots that
            // receive the zero variables differ, and all four trailing values are still 0.
            if (this.macro.Part.GetProfile().Type == SectionType.L)
            {
                MacroRegion perno = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, Height);
                Point2D point3 = new Point2D(0, this.BottomFlangeWidth);
                Point2D point4 = new Point2D(A, this.BottomFlangeWidth);
                Point2D fine2 = new Point2D(0, B);
                Point2D point2 = new Point2D(C, 0);
                Point2D punto_iniziale = new Point2D(0, 0);
                MacroRegion result = perno;
                double num2;
                double num = num2 = 0;
                result.DrawLine(point3, point4, 0, num, num2, 0);
                result.DrawLine(point4, fine2, 0, num, num2, 0);
                result.DrawLine(fine2, point2, 0, num, num2, 0);
                result.DrawLine(point2, punto_iniziale, 0, num, num2, 0);
                result.DrawLine(punto_iniziale, point3, 0, num, num2, 0);
                regions.Add(perno);
                return;
            }
            // BF section: a five-edge outline on the front web plus one straight line on the top
            // flange, in a region built from the web region. No return is needed because this is
            // the last test.
            if (this.macro.Part.GetProfile().Type == SectionType.BF)
            {
                MacroRegion perno = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                MacroRegion result3 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, perno);
                Point2D punto_iniziale = new Point2D(0, 0);
                Point2D point = new Point2D(A, 0);
                Point2D point2 = new Point2D(0, Height - B);
                Point2D point3 = new Point2D(0, Height);
                Point2D point4 = new Point2D(C, Height);
                MacroRegion result = perno;
                double num2;
                double num = num2 = 0;
                result.DrawLine(punto_iniziale, point, 0, num, num2, 0);
                result.DrawLine(point, point2, 0, num, num2, 0);
                result.DrawLine(point2, point4, 0, num, num2, 0);
                result.DrawLine(point4, point3, 0, num, num2, 0);
                result.DrawLine(point3, punto_iniziale, 0, num, num2, 0);
                // A vertical line at x = A running from -WebThickness up to TopFlangeWidth, so it
                // starts WebThickness below the flange's zero edge.
                result3.DrawLine(point.X, -WebThickness, point.X, TopFlangeWidth, 0, num, num2, 0);

                regions.Add(result);
                regions.Add(result3);
            }
        }
    }
}
