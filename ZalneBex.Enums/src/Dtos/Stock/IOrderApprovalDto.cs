using System;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic Services/Stock).
	/// </summary>
	public interface IOrderApprovalDto : IDto
	{
		DateTime DateTime { get; set; }
		int OrderId { get; set; }
		int UserId { get; set; }
		string UserName { get; set; }
	}
}
