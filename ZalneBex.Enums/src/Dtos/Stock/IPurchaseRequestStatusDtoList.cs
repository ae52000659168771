using System.Collections.Generic;

namespace ZalneBex.Stock
{
	/// <summary>
	/// The status history of a purchase request.
	/// </summary>
	public interface IPurchaseRequestStatusDtoList : IList<PurchaseRequestStatusDto>
	{
	}
}
