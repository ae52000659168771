/*
 * Copy targets starting at 1, ToSubContractor 1 and ToShipment 2, so no member is 0.
 */
namespace Jalvavel.Forms.Plm.Ship.Subcontracting
{
	public enum CopyMode
	{
		ToSubContractor = 1,
		ToShipment = 2

	}
}
