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
		FunctionnalFamily = FunctionalFamily,
		All = 3,
		/// <summary>Same as None (the spelling Jalvavel.Logic's stock services use).</summary>
		Nothing = None,
		/// <summary>Same as None (the spelling Jalvavel.Logic's stock services use).</summary>
		NONE = None,
		/// <summary>Same as None (the spelling Jalvavel.Logic's stock services use).</summary>
		none = None,
		// Other-version members that Jalvavel.Logic's stock services (Services/Stock) name; own values (chosen).
		Default = 4,
		ProductOnly = 8,
		StockArticleType = 16
	}
}
