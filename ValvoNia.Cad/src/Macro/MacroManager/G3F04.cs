/*
 * Draws circular holes, with the plane, origin and centre chosen by the section type. RO sections
 * get up to four identical circles, one for each plane whose flag equals 1. Every other section
 * gets one circle of diameter C at (A, Y0).
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;

namespace ValvoNia.Cad.Macro.MacroManager
{
	[MacroModeler(RobotName = "G3F04", MillName = "INTC01", DDXName = "INTC01")]
	sealed class G3F04 : MacroManagerBase
	{
		protected override void Draw2D()
		{
			if (macro.Part.GetProfile().Type == SectionType.RO)
			{
				MacroRegion region0 = null;
				MacroRegion region1 = null;
				MacroRegion region2 = null;
				MacroRegion region3 = null;

				// Each flag equal to 1 adds its own region at offset Height / 2 with a circle of
				// radius F at (E, Height / 2); with no flag set nothing is added.
				if (A == 1)
				{
					region0 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, Height / 2);
					region0.DrawCircle(E, Height / 2, F);
					regions.Add(region0);
				}

				if (B == 1)
				{
					region1 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, Height / 2);
					region1.DrawCircle(E, Height / 2, F);
					regions.Add(region1);
				}

				if (C == 1)
				{
					region2 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, Height / 2);
					region2.DrawCircle(E, Height / 2, F);
					regions.Add(region2);
				}

				if (D == 1)
				{
					region3 = new MacroRegion(PartPlane.BackWeb, OriginType.BottomLeft, Height / 2);
					region3.DrawCircle(E, Height / 2, F);
					regions.Add(region3);
				}

				// Returning here keeps the single-circle code below from also running for RO
				// sections.
				return;
			}

			double Y0 = B; //distanza dal talono 
			// U profiles measure Y0 from the other side: Height 100 and B 30 give Y0 = 70.
			if (macro.Part.GetProfile().Type == SectionType.U)
				Y0 = Height - B; //profili U hanno coord f0 non coincidenti

			MacroRegion region = null;

			if (macro.Part.GetProfile().Type == SectionType.W)
			{
				// The cast holds because the type was just checked as W.
				W_Profile wp = ((W_Profile)macro.Part.GetProfile());

				region = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, WebThickness + WebRadius + wp.C);
			}
			else if (macro.Part.GetProfile().Type == SectionType.M)
			{
				if (G == 1) //vicino a T di sezione M 
				{
					region = new MacroRegion(PartPlane.BackWeb, OriginType.BottomLeft);
					// G equal to 1 switches to the back web and also measures Y0 from the other
					// side.
					Y0 = Height - B;
				}
				else if (G == 2) //vicino a T di sezione M e (fuori_asse + bf) 
				{
					region = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, BottomFlangeWidth);
				}
				else
				{
					region = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
				}
			}
			else
			{
				region = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
			}

			region.DrawCircle(A, Y0, C / 2);
			regions.Add(region);
		}
	}
}
