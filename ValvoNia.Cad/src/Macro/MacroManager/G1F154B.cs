/*
 * Draws the G1F154A outline mirrored top to bottom on a front-web region built with
 * BottomFlangeWidth. The stepped edge now lies along y = 0 and rises to the left, and the slanted
 * edge runs from (0, G) up to (D, Height).
 */
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F154B")]
    internal sealed class G1F154B : MacroManagerBase
    {
        protected override void Draw2D()
        {
            #region RIBS
            MacroRegion region = new(ValvoNia.Cad.Cam3D.PartPlane.FrontWeb, ValvoNia.Cad.Cam3D.OriginType.BottomLeft, this.BottomFlangeWidth);
            Point2D point2D = new(0, 0);
            Point2D end4 = new(this.A + this.B + this.C, 0.0);
            // Here E, F and G are heights above the bottom edge, not depths below the top as in
            // G1F154A.
            Point2D end3 = new(this.A + this.B, this.E);
            Point2D end7 = new(this.A, this.F);
            Point2D end5 = new(0.0, this.G);
            Point2D end = new(this.D, this.Height);
            Point2D end2 = new(0.0, this.Height);
            region.DrawLine(point2D, end4, 0, 0, 0, 0);
            region.DrawLine(end4, end3, 0, 0, 0, 0);
            region.DrawLine(end3, end7, 0, 0, 0, 0);
            region.DrawLine(end7, end5, 0, 0, 0, 0);
            region.DrawLine(end5, end, 0, 0, 0, 0);
            region.DrawLine(end, end2, 0, 0, 0, 0);
            region.DrawLine(end2, point2D, 0, 0, 0, 0);
            this.regions.Add(region);
            #endregion
        }
    }
}
