using ZalneBex.Base;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic).
	/// </summary>
	public class SupplierAddressDto : ISupplierAddressDto
	{
		public IAddressDto Address { get; set; }

		public int AddressId { get; set; }

		public string Description { get; set; }

		public string Name { get; set; }

		public int SupplierId { get; set; }
	}
}
