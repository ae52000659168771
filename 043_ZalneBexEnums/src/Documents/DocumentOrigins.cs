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
		Certificate
	}
}
