/*
 * Draws up to two right-triangle cross-sections on the front web plane, each added only when both
 * of its legs are nonzero, so Draw2D may add zero, one or two regions. The first triangle sits at
 * the bottom-left corner, with leg A along y = 0 and leg B along x = 0. The second hangs from y =
 * Height, with leg C along the top and leg D down x = 0.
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
    /// H型止水板：NWF01
    /// </summary>
    [MacroModeler(Name = "NWF01")]
    internal sealed class NWF01 : MacroManagerBase
    {
        /// <summary>
        /// 截面绘制
        /// /// </summary>
        protected override void Draw2D()
        {
            // Math.Abs lets negative values through, which mirrors the triangle across the
            // corresponding axis; only exact zeros skip it.
            if (Math.Abs(A) > 0 && Math.Abs(B) > 0)
            {
                var zone = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);          //截面1
                zone.DrawLine(0, 0, A, 0, 0, 0, 0, 0);                                          //外1
                zone.DrawLine(A, 0, 0, B, 0, 0, 0, 0);                                          //外2
                zone.DrawLine(0, B, 0, 0, 0, 0, 0, 0);                                          //外3
                regions.Add(zone);
            }
            if (Math.Abs(C) > 0 && Math.Abs(D) > 0)
            {
                // For example, Height=200, C=30 and D=20 give vertices at (0,200), (30,200) and
                // (0,180).
                var zone = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);          //截面2
                zone.DrawLine(0, Height, C, Height, 0, 0, 0, 0);                                //外1
                zone.DrawLine(C, Height, 0, Height - D, 0, 0, 0, 0);                            //外2
                zone.DrawLine(0, Height - D, 0, Height, 0, 0, 0, 0);                            //外3
                regions.Add(zone);
            }
        }
    }
}
