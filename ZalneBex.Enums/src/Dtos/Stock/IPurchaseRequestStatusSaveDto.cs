using System;
using ZalneBex.Enums.Stock;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic).
	/// </summary>
	public interface IPurchaseRequestStatusSaveDto
	{
		int? EmployeeId { get; set; }

		int PurchaseRequestId { get; set; }

		PurchaseRequestStatusValue Status { get; set; }

		DateTime StatusDateTime { get; set; }
	}
}
