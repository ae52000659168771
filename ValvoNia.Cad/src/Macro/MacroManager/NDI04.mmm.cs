/*
 * Draws two web triangles, a top-flange rectangle and a top-flange quadrilateral, all sized by A,
 * B and C. The lower web triangle needs a non-zero C. The upper web triangle needs a non-zero B,
 * and it feeds the top-flange rectangle, which also needs A above 1e-6. The final top-flange
 * region is always drawn, with its lower edge set at TopFlangeWidth − A.
 */
using System;
using ValvoNia.Cad.Cam3D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(Name = "NDI04")]
    sealed class NDI04 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            // -------------------------------------------------------------------
            // FRONT WEB
            // -------------------------------------------------------------------

            // FLANGE REGION
            MacroRegion _topFlangeFlangeRegion = null;

            if (Math.Abs(C) > 0)
            {
                _topFlangeFlangeRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

                // tan(π/4) is 1 up to rounding, so this is a right isosceles triangle with leg C;
                // C=20 gives (0,0), (20,0), (0,20).
                _topFlangeFlangeRegion.DrawLine(0, 0, C * Math.Tan(Math.PI / 4), 0);

                _topFlangeFlangeRegion.DrawLine(C * Math.Tan(Math.PI / 4), 0, 0, C);

                _topFlangeFlangeRegion.DrawLine(0, C, 0, 0);

                regions.Add(_topFlangeFlangeRegion);
            }



            // WEB REGION
            MacroRegion _frontWeb = null;

            // When B is zero, _frontWeb stays null and the flange branch below is skipped.
            if (Math.Abs(B) > 0)
            {
                _frontWeb = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

                _frontWeb.DrawLine(0, Height, B * Math.Tan(Math.PI / 4), Height);

                _frontWeb.DrawLine(B * Math.Tan(Math.PI / 4), Height, 0, Height - B);

                _frontWeb.DrawLine(0, Height - B, 0, Height);

                regions.Add(_frontWeb);
            }

            // TOP FLANGE 
            MacroRegion _topFlangeThicknessRegion = null;

            if (Math.Abs(A) > 1e-6 && Math.Abs(B) > 0)
            {
                double θ1 = Math.Tan(Math.PI / 4);

                double θ, d;

                // B * θ1 / B reduces to 1, so θ is π/4; B is always non-zero in this branch.
                θ = Math.Atan(B * θ1 / B);

                // With θ at π/4, d is B − WebThickness; B=30 and WebThickness=8 give d=22.
                d = B * θ1 - WebThickness * Math.Tan(θ);

                _topFlangeThicknessRegion = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, _frontWeb);



                _topFlangeThicknessRegion.DrawLine(0, 0, d, 0);

                // The rectangle spans the flange from 0 up to TopFlangeWidth − A, the line where
                // region 2 begins. Only this edge carries θ.
                _topFlangeThicknessRegion.DrawLine(d, 0, d, TopFlangeWidth - A, θ);

                _topFlangeThicknessRegion.DrawLine(d, TopFlangeWidth - A, 0, TopFlangeWidth - A);

                _topFlangeThicknessRegion.DrawLine(0, TopFlangeWidth - A, 0, 0);

                regions.Add(_topFlangeThicknessRegion);
            }

            // TOP FLANGE REGION 2
            double d1 = B * Math.Tan(Math.PI / 4);

            MacroRegion _topFlangeRegion2 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);

            _topFlangeRegion2.DrawLine(0, TopFlangeWidth, 0, TopFlangeWidth - A);

            _topFlangeRegion2.DrawLine(0, TopFlangeWidth - A, d1,
                TopFlangeWidth - A);

            // The slanted edge rises by A over a run of A·tan(π/6) ≈ 0.577·A; with B=30 and A=10,
            // its top end sits at x ≈ 35.77.
            _topFlangeRegion2.DrawLine(d1, TopFlangeWidth - A, d1 + A * Math.Tan(Math.PI / 6),
                 TopFlangeWidth);

            _topFlangeRegion2.DrawLine(d1 + A * Math.Tan(Math.PI / 6), TopFlangeWidth, 0, TopFlangeWidth);

            regions.Add(_topFlangeRegion2);
        }
    }
}
