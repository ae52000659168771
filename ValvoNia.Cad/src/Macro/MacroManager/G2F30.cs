/*
 * Draws one closed five-sided front-web outline, adds it to regions, then adds a top-flange region
 * built from it holding one line at x = A + B + C from 0 to BottomFlangeWidth.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
	[MacroModeler(RobotName = "G2F30")]
	internal sealed class G2F30 : MacroManagerBase
	{

		protected override void Draw2D()
		{
			#region Drawing Starts

			var postWeldGeometry = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

				// The #region directive opens no scope, so these points stay visible to the top
				// flange code. The loop runs point3, point4, point2, point1, point5 and back to
				// point3.
				Point2D point1 = new Point2D(A + B + C, Height);
				Point2D point2 = new Point2D(B + C, Height - D);
				Point2D point3 = new Point2D(0, Height - F);
				Point2D point4 = new Point2D(C, Height - E);
				Point2D point5 = new Point2D(0, Height);

				postWeldGeometry.DrawLine(point3, point4);
				postWeldGeometry.DrawLine(point4, point2);
				postWeldGeometry.DrawLine(point2, point1);
				postWeldGeometry.DrawLine(point1, point5);
				postWeldGeometry.DrawLine(point5, point3);

				regions.Add(postWeldGeometry);
			#endregion Drawing Ends

			#region Forming Top Flange Region

			var postWeldBasement = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, postWeldGeometry);

			postWeldBasement.DrawLine(point1.X, 0, point1.X, BottomFlangeWidth);

			regions.Add(postWeldBasement);

			#endregion
		}
	}
}
