/*
 * Builds six closed polygon regions on the front web, back web, bottom flange and top flange from
 * the part's dimension properties and the ALFA angle, then appends them to the inherited regions
 * list. All six regions are constructed before any drawing, because filletRadius4 and
 * filletRadius5 take filletRadius2 and filletRadius3 as constructor arguments. Each region is then
 * traced with DrawLine through its vertices and back to the first one. The regions are added at
 * the end in a different order from the one they are drawn in.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F96B")]
    internal sealed class G1F96B : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion release = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, BottomFlangeWidth);

            MacroRegion filletRadius1 = new MacroRegion(PartPlane.BackWeb, OriginType.BottomLeft);
            MacroRegion filletRadius2 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion filletRadius3 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion filletRadius4 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, filletRadius2);
            MacroRegion filletRadius5 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, filletRadius3);

            // ALFA is read in degrees and converted to radians before Math.Tan, so Height *
            // tan(ALFA) is the horizontal run of the slanted edge over the full height; e.g.
            // Height = 200 and ALFA = 45 give x = 200 for D1X1Y1, D1X2Y2 and D3X1Y1.
            Point2D D1X0Y0 = new Point2D(0, 0),
                D1X1Y1 = new Point2D(Height * Math.Tan(ALFA * Math.PI / 180), 0),
                D1X2Y2 = new Point2D(Height * Math.Tan(ALFA * Math.PI / 180), C),
                D1X3Y3 = new Point2D(D + Height * Math.Tan(ALFA * Math.PI / 180), TopFlangeWidth),
                D1X4Y4 = new Point2D(0, TopFlangeWidth),

                D2X0Y0 = new Point2D(0, 0),
                D2X1Y1 = new Point2D(B, 0),
                D2X2Y2 = new Point2D(0, BottomFlangeWidth - A),

                D3X0Y0 = new Point2D(0, Height),
                D3X1Y1 = new Point2D(Height * Math.Tan(ALFA * Math.PI / 180), Height),
                D3X2Y2 = new Point2D(0, 0),

                D4X0Y0 = new Point2D((Height - BottomFlangeThickness) * Math.Tan(ALFA * Math.PI / 180), Height - BottomFlangeThickness),
                D4X1Y1 = new Point2D(0, Height - BottomFlangeThickness),

                D5X0Y0 = new Point2D(0, 0),
                D5X1Y1 = new Point2D(0, TopFlangeThickness),
                D5X2Y2 = new Point2D(D + TopFlangeThickness * Math.Tan(ALFA * Math.PI / 180), TopFlangeThickness),
                D5X3Y3 = new Point2D(D, 0),

                D6X0Y0 = new Point2D(0, Height),
                D6X1Y1 = new Point2D(B - TopFlangeThickness * (B / (BottomFlangeWidth - A)), Height),
                D6X2Y2 = new Point2D(D + Height * Math.Tan(ALFA * Math.PI / 180) - BottomFlangeThickness * (D / (TopFlangeWidth - C)), 0),
                D6X3Y3 = new Point2D(0, 0);

            filletRadius5.DrawLine(D1X0Y0, D1X1Y1, 0, 0, 0, 0);
            filletRadius5.DrawLine(D1X1Y1, D1X2Y2, 0, 0, 0, 0);
            filletRadius5.DrawLine(D1X2Y2, D1X3Y3, 0, 0, 0, 0);
            filletRadius5.DrawLine(D1X3Y3, D1X4Y4, 0, 0, 0, 0);
            filletRadius5.DrawLine(D1X4Y4, D1X0Y0, 0, 0, 0, 0);

            filletRadius4.DrawLine(D2X0Y0, D2X1Y1, 0, 0, 0, 0);
            filletRadius4.DrawLine(D2X1Y1, D2X2Y2, 0, 0, 0, 0);
            filletRadius4.DrawLine(D2X2Y2, D2X0Y0, 0, 0, 0, 0);

            release.DrawLine(D3X0Y0, D3X1Y1, 0, 0, 0, 0);
            release.DrawLine(D3X1Y1, D3X2Y2, 0, 0, 0, 0);
            release.DrawLine(D3X2Y2, D3X0Y0, 0, 0, 0, 0);

            // D4X0Y0 lies on the same slanted edge x = y * tan(ALFA) as D3X1Y1, but at y = Height
            // - BottomFlangeThickness, so this outline is the top strip of the release triangle
            // with that height.
            filletRadius3.DrawLine(D3X0Y0, D3X1Y1, 0, 0, 0, 0);
            filletRadius3.DrawLine(D3X1Y1, D4X0Y0, 0, 0, 0, 0);
            filletRadius3.DrawLine(D4X0Y0, D4X1Y1, 0, 0, 0, 0);
            filletRadius3.DrawLine(D4X1Y1, D3X0Y0, 0, 0, 0, 0);

            filletRadius2.DrawLine(D5X0Y0, D5X1Y1, 0, 0, 0, 0);
            filletRadius2.DrawLine(D5X1Y1, D5X2Y2, 0, 0, 0, 0);
            filletRadius2.DrawLine(D5X2Y2, D5X3Y3, 0, 0, 0, 0);
            filletRadius2.DrawLine(D5X3Y3, D5X0Y0, 0, 0, 0, 0);

            // B / (BottomFlangeWidth - A) and D / (TopFlangeWidth - C) are the run-over-rise
            // ratios of the sloped edges of the D2 and D1 outlines, so BottomFlangeWidth must
            // differ from A and TopFlangeWidth from C; e.g. B = 30, BottomFlangeWidth - A = 60 and
            // TopFlangeThickness = 10 give D6X1Y1.X = 30 - 10 * 0.5 = 25.
            filletRadius1.DrawLine(D6X0Y0, D6X1Y1, 0, 0, 0, 0);
            filletRadius1.DrawLine(D6X1Y1, D6X2Y2, 0, 0, 0, 0);
            filletRadius1.DrawLine(D6X2Y2, D6X3Y3, 0, 0, 0, 0);
            filletRadius1.DrawLine(D6X3Y3, D6X0Y0, 0, 0, 0, 0);

            regions.Add(release);
            regions.Add(filletRadius4);
            regions.Add(filletRadius5);
            regions.Add(filletRadius3);
            regions.Add(filletRadius2);
            regions.Add(filletRadius1);
        }
    }
}
