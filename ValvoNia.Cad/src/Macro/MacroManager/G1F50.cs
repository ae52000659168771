/*
 * Builds the 2D cut outlines for the G1F50 macro as four regions: a closed end profile on the
 * front web, a closed bevel outline on the bottom flange around the web's width band, and two
 * single lines, each in a region constructed with one of the first two as its third argument. The
 * front web profile has bevels at the bottom and top flange levels, with optional radiused notches
 * where the flanges meet the web. All points are computed once from the inherited dimensions, with
 * angles taken in degrees and converted to radians. The regions are then appended to the inherited
 * regions collection in a fixed order.
 */
using System;

using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Macro.Ini;
using ValvoNia.Cad.Cam3D;


namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F50")]
    internal sealed class G1F50 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion frontWeb = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion bottomFlange = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, frontWeb);
            MacroRegion bottomFlangeBevel = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
            MacroRegion frontWebBottomFlange = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, bottomFlangeBevel);
            Point2D point1 = new Point2D(0, 0);
            // The bevel's run is the height it spans times the tangent of A; e.g.
            // BottomFlangeThickness 20, C 2, D 0 and A 30 give 18 · tan 30° ≈ 10.39, so the
            // profile starts that far in along the bottom edge.
            Point2D point2 = new Point2D(((BottomFlangeThickness - C - D) * Math.Tan(A * Math.PI / 180)), 0);
            Point2D point3 = new Point2D(0, BottomFlangeThickness - C - D);
            Point2D point4 = new Point2D(0, BottomFlangeThickness - D);
            Point2D point5 = new Point2D(D * Math.Tan(B * Math.PI / 180), BottomFlangeThickness);
            Point2D point6 = new Point2D(I, BottomFlangeThickness);
            // point7 sits 2R above point6, so when R is 0 the two coincide and skipping the arc
            // below leaves no gap in the outline.
            Point2D point7 = new Point2D(I, BottomFlangeThickness + 2 * R);
            Point2D point8 = new Point2D(0, BottomFlangeThickness + 2 * R);
            Point2D point9 = new Point2D(0, Height - BottomFlangeThickness - 2 * R);
            Point2D point10 = new Point2D(I, Height - BottomFlangeThickness - 2 * R);
            Point2D point11 = new Point2D(I, Height - BottomFlangeThickness);
            Point2D point12 = new Point2D(H * Math.Tan(F * Math.PI / 180), Height - BottomFlangeThickness);
            Point2D point13 = new Point2D(0, Height - BottomFlangeThickness + H);
            Point2D point14 = new Point2D(0, Height - BottomFlangeThickness + H + G);
            Point2D point15 = new Point2D((BottomFlangeThickness - H - G) * Math.Tan(E * Math.PI / 180), Height);
            Point2D point16 = new Point2D(0, Height);
            // Points 17 to 22 outline the web's thickness band, centred on the bottom flange's
            // mid-width: L bevelled at ALFA from one edge, then S straight, then the remainder
            // bevelled at BETA to the other edge.
            Point2D point17 = new Point2D(0, BottomFlangeWidth / 2 + WebThickness / 2);
            Point2D point18 = new Point2D(L * Math.Tan(ALFA * Math.PI / 180), BottomFlangeWidth / 2 + WebThickness / 2);
            Point2D point19 = new Point2D(0, BottomFlangeWidth / 2 + WebThickness / 2 - L);
            Point2D point20 = new Point2D(0, BottomFlangeWidth / 2 + WebThickness / 2 - L - S);
            Point2D point21 = new Point2D((WebThickness - L - S) * Math.Tan(BETA * Math.PI / 180), BottomFlangeWidth / 2 - WebThickness / 2);
            Point2D point22 = new Point2D(0, BottomFlangeWidth / 2 - WebThickness / 2);
            frontWeb.DrawLine(point1, point2);
            frontWeb.DrawLine(point2, point3);
            frontWeb.DrawLine(point3, point4);
            frontWeb.DrawLine(point4, point5);
            frontWeb.DrawLine(point5, point6);
            if (R != 0)
            {
                frontWeb.DrawArc(point6, point7, R);
            }
            frontWeb.DrawLine(point7, point8);
            frontWeb.DrawLine(point8, point9);
            frontWeb.DrawLine(point9, point10);
            if (R != 0)
            {
                frontWeb.DrawArc(point10, point11, R);
            }
            frontWeb.DrawLine(point11, point12);
            frontWeb.DrawLine(point12, point13);
            frontWeb.DrawLine(point13, point14);
            frontWeb.DrawLine(point14, point15);
            frontWeb.DrawLine(point15, point16);
            frontWeb.DrawLine(point16, point1);
            bottomFlangeBevel.DrawLine(point22, point21);
            bottomFlangeBevel.DrawLine(point21, point20);
            bottomFlangeBevel.DrawLine(point20, point19);
            bottomFlangeBevel.DrawLine(point19, point18);
            bottomFlangeBevel.DrawLine(point18, point17);
            bottomFlangeBevel.DrawLine(point17, point22);
            // Marks the bottom flange across its full width at the x where the bottom bevel meets
            // the lower edge.
            bottomFlange.DrawLine(point2.X, 0, point2.X, BottomFlangeWidth);
            // A vertical line on x = 0 whose length works out to Height − 2·BottomFlangeThickness
            // − 4R, starting below the origin by one flange thickness plus the notch height.
            frontWebBottomFlange.DrawLine(0, -BottomFlangeThickness - 2 * R, 0, Height - 3 * BottomFlangeThickness - 6 * R);
            regions.Add(frontWeb);
            regions.Add(bottomFlange);
            regions.Add(bottomFlangeBevel);
            regions.Add(frontWebBottomFlange);
        }
    }
}
