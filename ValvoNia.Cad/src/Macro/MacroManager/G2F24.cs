/*
 * Draw2D traces a closed outline in one front-web region and a half-disc of radius S in a second
 * one. It also draws one straight line in each of two top-flange regions. The outline starts on
 * the left edge at Height − D − C and runs up to (E, Height − D), then along to F. From there an
 * optional fillet leads down to (A, Height − BottomFlangeThickness). The outline then crosses to x
 * = B, rises to Height, returns to x = 0 and drops back to the start.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
	[MacroModeler(RobotName = "G2F24")]
	internal sealed class G2F24 : MacroManagerBase
	{
		protected override void Draw2D()
		{
			MacroRegion macroRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
			MacroRegion macroRegion3 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, macroRegion);
			MacroRegion macroRegion2 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
			MacroRegion macroRegion4 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, macroRegion2);
			Point2D point2D = new Point2D(0.0, this.Height - this.D - this.C);
			Point2D point2D2 = new Point2D(0.0, this.Height);
			Point2D point2D3 = new Point2D(this.E, this.Height - this.D);
			Point2D point2D4 = new Point2D(this.F, this.Height - this.D);
			Point2D point2D5 = new Point2D(this.A + this.S, this.Height - this.BottomFlangeThickness);
			Point2D point2D6 = new Point2D(this.A - this.S, this.Height - this.BottomFlangeThickness);
			Point2D item = new Point2D(this.B, this.Height);
			Point2D point2D7 = new Point2D(this.A, this.Height - this.BottomFlangeThickness);
			Point2D item2 = new Point2D(this.B, this.Height - this.BottomFlangeThickness);
			// Fillet R joins the horizontal segment at Height - D to the line down to point2D7. It
			// is only drawn when R is non-zero.
			Arc2D arcToDraw = MacroRegion.GetArcFromLines(point2D3, point2D4, point2D7, this.R);
			// Rises by C over a run of E. For example, C = 5 and E = 10 go from (0, Height − D −
			// 5) to (10, Height − D).
			macroRegion.DrawLine(point2D, point2D3);
			if (this.R == 0.0)
			{
				macroRegion.DrawLine(point2D3, point2D4);
				macroRegion.DrawLine(point2D4, point2D7);
			}
			else
			{
				macroRegion.DrawLine(point2D3, arcToDraw.StartPoint);
				macroRegion.DrawArc(arcToDraw.StartPoint, arcToDraw.EndPoint, arcToDraw.Radius, false);
				macroRegion.DrawLine(arcToDraw.EndPoint, point2D7);
			}
			macroRegion.DrawLine(point2D7, item2);
			macroRegion.DrawLine(item2, item);
			macroRegion.DrawLine(item, point2D2);
			macroRegion.DrawLine(point2D2, point2D);
			if (this.S != 0.0)
			{
				// The arc spans A − S to A + S, so its chord of 2S equals its diameter. With the
				// chord drawn next, it encloses a half-disc.
				macroRegion2.DrawArc(point2D6, point2D5, this.S, false);
			}
			macroRegion2.DrawLine(point2D5, point2D6);
			macroRegion3.DrawLine(item2.X, 0.0, item2.X, this.TopFlangeWidth);
			// The line is at x = A + S and centred on TopFlangeWidth / 2, with half-length
			// WebRadius + WebThickness / 2. For example, 200, 10 and 10 give 85 to 115.
			macroRegion4.DrawLine(point2D5.X, this.TopFlangeWidth / 2.0 - this.WebRadius - this.WebThickness / 2.0, point2D5.X, this.TopFlangeWidth / 2.0 + this.WebRadius + this.WebThickness / 2.0);
			regions.Add(macroRegion);
			regions.Add(macroRegion2);
			regions.Add(macroRegion3);
			regions.Add(macroRegion4);
		}
	}
}
