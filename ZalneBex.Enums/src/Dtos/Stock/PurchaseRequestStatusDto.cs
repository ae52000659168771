using System;
using ZalneBex.Base;
using ZalneBex.Enums.Stock;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic).
	/// </summary>
	public class PurchaseRequestStatusDto : IPurchaseRequestStatusDto
	{
		public EmployeeDto Employee { get; set; }
		public int? EmployeeId { get; set; }
		public int PurchaseRequestId { get; set; }
		public PurchaseRequestStatusValue Status { get; set; }
		public DateTime StatusDateTime { get; set; }

		public DateTime CreationDateTime { get; set; }

		public string CreationUserName { get; set; }

		// A copy of the entry (053's purchase-request screen edits a copy of the last one); as the other stock data objects' Clone.
		public PurchaseRequestStatusDto Clone() => (PurchaseRequestStatusDto)MemberwiseClone();
	}
}
