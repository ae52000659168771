using System.ComponentModel;

namespace ZalneBex.Enums.Documents
{
	/// <summary>
	/// The Description strings are the codes used for each origin.
	/// </summary>
	public enum DocumentOrigins
	{
		[Description("DELIVERY")]
		Delivery,
		[Description("CERTIFICATE")]
		Certificate,
		/// <summary>Documents of a result, named by NormeLin.Base (another version); no part gives its value.</summary>
		RESULT = 2,
		/// <summary>Documents of an inventory, named by NormeLin.Base (another version); no part gives its value.</summary>
		INVENTOR = 3,
		/// <summary>Documents of the stock, named by 053's stock test form Form1 (another version); no part gives its value (chosen).</summary>
		Stock = 4
	}
}
