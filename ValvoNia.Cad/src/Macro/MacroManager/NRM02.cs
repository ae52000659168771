/*
 * Draws one rectangular notch cross-section on the top flange plane. It hangs down from y =
 * TopFlangeWidth by depth C, spans A - B/2 to A + B/2, and has both bottom corners rounded with a
 * fixed 22-unit radius. It is drawn as a loop of four lines and two arcs, each starting where the
 * previous one ended.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Macro.Ini;

namespace ValvoNia.Cad.Macro.MacroManager
{
    /// <summary>
    /// 右侧止水板：NRM02
    /// </summary>
    [MacroModeler(Name = "NRM02")]
    internal sealed class NRM02 : MacroManagerBase
    {
        /// <summary>
        /// 截面绘制
        /// </summary>
        protected override void Draw2D()
        {
            var zone1 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);                             //截面1
            // The side lines run from TopFlangeWidth down to TopFlangeWidth - C + r, and the
            // bottom line is shortened by r at each end. Each side line keeps its direction only
            // while C ≥ 22, and the bottom line only while B ≥ 44.
            double r = 22;                                                                                                      //止水板圆角半径
            zone1.DrawLine(A - B / 2.0, TopFlangeWidth, A - B / 2.0, TopFlangeWidth - C + r, 0, 0, 0, 0);//绘制截面1左边缘线
            zone1.DrawArc(A - B / 2.0, TopFlangeWidth - C + r, A - B / 2.0 + r, TopFlangeWidth - C, r, false, 0, 0, 0, 0);//绘制圆弧
            zone1.DrawLine(A - B / 2.0 + r, TopFlangeWidth - C, A + B / 2.0 - r, TopFlangeWidth - C, 0, 0, 0, 0);//绘制截面1上边缘线
            zone1.DrawArc(A + B / 2.0 - r, TopFlangeWidth - C, A + B / 2.0, TopFlangeWidth - C + r, r, false, 0, 0, 0, 0);//绘制圆弧
            zone1.DrawLine(A + B / 2.0, TopFlangeWidth - C + r, A + B / 2.0, TopFlangeWidth, 0, 0, 0, 0);//绘制截面1右边缘线
            // The closing edge runs along y = TopFlangeWidth back to the starting point.
            zone1.DrawLine(A + B / 2.0, TopFlangeWidth, A - B / 2.0, TopFlangeWidth, 0, 0, 0, 0);        //绘制截面1下边缘线
            regions.Add(zone1);
        }
    }
}
