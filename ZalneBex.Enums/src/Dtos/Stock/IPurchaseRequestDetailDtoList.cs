using System.Collections.Generic;

namespace ZalneBex.Stock
{
	/// <summary>
	/// The lines of a purchase request.
	/// </summary>
	public interface IPurchaseRequestDetailDtoList : IList<PurchaseRequestDetailDto>
	{
	}
}
