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
		Toolings = 1,
		// Other-version members that Jalvavel.Logic's BaseInfoService names: aliases where the name pins the member, else own values (chosen).
		WithToolings = Toolings,
		ToolingOnly = Toolings
	}
}
