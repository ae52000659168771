using System;

namespace ZalneBex.Enums.Stock
{
	/// <summary>
	/// All is 255. AllExceptProgressPercentageDeliveryNumbers is 63, the low six bits.
	/// </summary>
	[Flags]
	public enum OrderExpandMode
	{
		None = 0,
		Company = 1,
		ProjectManager = 2,
		Contact = 4,
		Addresses = 8,
		Statuses = 0x10,
		Details = 0x20,
		ProgressPercentage = 0x40,
		DeliveryNumbers = 0x80,
		All = 0xFF,
		AllExceptProgressPercentageDeliveryNumbers = 0x3F,
		/// <summary>
		/// AllExceptDetails is 31, which is 63 without Details (32).
		/// </summary>
		AllExceptDetails = 0x1F
	}
}
