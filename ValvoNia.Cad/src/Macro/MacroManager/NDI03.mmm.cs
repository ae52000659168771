/*
 * Draws triangular cut-outs on the front web and polygons on the top flange. A lower web triangle
 * of side B appears when B is non-zero, and an upper web triangle of side A when A is non-zero.
 * The top-flange rectangle depends on that upper web region being built first, because it is
 * passed to the flange region's constructor. A final top-flange quadrilateral, whose slanted edge
 * reaches x = A + TopFlangeWidth·sin(π/3), is always drawn.
 */
using System;
using ValvoNia.Cad.Cam3D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(Name = "NDI03")]
    sealed class NDI03 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            // -------------------------------------------------------------------
            // FRONT WEB
            // -------------------------------------------------------------------

            // FLANGE REGION
            if (Math.Abs(B) > 0)
            {
                MacroRegion _frontWebFlangeRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

                // FLANGE 
                _frontWebFlangeRegion.DrawLine(0, 0, B, 0);

                _frontWebFlangeRegion.DrawLine(B, 0, 0, B);

                _frontWebFlangeRegion.DrawLine(0, B, 0, 0);

                regions.Add(_frontWebFlangeRegion);
            }



            MacroRegion _frontWebRegion = null;

            if (Math.Abs(A) > 0)
            {
                // WEB
                _frontWebRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

                // Right triangle hanging from the top edge, with corners (0,Height), (A,Height)
                // and (0,Height−A).
                _frontWebRegion.DrawLine(0, Height, A, Height);

                _frontWebRegion.DrawLine(A, Height, 0, Height - A);

                _frontWebRegion.DrawLine(0, Height - A, 0, Height);

                regions.Add(_frontWebRegion);
            }

            // -------------------------------------------------------------------
            // TOP FLANGE
            // -------------------------------------------------------------------



            // TOP FLANGE REGION 3
            MacroRegion _topFlangeRegion = null;

            // Any A that passes this check also passed the A > 0 test above, so _frontWebRegion is
            // never null when it is used here.
            if (Math.Abs(A) > 1e-6)
            {
                double θ = 0;

                double d;

                // A / A is 1 for any non-zero A, so θ is π/4 and tan θ is 1. d therefore equals A
                // − WebThickness; for example, A=30 and WebThickness=8 give d=22.
                θ = Math.Atan(A / A);

                d = A - WebThickness * Math.Tan(θ);

                _topFlangeRegion = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, _frontWebRegion);

                _topFlangeRegion.DrawLine(0, 0, d, 0);

                // Only this right edge of the rectangle carries θ as an extra argument.
                _topFlangeRegion.DrawLine(d, 0, d, TopFlangeThickness * 2, θ);

                _topFlangeRegion.DrawLine(d, TopFlangeThickness * 2, 0, TopFlangeThickness * 2);

                _topFlangeRegion.DrawLine(0, TopFlangeThickness * 2, 0, 0);

                regions.Add(_topFlangeRegion);
            }




            // sin(π/3) ≈ 0.866, so A=10 and TopFlangeWidth=100 put the far corner at x ≈ 96.6.
            double topFlangeWebRadius = A + TopFlangeWidth * Math.Sin(Math.PI / 3);

            MacroRegion _topFlangeWebRadiusRegion = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, TopFlangeThickness + WebRadius);



            // TOP FLANGE REGION 2
            _topFlangeWebRadiusRegion.DrawLine(0, TopFlangeWidth, 0, TopFlangeThickness * 2);

            _topFlangeWebRadiusRegion.DrawLine(0, TopFlangeThickness * 2, A, TopFlangeThickness * 2);

            _topFlangeWebRadiusRegion.DrawLine(A, TopFlangeThickness * 2, topFlangeWebRadius, TopFlangeWidth);

            _topFlangeWebRadiusRegion.DrawLine(topFlangeWebRadius, TopFlangeWidth, 0, TopFlangeWidth);

            regions.Add(_topFlangeWebRadiusRegion);
        }
    }
}
