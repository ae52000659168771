using System;
using ZalneBex.Enums.Stock;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic).
	/// </summary>
	public class PurchaseRequestsByStockArticleDetailDto : IPurchaseRequestsByStockArticleDetailDto
	{
		public int? PurchaseRequestContractId { get; set; }

		public string PurchaseRequestContractName { get; set; }

		public DateTime PurchaseRequestCreationDate { get; set; }

		public int? PurchaseRequestDetailId { get; set; }

		public PurchaseRequestDetailProductionChange PurchaseRequestDetailProductionChange { get; set; }

		public double PurchaseRequestDetailQuantity { get; set; }

		public int PurchaseRequestId { get; set; }

		public int? PurchaseRequestNestingId { get; set; }

		public string PurchaseRequestNestingNumber { get; set; }

		public string PurchaseRequestNumber { get; set; }

		public int? PurchaseRequestProjectId { get; set; }

		public string PurchaseRequestProjectName { get; set; }

		public PurchaseRequestStatusValue PurchaseRequestStatus { get; set; }
	}
}
