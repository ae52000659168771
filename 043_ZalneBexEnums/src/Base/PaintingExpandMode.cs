using System;

namespace ZalneBex.Enums.Base
{
	/// <summary>
	/// A single optional expansion.
	/// </summary>
	[Flags]
	public enum PaintingExpandMode
	{
		None = 0,
		Toolings = 1
	}
}
