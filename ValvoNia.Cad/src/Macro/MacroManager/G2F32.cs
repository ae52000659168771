/*
 * Draws a closed four-sided front-web outline through (0, Height - D), (B, Height - C), (A,
 * Height) and (0, Height), all with straight edges, adds it to regions, then adds a top-flange
 * region built from it.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G2F32")]
    internal sealed class G2F32 : MacroManagerBase
    {

        protected override void Draw2D()
        {
            var postWeldGeometry = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

            Point2D rightReferenceLine = new Point2D(0, Height - D);
            Point2D leftReferenceLine = new Point2D(B, Height - C);
            Point2D point3 = new Point2D(0, Height);
            Point2D edgeOfVoussoir = new Point2D(A, Height);

            postWeldGeometry.DrawLine(rightReferenceLine, leftReferenceLine);
            postWeldGeometry.DrawLine(leftReferenceLine, edgeOfVoussoir);
            postWeldGeometry.DrawLine(edgeOfVoussoir, point3);
            postWeldGeometry.DrawLine(point3, rightReferenceLine);


            regions.Add(postWeldGeometry);

            var postWeldBasement = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, postWeldGeometry);

            // edgeOfVoussoir.X is A, so this line sits at the x of the corner (A, Height) and runs
            // from 0 to BottomFlangeWidth.
            postWeldBasement.DrawLine(edgeOfVoussoir.X, 0, edgeOfVoussoir.X, BottomFlangeWidth);

            regions.Add(postWeldBasement);
        }
    }
}
