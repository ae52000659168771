/*
 * Builds the cut outlines for one part. There are two closed contours on the front web, one near
 * the top edge and one near the bottom, and two small triangles. Four straight lines sit on the
 * bottom flange plane, each created with one of the first four web regions passed to its
 * constructor. A ninth web line runs in a direction set by the macro position. Points come from
 * Height, BottomFlangeThickness and letter-named values, with angles converted from degrees to
 * radians before Math.Tan. All nine regions are added to regions in creation order.
 */
using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
	[MacroModeler(RobotName = "G1F190")]
	internal sealed class G1F190 : MacroManagerBase
	{
		protected override void Draw2D()
		{
			MacroRegion macroRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
			MacroRegion macroRegion2 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
			MacroRegion macroRegion3 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
			MacroRegion macroRegion4 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
			MacroRegion macroRegion5 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, macroRegion);
			MacroRegion macroRegion6 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, macroRegion2);
			MacroRegion macroRegion7 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, macroRegion3);
			MacroRegion macroRegion8 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, macroRegion4);
			MacroRegion macroRegion9 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
			Point2D point2D = new Point2D(0.0, Height);
			// The x offset is (BottomFlangeThickness - D - C) * tan(A degrees). For example,
			// thickness 20, D 5, C 5 and A 45 give x = 10 at y = Height.
			Point2D point2D2 = new Point2D((BottomFlangeThickness - D - C) * Math.Tan(A * Math.PI / 180.0), Height);
			Point2D point2D3 = new Point2D(0.0, Height - BottomFlangeThickness + D + C);
			Point2D point2D4 = new Point2D(R, Height - BottomFlangeThickness);
			Point2D point2D5 = new Point2D(0.0, Height - BottomFlangeThickness - R);
			Point2D point2D6 = new Point2D(0.0, Height - BottomFlangeThickness);
			Point2D point2D7 = new Point2D(0.0, BottomFlangeThickness);
			Point2D point2D8 = new Point2D(0.0, BottomFlangeThickness + R);
			Point2D point2D9 = new Point2D(R, BottomFlangeThickness);
			Point2D point2D10 = new Point2D(0.0, BottomFlangeThickness - H - G);
			Point2D point2D11 = new Point2D((BottomFlangeThickness - G - H) * Math.Tan(E * Math.PI / 180.0), 0.0);
			Point2D point2D12 = new Point2D(0, 0);
			Point2D point2D13 = new Point2D(0.0, Height - BottomFlangeThickness + D);
			Point2D point2D14 = new Point2D(D * Math.Tan(B * Math.PI / 180.0), Height - BottomFlangeThickness);
			Point2D point2D15 = new Point2D(H * Math.Tan(F * Math.PI / 180.0), BottomFlangeThickness);
			Point2D point2D16 = new Point2D(0.0, BottomFlangeThickness - H);
			macroRegion.DrawLine(point2D, point2D2);
			macroRegion.DrawLine(point2D2, point2D3);
			macroRegion.DrawLine(point2D3, point2D6);
			macroRegion.DrawLine(point2D6, point2D4);
			// The 0.0001 threshold means an R of zero or nearly zero draws a straight segment
			// between the same two points instead of an arc.
			if (R > 0.0001)
			{
				macroRegion.DrawArc(point2D5, point2D4, R, false);
			}
			else
			{
				macroRegion.DrawLine(point2D4, point2D5);
			}
			macroRegion.DrawLine(point2D5, point2D);
			// The same radius test applies to the lower contour, whose arc runs from point2D9 to
			// point2D8 instead.
			if (R > 0.0001)
			{
				macroRegion2.DrawArc(point2D9, point2D8, R, false);
			}
			else
			{
				macroRegion2.DrawLine(point2D8, point2D9);
			}
			macroRegion2.DrawLine(point2D9, point2D7);
			macroRegion2.DrawLine(point2D7, point2D10);
			macroRegion2.DrawLine(point2D10, point2D11);
			macroRegion2.DrawLine(point2D11, point2D12);
			macroRegion2.DrawLine(point2D12, point2D8);
			// Each triangle closes on itself. The upper one uses point2D14 at x = D * tan(B
			// degrees), and the lower one uses point2D15 at x = H * tan(F degrees).
			macroRegion3.DrawLine(point2D13, point2D6);
			macroRegion3.DrawLine(point2D6, point2D14);
			macroRegion3.DrawLine(point2D14, point2D13);
			macroRegion4.DrawLine(point2D7, point2D15);
			macroRegion4.DrawLine(point2D15, point2D16);
			macroRegion4.DrawLine(point2D16, point2D7);
			// The flange lines reuse the x of the sloped web points, so each one lines up with its
			// web contour. The lines for regions 7 and 8 stop WebThickness + M short of
			// BottomFlangeWidth.
			macroRegion5.DrawLine(point2D2.X, 0.0, point2D2.X, BottomFlangeWidth);
			macroRegion6.DrawLine(point2D11.X, 0.0, point2D11.X, BottomFlangeWidth);
			macroRegion7.DrawLine(point2D14.X, 0.0, point2D14.X, BottomFlangeWidth - WebThickness - M);
			macroRegion8.DrawLine(point2D15.X, 0.0, point2D15.X, BottomFlangeWidth - WebThickness - M);
			// Both directions share the same endpoints, held R / 2 away from the flange thickness
			// at each end. Only the drawing direction changes with the position.
			if (macro.GetPosition() == PartMacroPosition.Initial)
			{
				macroRegion9.DrawLine(0.0, BottomFlangeThickness + R / 2.0, 0.0, Height - BottomFlangeThickness - R / 2.0, BETA, ALFA, S, L);
			}
			else
			{
				macroRegion9.DrawLine(0.0, Height - BottomFlangeThickness - R / 2.0, 0.0, BottomFlangeThickness + R / 2.0, BETA, ALFA, S, L);
			}
			// Regions are added in creation order, web contours first, then flange lines, then the
			// web line.
			regions.Add(macroRegion);
			regions.Add(macroRegion2);
			regions.Add(macroRegion3);
			regions.Add(macroRegion4);
			regions.Add(macroRegion5);
			regions.Add(macroRegion6);
			regions.Add(macroRegion7);
			regions.Add(macroRegion8);
			regions.Add(macroRegion9);
		}
	}
}
