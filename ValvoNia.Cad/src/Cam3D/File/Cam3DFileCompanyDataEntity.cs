/*
 * Two company data flags; All is their OR, 0x3.
 */
using System;

namespace ValvoNia.Cad.Cam3D.File
{
	[Flags]
	public enum Cam3DFileCompanyDataEntity
	{
		All = 0x_0_0000_0003,
		None = 0x_0_0000_0000,
		FoldingParameter = 0x_0_0000_0001,
		FeedbackType = 0x_0_0000_0002
	}
}
