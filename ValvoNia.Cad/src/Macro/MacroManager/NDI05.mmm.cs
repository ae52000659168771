/*
 * Lays out every corner of the front web and top flange as named points first. It then joins the
 * points in order into two closed seven-edge loops and adds both regions at the end. Both outlines
 * share the offset D·tan(π/6), so the web's slanted top edge and the flange's stepped edges are
 * placed from the same run.
 */
using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(Name = "NDI05")]
    sealed class NDI05 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion _frontWebRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, TopFlangeWidth);

            // TOP FLANGE REGION
            var _topFlangeRegion = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);

            // -------------------------------------------------------------------
            // FRONT WEB
            // -------------------------------------------------------------------

            var _p1 = new Point2D(0, 0);

            // _p1 to _p4 form an F by E rectangle at the origin, drawn before the loop climbs the
            // left edge to _p5.
            var _p2 = new Point2D(F, 0);

            var _p3 = new Point2D(F, E);

            var _p4 = new Point2D(0, E);

            var _p5 = new Point2D(0, Height - D);

            // tan(π/6) ≈ 0.577, so D=50 puts this corner at x ≈ 28.87 on the top edge.
            var _p6 = new Point2D(D * Math.Tan(Math.PI / 6), Height);

            var _p7 = new Point2D(0, Height);



            // -------------------------------------------------------------------
            // TOP FLANGE
            // -------------------------------------------------------------------

            var _p8 = new Point2D(0, 0);

            // This is the same offset less TopFlangeThickness·tan(π/6); D=50 and
            // TopFlangeThickness=10 give x ≈ 23.09.
            var _p9 = new Point2D(D * Math.Tan(Math.PI / 6) - TopFlangeThickness *
                                  Math.Tan(Math.PI / 6), 0);

            var _p10 = new Point2D(D * Math.Tan(Math.PI / 6) - TopFlangeThickness *
                                   Math.Tan(Math.PI / 6), TopFlangeWidth - B);

            // From TopFlangeWidth − B, the edge steps out by C, rises to TopFlangeWidth − A, then
            // slants out by A to reach the far edge.
            var _p11 = new Point2D(D * Math.Tan(Math.PI / 6) + C, TopFlangeWidth - B);

            var _p12 = new Point2D(D * Math.Tan(Math.PI / 6) + C, TopFlangeWidth - A);

            var _p13 = new Point2D(D * Math.Tan(Math.PI / 6) + C + A, TopFlangeWidth);

            var _p14 = new Point2D(0, TopFlangeWidth);



            _frontWebRegion.DrawLine(_p1, _p2);

            _frontWebRegion.DrawLine(_p2, _p3);

            _frontWebRegion.DrawLine(_p3, _p4);

            _frontWebRegion.DrawLine(_p4, _p5);

            _frontWebRegion.DrawLine(_p5, _p6);

            _frontWebRegion.DrawLine(_p6, _p7);

            _frontWebRegion.DrawLine(_p7, _p1);



            _topFlangeRegion.DrawLine(_p8, _p9);

            _topFlangeRegion.DrawLine(_p9, _p10);

            _topFlangeRegion.DrawLine(_p10, _p11);

            _topFlangeRegion.DrawLine(_p11, _p12);

            _topFlangeRegion.DrawLine(_p12, _p13);

            _topFlangeRegion.DrawLine(_p13, _p14);

            _topFlangeRegion.DrawLine(_p14, _p8);

            regions.Add(_frontWebRegion);

            regions.Add(_topFlangeRegion);
        }
    }
}
