using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    /// <summary>
    /// Arc notch under the top flange of length A, with the arc joining the end face to the flange
    /// underside.
    /// </summary>
    [MacroModeler(RobotName = @"G2F97")]
    internal sealed class G2F97 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            var topFlangeWebMacroRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

            // Both square roots need R at least as large as the offsets. Otherwise they give NaN,
            // so they are skipped when R is 0.
            var point0 = new Point2D(D + (R == 0 ? 0 : System.Math.Sqrt(R * R - (B - C - TopFlangeThickness) * (B - C - TopFlangeThickness))),
                Height - TopFlangeThickness - C);
            var point1 = new Point2D(0, Height - B - (R == 0 ? 0 : System.Math.Sqrt(R * R - D * D)));
            var point2 = new Point2D(0, Height - TopFlangeThickness);
            var point3 = new Point2D(A, Height - TopFlangeThickness);

            // With R=0 a straight line joins point1 to point0 in place of the arc.
            if (R != 0)
            {
                topFlangeWebMacroRegion.DrawArc(point1, point0, R);
            }
            else
            {
                topFlangeWebMacroRegion.DrawLine(point1, point0);
            }
            topFlangeWebMacroRegion.DrawLine(point0, point3);
            topFlangeWebMacroRegion.DrawLine(point3, point2);
            topFlangeWebMacroRegion.DrawLine(point2, point1);

            regions.Add(topFlangeWebMacroRegion);


            var topFlangeTopMacroRegion = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, topFlangeWebMacroRegion);

            // Flange mark at X=0 covering the web thickness plus the web root radius on each side.
            topFlangeTopMacroRegion.DrawLine(0, TopFlangeWidth / 2 - WebThickness / 2 - WebRadius,
                0, TopFlangeWidth / 2 + WebThickness / 2 + WebRadius);

            regions.Add(topFlangeTopMacroRegion);
        }
    }
}
