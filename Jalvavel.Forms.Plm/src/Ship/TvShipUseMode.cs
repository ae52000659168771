/*
 * Two ship tree uses with default values: Packaging 0, Shipping 1.
 */
namespace Jalvavel.Forms.Plm.Ship
{
	public enum TvShipUseMode
	{
		Packaging,
		Shipping
	}
}
