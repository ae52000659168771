/*
 * Draws a closed front-web outline whose first edge is an arc of radius R, adds it, then adds a
 * top-flange region built from it with one line at x = A.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
	[MacroModeler(RobotName = "G2F31")]
	internal sealed class G2F31 : MacroManagerBase
	{

		protected override void Draw2D()
		{
			#region Drawing Starts

			var postWeldGeometry = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

			Point2D point1 = new Point2D(0, Height - D);
			Point2D point2 = new Point2D(B, Height - C);
			Point2D point3 = new Point2D(0, Height);
			Point2D point4 = new Point2D(A, Height);

			// The arc joins (0, Height - D) to (B, Height - C); straight lines through (A, Height)
			// and (0, Height) close the loop.
			postWeldGeometry.DrawArc(point1, point2, R);
			postWeldGeometry.DrawLine(point2, point4);
			postWeldGeometry.DrawLine(point4, point3);
			postWeldGeometry.DrawLine(point3, point1);


			regions.Add(postWeldGeometry);
			#endregion Drawing Ends


			#region Forming Top Flange Region

			var postWeldBasement = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, postWeldGeometry);

			postWeldBasement.DrawLine(point4.X, 0, point4.X, BottomFlangeWidth);

			regions.Add(postWeldBasement);

			#endregion
		}
	}
}
