using System;

namespace ZalneBex.Enums.Base
{
	/// <summary>
	/// All is 7, which is Type|Codes|Equivalences.
	/// </summary>
	[Flags]
	public enum MaterialExpandMode
	{
		None = 0,
		Type = 1,
		Codes = 2,
		Equivalences = 4,
		All = 7,
		// Other-version members that Jalvavel.Logic's stock services (Services/Stock) name; own values (chosen).
		Default = 8,
		// Other-version members that Jalvavel.Logic's BaseInfoService names: aliases where the name pins the member, else own values (chosen).
		NoExpand = None,
		Code = Codes,
		Equivalence = Equivalences,
		WithLinkedMaterialType_WithCompany_WithDefaultDensity = Type | 16
	}
}
