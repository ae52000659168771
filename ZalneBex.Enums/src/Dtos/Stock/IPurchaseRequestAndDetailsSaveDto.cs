using System.Collections.Generic;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic Services/Stock).
	/// </summary>
	public interface IPurchaseRequestAndDetailsSaveDto
	{
		List<PurchaseRequestDetailSaveDto> Details { get; set; }
		PurchaseRequestSaveDto PurchaseRequest { get; set; }
		IPurchaseRequestStatusSaveDto StatusHistoryToCreate { get; set; }
	}
}
