using System.Collections.Generic;
namespace ZalneBex.Ship
{
	/// <summary>
	/// The arguments of a shipping product request.
	/// </summary>
	public interface IShippingProductArgsDto
	{
		int CompanyId { get; set; }

		HashSet<int> ShipmentIds { get; set; }

		HashSet<int> PackageIds { get; set; }

		bool WithPackageShipmentDetail { get; set; }

		bool WithDestock { get; set; }
	}
}
