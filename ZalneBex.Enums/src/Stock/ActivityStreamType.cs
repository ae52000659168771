using System;

namespace ZalneBex.Enums.Stock
{
	/// <summary>
	/// All is 31 and covers all five streams. There is no zero member.
	/// </summary>
	[Flags]
	public enum ActivityStreamType
	{
		Orders = 1,
		PurchaseRequests = 2,
		Deliveries = 4,
		InventoryProcessings = 8,
		InternalMovements = 16,
		All = 31,
		/// <summary>Named by NormeLin.Base (another version); no part gives its value.</summary>
		Places = 32,
		/// <summary>Named by NormeLin.Base (another version); no part gives its value.</summary>
		Location = 64,
		/// <summary>Named by NormeLin.Base (another version); no part gives its value.</summary>
		Booking = 128,
		/// <summary>Named by NormeLin.Base (another version); no part gives its value.</summary>
		Planning = 256,
		/// <summary>Named by NormeLin.Base (another version); no part gives its value.</summary>
		Production = 512
	}
}
