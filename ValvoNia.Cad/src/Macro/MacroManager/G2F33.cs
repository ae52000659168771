/*
 * Builds a front-web rectangle from x = 0 to D, a front-web quadrilateral from x = 0 to A with one
 * edge leaning ALFA degrees, and a top-flange quadrilateral with one edge leaning BETA degrees
 * whose direction depends on the macro's position and name. Two front-web circles of radius R,
 * each with a top-flange line at its x, are added to regions first, then the four other regions.
 */
using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
	[MacroModeler(RobotName = "G2F33")]
	internal sealed class G2F33 : MacroManagerBase
	{

		protected override void Draw2D()
		{
			#region Forming Front Web Region

			var postWeldGeometry = new MacroRegion( PartPlane.FrontWeb , OriginType.BottomLeft);
			// Both top-flange regions are constructed from their front-web regions before any line
			// is drawn in either.
			var postWeldBasement = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, postWeldGeometry);

			var flangeRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
			var topFlange = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, flangeRegion);

			Point2D point1 = new Point2D(0, Height - B);
			Point2D point2 = new Point2D(D, Height - B);
			Point2D point3 = new Point2D(D, Height - BottomFlangeThickness);
			Point2D point4 = new Point2D(0, Height - BottomFlangeThickness);
			Point2D point5 = new Point2D(0, 0);
			Point2D point6 = new Point2D(A, 0);
			// Shifting x by BottomFlangeWidth * tan(BETA) over the flange width makes the edge
			// from point6 to point7 lean BETA degrees.
			Point2D point7 = new Point2D(A + BottomFlangeWidth * Math.Tan(BETA * Math.PI / 180), BottomFlangeWidth);
			Point2D point8 = new Point2D(0, BottomFlangeWidth);

			// The lean flips when exactly one holds: the position is Final, or the name contains
			// TAIL. Final without TAIL moves the offset from point7 to point6; both or neither
			// keeps it.
			if ((macro.GetPosition() == PartMacroPosition.Final) ^ macro.Name.Contains("TAIL"))
			{
				point6 = new Point2D(A + BottomFlangeWidth * Math.Tan(BETA * Math.PI / 180), 0);
				point7 = new Point2D(A, BottomFlangeWidth);
			}

			Point2D point9 = new Point2D(0, Height);
			// point10 is BottomFlangeThickness above point11, so that edge leans ALFA degrees from
			// vertical.
			Point2D point10 = new Point2D(A + BottomFlangeThickness * Math.Tan(ALFA * Math.PI / 180), Height);
			Point2D point11 = new Point2D(A, Height - BottomFlangeThickness);

			postWeldGeometry.DrawLine(point1, point2);
			postWeldGeometry.DrawLine(point2, point3);
			postWeldGeometry.DrawLine(point3, point4);
			postWeldGeometry.DrawLine(point4, point1);

			#endregion Forming Front Web Region

			#region Forming TopFlange Region

			topFlange.DrawLine(point5, point6);
			topFlange.DrawLine(point6, point7);
			topFlange.DrawLine(point7, point8);
			topFlange.DrawLine(point8, point5);

			flangeRegion.DrawLine(point4, point11);
			flangeRegion.DrawLine(point11, point10);
			flangeRegion.DrawLine(point10, point9);
			flangeRegion.DrawLine(point9, point4);

			#endregion Forming TopFlange Region

			// Index 0 centres at x = D and index 1 at x = D - E, both at y = Height - C.
			for (int index = 0; index < 2; index++)
			{
				var holeRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
				holeRegion.DrawCircle(D - index * E, Height - C, R);
				regions.Add(holeRegion);

				var holeBasement = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, holeRegion);
				holeBasement.DrawLine(D - index * E, TopFlangeWidth / 2 - WebThickness / 2 - WebRadius, D - index * E, TopFlangeWidth / 2 + WebThickness / 2 + WebRadius);
				regions.Add(holeBasement);
			}

			// point3.X is D, so this line matches the rectangle's right edge.
			postWeldBasement.DrawLine(point3.X, TopFlangeWidth / 2 - WebThickness / 2 - WebRadius, point3.X, TopFlangeWidth / 2 + WebThickness / 2 + WebRadius);

			regions.Add(postWeldGeometry);
			regions.Add(postWeldBasement);
			regions.Add(topFlange);
			regions.Add(flangeRegion);
		}
	}
}
