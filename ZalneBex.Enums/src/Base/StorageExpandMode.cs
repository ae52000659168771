using System;
using ValvoNia.Base.Attributes;

namespace ZalneBex.Enums.Base
{
	/// <summary>
	/// A single optional expansion.
	/// </summary>
	[Flags]
	public enum StorageExpandMode
	{
		None = 0,
		Location = 1,
		/// <summary>No expansion, as None (062's IBaseInfoService, another version's name).</summary>
		NoExpand = None,
		// Other-version members that Jalvavel.Logic's BaseInfoService names: aliases where the name pins the member, else own values (chosen).
		WithLocation_Dis_NF = Location | 2
	}
}
