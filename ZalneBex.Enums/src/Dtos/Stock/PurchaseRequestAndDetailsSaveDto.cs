using System.Collections.Generic;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock back-end (Jalvavel.Processes.Base BackendApi clients).
	/// </summary>
	public class PurchaseRequestAndDetailsSaveDto : IPurchaseRequestAndDetailsSaveDto
	{
		public List<PurchaseRequestDetailSaveDto> Details { get; set; }
		public PurchaseRequestSaveDto PurchaseRequest { get; set; }
		public IPurchaseRequestStatusSaveDto StatusHistoryToCreate { get; set; }
	}
}
