/*
 * Builds four regions and adds them to regions in this order: a web outline on the front web,
 * four-sided pieces on the bottom and top flanges that share the third constructor value
 * BottomFlangeThickness + WebRadius, and a triangle on the bottom flange with Height. Each region
 * is closed point to point. The flange pieces slant their ends by ALFA degrees, which are
 * converted to radians for Math.Tan.
 */
using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
	[MacroModeler(
		RobotName = "G1F48"
	)]
	sealed class G1F48 : MacroManagerBase
	{
		protected override void Draw2D()
		{
			MacroRegion mrwL = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
			MacroRegion mrUPFL = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, BottomFlangeThickness + WebRadius);
			MacroRegion mrUPFTW = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, BottomFlangeThickness + WebRadius);
			MacroRegion mrUPW = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, Height);

			//left part
			Point2D A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11;

			A1 = new Point2D(0, 0);
			A2 = new Point2D(C, 0);
			// When S is zero, A3 and A4 both fall on (C, D), so skipping the arc leaves no gap;
			// the same holds for A7 and A8 when R is zero.
			A3 = new Point2D(C, D - S);
			A4 = new Point2D(C - S, D);
			A5 = new Point2D(0, D);
			A6 = new Point2D(0, Height - B);
			A7 = new Point2D(A - R, Height - B);
			A8 = new Point2D(A, Height - B + R);
			A9 = new Point2D(A, Height);
			A10 = new Point2D(0, Height);
			A11 = new Point2D(0, 0);

			//right part
			Point2D A12, A13, A14, A15, A16, A17, A18, A19, A20, A21;

			// For example, C 300, width 200, web 10 and ALFA 45 give a tangent of about 1, A12
			// (100,0) and A13 (290,190).
			A12 = new Point2D(A2.X - BottomFlangeWidth * Math.Tan(ALFA * Math.PI / 180), 0);
			A13 = new Point2D(A2.X - WebThickness * Math.Tan(ALFA * Math.PI / 180), BottomFlangeWidth - WebThickness);
			A14 = new Point2D(0, BottomFlangeWidth - WebThickness);
			A15 = new Point2D(0, BottomFlangeWidth);
			A16 = new Point2D(A9.X - BottomFlangeWidth * Math.Tan(ALFA * Math.PI / 180), BottomFlangeWidth);
			A17 = new Point2D(A9.X - WebThickness * Math.Tan(ALFA * Math.PI / 180), WebThickness);
			A18 = new Point2D(0, WebThickness);
			A19 = new Point2D(0, BottomFlangeWidth);
			A20 = new Point2D(0, BottomFlangeWidth - WebThickness);
			// A21 closes a right triangle with legs WebThickness and WebThickness·tan(ALFA), which
			// is 10 by 10 in that example.
			A21 = new Point2D(WebThickness * Math.Tan(ALFA * Math.PI / 180), BottomFlangeWidth);

			//left part
			mrwL.DrawLine(A1, A2);
			mrwL.DrawLine(A2, A3);
			if (S != 0)
			{
				mrwL.DrawArc(A3, A4, S);
			}
			mrwL.DrawLine(A4, A5);
			mrwL.DrawLine(A5, A6);
			mrwL.DrawLine(A6, A7);
			if (R != 0)
			{
				mrwL.DrawArc(A7, A8, R);
			}
			mrwL.DrawLine(A8, A9);
			mrwL.DrawLine(A9, A10);
			mrwL.DrawLine(A10, A1);
			regions.Add(mrwL);

			//right part
			mrUPFL.DrawLine(A11, A12);
			mrUPFL.DrawLine(A12, A13);
			mrUPFL.DrawLine(A13, A14);
			mrUPFL.DrawLine(A14, A11);
			regions.Add(mrUPFL);

			mrUPFTW.DrawLine(A15, A16);
			mrUPFTW.DrawLine(A16, A17);
			mrUPFTW.DrawLine(A17, A18);
			mrUPFTW.DrawLine(A18, A15);
			regions.Add(mrUPFTW);

			mrUPW.DrawLine(A19, A20);
			mrUPW.DrawLine(A20, A21);
			mrUPW.DrawLine(A21, A19);
			regions.Add(mrUPW);
		}
	}
}
