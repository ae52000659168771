using System;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic Services/Stock).
	/// </summary>
	public interface IOrderApprovalResultDto
	{
		DateTime ApprovalDateTime { get; set; }
		bool OrderApproved { get; set; }
		int OrderId { get; set; }
	}
}
