/*
 * Builds one closed outline on the bottom flange, origin bottom left, and adds it to regions; the
 * points are computed first, then joined in the order A1, A2, A4, the A3 corner, A5, A7, A6 and
 * back to A1.
 */
using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
	[MacroModeler(
		RobotName = "G1F47A"
	)]
	sealed class G1F47A : MacroManagerBase
	{
		protected override void Draw2D()
		{
			MacroRegion mr = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, Height);

			Point2D A1, A2, A3, A4, A5, A6, A7;

			A1 = new Point2D(0, 0);
			A2 = new Point2D(B, 0);
			// With k = A / (BottomFlangeWidth/2 + WebThickness/2), A3 is the foot of the
			// perpendicular from A4 onto the line through A5 with slope -k. For example, width
			// 200, web 10, A 105, B 50 and C 20 give k 1, A4 (20,30), A3 (42.5,52.5) and A5
			// (0,95).
			A3 = new Point2D(C + ((BottomFlangeWidth / 2 - WebThickness / 2) / (A / (BottomFlangeWidth / 2 + WebThickness / 2)) - B) * Math.Sin(Math.Atan((A / (BottomFlangeWidth / 2 + WebThickness / 2)))) * Math.Sin(Math.Atan((A / (BottomFlangeWidth / 2 + WebThickness / 2)))), (B - C) * (A / (BottomFlangeWidth / 2 + WebThickness / 2)) + ((BottomFlangeWidth / 2 - WebThickness / 2) / (A / (BottomFlangeWidth / 2 + WebThickness / 2)) - B) * Math.Sin(Math.Atan((A / (BottomFlangeWidth / 2 + WebThickness / 2)))) * Math.Cos(Math.Atan((A / (BottomFlangeWidth / 2 + WebThickness / 2)))));
			A4 = new Point2D(C, (B - C) * (A / (BottomFlangeWidth / 2 + WebThickness / 2)));
			A5 = new Point2D(0, BottomFlangeWidth / 2 - WebThickness / 2);
			A6 = new Point2D(0, BottomFlangeWidth);
			A7 = new Point2D(A, BottomFlangeWidth);

			Arc2D arc = MacroRegion.GetArcFromLines(A4, A3, A5, R);

			mr.DrawLine(A1, A2);
			mr.DrawLine(A2, A4);
			// A nonzero R replaces the sharp A3 corner with the fitted arc; when R is zero the
			// corner stays sharp.
			if (R != 0)
			{
				mr.DrawLine(A4, arc.StartPoint);
				mr.DrawArc(arc.StartPoint, arc.EndPoint, arc.Radius);
				mr.DrawLine(arc.EndPoint, A5);
			}
			else
			{
				mr.DrawLine(A4, A3);
				mr.DrawLine(A3, A5);
			}
			
			mr.DrawLine(A5, A7);
			mr.DrawLine(A7, A6);
			mr.DrawLine(A6, A1);
			regions.Add(mr);
		}
	}
}
