using System;
using ZalneBex.Enums.Stock;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic).
	/// </summary>
	public interface IPurchaseRequestsByStockArticleDetailDto
	{
		int? PurchaseRequestContractId { get; set; }

		string PurchaseRequestContractName { get; set; }

		DateTime PurchaseRequestCreationDate { get; set; }

		int? PurchaseRequestDetailId { get; set; }

		PurchaseRequestDetailProductionChange PurchaseRequestDetailProductionChange { get; set; }

		double PurchaseRequestDetailQuantity { get; set; }

		int PurchaseRequestId { get; set; }

		int? PurchaseRequestNestingId { get; set; }

		string PurchaseRequestNestingNumber { get; set; }

		string PurchaseRequestNumber { get; set; }

		int? PurchaseRequestProjectId { get; set; }

		string PurchaseRequestProjectName { get; set; }

		PurchaseRequestStatusValue PurchaseRequestStatus { get; set; }
	}
}
