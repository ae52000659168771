using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F183A")]
    internal sealed class G1F183A : MacroManagerBase
    {
        protected override void Draw2D()
        {
            if (macro.Part.GetProfile().Type == SectionType.I)
            {
                // ALFA is negated at the final end, so the flange cut
                // leans the opposite way there.
                double alfaFlange = ALFA;
                if (macro.GetPosition() == PartMacroPosition.Final)
                    alfaFlange = -ALFA;
                MacroRegion webRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                MacroRegion flangeRegion;
                // alfa2 stays in radians, while ALFA is converted from degrees on the flange line.
                // Example: C = 100, E = 50, B = 100, A = 200 and Height = 300 give tan(alfa2) =
                // 0.5 and p2.X = 300.
                double alfa2 = Math.Atan(((C - E) / B));
                var p1 = new Point2D(0, 0);
                var p2 = new Point2D(A + (Height - C) * Math.Tan(alfa2), 0);
                var p3 = new Point2D(A, Height - C);
                var p4 = new Point2D(A + B, Height - E);
                var p5 = new Point2D(A + D, Height);
                var p6 = new Point2D(0, Height);
                var arc = MacroRegion.GetArcFromLines(p3, p4, p5, R);
                webRegion.DrawLine(p1, p2);
                webRegion.DrawLine(p2, p3);
                if (R < 0.01)
                {
                    webRegion.DrawLine(p3, p4);
                    webRegion.DrawLine(p4, p5);
                }
                else
                {
                    webRegion.DrawLine(p3, arc.StartPoint);
                    webRegion.DrawArc(arc.StartPoint, arc.EndPoint, arc.Radius);
                    webRegion.DrawLine(arc.EndPoint, p5);
                }
                webRegion.DrawLine(p5, p6);
                webRegion.DrawLine(p6, p1);

                regions.Add(webRegion);

                flangeRegion = new MacroRegion(PartPlane.TopFlange, OriginType.Default, webRegion);
                // Example: TopFlangeWidth = 200 and alfaFlange = 45 give a line from (p5.X + 100,
                // 100) to (p5.X - 100, -100). At the final end the two x offsets swap.
                flangeRegion.DrawLine(p5.X + (TopFlangeWidth / 2) * (Math.Tan(alfaFlange / 180 * Math.PI)), (TopFlangeWidth / 2), p5.X - (TopFlangeWidth / 2) * Math.Tan(alfaFlange / 180 * Math.PI), -TopFlangeWidth / 2);


                regions.Add(flangeRegion);
            }
        }
    }
}
