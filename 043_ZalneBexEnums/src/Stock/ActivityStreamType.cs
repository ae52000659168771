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
		All = 31
	}
}
