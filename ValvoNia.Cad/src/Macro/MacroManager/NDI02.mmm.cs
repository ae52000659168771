/*
 * Builds the outline of this macro as closed line loops on the front web and top flange, adding
 * each region to regions once it is drawn. The web outline and a triangle at the top flange's far
 * edge are always drawn. A second top-flange triangle, and a web line built with that triangle as
 * a constructor argument, appear only when G is non-zero.
 */
using System;
using ValvoNia.Cad.Cam3D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(Name = "NDI02")]
    sealed class NDI02 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            // Closed web outline: with G=0, C=30, D=50, B=20 and A=10 the corners run (0,0),
            // (0,50), (30,50), (30,20), (40,0).
            MacroRegion _webRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

            _webRegion.DrawLine(0, 0, 0, D);

            _webRegion.DrawLine(0, D, G + C, D);

            _webRegion.DrawLine(G + C, D, G + C, B);

            _webRegion.DrawLine(G + C, B, G + C + A, 0);

            _webRegion.DrawLine(G + C + A, 0, 0, 0);

            regions.Add(_webRegion);

            MacroRegion _webTopRegion = null;

            MacroRegion _topRegion = null;

            // A G within 1e-6 of zero counts as absent, so neither region below is created and
            // both stay null.
            if (Math.Abs(G) > 1e-6)
            {
                _topRegion = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);

                _topRegion.DrawLine(0, 0, G, 0);

                _topRegion.DrawLine(G, 0, 0, H);

                _topRegion.DrawLine(0, H, 0, 0);

                regions.Add(_topRegion);

                _webTopRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, _topRegion);

                _webTopRegion.DrawLine(G, D, G, Height);

                regions.Add(_webTopRegion);
            }

            MacroRegion _webInitialRegion = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);

            _webInitialRegion.DrawLine(0, TopFlangeWidth, 0, TopFlangeWidth - F);

            _webInitialRegion.DrawLine(0, TopFlangeWidth - F, E, TopFlangeWidth);

            _webInitialRegion.DrawLine(E, TopFlangeWidth, 0, TopFlangeWidth);

            regions.Add(_webInitialRegion);
        }
    }
}
