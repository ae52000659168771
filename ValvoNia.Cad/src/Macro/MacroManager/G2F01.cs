/*
 * Draws a cut outline on the front web that changes with the profile section type. For B or BF,
 * and for U, it draws one closed contour. That contour is a sloping line, then an optional rounded
 * corner at (A, Height - B) taken from MacroRegion.GetArcFromLines, then it closes along the top
 * edge. The U case differs only in passing BottomFlangeWidth to the region constructor. Every
 * other section type takes a longer path that also adds top flange regions. That path picks
 * between an outline reaching the top edge (H is 0 or ALFA is nonzero) and a stepped outline
 * paired with a flange notch. When BETA is nonzero, it adds two identical web contours and two
 * flange lines.
 */
using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
	[MacroModeler(RobotName = "G2F01", MillName = "SCAI01", DDXName = "SCAI01")]
	internal sealed class G2F01 : MacroManagerBase
	{
		protected override void Draw2D()
		{
			if (macro.Part.GetProfile().Type == SectionType.B || macro.Part.GetProfile().Type == SectionType.BF)
			{
				MacroRegion macroRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
				Point2D startPoint = new Point2D(0.0, Height - D - C);
				// This point lies at x = E on the line from (0, Height - D) to (A, Height - B).
				// For example, D 30, B 10, A 40 and E 20 give y = Height - 30 + 10 = Height - 20.
				Point2D point2D = new Point2D(E, (D - B) * E / A + Height - D);
				Point2D point2D2 = new Point2D(A, Height - B);
				Point2D point2D3 = new Point2D(A, Height);
				Point2D point2D4 = new Point2D(0.0, Height);
				// The arc is computed even when R is 0 but is only used in the R != 0 branch. Its
				// start and end points stand in for the corner point2D2 in the drawn outline.
				Arc2D arcFromLines = MacroRegion.GetArcFromLines(point2D, point2D2, point2D3, R);
				macroRegion.DrawLine(startPoint, point2D);
				// This is an exact zero test, so any nonzero R, however small, takes the arc path.
				if (R != 0.0)
				{
					macroRegion.DrawLine(point2D, arcFromLines.StartPoint);
					macroRegion.DrawArc(arcFromLines.StartPoint, arcFromLines.EndPoint, R, false);
					macroRegion.DrawLine(arcFromLines.EndPoint, point2D3);
				}
				else
				{
					macroRegion.DrawLine(point2D, point2D2);
					macroRegion.DrawLine(point2D2, point2D3);
				}
				macroRegion.DrawLine(point2D3, point2D4);
				macroRegion.DrawLine(point2D4, startPoint);
				regions.Add(macroRegion);
				return;
			}
			if (macro.Part.GetProfile().Type == SectionType.U)
			{
				// The geometry matches the B/BF branch. Only the extra BottomFlangeWidth
				// constructor argument differs, and the top-edge line is drawn inside each branch.
				MacroRegion macroRegion2 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, BottomFlangeWidth);
				Point2D startPoint2 = new Point2D(0.0, Height - D - C);
				Point2D point2D5 = new Point2D(E, (D - B) * E / A + Height - D);
				Point2D point2D6 = new Point2D(A, Height - B);
				Point2D point2D7 = new Point2D(A, Height);
				Point2D point2D8 = new Point2D(0.0, Height);
				Arc2D arcFromLines2 = MacroRegion.GetArcFromLines(point2D5, point2D6, point2D7, R);
				macroRegion2.DrawLine(startPoint2, point2D5);
				if (R != 0.0)
				{
					macroRegion2.DrawLine(point2D5, arcFromLines2.StartPoint);
					macroRegion2.DrawArc(arcFromLines2.StartPoint, arcFromLines2.EndPoint, R, false);
					macroRegion2.DrawLine(arcFromLines2.EndPoint, point2D7);
					macroRegion2.DrawLine(point2D7, point2D8);
				}
				else
				{
					macroRegion2.DrawLine(point2D5, point2D6);
					macroRegion2.DrawLine(point2D6, point2D7);
					macroRegion2.DrawLine(point2D7, point2D8);
				}
				macroRegion2.DrawLine(point2D8, startPoint2);
				regions.Add(macroRegion2);
				return;
			}
			// Regions 6 to 9 are created here for every other section type. They are only drawn
			// and added when BETA is nonzero.
			MacroRegion macroRegion3 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
			MacroRegion macroRegion6 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
			MacroRegion macroRegion7 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, macroRegion6);
			MacroRegion macroRegion8 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
			MacroRegion macroRegion9 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, macroRegion8);
			Point2D point2D9 = new Point2D(0.0, Height - D - C);
			Point2D point2D10 = new Point2D(E, (D - B) * E / A + Height - D);
			Point2D point2D11 = new Point2D(A, Height - B);
			Point2D point2D12 = new Point2D(A, Height - BottomFlangeThickness);
			Point2D point2D13 = new Point2D(A, Height - BottomFlangeThickness - WebRadius);
			// point2D16 and point2D17 are shifted right by G * tan(BETA degrees). They form the
			// far side of the BETA contour drawn near the end.
			Point2D point2D16 = new Point2D(A + G * Math.Tan(BETA * Math.PI / 180.0), Height - BottomFlangeThickness);
			Point2D point2D17 = new Point2D(A + G * Math.Tan(BETA * Math.PI / 180.0), Height - BottomFlangeThickness - WebRadius);
			Point2D point2D14 = new Point2D(A, Height - BottomFlangeThickness + G);
			Point2D point2D15 = new Point2D(A, Height - BottomFlangeThickness + G + F);
			// The x offset is (BottomFlangeThickness - G - F) * tan(ALFA degrees). For example,
			// thickness 20, G 5, F 5 and ALFA 45 give x = A + 10 at y = Height.
			Point2D point2D18 = new Point2D(A + (BottomFlangeThickness - G - F) * Math.Tan(ALFA * Math.PI / 180.0), Height);
			Point2D point2D19 = new Point2D(0.0, Height);
			// point2D20 sits straight above point2D15 on the top edge. It is used for a vertical
			// closure when the outline does not slope to point2D18.
			Point2D point2D20 = new Point2D(point2D15.X, point2D18.Y);
			if (H == 0.0 || ALFA != 0.0)
			{
				MacroRegion macroRegion4 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, macroRegion3);
				Arc2D arcFromLines3;
				bool reachedTop = false;
				// If point2D11 and point2D12 differ by more than 0.1 in either coordinate, the
				// second line ends at point2D12. Otherwise the two points nearly coincide, so
				// point2D18 is used and that line does not shrink to almost zero length.
				if (Math.Abs(point2D11.X - point2D12.X) > 0.1 || Math.Abs(point2D11.Y - point2D12.Y) > 0.1)
				{
					arcFromLines3 = MacroRegion.GetArcFromLines(point2D10, point2D11, point2D12, R);
				}
				else
				{
					arcFromLines3 = MacroRegion.GetArcFromLines(point2D10, point2D11, point2D18, R);
				}
				macroRegion3.DrawLine(point2D9, point2D10);
				if (R != 0.0)
				{
					// When the arc ends within BottomFlangeThickness of the top or bottom edge,
					// the outline jumps from the arc end to point2D20 and the top edge. reachedTop
					// then stops the later top segments from being drawn a second time.
					if (Height - arcFromLines3.EndPoint.Y < BottomFlangeThickness || arcFromLines3.EndPoint.Y < BottomFlangeThickness)
					{
						macroRegion3.DrawLine(point2D10, arcFromLines3.StartPoint);
						macroRegion3.DrawArc(arcFromLines3.StartPoint, arcFromLines3.EndPoint, R, false);
						macroRegion3.DrawLine(arcFromLines3.EndPoint, point2D20);
						macroRegion3.DrawLine(point2D20, point2D19);
						reachedTop = true;
					}
					else
					{
						macroRegion3.DrawLine(point2D10, arcFromLines3.StartPoint);
						macroRegion3.DrawArc(arcFromLines3.StartPoint, arcFromLines3.EndPoint, R, false);
						macroRegion3.DrawLine(arcFromLines3.EndPoint, point2D15);
					}
				}
				else
				{
					macroRegion3.DrawLine(point2D10, point2D11);
					macroRegion3.DrawLine(point2D11, point2D12);
					macroRegion3.DrawLine(point2D12, point2D15);
				}
				// If the top was not reached yet, a nonzero ALFA slopes from point2D15 to
				// point2D18. A zero ALFA rises vertically to point2D20 instead.
				if (!reachedTop && ALFA != 0.0)
				{
					macroRegion3.DrawLine(point2D15, point2D18);
					macroRegion3.DrawLine(point2D18, point2D19);
				}
				else if (!reachedTop)
				{
					macroRegion3.DrawLine(point2D15, point2D20);
					macroRegion3.DrawLine(point2D20, point2D19);
				}
				macroRegion3.DrawLine(point2D19, point2D9);
				// The top flange line at point2D18.X spans the full TopFlangeWidth.
				macroRegion4.DrawLine(point2D18.X, 0.0, point2D18.X, TopFlangeWidth);
				regions.Add(macroRegion4);
			}
			else
			{
				// This branch runs only when H is nonzero and ALFA is 0. macroRegion3 is rebuilt
				// with WebRadius as its third constructor argument.
				macroRegion3 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, WebRadius);
				MacroRegion macroRegion5 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, macroRegion3);
				MacroRegion macroRegion4 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);
				Arc2D arcFromLines4 = MacroRegion.GetArcFromLines(point2D10, point2D11, point2D12, R);
				macroRegion3.DrawLine(point2D9, point2D10);
				if (R != 0.0)
				{
					macroRegion3.DrawLine(point2D10, arcFromLines4.StartPoint);
					macroRegion3.DrawArc(arcFromLines4.StartPoint, arcFromLines4.EndPoint, R, false);
					macroRegion3.DrawLine(arcFromLines4.EndPoint, point2D12);
				}
				else
				{
					macroRegion3.DrawLine(point2D10, point2D11);
					macroRegion3.DrawLine(point2D11, point2D12);
				}
				// The step runs left by H from point2D12, rises by BottomFlangeThickness, then
				// crosses to the top-left corner point2D19.
				macroRegion3.DrawLine(point2D12.X, point2D12.Y, point2D12.X - H, point2D12.Y);
				macroRegion3.DrawLine(point2D12.X - H, point2D12.Y, point2D12.X - H, point2D12.Y + BottomFlangeThickness);
				macroRegion3.DrawLine(point2D12.X - H, point2D12.Y + BottomFlangeThickness, point2D19.X, point2D19.Y);
				macroRegion3.DrawLine(point2D19, point2D9);
				Point2D point2D21 = new Point2D(0, 0);
				Point2D point2D22 = new Point2D(A, 0.0);
				// The notch is centred on TopFlangeWidth / 2 with half-width WebThickness / 2 + J,
				// and it is H deep. For example, width 200, WebThickness 10 and J 5 give a notch
				// from y = 90 to y = 110.
				Point2D point2D23 = new Point2D(A, TopFlangeWidth / 2.0 - WebThickness / 2.0 - J);
				Point2D point2D24 = new Point2D(A - H, TopFlangeWidth / 2.0 - WebThickness / 2.0 - J);
				Point2D point2D25 = new Point2D(A - H, TopFlangeWidth / 2.0 + WebThickness / 2.0 + J);
				Point2D point2D26 = new Point2D(A, TopFlangeWidth / 2.0 + WebThickness / 2.0 + J);
				Point2D point2D27 = new Point2D(A, TopFlangeWidth);
				Point2D point2D28 = new Point2D(0.0, TopFlangeWidth);
				macroRegion4.DrawLine(point2D21, point2D22);
				macroRegion4.DrawLine(point2D22, point2D23);
				macroRegion4.DrawLine(point2D23, point2D24);
				macroRegion4.DrawLine(point2D24, point2D25);
				macroRegion4.DrawLine(point2D25, point2D26);
				macroRegion4.DrawLine(point2D26, point2D27);
				macroRegion4.DrawLine(point2D27, point2D28);
				macroRegion4.DrawLine(point2D28, point2D21);
				// The line at x = A - H spans the flange centre plus or minus (WebThickness / 2 +
				// WebRadius). It is drawn from the higher y to the lower.
				macroRegion5.DrawLine(A - H, TopFlangeWidth / 2.0 + WebRadius + WebThickness / 2.0, A - H, TopFlangeWidth / 2.0 - WebRadius - WebThickness / 2.0);
				regions.Add(macroRegion5);
				regions.Add(macroRegion4);
			}
			// macroRegion6 and macroRegion8 get the same five-point contour. The flange lines run
			// from each flange edge toward the centre and stop J short of it.
			if (BETA != 0.0)
			{
				macroRegion6.DrawLine(point2D12, point2D13);
				macroRegion6.DrawLine(point2D13, point2D17);
				macroRegion6.DrawLine(point2D17, point2D16);
				macroRegion6.DrawLine(point2D16, point2D14);
				macroRegion6.DrawLine(point2D14, point2D12);
				macroRegion8.DrawLine(point2D12, point2D13);
				macroRegion8.DrawLine(point2D13, point2D17);
				macroRegion8.DrawLine(point2D17, point2D16);
				macroRegion8.DrawLine(point2D16, point2D14);
				macroRegion8.DrawLine(point2D14, point2D12);
				macroRegion7.DrawLine(point2D16.X, 0.0, point2D16.X, TopFlangeWidth / 2.0 - J);
				macroRegion9.DrawLine(point2D16.X, TopFlangeWidth, point2D16.X, TopFlangeWidth / 2.0 + J);
				regions.Add(macroRegion6);
				regions.Add(macroRegion8);
				regions.Add(macroRegion7);
				regions.Add(macroRegion9);
			}
			// macroRegion3 is added last on this path, after any flange and BETA regions.
			regions.Add(macroRegion3);
		}
	}
}
