using ValvoNia.Base.Attributes;
using System;

namespace Jalvavel.Forms.Plm.Nesting
{
	/// <summary>
	/// This is a flags enum, so both checks can be set at the same time. For example, a value of 3
	/// means clamps and torches.
	/// </summary>
	[Flags]
	public enum AgiFileManagerError
	{
		None = 0,
		[TradKeyWord("CHECK DEST WS CLAMPS")]
		CheckWSClamps = 0x1,
		[TradKeyWord("CHECK DEST WS FLAME NUMBER")]
		CheckWSTorches = 0x2,
		// The two configuration checks AgiFileManager adds between source and destination workstations (their flags
		// are in no part; own values, chosen): HASUBOFF on the destination only, and business lengths not kept
		// with a higher HAG_DEM on the destination.
		ConfigUbur = 0x4,
		ConfigHasOffCut = 0x8
	}
}
