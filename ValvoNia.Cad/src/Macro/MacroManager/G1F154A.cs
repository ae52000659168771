/*
 * Draws one closed seven-segment outline on a front-web region built with BottomFlangeWidth as its
 * third argument. The top edge is followed by a line that falls in three steps, then a slanted
 * edge runs down to the bottom, and the outline closes along x = 0.
 */
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F154A")]
    internal sealed class G1F154A : MacroManagerBase
    {
        protected override void Draw2D()
        {
            #region RIBS
            MacroRegion region = new(ValvoNia.Cad.Cam3D.PartPlane.FrontWeb, ValvoNia.Cad.Cam3D.OriginType.BottomLeft, this.BottomFlangeWidth);
            Point2D point2D3 = new(0.0, this.Height);
            Point2D end3 = new(this.A + this.B + this.C, this.Height);
            // The steps run right to left: with Height 300, A = B = C = 50, E 20, F 40 and G 60,
            // the path goes (150, 300), (100, 280), (50, 260), (0, 240).
            Point2D end2 = new(this.A + this.B, this.Height - this.E);
            Point2D end = new(this.A, this.Height - this.F);
            Point2D point2D = new(0.0, this.Height - this.G);
            Point2D start = new(this.D, 0);
            Point2D point2D2 = new(0, 0);
            region.DrawLine(point2D3, end3, 0, 0, 0, 0);
            region.DrawLine(end3, end2, 0, 0, 0, 0);
            region.DrawLine(end2, end, 0, 0, 0, 0);
            region.DrawLine(end, point2D, 0, 0, 0, 0);
            region.DrawLine(point2D, start, 0, 0, 0, 0);
            region.DrawLine(start, point2D2, 0, 0, 0, 0);
            region.DrawLine(point2D2, point2D3, 0, 0, 0, 0);
            this.regions.Add(region);
            #endregion
        }
    }
}
