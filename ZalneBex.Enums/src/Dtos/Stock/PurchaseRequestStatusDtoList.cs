using System.Collections.Generic;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A list of PurchaseRequestStatusDto, in the order they were added.
	/// </summary>
	public class PurchaseRequestStatusDtoList : List<PurchaseRequestStatusDto>, IPurchaseRequestStatusDtoList
	{
		public PurchaseRequestStatusDtoList()
		{
		}

		public PurchaseRequestStatusDtoList(IEnumerable<PurchaseRequestStatusDto> collection) : base(collection)
		{
		}
	}
}
