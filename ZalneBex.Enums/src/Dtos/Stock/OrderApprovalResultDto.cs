using System;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic).
	/// </summary>
	public class OrderApprovalResultDto : IOrderApprovalResultDto
	{
		public DateTime ApprovalDateTime { get; set; }
		public bool OrderApproved { get; set; }
		public int OrderId { get; set; }
	}
}
