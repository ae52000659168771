/*
 * Outlines the whole Length by Height front web as four one-line regions, going from C2 up to D3,
 * across to D1, down to C3 and back to C2. Every edge gets ALFA as its third argument and
 * WebThickness - A as its fifth, so WebThickness 12 and A 4 give 8 on all four.
 */
using ValvoNia.Cad.Cam3D;
using Geometry2D = ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F26")]
    internal sealed class G1F26 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            Geometry2D.Point2D C2 = new Geometry2D.Point2D(0, 0);
            Geometry2D.Point2D C3 = new Geometry2D.Point2D(Length, 0);
            Geometry2D.Point2D D1 = new Geometry2D.Point2D(Length, Height);
            Geometry2D.Point2D D3 = new Geometry2D.Point2D(0, Height);            
            MacroRegion mFront = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion mFront1 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion mFront2 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion mFront3 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            // An A larger than WebThickness makes the fifth argument negative on every edge.
            mFront.DrawLine(C2, D3, this.ALFA, 0, WebThickness - A, 0);
            mFront1.DrawLine(D3, D1, this.ALFA, 0, WebThickness - A, 0);
            mFront2.DrawLine(D1, C3, this.ALFA, 0, WebThickness - A, 0);
            mFront3.DrawLine(C3, C2, this.ALFA, 0, WebThickness - A, 0);
            this.regions.Add(mFront);
            this.regions.Add(mFront1);
            this.regions.Add(mFront2);
            this.regions.Add(mFront3);
        }
    }
}
