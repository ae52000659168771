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
		Codes = 1,
		// Other-version members that Jalvavel.Logic's BaseInfoService names: aliases where the name pins the member, else own values (chosen).
		NoExpand = None,
		MaterialCode = Codes,
		MaterialArea = 2
	}
}
