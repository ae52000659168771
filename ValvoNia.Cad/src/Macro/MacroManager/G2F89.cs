/*
 * Draws nothing for a Hole macro. For a Milling macro it draws a closed web outline with a
 * top-left origin, plus a rectangular top-flange region tied to it. Y values below the origin are
 * negative, so every depth is subtracted from 0. Other macro types leave regions unchanged.
 */
using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(MillName = "SCxx69", BreakTranslation = true)]
    internal sealed class G2F89 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            switch (macro.Type)
            {
                case PartMacroType.Hole:
                    BuildHole();
                    break;
                case PartMacroType.Milling:
                    BuildMling();
                    break;
            }
        }

        private void BuildMling()
        {
            // These formulas rely on R*R - 2*R*S = (R - S)^2 - S^2, so R - S must be at least S
            // for the square root and nonzero for the divisions. With R 40 and S 15, the three
            // offsets are 9, 20 and 12.
            var arcOffsetY = S * S / (R - S);
            var arcOffsetX = Math.Sqrt(R * R - 2 * R * S);
            var tangentOffsetX = S * arcOffsetX / (R - S);

            // Both angles are converted from degrees and give the horizontal runs of the two
            // slanted edges at x = A - C.
            var tan = F * Math.Tan(H * Math.PI / 180);
            var tan2 = (TopFlangeThickness - F - E) * Math.Tan(G * Math.PI / 180);

            var A1 = A - S;
            var A2 = A - (S + arcOffsetX);

            var point0 = new Point2D(A1, -P - TopFlangeThickness);
            var point1 = new Point2D(A - (S - tangentOffsetX), -(S + arcOffsetY) - TopFlangeThickness - P);
            var point2 = new Point2D(A2, -R - P - TopFlangeThickness);

            var sidePlate = new MacroRegion(PartPlane.FrontWeb, OriginType.TopLeft);

            // The outline walks right along y = 0, down two slanted edges and a vertical edge at x
            // = A - C, then out to A2 and down P before the arcs.
            sidePlate.DrawLine(0, 0, A - C + tan2, 0);
            sidePlate.DrawLine(A - C + tan2, 0, A - C, E + F - TopFlangeThickness);

            sidePlate.DrawLine(A - C, E + F - TopFlangeThickness, A - C, F - TopFlangeThickness);

            sidePlate.DrawLine(A - C, F - TopFlangeThickness, A - C + tan, -TopFlangeThickness);
            sidePlate.DrawLine(A - C + tan, -TopFlangeThickness, A2, -TopFlangeThickness);

            sidePlate.DrawLine(A2, -TopFlangeThickness, A2, -P - TopFlangeThickness);
            sidePlate.DrawLine(A2, -P - TopFlangeThickness, A1, -P - TopFlangeThickness);

            // Each arc lists the later point of the walk first: point1 before point0, and point2
            // before point1.
            sidePlate.DrawArc(point1, point0, S);
            sidePlate.DrawArc(point2, point1, R);

            sidePlate.DrawLine(A2, -R - P - TopFlangeThickness, 0, -R - P - TopFlangeThickness);

            sidePlate.DrawLine(0, -R - P - TopFlangeThickness, 0, 0);

            regions.Add(sidePlate);

            // The flange rectangle spans x from 0 to A - C, across the full top flange width
            // centred on y = 0.
            var flange = new MacroRegion(PartPlane.TopFlange, OriginType.Default, sidePlate);

            flange.DrawLine(0, TopFlangeWidth / 2, A - C, TopFlangeWidth / 2);
            flange.DrawLine(A - C, TopFlangeWidth / 2, A - C, -TopFlangeWidth / 2);

            flange.DrawLine(A - C, -TopFlangeWidth / 2, 0, -TopFlangeWidth / 2);

            flange.DrawLine(0, -TopFlangeWidth / 2, 0, TopFlangeWidth / 2);

            regions.Add(flange);
        }

        private void BuildHole()
        { }
    }
}
