/*
 * Two scanning modes with default values: Package 0, Shipment 1.
 */
namespace Jalvavel.Forms.Plm.Ship
{
	public enum ShippingScanningMode
	{
		Package, Shipment
	}
}
