/*
 * Cuts a circle of radius R reaching depth B into the front web down from y = Height and into the
 * back web up from y = 0. It also draws a top-flange rectangle between the two WebThickness
 * offsets whose width 2i matches the chord each circle cuts at its edge.
 */
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = nameof(G3F34))]
    internal sealed class G3F34 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            // i is the half-chord sqrt(R² - (R - B)²): R = 10 and B = 4 give acos(0.6), sine 0.8,
            // so i = 8; B outside 0 to 2R makes Math.Acos return NaN.
            double i = R * Math.Sin(Math.Acos((R - B) / R));

            Geometry.Geometry2D.Point2D m1 = new Geometry.Geometry2D.Point2D(A - i, WebThickness);
            Geometry.Geometry2D.Point2D m2 = new Geometry.Geometry2D.Point2D(A + i, WebThickness);
            Geometry.Geometry2D.Point2D m3 = new Geometry.Geometry2D.Point2D(A + i, BottomFlangeWidth - WebThickness);
            Geometry.Geometry2D.Point2D m4 = new Geometry.Geometry2D.Point2D(A - i, BottomFlangeWidth - WebThickness);

            MacroRegion web = new MacroRegion(Cam3D.PartPlane.FrontWeb, Cam3D.OriginType.BottomLeft);
            MacroRegion s34 = new MacroRegion(Cam3D.PartPlane.BackWeb, Cam3D.OriginType.BottomLeft);
            MacroRegion s23 = new MacroRegion(Cam3D.PartPlane.TopFlange, Cam3D.OriginType.BottomLeft);

            web.DrawCircle(A, Height - B + R, R, 0, 0, 0, 0);
            s34.DrawCircle(A, B - R, R, 0, 0, 0, 0);

            s23.DrawLine(m1, m2);
            s23.DrawLine(m2, m3);
            s23.DrawLine(m3, m4);
            s23.DrawLine(m4, m1);

            regions.Add(web);
            regions.Add(s34);
            regions.Add(s23);
        }
    }
}
