using System;

namespace ZalneBex.Enums.Stock
{
	/// <summary>
	/// There is no All member, so combinations are built by hand.
	/// </summary>
	[Flags]
	public enum PriceEnquiryExpandMode
	{
		None = 0,
		ProjectManager = 1,
		Users = 2,
		Details = 4,
		Suppliers = 8,
		HasDetails = 0x10,
		HasPriceResponse = 0x20
	}
}
