/*
 * Draws nothing for a Hole macro. For a Milling macro it draws an eight-segment web outline with a
 * top-left origin and a top-flange rectangle tied to it. Other macro types leave regions
 * unchanged.
 */
using System;
using ValvoNia.Cad.Cam3D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    /// <summary>
    /// M.SCAI73.xxx
    /// </summary>
    [MacroModeler(MillName = "SCxx73", BreakTranslation = true)]
    sealed class SCAI73 : MacroManagerBase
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
            // This is the horizontal run of the slanted edge over the depth TopFlangeThickness -
            // F, with ALFA converted from degrees. At ALFA 0 the edge is vertical.
            var tan = (TopFlangeThickness - F) * Math.Tan(ALFA * Math.PI / 180);
            var sidePlate = new MacroRegion(PartPlane.FrontWeb, OriginType.TopLeft);

            sidePlate.DrawLine(0, 0, A + tan, 0);
            sidePlate.DrawLine(A + tan, 0, A, -TopFlangeThickness + F);
            sidePlate.DrawLine(A, -TopFlangeThickness + F, A, -E - TopFlangeThickness);
            sidePlate.DrawLine(A, -E - TopFlangeThickness, A - B, -E - TopFlangeThickness);
            // After the step of width B, this edge moves C left and C down, which makes a 45
            // degree chamfer, before the final drop of D.
            sidePlate.DrawLine(A - B, -E - TopFlangeThickness, A - B - C, -C - E - TopFlangeThickness);
            sidePlate.DrawLine(A - B - C, -C - E - TopFlangeThickness, A - B - C, -D - C - E - TopFlangeThickness);
            // The bottom edge sits at -(D + C + E + TopFlangeThickness). With all four values at
            // 10, that is -40.
            sidePlate.DrawLine(A - B - C, -D - C - E - TopFlangeThickness, 0, -D - C - E - TopFlangeThickness);
            sidePlate.DrawLine(0, -D - C - E - TopFlangeThickness, 0, 0);

            regions.Add(sidePlate);

            var flange = new MacroRegion(PartPlane.TopFlange, OriginType.Default, sidePlate);

            // The flange rectangle ends at x = A + tan, the top of the slanted edge, and spans the
            // full flange width.
            flange.DrawLine(0, TopFlangeWidth / 2, A + tan, TopFlangeWidth / 2);
            flange.DrawLine(A + tan, TopFlangeWidth / 2, A + tan, -TopFlangeWidth / 2);
            flange.DrawLine(A + tan, -TopFlangeWidth / 2, 0, -TopFlangeWidth / 2);
            flange.DrawLine(0, -TopFlangeWidth / 2, 0, TopFlangeWidth / 2);

            regions.Add(flange);
        }

        private void BuildHole()
        { }
    }
}
