using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
	[MacroModeler(RobotName = "G2F22")]
	internal sealed class G2F22 : MacroManagerBase
	{
		protected override void Draw2D()
		{
			if (this.macro.Part.GetProfile().Type == SectionType.I)
			{
				MacroRegion macroRegion = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);
				Point2D point2D = new Point2D(this.B - this.A / 2.0, this.BottomFlangeWidth);
				Point2D point2D2 = new Point2D(this.B + this.A / 2.0, this.BottomFlangeWidth);
				// Initial with TopLeft draws towards larger x; Initial with any other corner draws
				// the other way. For example, B = 100 and A = 20 draw 90 to 110 for TopLeft and
				// 110 to 90 otherwise.
				if (this.macro.GetPosition() == PartMacroPosition.Initial)
				{
					if (this.macro.GetCornerPosition() == PartMacroCornerPosition.TopLeft)
					{
						macroRegion.DrawLine(point2D, point2D2, this.ALFA, this.BETA, this.C, this.D);
					}
					else
					{
						macroRegion.DrawLine(point2D2, point2D, this.ALFA, this.BETA, this.C, this.D);
					}
				}
				else if (this.macro.GetPosition() == PartMacroPosition.Final && this.macro.GetCornerPosition() == PartMacroCornerPosition.BottomRight)
				{
					macroRegion.DrawLine(point2D, point2D2, this.ALFA, this.BETA, this.C, this.D);
				}
				else
				{
					// Reached for Final with any corner but BottomRight, and for every position
					// other than Initial or Final.
					macroRegion.DrawLine(point2D2, point2D, this.ALFA, this.BETA, this.C, this.D);
				}
				this.regions.Add(macroRegion);
				return;
			}
			MacroRegion macroRegion2 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
			Point2D point2D3 = new Point2D(this.E + this.D / 2.0, this.Height);
			Point2D point2D4 = new Point2D(this.E - this.D / 2.0, this.Height);
			MacroRegion macroRegion3 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
			Point2D point2D5 = new Point2D(this.B + this.A / 2.0, 0.0);
			Point2D point2D6 = new Point2D(this.B - this.A / 2.0, 0.0);
			// The top-edge line runs from E + D/2 towards E − D/2, while the line at y = 0 runs
			// from B − A/2 towards B + A/2. Both pass WebThickness − H − F, for example 10 − 3 − 2
			// = 5.
			macroRegion2.DrawLine(point2D3, point2D4, this.BETA, this.BETA, this.WebThickness - this.H - this.F, this.H);
			macroRegion3.DrawLine(point2D6, point2D5, this.BETA, this.BETA, this.WebThickness - this.H - this.F, this.H);
			this.regions.Add(macroRegion2);
			this.regions.Add(macroRegion3);
		}
	}
}
