/*
 * Draws up to two 30-degree right triangles on the front web plane: one at the bottom-left and one
 * hanging from y = Height. Each is drawn only when its single size value is nonzero. The vertical
 * leg equals that value, and the horizontal leg is the value divided by tan 30°, about 1.732 times
 * longer.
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
    /// 井底车场和隧道
    /// Z形止水板：NWF03
    /// </summary>
    [MacroModeler(Name = "NWF03")]
    internal sealed class NWF03 : MacroManagerBase
    {
        /// <summary>
        /// 截面绘制
        /// /// </summary>
        protected override void Draw2D()
        {
            //截面1
            if (Math.Abs(A) > 0)
            {
                var zone = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);          //截面1

                // For example, A=10 gives a horizontal leg of 10 / tan30° ≈ 17.32 and vertices at
                // (0,0), (17.32,0) and (0,10), so the hypotenuse makes 30° with the bottom edge.
                zone.DrawLine(0, 0, A / Math.Tan(Utility.DegreesToRadians(30d)), 0, 0, 0, 0, 0);                                       //外1
                zone.DrawLine(A / Math.Tan(Utility.DegreesToRadians(30d)), 0, 0, A, 0, 0, 0, 0);//外2
                zone.DrawLine(0, A, 0, 0, 0, 0, 0, 0);                                          //外3

                regions.Add(zone);
            }

            //角钢
            if (Math.Abs(B) > 0)
            {
                var zone = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);          //截面角钢

                // The same construction is mirrored downward from y = Height using B, giving
                // vertices at (0, Height), (B / tan30°, Height) and (0, Height - B).
                zone.DrawLine(0, Height, B / Math.Tan(Utility.DegreesToRadians(30)), Height, 0, 0, 0, 0);                            //角钢外1
                zone.DrawLine(B / Math.Tan(Utility.DegreesToRadians(30)), Height, 0, Height - B, 0, 0, 0, 0);                        //角钢外2
                zone.DrawLine(0, Height - B, 0, Height, 0, 0, 0, 0);                            //角钢外3

                regions.Add(zone);
            }
        }
    }
}
