using System.Collections.Generic;
namespace ZalneBex.Ship
{
	/// <summary>
	/// The arguments of a shipping product request.
	/// </summary>
	public class ShippingProductArgsDto : IShippingProductArgsDto
	{
		public int CompanyId { get; set; }

		public HashSet<int> ShipmentIds { get; set; }

		public HashSet<int> PackageIds { get; set; }

		public bool WithPackageShipmentDetail { get; set; }

		public bool WithDestock { get; set; }
	}
}
