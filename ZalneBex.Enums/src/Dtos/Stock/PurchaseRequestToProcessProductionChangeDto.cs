using System.Collections.Generic;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock back-end (Jalvavel.Processes.Base BackendApi clients).
	/// </summary>
	public class PurchaseRequestToProcessProductionChangeDto : IPurchaseRequestToProcessProductionChangeDto
	{
		public int Id { get; set; }
		public string Number { get; set; }

		public List<IPurchaseRequestDetailToProcessProductionChangeDto> Details { get; set; }
		public int? NestingNumber { get; set; }
	}
}
