using ZalneBex.Enums.Stock;
using System.Collections.Generic;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A supplier.
	/// </summary>
	public interface ISupplierDto : IDto
	{
		string Code { get; set; }
		string Description { get; set; }
		int Id { get; set; }
		string Name { get; set; }
		SupplierType SupplierType { get; set; }

		List<SupplierAddressDto> Addresses { get; set; }
	}
}
