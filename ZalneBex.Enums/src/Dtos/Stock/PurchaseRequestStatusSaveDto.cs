using ZalneBex.Enums.Stock;
using System;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic).
	/// </summary>
	public class PurchaseRequestStatusSaveDto : IPurchaseRequestStatusSaveDto
	{
		public int? EmployeeId { get; set; }
		public int PurchaseRequestId { get; set; }
		public PurchaseRequestStatusValue Status { get; set; }
		public DateTime StatusDateTime { get; set; }
	}
}
