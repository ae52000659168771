using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Macro.Ini;
using static ValvoNia.Cad.Macro.MacroManager.MacroManagerBase;
using ValvoNia.Cad.Geometry.Geometry2D;
namespace ValvoNia.Cad.Macro.MacroManager;

[MacroModeler(RobotName = "G2F09", MillName = "SAAI05", DDXName = "SAAI05")]
internal sealed class G2F09 : MacroManagerBase
{
	/// <summary>
	/// The checks are separate ifs, but a profile has a single Type, so only one branch adds
	/// regions per call.
	/// </summary>
	protected override void Draw2D()
	{
		if (macro.Part.GetProfile().Type == SectionType.U)
		{
			MacroRegion macroRegion = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, TopFlangeThickness);
			// Angles are in degrees, and each leaning side shifts by depth times tan(angle). For
			// example, with TopFlangeWidth 100, B 40, ALFA 45, E 200 and A 50, the opening corner
			// is at x = 200 - 25 - 60·1 = 115 on y = 0, and the inner corner is at (175, 60).
			Point2D point2D = new Point2D(E - A / 2.0 - (TopFlangeWidth - B) * Math.Tan(ALFA * Math.PI / 180.0), 0.0);
			Point2D point2D2 = new Point2D(E - A / 2.0, TopFlangeWidth - B);
			Point2D point2D3 = new Point2D(E + A / 2.0, TopFlangeWidth - B);
			Point2D point2D4 = new Point2D(E + A / 2.0 + (TopFlangeWidth - B) * Math.Tan(BETA * Math.PI / 180.0), 0.0);
			// The points are passed in reverse order compared with the other branches. The arc's
			// EndPoint therefore faces point2D, which is why the lines below connect to EndPoint
			// first.
			Arc2D arc2D = MacroRegion.GetArcFromLines(point2D3, point2D2, point2D, R);
			Arc2D arc2D2 = MacroRegion.GetArcFromLines(point2D4, point2D3, point2D2, R);
			// When R is zero the arcs computed above are not used and the corners stay sharp.
			if (R != 0.0)
			{
				macroRegion.DrawLine(point2D, arc2D.EndPoint);
				macroRegion.DrawArc(arc2D.StartPoint, arc2D.EndPoint, arc2D.Radius);
				macroRegion.DrawLine(arc2D.StartPoint, arc2D2.EndPoint);
				macroRegion.DrawArc(arc2D2.StartPoint, arc2D2.EndPoint, arc2D2.Radius);
				macroRegion.DrawLine(arc2D2.StartPoint, point2D4);
				// This closes the loop along the y = 0 flange edge so the region is a closed
				// contour.
				macroRegion.DrawLine(point2D4, point2D);
			}
			else
			{
				macroRegion.DrawLine(point2D, point2D2);
				macroRegion.DrawLine(point2D2, point2D3);
				macroRegion.DrawLine(point2D3, point2D4);
				macroRegion.DrawLine(point2D4, point2D);
			}
			regions.Add(macroRegion);
		}
		if (macro.Part.GetProfile().Type == SectionType.L)
		{
			MacroRegion macroRegion = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, TopFlangeThickness);
			// A second region with no thickness argument holds only a circle of radius 1 at the
			// region origin. It is added after the main outline.
			MacroRegion macroRegion2 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);
			macroRegion2.DrawCircle(0.0, 0.0, 1.0);
			double num = B;
			if (macro.Type == PartMacroType.Milling)
			{
				num = B;
			}
			// The L sides are vertical and use no angles. The cut runs from the flange edge at y =
			// TopFlangeWidth down to depth num.
			Point2D p = new Point2D(E - A / 2.0, TopFlangeWidth);
			Point2D point2D = new Point2D(E - A / 2.0, num);
			Point2D point2D5 = new Point2D(E + A / 2.0, num);
			Point2D point2D6 = new Point2D(E + A / 2.0, TopFlangeWidth);
			Arc2D arcFromLines = MacroRegion.GetArcFromLines(p, point2D, point2D5, R);
			Arc2D arcFromLines2 = MacroRegion.GetArcFromLines(point2D, point2D5, point2D6, R);
			if (R != 0.0)
			{
				macroRegion.DrawLine(p, arcFromLines.StartPoint);
				macroRegion.DrawArc(arcFromLines.StartPoint, arcFromLines.EndPoint, arcFromLines.Radius);
				macroRegion.DrawLine(arcFromLines.EndPoint, arcFromLines2.StartPoint);
				macroRegion.DrawArc(arcFromLines2.StartPoint, arcFromLines2.EndPoint, arcFromLines2.Radius);
				macroRegion.DrawLine(arcFromLines2.EndPoint, point2D6);
				macroRegion.DrawLine(point2D6, p);
			}
			else
			{
				macroRegion.DrawLine(p, point2D);
				macroRegion.DrawLine(point2D, point2D5);
				macroRegion.DrawLine(point2D5, point2D6);
				macroRegion.DrawLine(point2D6, p);
			}
			regions.Add(macroRegion);
			regions.Add(macroRegion2);
		}
		if (macro.Part.GetProfile().Type == SectionType.I)
		{
			// OriginType.Default is used here instead of BottomLeft, and y is measured against
			// half the flange width. The cut therefore runs from TopFlangeWidth/2 down to B.
			MacroRegion macroRegion = new MacroRegion(PartPlane.TopFlange, OriginType.Default, TopFlangeThickness);
			Point2D point2D7 = new Point2D(E - A / 2.0 - (TopFlangeWidth / 2.0 - B) * Math.Tan(ALFA * Math.PI / 180.0), TopFlangeWidth / 2.0);
			Point2D point2D8 = new Point2D(E - A / 2.0, B);
			Point2D point2D9 = new Point2D(E + A / 2.0, B);
			Point2D point2D10 = new Point2D(E + A / 2.0 + (TopFlangeWidth / 2.0 - B) * Math.Tan(BETA * Math.PI / 180.0), TopFlangeWidth / 2.0);
			Arc2D arcFromLines = MacroRegion.GetArcFromLines(point2D7, point2D8, point2D9, R);
			Arc2D arcFromLines2 = MacroRegion.GetArcFromLines(point2D8, point2D9, point2D10, R);
			if (R != 0.0)
			{
				macroRegion.DrawLine(point2D7, arcFromLines.StartPoint);
				macroRegion.DrawArc(arcFromLines.StartPoint, arcFromLines.EndPoint, arcFromLines.Radius);
				macroRegion.DrawLine(arcFromLines.EndPoint, arcFromLines2.StartPoint);
				macroRegion.DrawArc(arcFromLines2.StartPoint, arcFromLines2.EndPoint, arcFromLines2.Radius);
				macroRegion.DrawLine(arcFromLines2.EndPoint, point2D10);
				macroRegion.DrawLine(point2D10, point2D7);
			}
			else
			{
				macroRegion.DrawLine(point2D7, point2D8);
				macroRegion.DrawLine(point2D8, point2D9);
				macroRegion.DrawLine(point2D9, point2D10);
				macroRegion.DrawLine(point2D10, point2D7);
			}
			regions.Add(macroRegion);
		}
		// Any type other than M stops here, after whichever branch above matched.
		if (macro.Part.GetProfile().Type != SectionType.M)
		{
			return;
		}
		// The M outline takes Height as its region thickness. It is placed against
		// BottomFlangeWidth rather than TopFlangeWidth.
		MacroRegion macroRegion3 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, Height);
		Point2D point2D11 = new Point2D(E - A / 2.0, BottomFlangeWidth);
		Point2D point2D12 = new Point2D(E - A / 2.0, BottomFlangeWidth - B);
		Point2D point2D13 = new Point2D(E + A / 2.0, BottomFlangeWidth - B);
		Point2D point2D14 = new Point2D(E + A / 2.0, BottomFlangeWidth);
		// Each arc rounds the middle of its three points: point2D12 for the first arc and
		// point2D13 for the second.
		Arc2D arcFromLines3 = MacroRegion.GetArcFromLines(point2D11, point2D12, point2D13, R);
		Arc2D arcFromLines4 = MacroRegion.GetArcFromLines(point2D12, point2D13, point2D14, R);
		if (R != 0.0)
		{
			macroRegion3.DrawLine(point2D11, arcFromLines3.StartPoint);
			macroRegion3.DrawArc(arcFromLines3.StartPoint, arcFromLines3.EndPoint, arcFromLines3.Radius);
			macroRegion3.DrawLine(arcFromLines3.EndPoint, arcFromLines4.StartPoint);
			macroRegion3.DrawArc(arcFromLines4.StartPoint, arcFromLines4.EndPoint, arcFromLines4.Radius);
			macroRegion3.DrawLine(arcFromLines4.EndPoint, point2D14);
			macroRegion3.DrawLine(point2D14, point2D11);
		}
		else
		{
			macroRegion3.DrawLine(point2D11, point2D12);
			macroRegion3.DrawLine(point2D12, point2D13);
			macroRegion3.DrawLine(point2D13, point2D14);
			macroRegion3.DrawLine(point2D14, point2D11);
		}
		regions.Add(macroRegion3);
	}
}
