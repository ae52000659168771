using System;
using ZalneBex.Enums.Stock;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic).
	/// </summary>
	public class PurchaseRequestSaveDto
	{
		public string Comment1 { get; set; }
		public string Comment2 { get; set; }
		public string Comment3 { get; set; }
		public int CompanyId { get; set; }
		public int? ContractId { get; set; }
		public DateTime CreationDateTime { get; set; }
		public int Id { get; set; }
		public int? NestingId { get; set; }
		public string Number { get; set; }
		public int? ProjectId { get; set; }
		public PurchaseRequestStatusValue Status { get; set; }
	}
}
