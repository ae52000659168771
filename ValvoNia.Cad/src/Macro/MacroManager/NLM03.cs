/*
 * Draws a single trapezoidal cross-section whose two upper corners are rounded with a fixed
 * 10-unit radius. Three straight lines are built first, and each fillet arc is then obtained from
 * a pair of adjacent lines through MacroRegion.GetArcFromLines. The outline is drawn from the arc
 * endpoints, so the straight edges stop where the fillets begin.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Macro.Ini;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    /// <summary>
    /// 倒锥形止水板：NLM03
    /// </summary>
    [MacroModeler(Name = "NLM03")]
    internal sealed class NLM03 : MacroManagerBase
    {
        /// <summary>
        /// 截面绘制
        /// </summary>
        protected override void Draw2D()
        {
            // The 30 degree angle only sets the horizontal inset of the top corners, each moved
            // inward from its bottom corner by (C - r) * cos(30°). For example, C=30 and r=10 give
            // an inset of 20 * 0.866 ≈ 17.3.
            double angle = Utility.DegreesToRadians(30d);               //倒锥角度
            double r = 10;                                              //圆弧过渡半径

            //倒锥线左右角结点
            Line2D line1 = new Line2D(A - B / 2.0, 0, A - B / 2.0 + (C - r) * Math.Cos(angle),  C);                //#NLM03  左锥底面倒锥线
            Line2D line2 = new Line2D(A - B / 2.0 + (C - r) * Math.Cos(angle), C, A + B / 2.0 - (C - r) * Math.Cos(angle),  C);//#NLM03  左锥顶面倒锥线
            Line2D line3 = new Line2D(A + B / 2.0 - (C - r) * Math.Cos(angle),  C, A + B / 2.0, 0);                   //#NLM03  右锥底面倒锥线

            Arc2D arc_L = MacroRegion.GetArcFromLines(line1, line2, r);//左倒锥线与项面倒锥线的交点
            Arc2D arc_R = MacroRegion.GetArcFromLines(line2, line3, r);//右倒锥线与顶面倒锥线的交点

            var zone = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);          //截面1
            // The pieces share arc points: this line ends at arc_L.EndPoint, the top line runs
            // from arc_L.StartPoint to arc_R.EndPoint, and the right sloped line starts at
            // arc_R.StartPoint.
            zone.DrawLine(A - B / 2.0, 0, arc_L.EndPoint.X, arc_L.EndPoint.Y, 0, 0, 0, 0);  //外1
            zone.DrawArc(arc_L.StartPoint, arc_L.EndPoint, r, false, 0, 0, 0, 0);           //外2
            zone.DrawLine(arc_L.StartPoint, arc_R.EndPoint, 0, 0, 0, 0);                    //外3
            zone.DrawArc(arc_R.StartPoint, arc_R.EndPoint, r, false, 0, 0, 0, 0);           //外4
            zone.DrawLine(arc_R.StartPoint.X, arc_R.StartPoint.Y, A + B / 2.0, 0, 0, 0, 0, 0);//外5
            // The bottom edge on y = 0 returns to the first point and closes the outline.
            zone.DrawLine(A + B / 2.0, 0, A - B / 2.0, 0, 0, 0, 0, 0);                      //外6
            regions.Add(zone);
        }
    }
}
