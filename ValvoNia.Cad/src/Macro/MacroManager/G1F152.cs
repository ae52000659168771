/*
 * Draws a single closed corner piece on the front web and adds it to the regions list: legs of
 * length R along both axes, joined by an arc of radius R.
 */
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F152")]
    internal sealed class G1F152 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            #region RIBS
            MacroRegion region = new(ValvoNia.Cad.Cam3D.PartPlane.FrontWeb, ValvoNia.Cad.Cam3D.OriginType.BottomLeft);
            Point2D point2D = new(0, 0);
            Point2D end = new(this.R, 0);
            Point2D start = new(0.0, this.R);
            region.DrawLine(point2D, end, 0, 0, 0, 0);
            // The arc is skipped when R is zero; all three points then coincide at the origin.
            if (this.R != 0)
                region.DrawArc(start, end, this.R, false, 0, 0, 0, 0);
            region.DrawLine(start, point2D, 0, 0, 0, 0);
            this.regions.Add(region);
            #endregion
        }
    }
}
