using ZalneBex.Base;
using System;
using ZalneBex.Enums.Stock;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic Services/Stock).
	/// </summary>
	public interface IOrderStatusDto : IDto
	{
		int? EmployeeId { get; set; }
		int OrderId { get; set; }
		OrderStatusValue Status { get; set; }
		DateTime StatusDateTime { get; set; }

		// held by OrderStatusDto (the one implementation); 053's stock view models read it through this interface
		DateTime CreationDateTime { get; set; }

		string CreationUserName { get; set; }

		IEmployeeDto Employee { get; set; }
	}
}
