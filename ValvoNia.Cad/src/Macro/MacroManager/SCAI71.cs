/*
 * Draws nothing for a Hole macro. For a Milling macro it draws a seven-segment web outline with a
 * top-left origin and a top-flange rectangle tied to it. Other macro types leave regions
 * unchanged.
 */
using System;
using ValvoNia.Cad.Cam3D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    /// <summary>
    /// M.SCAI71.xxx
    /// </summary>
    [MacroModeler(MillName = "SCxx71", BreakTranslation = true)]
    sealed class SCAI71 : MacroManagerBase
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
            // C. With TopFlangeThickness 20, C 10 and ALFA 45, it is 10.
            var tan = (TopFlangeThickness - C) * Math.Tan(ALFA * Math.PI / 180);
            var sidePlate = new MacroRegion(PartPlane.FrontWeb, OriginType.TopLeft);

            // The outline goes right to A + B + tan, slants in to A + B, drops to
            // -TopFlangeThickness, steps back to A, drops D more and returns to x = 0.
            sidePlate.DrawLine(0, 0, A + B + tan, 0);
            sidePlate.DrawLine(A + B + tan, 0, A + B, -TopFlangeThickness + C);
            sidePlate.DrawLine(A + B, -TopFlangeThickness + C, A + B, -TopFlangeThickness);
            sidePlate.DrawLine(A + B, -TopFlangeThickness, A, -TopFlangeThickness);
            sidePlate.DrawLine(A, -TopFlangeThickness, A, -D - TopFlangeThickness);

            sidePlate.DrawLine(A, -D - TopFlangeThickness, 0, -D - TopFlangeThickness);

            sidePlate.DrawLine(0, -D - TopFlangeThickness, 0, 0);

            regions.Add(sidePlate);

            var flange = new MacroRegion(PartPlane.TopFlange, OriginType.Default, sidePlate);

            // The rectangle reaches the top of the slant at x = A + B + tan, across the whole
            // flange width centred on y = 0.
            flange.DrawLine(0, TopFlangeWidth / 2, A + B + tan, TopFlangeWidth / 2);
            flange.DrawLine(A + B + tan, TopFlangeWidth / 2, A + B + tan, -TopFlangeWidth / 2);
            flange.DrawLine(A + B + tan, -TopFlangeWidth / 2, 0, -TopFlangeWidth / 2);
            flange.DrawLine(0, -TopFlangeWidth / 2, 0, TopFlangeWidth / 2);

            regions.Add(flange);
        }

        private void BuildHole()
        { }
    }
}
