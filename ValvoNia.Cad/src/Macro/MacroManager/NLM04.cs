/*
 * Draws one triangular cross-section on the front web plane. It has a base on y = 0 from A - B to
 * A + B and an apex at (A, B), so its two sloped sides are symmetric about x = A.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Macro.Ini;

namespace ValvoNia.Cad.Macro.MacroManager
{
    /// <summary>
    /// 井底车场和隧道
    /// 钢弯折(止水板)：NLM04
    /// </summary>
    [MacroModeler(Name = "NLM04")]
    internal sealed class NLM04 : MacroManagerBase
    {
        /// <summary>
        /// 截面绘制
        /// /// </summary>
        protected override void Draw2D()
        {
            //截面-左
            Point2D p1 = new Point2D(A - B, 0);
            // Because the apex height equals the half-width B, each sloped side is at 45 degrees.
            // For example, A=50 and B=20 give a base of 30..70 and an apex at (50, 20).
            Point2D p2 = new Point2D(A, B);

            //截面-右
            Point2D p3 = new Point2D(A + B, 0);

            var zone = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);          //截面1
            zone.DrawLine(p1, p2, 0, 0, 0, 0);                                              //外1
            zone.DrawLine(p2, p3, 0, 0, 0, 0);                                              //外2
            zone.DrawLine(p3, p1, 0, 0, 0, 0);                                              //外3

            regions.Add(zone);
        }
    }
}
