/*
 * Draws a four-segment trapezoid on the front web and one straight line on the top flange, adding
 * the web region to regions first; the flange region is constructed from the web region, so the
 * web must exist before it.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Macro;

namespace ValvoNia.Cad.Macro.MacroManager
{
    /// <summary>
    /// Fenlavan A10 のマクロ定義。
    /// ウェブ上端に台形の切り欠きを作成し、
    /// 上フランジにその左端位置の切断線を作成する。
    /// </summary>
    [MacroModeler(FenlavanName = "A10")]
    sealed class FenlavanA10 : MacroManagerBase
    {
        /// <summary>
        /// ウェブとフランジの2Dプレートを作成する。
        /// </summary>
        protected override void Draw2D()
        {
            MacroRegion TopFlange;
            #region FirstRegion
            var FrontWeb = new MacroRegion(PartPlane.FrontWeb, OriginType.TopLeft);
            // The segments run corner to corner and end where they began: with E = 100, A = 40, D
            // = 20, B = 30 the corners are (80, 0), (120, 0), (110, −30), (90, −30).
            FrontWeb.DrawLine(E - A / 2, 0, E + A / 2, 0);
            FrontWeb.DrawLine(E + A / 2, 0, E + D / 2, -B);
            FrontWeb.DrawLine(E + D / 2, -B, E - D / 2, -B);
            FrontWeb.DrawLine(E - D / 2, -B, E - A / 2, 0);
            regions.Add(FrontWeb);
            #endregion

            #region SecondRegion
            TopFlange = new MacroRegion(PartPlane.TopFlange, OriginType.TopLeft, FrontWeb);
            // The line sits at the trapezoid's upper-left x = E − A/2 and runs from 0 to
            // −TopFlangeWidth.
            TopFlange.DrawLine(E - A / 2, 0, E - A / 2, -TopFlangeWidth);
            regions.Add(TopFlange);
            #endregion
        }
    }
}
