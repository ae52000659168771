/*
 * Creates a front-web region and a top-flange region that takes the web region as its third
 * constructor argument, then adds both to the regions list with the web first.
 */
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F153")]
    internal sealed class G1F153 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            #region RIBS
            MacroRegion region = new(ValvoNia.Cad.Cam3D.PartPlane.FrontWeb, ValvoNia.Cad.Cam3D.OriginType.BottomLeft);
            MacroRegion region4 = new(ValvoNia.Cad.Cam3D.PartPlane.TopFlange, ValvoNia.Cad.Cam3D.OriginType.BottomLeft, region);
            new Point2D(0, 0);
            new Point2D(this.W, this.BottomFlangeWidth - this.V);
            new Point2D(this.W + this.X, this.BottomFlangeWidth);
            new Point2D(0.0, this.BottomFlangeWidth);
            new Point2D(this.W, 0.0);
            new Point2D(this.W, this.BottomFlangeWidth - this.V - this.R);
            new Point2D(this.W - this.R, this.BottomFlangeWidth - this.V);
            new Point2D(0.0, this.BottomFlangeWidth - this.V);
            new Point2D(0.0, this.BottomFlangeWidth - this.U);
            new Point2D(this.W + this.X - this.R, this.BottomFlangeWidth - this.U);
            new Point2D(this.W + this.X, this.BottomFlangeWidth - this.U + this.R);

            this.regions.Add(region);
            this.regions.Add(region4);
            #endregion
        }
    }
}
