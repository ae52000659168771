using System;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic).
	/// </summary>
	public class OrderApprovalDto : IOrderApprovalDto
	{
		public DateTime DateTime { get; set; }
		public int OrderId { get; set; }
		public int UserId { get; set; }
		public string UserName { get; set; }
	}
}
