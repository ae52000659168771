using System;

namespace ZalneBex.Enums.Base
{
	/// <summary>
	/// A single expandable part.
	/// </summary>
	[Flags]
	public enum MaterialTypeExpandMode
	{
		None = 0,
		Codes = 1
	}
}
