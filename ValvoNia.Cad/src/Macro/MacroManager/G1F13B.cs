namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F13B")]
    internal sealed class G1F13B : MacroManagerBase
    {
        #region Protected Method
        protected override void Draw2D()
        {
            // The flange region is built with the web region as its third argument, so the web
            // region must exist before it.
            var upMacroRegions = new MacroRegion(Cam3D.PartPlane.FrontWeb, Cam3D.OriginType.BottomLeft);
            var flangeMacroRegion = new MacroRegion(Cam3D.PartPlane.TopFlange, Cam3D.OriginType.BottomLeft, upMacroRegions);

            var midPoint = new Geometry.Geometry2D.Point2D(0, 0);
            // The web outline runs from the origin up to (C, Height - B), then to (A, Height); for
            // example Height 300, B 50, C 20, A 80 gives a slanted edge from (20, 250) to (80,
            // 300).
            var midUpPoint1 = new Geometry.Geometry2D.Point2D(C, Height - B);
            var midUpPoint2 = new Geometry.Geometry2D.Point2D(A, Height);
            var midUpPoint3 = new Geometry.Geometry2D.Point2D(0d, Height);

            #region Flange
            {
                // The flange cut is a single straight line across the full TopFlangeWidth at
                // the X where the web outline reaches the top, so both regions meet at X = A.
                flangeMacroRegion.DrawLine(midUpPoint2.X, 0d, midUpPoint2.X, TopFlangeWidth, 0d, 0d, 0d, 0d);
            }
            #endregion

            #region Up
            {
                //LINEA 1
                upMacroRegions.DrawLine(midPoint, midUpPoint1, 0, 0, 0, 0);
                //LINEA 2
                upMacroRegions.DrawLine(midUpPoint1, midUpPoint2, 0, 0, 0, 0);
                //LINEA 3
                upMacroRegions.DrawLine(midUpPoint2, midUpPoint3, 0, 0, 0, 0);
                //LINEA 4
                upMacroRegions.DrawLine(midUpPoint3, midPoint, 0, 0, 0, 0);
            }
            #endregion

            regions.Add(upMacroRegions);
            regions.Add(flangeMacroRegion);
        }
        #endregion
    }
}
