/*
 * Builds a two-dimensional cut layout across the front web and bottom flange planes of a part. The
 * layout is a closed web outline, triangular cuts, a six-sided flange contour, and straight
 * marking lines. Draw2D creates twelve regions and derives every point from the inherited
 * dimensions and letter parameters. It then draws lines and optional arcs into each region and
 * appends all twelve regions to the inherited regions list.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F11")]
    internal sealed class G1F11 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            var region1 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            var region2 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            var region3 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            var region4 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            var region5 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            // Each flange region 6 to 10 takes web region 1 to 5 respectively as its third
            // argument.
            var region6 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, region1);
            var region7 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, region2);
            var region8 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, region3);
            var region9 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, region4);
            var region10 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, region5);
            var region11 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
            // The link runs the other way here: a web region is built on flange region 11.
            var region12 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, region11);

            Point2D A1, A2, A3, A4, A5, A7, B1, B2, B3, B4, B5, B6, B8, B9, B10, C1, C2, C3, C4, C5, C6, C7, D1, D2, D3, D4;

            A1 = new Point2D(0, 0);
            // The bevel's horizontal run is height times tan(A), with A in degrees converted to
            // radians; thickness 20, D 5, C 5, A 45 gives x = 10.
            A2 = new Point2D((BottomFlangeThickness - D - C) * Math.Tan(A * Math.PI / 180), 0);
            A3 = new Point2D(0, BottomFlangeThickness - D - C);
            A4 = new Point2D(0, BottomFlangeThickness);
            A5 = new Point2D(I + N + R, BottomFlangeThickness);
            A7 = new Point2D(I + N, BottomFlangeThickness + R);

            B1 = new Point2D(I + K, BottomFlangeThickness + R);
            B2 = new Point2D(I, BottomFlangeThickness + R + J);
            B3 = new Point2D(I, Height - BottomFlangeThickness - R - J);
            B4 = new Point2D(I + K, Height - BottomFlangeThickness - R);
            B5 = new Point2D(I + N, Height - BottomFlangeThickness - R);
            B6 = new Point2D(I + N + R, Height - BottomFlangeThickness);
            B8 = new Point2D(0, Height - BottomFlangeThickness);

            C5 = new Point2D(0, Height - BottomFlangeThickness + H + G);
            // C6 has the same bevel form as A2, built at the top edge from G, H and angle E.
            C6 = new Point2D((BottomFlangeThickness - G - H) * Math.Tan(E * Math.PI / 180), Height);
            C7 = new Point2D(0, Height);
            D1 = new Point2D(0, BottomFlangeThickness - D);

            // B9.X and B10.X are reused below as the x positions of the flange lines in regions 7
            // to 10.
            B9 = new Point2D(D * Math.Tan(B * Math.PI / 180), BottomFlangeThickness);
            B10 = new Point2D(H * Math.Tan(F * Math.PI / 180), Height - BottomFlangeThickness);

            C4 = new Point2D(0, Height - BottomFlangeThickness + H);
            // The y values at half flange width plus and minus half web thickness bound a band;
            // width 200 and web 10 give 105 and 95.
            C3 = new Point2D(I, BottomFlangeWidth / 2 + WebThickness / 2);
            C1 = new Point2D(I + L * Math.Tan(ALFA * Math.PI / 180), BottomFlangeWidth / 2 + WebThickness / 2);
            C2 = new Point2D(I, BottomFlangeWidth / 2 + WebThickness / 2 - L);

            D2 = new Point2D(I, BottomFlangeWidth / 2 + WebThickness / 2 - L - S);
            // D3 is offset by (WebThickness - L - S) times tan(BETA).
            D3 = new Point2D(I + (WebThickness - L - S) * Math.Tan(BETA * Math.PI / 180), BottomFlangeWidth / 2 - WebThickness / 2);
            D4 = new Point2D(I, BottomFlangeWidth / 2 - WebThickness / 2);

            // Region 1 is one closed loop from A1 around to C7 and back to A1.
            region1.DrawLine(A1, A2);
            region1.DrawLine(A2, A3);
            region1.DrawLine(A3, A4);
            region1.DrawLine(A4, A5);

            // With R = 0, A5 and A7 both sit at (I + N, BottomFlangeThickness), so the outline
            // stays continuous when the arc is skipped.
            if (R > 0.0001)
            {
                region1.DrawArc(A5, A7, R, false, 0, 0, 0, 0);
            }

            region1.DrawLine(A7, B1);
            region1.DrawLine(B1, B2);
            region1.DrawLine(B2, B3);
            region1.DrawLine(B3, B4);
            region1.DrawLine(B4, B5);

            if (R > 0.0001)
            {
                region1.DrawArc(B5, B6, R, false, 0, 0, 0, 0);
            }

            region1.DrawLine(B6, B8);
            region1.DrawLine(B8, C5);
            region1.DrawLine(C5, C6);
            region1.DrawLine(C6, C7);
            region1.DrawLine(C7, A1);

            // Regions 2 and 3 get the same triangle, and so do regions 4 and 5.
            region2.DrawLine(D1, A4);
            region2.DrawLine(A4, B9);
            region2.DrawLine(B9, D1);

            region3.DrawLine(D1, A4);
            region3.DrawLine(A4, B9);
            region3.DrawLine(B9, D1);

            region4.DrawLine(B8, B10);
            region4.DrawLine(B10, C4);
            region4.DrawLine(C4, B8);

            region5.DrawLine(B8, B10);
            region5.DrawLine(B10, C4);
            region5.DrawLine(C4, B8);

            // Region 11 is closed, running D4 through D3, D2, C2, C1 and C3 back to D4.
            region11.DrawLine(D4, D3);
            region11.DrawLine(D3, D2);
            region11.DrawLine(D2, C2);
            region11.DrawLine(C2, C1);
            region11.DrawLine(C1, C3);
            region11.DrawLine(C3, D4);

            // Region 6 spans the full flange width, while regions 7 to 10 stop M short of the
            // band; width 200, web 10 and M 5 give 0 to 90 and 200 to 110.
            region6.DrawLine(A2.X, 0, A2.X, BottomFlangeWidth);
            region7.DrawLine(B9.X, 0, B9.X, BottomFlangeWidth / 2 - WebThickness / 2 - M);
            region8.DrawLine(B9.X, BottomFlangeWidth, B9.X, BottomFlangeWidth / 2 + WebThickness / 2 + M);
            region9.DrawLine(B10.X, 0, B10.X, BottomFlangeWidth / 2 - WebThickness / 2 - M);
            region10.DrawLine(B10.X, BottomFlangeWidth, B10.X, BottomFlangeWidth / 2 + WebThickness / 2 + M);

            region12.DrawLine(I, -BottomFlangeThickness - R, I, Height - 3 * BottomFlangeThickness - 3 * R);

            // Regions are appended in numeric order, so each one's list position follows its
            // number.
            regions.Add(region1);
            regions.Add(region2);
            regions.Add(region3);
            regions.Add(region4);
            regions.Add(region5);
            regions.Add(region6);
            regions.Add(region7);
            regions.Add(region8);
            regions.Add(region9);
            regions.Add(region10);
            regions.Add(region11);
            regions.Add(region12);
        }
    }
}
