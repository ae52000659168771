using System;
using ZalneBex.Base;
using ZalneBex.Enums.Stock;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic Services/Stock).
	/// </summary>
	public interface IPurchaseRequestStatusDto : IDto
	{
		EmployeeDto Employee { get; set; }
		int? EmployeeId { get; set; }
		int PurchaseRequestId { get; set; }
		PurchaseRequestStatusValue Status { get; set; }
		DateTime StatusDateTime { get; set; }

		// held by PurchaseRequestStatusDto (the one implementation); 053's stock view models read it through this interface
		DateTime CreationDateTime { get; set; }

		string CreationUserName { get; set; }
	}
}
