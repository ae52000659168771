using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F183B")]
    internal sealed class G1F183B : MacroManagerBase
    {
        protected override void Draw2D()
        {
            if (macro.Part.GetProfile().Type == SectionType.I)
            {
                // Negating ALFA at the final end flips the lean of the flange line. Example:
                // TopFlangeWidth = 200 and ALFA = 30 give x offsets of about ±57.7 around p5.X.
                double alfaDeg = macro.GetPosition() == PartMacroPosition.Final ? -ALFA : ALFA;
                MacroRegion webRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                MacroRegion flangeRegion;
                // alfa2 is in radians, and p2 lies (Height - C) * tan(alfa2) to the right of A on
                // the top edge.
                double alfa2 = Math.Atan(((C - E) / B));
                var p1 = new Point2D(0, Height);
                var p2 = new Point2D(A + (Height - C) * Math.Tan(alfa2), Height);
                var p3 = new Point2D(A, C);
                var p4 = new Point2D(A + B, E);
                var p5 = new Point2D(A + D, 0);
                var p6 = new Point2D(0, 0);
                var arc = MacroRegion.GetArcFromLines(p3, p4, p5, R);
                webRegion.DrawLine(p1, p2);
                webRegion.DrawLine(p2, p3);
                // Below 0.01, p3, p4 and p5 are joined by straight lines. Otherwise they are
                // joined through the arc from GetArcFromLines, which is computed above in either
                // case.
                if (R < 0.01)
                {
                    webRegion.DrawLine(p3, p4);
                    webRegion.DrawLine(p4, p5);
                }
                else
                {
                    webRegion.DrawLine(p5, arc.StartPoint);
                    webRegion.DrawArc(arc.StartPoint, arc.EndPoint, arc.Radius);
                    webRegion.DrawLine(arc.EndPoint, p3);
                }
                webRegion.DrawLine(p5, p6);
                webRegion.DrawLine(p6, p1);

                regions.Add(webRegion);

                flangeRegion = new MacroRegion(PartPlane.TopFlange, OriginType.Default, webRegion);
                flangeRegion.DrawLine(p5.X + (TopFlangeWidth / 2) * (Math.Tan(alfaDeg / 180 * Math.PI)), (TopFlangeWidth / 2), p5.X - (TopFlangeWidth / 2) * Math.Tan(alfaDeg / 180 * Math.PI), -TopFlangeWidth / 2);

                regions.Add(flangeRegion);
            }
        }
    }
}
