using System;

namespace ZalneBex.Enums.Stock
{
	/// <summary>
	/// All is 7, which is Trackings|Documents|Country.
	/// </summary>
	[Flags]
	public enum CertificateExpandMode
	{
		None = 0,
		Trackings = 1,
		Documents = 2,
		Country = 4,
		All = 7,
		/// <summary>Same as None (the spelling Jalvavel.Logic's stock services use).</summary>
		NONE = None,
		// Other-version members that Jalvavel.Logic's stock services (Services/Stock) name; own values (chosen).
		Heat = 8,
		// Other-version members that Jalvavel.Logic's import/export data services name; own values (chosen).
		CertificateType = 16,
		// Other-version member that Jalvavel.Processes.Base's stock caller (BackendApiCallerStockMgr.CreatePlateOffcutInventories) names as its default; own value (chosen).
		Minimal = 32
	}
}
