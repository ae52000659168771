using ZalneBex.Enums.Stock;
using System.Collections.Generic;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A supplier (StockMgrApiClient.GetSuppliers).
	/// </summary>
	public class SupplierDto : ISupplierDto
	{
		public string Code { get; set; }
		public string Description { get; set; }
		public int Id { get; set; }
		public string Name { get; set; }
		public SupplierType SupplierType { get; set; }

		public List<SupplierAddressDto> Addresses { get; set; }
	}
}
