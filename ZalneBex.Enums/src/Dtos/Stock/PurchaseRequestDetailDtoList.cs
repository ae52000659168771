using System.Collections.Generic;

namespace ZalneBex.Stock
{
	/// <summary>
	/// The lines of a purchase request, as PurchaseRequestApiClient saves and reads them.
	/// </summary>
	public class PurchaseRequestDetailDtoList : List<PurchaseRequestDetailDto>, IPurchaseRequestDetailDtoList
	{
		public PurchaseRequestDetailDtoList()
		{
		}

		public PurchaseRequestDetailDtoList(IEnumerable<PurchaseRequestDetailDto> collection) : base(collection)
		{
		}
	}
}
