/*
 * Draws repeated marks along both flanges and picks one of two layouts by the profile's section
 * type. For SectionType.RO it lays horizontal spans of length B - C at Y = BottomFlangeWidth/2
 * with pitch B, starting at X = A and moving toward Length, using the same X spans on both
 * flanges. For any other type it draws L-shaped marks, each a vertical of length B and a
 * horizontal of D - C, starting at Length - E and stepping back by D toward X = 0. These sit A
 * above the flange centre line on the bottom flange and F below it on the top flange.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Macro.Ini;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G4F12")]
    internal sealed class G4F12 : MacroManagerBase
    {
        protected override void Draw2D()
		{
			if (macro.Part.GetProfile().Type == SectionType.RO)
			{
				MacroRegion MacroRegionBottom = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
				MacroRegion MacroRegionBottom1;
				MacroRegion MacroRegionTop;
				MacroRegion MacroRegionTop1;
				Point3D p0;
				Point3D p1;
				Point3D p2;
				Point3D p3;
				Point3D p4;
				Point3D p5;
				Point3D p6;
				Point3D p7;
				Point3D p8;
				Point3D p9;
				double distance = 0;

				MacroRegionBottom1 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
				MacroRegionTop = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);
				MacroRegionTop1 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);
				// p0 is only the reference for the length measurement; it shares the points' Y, so
				// the distance is along X.
				p0 = new Point3D(0, BottomFlangeWidth / 2);
				// The first spans run from A to A+B-C and from A+B to A+2B-C; p3, p4 and p7, p8
				// repeat p1, p2 and p5, p6 on the top flange.
				p1 = new Point3D(A, BottomFlangeWidth / 2);
				p2 = new Point3D(A + B - C, BottomFlangeWidth / 2);
				p3 = new Point3D(A, BottomFlangeWidth / 2);
				p4 = new Point3D(A + B - C, BottomFlangeWidth / 2);
				p5 = new Point3D(A + B, BottomFlangeWidth / 2);
				p6 = new Point3D(p2.X + B, BottomFlangeWidth / 2);
				p7 = new Point3D(A + B, BottomFlangeWidth / 2);
				p8 = new Point3D(p4.X + B, BottomFlangeWidth / 2);
				p9 = new Point3D();
				MacroRegionBottom.DrawLine(p1, p2, 0, 0, 0, 0);
				MacroRegionBottom1.DrawLine(p5, p6, 0, 0, 0, 0);
				MacroRegionTop.DrawLine(p3, p4, 0, 0, 0, 0);
				MacroRegionTop1.DrawLine(p7, p8, 0, 0, 0, 0);
				regions.Add(MacroRegionBottom);
				regions.Add(MacroRegionBottom1);
				regions.Add(MacroRegionTop);
				regions.Add(MacroRegionTop1);
				// distance is the end of the following span (p6.X + B) and is tested only after a
				// pass draws, so the first pass always draws and every later span ends before
				// Length; with A=10, B=50, C=10 and Length=300 the loop draws 110-150, 160-200 and
				// 210-250, then a distance of 300 stops it.
				while (distance < Length)
				{
					MacroRegion mrb = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
					MacroRegion mrt = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);
					p5 = new Point3D(p5.X + B, BottomFlangeWidth / 2);
					p6 = new Point3D(p6.X + B, BottomFlangeWidth / 2);
					p7 = new Point3D(p7.X + B, BottomFlangeWidth / 2);
					p8 = new Point3D(p8.X + B, BottomFlangeWidth / 2);
					p9 = new Point3D(p6.X + B, BottomFlangeWidth / 2);
					distance = Point3D.Distance(p0, p9, 8);
					mrb.DrawLine(p5, p6, 0, 0, 0, 0);
					mrt.DrawLine(p7, p8, 0, 0, 0, 0);
					regions.Add(mrb);
					regions.Add(mrt);
				}
			}
			else
			{
				MacroRegion mrb = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
				Point3D p0 = new Point3D(Length - E, BottomFlangeWidth/2+A );
				Point3D p1 = new Point3D(Length, BottomFlangeWidth / 2 + A);
				Point3D p2 = new Point3D(Length - E -D+C, BottomFlangeWidth / 2 +A);
				Point3D p3 =new Point3D();
				Point3D p4 = new Point3D(Length - E - D + C, BottomFlangeWidth / 2+A+B);
				Point3D p5 = new Point3D(Length - E - D + C , BottomFlangeWidth / 2 -F-B);
				Point3D p6 = new Point3D(Length - E - D + C, BottomFlangeWidth / 2 - F);
				Point3D p7 = new Point3D(Length - E, BottomFlangeWidth / 2 - F);
				double PointDistance = 0;
				MacroRegion mrt = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);
				// The bottom mark runs from p4 down to p2 and then across to p0 at Length - E; the
				// top mark mirrors this below the centre line through p5, p6 and p7.
				mrb.DrawLine(p4, p2, 0, 0, 0, 0);
				mrb.DrawLine(p2, p0, 0, 0, 0, 0);
				mrt.DrawLine(p5, p6, 0, 0, 0, 0);
				mrt.DrawLine(p6, p7, 0, 0, 0, 0);
				regions.Add(mrb);
				regions.Add(mrt);
				// p3 is where the next mark's vertical would fall; since p1 and p3 share Y,
				// PointDistance is Length - p3.X, and the loop goes on while that vertical stays
				// right of X = 0. With Length=300, E=20, D=60 and C=10 the verticals fall at 230,
				// 170, 110 and 50, then p3.X = -10 gives 310 and stops it.
				while (PointDistance < Length)
				{
					MacroRegion mrb2 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
			
					MacroRegion mrt2 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);
					p0 = new Point3D(p0.X - D, BottomFlangeWidth / 2 + A);
					p2 = new Point3D(p2.X - D, BottomFlangeWidth / 2 + A);
					p4 = new Point3D(p4.X - D, BottomFlangeWidth / 2 + A + B);
					p5 = new Point3D(p5.X - D, BottomFlangeWidth / 2 - F - B);
					p6 = new Point3D(p6.X - D, BottomFlangeWidth / 2 - F);
					p3 = new Point3D(p2.X - D, BottomFlangeWidth / 2 + A);
					p7 = new Point3D(p7.X - D, BottomFlangeWidth / 2 - F);
					PointDistance = Point3D.Distance(p1, p3, 8);
					mrb2.DrawLine(p4, p2, 0, 0, 0, 0);
					mrb2.DrawLine(p2, p0, 0, 0, 0, 0);
					mrt2.DrawLine(p5, p6, 0, 0, 0, 0);
					mrt2.DrawLine(p6, p7, 0, 0, 0, 0);
					regions.Add(mrb2);
					regions.Add(mrt2);
				}
			}



		}
    }
}
