using System;
using ValvoNia.Base.Attributes;

namespace ZalneBex.Enums.Base
{
	/// <summary>
	/// A single optional expansion.
	/// </summary>
	[Flags]
	public enum TreatmentExpandMode
	{
		None = 0,
		Toolings = 1,
		// Other-version members that Jalvavel.Logic's stock services (Services/Stock) name; own values (chosen).
		Default = 2,
		// Other-version members that Jalvavel.Logic's BaseInfoService names: aliases where the name pins the member, else own values (chosen).
		NoExpand = None,
		Tooling = Toolings,
		TreatmentTooling = Toolings
	}
}
