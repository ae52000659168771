/*
 * Mirrors G1F49A about y = Height/2: the profile starts at the bottom edge, each y becomes Height
 * - y, and the same kind of front web region is drawn and added.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
	[MacroModeler(
		RobotName = "G1F49B"
	)]
	sealed class G1F49B : MacroManagerBase
	{
		protected override void Draw2D()
		{
			MacroRegion mr = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, BottomFlangeWidth);
			Point2D A1, A2, A3, A4, A5, A6, A10, A11, A12, A13, A14;
			double dTanAlfa, b, a;

			a = Math.Atan(A / B);
			b = 0;
			A1 = new Point2D(0, 0);
			A2 = new Point2D(A, b);
			A3 = new Point2D(0, B);
			A4 = new Point2D(C, B + C * Math.Tan(a));
			A5 = new Point2D(A4.X + D, A4.Y - D / Math.Tan(a));
			A6 = new Point2D(A5.X + E, A5.Y + E * Math.Tan(a));

			// Height - A6.Y is the mirrored A6.Y, so dTanAlfa keeps the right angle at A11 that
			// the G1F49A formula gives.
			dTanAlfa = ((Height - A6.Y) * Math.Tan(a) + G - H * Math.Tan(a) * Math.Tan(a)) / (Math.Cos(a) + Math.Sin(a) * Math.Tan(a));
			A10 = new Point2D(A6.X + F * Math.Sin(a), A6.Y - F * Math.Cos(a));
			A11 = new Point2D(A10.X + dTanAlfa * Math.Cos(a), A10.Y + dTanAlfa * Math.Sin(a));

			A12 = new Point2D(C + D + E + G, Height - H * Math.Tan(a));
			A13 = new Point2D(C + D + E + G + H, Height);
			A14 = new Point2D(0, Height);

			// The lines are passed in drawing order A6, A10, A11, A12, so each StartPoint joins
			// the previous point and each EndPoint joins the next one; when R is zero the bends at
			// A10 and A11 stay sharp.
			Arc2D arcA = MacroRegion.GetArcFromLines(A6, A10, A11, R);
			Arc2D arcB = MacroRegion.GetArcFromLines(A10, A11, A12, R);

			mr.DrawLine(A1, A2);
			mr.DrawLine(A2, A3);
			mr.DrawLine(A3, A4);
			mr.DrawLine(A4, A5);
			mr.DrawLine(A5, A6);
			if (R != 0)
			{
				mr.DrawLine(A6, arcA.StartPoint);
				mr.DrawArc(arcA.StartPoint, arcA.EndPoint, arcA.Radius);
				mr.DrawLine(arcA.EndPoint, arcB.StartPoint);
				mr.DrawArc(arcB.StartPoint, arcB.EndPoint, arcB.Radius);
				mr.DrawLine(arcB.EndPoint, A12);
			}
			else
			{
				mr.DrawLine(A6, A10);
				mr.DrawLine(A10, A11);
				mr.DrawLine(A11, A12);
			}
			mr.DrawLine(A12, A13);
			mr.DrawLine(A13, A14);
			mr.DrawLine(A14, A1);
			regions.Add(mr);
		}
	}
}
