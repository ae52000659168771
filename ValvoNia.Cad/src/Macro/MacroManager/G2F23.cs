/*
 * Draw2D traces a closed outline in the front-web region macroRegion, adds a pocket and flange
 * lines when BETA is non-zero, and draws a line across the top flange at x = point2D7.X. The
 * outline starts on the left edge at Height − B − |R| and turns a corner of radius |R| onto y =
 * Height − B. It runs to x = A with an optional fillet S, then up x = A and, when ALFA is
 * non-zero, slants to the top edge. It returns along y = Height to x = 0 and down to the start.
 * ALFA and BETA are multiplied by π/180 before Math.Tan.
 */
using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
	[MacroModeler(RobotName = "G2F23")]
	internal sealed class G2F23 : MacroManagerBase
	{
		protected override void Draw2D()
		{
			MacroRegion macroRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
			MacroRegion macroRegion2 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
			MacroRegion macroRegion3 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
			MacroRegion macroRegion4 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, macroRegion);
			MacroRegion macroRegion5 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
			MacroRegion macroRegion6 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, macroRegion5);
			MacroRegion macroRegion7 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
			MacroRegion macroRegion8 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, macroRegion7);
			Point2D point2D = new Point2D(0.0, this.Height - this.B - Math.Abs(this.R));
			Point2D point2D2 = new Point2D(Math.Abs(this.R), this.Height - this.B);
			Point2D point2D3 = new Point2D(this.A, this.Height - this.B);
			Point2D point2D4 = new Point2D(this.A, this.Height - this.BottomFlangeThickness);
			Point2D point2D5 = new Point2D(this.A, this.Height - this.BottomFlangeThickness + this.F);
			Point2D point2D6 = new Point2D(this.A, this.Height - this.BottomFlangeThickness + this.F + this.E);
			// The x offset is (BottomFlangeThickness − F − E)·tan ALFA. For example, 20 − 5 − 5 =
			// 10 with ALFA = 45 gives A + 10. With ALFA = 0 it equals A, so the top-flange line
			// drawn at point2D7.X then sits at x = A.
			Point2D point2D7 = new Point2D(this.A + (this.BottomFlangeThickness - this.F - this.E) * Math.Tan(this.ALFA * 3.1415926535897931 / 180.0), this.Height);
			Point2D point2D12 = new Point2D(this.A, this.Height);
			Point2D point2D8 = new Point2D(this.A + this.F * Math.Tan(this.BETA * 3.1415926535897931 / 180.0), this.Height - this.BottomFlangeThickness);
			Point2D point2D9 = new Point2D(this.A + this.F * Math.Tan(this.BETA * 3.1415926535897931 / 180.0), this.Height - this.BottomFlangeThickness - this.WebRadius);
			Point2D point2D10 = new Point2D(this.A, this.Height - this.BottomFlangeThickness - this.WebRadius);
			Point2D point2D11 = new Point2D(0.0, this.Height);
			// This is the fillet of radius S at corner point2D3, between the leg from point2D2 and
			// the leg towards point2D4. It is computed even when S is 0 but only used otherwise.
			Arc2D arcToDraw = MacroRegion.GetArcFromLines(point2D2, point2D3, point2D4, this.S);
			// The sign of R swaps the arc's endpoints while the flag stays false, which reverses
			// the arc's drawing direction. The radius passed is always |R|.
			if (this.R < 0.0)
			{
				macroRegion.DrawArc(point2D, point2D2, -this.R, false);
			}
			if (this.R > 0.0)
			{
				macroRegion.DrawArc(point2D2, point2D, this.R, false);
			}
			if (this.R == 0.0)
			{
				macroRegion.DrawLine(point2D, point2D2);
			}
			if (this.S != 0.0)
			{
				macroRegion.DrawLine(point2D2, arcToDraw.StartPoint);
				macroRegion.DrawArc(arcToDraw.StartPoint, arcToDraw.EndPoint, arcToDraw.Radius, false);
				// Runs straight on to point2D6. point2D4 lies on the same x = A line and only sets
				// the direction of the fillet's second leg.
				macroRegion.DrawLine(arcToDraw.EndPoint, point2D6);
			}
			else
			{
				macroRegion.DrawLine(point2D2, point2D3);
				macroRegion.DrawLine(point2D3, point2D6);
			}
			if (this.ALFA != 0.0)
			{
				macroRegion.DrawLine(point2D6, point2D7);
				macroRegion.DrawLine(point2D7, point2D11);
			}
			else
			{
				macroRegion.DrawLine(point2D6, point2D12);
				macroRegion.DrawLine(point2D12, point2D11);
			}
			macroRegion.DrawLine(point2D11, point2D);
			// The pocket is the closed path point2D10, 9, 8, 5, 4 and back. It spans x = A to A +
			// F·tan BETA, so F = 5 and BETA = 45 give A + 5. When BETA is 0, macroRegion5 and
			// macroRegion6 stay empty but are still added.
			if (this.BETA != 0.0)
			{
				if (this.macro.Part.GetProfile().Type == SectionType.U || this.macro.Part.GetProfile().Type == SectionType.L)
				{
					macroRegion5.DrawLine(point2D10, point2D9);
					macroRegion5.DrawLine(point2D9, point2D8);
					macroRegion5.DrawLine(point2D8, point2D5);
					macroRegion5.DrawLine(point2D5, point2D4);
					macroRegion5.DrawLine(point2D4, point2D10);
					// For U and L the single flange line at x = point2D8.X runs from WebThickness
					// + C to BottomFlangeWidth.
					macroRegion6.DrawLine(point2D8.X, this.WebThickness + this.C, point2D8.X, this.BottomFlangeWidth);
				}
				if (this.macro.Part.GetProfile().Type == SectionType.I)
				{
					macroRegion5.DrawLine(point2D10, point2D9);
					macroRegion5.DrawLine(point2D9, point2D8);
					macroRegion5.DrawLine(point2D8, point2D5);
					macroRegion5.DrawLine(point2D5, point2D4);
					macroRegion5.DrawLine(point2D4, point2D10);
					macroRegion7.DrawLine(point2D10, point2D9);
					macroRegion7.DrawLine(point2D9, point2D8);
					macroRegion7.DrawLine(point2D8, point2D5);
					macroRegion7.DrawLine(point2D5, point2D4);
					macroRegion7.DrawLine(point2D4, point2D10);
					regions.Add(macroRegion7);
					macroRegion6.DrawLine(point2D8.X, 0.0, point2D8.X, this.BottomFlangeWidth / 2.0 - this.WebThickness / 2.0 - this.C);
					macroRegion8.DrawLine(point2D8.X, this.BottomFlangeWidth / 2.0 + this.WebThickness / 2.0 + this.D, point2D8.X, this.BottomFlangeWidth);
					regions.Add(macroRegion8);
				}
			}
			macroRegion4.DrawLine(point2D7.X, 0.0, point2D7.X, this.BottomFlangeWidth);
			regions.Add(macroRegion);
			regions.Add(macroRegion2);
			regions.Add(macroRegion3);
			regions.Add(macroRegion5);
			regions.Add(macroRegion4);
			regions.Add(macroRegion6);
		}
	}
}
