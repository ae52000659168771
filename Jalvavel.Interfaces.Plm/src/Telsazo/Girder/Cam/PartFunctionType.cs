/*
 * Bit flags for a part's girder role; composites OR single bits, so Web_Flange is 15, Stiffener 48
 * and Web_Flange_Stiffener 63, while Beam (64) belongs to none.
 */
using System;

namespace Jalvavel.Interfaces.Plm.Telsazo.Girder.Cam
{
	[Flags()]
	public enum PartFunctionType
	{		
		Web_Flange = FrontWeb | BackWeb | TopFlange | BottomFlange,
		Web_Flange_Stiffener = FrontWeb | BackWeb | TopFlange | BottomFlange 
			| VerticalStiffener | HorizontalStiffener,
		Stiffener = VerticalStiffener | HorizontalStiffener,		

		Undefined=0,
		FrontWeb=0x00000001,
		BackWeb=0x00000002,
		TopFlange=0x00000004,
		BottomFlange=0x00000008,

		VerticalStiffener = 0x00000010,
		HorizontalStiffener = 0x00000020,

		Beam= 0x00000040,
	}
}
