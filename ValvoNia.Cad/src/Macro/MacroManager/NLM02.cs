/*
 * Builds one closed four-sided cross-section on the front web plane with a bottom-left origin and
 * adds it to regions when Draw2D runs.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Macro.Ini;

namespace ValvoNia.Cad.Macro.MacroManager
{
    /// <summary>
    /// 井底车场和隧道
    /// 喇叭口止水板(钢)：NLM02
    /// </summary>
    [MacroModeler(Name = "NLM02")]
    internal sealed class NLM02 : MacroManagerBase
    {
        /// <summary>
        /// 截面绘制
        /// /// </summary>
        protected override void Draw2D()
        {
            var zone = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);          //截面1
            // The outline is a trapezoid with its bottom edge on y = 0 from A - B/2 - D to A + B/2
            // + E and its top edge on y = C from A - B/2 to A + B/2. For example, A=100, B=40,
            // C=20 and D=E=10 give a bottom of 70..130 and a top of 80..120.
            zone.DrawLine(A - B / 2.0 - D, 0, A - B / 2.0, C, 0, 0, 0, 0);                  //外1
            zone.DrawLine(A - B / 2.0, C, A + B / 2.0, C, 0, 0, 0, 0);                      //外2
            zone.DrawLine(A + B / 2.0, C, A + B / 2.0 + E, 0, 0, 0, 0, 0);                  //外3
            zone.DrawLine(A + B / 2.0 + E, 0, A - B / 2.0 - D, 0, 0, 0, 0, 0);              //外4

            regions.Add(zone);
        }
    }
}
