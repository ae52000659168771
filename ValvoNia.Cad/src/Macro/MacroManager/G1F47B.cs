/*
 * Mirrors the G1F47A outline across the flange width, so every y becomes BottomFlangeWidth - y.
 * The outline is drawn from A6 through A2, A4, the A3 corner, A5, A7 and A1, and one bottom flange
 * region is added.
 */
using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
	[MacroModeler(
		RobotName = "G1F47B"
	)]
	sealed class G1F47B : MacroManagerBase
	{
		protected override void Draw2D()
		{
			MacroRegion mr = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, Height);

			Point2D A1, A2, A3, A4, A5, A6, A7;

			A1 = new Point2D(0, 0);
			A2 = new Point2D(B, BottomFlangeWidth);
			// A3 and A4 keep the G1F47A values with y replaced by BottomFlangeWidth - y; with
			// width 200 and the G1F47A example inputs, A4 becomes (20,170) and A3 becomes
			// (42.5,147.5).
			A3 = new Point2D(C + ((BottomFlangeWidth / 2 - WebThickness / 2) / (A / (BottomFlangeWidth / 2 + WebThickness / 2)) - B) * Math.Sin(Math.Atan((A / (BottomFlangeWidth / 2 + WebThickness / 2)))) * Math.Sin(Math.Atan((A / (BottomFlangeWidth / 2 + WebThickness / 2)))), BottomFlangeWidth - ((B - C) * (A / (BottomFlangeWidth / 2 + WebThickness / 2)) + ((BottomFlangeWidth / 2 - WebThickness / 2) / (A / (BottomFlangeWidth / 2 + WebThickness / 2)) - B) * Math.Sin(Math.Atan(A / (BottomFlangeWidth / 2 + WebThickness / 2))) * Math.Cos(Math.Atan(A / (BottomFlangeWidth / 2 + WebThickness / 2)))));
			A4 = new Point2D(C, BottomFlangeWidth - (B - C) * (A / (BottomFlangeWidth / 2 + WebThickness / 2)));
			A5 = new Point2D(0, BottomFlangeWidth / 2 + WebThickness / 2);
			A6 = new Point2D(0, BottomFlangeWidth);
			A7 = new Point2D(A, 0);

			// The lines are passed from A5 to A4, so below EndPoint is joined to A4 and StartPoint
			// is joined to A5.
			Arc2D arc = MacroRegion.GetArcFromLines(A5, A3, A4, R);

			mr.DrawLine(A6, A2);
			mr.DrawLine(A2, A4);
			if (R != 0)
			{
				mr.DrawLine(A4, arc.EndPoint);
				mr.DrawArc(arc.StartPoint, arc.EndPoint, arc.Radius);
				mr.DrawLine(arc.StartPoint, A5);
			}
			else
			{
				mr.DrawLine(A4, A3);
				mr.DrawLine(A3, A5);
			}

			mr.DrawLine(A5, A7);
			mr.DrawLine(A7, A1);
			mr.DrawLine(A1, A6);
			regions.Add(mr);
		}
	}
}
