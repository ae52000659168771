using System;

namespace ZalneBex.Enums.Base
{
	/// <summary>
	/// All is 3, which is Unit|FunctionalFamily.
	/// </summary>
	[Flags]
	public enum ProductExpandMode
	{
		None = 0,
		Unit = 1,
		FunctionalFamily = 2,
		All = 3
	}
}
