/*
 * Draws two cross-sections on the front web plane. The first is a bottom-left right triangle with
 * leg G up x = 0 and leg F along y = 0, added only when both are nonzero. The second is a
 * five-sided outline hanging from y = Height, which is always added.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Macro.Ini;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    /// <summary>
    /// 井底车场和隧道
    /// 圆形止水板：NWI02
    /// </summary>
    [MacroModeler(Name = "NWI02")]
    internal sealed class NWI02 : MacroManagerBase
    {
        /// <summary>
        /// 截面绘制
        /// /// </summary>
        protected override void Draw2D()
        {
            if (Math.Abs(G) > 0 && Math.Abs(F) > 0)
            {
                var zone = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);          //截面1
                zone.DrawLine(0, 0, 0, G, 0, 0, 0, 0);                                          //外1
                zone.DrawLine(0, G, F, 0, 0, 0, 0, 0);                                          //外2
                zone.DrawLine(F, 0, 0, 0, 0, 0, 0, 0);                                          //外3
                regions.Add(zone);
            }

            // This outline drops B + E at x = 0, slopes to (D, Height - B), runs flat for C, then
            // slopes to (A + D + C, Height) and returns along y = Height. For example, Height=100,
            // A=10, B=20, C=30, D=5 and E=5 give (0,100), (0,75), (5,80), (35,80) and (45,100).
            var zone2 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);             //截面2
            zone2.DrawLine(0, Height, 0, Height - B - E, 0, 0, 0, 0);                           //外1
            zone2.DrawLine(0, Height - B - E, D, Height - B, 0, 0, 0, 0);                       //外2
            zone2.DrawLine(D, Height - B, D + C, Height - B, 0, 0, 0, 0);                       //外3
            zone2.DrawLine(D + C, Height - B, A + D + C, Height, 0, 0, 0, 0);                   //外4
            zone2.DrawLine(A + D + C, Height, 0, Height, 0, 0, 0, 0);                           //外5
            regions.Add(zone2);
        }
    }
}
