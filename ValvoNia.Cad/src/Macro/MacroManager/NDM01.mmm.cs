using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(Name = "NDM01")]
    sealed class NDM01 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion _webRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

            // BOTTOM FLANGE REGION
            var _bottomFlangeRegion = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);

            // The web trapezoid is centred on x=F; F=100, G=40, I=10, J=10 and H=30 give (70,0),
            // (80,30), (120,30), (130,0).
            Point2D _p1 = new Point2D(F - G / 2 - I, 0);

            Point2D _p2 = new Point2D(F - G / 2, H);

            Point2D _p3 = new Point2D(F + G / 2, H);

            Point2D _p4 = new Point2D(F + G / 2 + J, 0);

            Point2D _p11 = new Point2D(A - B / 2 - D, 0);

            Point2D _p12 = new Point2D(A - B / 2, C);

            Point2D _p13 = new Point2D(A + B / 2, C);

            Point2D _p14 = new Point2D(A + B / 2 + E, 0);



            // Each arc rounds the corner at the middle point passed to it: _arc1 at _p2, _arc2 at
            // _p3, _arc3 at _p12 and _arc4 at _p13.
            var _arc1 = MacroRegion.GetArcFromLines(_p3, _p2, _p1, L);

            var _arc2 = MacroRegion.GetArcFromLines(_p4, _p3, _p2, L);

            var _arc3 = MacroRegion.GetArcFromLines(_p13, _p12, _p11, K);

            var _arc4 = MacroRegion.GetArcFromLines(_p14, _p13, _p12, K);



            // WEB
            if (L > 0.0001)
            {
                // The incoming line stops at the arc's EndPoint, and the next line leaves from its
                // StartPoint.
                _webRegion.DrawLine(_p1, _arc1.EndPoint);

                _webRegion.DrawArc(_arc1.StartPoint, _arc1.EndPoint, _arc1.Radius);

                _webRegion.DrawLine(_arc1.StartPoint, _arc2.EndPoint);

                _webRegion.DrawArc(_arc2.StartPoint, _arc2.EndPoint, _arc2.Radius);

                _webRegion.DrawLine(_arc2.StartPoint, _p4);
            }
            else
            {
                _webRegion.DrawLine(_p1, _p2);

                _webRegion.DrawLine(_p2, _p3);

                _webRegion.DrawLine(_p3, _p4);
            }

            // The base edge along y=0 closes the loop in both branches.
            _webRegion.DrawLine(_p4, _p1);

            // BOTTOM FLANGE
            if (K > 0.0001)
            {
                _bottomFlangeRegion.DrawLine(_p11, _arc3.EndPoint);

                _bottomFlangeRegion.DrawArc(_arc3.StartPoint, _arc3.EndPoint, _arc3.Radius);

                _bottomFlangeRegion.DrawLine(_arc3.StartPoint, _arc4.EndPoint);

                _bottomFlangeRegion.DrawArc(_arc4.StartPoint, _arc4.EndPoint, _arc4.Radius);

                _bottomFlangeRegion.DrawLine(_arc4.StartPoint, _p14);
            }
            else
            {
                _bottomFlangeRegion.DrawLine(_p11, _p12);

                _bottomFlangeRegion.DrawLine(_p12, _p13);

                _bottomFlangeRegion.DrawLine(_p13, _p14);
            }

            // As on the web, this base edge closes the flange loop whether or not the corners were
            // rounded.
            _bottomFlangeRegion.DrawLine(_p14, _p11);

            regions.Add(_webRegion);

            regions.Add(_bottomFlangeRegion);
        }
    }
}
