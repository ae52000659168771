/*
 * Draws the G2F21 cut. It produces one web outline with a full-width top-flange line at x = A,
 * plus three small web triangles. Each triangle is linked to its own top-flange line. The first
 * two triangles are identical and differ only in their flange lines, which cover the flange on
 * either side of the web and leave a gap. The third triangle sits against Height, and its flange
 * line lies at its slanted corner.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Macro.Ini;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G2F21")]
    internal sealed class G2F21 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion webRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

            var topFlange = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, webRegion);
            var webRegion1 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            var topFlange1 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, webRegion1);
            var webRegion2 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            var topFlange2 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, webRegion2);
            var webRegion3 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            var topFlange3 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, webRegion3);

            //Make outer Geometry
            {
                Point2D p1 = new Point2D(0, Height - B - C);
                Point2D p2 = new Point2D(D, Height - B);
                Point2D p3 = new Point2D(A - R, Height - B);

                Point2D cutPoint = new Point2D();
                // cutPoint2 lies E * tan(BETA) past A on the p4 level. As a result, the side from
                // cutPoint2 to p5 leans BETA degrees from the vertical leg p4–p5.
                Point2D cutPoint2 = new Point2D(A + E * Math.Tan(BETA * Math.PI / 180), Height - BottomFlangeThickness);

                Point2D p4 = new Point2D(A, Height - BottomFlangeThickness);
                Point2D p5 = new Point2D(A, Height - BottomFlangeThickness + E);
                Point2D p6 = new Point2D(A, Height - BottomFlangeThickness + E + F);
                Point2D p7 = new Point2D(A, Height);

                // The rise from p6 to Height is BottomFlangeThickness - F - E, so the edge
                // p6–cutPoint3 leans ALFA degrees from the vertical.
                Point2D cutPoint3 = new Point2D(A + (BottomFlangeThickness - F - E) * Math.Tan(ALFA * Math.PI / 180), Height);
                Point2D cutPoint4 = new Point2D(0, Height);

                webRegion.DrawLine(p1, p2);
                webRegion.DrawLine(p2, p3);
                if (R == 0)
                {
                    webRegion.DrawLine(p3, p4);
                }
                else
                {
                    // cutPoint is where the circle of radius R centred at (A, Height - B), which
                    // passes through p3, meets y = Height - BottomFlangeThickness. With R = 10 and
                    // B - BottomFlangeThickness = 6, it lies 8 past A. If |B -
                    // BottomFlangeThickness| exceeds R, Math.Sqrt returns NaN.
                    cutPoint = new Point2D(A + Math.Sqrt(Math.Pow(R, 2) - Math.Pow(B - BottomFlangeThickness, 2)), Height - BottomFlangeThickness);
                    webRegion.DrawArc(p3, cutPoint, R);
                    webRegion.DrawLine(cutPoint, p4);
                }

                webRegion.DrawLine(p4, p5);
                webRegion.DrawLine(p5, p6);
                webRegion.DrawLine(p6, p7);
                webRegion.DrawLine(p7, cutPoint4);
                webRegion.DrawLine(cutPoint4, p1);

                webRegion1.DrawLine(p4, cutPoint2);
                webRegion1.DrawLine(cutPoint2, p5);
                webRegion1.DrawLine(p5, p4);

                webRegion2.DrawLine(p4, cutPoint2);
                webRegion2.DrawLine(cutPoint2, p5);
                webRegion2.DrawLine(p5, p4);

                webRegion3.DrawLine(p7, p6);
                webRegion3.DrawLine(p6, cutPoint3);
                webRegion3.DrawLine(cutPoint3, p7);

                //Top Flange
                {
                    topFlange.DrawLine(p7.X, 0, p7.X, BottomFlangeWidth);
                    // topFlange1 and topFlange2 leave a gap of WebThickness + 2G centred on the
                    // flange. With BottomFlangeWidth 200, WebThickness 10 and G 15, they cover
                    // 0..80 and 120..200.
                    topFlange1.DrawLine(p4.X, 0, p4.X, BottomFlangeWidth / 2 - WebThickness / 2 - G);
                    topFlange2.DrawLine(p4.X, BottomFlangeWidth / 2 + WebThickness / 2 + G, p4.X, BottomFlangeWidth);
                    topFlange3.DrawLine(cutPoint3.X, 0, cutPoint3.X, BottomFlangeWidth);
                }


                regions.Add(webRegion);
                regions.Add(topFlange);
                regions.Add(webRegion1);
                regions.Add(webRegion2);
                regions.Add(webRegion3);
                regions.Add(topFlange1);
                regions.Add(topFlange2);
                regions.Add(topFlange3);
                return;
            }
        }
    }
}
