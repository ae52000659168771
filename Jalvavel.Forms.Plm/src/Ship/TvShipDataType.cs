/*
 * Ship tree data kinds: Other is -2 and Filter -1, then Carriage 0 through Subcontractor 4.
 */
namespace Jalvavel.Forms.Plm.Ship
{
	public enum TvShipDataType
	{
		Other = -2,
		Filter = -1,
		Carriage,
		Shipment,
		Package,
		Site,
		Subcontractor
	}
}
