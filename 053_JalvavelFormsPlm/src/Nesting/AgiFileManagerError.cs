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
		CheckWSTorches = 0x2
	}
}
