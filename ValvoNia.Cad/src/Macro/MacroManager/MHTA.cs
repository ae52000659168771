/*
 * Adds one front-web region with a bottom-left origin and B as its third argument, holding one
 * line from (C, Height) to (C + A, Height) with fixed extra arguments.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Extensions;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(Name = "MHTA")]
    internal sealed class MHTA : MacroManagerBase
    {
        protected override void Draw2D()
        {
            var r1 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, B);
            var r1Points1 = new Point2D(C, Height);
            var r1Points2 = new Point2D(C + A, Height);
            r1.DrawLine(r1Points1, r1Points2, 45, 0, WebThickness - B, 0);
            regions.Add(r1);
        }
    }
}
